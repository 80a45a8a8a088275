/*
 * Runs one level or free-roam scene: it sets up the player vehicle, steps the level through the
 * GameState values, drives the pause, game-over and level-clear dialogues, and loads the next
 * scene behind a loading screen. In a level, Start defers controlSelectionFunction, which moves
 * isObjective to isControlSelection; selectControls then applies a steering mode and moves to
 * isWaitForStart, and toggleEngine starts the engine and enters isGamePlay. controllersNumbers
 * lists a level's vehicles in order, controllerCounter points at the current one, and
 * changingPlayer hands the player tag, camera, panels and scripts to the next vehicle until the
 * list runs out and LevelClear runs. In free roam, freeRoamPlayerSelection swaps vehicles by their
 * number instead. Settings and progress go through PlayerPrefs keys such as Sound, Score and
 * LevelsCleared, and each path out of the scene unhooks the static camera event and starts the
 * same async load with delayed activation.
 */
using kawaii.Drag;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;
using UnityStandardAssets.Assets.ParticleSystems.Scripts;
using UnityEngine.SocialPlatforms;
using UnityEngine.EventSystems;
using DG;
using DG.Tweening;
using System;

/// <summary>
/// Scene-level controller: nearly every UI button, animation event and camera event in the level
/// calls one of its public methods, and currentState decides which of those calls take effect.
/// </summary>
public class GameControllerScript : MonoBehaviour {

    /* ---- Star Sytem Intialization Objects

            starsLevelClearCanvas -> contains the 3 stars in a perticular order
            starsLevelClearCanvasArray -> reference for the above is created via script
            stars -> int variable to hold the number of stars evnerned by the player based on player score and other factors
            gameScore -> float variable to hold player score.

     */
    [HeaderAttribute(" -------- Star Sytem ------ ")]
    public Transform starsLevelClearCanvas;
    /// <summary>
    /// Filled from the children of starsLevelClearCanvas only when starsCalculate runs, so it is
    /// null until the level is cleared.
    /// </summary>
    private Transform[] starsLevelClearCanvasArray;
    /// <summary>
    /// Number of stars for the cleared level, from 1 to 3, set by starsCalculate.
    /// </summary>
    private int stars;
    /// <summary>
    /// Added to the saved score in LevelClear after rounding down, so 12.7 adds 12.
    /// </summary>
    private float gameScore;

    /* --- Game States ---
	
		isObjective          - state where Player is presented with Objectives for the level
		isControlSelection   - state where Controller is constructed based on the controllersNumber array
		isWaitForStart		 - state where player can see the vehicle but haven't yet given engine On command
		isGamePlay           - state where actual game play starts
		isPause              - state when player hit the pause button
		isLevelClear         - state after player clears the level
		isGameOver           - state after player gave up on the level 
		isLoading            - state while a scene is loading
	
	*/
    public enum GameState
    {
        /// <summary>
        /// Also the default value of the enum, so currentState is isObjective on any path that
        /// never assigns it, such as free roam.
        /// </summary>
        isObjective = 0,
        /// <summary>
        /// Entered only from isObjective in controlSelectionFunction; switchToPlayMode acts only
        /// while in this state.
        /// </summary>
        isControlSelection = 1,
        /// <summary>
        /// Set by switchToPlayMode; pauseGame ignores calls in this state and toggleEngine runs
        /// only in it.
        /// </summary>
        isWaitForStart = 2,
        /// <summary>
        /// Reached from toggleEngine, from resume in the pause menu, or directly from
        /// controlSelectionFunction when the current controller is 5.
        /// </summary>
        isGamePlay = 3,
        /// <summary>
        /// Set by pauseGame; resume in pauseElements returns to isGamePlay.
        /// </summary>
        isPause = 4,
        /// <summary>
        /// Set by LevelClear; the stars are counted on the next frame via Invoke.
        /// </summary>
        isLevelClear = 5,
        /// <summary>
        /// Set by gameOver.
        /// </summary>
        isGameOver = 6,
        /// <summary>
        /// No shown code assigns this state; scene loads keep whatever state was current.
        /// </summary>
        isLoading = 7
    }

    /// <summary>
    /// Hidden from the Inspector so the state always starts from the enum default and is then
    /// driven only by code.
    /// </summary>
    [HideInInspector]
    public GameState currentState;      //current state of the game

    /// <summary>
    /// The vehicle currently driven; whichever object this points at carries the "Player" tag, and
    /// the tag is moved to "Untagged" before the reference is replaced.
    /// </summary>
    public GameObject playerRef;
    /// <summary>
    /// Taken from the current vehicle each time playerRef changes; the indicator, light and sound
    /// buttons all go through it.
    /// </summary>
    private LightController playerLights;

    /// <summary>
    /// Signature for the static event raised just before this controller leaves the scene.
    /// </summary>
    public delegate void deactivateAllDelegatesHandler();
    /// <summary>
    /// Static, so subscribers from other objects can hook it without a reference to this
    /// controller; it is raised before every scene load started here.
    /// </summary>
    public static event deactivateAllDelegatesHandler deactivateAllDelegatesEventPublisher;


    /// <summary>
    /// Signature for the static event raised when the engine is first started.
    /// </summary>
    public delegate void engineHasStartedHandler();
    /// <summary>
    /// Raised once from toggleEngine, right after the engine coroutine is started.
    /// </summary>
    public static event engineHasStartedHandler engineHasStartedPublisher;


    /* ---- Level Element 
			character refers to passenger
	*/
    [HeaderAttribute(" ------- Level Elements ----- ")]
    public Transform instPoint;         //instantiate point for player
    /// <summary>
    /// Not read by any shown method of this class.
    /// </summary>
    public Transform DestinationPoint;          //point where character disappears


    /* ---- Canvas Elements
			controls - array of Controlls
			objectiveElements - array of Objective elements
			pauseDialogue - Pause dialogue 
			controlDialogue - Control selection dialogue 
			levelClearDialogue - Level clear dialogue
			pauseScore, levelClearScore - text to actually write score
	*/
    public GameObject cameraObj;
    /// <summary>
    /// If set, its bl_MiniMapItem is enabled on engine start, so the first objective appears on the
    /// minimap only once play begins.
    /// </summary>
    public GameObject firstObjectiveMinimap;
    [HeaderAttribute(" ------ Canvas Elements ----- ")]
    public GameObject[] controls;
    public GameObject[] objectiveElements;
    public GameObject pauseDialogue;
    public GameObject controlDialogue;
    public GameObject levelClearDialogue;
    public GameObject gameOverDialogue;
    public Text pauseScore;
    public Text levelClearScore;
    public Text gameOverScore;
    public Text vehicleSpeedText;
    public GameObject cameraNameText;
    /// <summary>
    /// Not read by any shown method of this class.
    /// </summary>
    public int cutSceneSubsTime;
    public GameObject fadeInOutImage;

    /* ---- Button Index 
            engineButton - index of engine button in controls array
        */
    [HeaderAttribute(" --------- Button Index ------- ")]
    public int engineButton;
    /// <summary>
    /// Steering mode: 0 uses neither tilt nor wheel, 1 uses the steering wheel, 2 uses the
    /// accelerometer. Set by selectControls and cycled 0 to 1 to 2 to 0 by pause action 4.
    /// </summary>
    private int typeOfControl;

    /* ---- Sounds/Music
            bgMusic - Back Ground Music
            winningSound - Sound for winning 
	*/
    [HeaderAttribute(" -------- Sound/Music --------- ")]
    public AudioSource bgMusic;
    public AudioClip winningSound;
    /// <summary>
    /// Guards PlayMusic, which runs two seconds after BgMusic sets this flag.
    /// </summary>
    private bool activate_bgMusic = false;

    /// <summary>
    /// Shown on every scene change started here and hidden two seconds after a level starts.
    /// </summary>
    public GameObject loadingScreen;

    /// <summary>
    /// Found in Start on the control tagged "MiniMap"; used to enlarge the map before pausing and
    /// to shrink it on restart.
    /// </summary>
    private bl_MiniMap miniMapScript;
    /// <summary>
    /// The control that holds the minimap, hidden on restart.
    /// </summary>
    private GameObject miniMapObject;

    // Script
    private RCC_CarControllerV3 rcc_CarControllerV3;

    /* Sound Image References for Pause menu on/off */
    [HeaderAttribute(" --- Sound Images Pause Menu --- ")]
    public GameObject[] soundSettingPauseMenu;
    /// <summary>
    /// Three icons indexed by typeOfControl; the pause menu shows only the one matching the current
    /// steering mode, so the array needs at least three entries.
    /// </summary>
    [HeaderAttribute(" --- RCC Controls Pause Menu ----")]
    public GameObject[] rccControlsPauseMenu;
    /// <summary>
    /// Indexed by controller number; the pause and game-over screens show only the entry for the
    /// current vehicle together with its parent.
    /// </summary>
    [HeaderAttribute(" - Controller Images Pause Menu -")]
    public GameObject[] controllerImagesPauseMenu;

    /// <summary>
    /// Vehicle objects indexed by controller number (see the list under controllersNumbers).
    /// </summary>
    [HeaderAttribute(" -------- Controllers ---------- ")]
    public GameObject[] controllers;      // all vehicle/player objects 
    /// <summary>
    /// Driving-script objects indexed the same way; entries 7 and 8 are never activated and entry 5
    /// is toggled through its mixerControllerScript component instead of SetActive.
    /// </summary>
    [HeaderAttribute(" ----- Controllers Scripts ----- ")]
    public GameObject[] controllersScripts;       // all scripts associated with each vehicle/player
    /// <summary>
    /// On-screen panels per controller number; entries 7 and 8 are skipped everywhere in level
    /// mode.
    /// </summary>
    [HeaderAttribute(" ------ Controller Panels ------ ")]
    public GameObject[] controllerPanels;     // panels displayed on screen while playing 
    /// <summary>
    /// Shown when a vehicle is taken over and hidden by deactivateSummary.
    /// </summary>
    [HeaderAttribute(" ------- Summary Panels -------- ")]
    public GameObject[] summaryPanels;        // panels shown at the end of the game

