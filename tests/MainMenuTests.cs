/*
 * Checks the main menu in scene 0 against its stored player preferences. It covers first-run
 * defaults, screen navigation, the sound and music switches, level and mode unlocking, delayed
 * level loading, the outside links and the turning display vehicle. Each test starts the scene.
 * Some then write preferences and reload so the menu reads them at load. They then play commands
 * and check results through shown object names, preference values, listener volume and the loaded
 * level.
 */
using UnityEngine;
using Xunit;
using static Game;

public class MainMenuTests
{
    [Fact]
    public void FirstRunStoresDefaultsAndALaterLoadKeepsProgress()
    {
        // On a first run the menu stores FirstTime, Sound, LevelsCleared and Cash with the listed
        // values and leaves the listener at full volume.
        Start(0);
        Assert.Equal(new[] { 1, 1, 2, 5000 }, new[] { Pref("FirstTime"), Pref("Sound"), Pref("LevelsCleared"), Pref("Cash") });
        Assert.Equal(1f, AudioListener.volume);

        // Sound is switched off before the reload. The later load then restores both the changed
        // LevelsCleared of 7 and the muted volume rather than resetting them to defaults.
        Play("switchSoundStatus");
        PlayerPrefs.SetInt("LevelsCleared", 7);
        Load(0);
        Assert.Equal(7, Pref("LevelsCleared"));
        Assert.Equal(0f, AudioListener.volume);
    }

    [Fact]
    public void OptionsMoveBetweenScreensWithAClick()
    {
        // Play option 9 opens the level screen. Level option 1 followed by play option 4 keeps the
        // level screen shown and stores game mode 0.
        Start(0, "playScreenOptions 9");
        Assert.True(Shown("Level Screen") && !Shown("Play Screen"));
        Play("levelScreenOption 1", "playScreenOptions 4");
        Assert.True(Shown("Level Screen"));
        Assert.Equal(0, Pref("gameMode"));

        Play("levelScreenOption 1", "playScreenOptions 2");
        Assert.True(Shown("Settings Screen") && !Shown("Sound Off Icon"));
        Play("setting_back");
        Assert.True(Shown("Play Screen") && !Shown("Settings Screen"));
        // By this point five one-shot clicks have played on the main menu's audio source.
        Assert.Equal(5, Get("Main Menu").GetComponent<AudioSource>().oneShotsPlayed);

        // Settings opened from the level screen return to the level screen, not the play screen,
        // so back leads to whichever screen opened settings.
        Play("playScreenOptions 9", "levelScreenOption 2");
        Assert.True(Shown("Settings Screen") && !Shown("Level Screen"));
        Play("setting_back");
        Assert.True(Shown("Level Screen") && !Shown("Settings Screen") && !Shown("Play Screen"));
    }

    [Fact]
    public void SettingsShowTheStoredSoundAndMusicStateOnALaterLoad()
    {
        // Both switches are turned off before reloading, so settings opened after the load show
        // both off icons. Switching again and reloading clears them.
        Start(0, "switchSoundStatus", "switchMusicStatus");
        Load(0);
        Play("playScreenOptions 4", "levelScreenOption 2");
        Assert.True(Shown("Sound Off Icon") && Shown("Music Off Icon"));

        Play("switchSoundStatus", "switchMusicStatus");
        Load(0);
        Play("playScreenOptions 4", "levelScreenOption 2");
        Assert.False(Shown("Sound Off Icon") || Shown("Music Off Icon"));
    }

    [Fact]
    public void LevelSelectionShowsClearedLevelsSelectionAndStars()
    {
        // With LevelsCleared at 14, the lock sits on level 15, the cross on 14 and the highlight
        // on 13. A star value of 2 for level 3 shows two of its stars and leaves level 4 with
        // none.
        Start(0);
        PlayerPrefs.SetInt("LevelsCleared", 14);
        PlayerPrefs.SetInt("3levelStars", 2);
        Load(0);
        Play("playScreenOptions 4");

        Assert.False(Shown("Level Lock 14") || Shown("Level Cross 13"));
        Assert.True(Shown("Level Lock 15") && Shown("Level Cross 14"));
        Assert.True(Shown("Level Highlight 13") && !Shown("Level Highlight 1"));
        Assert.True(Shown("Level Stars 3 Star 2") && !Shown("Level Stars 3 Star 3") && !Shown("Level Stars 4 Star 1"));
    }

    [Theory]
    [InlineData(8, false, false, false)]
    [InlineData(9, true, false, false)]
    [InlineData(14, true, true, false)]
    [InlineData(16, true, true, true)]
    public void ModeLocksOpenAbove8And13And15(int cleared, bool first, bool second, bool third)
    {
        Start(0);
        PlayerPrefs.SetInt("LevelsCleared", cleared);
        Load(0);
        Play("playScreenOptions 9");
        Assert.Equal(new[] { !first, !second, !third }, new[] { Shown("Mode Lock 1"), Shown("Mode Lock 2"), Shown("Mode Lock 3") });
    }

    [Fact]
    public void AllLevelsClearedHidesTheLastCross()
    {
        // With all 20 cleared, neither a cross nor a lock shows on level 20, and the highlight
        // sits on 19.
        Start(0);
        PlayerPrefs.SetInt("LevelsCleared", 20);
        Load(0);
        Play("playScreenOptions 9");
        Assert.False(Shown("Level Cross 20") || Shown("Level Lock 20"));
        Assert.True(Shown("Level Highlight 19"));
    }

