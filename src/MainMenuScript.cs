/*
 * Drives the main menu by switching between play, settings, level-select and loading canvases
 * through currentState and prevState, and keeps progress, sound, music, mode and cash in
 * PlayerPrefs. Start seeds first-run prefs, sets volume from the Sound pref and lights earned
 * stars. Button handlers begin an async scene load with activation held back, and showProgress
 * animates the bar. The scene opens only once loadingLevelActivation or forceSceneActivation
 * allows activation.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MainMenuScript : MonoBehaviour {

	[Header("Stars")]
	public Transform[] starsCanvas;			//contains star score
	private Transform[] starsCanvasArray;

	[Header("Sound Clips")]
	public AudioClip	click;
	/// <summary>
	/// ON and OFF index the two-element soundOnOff and musicOnOff arrays; the OFF object is the one
	/// switched to show the muted state.
	/// </summary>
	private const int	ON 	= 0;
	private const int	OFF	= 1;

	/// <summary>
	/// soundStatus is 1 minus the Sound pref (Sound 1 means on), while musicStatus copies the Music
	/// pref directly because Music uses 0 for on.
	/// </summary>
	private int	soundStatus;
	private int musicStatus;

	[Header("Links")]
	public string	bundleID;
	public string	developerAccountID;
	public string 	instagramLink;
	public string 	twitterLink;
	public string 	facebooklink;
	public string 	sharelink;
	public string	moreappslink;

	[Header("Main Menu State")]
	public MainMenuState	currentState;

	[Header("Previous State")]
	public MainMenuState 	prevState;

	public enum MainMenuState
	{
		PlayScreen,
		SettingsScreen,
		LevelSelectionScreen,
		LoadingScreen

	}

	[Header("Canvas Elements")]
	public GameObject		playScreenCanvas;
	public GameObject 		settingsScreenCanvas;
	public GameObject 		levelScreenCanvas;
	public GameObject 		loadingScrenCanvas;


	[Header("Settings Panel")]
	public GameObject[] 	soundOnOff;
	public GameObject[] 	musicOnOff;

	[Header("Levels Panel")]
	public GameObject[] 	levelObjects;
	public GameObject[] 	levelSelectionCross;
	public GameObject[] 	modeLocks;
	public GameObject[] 	modePanels;
	public GameObject[]		selectedTextures;

	/// <summary>
	/// Set by selectLevel to a 1-based level that doubles as the build index, but updateLevels sets
	/// it to a 0-based highlight index.
	/// </summary>
	public int 				selectedLevel;
	private int 			modePanelCounter;
	private int				modePanelCounterPreValue;

	[Header("Loading Screen")]
	public GameObject		loadingInfoPanel;
	public Image			loadingImage;
	public GameObject 		loadingPlayButton;

	[Header("Unique Levels")]
	public int  			freeRoamLevelNum;
	public int 				tutorialLevelNum;


	/// <summary>
	/// counter is the displayed 0–100 bar value, and activateOnce keeps the play button from being
	/// enabled again on every frame.
	/// </summary>
	private AsyncOperation 		loadingProgress;
	private float 				counter 		= 0f;
	private bool				activateOnce 	= true;
	


	/// <summary>
	/// Reads LevelsCleared, e.g. 5: levelObjects 0–4 and crosses 0–3 are hidden, i ends at 4, and
	/// selectedLevel becomes 3.
	/// </summary>
	void updateLevels()
	{
		int i = 0;
		for(i=0; i < PlayerPrefs.GetInt("LevelsCleared"); i++)
		{
			levelObjects[i].SetActive(false);
		}

		for(i=0; i < (PlayerPrefs.GetInt("LevelsCleared")-1); i++)
		{
			levelSelectionCross[i].SetActive(false);
		}

		// With 20 cleared the loop above stops at cross 18, so this also hides cross 19.
		if(PlayerPrefs.GetInt("LevelsCleared") > 19)
		{
			levelSelectionCross[19].SetActive(false);
		}

		selectedLevel = i-1;
		updateLevelSelection(selectedLevel);

		// Mode locks open in tiers: above 8 cleared frees the first, above 13 the first two, and
		// above 15 all three.
		if(PlayerPrefs.GetInt("LevelsCleared") > 15)
		{
			modeLocks[0].SetActive(false);
			modeLocks[1].SetActive(false);
			modeLocks[2].SetActive(false);
		}
		else if(PlayerPrefs.GetInt("LevelsCleared") > 13)
		{
			modeLocks[0].SetActive(false);
			modeLocks[1].SetActive(false);
		}
		else if(PlayerPrefs.GetInt("LevelsCleared") > 8)
		{
			modeLocks[0].SetActive(false);
		}
	}




	/// <summary>
	/// The loading panel child is level minus one, so level 1 shows child 0, and the level number
	/// is also the build index. No forced activation is scheduled here, so the scene opens only
	/// when loadingLevelActivation is called.
	/// </summary>
	public void selectLevel(int clickedLevel)
	{
		selectedLevel = clickedLevel;
		PlayerPrefs.SetInt("LoadLevel",selectedLevel);
		currentState = MainMenuState.LoadingScreen;
		levelScreenCanvas.SetActive(false);
		loadingScrenCanvas.SetActive(true);

		loadingInfoPanel.transform.GetChild(selectedLevel-1).gameObject.SetActive(true);

		loadingProgress = Application.LoadLevelAsync(PlayerPrefs.GetInt("LoadLevel"));
		loadingProgress.allowSceneActivation = false;
		StartCoroutine(showProgress());
	}

	void updateLevelSelection(int level)
	{
		for(int i=0; i < selectedTextures.Length; i++)
		{
			selectedTextures[i].SetActive(i == level);
		}
	}

	public void switchSoundStatus()
	{
		// Toggling writes the pref, sets soundStatus and silences or restores the global
		// AudioListener volume.
		if(PlayerPrefs.GetInt ("Sound") == 1)		//if it is on
		{
			PlayerPrefs.SetInt("Sound",0);
			soundStatus = OFF;

			soundOnOff[OFF].SetActive(true);
			AudioListener.volume = 0f;
		}
		else
		{
			PlayerPrefs.SetInt("Sound",1);
			soundStatus = ON;

			soundOnOff[OFF].SetActive(false);
			AudioListener.volume = 1f;
		}

	}

	public void switchMusicStatus()
	{
		// Music uses the opposite coding, where 0 is on and 1 is off; only the pref and indicator
		// change, and no audio is touched here.
		if(PlayerPrefs.GetInt ("Music") == 0)		//if it is on
		{
			PlayerPrefs.SetInt("Music",1);
			musicStatus = OFF;

			musicOnOff[OFF].SetActive(true);
		}
		else
		{
			PlayerPrefs.SetInt("Music",0);
			musicStatus = ON;

			musicOnOff[OFF].SetActive(false);
		}
		
	}

	/// <summary>
	/// Returns to whichever screen opened settings; if prevState is neither screen, nothing
	/// changes.
	/// </summary>
	public void setting_back()
	{
		if(prevState == MainMenuState.PlayScreen)
		{
			currentState = MainMenuState.PlayScreen;
			settingsScreenCanvas.SetActive(false);
			playScreenCanvas.SetActive(true);
		}
		else if(prevState == MainMenuState.LevelSelectionScreen)
		{
			currentState = MainMenuState.LevelSelectionScreen;
			settingsScreenCanvas.SetActive(false);
			levelScreenCanvas.SetActive(true);
		}
	}

	void starsCalculate()
	{
		// Expects at least 15 starsCanvas entries. For level n it enables as many children as the
		// "nlevelStars" pref holds, e.g. 3 for "2levelStars" = 3, and never switches stars off.
		for(int i=0; i<15; i++)
		{

			starsCanvasArray = new Transform[starsCanvas[i].childCount];

			for(int j = 0; j < starsCanvas[i].childCount; j++)
			{
				starsCanvasArray[j] = starsCanvas[i].GetChild(j);
			}
			

			for(int j =0; j< (PlayerPrefs.GetInt((i+1)+"levelStars")) ; j++)
			{
				starsCanvasArray[j].gameObject.SetActive(true);
			}


		}

	}

	public void levelScreenOption(int option)
	{
		buttonClick();
		switch(option)
		{
			// Option 0 always loads build index 1 and forces activation after 10 seconds, even if
			// the play button is never pressed.
			case 0 :	PlayerPrefs.SetInt("LoadLevel",1);
						currentState = MainMenuState.LoadingScreen;
						levelScreenCanvas.SetActive(false);
						loadingScrenCanvas.SetActive(true);
				
						loadingInfoPanel.transform.GetChild(PlayerPrefs.GetInt("LoadLevel")-1).gameObject.SetActive(true);

						loadingProgress = Application.LoadLevelAsync(PlayerPrefs.GetInt("LoadLevel"));
						loadingProgress.allowSceneActivation = false;
						StartCoroutine(showProgress());

						Invoke("forceSceneActivation",10f);
						break;

			case 1 :	currentState = MainMenuState.PlayScreen;
						levelScreenCanvas.SetActive(false);
						playScreenCanvas.SetActive(true);
						break;
						
			case 2 : 	if(currentState == MainMenuState.LevelSelectionScreen)
						{
							prevState = MainMenuState.LevelSelectionScreen;
						}

						currentState = MainMenuState.SettingsScreen;
						levelScreenCanvas.SetActive(false);
						settingsScreenCanvas.SetActive(true);

						// Only the indicator for the current status is enabled; the opposite one
						// is not switched off here.
						soundOnOff[soundStatus].SetActive(true);
						musicOnOff[musicStatus].SetActive(true);
						
						break;

			// Options 3 and 4 step through four mode panels with wraparound: stepping back from 0
			// gives 3, and stepping forward from 3 gives 0.
			case 3 :	modePanelCounterPreValue = modePanelCounter;
						modePanelCounter--;
						if(modePanelCounter <0)
						{
							modePanelCounter = 3;
							modePanels[modePanelCounterPreValue].SetActive(false);
							modePanels[modePanelCounter].SetActive(true);
						}
						else
						{
							modePanels[modePanelCounterPreValue].SetActive(false);
							modePanels[modePanelCounter].SetActive(true);
						}
						break;

			case 4 :	modePanelCounterPreValue = modePanelCounter;
						modePanelCounter++;
						if(modePanelCounter > 3)
						{
							modePanelCounter = 0;
							modePanels[modePanelCounterPreValue].SetActive(false);
							modePanels[modePanelCounter].SetActive(true);
						}
						else
						{
							modePanels[modePanelCounterPreValue].SetActive(false);
							modePanels[modePanelCounter].SetActive(true);
						}
						break;
						
			default : 	Debug.Log("Invalid entry in level screen options");
						break;
			
		}	
	}

	/// <summary>
	/// Fakes progress per frame: +2 up to 60 (30 frames), +0.5 up to 80 (40 frames), then +0.05
	/// toward 100 (about 400 frames). The play button appears once the bar is past 80 and real
	/// progress exceeds 0.8. While activation is held, Unity keeps isDone false, so the loop runs
	/// until activation is allowed.
	/// </summary>
	IEnumerator showProgress()
	{
		while(!loadingProgress.isDone)
		{	
			loadingImage.fillAmount = counter / 100f;

			if(counter < 60f)
			{
				counter += 2.0f;
			}
			else if(counter < 80f)
			{
				counter += 0.5f;
			}
			else if(counter < 100)
			{
				
				counter += 0.05f;

				if(activateOnce && (loadingProgress.progress > 0.8f))
				{
					loadingPlayButton.SetActive(true);
					activateOnce = false;
				}
			}

			yield return null;
		}

		counter = 100f;
		
	}

	public void loadingLevelActivation()
	{
		loadingProgress.allowSceneActivation = true;
	}

	/// <summary>
	/// Invoked 10 seconds after the tutorial, free-roam and option-0 loads; it shows the play
	/// button and opens the scene without waiting.
	/// </summary>
	void forceSceneActivation()
	{
		loadingPlayButton.SetActive(true);
		loadingProgress.allowSceneActivation = true;
	}



	public void RateUS()
	{
		AppraterScript.ShowRaterPopup ();
	}

	public void playScreenOptions(int option)
	{
		buttonClick();
		switch(option)
		{
			case 0 	:	Application.OpenURL("https://www.facebook.com/sharer/sharer.php?u=https://play.google.com/store/apps/developer?id=Sample+Studio&hl=en");
						break;

			case 1	:	Application.OpenURL("https://www.facebook.com/sharer/sharer.php?u=https://play.google.com/store/apps/details?id=com.example.coachdrive&hl=en");
						break;

			
			case 2	:	if(currentState == MainMenuState.PlayScreen)
						{
							prevState = MainMenuState.PlayScreen;
						}

						currentState = MainMenuState.SettingsScreen;
						playScreenCanvas.SetActive(false);
						settingsScreenCanvas.SetActive(true);
						
						if(PlayerPrefs.GetInt ("Sound") == 1)
						{
								soundOnOff[OFF].SetActive(false);
						}
						else
						{
							soundOnOff[OFF].SetActive(true);
						}

						break;

			case 3	:	Application.OpenURL(moreappslink);
						break;

			// Option 4 sets gameMode 0, 7 sets 2 and loads tutorialLevelNum, and 8 sets 1 and
			// loads freeRoamLevelNum; option 9 opens level select without touching gameMode.
			case 4 	:	PlayerPrefs.SetInt("gameMode",0);
						currentState = MainMenuState.LevelSelectionScreen;
						updateLevels();
						playScreenCanvas.SetActive(false);
						levelScreenCanvas.SetActive(true);
						break;


			case 5 	:	Application.OpenURL(instagramLink);
						break;

			case 6 	:	Application.OpenURL(twitterLink);
						break;

			case 7 	:	PlayerPrefs.SetInt("gameMode",2);
						currentState = MainMenuState.LoadingScreen;
						playScreenCanvas.SetActive(false);
						loadingScrenCanvas.SetActive(true);
						
				
						loadingInfoPanel.transform.GetChild(tutorialLevelNum-1).gameObject.SetActive(true);

						loadingProgress = Application.LoadLevelAsync(tutorialLevelNum);
						loadingProgress.allowSceneActivation = false;
						StartCoroutine(showProgress());

						Invoke("forceSceneActivation",10f);
						break;

			case 8 	:	PlayerPrefs.SetInt("gameMode",1);
						currentState = MainMenuState.LoadingScreen;
						playScreenCanvas.SetActive(false);
						loadingScrenCanvas.SetActive(true);
						
				
						loadingInfoPanel.transform.GetChild(freeRoamLevelNum-1).gameObject.SetActive(true);

						loadingProgress = Application.LoadLevelAsync(freeRoamLevelNum);
						loadingProgress.allowSceneActivation = false;
						StartCoroutine(showProgress());

						Invoke("forceSceneActivation",10f);
						break;

			case 9 : 	currentState = MainMenuState.LevelSelectionScreen;
						updateLevels();
						playScreenCanvas.SetActive(false);
						levelScreenCanvas.SetActive(true);
						break;



		}
	}
	void Start () {
		Time.timeScale = 1f;

		currentState = MainMenuState.PlayScreen;

		// Runs on first launch only: sound is turned on and LevelsCleared is raised to at least 2.
		// Cash becomes 5000 when LevelsCleared was 2 or below; otherwise existing values are
		// written back unchanged.
		if(!PlayerPrefs.HasKey("FirstTime"))
		{	
			PlayerPrefs.SetInt("FirstTime",1);
			PlayerPrefs.SetInt("Sound",1);
		
			//if the PlayerPref LevelsCleared is less than 2 i.e 1 then set it to 2(Game Start)

			if(PlayerPrefs.GetInt("LevelsCleared") <= 2)
			{
				PlayerPrefs.SetInt("LevelsCleared",2);
				
				PlayerPrefs.SetInt("Cash",5000);
			}
			else
			{
				PlayerPrefs.SetInt("LevelsCleared",PlayerPrefs.GetInt("LevelsCleared"));
			}
			
			PlayerPrefs.SetInt("Cash",PlayerPrefs.GetInt("Cash"));
			soundStatus = ON;
		}
		else
		{
			// Sound 1 gives soundStatus 0 (ON), and Sound 0 gives 1 (OFF).
			soundStatus = 1 - PlayerPrefs.GetInt ("Sound");
		}
		musicStatus = PlayerPrefs.GetInt ("Music");

		if(PlayerPrefs.GetInt ("Sound") == 1)
		{
			AudioListener.volume = 1f;
		}
		else
		{
			AudioListener.volume = 0f;
		}

		starsCalculate();
	}

	void buttonClick()
	{
		// Requires an AudioSource on this object and plays on every option button press.
		GetComponent<AudioSource>().PlayOneShot(click);
	}

	void OnGUI()
	{
	}
}