    /// <summary>
    /// Per-level list of controller numbers in the order they are driven, read at
    /// controllerCounter; the private controllerCounter below starts at 0 and only changingPlayer
    /// advances it.
    /// </summary>
    [HeaderAttribute(" ------ Controller Needed ------ ")]
    public int[] controllersNumbers;    // controllers to be constructed
                                        ///* ***** Controller ***** Order Same as controllers array in insepctor i.e
                                        // 0 - forklift
                                        // 1 - mixer
                                        // 2 - wheelbarrow
                                        // 3 - PickupSan_C500
                                        // 4 - ToyotaHiluxRC200 ===== Heavy vehicle movement
                                        // 5 - mixer handling
                                        // 6 - Dozer_D85
                                        // 7 - Dozer Bucket Controls
                                        // 8 - Forklift Controls
                                        // 9 - Crane Controls
                                        // 10 - MB_Actros Truck
                                        //11 - Kanisobaris Forklift
                                        // 12 - Fire Truck
    private int controllerCounter = 0;

    /// <summary>
    /// One line of text per task; its length sets how many task rows Start fills and how many rows
    /// starsCalculate and updateInfoPanel check.
    /// </summary>
    [HeaderAttribute(" ---------- Task info ---------- ")]
    public string[] taskinfo;
    /// <summary>
    /// Collected in Start but not read again by any shown method.
    /// </summary>
    private DOTweenAnimation[] infoPanelDoTweenAnimations;

    /// <summary>
    /// Parallel arrays indexed by task number, so each must be at least as long as taskinfo
    /// (skipTaskButton sets its own loop length in updateSkipButtonActivation).
    /// </summary>
    [System.Serializable]
    public class info
    {
        /// <summary>
        /// Task rows; a task counts as done in the helpers below when the first child of its first
        /// child is active.
        /// </summary>
        public GameObject[] tasks;
        public GameObject[] gameIncompleteImages;

        public Text[] infoText;

        public GameObject[] skipTaskButton;
    }


    /// <summary>
    /// Serialized so the arrays can be filled in the Inspector.
    /// </summary>
    [HeaderAttribute(" ---- Info Panel Objects ------ ")]
    public info infoPanelObjects;
    

    [HeaderAttribute(" --------- Info Panel ---------- ")]
    public GameObject infoPanel;
    /// <summary>
    /// Starts true, so the first infoPanelFunction call, made from toggleEngine, flips it to false
    /// and plays the panel tween forward.
    /// </summary>
    private bool toggleInfoPanel = true;

    /// <summary>
    /// Not read by any shown method of this class.
    /// </summary>
    private int infoPanelTaskCounter = 0;

    [HeaderAttribute(" --Mixer And WheelBarrow Camera- ")]
    public GameObject mixerAndWheelBarrowCamera;
    public GameObject mixerCameraTransform;
    public GameObject cameraButton;

    [HeaderAttribute(" ---- Mixer Steering Wheel ----- ")]
    public GameObject mixerSteeringWheel;

    [HeaderAttribute(" ---- Free Roam ---- ")]
    public bool isFreeRoam;
    public GameObject vehicleSelectionPanel;
    /// <summary>
    /// Vehicle number picked on the previous freeRoamPlayerSelection call, used to tear that
    /// vehicle down on the next one.
    /// </summary>
    private int previousVehicleNumber;
    /// <summary>
    /// In free roam this number indexes controllers, controllersScripts and controllerPanels
    /// directly, while the pause and control code looks it up through controllersNumbers.
    /// </summary>
    private int vehicleNumberFreeRoam = 0;

    [HeaderAttribute(" --- Loading Screen --- ")]
    public GameObject loadingInfoPanel;
    public Image loadingImage;
    public GameObject loadingPlayButton;

    [HeaderAttribute(" --- Cutscene --- ")]
    public bool playTruckCutsceneAtStart = false;
    public bool playTruckCutsceneAtCustomTime = false;
    public CinemaDirector.Cutscene heavyTruckCutscene;
    public Rigidbody mainTruck;
    public Rigidbody trailerTruck;

    /// <summary>
    /// True until the first free-roam pick, which skips tearing down a previous vehicle because
    /// none exists yet.
    /// </summary>
    private bool freeRoamActivateFirstTime = true;

    /// <summary>
    /// The pending scene load shared by showProgress, loadingLevelActivation and
    /// forceSceneActivation; only meaningful after a menu action has started a load.
    /// </summary>
    private AsyncOperation loadingProgress;

    /* ---- Awake
	
		1) Loads Environment to the scene in LEVEL scene only. 
		Improvement could be easily made by loading premade level 
		prefab which would contain all elements used in the level.
	
	*/

    private void Awake()
    {
        // Adds the Environment scene on top of the current one, so the level objects and the
        // environment coexist without a scene switch.
        Application.LoadLevelAdditive("Environment");

        // RCC_Camera.changeCameraEventPublisher is static and outlives this scene, so every method
        // that loads a new scene removes this handler first; otherwise the event would keep
        // calling into a destroyed controller.
        RCC_Camera.changeCameraEventPublisher += changeCameraText;
        stateIsChanged = false;
  
    }
    /// <summary>
    /// Static, so the value survives scene loads; Awake resets it to false whenever a level scene
    /// starts.
    /// </summary>
    public static bool stateIsChanged = false;
    /* ---- Start
	
		1)  It initializes all values to default.
		2) 	Controller selection function is called 
	
	 */
    void Start()
    {
		// Resets four ads-related PlayerPrefs flags to 0 on every scene start.
		PlayerPrefs.SetInt ("adss_gameover", 0);
		PlayerPrefs.SetInt ("adss_pause", 0);
		PlayerPrefs.SetInt ("adss_clear", 0);
		PlayerPrefs.SetInt ("adss_rewardVideo", 0);

        // Music is stored by the menu with 0 for on.
        if (PlayerPrefs.GetInt("Music") == 0)
        {
            // PlayMusic is delayed two seconds after this call.
            BgMusic();
        }

        // Scans controls for the minimap by tag; if none is tagged "MiniMap", both minimap fields
        // stay null.
        foreach (GameObject x in controls)
        {
            if (x.tag == "MiniMap")
            {
                miniMapScript = x.GetComponentInChildren<bl_MiniMap>();
                miniMapObject = x;
            }
        }

        // Free roam shows the vehicle picker and skips the timeScale, Sound and task setup below;
        // the vehicle is set up later by freeRoamPlayerSelection.
        if (isFreeRoam)
        {
            vehicleSelectionPanel.SetActive(true);
            // A zero-delay Invoke runs later rather than inline; here currentState is still its
            // default isObjective, so the call moves the state to isControlSelection.
            Invoke("controlSelectionFunction", 0);
        }
        else
        {
            // Gives the scene two seconds behind the loading screen before it is hidden.
            Invoke("disableLoadingScreen", 2.0f);
            Time.timeScale = 1.0f;

            // Deferred, so it runs after the assignment below has set isObjective, which is the
            // only state controlSelectionFunction acts on.
            Invoke("controlSelectionFunction", 0.0f);

            // Written after the Invoke above, but it still takes effect first because the invoked
            // call only runs later.
            currentState = GameState.isObjective;

            PlayerPrefs.SetInt("Pause", 0);
            PlayerPrefs.SetInt("GameOver", 0);
            PlayerPrefs.SetInt("LevelClear", 0);

            if (PlayerPrefs.GetString("Sound") == "FALSE")
            {
                AudioListener.volume = 0;

            }
            else
            {
                AudioListener.volume = 1.0f;
            }
            // Level audio starts muted whatever the branch above chose; toggleEngine raises it
            // when Sound is 1.
            AudioListener.volume = 0f;
            // Sets up the first vehicle of the level, the one at controllerCounter 0.
            instPlayer(controllersNumbers[controllerCounter]);
            // Null when the first controller is 5, because instPlayer does not fetch an RCC
            // controller for the mixer.
            if (rcc_CarControllerV3 != null)
            {
                // The steering mode is reset to plain input here; selectControls applies the
                // chosen mode before the engine can be started.
                rcc_CarControllerV3.RCCSettingsInstance.useAccelerometerForSteering = false;
                rcc_CarControllerV3.RCCSettingsInstance.useSteeringWheelForSteering = false;
            }

            // Turns on one task row per taskinfo entry and writes its text; rows past
            // taskinfo.Length keep their scene state.
            for (int i = 0, j = taskinfo.Length; i < j; i++)
            {
                infoPanelObjects.tasks[i].SetActive(true);
                infoPanelObjects.infoText[i].text = taskinfo[i];
            }
       

            // Done last in Start and only in level mode.
            infoPanelDoTweenAnimations = infoPanel.GetComponents<DOTweenAnimation>();
        }
    }

    /// <summary>
    /// Enlarges the minimap, then pauses 0.7 seconds later.
    /// </summary>
    public void changeMapSize()
    {
        miniMapScript.ChangeMapSize(true);
        // The delay allows time for the map resize before the pause dialogue appears.
        Invoke("pauseGame", 0.7f);
    }


