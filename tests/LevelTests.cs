/*
 * Drives whole scenes through the Game helpers and checks what the level, menu and vehicle scripts
 * leave behind. Each test starts a fresh run with Start, which resets the host and loads the main
 * menu scene 0 before the chosen scene. It then plays typed commands such as "selectControls 0",
 * "toggleEngine" or "wait 1.9" and asserts which objects are shown, the PlayerPrefs values, the
 * game state and component fields. Runs share static engine state (AudioListener.volume,
 * PlayerPrefs, static events and the single stub RCC_Settings), which is why test parallelization
 * is disabled for the assembly.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;
using Xunit;
using static Game;
using GameState = GameControllerScript.GameState;

public class LevelTests
{
    /// <summary>
    /// In the stub every controller returns the same static RCC_Settings, so these flags show
    /// whatever steering the scripts last set on any vehicle, not only on the Pickup.
    /// </summary>
    static RCC_Settings steering
    {
        get { return Get("Pickup").GetComponent<RCC_CarControllerV3>().RCCSettingsInstance; }
    }

    /// <summary>
    /// The transform the mini map follows; player changes are checked by comparing it with the
    /// newly driven vehicle.
    /// </summary>
    static Transform mapTarget
    {
        get { return Get("Mini Map View").GetComponent<bl_MiniMap>().m_Target; }
    }

    [Fact]
    public void AStartedLevelPlacesTheFirstVehicleAndWaitsForControls()
    {
        // Right after scene 2 loads: AI traffic exists, the adss_pause pref key is stored, sound
        // is muted, the first vehicle is tagged Player and followed by the RCC camera, and the
        // game waits in control selection.
        Start(2);
        Assert.NotNull(Get("AI Cars"));
        Assert.True(EngineHost.Prefs.ContainsKey("adss_pause") && AudioListener.volume == 0f);
        Assert.Equal("Player", Get("Hilux").tag);
        Assert.Same(Get("Hilux").transform, Get("RCC Camera").GetComponent<RCC_Camera>().playerCar);
        Assert.Equal("Drive the Mixer Handling to its marker", Get("Task 3 Text").GetComponent<Text>().text);
        Assert.Equal(GameState.isControlSelection, State);
        Assert.True(Shown("Control Dialogue") && Get("Objective Element 4") == null);

        // The 1.9 s and 0.1 s waits bracket the moment the loading screen closes: it is still
        // shown after 1.9 s and hidden at 2.0 s, with the background music playing by then.
        Play("wait 1.9");
        Assert.True(Shown("Level Loading Screen"));
        Play("wait 0.1");
        Assert.False(Shown("Level Loading Screen"));
        Assert.True(Get("Background Music").GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void TheWheelbarrowAndTheMixerStartWithTheirOwnCamera()
    {
        // Scene 5 replaces the RCC camera and its camera button with the mixer camera at a follow
        // distance of 2.2, while controls are still to be chosen.
        Start(5);
        Assert.True(Shown("Mixer Camera") && !Shown("RCC Camera") && !Shown("Camera Button"));
        Assert.Equal(2.2f, Get("Mixer Camera").GetComponent<SmoothFollow>().distance);
        Assert.Equal(GameState.isControlSelection, State);

        // Scene 6 skips control selection: play starts at once, the mixer handling UI and script
        // are on, and the mixer camera sits exactly on its camera point.
        Start(6);
        Assert.Equal(GameState.isGamePlay, State);
        Assert.True(Shown("Mixer Steering Wheel") && Shown("Mixer Handling Panel") && !Shown("Control Dialogue"));
        Assert.True(Get("Mixer Handling Scripts").GetComponent<mixerControllerScript>().enabled);
        Assert.Equal(Get("Mixer Camera Point").transform.position, Get("Mixer Camera").transform.position);
    }

    [Fact]
    public void ChosenControlsSetTheSteeringAndShowTheControls()
    {
        // Control choice 2 sets accelerometer steering on and steering-wheel steering off, shows
        // the steering and Pickup summary, closes the dialogue and leaves the game waiting for the
        // engine.
        Start(1, "selectControls 2");
        Assert.True(steering.useAccelerometerForSteering && !steering.useSteeringWheelForSteering);
        Assert.True(Shown("Steering") && Shown("Pickup Summary") && !Shown("Control Dialogue"));
        Assert.Equal(GameState.isWaitForStart, State);

        Play("selectControls 1");
        Assert.True(steering.useAccelerometerForSteering);
    }

    [Fact]
    public void TheEngineStartsThePlayOnce()
    {
        // Counts raisings of the static engineHasStartedPublisher event; the handler is removed in
        // finally, since the event outlives this run and would otherwise count starts in later
        // tests.
        int started = 0;
        GameControllerScript.engineHasStartedHandler count = () => started++;
        GameControllerScript.engineHasStartedPublisher += count;
        try
        {
            // A toggle before any control choice leaves the state at control selection; after
            // choice 0, two toggles and a 1 s wait the start event has fired exactly once.
            Start(4, "toggleEngine");
            Assert.Equal(GameState.isControlSelection, State);
            Play("selectControls 0", "toggleEngine", "toggleEngine", "wait 1");
            Assert.Equal(1, started);
        }
        finally
        {
            GameControllerScript.engineHasStartedPublisher -= count;
        }
        // After the start the truck's engine runs, volume is 1, the engine button is hidden, the
        // truck and info panels are shown, the first objective's map item is on and the truck
        // cutscene plays.
        Assert.True(Get("Actros Truck").GetComponent<RCC_CarControllerV3>().engineRunning);
        Assert.True(AudioListener.volume == 1f && !Shown("Engine ON/OFF") && Shown("Actros Truck Panel") && Shown("Info Panel"));
        Assert.True(Get("First Objective Map Item").GetComponent<bl_MiniMapItem>().enabled);
        Assert.True(Get("Truck Cutscene").GetComponent<CinemaDirector.Cutscene>().playing);
        // The heavy truck stays kinematic 26.9 s after the previous checks and is released,
        // together with its trailer, 0.1 s later.
        Play("wait 26.9");
        Assert.True(Get("Heavy Truck").GetComponent<Rigidbody>().isKinematic);
        Play("wait 0.1");
        Assert.False(Get("Heavy Truck").GetComponent<Rigidbody>().isKinematic || Get("Truck Trailer").GetComponent<Rigidbody>().isKinematic);

        // With the Sound pref set to 0 before the engine starts, the start leaves volume at 0.
        Start(1, "selectControls 0");
        PlayerPrefs.SetInt("Sound", 0);
        Play("toggleEngine");
        Assert.Equal(0f, AudioListener.volume);
    }

    [Fact]
    public void PauseShowsTheVehicleAndSettingsAndResumeBringsBackTheControls()
    {
        // Pausing before the engine is started leaves the pause dialogue hidden.
        Start(1, "selectControls 1", "pauseGame");
        Assert.False(Shown("Pause Dialogue"));

        // Once started, pause shows the Pickup picture, the steering-wheel setting and sound on,
        // hides the driving UI and the other vehicle's picture, mutes sound and makes one ad
        // request.
        Play("toggleEngine", "pauseGame");
        Assert.True(Shown("Pause Dialogue") && Shown("Pickup Pause Image") && Shown("Pause Steering Wheel") && Shown("Pause Sound On"));
        Assert.False(Shown("Steering") || Shown("Mini Map") || Shown("Pause Steering Buttons") || Shown("Fire Truck Pause Image"));
        Assert.Equal(0f, AudioListener.volume);
        Assert.Equal(1, Script<AdsManager>().requests);

        // Pause element 2 resumes: steering, map and Pickup panel come back, the engine button
        // stays hidden, the state returns to gameplay and volume to 1.
        Play("pauseElements 2");
        Assert.True(Shown("Steering") && Shown("Mini Map") && Shown("Pickup Panel") && !Shown("Engine ON/OFF") && !Shown("Pause Dialogue"));
        Assert.Equal(GameState.isGamePlay, State);
        Assert.Equal(1f, AudioListener.volume);
    }

    [Fact]
    public void PauseSettingsFlipSoundAndCycleSteering()
    {
        // Pause element 4 steps the steering setting from wheel to tilt to buttons, setting the
        // shared flags to match: wheel on, then accelerometer on and wheel off, then accelerometer
        // off.
        Start(1, "selectControls 0", "toggleEngine", "pauseGame", "pauseElements 4");
        Assert.True(Shown("Pause Steering Wheel") && steering.useSteeringWheelForSteering);
        Play("pauseElements 4");
        Assert.True(Shown("Pause Steering Tilt") && steering.useAccelerometerForSteering && !steering.useSteeringWheelForSteering);
        Play("pauseElements 4");
        Assert.True(Shown("Pause Steering Buttons") && !steering.useAccelerometerForSteering);

        // Pause element 3 toggles the Sound pref between 1 and 0 and swaps the on and off
        // pictures; resuming at 0 keeps volume at 0, and pausing again and pressing 3 sets it back
        // to 1.
        Play("pauseElements 3");
        Assert.True(Pref("Sound") == 0 && Shown("Pause Sound Off") && !Shown("Pause Sound On"));
        Play("pauseElements 2");
        Assert.Equal(0f, AudioListener.volume);
        Play("pauseGame", "pauseElements 3");
        Assert.True(Pref("Sound") == 1 && Shown("Pause Sound On"));
    }

    [Fact]
    public void TheEnlargedMapPausesAfterAMoment()
    {
        // The map enlarges at once, but the pause dialogue appears only between 0.6 s and 0.7 s
        // after the change.
        Start(1, "selectControls 0", "toggleEngine", "changeMapSize", "wait 0.6");
        Assert.True(Get("Mini Map View").GetComponent<bl_MiniMap>().largeSize);
        Assert.False(Shown("Pause Dialogue"));
        Play("wait 0.1");
        Assert.True(Shown("Pause Dialogue"));
    }

    [Fact]
    public void FreeRoamEnlargesItsMapAndPauses()
    {
        // In free roam (scene 21), after picking vehicle 3 and with no control choice or engine
        // start, the enlarged map has paused the game by 0.7 s.
        Start(21, "freeRoamPlayerSelection 3", "changeMapSize", "wait 0.7");
        Assert.True(Get("Mini Map View").GetComponent<bl_MiniMap>().largeSize);
        Assert.True(Shown("Pause Dialogue") && State == GameState.isPause);
    }

    [Theory]
    [InlineData("pauseElements 0", 0, 22)]
    [InlineData("pauseElements 1", 3, 3)]
    [InlineData("levelClearMenu 0", 0, 22)]
    [InlineData("levelClearMenu 1", 3, 3)]
    [InlineData("levelClearMenu 2", 4, 4)]
    [InlineData("gameOverMenu 0", 0, 22)]
    [InlineData("gameOverMenu 1", 3, 3)]
    [InlineData("gameOverMenu 2", 21, 21)]
    public void MenusLoadTheirSceneThroughTheLoadingScreen(string command, int scene, int picture)
    {
        // From scene 3 each menu button loads its target scene behind the loading screen with the
        // given picture, e.g. gameOverMenu 2 goes to scene 21 with picture 21, while scene 0 uses
        // picture 22. By 1.5 s the bar is past 0.6 and the play button shows; 8 s later the scene
        // is still 3, until loadingLevelActivation switches it.
        Start(3, command, "wait 1.5");
        Assert.True(Shown("Level Loading Screen") && Shown("Level Loading Picture " + picture));
        Assert.True(Shown("Level Loading Play Button") && Get("Level Loading Bar").GetComponent<Image>().fillAmount > 0.6f);
        Play("wait 8");
        Assert.Equal(3, Application.loadedLevel);
        Play("loadingLevelActivation");
        Assert.Equal(scene, Application.loadedLevel);
    }

    [Fact]
    public void ALevelIsLeftWithoutPlayAfter10Seconds()
    {
        // Without play the loading screen moves on by itself: 10 s after gameOverMenu 2, scene 21
        // is loaded, while 9.5 s in the test above still left scene 3.
        Start(3, "gameOverMenu 2", "wait 10");
        Assert.Equal(21, Application.loadedLevel);
    }

    [Fact]
    public void ChangingPlayerHandsOverToEachVehicleSetup()
    {
        // In scene 2 a player change moves the Player tag from the first vehicle, now kinematic,
        // to the wheelbarrow, swaps the RCC camera for the mixer camera, swaps the panels, hides
        // the task and driving buttons and points the map at the wheelbarrow.
        Start(2, "selectControls 0", "toggleEngine", "changingPlayer");
        Assert.Equal("Untagged", Get("Hilux").tag);
        Assert.True(Get("Hilux").GetComponent<Rigidbody>().isKinematic);
        Assert.Equal("Player", Get("Wheelbarrow").tag);
        Assert.True(Shown("Mixer Camera") && !Shown("RCC Camera") && Shown("Wheelbarrow Panel") && !Shown("Hilux Panel"));
        Assert.False(Shown("Task 1 Incomplete") || Shown("Gear Button") || Shown("Indicator Buttons"));
        Assert.Same(Get("Wheelbarrow").transform, mapTarget);

        // The second change goes to the mixer handling with the same setup scene 6 starts with.
        Play("changingPlayer");
        Assert.Equal("Player", Get("Mixer Handling").tag);
        Assert.True(Shown("Mixer Steering Wheel") && Shown("Mixer Handling Panel") && !Shown("Wheelbarrow Panel"));
        Assert.True(Get("Mixer Handling Scripts").GetComponent<mixerControllerScript>().enabled);
        Assert.Equal(Get("Mixer Camera Point").transform.position, Get("Mixer Camera").transform.position);

        // A third change in scene 2 clears the level instead of switching vehicle.
        Play("changingPlayer");
        Assert.Equal(GameState.isLevelClear, State);

        // Starting in scene 6, a change goes to the truck and brings the RCC camera back.
        Start(6, "changingPlayer");
        Assert.Equal("Player", Get("Actros Truck").tag);
        Assert.True(Shown("Actros Truck Panel") && Shown("RCC Camera") && !Shown("Mixer Steering Wheel"));
    }

    [Fact]
    public void ChangingToAndFromTheForkliftControlsSkipsTheirPanels()
    {
        // In scene 3 the first change goes to the forklift controls, whose own panels stay hidden,
        // with the RCC camera distance set to 14.
        Start(3, "selectControls 0", "toggleEngine", "changingPlayer");
        Assert.Equal("Player", Get("Forklift Controls").tag);
        Assert.True(Shown("Forklift Controls") && Shown("RCC Camera") && !Shown("Forklift Panel") && !Shown("Forklift Controls Panel"));
        Assert.Equal(14f, Get("RCC Camera").GetComponent<RCC_Camera>().TPSDistance);

        // Leaving them for the fire truck shows its panel, summary and indicator buttons and
        // disables the forklift controls' car controller.
        Play("changingPlayer");
        Assert.Equal("Player", Get("Fire Truck").tag);
        Assert.True(Shown("Fire Truck Panel") && Shown("Fire Truck Summary") && Shown("Indicator Buttons"));
        Assert.False(Get("Forklift Controls").GetComponent<RCC_CarControllerV3>().enabled);
    }

    [Fact]
    public void ALeavingOrbitCameraMovesOn()
    {
        Start(3, "selectControls 0", "toggleEngine");
        RCC_Camera camera = Get("RCC Camera").GetComponent<RCC_Camera>();
        // The mode is forced to ORBIT by hand, so the change alone must set THIRD_PERSON and hide
        // the orbit camera.
        camera.cameraMode = RCC_Camera.CameraMode.ORBIT;
        Play("changingPlayer");
        Assert.Equal(RCC_Camera.CameraMode.THIRD_PERSON, camera.cameraMode);
        Assert.False(Shown("Orbit Camera"));
    }

    [Fact]
    public void ClearingALevelScoresStoresStarsAndOpensTheNext()
    {
        // Level 2 is selected from the menu, loaded, and cleared by three player changes.
        Start(0, "selectLevel 2", "wait 2", "loadingLevelActivation", "selectControls 0", "toggleEngine", "changingPlayer", "changingPlayer", "changingPlayer");
        Assert.True(Shown("Level Clear Dialogue") && !Shown("Steering") && !Shown("Vehicle Panels"));
        AudioSource music = Get("Background Music").GetComponent<AudioSource>();
        Assert.True(music.clip.name == "winning" && music.isPlaying && !music.loop);
        // The clear is worth 90, stored as both Score and Cash; LevelsCleared becomes 3, the score
        // text reads 90, two stars show and 2levelStars stores 2.
        Assert.Equal(new[] { 90, 90, 3 }, new[] { Pref("Score"), Pref("Cash"), Pref("LevelsCleared") });
        Assert.Equal("90", Get("Level Clear Score").GetComponent<Text>().text);
        Assert.True(Shown("Level Clear Star 2") && !Shown("Level Clear Star 3"));
        Assert.Equal(2, Pref("2levelStars"));

        // Level-clear buttons 4 and 6 write their store links to the console, which Output
        // captures so the ids can be checked.
        string output = Output("levelClearMenu 4", "levelClearMenu 6");
        Assert.Contains("id=DrameDex+3D+Games", output);
        Assert.Contains("id=com.melrenix.Busdrive.DutyOffroadfun", output);
    }

    [Fact]
    public void StarsNeverFallBelowOneAndTheLastLevelOpensNoMore()
    {
        // Calling LevelClear directly at the start of scene 2 still shows and stores one star.
        Start(2, "LevelClear");
        Assert.True(Shown("Level Clear Star 1") && !Shown("Level Clear Star 2"));
        Assert.Equal(1, Pref("2levelStars"));

        // Clearing scene 20 leaves LevelsCleared at 2.
        Start(20, "LevelClear");
        Assert.Equal(2, Pref("LevelsCleared"));
    }

    [Fact]
    public void GameOverShowsTheDialogueVehicleAndScore()
    {
        Start(1, "selectControls 0", "toggleEngine");
        // The Score pref set just before gameOver is the value the game-over score text shows.
        PlayerPrefs.SetInt("Score", 240);
        Play("gameOver");
        Assert.Equal(GameState.isGameOver, State);
        // Game over shows the Pickup and fire truck pictures but not the first vehicle's, and
        // hides the steering and vehicle panels.
        Assert.True(Shown("Game Over Dialogue") && Shown("Pickup Pause Image") && Shown("Fire Truck Pause Image"));
        Assert.False(Shown("Steering") || Shown("Vehicle Panels") || Shown("Hilux Pause Image"));
        Assert.Equal("240", Get("Game Over Score").GetComponent<Text>().text);
    }

    [Fact]
    public void AWrongSoundNumberIsLogged()
    {
        Start(1);
        // playSound has no sound 9 and logs its message to the console that Output captures.
        Assert.Contains("Wrong entry in playSound", Output("playSound 9"));
    }

    [Fact]
    public void FreeRoamPicksAndSwapsVehicles()
    {
        Start(21);
        Assert.True(Shown("Vehicle Selection Panel") && Shown("Control Dialogue"));
        // Free-roam pick 3 tags the Pickup as Player, makes its body non-kinematic, shows its
        // scripts and the RCC camera, and closes the selection panel.
        Play("freeRoamPlayerSelection 3");
        Assert.Equal("Player", Get("Pickup").tag);
        Assert.False(Get("Pickup").GetComponent<Rigidbody>().isKinematic);
        Assert.True(Shown("Pickup Scripts") && Shown("RCC Camera") && !Shown("Vehicle Selection Panel"));
        // After control choice and engine start the Pickup panel shows without indicator buttons.
        Play("selectControls 0", "toggleEngine");
        Assert.True(Shown("Pickup Panel") && !Shown("Indicator Buttons"));

        // Reopening the panel and picking 10 hands over to the truck: the Pickup is untagged, made
        // kinematic and loses its panel and scripts, while the map and camera follow the truck.
        Play("activateVehicleSelectionPanel");
        Assert.True(Shown("Vehicle Selection Panel"));
        Play("freeRoamPlayerSelection 10");
        Assert.Equal("Untagged", Get("Pickup").tag);
        Assert.True(Get("Pickup").GetComponent<Rigidbody>().isKinematic);
        Assert.True(Shown("Actros Truck Panel") && Shown("Actros Truck Scripts") && !Shown("Pickup Panel") && !Shown("Pickup Scripts"));
        Assert.Same(Get("Actros Truck").transform, mapTarget);
        Assert.Same(Get("Actros Truck").transform, Get("RCC Camera").GetComponent<RCC_Camera>().playerCar);
    }

    [Fact]
    public void FreeRoamWheelbarrowAndMixerUseTheirOwnSetup()
    {
        // Free-roam pick 2 uses the mixer camera and hides the RCC camera and camera button, as
        // scene 5 does.
        Start(21, "freeRoamPlayerSelection 2", "selectControls 0");
        Assert.True(Shown("Mixer Camera") && !Shown("RCC Camera") && !Shown("Camera Button"));

        // Pick 5 brings back the RCC camera and hides both mixer-type panels.
        Play("freeRoamPlayerSelection 5");
        Assert.True(Shown("RCC Camera") && !Shown("Mixer Camera") && !Shown("Wheelbarrow Panel") && !Shown("Mixer Handling Panel"));
        // Back on pick 2, the gear, indicator and horn buttons stay hidden under the wheelbarrow
        // panel.
        Play("freeRoamPlayerSelection 2");
        Assert.False(Shown("Gear Button") || Shown("Indicator Buttons") || Shown("Horn Button"));
        Assert.True(Shown("Wheelbarrow Panel"));
    }

    [Fact]
    public void TheInfoPanelSlidesAndTracksTheTasks()
    {
        Start(2, "selectControls 0", "toggleEngine");
        DOTweenAnimation tween = Get("Info Panel").GetComponent<DOTweenAnimation>();
        Image tint = Get("Info Button Tint").GetComponent<Image>();
        // After the engine start the info panel tween plays forward with the tint's red at 1; the
        // first press reverses it, sets red to 0 and disables the press button.
        Assert.True(tween.playing && !tween.backwards && tint.color.r == 1f);
        Play("infoPanelFunction");
        Assert.True(tween.backwards && tint.color.r == 0f && !Get("Info Button Press").GetComponent<Button>().enabled);

        // A second press and a completed objective leave the panel reversed at 2.9 s; at 3.0 s it
        // plays forward again with red back at 1.
        Play("infoPanelFunction", "infoPanelActivationObjectiveComplete", "wait 2.9");
        Assert.True(tween.backwards);
        Play("wait 0.1");
        Assert.True(!tween.backwards && tint.color.r == 1f);

        // The skip button follows the first incomplete task: task 1 at first, task 2 once
        // updateInfoPanel has marked task 1 done.
        Play("updateSkipButtonActivation");
        Assert.True(Shown("Task 1 Skip") && !Shown("Task 2 Skip"));
        Play("updateInfoPanel", "updateSkipButtonActivation");
        Assert.True(!Shown("Task 1 Incomplete") && Shown("Task 2 Incomplete"));
        Assert.True(!Shown("Task 1 Skip") && Shown("Task 2 Skip") && !Shown("Task 3 Skip"));

        Play("deactivateSummary 4");
        Assert.False(Shown("Hilux Summary"));
    }

    [Fact]
    public void TheOrbitCameraNameShowsForThreeSeconds()
    {
        Start(1, "selectControls 0", "toggleEngine");
        // Starting from THIRD_PERSON (0), six steps of the stub's (mode + 1) % 7 land on ORBIT
        // (6); its name shows, still at 2.9 s, and is gone at 3.0 s.
        changeCamera(6);
        Assert.True(Shown("Camera Name"));
        Play("wait 2.9");
        Assert.True(Shown("Camera Name"));
        Play("wait 0.1");
        Assert.False(Shown("Camera Name"));

        // Seven changes go round the whole cycle back to ORBIT and show the name again; one more
        // gives (6 + 1) % 7 = 0 and hides it at once.
        changeCamera(7);
        Assert.True(Shown("Camera Name"));
        changeCamera(1);
        Assert.False(Shown("Camera Name"));
    }

    static void changeCamera(int times)
    {
        // Each step is one typed call of ChangeCamera on the RCC Camera object, which also raises
        // the stub's changeCameraEventPublisher.
        for (int i = 0; i < times; i++)
        {
            Play("RCC Camera.ChangeCamera");
        }
    }

    [Fact]
    public void TheSpeedTextDropsTheFraction()
    {
        // A speed of 37.9 shows as 37: the fraction is cut off, where rounding would give 38.
        Start(1, "selectControls 0", "toggleEngine", "Pickup.speed 37.9");
        Assert.Equal("37", Get("Speed Text").GetComponent<Text>().text);
    }

    [Fact]
    public void SkippingTheCutsceneMovesToControlSelectionAndRateUsOpensTheStore()
    {
        Start(1);
        // The state is forced to isObjective and the dialogue hidden by hand, so the move to
        // control selection and the dialogue's return come from skipCutScene alone.
        Script<GameControllerScript>().currentState = GameState.isObjective;
        Play("Control Dialogue.SetActive false", "skipCutScene");
        Assert.Equal(GameState.isControlSelection, State);
        Assert.True(Shown("Control Dialogue"));
        // RateUs writes an "open" line with its store link to the console, which Output captures.
        Assert.Contains("open https://play.google.com/store/apps/details?id=com.melrenix.BridgeConstructor2018", Output("RateUs"));
    }
}
