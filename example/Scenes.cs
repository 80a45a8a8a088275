/*
 * Registers builders for the menu (0), levels 1 to 21 and a name-only "Environment" scene. Each
 * builder creates, in code, the objects, components and inspector values its scripts read, and
 * wires them to one another. Small helpers make named objects under a parent with a chosen active
 * flag, numbered rows of them, audio sources with a named clip, and objects holding one added
 * component. Every level builds the same layout of 13 vehicles, screens and controls. The level
 * number picks only the listed vehicles, which one starts active, and a few flags.
 */
using System.Linq;
using CinemaDirector;
using DG.Tweening;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using UnityStandardAssets.Utility;

/// <summary>
/// Builds the game's scenes in code, with the objects and inspector values the scripts read.
/// </summary>
public static class Scenes
{
    // In the order of GameControllerScript's controllersNumbers comment.
    public static readonly string[] Vehicles = { "Forklift", "Mixer", "Wheelbarrow", "Pickup", "Hilux", "Mixer Handling", "Dozer", "Dozer Bucket", "Forklift Controls", "Crane", "Actros Truck", "Kanisobaris Forklift", "Fire Truck" };

    public static void Register()
    {
        EngineHost.RegisterScene(0, "Main Menu", mainMenu);
        for (int i = 1; i <= 21; i++)
        {
            // A fresh copy per iteration, because a C# for loop has one shared variable: without
            // it every lambda would read 22 once the loop ends.
            int index = i;
            EngineHost.RegisterScene(index, index == 21 ? "Free Roam" : "Level " + index, () => level(index));
        }
        // Index -1 makes it reachable only by name, as
        // Application.LoadLevelAdditive("Environment") looks it up, and Program prints its load
        // without a number.
        EngineHost.RegisterScene(-1, "Environment", environment);
    }

    static GameObject obj(string name, GameObject parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent?.transform;
        // Only the object's own flag: a child made active under a hidden parent still counts as
        // inactive in the hierarchy until the parent is shown.
        go.SetActive(active);
        return go;
    }

    static GameObject[] row(string name, int count, GameObject parent, bool active)
    {
        // Names are numbered from 1, so row("Task", 2, ...) makes "Task 1" and "Task 2".
        return Enumerable.Range(1, count).Select(i => obj(name + " " + i, parent, active)).ToArray();
    }

    static AudioSource sound(GameObject go, string clip)
    {
        AudioSource source = go.AddComponent<AudioSource>();
        // Each source gets a new clip that has only a name.
        source.clip = new AudioClip { name = clip };
        return source;
    }

    static T with<T>(string name, GameObject parent = null, bool active = true) where T : Component, new()
    {
        return obj(name, parent, active).AddComponent<T>();
    }

    static void mainMenu()
    {
        GameObject menu = obj("Main Menu");
        sound(menu, "menu music");
        MainMenuScript script = menu.AddComponent<MainMenuScript>();
        script.click = new AudioClip { name = "click" };
        // Only the play screen starts shown; the settings, level and loading screens start hidden.
        script.playScreenCanvas = obj("Play Screen");
        script.settingsScreenCanvas = obj("Settings Screen", null, false);
        script.levelScreenCanvas = obj("Level Screen", null, false);
        script.loadingScrenCanvas = obj("Loading Screen", null, false);
        script.soundOnOff = new[] { obj("Sound On Icon", script.settingsScreenCanvas, false), obj("Sound Off Icon", script.settingsScreenCanvas, false) };
        script.musicOnOff = new[] { obj("Music On Icon", script.settingsScreenCanvas, false), obj("Music Off Icon", script.settingsScreenCanvas, false) };
        // The three rows of 20 share the level screen; locks and crosses start shown, highlights
        // hidden.
        script.levelObjects = row("Level Lock", 20, script.levelScreenCanvas, true);
        script.levelSelectionCross = row("Level Cross", 20, script.levelScreenCanvas, true);
        script.selectedTextures = row("Level Highlight", 20, script.levelScreenCanvas, false);
        script.modeLocks = row("Mode Lock", 3, script.levelScreenCanvas, true);
        script.modePanels = row("Mode Panel", 4, script.levelScreenCanvas, false);
        // Of the four mode panels, only the first starts shown.
        script.modePanels[0].SetActive(true);
        // Fifteen star holders each get three hidden children named like "Level Stars 1 Star 1".
        // Only the holders' transforms are kept, so stars are reached as their children.
        script.starsCanvas = row("Level Stars", 15, script.levelScreenCanvas, true).Select(s => { row(s.name + " Star", 3, s, false); return s.transform; }).ToArray();
        script.loadingInfoPanel = obj("Loading Pictures", script.loadingScrenCanvas);
        // The 21 pictures are kept in no field and are reached only as children of
        // loadingInfoPanel.
        row("Loading Picture", 21, script.loadingInfoPanel, false);
        script.loadingImage = with<Image>("Loading Bar", script.loadingScrenCanvas);
        script.loadingPlayButton = obj("Loading Play Button", script.loadingScrenCanvas, false);
        script.moreappslink = "https://example.com/more-apps";
        script.instagramLink = "https://example.com/instagram";
        script.twitterLink = "https://example.com/twitter";
        script.tutorialLevelNum = 1;
        script.freeRoamLevelNum = 21;
        with<Unlockingfreeroam>("Free Roam Unlock").unlock = "FreeRoamUnlocked";
        with<RotateVehicle>("Display Vehicle");
    }