    /* ---- Pause Game Function
	
		Shows the pause dialogue and invokes Pause state
	
	 */
    public void pauseGame()
    {
        // Pausing is blocked while waiting for the engine start, so the control selection and
        // engine-button flow cannot be interrupted.
        if (currentState != GameState.isWaitForStart)
        {

			// Calls the ads manager's INT each time the game is paused.
			Singleton<AdsManager>.Instance.INT ();     //Ad -----

            if (isFreeRoam)
            {
                // Shows only the controller image for the current free-roam vehicle; for example,
                // if controllersNumbers[vehicleNumberFreeRoam] is 3, image 3 and its parent turn
                // on and all others turn off.
                for (int i = 0, j = controllerImagesPauseMenu.Length; i < j; i++)
                {
                    if (i == controllersNumbers[vehicleNumberFreeRoam])
                    {
                        controllerImagesPauseMenu[i].SetActive(true);
                        controllerImagesPauseMenu[i].transform.parent.gameObject.SetActive(true);
                    }
                    else
                    {
                        controllerImagesPauseMenu[i].SetActive(false);
                    }
                }

                // Vehicle 5 has no on-screen panel toggled here in free roam.
                if (vehicleNumberFreeRoam != 5)
                {
                    controllerPanels[vehicleNumberFreeRoam].SetActive(false);
                }
            }
            else
            {
                // Same image selection as above, keyed on the level's current controller.
                for (int i = 0, j = controllerImagesPauseMenu.Length; i < j; i++)
                {
                    if (i == controllersNumbers[controllerCounter])
                    {
                        controllerImagesPauseMenu[i].SetActive(true);
                        controllerImagesPauseMenu[i].transform.parent.gameObject.SetActive(true);
                    }
                    else
                    {
                        controllerImagesPauseMenu[i].SetActive(false);
                    }
                }
                // Controllers 7 and 8 are skipped, matching every other place that shows or hides
                // controllerPanels in level mode.
                if (controllersNumbers[controllerCounter] != 7 && controllersNumbers[controllerCounter] != 8)
                {
                    controllerPanels[controllersNumbers[controllerCounter]].SetActive(false);
                }
            }

            //activating the currently selected controller button to maniplate the current input
            for (int i = 0; i < 3; i++)
            {
                // Shows only the icon for the current steering mode; for typeOfControl 2, icons 0
                // and 1 are hidden and icon 2 is shown.
                if (i == typeOfControl)
                {
                    print("over here");
                    rccControlsPauseMenu[i].SetActive(true);
                }
                else
                {
                    rccControlsPauseMenu[i].SetActive(false);
                }
            }


            //activating the current sound setting icon
            if (PlayerPrefs.GetInt("Sound") == 1)
            {
                // An int value of 1 counts as on; any other value shows the off icon.
                soundSettingPauseMenu[0].SetActive(true);
                soundSettingPauseMenu[1].SetActive(false);
            }
            else
            {
                soundSettingPauseMenu[0].SetActive(false);
                soundSettingPauseMenu[1].SetActive(true);
            }
            // Overlay behind the pause dialogue; the state changes to isPause here, and resume
            // changes it back.
            fadeInOutImage.SetActive(true);
            pauseDialogue.SetActive(true);
            currentState = GameState.isPause;

            // Every control is hidden while paused; resume brings back all of them except the
            // engine button.
            foreach (GameObject x in controls)
            {
                x.SetActive(false);
            }
            // Pause mutes all audio; resume restores it only when Sound is 1.
            AudioListener.volume = 0.0f;
        }
    }


    /* ---- Pause Element
	
		A set up/menu is constructed for player once the player has hit pause button

			0 - Main Menu     - loads main menu
			1 - Restart       - restart the level
			2 - Resume        - resume the game
			3 - Sound_Button  - toggles sound
			4 - Steering      - switches the steering control type

	*/
    public void pauseElements(int action)
    {
        // Action numbers come from the pause-menu buttons, as listed in the header comment.
        switch (action)
        {
            // Main menu: raises the leave-scene event, unhooks the camera handler, shows the
            // loading screen and loads scene 0.
            case 0:
                //main menu
                if (deactivateAllDelegatesEventPublisher != null)
                {
                    deactivateAllDelegatesEventPublisher.Invoke();
                }

                RCC_Camera.changeCameraEventPublisher -= changeCameraText;
                loadingScreen.SetActive(true);
                // The last child of loadingInfoPanel is the info shown while loading the main
                // menu.
                loadingInfoPanel.transform.GetChild(loadingInfoPanel.transform.childCount - 1).gameObject.SetActive(true);
                loadingProgress = Application.LoadLevelAsync(0);
                loadingProgress.allowSceneActivation = false;
                StartCoroutine(showProgress());
                // If the player has not pressed the play button within ten seconds, the scene
                // activates anyway.
                Invoke("forceSceneActivation", 10.0f);
                break;
            case 1:
                //restart
                if (deactivateAllDelegatesEventPublisher != null)
                {
                    deactivateAllDelegatesEventPublisher.Invoke();
                }

                RCC_Camera.changeCameraEventPublisher -= changeCameraText;

                loadingScreen.SetActive(true);
                // Loading-info children are offset by one from scene indices, so scene 3 uses
                // child 2; the same mapping is used by every restart and next-level case.
                loadingInfoPanel.transform.GetChild(Application.loadedLevel - 1).gameObject.SetActive(true);
                loadingProgress = Application.LoadLevelAsync(Application.loadedLevel);
                loadingProgress.allowSceneActivation = false;
                StartCoroutine(showProgress());
                Invoke("forceSceneActivation", 10.0f);

				// Shrinks and hides the minimap before the scene changes.
				miniMapScript.ChangeMapSize(false);
				miniMapObject.SetActive(false);
                break;
            case 2:
                //resume
                Time.timeScale = 1.0f;
                // Resume also sets timeScale to 1 on the line above.
                currentState = GameState.isGamePlay;
                pauseDialogue.SetActive(false);
                // The engine button is matched by its exact object name, so renaming it in the
                // scene would make resume show it again.
                foreach (GameObject x in controls)
                {
                    if (x.name != "Engine ON/OFF")
                    {
                        x.SetActive(true);
                    }
                }

                // Free roam restores the panel of the vehicle by its own number, except vehicle 5.
                if (isFreeRoam)
                {
                    if (vehicleNumberFreeRoam != 5)
                    {
                        controllerPanels[vehicleNumberFreeRoam].SetActive(true);
                    }
                    // Hides the parent of controller image 0, the object that pauseGame made
                    // visible.
                    controllerImagesPauseMenu[0].transform.parent.gameObject.SetActive(false);
                    // For the wheelbarrow (controller 2) the controls at 7, 5 and 10 stay hidden,
                    // as they were before pausing.
                    if (controllersNumbers[vehicleNumberFreeRoam] == 2)
                    {
                        controls[7].SetActive(false);
                        controls[5].SetActive(false);
                        controls[10].SetActive(false);
                    }
                }
                else
                {
                    // Level mode restores the current controller's panel, skipping 7 and 8.
                    if (controllersNumbers[controllerCounter] != 7 && controllersNumbers[controllerCounter] != 8)
                    {
                        controllerPanels[controllersNumbers[controllerCounter]].SetActive(true);
                    }
                    controllerImagesPauseMenu[0].transform.parent.gameObject.SetActive(false);
                    // Controllers 5 and 2 run without controls 7, 5 and 10, so resume keeps those
                    // hidden.
                    if (controllersNumbers[controllerCounter] == 5 || controllersNumbers[controllerCounter] == 2)
                    {
                        controls[7].SetActive(false);
                        controls[5].SetActive(false);
                        controls[10].SetActive(false);
                    }
                }


                // Audio comes back on resume only when the stored Sound value is 1 (on).
                if (PlayerPrefs.GetInt("Sound") == 1)
                {
                    AudioListener.volume = 1.0f;
                }
                break;
            case 3:
                // Toggles the stored Sound value between 1 and 0 and swaps the icons; the listener
                // volume is not changed here and takes the new value on resume.
                if (PlayerPrefs.GetInt("Sound") == 1)
                {
                    PlayerPrefs.SetInt("Sound", 0);
                    soundSettingPauseMenu[0].SetActive(false);
                    soundSettingPauseMenu[1].SetActive(true);
                }
                else
                {
                    soundSettingPauseMenu[0].SetActive(true);
                    soundSettingPauseMenu[1].SetActive(false);
                    PlayerPrefs.SetInt("Sound", 1);
                }
                break;

            case 4:
                // Each press moves to the next steering mode and applies it to the shared RCC
                // settings at once; for example, mode 1 becomes 2, which turns on accelerometer
                // steering and turns off the steering wheel.
                switch (typeOfControl)
                {
                    case 0:
                        typeOfControl = 1;
                        for (int i = 0; i < 3; i++)
                        {
                            if (i == typeOfControl)
                            {
                                rccControlsPauseMenu[i].SetActive(true);
                            }
                            else
                            {
                                rccControlsPauseMenu[i].SetActive(false);
                            }
                        }
                        // Mode 1 steers with the on-screen wheel.
                        rcc_CarControllerV3.RCCSettingsInstance.useAccelerometerForSteering = false;
                        rcc_CarControllerV3.RCCSettingsInstance.useSteeringWheelForSteering = true;
                        break;
                    case 1:
                        typeOfControl = 2;
                        for (int i = 0; i < 3; i++)
                        {
                            if (i == typeOfControl)
                            {
                                rccControlsPauseMenu[i].SetActive(true);
                            }
                            else
                            {
                                rccControlsPauseMenu[i].SetActive(false);
                            }
                        }
                        rcc_CarControllerV3.RCCSettingsInstance.useAccelerometerForSteering = true;
                        rcc_CarControllerV3.RCCSettingsInstance.useSteeringWheelForSteering = false;
                        break;
                    case 2:
                        typeOfControl = 0;
                        for (int i = 0; i < 3; i++)
                        {
                            if (i == typeOfControl)
                            {
                                rccControlsPauseMenu[i].SetActive(true);
                            }
                            else
                            {
                                rccControlsPauseMenu[i].SetActive(false);
                            }
                        }
                        rcc_CarControllerV3.RCCSettingsInstance.useAccelerometerForSteering = false;
                        rcc_CarControllerV3.RCCSettingsInstance.useSteeringWheelForSteering = false;
                        break;

                    default:
                        rcc_CarControllerV3.RCCSettingsInstance.useAccelerometerForSteering = false;
                        rcc_CarControllerV3.RCCSettingsInstance.useSteeringWheelForSteering = false;
                        break;
                }
                break;

            default:
                break;

        }
    }