    [Fact]
    public void ModePanelsWrapAroundBothWays()
    {
        // Option 3 steps back from panel 1 to panel 4, and option 4 steps forward from panel 4 to
        // panel 1.
        Start(0, "playScreenOptions 9", "levelScreenOption 3");
        Assert.True(Shown("Mode Panel 4") && !Shown("Mode Panel 1"));
        Play("levelScreenOption 4");
        Assert.True(Shown("Mode Panel 1") && !Shown("Mode Panel 4"));
    }

    [Fact]
    public void ASelectedLevelLoadsWhenPlayIsPressed()
    {
        // After level 3 is selected, the loading screen shows its picture. The play button appears
        // only after two seconds, and the scene changes only on activation.
        Start(0, "playScreenOptions 4", "selectLevel 3", "wait 1");
        Assert.True(Shown("Loading Screen") && Shown("Loading Picture 3"));
        Assert.False(Shown("Loading Play Button"));
        Play("wait 1");
        Assert.True(Shown("Loading Play Button"));
        Assert.Equal(0, Application.loadedLevel);

        Play("loadingLevelActivation");
        Assert.Equal(3, Application.loadedLevel);
    }

    [Fact]
    public void TheFirstLevelOptionLoadsLevelOneBy10Seconds()
    {
        // Level option 0 loads level 1 without activation: the scene is still 0 at 9.9 s and
        // becomes level 1 at 10 s.
        Start(0, "playScreenOptions 4", "levelScreenOption 0");
        Assert.True(Shown("Loading Picture 1"));
        Play("wait 9.9");
        Assert.Equal(0, Application.loadedLevel);
        Play("wait 0.1");
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void TutorialAndFreeRoamStoreTheirModeAndLoad()
    {
        // Play option 7 stores mode 2 and loads level 1 after ten seconds. Option 8 stores mode 1,
        // shows picture 21 and waits for activation before loading level 21.
        Start(0, "playScreenOptions 7");
        Assert.Equal(2, Pref("gameMode"));
        Play("wait 10");
        Assert.Equal(1, Application.loadedLevel);

        Start(0, "playScreenOptions 8", "wait 2");
        Assert.Equal(1, Pref("gameMode"));
        Assert.True(Shown("Loading Picture 21"));
        Play("loadingLevelActivation");
        Assert.Equal(21, Application.loadedLevel);
    }

    [Fact]
    public void SoundAndMusicSwitchesFlipTheirStateAndMusicOffSilencesLevels()
    {
        // Sound stores 1 for on and mirrors it in listener volume. Music stores 1 after one
        // switch, with its off icon shown, and a level loaded afterwards keeps its background
        // music stopped.
        Start(0, "playScreenOptions 2", "switchSoundStatus");
        Assert.True(Pref("Sound") == 0 && AudioListener.volume == 0f && Shown("Sound Off Icon"));
        Play("switchSoundStatus");
        Assert.True(Pref("Sound") == 1 && AudioListener.volume == 1f && !Shown("Sound Off Icon"));

        Play("switchMusicStatus");
        Assert.True(Pref("Music") == 1 && Shown("Music Off Icon"));
        Play("selectLevel 1", "wait 2", "loadingLevelActivation", "wait 3");
        Assert.False(Get("Background Music").GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void LinksOpenTheirAddresses()
    {
        // Each link option's address appears in the output, and RateUS reports a rating popup
        // instead.
        Start(0);
        string output = Output("playScreenOptions 0", "playScreenOptions 1", "playScreenOptions 3", "playScreenOptions 5", "playScreenOptions 6", "RateUS");
        Assert.Contains("open https://www.facebook.com/sharer/sharer.php?u=https://play.google.com/store/apps/developer?id=Sample+Studio", output);
        Assert.Contains("details?id=com.example.coachdrive", output);
        Assert.Contains("open https://example.com/more-apps", output);
        Assert.Contains("open https://example.com/instagram", output);
        Assert.Contains("open https://example.com/twitter", output);
        Assert.Contains("rating popup", output);
    }

    [Fact]
    public void UnlockingStoresItsKey()
    {
        // Calling UnLocking on that object stores 1 under FreeRoamUnlocked.
        Start(0, "Free Roam Unlock.UnLocking");
        Assert.Equal(1, Pref("FreeRoamUnlocked"));
    }

    [Fact]
    public void TheDisplayVehicleTurnsEveryFrame()
    {
        // A single frame turns the display vehicle 0.4 degrees about y.
        Start(0);
        float before = Get("Display Vehicle").transform.eulerAngles.y;
        EngineHost.Frame();
        Assert.Equal(before + 0.4f, Get("Display Vehicle").transform.eulerAngles.y, 3);
    }

    [Fact]
    public void AnUnknownLevelScreenOptionOnlyLogs()
    {
        // An unknown level option only logs, leaving the level screen and the first mode panel as
        // they were.
        Start(0, "playScreenOptions 9");
        Assert.Contains("Invalid entry", Output("levelScreenOption 7"));
        Assert.True(Shown("Level Screen") && Shown("Mode Panel 1"));
    }
}