    static void level(int index)
    {
        // Scene 21 is free roam; every other index builds a mission level.
        bool freeRoam = index == 21;
        GameControllerScript game = with<GameControllerScript>("Game Controller");
        game.isFreeRoam = freeRoam;
        // Values index Vehicles and the controllers arrays. Level 1 uses only the Pickup; level 2
        // the Hilux, Wheelbarrow and Mixer Handling; level 3 the Forklift, Forklift Controls and
        // Fire Truck. Levels 4 and 7 to 20 fall to the default of Actros Truck then Dozer, and
        // free roam lists all 13.
        game.controllersNumbers = freeRoam ? Enumerable.Range(0, 13).ToArray() : index switch
        {
            1 => new[] { 3 },
            2 => new[] { 4, 2, 5 },
            3 => new[] { 0, 8, 12 },
            5 => new[] { 2, 10 },
            6 => new[] { 5, 10 },
            _ => new[] { 10, 6 }
        };
        // One task text per listed vehicle, in the same order, so level 1 gets "Drive the Pickup
        // to its marker"; free roam has none.
        game.taskinfo = freeRoam ? new string[0] : game.controllersNumbers.Select(n => "Drive the " + Vehicles[n] + " to its marker").ToArray();
        game.playTruckCutsceneAtStart = index == 4;

        GameObject panels = obj("Vehicle Panels");
        GameObject summaries = obj("Summary Panels");
        GameObject pauseImages = obj("Pause Vehicle Images", null, false);
        game.controllers = new GameObject[13];
        game.controllersScripts = new GameObject[13];
        game.controllerPanels = new GameObject[13];
        game.summaryPanels = new GameObject[13];
        game.controllerImagesPauseMenu = new GameObject[13];
        // Every level builds all 13 vehicles whatever it lists, so any index in controllersNumbers
        // finds an object and its panels.
        for (int i = 0; i < 13; i++)
        {
            string name = Vehicles[i];
            // Marks the level's first listed vehicle; in level 2 that is index 4, the Hilux.
            bool first = i == game.controllersNumbers[0];
            // Free roam shows every vehicle; a mission level shows only its first one.
            GameObject vehicle = obj(name, null, freeRoam || first);
            // Vehicles stand 10 units apart on x, so the Pickup (index 3) is at x = 30.
            vehicle.transform.position = new Vector3(i * 10f, 0f, 0f);
            // Kinematic for all vehicles in free roam, and in a level for all but the first, so
            // only that one starts non-kinematic.
            vehicle.AddComponent<Rigidbody>().isKinematic = freeRoam || !first;
            vehicle.AddComponent<Collider>();
            vehicle.AddComponent<RCC_CarControllerV3>().enabled = false;
            RCC_CameraConfig config = vehicle.AddComponent<RCC_CameraConfig>();
            config.driverCam = obj(name + " Driver Camera", vehicle);
            config.bonnetCam = obj(name + " Bonnet Camera", vehicle);
            // Camera values grow with the index: for the Pickup (i = 3), distance 9, height 2.3,
            // close distance 7 and close height 1.8.
            config.distance = 6f + i;
            config.height = 2f + i * 0.1f;
            config.distanceClose = 4f + i;
            config.heightClose = 1.5f + i * 0.1f;
            LightController lights = vehicle.AddComponent<LightController>();
            lights.leftIndicatorLights = row(name + " Left Indicator", 2, vehicle, false);
            lights.rightIndicatorLights = row(name + " Right Indicator", 2, vehicle, false);
            lights.frontLights = row(name + " Front Light", 2, vehicle, false);
            lights.reverseSound = sound(obj(name + " Reverse Sound", vehicle), "reverse");
            lights.brakeSound = sound(obj(name + " Brake Sound", vehicle), "brake");
            lights.wiperSound = sound(obj(name + " Wiper Sound", vehicle), "wiper");
            lights.hornSound = sound(obj(name + " Horn Sound", vehicle), "horn");
            lights.radioChatter = sound(obj(name + " Radio Chatter", vehicle), "radio");
            game.controllers[i] = vehicle;
            // The Mixer Handling scripts object (index 5) is the only one created active; the line
            // after the loop gives it the mixer controller, added disabled.
            game.controllersScripts[i] = obj(name + " Scripts", null, i == 5);
            game.controllerPanels[i] = obj(name + " Panel", panels, false);
            game.summaryPanels[i] = obj(name + " Summary", summaries, false);
            game.controllerImagesPauseMenu[i] = obj(name + " Pause Image", pauseImages, false);
        }
        game.controllersScripts[5].AddComponent<mixerControllerScript>().enabled = false;

        RCC_Camera camera = with<RCC_Camera>("RCC Camera", null, false);
        camera.orbitCamera = obj("Orbit Camera", camera.gameObject, false);
        game.cameraObj = camera.gameObject;
        game.mixerAndWheelBarrowCamera = with<SmoothFollow>("Mixer Camera", null, false).gameObject;
        game.mixerCameraTransform = obj("Mixer Camera Point");
        // The point sits 4 up and 6 back on z from Mixer Handling, which the loop placed at x = 5
        // × 10 = 50, and is pitched 15 degrees about x.
        game.mixerCameraTransform.transform.position = new Vector3(50f, 4f, -6f);
        game.mixerCameraTransform.transform.eulerAngles = new Vector3(15f, 0f, 0f);
        game.mixerSteeringWheel = obj("Mixer Steering Wheel", null, false);
        game.cameraButton = obj("Camera Button", null, false);

        GameObject controls = obj("Controls");
        // Order matters: engineButton 4 is "Engine ON/OFF", index 8 is the info button and 9 the
        // mini map, both used just below; all controls start hidden.
        game.controls = new[] { "Steering", "Accelerator", "Brake", "Pause Button", "Engine ON/OFF", "Gear Button", "Handbrake", "Indicator Buttons", "Info Button", "Mini Map", "Horn Button" }.Select(n => obj(n, controls, false)).ToArray();
        game.engineButton = 4;
        obj("Info Button Press", game.controls[8]).AddComponent<Button>();
        obj("Info Button Icon", game.controls[8]);
        obj("Info Button Label", game.controls[8]);
        with<Image>("Info Button Tint", game.controls[8]);
        // Tagged and shown under the active Controls object, so GameObject.FindWithTag("MiniMap")
        // can find it, since that lookup returns only objects active in the hierarchy.
        game.controls[9].tag = "MiniMap";
        game.controls[9].SetActive(true);
        with<bl_MiniMap>("Mini Map View", game.controls[9]);
        game.firstObjectiveMinimap = with<bl_MiniMapItem>("First Objective Map Item").gameObject;
        game.firstObjectiveMinimap.GetComponent<bl_MiniMapItem>().enabled = false;

        game.objectiveElements = row("Objective Element", 4, null, true);
        game.controlDialogue = obj("Control Dialogue", null, false);
        game.pauseDialogue = obj("Pause Dialogue", null, false);
        // The pause menu's sound and steering choices are children of the hidden pause dialogue,
        // ordered on/off and buttons/wheel/tilt.
        game.soundSettingPauseMenu = new[] { obj("Pause Sound On", game.pauseDialogue), obj("Pause Sound Off", game.pauseDialogue) };
        game.rccControlsPauseMenu = new[] { obj("Pause Steering Buttons", game.pauseDialogue), obj("Pause Steering Wheel", game.pauseDialogue), obj("Pause Steering Tilt", game.pauseDialogue) };
        game.levelClearDialogue = obj("Level Clear Dialogue", null, false);
        game.levelClearScore = with<Text>("Level Clear Score", game.levelClearDialogue);
        game.starsLevelClearCanvas = obj("Level Clear Stars", game.levelClearDialogue).transform;
        row("Level Clear Star", 3, game.starsLevelClearCanvas.gameObject, false);
        game.gameOverDialogue = obj("Game Over Dialogue", null, false);
        game.gameOverScore = with<Text>("Game Over Score", game.gameOverDialogue);
        game.vehicleSpeedText = with<Text>("Speed Text");
        game.cameraNameText = obj("Camera Name", null, false);
        game.fadeInOutImage = obj("Fade Image", null, false);
        game.bgMusic = sound(obj("Background Music"), "level music");
        game.bgMusic.loop = true;
        game.winningSound = new AudioClip { name = "winning" };

        game.infoPanel = with<DOTweenAnimation>("Info Panel", null, false).gameObject;
        // The task count follows taskinfo, so free roam gets zero-length task arrays and the loop
        // below does nothing, while level 2 gets three tasks.
        int tasks = game.taskinfo.Length;
        game.infoPanelObjects = new GameControllerScript.info
        {
            tasks = row("Task", tasks, game.infoPanel, false),
            gameIncompleteImages = new GameObject[tasks],
            infoText = new Text[tasks],
            skipTaskButton = new GameObject[tasks]
        };
        for (int i = 0; i < tasks; i++)
        {
            GameObject task = game.infoPanelObjects.tasks[i];
            // The inner call makes a "Status" child of the task, and the outer one places the
            // "Incomplete" object under it.
            game.infoPanelObjects.gameIncompleteImages[i] = obj(task.name + " Incomplete", obj(task.name + " Status", task));
            game.infoPanelObjects.infoText[i] = with<Text>(task.name + " Text", task);
            game.infoPanelObjects.skipTaskButton[i] = obj(task.name + " Skip", task, false);
        }

        game.vehicleSelectionPanel = obj("Vehicle Selection Panel", null, freeRoam);
        game.loadingScreen = obj("Level Loading Screen");
        game.loadingInfoPanel = obj("Level Loading Pictures", game.loadingScreen);
        // Twenty-two loading pictures here, against 21 on the main menu, kept only as children of
        // loadingInfoPanel.
        row("Level Loading Picture", 22, game.loadingInfoPanel, false);
        game.loadingImage = with<Image>("Level Loading Bar", game.loadingScreen);
        game.loadingPlayButton = obj("Level Loading Play Button", game.loadingScreen, false);

        game.heavyTruckCutscene = with<Cutscene>("Truck Cutscene");
        game.mainTruck = with<Rigidbody>("Heavy Truck");
        game.mainTruck.isKinematic = true;
        game.trailerTruck = with<Rigidbody>("Truck Trailer");
        game.trailerTruck.isKinematic = true;
    }