    /* ---- Level Clear Function
          1) Level Clear buttons
              0. Main Menu   - loads the main menu
              1. Restart     - restarts the current level
              2. Next Level  - loads the next level
              4, 6. Share    - opens the share page
  */
    public void levelClearMenu(int action)
    {
        // Button numbers come from the level-clear dialogue; 3 and 5 do nothing.
        switch (action)
        {
            case 0:
                //main menu

                if (deactivateAllDelegatesEventPublisher != null)
                {
                    deactivateAllDelegatesEventPublisher.Invoke();
                }

                RCC_Camera.changeCameraEventPublisher -= changeCameraText;
                loadingScreen.SetActive(true);
                // Same main-menu load as pause action 0.
                loadingInfoPanel.transform.GetChild(loadingInfoPanel.transform.childCount - 1).gameObject.SetActive(true);
                loadingProgress = Application.LoadLevelAsync(0);
                loadingProgress.allowSceneActivation = false;
                StartCoroutine(showProgress());
                Invoke("forceSceneActivation", 10.0f);
                break;
            case 1:
                //Restart level
                if (deactivateAllDelegatesEventPublisher != null)
                {
                    deactivateAllDelegatesEventPublisher.Invoke();
                }

                RCC_Camera.changeCameraEventPublisher -= changeCameraText;
                loadingScreen.SetActive(true);
                // Restart reloads the current scene with its loading info (child index = scene
                // index − 1).
                loadingInfoPanel.transform.GetChild(Application.loadedLevel - 1).gameObject.SetActive(true);
                loadingProgress = Application.LoadLevelAsync(Application.loadedLevel);
                loadingProgress.allowSceneActivation = false;
                StartCoroutine(showProgress());
                Invoke("forceSceneActivation", 10.0f);
                break;
            case 2:
                //load next level
                if (deactivateAllDelegatesEventPublisher != null)
                {
                    deactivateAllDelegatesEventPublisher.Invoke();
                }

                RCC_Camera.changeCameraEventPublisher -= changeCameraText;
                loadingScreen.SetActive(true);
                // The next scene's loading info is child loadedLevel, following the same one-off
                // mapping.
                loadingInfoPanel.transform.GetChild(Application.loadedLevel).gameObject.SetActive(true);
                // Loads the scene after the current one in the build order.
                loadingProgress = Application.LoadLevelAsync(Application.loadedLevel + 1);
                loadingProgress.allowSceneActivation = false;
                StartCoroutine(showProgress());
                Invoke("forceSceneActivation", 10.0f);
                break;
            case 3:
                // Case 3 is a no-op.
                break;
            //share
            case 4:
                // Opens a share link in the system browser.
                Application.OpenURL("https://www.facebook.com/sharer/sharer.php?u=https://play.google.com/store/apps/developer?id=DrameDex+3D+Games&hl=en");
                break;
            //rate us
            case 5:
                break;
            //sharing text
            case 6:
                // Opens a second share link in the system browser.
                Application.OpenURL("https://www.facebook.com/sharer/sharer.php?u=https://play.google.com/store/apps/details?id=com.melrenix.Busdrive.DutyOffroadfun&hl=en");
                break;




            default:
                break;
        }
    }

    /// <summary>
    /// Actions from the game-over dialogue: 0 main menu, 1 restart, 2 free roam.
    /// </summary>
    public void gameOverMenu(int action)
    {
        switch (action)
        {
            case 0:

                if (deactivateAllDelegatesEventPublisher != null)
                {
                    deactivateAllDelegatesEventPublisher.Invoke();
                }

                RCC_Camera.changeCameraEventPublisher -= changeCameraText;
                //main menu
                loadingScreen.SetActive(true);
                loadingInfoPanel.transform.GetChild(loadingInfoPanel.transform.childCount - 1).gameObject.SetActive(true);
                loadingProgress = Application.LoadLevelAsync(0);
                loadingProgress.allowSceneActivation = false;
                StartCoroutine(showProgress());
                Invoke("forceSceneActivation", 10.0f);
                break;
            case 1:
                if (deactivateAllDelegatesEventPublisher != null)
                {
                    deactivateAllDelegatesEventPublisher.Invoke();
                }

                RCC_Camera.changeCameraEventPublisher -= changeCameraText;

                //restart level
                loadingScreen.SetActive(true);
                loadingInfoPanel.transform.GetChild(Application.loadedLevel - 1).gameObject.SetActive(true);
                loadingProgress = Application.LoadLevelAsync(Application.loadedLevel);
                loadingProgress.allowSceneActivation = false;
                StartCoroutine(showProgress());
                Invoke("forceSceneActivation", 10.0f);

                break;
            case 2:
                if (deactivateAllDelegatesEventPublisher != null)
                {
                    deactivateAllDelegatesEventPublisher.Invoke();
                }

                RCC_Camera.changeCameraEventPublisher -= changeCameraText;

                //free roam
                loadingScreen.SetActive(true);
                // Free roam is scene 21 and its loading info is child 20, following the same
                // one-off mapping.
                loadingInfoPanel.transform.GetChild(20).gameObject.SetActive(true);
                // Fixed scene index, so free roam must stay at position 21 in the build order.
                loadingProgress = Application.LoadLevelAsync(21);
                loadingProgress.allowSceneActivation = false;
                StartCoroutine(showProgress());
                Invoke("forceSceneActivation", 10.0f);
                break;
            default:
                break;

        }
    }


    /* ---- gameOver()
			Game Over - Player Forced to retry
					  Game Over Screen Appears

	*/
    public void gameOver()
    {
        // Leaves the stored Score unchanged; the game-over dialogue shows it below.
        currentState = GameState.isGameOver;
        PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score"));

        playerRef.GetComponent<RCC_CarControllerV3>();
        bgMusic.clip = null;

        // All controls go off so no input reaches the vehicle behind the dialogue.
        foreach (GameObject x in controls)         //deactivate Controls
        {
            x.SetActive(false);
        }

		// Calls the ads manager's INT when the game-over screen appears.
		Singleton<AdsManager>.Instance.INT ();// AD <-----

        fadeInOutImage.SetActive(true);
        gameOverDialogue.SetActive(true);
        // Hides the parent of controller panel 0, which takes down all on-screen vehicle panels
        // that share that parent.
        controllerPanels[0].transform.parent.gameObject.SetActive(false);

        // Selects the current controller's image, as in pauseGame.
        for (int i = 0, j = controllerImagesPauseMenu.Length; i < j; i++)
        {
            if (i == controllersNumbers[controllerCounter])
            {
                controllerImagesPauseMenu[i].SetActive(true);
                controllerImagesPauseMenu[i].transform.parent.gameObject.SetActive(true);
            }
            else
            {
                controllerImagesPauseMenu[i].SetActive(false);
            }
        }
        // The last image in the array is turned on in addition to the current controller's image.
        controllerImagesPauseMenu[controllerImagesPauseMenu.Length - 1].SetActive(true);

        // Displays the saved Score as an integer.
        gameOverScore.text = PlayerPrefs.GetInt("Score").ToString();

    }

    /* ---- skipCutScene()
			Skips the cut scene and moves on to the control selection
	
	*/
    private bool activateOnce = true;
    
	/// <summary>
	/// Fake load percentage from 0 to 100 that drives the loading bar; shared with activateOnce
	/// above, which lets showProgress reveal the play button only once.
	/// </summary>
	private float counter = 0;

    /// <summary>
    /// Moves on to control selection; it has an effect only while the state is still isObjective.
    /// </summary>
    public void skipCutScene()
    {
        controlSelectionFunction();
    }

    /* ---- Control Indicators 
			Used for controlling right and left indicators and front Lights
			Corresponding Buttons call these functions
	
	*/
    public void leftInd()
    {
        // Each indicator and light button forwards to the LightController of the current vehicle,
        // which changes whenever playerRef does.
        playerLights.leftIndOn();                   //Function to activate Indicator Lights 
    }

    public void rightInd()
    {
        playerLights.rightIndOn();                   //Function to activate Indicator Lights 
    }

    public void doubleInd()
    {
        playerLights.doubleIndicators();                   //Function to activate Indicator Lights 
    }

    public void frontLights()
    {
        playerLights.frontLightsToggle();
    }

    /// <summary>
    /// Button codes: 0 reverse, 1 brake, 2 wiper, 3 horn, 4 radio; any other value only logs a
    /// message.
    /// </summary>
    public void playSound(int soundToPlay)
    {
        switch (soundToPlay)
        {
            case 0:         // reverse
                playerLights.playReverseSound();            //Function to play vehicle sounds 
                break;
            case 1:         // brake
                playerLights.playBrakeSound();
                break;
            case 2:         // wiper
                playerLights.playWiperSound();
                break;
            case 3:     // air-horn
                playerLights.playHornSound();
                break;
            case 4:     // radio
                playerLights.playRadioChatter();
                break;
            default:
                Debug.Log("Wrong entry in playSound");
                break;
        }
    }

    /* ---- LevelClear()
			Congratulations Screen, Win Point are displayed to player 
			and Canvas elements( Restart Button, Load Menu Button)
	*/
    public void LevelClear()
    {

        // Zero-delay Invoke runs starsCalculate after this method returns, so the stars are
        // counted from the incomplete-task images as they are at that point.
        Invoke("starsCalculate", 0.0f);

		Singleton<AdsManager>.Instance.INT();//Ad <------


        // Set before the music and dialogue changes below.
        currentState = GameState.isLevelClear;

        playerRef.GetComponent<RCC_CarControllerV3>();
        // Replaces the background track with the win clip and plays it once.
        bgMusic.clip = winningSound;
        bgMusic.loop = false;
        bgMusic.Play();

        // Hides all controls behind the level-clear dialogue.
        foreach (GameObject x in controls)
        {
            x.SetActive(false);         //deactivate Controls
        }
        fadeInOutImage.SetActive(true);
        levelClearDialogue.SetActive(true);

        //score calculation - for leaderboards
        PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score") + ((Application.loadedLevel + 1) * 30) + Mathf.FloorToInt(gameScore));
        // Score and Cash are kept equal. Example of the score line above: scene 4 with gameScore
        // 12.7 adds 5 × 30 + 12 = 162 to the stored Score.
        PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Score"));
        // Shows the new running total, not just this level's points.
        levelClearScore.text = PlayerPrefs.GetInt("Score").ToString();

        // Hides every vehicle panel through the shared parent of panel 0.
        controllerPanels[0].transform.parent.gameObject.SetActive(false);

        //Saving Levels Data
        if ((Application.loadedLevel + 1 > PlayerPrefs.GetInt("LevelsCleared")) && (Application.loadedLevel + 1 < 21))
        {
            // Unlocks one more level only when this scene is past the stored count and below 21.
            // With LevelsCleared 3, clearing scene 3 gives 4 > 3 and stores 4; replaying scene 2
            // gives 3 > 3, so nothing changes.
            PlayerPrefs.SetInt("LevelsCleared", PlayerPrefs.GetInt("LevelsCleared") + 1);
        }
    }


