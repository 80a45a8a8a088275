// Stand-in for the Unity engine's value types, audio, physics, animation, rendering, UI and
// navigation components: plain data holders with the members the scripts call. It is not Unity;
// nothing is drawn, heard or simulated.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 operator +(Vector2 a, Vector2 b)
        {
            return new Vector2(a.x + b.x, a.y + b.y);
        }

        public static Vector2 operator *(Vector2 a, float d)
        {
            return new Vector2(a.x * d, a.y * d);
        }

        public override string ToString()
        {
            return "(" + x.ToString("0.###") + ", " + y.ToString("0.###") + ")";
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 up { get { return new Vector3(0f, 1f, 0f); } }
        public static Vector3 right { get { return new Vector3(1f, 0f, 0f); } }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator *(Vector3 a, float d)
        {
            return new Vector3(a.x * d, a.y * d, a.z * d);
        }

        public static float Distance(Vector3 a, Vector3 b)
        {
            return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
        }

        /// <summary>
        /// Unity prints each component with a fixed number of decimals; this stub keeps at most
        /// three and drops trailing zeros, so (1, 0, 2.5) prints as "(1, 0, 2.5)".
        /// </summary>
        public override string ToString()
        {
            return "(" + x.ToString("0.###") + ", " + y.ToString("0.###") + ", " + z.ToString("0.###") + ")";
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white { get { return new Color(1f, 1f, 1f, 1f); } }
        public static Color cyan { get { return new Color(0f, 1f, 1f, 1f); } }

        public override string ToString()
        {
            return "RGBA(" + r + ", " + g + ", " + b + ", " + a + ")";
        }
    }

    public static class Mathf
    {
        public static int FloorToInt(float f)
        {
            return (int)Math.Floor(f);
        }
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    public class HideInInspector : Attribute
    {
    }

    public class AudioClip : Object
    {
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// Unity's AudioSource has no such counter; this stub adds it to count PlayOneShot calls
        /// and ignores the clip passed in, where Unity plays it.
        /// </summary>
        public int oneShotsPlayed { get; private set; }

        public void Play()
        {
            isPlaying = clip != null;
        }

        public void Stop()
        {
            isPlaying = false;
        }

        public void PlayOneShot(AudioClip clip)
        {
            oneShotsPlayed++;
        }
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class Collider : Component
    {
    }

    public class AnimationClip : Object
    {
    }

    public class AnimationState
    {
        public string name;
        public float speed = 1f;
        public bool enabled;

        public override string ToString()
        {
            return name + (enabled ? " playing" : " stopped") + " at speed " + speed;
        }
    }

    public class Animation : Behaviour, IEnumerable
    {
        private readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        /// <summary>
        /// The clip is ignored: only a disabled state at speed 1 is kept under newName, replacing
        /// any earlier one, whereas Unity's state also holds the clip.
        /// </summary>
        public void AddClip(AnimationClip clip, string newName)
        {
            states[newName] = new AnimationState { name = newName };
        }

        public AnimationState this[string name]
        {
            get { return states.TryGetValue(name, out AnimationState state) ? state : null; }
        }

        public bool Play(string animation)
        {
            foreach (AnimationState state in states.Values)
            {
                state.enabled = state.name == animation;
            }
            return states.ContainsKey(animation);
        }

        public IEnumerator GetEnumerator()
        {
            return states.Values.GetEnumerator();
        }
    }

    public class Material : Object
    {
        private readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

        public void SetTextureOffset(string name, Vector2 value)
        {
            offsets[name] = value;
        }

        public Vector2 GetTextureOffset(string name)
        {
            return offsets.TryGetValue(name, out Vector2 value) ? value : new Vector2(0f, 0f);
        }

        /// <summary>
        /// Unity's Object.ToString gives the name and the type; this stub gives the name and the
        /// _MainTex offset instead.
        /// </summary>
        public override string ToString()
        {
            return name + " (_MainTex offset " + GetTextureOffset("_MainTex") + ")";
        }
    }

    public class Renderer : Component
    {
        public Material material;
    }

    public class MeshRenderer : Renderer
    {
        public Material[] sharedMaterials;
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour
    {
        public float fillAmount;
        public Color color = Color.white;
    }

    public class Button : Behaviour
    {
    }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public float speed;
    }
}