    static void environment()
    {
        Load load = with<Load>("AI Cars");
        // The AI cars are created as children of the Load object, which is also set as their
        // parent field.
        load.AICarPerent = load.transform;
        load.distance = 150f;
        // Two places lie near the origin (about 28 and 63 units away) and two well past the 150
        // distance set above (about 1273 and 806).
        Vector3[] places = { new Vector3(20f, 0f, 20f), new Vector3(60f, 0f, -20f), new Vector3(900f, 0f, 900f), new Vector3(-700f, 0f, 400f) };
        for (int i = 0; i < places.Length; i++)
        {
            NavMeshAgent car = with<NavMeshAgent>("AI Car " + (i + 1), load.gameObject);
            car.transform.position = places[i];
            car.speed = 8f + i * 2f;
            with<WheelRotation>("AI Car " + (i + 1) + " Wheel", car.gameObject);
        }

        cheeringSound crowd = with<cheeringSound>("Crowd Zone");
        crowd.cheering = sound(crowd.gameObject, "cheering");
        crowd.soundactivate = true;
        cheeringSoundOff quiet = with<cheeringSoundOff>("Quiet Zone");
        // The quiet zone holds the crowd's own source as cube1 and a separate speaker as cube2,
        // which starts playing at once.
        quiet.cube1 = crowd.cheering;
        quiet.cube2 = sound(obj("Crowd Speaker"), "cheering");
        quiet.cube2.Play();

        Renderer glow = with<Renderer>("Objective Glow");
        glow.material = new Material { name = "glow" };
        glow.gameObject.AddComponent<RotateGlow>();
        ObjectiveProjectorScript objective = with<ObjectiveProjectorScript>("Objective Projector");
        objective.transform.position = new Vector3(0f, 40f, 0f);
        objective.objectiveTransform = obj("Objective Point").transform;
        objective.objectiveTransform.position = new Vector3(250f, 0f, 75f);
        with<ProjectorScript>("Player Projector");

        Animation arrow = with<Animation>("Objective Arrow");
        arrow.AddClip(new AnimationClip(), "UpDownAnim");
        arrow.gameObject.AddComponent<PlayArrowAnimation>();
        Animation park = with<Animation>("Parking Arrow");
        park.AddClip(new AnimationClip(), "UpDownAnim");
        park.gameObject.AddComponent<PlayParkAnimation>();

        carInterior interior = with<carInterior>("Car Interior");
        interior.glassMaterial_0 = new[] { new Material { name = "clear glass" } };
        interior.glassMaterial_1 = new[] { new Material { name = "tinted glass" } };
        interior.rend = with<MeshRenderer>("Car Glass", interior.gameObject);
        interior.rend.sharedMaterials = interior.glassMaterial_0;
        interior.index = 1;
    }
}