    /// <summary>
    /// Called by the control-selection buttons with a steering mode 0, 1 or 2; the mode is stored
    /// before switchToPlayMode reads it.
    /// </summary>
    public void selectControls(int controlsType)
    {
        /* ---- selectControls()
			Assigns value to typeOfControl to be used in switchToPlayMode()

		 */
        typeOfControl = controlsType;
        // Has an effect only while the state is isControlSelection.
        switchToPlayMode();
        // Shows the summary panel of the current vehicle, except for controllers 7 and 8, whether
        // or not the state changed.
        if (controllersNumbers[controllerCounter] != 7 && controllersNumbers[controllerCounter] != 8)
        {
            summaryPanels[controllersNumbers[controllerCounter]].SetActive(true);
        }
        
    }



    /* ---- switchToPlayMode()
	
		Invoked when:
		1.player has selected OK button on control panels
			a. controlDialogue is hidden
			b. controls are activated
			c. steering control type is applied
			d. gameState is changed to isWaitForStart

		Called By:
		selectControl Function
	*/
    void switchToPlayMode()
    {

        // A second call does nothing, because the state has already moved on to isWaitForStart.
        if (currentState == GameState.isControlSelection)
        {

            controlDialogue.SetActive(false);
            foreach (GameObject x in controls)
            {
                x.SetActive(true);
            }
            //select steering control type function
            switch (typeOfControl)
            {
                // Modes set the two RCC flags as: 0 neither, 1 steering wheel, 2 accelerometer;
                // any other value falls back to neither.
                case 0:
                    rcc_CarControllerV3.RCCSettingsInstance.useAccelerometerForSteering = false;
                    rcc_CarControllerV3.RCCSettingsInstance.useSteeringWheelForSteering = false;
                    break;
                case 1:
                    rcc_CarControllerV3.RCCSettingsInstance.useAccelerometerForSteering = false;
                    rcc_CarControllerV3.RCCSettingsInstance.useSteeringWheelForSteering = true;
                    break;
                case 2:
                    rcc_CarControllerV3.RCCSettingsInstance.useAccelerometerForSteering = true;
                    rcc_CarControllerV3.RCCSettingsInstance.useSteeringWheelForSteering = false;
                    break;
                default:
                    rcc_CarControllerV3.RCCSettingsInstance.useAccelerometerForSteering = false;
                    rcc_CarControllerV3.RCCSettingsInstance.useSteeringWheelForSteering = false;
                    break;

            }
            // The engine button can now start the vehicle.
            currentState = GameState.isWaitForStart;
        }

    }

    /* ---- public void controlSelectionFunction()
	
		Player can choose to customize the control elements 
		in this function.

		If currentState == isObjective then currentState is now changed to isControlSelection.

		Played Activity - controlDialogue panel is activated.
	
	 */
    public void controlSelectionFunction()
    {
        // Runs once per level: after the state changes, further calls fall through.
        if (currentState == GameState.isObjective)
        {
            currentState = GameState.isControlSelection;
            // Destroys the fourth objective element, so objectiveElements needs at least four
            // entries.
            Destroy(objectiveElements[3]);
            // Controller 5 goes straight to isGamePlay without the control dialogue, so
            // selectControls and toggleEngine never act for it.
            if (controllersNumbers[controllerCounter] == 5)
            {
                currentState = GameState.isGamePlay;
            }
            else
            {
                controlDialogue.SetActive(true);
            }
        }
    }



    /* ---- toggleEngine()
	
		Starts the engine, hides the engine button and shows the panels
		of the current vehicle
	
	 */
    public void toggleEngine()
    {
        // Only one engine start per level: the state leaves isWaitForStart at the end of this
        // block.
        if (currentState == GameState.isWaitForStart)
        {
            // Runs the RCC engine start as a coroutine on this controller.
            StartCoroutine(rcc_CarControllerV3.StartEngineDelayed());
            if (engineHasStartedPublisher != null)
            {
                // Subscribers hear about the engine start once, in the same frame.
                engineHasStartedPublisher.Invoke();
            }
            // This is where level audio is first unmuted, when the stored Sound value is 1 (on).
            if (PlayerPrefs.GetInt("Sound") == 1)
            {
                AudioListener.volume = 1.0f;
            }
            // engineButton is an index into controls set in the Inspector.
            controls[engineButton].SetActive(false);
            // Free roam shows the panel of the vehicle by number and hides controls by controller
            // type, but does not open the info panel.
            if (isFreeRoam)
            {
                if (vehicleNumberFreeRoam != 5)
                {
                    controllerPanels[vehicleNumberFreeRoam].SetActive(true);
                }

                // Controller 3 runs without control 7; controller 2 also drops 5 and 10.
                if (controllersNumbers[vehicleNumberFreeRoam] == 3)
                {
                    controls[7].SetActive(false);
                }
                else if (controllersNumbers[vehicleNumberFreeRoam] == 2)
                {
                    controls[7].SetActive(false);
                    controls[5].SetActive(false);
                    controls[10].SetActive(false);
                }
            }
            else
            {
                // Level mode shows the current panel except for 7 and 8, then hides the controls
                // the vehicle does not use.
                if (controllersNumbers[controllerCounter] != 7 && controllersNumbers[controllerCounter] != 8)
                {
                    controllerPanels[controllersNumbers[controllerCounter]].SetActive(true);
                }

                if (controllersNumbers[controllerCounter] == 3)
                {
                    controls[7].SetActive(false);
                }
                else if (controllersNumbers[controllerCounter] == 5 || controllersNumbers[controllerCounter] == 2)
                {
                    controls[7].SetActive(false);
                    controls[5].SetActive(false);
                    controls[10].SetActive(false);
                }
                // The panel is switched on first because infoPanelFunction plays tweens on its
                // DOTweenAnimation.
                infoPanel.SetActive(true);
                infoPanelFunction();
            }
            // Optional; when set, its minimap marker becomes visible only now.
            if (firstObjectiveMinimap != null)
            {
                firstObjectiveMinimap.GetComponent<bl_MiniMapItem>().enabled = true;
            }
            // Plays the truck cutscene right at engine start when enabled.
            if (playTruckCutsceneAtStart)
            {
                heavyTruckCutscene.Play();
                // After 28 seconds the truck and trailer bodies stop being kinematic and respond
                // to physics again.
                Invoke("disableIskinematics", 28);
            }
            currentState = GameState.isGamePlay;
        }
    }

    /* ---- starsCalculate()

		Stars earned: 3, less one for each task still marked incomplete, at least 1.
		Shown on the level clear dialogue and stored for the main menu.

	*/
    void starsCalculate()
    {
        // Rebuilt on each call from the current children of starsLevelClearCanvas, in child order.
        starsLevelClearCanvasArray = new Transform[starsLevelClearCanvas.childCount];
        for (int i = 0; i < starsLevelClearCanvas.childCount; i++)
        {
            starsLevelClearCanvasArray[i] = starsLevelClearCanvas.GetChild(i);
        }

        // Starts at 3 and loses one per task whose incomplete image is still active. For example,
        // with two such tasks the result is 1; with four it would be −1 and is raised to 1 below.
        stars = 3;
        // Checks taskinfo.Length rows, so gameIncompleteImages must be at least that long.
        for (int i = 0, j = taskinfo.Length; i < j; i++)
        {
            if (infoPanelObjects.gameIncompleteImages[i].activeSelf)
            {
                stars--;
            }
        }
        // A cleared level always earns at least one star.
        if (stars < 1)
        {
            stars = 1;
        }

        // Turns on the first `stars` children; the others keep their scene state.
        for (int i = 0; i < stars; i++)
        {
            starsLevelClearCanvasArray[i].gameObject.SetActive(true);
        }
        // Key is the scene index followed by "levelStars", so scene 4 stores under "4levelStars".
        PlayerPrefs.SetInt(Application.loadedLevel + "levelStars", stars);
    }

    /// <summary>
    /// Invoked 28 seconds after the cutscene starts, giving both rigidbodies back to physics.
    /// </summary>
    private void disableIskinematics()
    {
        mainTruck.isKinematic = false;
        trailerTruck.isKinematic = false;
    }
    /* ---- BgMusic()
	
		Background music is initailized and played after 2.0f seconds
	
	*/
    void BgMusic()
    {
        // Sets the flag that PlayMusic checks when it runs two seconds later.
        activate_bgMusic = true;
        // Delay before the background music starts.
        Invoke("PlayMusic", 2.0f);
    }

    /// <summary>
    /// Plays bgMusic with whatever clip it holds at that moment.
    /// </summary>
    void PlayMusic()
    {
        if (activate_bgMusic == true)
        {
            bgMusic.Play();
        }
    }

