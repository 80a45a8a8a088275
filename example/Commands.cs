/*
 * Reads one typed command and runs it against the current scene. "wait N" runs N seconds of
 * frames, "show" prints the scene, prefs, script states and active objects, and "show Name" dumps
 * one object. Any other line is read as "[object.]method [argument]" and resolved by reflection,
 * first as a method and then as a public field to set. Errors are printed as type and message, and
 * one frame runs after every command.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// Takes a player's clicks and the engine's animation events as typed commands.
/// </summary>
public static class Commands
{
    const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

    public static void Execute(string line)
    {
        Console.WriteLine("> " + line);
        // A limit of two keeps everything after the first space as one argument, so "show Game
        // Controller" passes the whole name.
        string[] words = line.Split(' ', 2);
        try
        {
            if (words[0] == "wait")
            {
                // "wait 1" gives 50 frames of 0.02 s; a missing or non-numeric value throws and is
                // reported by the catch below.
                EngineHost.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
            }
            else if (words[0] == "show")
            {
                if (words.Length == 1)
                {
                    show();
                }
                else
                {
                    show(words[1]);
                }
            }
            else
            {
                call(line);
            }
        }
        catch (Exception e)
        {
            // Reflection wraps anything the called script throws in TargetInvocationException, so
            // the inner exception is printed to name the script's own error.
            Exception cause = e is TargetInvocationException ? e.InnerException : e;
            Console.WriteLine(cause.GetType().Name + ": " + cause.Message);
        }
        EngineHost.Frame();
    }

    static void call(string line)
    {
        // The object name is everything before the first dot and may hold spaces;
        // "Forklift.SetActive false" gives object "Forklift", method "SetActive" and argument
        // "false".
        Match match = Regex.Match(line, @"^(?:(?<object>[^.]+)\.)?(?<method>\w+)(?: (?<arg>.+))?$");
        string objectName = match.Groups["object"].Success ? match.Groups["object"].Value : null;
        string arg = match.Groups["arg"].Success ? match.Groups["arg"].Value : null;
        int count = arg == null ? 0 : 1;
        GameObject go = objectName == null ? null : EngineHost.Find(objectName);
        if (!match.Success || (objectName != null && go == null))
        {
            Console.WriteLine("no object or command: " + line);
            return;
        }
        string name = match.Groups["method"].Value;
        // Without an object, the candidates are all live scripts in the order added; with one, the
        // GameObject comes first and then its components, so its own methods such as SetActive
        // win.
        object[] targets = go == null ? EngineHost.Scripts.ToArray() : new object[] { go }.Concat(go.GetComponents<Component>()).ToArray();
        foreach (object target in targets)
        {
            MethodInfo method = target.GetType().GetMethods(Members).FirstOrDefault(m => m.Name == name && m.GetParameters().Length == count);
            if (method == null)
            {
                continue;
            }
            method.Invoke(target, count == 0 ? null : new[] { argument(arg, method.GetParameters()[0].ParameterType) });
            // Stops at the first target that has the method, so a command without an object
            // reaches only the first script defining it.
            return;
        }
        // Fallback for one argument only: the first component with a public instance field of that
        // name gets the converted argument; the GameObject itself is skipped.
        foreach (Component component in targets.OfType<Component>().Where(c => count == 1))
        {
            FieldInfo field = component.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public);
            if (field == null)
            {
                continue;
            }
            field.SetValue(component, argument(arg, field.FieldType));
            return;
        }
        Console.WriteLine("nothing has " + name + (count == 0 ? "()" : "(arg)"));
    }

    /// <summary>
    /// Strings pass as they are, and primitives go through ChangeType with invariant culture ("0.5"
    /// gives 0.5f, "true" gives true). Anything else names an object: the GameObject itself, or its
    /// first component of the type, or null if it has none; an unknown name throws.
    /// </summary>
    static object argument(string arg, Type type)
    {
        if (type == typeof(string))
        {
            return arg;
        }
        if (type.IsPrimitive)
        {
            return Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
        }
        GameObject go = EngineHost.Find(arg);
        if (go == null || type == typeof(GameObject))
        {
            return go ?? throw new ArgumentException("no object named " + arg);
        }
        return go.GetComponents<Component>().FirstOrDefault(type.IsInstanceOfType);
    }

    static void show()
    {
        Console.WriteLine("scene " + Application.loadedLevel + " (" + EngineHost.SceneName(Application.loadedLevel) + "), timeScale " + Time.timeScale + ", volume " + AudioListener.volume);
        Console.WriteLine("prefs: " + string.Join(", ", EngineHost.Prefs.Select(p => p.Key + "=" + p.Value)));
        foreach (MonoBehaviour script in EngineHost.Scripts)
        {
            FieldInfo state = script.GetType().GetField("currentState", Members);
            if (state != null)
            {
                Console.WriteLine(script.GetType().Name + ".currentState " + state.GetValue(script));
            }
        }
        Console.WriteLine("active: " + string.Join(", ", EngineHost.Objects.Where(o => o.activeInHierarchy).Select(o => o.name)));
    }

    static void show(string objectName)
    {
        GameObject go = EngineHost.Find(objectName);
        if (go == null)
        {
            Console.WriteLine("no object named " + objectName);
            return;
        }
        Console.WriteLine(go.name + ": active " + go.activeSelf + ", position " + go.transform.position + ", rotation " + go.transform.eulerAngles);
        // Skip(1) leaves out the Transform, which the GameObject constructor adds first and whose
        // position and rotation the line above already prints.
        foreach (Component component in go.GetComponents<Component>().Skip(1))
        {
            var fields = component.GetType().GetFields().Where(f => !f.IsStatic && f.DeclaringType != typeof(UnityEngine.Object)).Select(f => f.Name + "=" + text(f.GetValue(component)));
            var properties = component.GetType().GetProperties().Where(p => p.GetIndexParameters().Length == 0 && p.DeclaringType != typeof(Component)).Select(p => p.Name + "=" + text(p.GetValue(component)));
            var states = component is IEnumerable ? new[] { "states=" + text(component) } : new string[0];
            Console.WriteLine("  " + component.GetType().Name + ": " + string.Join(", ", fields.Concat(properties).Concat(states)));
        }
    }

    static string text(object value)
    {
        // Collections print as bracketed lists, recursively, while strings stay whole; an int
        // array holding 3 and 4 gives "[3, 4]".
        if (value is IEnumerable items && !(value is string))
        {
            return "[" + string.Join(", ", items.Cast<object>().Select(text)) + "]";
        }
        return value == null ? "null" : value.ToString();
    }
}