    /// <summary>
    /// Invoked two seconds after a level starts.
    /// </summary>
    void disableLoadingScreen()
    {
        loadingScreen.SetActive(false);
    }
    /* ---- instPlayer()
	
		Activates the player vehicle in the level
		index - defines which of controlers has to be activated

		Activates the script and camera corresponding to the player
	
	 */
    public void instPlayer(int index)
    {
        // Every controller except 2 and 5 uses the shared RCC camera; 2 (wheelbarrow) and 5 (mixer
        // handling) use mixerAndWheelBarrowCamera.
        if (index != 2 && index != 5)
        {
            cameraButton.SetActive(true);
            playerRef = controllers[index];
            playerRef.tag = "Player";
            // Controllers 7 and 8 have no script object to activate.
            if (index != 7 && index != 8)
            {
                controllersScripts[index].SetActive(true);
            }
            // The lights, RCC controller and camera targets all come from the new vehicle, so it
            // needs LightController, RCC_CarControllerV3 and RCC_CameraConfig components.
            playerLights = playerRef.GetComponent<LightController>();
            playerRef.GetComponent<RCC_CarControllerV3>().enabled = true;
            rcc_CarControllerV3 = playerRef.GetComponent<RCC_CarControllerV3>();
            cameraObj.GetComponent<RCC_Camera>().playerCar = playerRef.transform;
            cameraObj.GetComponent<RCC_Camera>().driverCam = playerRef.GetComponent<RCC_CameraConfig>().driverCam;
            cameraObj.GetComponent<RCC_Camera>().bonnetCam = playerRef.GetComponent<RCC_CameraConfig>().bonnetCam;
            cameraObj.SetActive(true);
            // Only one camera is active: the wheelbarrow and mixer camera and the mixer wheel are
            // turned off.
            mixerAndWheelBarrowCamera.SetActive(false);
            mixerSteeringWheel.SetActive(false);
            controls[5].SetActive(true);
            controls[10].SetActive(true);
        }
        else if (index == 2)
        {
            //mixerAndWheelBarrowCamera
            cameraButton.SetActive(false);
            // The wheelbarrow has an RCC controller but is followed by the smooth-follow camera at
            // distance 2.2 and height 1.25.
            mixerSteeringWheel.SetActive(false);
            playerRef = controllers[index];
            playerRef.tag = "Player";
            controllersScripts[index].SetActive(true);
            playerLights = playerRef.GetComponent<LightController>();
            playerRef.GetComponent<RCC_CarControllerV3>().enabled = true;
            rcc_CarControllerV3 = playerRef.GetComponent<RCC_CarControllerV3>();
            cameraObj.SetActive(false);
            mixerAndWheelBarrowCamera.SetActive(true);
            // The smooth-follow settings are set here on every activation.
            mixerAndWheelBarrowCamera.GetComponent<UnityStandardAssets.Utility.SmoothFollow>().enabled = true;
            mixerAndWheelBarrowCamera.GetComponent<UnityStandardAssets.Utility.SmoothFollow>().distance = 2.2f;
            mixerAndWheelBarrowCamera.GetComponent<UnityStandardAssets.Utility.SmoothFollow>().height = 1.25f;
        }
        else if (index == 5)
        {
            //mixerAndWheelBarrowCamera
            cameraButton.SetActive(false);
            // The mixer uses its own steering wheel and mixerControllerScript, and no RCC
            // controller is fetched, so rcc_CarControllerV3 stays as it was (null at level start).
            mixerSteeringWheel.SetActive(true);
            playerRef = controllers[index];
            playerRef.tag = "Player";
            // Entry 5 is toggled by enabling its component, not by SetActive.
            controllersScripts[index].GetComponent<mixerControllerScript>().enabled = true;
            cameraObj.SetActive(false);
            mixerAndWheelBarrowCamera.SetActive(true);
            // Follow is turned off and the camera is pinned to mixerCameraTransform's position and
            // rotation.
            mixerAndWheelBarrowCamera.GetComponent<UnityStandardAssets.Utility.SmoothFollow>().enabled = false;
            mixerAndWheelBarrowCamera.transform.position = mixerCameraTransform.transform.position;
            mixerAndWheelBarrowCamera.transform.eulerAngles = mixerCameraTransform.transform.eulerAngles;
            // Shows the panel for the current controller number, which is 5 when this branch runs
            // from Start.
            controllerPanels[controllersNumbers[controllerCounter]].SetActive(true);
        }
    }
    /* ---- changingPlayer()

		** Called By **
		two animation clips using event mechanisim

		An important function to handle the different vehicles that the player drives
		in a level.

		Involved Actions
		1) Current Player should be deactivated
		2) The next player should be activated
		3) Player's camera, lights, should be set
		4) All handling script should be referenced correctly

		Changing Player - Common Vehicle (Car, Forklift, Dozer, Crane) 
		------ Car and Forklift uses highly customized scripts. 

	*/
    public void changingPlayer()
    {
        // Advances while a next entry exists; on the last entry the level is cleared instead. With
        // controllersNumbers {0, 8, 3}, counters 0 and 1 move on, and counter 2 calls LevelClear.
        if (controllerCounter < controllersNumbers.Length - 1)
        {
            // Hides the incomplete mark of the task just finished, as long as the counter is
            // within the info panel's child count; this is what starsCalculate counts.
            if (controllerCounter < infoPanel.transform.childCount)
            {
                infoPanelObjects.gameIncompleteImages[controllerCounter].SetActive(false);
            }
            // From here on, controllerCounter is the incoming vehicle and controllerCounter − 1
            // the outgoing one.
            controllerCounter++;

            //activating the next controller
            controllers[controllersNumbers[controllerCounter]].SetActive(true);

            // The outgoing vehicle gives up the "Player" tag before playerRef is replaced.
            playerRef.tag = "Untagged";

            // Incoming RCC vehicle (not 2 or 5): freeze the old one, hand over control and point
            // the RCC camera at the new one.
            if (controllersNumbers[controllerCounter] != 2 && controllersNumbers[controllerCounter] != 5)
            {
                cameraButton.SetActive(true);
                // The outgoing vehicle is stopped and made kinematic so it stays where it was
                // left. A level that starts with the mixer has no RCC controller to stop yet.
                if (rcc_CarControllerV3 != null)
                {
                    rcc_CarControllerV3.canControl = false;
                    rcc_CarControllerV3.speed = 0.0f;
                }
                // Applies to the outgoing vehicle, because playerRef is reassigned only below.
                playerRef.GetComponent<Rigidbody>().isKinematic = true;

                // The outgoing mixer (5) never had its RCC controller enabled by this class, so
                // only other vehicles have it turned off.
                if (controllersNumbers[controllerCounter - 1] != 5)
                {
                    playerRef.GetComponent<RCC_CarControllerV3>().enabled = false;
                }
                // From here on playerRef is the incoming vehicle, which gets the tag and live
                // physics.
                playerRef = controllers[controllersNumbers[controllerCounter]];
                playerRef.tag = "Player";
                // Undoes the kinematic flag the vehicle got when it was last driven away from.
                playerRef.GetComponent<Rigidbody>().isKinematic = false;

                // The outgoing vehicle's panel and script are turned off unless it was 7 or 8,
                // which have none toggled; the mixer turns off its component instead of its
                // object.
                if (controllersNumbers[controllerCounter - 1] != 7 && controllersNumbers[controllerCounter - 1] != 8)
                {
                    controllerPanels[controllersNumbers[controllerCounter - 1]].SetActive(false);

                    if (controllersNumbers[controllerCounter - 1] == 5)
                    {
                        controllersScripts[controllersNumbers[controllerCounter - 1]].GetComponent<mixerControllerScript>().enabled = false;
                    }
                    else
                    {
                        controllersScripts[controllersNumbers[controllerCounter - 1]].SetActive(false);
                    }
                }



                // The incoming vehicle's panel, script and summary come on unless it is 7 or 8.
                if (controllersNumbers[controllerCounter] != 7 && controllersNumbers[controllerCounter] != 8)
                {
                    controllerPanels[controllersNumbers[controllerCounter]].SetActive(true);
                    controllersScripts[controllersNumbers[controllerCounter]].SetActive(true);
                    summaryPanels[controllersNumbers[controllerCounter]].SetActive(true);
                }
                // Overlay shown for the handover.
                fadeInOutImage.SetActive(true);
                playerRef.GetComponent<RCC_CarControllerV3>().enabled = true;
                rcc_CarControllerV3 = playerRef.GetComponent<RCC_CarControllerV3>();
                rcc_CarControllerV3.canControl = true;
                // The engine starts on its own, so there is no engine button step when switching
                // mid-level.
                StartCoroutine(rcc_CarControllerV3.StartEngineDelayed());
                playerLights = playerRef.GetComponent<LightController>();
                // All camera targets and third-person distances are copied from the incoming
                // vehicle's RCC_CameraConfig.
                cameraObj.GetComponent<RCC_Camera>().playerCar = playerRef.transform;
                cameraObj.GetComponent<RCC_Camera>().playerRigid = playerRef.GetComponent<Rigidbody>();
                cameraObj.GetComponent<RCC_Camera>().driverCam = playerRef.GetComponent<RCC_CameraConfig>().driverCam;
                cameraObj.GetComponent<RCC_Camera>().bonnetCam = playerRef.GetComponent<RCC_CameraConfig>().bonnetCam;
                cameraObj.GetComponent<RCC_Camera>().TPSDistance = playerRef.GetComponent<RCC_CameraConfig>().distance;
                cameraObj.GetComponent<RCC_Camera>().TPSHeight = playerRef.GetComponent<RCC_CameraConfig>().height;
                cameraObj.GetComponent<RCC_Camera>().TPSDistanceClose = playerRef.GetComponent<RCC_CameraConfig>().distanceClose;
                cameraObj.GetComponent<RCC_Camera>().TPSHeightClose = playerRef.GetComponent<RCC_CameraConfig>().heightClose;

                cameraObj.SetActive(true);
                mixerAndWheelBarrowCamera.SetActive(false);
                mixerSteeringWheel.SetActive(false);

                // Controller 3 runs without control 7; every other RCC vehicle gets it back, along
                // with 5 and 10.
                if (controllersNumbers[controllerCounter] == 3)
                {
                    controls[7].SetActive(false);
                }
                else
                {
                    controls[7].SetActive(true);
                }

                // Controls 5 and 10 are shown for any incoming RCC vehicle.
                controls[5].SetActive(true);
                controls[10].SetActive(true);
            }
            else
            {
                // Incoming wheelbarrow: same handover, but it uses the follow camera and hides
                // controls 5, 7 and 10.
                if (controllersNumbers[controllerCounter] == 2)                                                        // wheel Barrow
                {
                    print(" ---------- in wheel Barrow Region ----------- ");
                    cameraButton.SetActive(false);
                    if (controllersNumbers[controllerCounter] != 7 && controllersNumbers[controllerCounter] != 8)
                    {
                        summaryPanels[controllersNumbers[controllerCounter]].SetActive(true);
                    }
                    mixerSteeringWheel.SetActive(false);
                    // These lines use rcc_CarControllerV3, which still points at the outgoing
                    // vehicle until it is reassigned below, or is null after a starting mixer.
                    if (rcc_CarControllerV3 != null)
                    {
                        rcc_CarControllerV3.canControl = false;
                        rcc_CarControllerV3.speed = 0.0f;
                    }
                    // playerRef still points at the outgoing vehicle here, so its RCC controller
                    // is disabled, its script or mixer component turned off and its body frozen
                    // before the swap.
                    playerRef.GetComponent<RCC_CarControllerV3>().enabled = false;


                    // The outgoing mixer (5) is turned off through its component rather than its
                    // object.
                    if (controllersNumbers[controllerCounter - 1] == 5)
                    {
                        controllersScripts[controllersNumbers[controllerCounter - 1]].GetComponent<mixerControllerScript>().enabled = false;
                    }
                    else
                    {
                        controllersScripts[controllersNumbers[controllerCounter - 1]].SetActive(false);
                    }


                    controllerPanels[controllersNumbers[controllerCounter - 1]].SetActive(false);
                    // Freezes the outgoing vehicle so it stays where it was left.
                    playerRef.GetComponent<Rigidbody>().isKinematic = true;





                    // From here on playerRef is the wheelbarrow.
                    playerRef = controllers[controllersNumbers[controllerCounter]];
                    playerRef.tag = "Player";
                    controllerPanels[controllersNumbers[controllerCounter]].SetActive(true);
                    controllersScripts[controllersNumbers[controllerCounter]].SetActive(true);
                    playerRef.GetComponent<RCC_CarControllerV3>().enabled = true;
                    rcc_CarControllerV3 = playerRef.GetComponent<RCC_CarControllerV3>();
                    StartCoroutine(rcc_CarControllerV3.StartEngineDelayed());
                    // Swaps from the RCC camera to the follow camera at distance 2.2 and height
                    // 1.25.
                    cameraObj.SetActive(false);
                    mixerAndWheelBarrowCamera.SetActive(true);
                    mixerAndWheelBarrowCamera.GetComponent<UnityStandardAssets.Utility.SmoothFollow>().enabled = true;
                    mixerAndWheelBarrowCamera.GetComponent<UnityStandardAssets.Utility.SmoothFollow>().distance = 2.2f;
                    mixerAndWheelBarrowCamera.GetComponent<UnityStandardAssets.Utility.SmoothFollow>().height = 1.25f;
                    // The wheelbarrow runs without controls 5, 7 and 10.
                    controls[5].SetActive(false);
                    controls[7].SetActive(false);
                    controls[10].SetActive(false);
                }
                else
                    if (controllersNumbers[controllerCounter] == 5)                                                 // mixer & mixer handling
                {
                    // Incoming mixer handling (5): the old vehicle is stopped and its RCC
                    // controller disabled, then the fixed mixer camera and steering wheel take
                    // over.
                    cameraButton.SetActive(false);
                    summaryPanels[controllersNumbers[controllerCounter]].SetActive(true);
                    mixerSteeringWheel.SetActive(true);
                    // Uses the controller of the outgoing vehicle, which is the one driven before
                    // the switch.
                    rcc_CarControllerV3.canControl = false;
                    rcc_CarControllerV3.speed = 0.0f;
                    playerRef.GetComponent<RCC_CarControllerV3>().enabled = false;
                    controllerPanels[controllersNumbers[controllerCounter - 1]].SetActive(false);
                    controllersScripts[controllersNumbers[controllerCounter - 1]].SetActive(false);
                    playerRef = controllers[controllersNumbers[controllerCounter]];
                    playerRef.tag = "Player";
                    controllerPanels[controllersNumbers[controllerCounter]].SetActive(true);
                    // The mixer is driven by its component only; no RCC controller is enabled for
                    // it, and rcc_CarControllerV3 keeps pointing at the previous vehicle.
                    controllersScripts[controllersNumbers[controllerCounter]].GetComponent<mixerControllerScript>().enabled = true;
                    cameraObj.SetActive(false);
                    mixerAndWheelBarrowCamera.SetActive(true);
                    // Follow is turned off and the camera is pinned to the mixer camera transform.
                    mixerAndWheelBarrowCamera.GetComponent<UnityStandardAssets.Utility.SmoothFollow>().enabled = false;
                    mixerAndWheelBarrowCamera.transform.position = mixerCameraTransform.transform.position;
                    mixerAndWheelBarrowCamera.transform.eulerAngles = mixerCameraTransform.transform.eulerAngles;
                    controls[5].SetActive(false);
                    controls[7].SetActive(false);
                    controls[10].SetActive(false);
                    print(" ----------------- over here just deactivated rcc controls ------------------- ");
                    
                }
            }
            // The minimap inside controls[9] now tracks the new vehicle.
            controls[9].transform.GetChild(0).GetComponent<bl_MiniMap>().m_Target = playerRef.transform;
            // If the RCC camera was in orbit mode, it is switched on and the orbit camera hidden,
            // so the new vehicle does not start in orbit view.
            if (cameraObj.GetComponent<RCC_Camera>().cameraMode == RCC_Camera.CameraMode.ORBIT)
            {
                cameraObj.GetComponent<RCC_Camera>().ChangeCamera();
                cameraObj.GetComponent<RCC_Camera>().orbitCamera.SetActive(false);
            }
        }

        //all vehicles are done, the level is cleared
        else
        {
            // The last entry of controllersNumbers has been finished.
            LevelClear();
        }
    }


    /// <summary>
    /// Free-roam vehicle picker: vehicleNumber indexes controllers, controllersScripts and
    /// controllerPanels directly.
    /// </summary>
    public void freeRoamPlayerSelection(int vehicleNumber)
    {
        // Stored first so pauseGame and resume see the new vehicle.
        vehicleNumberFreeRoam = vehicleNumber;
        // First pick only sets up the new vehicle, since no previous vehicle needs stopping.
        if (freeRoamActivateFirstTime)            //out of all controllers only one player should be active
        {
            if (vehicleNumber == 2)
            {
                cameraButton.SetActive(false);
            }
            // The chosen vehicle takes the player tag and live physics.
            playerRef = controllers[vehicleNumber];
            playerRef.tag = "Player";
            // Clears the kinematic flag in case the vehicle was frozen in the scene.
            playerRef.GetComponent<Rigidbody>().isKinematic = false;

            // Vehicle 5 has no script object activated here.
            if (vehicleNumber != 5)
            {
                controllersScripts[vehicleNumber].SetActive(true);
            }

            fadeInOutImage.SetActive(true);
            playerRef.GetComponent<RCC_CarControllerV3>().enabled = true;
            rcc_CarControllerV3 = playerRef.GetComponent<RCC_CarControllerV3>();
            rcc_CarControllerV3.canControl = true;
            StartCoroutine(rcc_CarControllerV3.StartEngineDelayed());
            playerLights = playerRef.GetComponent<LightController>();
            // The wheelbarrow uses the follow camera; all others use the RCC camera aimed at the
            // new vehicle.
            if (vehicleNumber == 2)//wheelBarrow
            {
                cameraObj.SetActive(false);
                mixerAndWheelBarrowCamera.SetActive(true);
                mixerAndWheelBarrowCamera.GetComponent<UnityStandardAssets.Utility.SmoothFollow>().enabled = true;
                mixerAndWheelBarrowCamera.GetComponent<UnityStandardAssets.Utility.SmoothFollow>().distance = 2.2f;
                mixerAndWheelBarrowCamera.GetComponent<UnityStandardAssets.Utility.SmoothFollow>().height = 1.25f;
            }
            else
            {


                cameraObj.GetComponent<RCC_Camera>().playerCar = playerRef.transform;
                cameraObj.GetComponent<RCC_Camera>().playerRigid = playerRef.GetComponent<Rigidbody>();
                cameraObj.GetComponent<RCC_Camera>().driverCam = playerRef.GetComponent<RCC_CameraConfig>().driverCam;
                cameraObj.GetComponent<RCC_Camera>().bonnetCam = playerRef.GetComponent<RCC_CameraConfig>().bonnetCam;
                cameraObj.SetActive(true);
                print("-------- over here ------- ");
            }
            // The picker closes once a vehicle is set up.
            vehicleSelectionPanel.SetActive(false);
            // Later picks take the teardown path below.
            freeRoamActivateFirstTime = false;
        }
        else
        {
            // Stops the current vehicle first: tag removed, input and speed zeroed, body frozen
            // and RCC controller disabled.
            playerRef.tag = "Untagged";
            rcc_CarControllerV3.canControl = false;
            rcc_CarControllerV3.speed = 0.0f;
            // Freezing keeps the old vehicle where it was left while another is driven.
            playerRef.GetComponent<Rigidbody>().isKinematic = true;
            playerRef.GetComponent<RCC_CarControllerV3>().enabled = false;

            if (vehicleNumber == 2)
            {
                cameraButton.SetActive(false);
            }

            playerRef = controllers[vehicleNumber];
            playerRef.tag = "Player";
            playerRef.GetComponent<Rigidbody>().isKinematic = false;
            // Hides the previous vehicle's panel and script unless it was vehicle 5.
            if (previousVehicleNumber != 5)
            {
                controllerPanels[previousVehicleNumber].SetActive(false);
                controllersScripts[previousVehicleNumber].SetActive(false);
            }
            // The previous vehicle's panel and script are turned off again before the new
            // vehicle's come on, skipping vehicle 5's.
            if (vehicleNumber != 5)
            {
                controllerPanels[previousVehicleNumber].SetActive(false);
                controllersScripts[previousVehicleNumber].SetActive(false);
                controllerPanels[vehicleNumber].SetActive(true);
                controllersScripts[vehicleNumber].SetActive(true);
            }

            fadeInOutImage.SetActive(true);
            playerRef.GetComponent<RCC_CarControllerV3>().enabled = true;
            rcc_CarControllerV3 = playerRef.GetComponent<RCC_CarControllerV3>();
            rcc_CarControllerV3.canControl = true;
            StartCoroutine(rcc_CarControllerV3.StartEngineDelayed());
            playerLights = playerRef.GetComponent<LightController>();
            if (vehicleNumber == 2)//wheelBarrow
            {
                cameraObj.SetActive(false);
                mixerAndWheelBarrowCamera.SetActive(true);
                mixerAndWheelBarrowCamera.GetComponent<UnityStandardAssets.Utility.SmoothFollow>().enabled = true;
                mixerAndWheelBarrowCamera.GetComponent<UnityStandardAssets.Utility.SmoothFollow>().distance = 2.2f;
                mixerAndWheelBarrowCamera.GetComponent<UnityStandardAssets.Utility.SmoothFollow>().height = 1.25f;
            }
            else
            {
                mixerAndWheelBarrowCamera.SetActive(false);
                cameraObj.GetComponent<RCC_Camera>().playerCar = playerRef.transform;
                cameraObj.GetComponent<RCC_Camera>().playerRigid = playerRef.GetComponent<Rigidbody>();
                cameraObj.GetComponent<RCC_Camera>().driverCam = playerRef.GetComponent<RCC_CameraConfig>().driverCam;
                cameraObj.GetComponent<RCC_Camera>().bonnetCam = playerRef.GetComponent<RCC_CameraConfig>().bonnetCam;
                cameraObj.SetActive(true);
            }
            // Points the minimap at the new vehicle.
            controls[9].transform.GetChild(0).GetComponent<bl_MiniMap>().m_Target = playerRef.transform;
            vehicleSelectionPanel.SetActive(false);

            // Controls follow the controller type: 3 hides control 7, 2 hides 7, 5 and 10, and any
            // other type shows all three.
            if (controllersNumbers[vehicleNumberFreeRoam] == 3)
            {
                controls[7].SetActive(false);
            }
            else if (controllersNumbers[vehicleNumberFreeRoam] == 2)
            {
                controls[7].SetActive(false);
                controls[5].SetActive(false);
                controls[10].SetActive(false);
            }
            else
            {
                controls[7].SetActive(true);
                controls[5].SetActive(true);
                controls[10].SetActive(true);
            }
        }
        // Remembered so the next pick knows which vehicle to tear down.
        previousVehicleNumber = vehicleNumber;

        controls[9].transform.GetChild(0).GetComponent<bl_MiniMap>().m_Target = playerRef.transform;
        // Leaves orbit mode if the RCC camera is in it, as in changingPlayer.
        if (cameraObj.GetComponent<RCC_Camera>().cameraMode == RCC_Camera.CameraMode.ORBIT)
        {
            cameraObj.GetComponent<RCC_Camera>().ChangeCamera();
            cameraObj.GetComponent<RCC_Camera>().orbitCamera.SetActive(false);
        }

        print("selected vehicle at start " + vehicleNumberFreeRoam);
    }


    /// <summary>
    /// Hides the summary panel for the given controller number.
    /// </summary>
    public void deactivateSummary(int controllerValue)
    {
        summaryPanels[controllerValue].SetActive(false);
    }
    /// <summary>
    /// Toggles the task panel between its two tween directions and updates the info button to
    /// match.
    /// </summary>
    public void infoPanelFunction()
    {
        
        // Refreshes the skip buttons before the panel moves, so the right one is visible.
        updateSkipButtonActivation();
        // Flips first, so the call from toggleEngine plays forward on a fresh level.
        toggleInfoPanel = !toggleInfoPanel;
        // When true: play backwards, tint the info icon cyan and disable its button; when false:
        // play forward, white icon, button enabled.
        if (toggleInfoPanel)
        {
            infoPanel.GetComponent<DOTweenAnimation>().DOPlayBackwards();
            infoPanel.GetComponent<DOTweenAnimation>().DOPlay();
            controls[8].transform.GetChild(3).GetComponent<Image>().color = Color.cyan;
            controls[8].transform.GetChild(0).GetComponent<Button>().enabled = false;
        }
        else
        {
            // DOPlayForward sets the direction and DOPlay then runs the tween.
            infoPanel.GetComponent<DOTweenAnimation>().DOPlayForward();
            infoPanel.GetComponent<DOTweenAnimation>().DOPlay();
            controls[8].transform.GetChild(3).GetComponent<Image>().color = Color.white;
            controls[8].transform.GetChild(0).GetComponent<Button>().enabled = true;
        }
    }


    /// <summary>
    /// Not called by any shown method.
    /// </summary>
    void deactivateInfoPanel()
    {
        infoPanel.SetActive(false);
    }

    /// <summary>
    /// Plays the panel backwards for three seconds after an objective is done, then forward again,
    /// without changing toggleInfoPanel.
    /// </summary>
    public void infoPanelActivationObjectiveComplete()
    {
        updateSkipButtonActivation();
        infoPanel.GetComponent<DOTweenAnimation>().DOPlayBackwards();
        infoPanel.GetComponent<DOTweenAnimation>().DOPlay();
        controls[8].transform.GetChild(3).GetComponent<Image>().color = Color.cyan;
        controls[8].transform.GetChild(0).GetComponent<Button>().enabled = false;
        // The panel reverts three seconds later; the info button stays disabled until then.
        Invoke("infoPanelDeactivationObjectiveComplete", 3.0f);
    }
    /// <summary>
    /// Same as the forward branch of infoPanelFunction.
    /// </summary>
    public void infoPanelDeactivationObjectiveComplete()
    {
        infoPanel.GetComponent<DOTweenAnimation>().DOPlayForward();
        infoPanel.GetComponent<DOTweenAnimation>().DOPlay();
        controls[8].transform.GetChild(3).GetComponent<Image>().color = Color.white;
        controls[8].transform.GetChild(0).GetComponent<Button>().enabled = true;
    }
    /// <summary>
    /// Shows the skip button of the first task whose done-marker (the first child of its first
    /// child) is active, hides the skip buttons before it, and leaves those after it untouched.
    /// </summary>
    public void updateSkipButtonActivation()
    {
        // Loops over skipTaskButton, so tasks must have at least as many rows.
        for (int i = 0, j = infoPanelObjects.skipTaskButton.Length; i < j; i++)
        {
            {
                // Example: if task 0's marker is inactive and task 1's is active, skip 0 is
                // hidden, skip 1 shown and the loop stops.
                if (infoPanelObjects.tasks[i].transform.GetChild(0).GetChild(0).gameObject.activeSelf)
                {
                    infoPanelObjects.skipTaskButton[i].SetActive(true);
                    break;
                }
                else
                {
                    infoPanelObjects.skipTaskButton[i].SetActive(false);
                }
            }
        }
    }

    



    /// <summary>
    /// Handler for the static RCC_Camera event; value 6 shows the camera name for three seconds and
    /// any other value hides it.
    /// </summary>
    public void changeCameraText(int val)
    {
        // Each call with 6 schedules another hide, so rapid switches can hide the text sooner than
        // three seconds after the last one.
        if (val == 6)
        {
            cameraNameText.SetActive(true);
            Invoke("deactivateChangeCameraText", 3.0f);
        }
        else
        {
            cameraNameText.SetActive(false);
        }
    }
    /// <summary>
    /// Invoked three seconds after the camera name appears.
    /// </summary>
    void deactivateChangeCameraText()
    {
        cameraNameText.SetActive(false);
    }
    /// <summary>
    /// Clears the incomplete mark of the first task whose done-marker is active, which gives back a
    /// star in starsCalculate.
    /// </summary>
    public void updateInfoPanel()
    {

        for (int i = 0, j = taskinfo.Length; i < j; i++)
        {
            // Stops at the first match, so each call clears at most one mark.
            if (infoPanelObjects.tasks[i].transform.GetChild(0).GetChild(0).gameObject.activeSelf)
            {
                infoPanelObjects.gameIncompleteImages[i].SetActive(false);
                break;
            }
        }
    }
    /// <summary>
    /// Opens the store rating page in the system browser.
    /// </summary>
    public void RateUs()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.melrenix.BridgeConstructor2018&hl=en");     //URL FOR RATING
    }
    /// <summary>
    /// Reopens the free-roam picker; the next pick tears down the current vehicle.
    /// </summary>
    public void activateVehicleSelectionPanel()
    {
        vehicleSelectionPanel.SetActive(true);
    }

    /// <summary>
    /// Shows the speed of the current RCC vehicle each frame; nothing updates while it is null, as
    /// in a level that starts with the mixer.
    /// </summary>
    void Update()
    {
        if (rcc_CarControllerV3 != null)
        {
            // Casting cuts off the fraction: 42.9 shows "42", and −3.7 shows "−3".
            vehicleSpeedText.text = ((int)rcc_CarControllerV3.speed).ToString();
        }
    }
    /// <summary>
    /// Fakes a loading bar while the scene loads with activation held back, so the bar's value is
    /// not the real progress.
    /// </summary>
    IEnumerator showProgress()
    {
        // With allowSceneActivation false the load does not finish, so this loop keeps running
        // until the play button or the ten-second forceSceneActivation lets the scene activate.
        while (!loadingProgress.isDone)
        {
            // The bar fills from counter as a fraction from 0 to 1, e.g. 45 gives 0.45.
            loadingImage.fillAmount = counter / 100;
            // Fast then slow: 2 per frame up to 60 (30 frames), 0.5 up to 80 (40 frames), then
            // 0.05 up to 100 (400 frames).
            if (counter < 60)
            {
                counter += 2;
            }
            else if (counter < 80)
            {
                counter += 0.5f;
            }
            else if (counter < 100)
            {
                counter += 0.05f;
                // A held-back async load stops at a progress of 0.9, so this shows the play button
                // once the scene data is ready, and only the first time.
                if (activateOnce && loadingProgress.progress > 0.89f)
                {
                    loadingPlayButton.SetActive(true);
                    activateOnce = false;
                }
            }
            yield return null;
        }
        // Fills the bar once the load completes.
        counter = 100.0f;
    }
    /// <summary>
    /// Play-button handler: lets the held-back load finish and switch scenes.
    /// </summary>
    public void loadingLevelActivation()
    {
        loadingProgress.allowSceneActivation = true;
    }

    /// <summary>
    /// Invoked ten seconds after a load starts; it shows the play button and activates the scene
    /// even if the player has not pressed it.
    /// </summary>
    void forceSceneActivation()
    {
        loadingPlayButton.SetActive(true);
        loadingProgress.allowSceneActivation = true;
    }
}
