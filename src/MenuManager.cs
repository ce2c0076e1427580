/*
 * Runs the main menu. Awake publishes a static instance, resets the time scale, seeds default
 * volume and control settings, and moves any saved POINTS into GOLD. Start then restores the
 * sliders and control choice and shows either the menu canvas or, when the static isShowLevels
 * flag was set before the load, goes straight to the store canvas. The button handlers swap panels
 * and pair each panel change with showing or hiding the small or large banner through
 * Ads_Manager.Instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuManager : MonoBehaviour {

	/// <summary>
	/// Assigned in Awake; if several copies awaken, the last one wins.
	/// </summary>
	public static MenuManager instance;

	public GameObject menuPanel;
	public GameObject settingPanel;
	public GameObject quitPanel;
	public GameObject leaderBoardPanl;
	public GameObject dailyBonus;
	public GameObject menuCanvas;
	public GameObject storeCanvas;
	public GameObject steerButton;
	public GameObject touchButton;
	public GameObject truckCamera;
	public GameObject environment;
	public Text goldCounterText;
	
	public Slider soundSlider;
	public Slider musicSlider;

	public AudioSource musicAS;
	[HideInInspector]
	public bool steeringWheelControl;
	/// <summary>
	/// Static, so it keeps its value across scene loads; Start reads it and clears it, so it acts
	/// once per request.
	/// </summary>
	public static bool isShowLevels;
	void Awake()
	{
		instance = this;
		// Set to 1 so the menu runs at normal speed, whatever timeScale held when this scene
		// loaded.
		Time.timeScale = 1;
		if(!PlayerPrefs.HasKey("musicValue"))
		{	
			PlayerPrefs.SetFloat("musicValue" , 0.6f);
		}
		if(!PlayerPrefs.HasKey("soundValue"))
		{
			PlayerPrefs.SetFloat("soundValue" , 0.8f);
		}
		if(!PlayerPrefs.HasKey("ControlType"))
		{
			PlayerPrefs.SetInt ("ControlType",0);
		}

		// Adds pending POINTS to GOLD and zeroes POINTS so the same points are never added twice,
		// e.g. GOLD 100 and POINTS 25 become GOLD 125 and POINTS 0.
		if(PlayerPrefs.HasKey("POINTS"))
		{
			
			PlayerPrefs.SetInt ("GOLD", PlayerPrefs.GetInt("GOLD")+PlayerPrefs.GetInt("POINTS"));
			PlayerPrefs.SetInt ("POINTS", 0);
		}
	}
	public void SetSoundVolume()
	{
		PlayerPrefs.SetFloat("soundValue" , soundSlider.value);
	}
	public void SetMusicVolume()
	{
		PlayerPrefs.SetFloat("musicValue" , musicSlider.value);
		// Music is applied to the audio source at once; the sound value is only stored.
		MusicVolume();
	}
    void Start()
    {
        ShowMenuGold();

        // Reads the values after Awake's defaults, so a first run shows 0.8 for sound and 0.6 for
        // music.
        soundSlider.value = PlayerPrefs.GetFloat("soundValue");
        musicSlider.value = PlayerPrefs.GetFloat("musicValue");
		// 0 selects touch; any other stored value selects the steering wheel.
		if(PlayerPrefs.GetInt("ControlType").Equals(0))
		{
			TouchSelection();
		}
		else
		{	
			SteerSelection();
		}
        // Called after the slider is restored, so the music source starts at the saved volume.
        MusicVolume();

		truckCamera.SetActive (false);
		if(environment!=null)
		{
			environment.SetActive(true);
		}

		if(isShowLevels)
		{
			isShowLevels =false;
			// Skips the menu and opens the store canvas, as the Play button does.
			PlayButton ();
		}
		else
		{
			menuCanvas.SetActive (true);
			storeCanvas.SetActive (false);
		}
		ShowSmallBanner();
    }
	
	void MusicVolume()
	{
		musicAS.volume = musicSlider.value;
	}
	
	public void ShowMenuGold()
	{
		goldCounterText.text = PlayerPrefs.GetInt("GOLD")+string.Empty;
	}

	public void SteerSelection()
	{
		PlayerPrefs.SetInt ("ControlType",1);
		// Child 1 of each button is toggled opposite to the other's, so only the chosen control
		// type shows it.
		touchButton.transform.GetChild (1).gameObject.SetActive (false);
		steerButton.transform.GetChild (1).gameObject.SetActive (true);
		steeringWheelControl = true;
	}
	public void TouchSelection()
	{
		PlayerPrefs.SetInt ("ControlType",0);
		touchButton.transform.GetChild (1).gameObject.SetActive (true);
		steerButton.transform.GetChild (1).gameObject.SetActive (false);
		steeringWheelControl = false;
	}

	void PlayClick()
	{
		
	}
	public void PlayButton()
	{
		storeCanvas.SetActive(true);
		menuCanvas.SetActive (false);
		PlayClick();
		// Turns back on the truck camera that Start switched off.
		truckCamera.SetActive (true);
	}
	public void SettingButton()
	{
		settingPanel.SetActive(true);
		menuPanel.SetActive(false);
		PlayClick();
		// The settings and quit panels swap the small banner for the large one; closing them
		// reverses the swap.
		HideSmallBanner();
		ShowLargeBanner();
	}
	public void CloseSettingButton()
	{
		settingPanel.SetActive(false);
		menuPanel.SetActive(true);
		PlayClick();
		ShowSmallBanner();
		HideLargeBanner();
	}
	public void LeaderBoardButton()
	{
		leaderBoardPanl.SetActive(true);
		menuPanel.SetActive(false);  
		PlayClick();
    }
	public void PointsLeaderBoard()
	{
		PlayClick();
	}
	public void GoldLeaderBoard()
	{
		
		PlayClick();
    }
	public void AchievementButton()
	{
		PlayClick();
	}
	public void MoreGamesButton()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
	}
	public void RateUSButton()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.soldier.truck.transport");
	}

	public void PrivacyPolicyLink()
	{
		Application.OpenURL ("https://privacy.example/privacypolicy/");
	}

	public void QuitPanelButton()
	{
		quitPanel.SetActive(true);
		menuPanel.SetActive(false);
		PlayClick();
		HideSmallBanner();
		ShowLargeBanner();
	}
	public void QuitGameYesButton()
	{
		Application.Quit();
	}
	public void QuitGameNoButton()
	{
		quitPanel.SetActive(false);
		menuPanel.SetActive(true);
		PlayClick();
		HideLargeBanner();
		ShowSmallBanner();
	}
	public void LogInButton()
	{
		
	}
	public void ShowSmallBanner()
	{
		Ads_Manager.Instance.ShowSmallAdmobBanner();
	}

	public void HideSmallBanner()
	{
		Ads_Manager.Instance.HideSmallAdmobBanner();
	}

	public void ShowLargeBanner()
	{
		Ads_Manager.Instance.ShowLargeAdmobBanner();
	}

	public void HideLargeBanner()
	{
		Ads_Manager.Instance.HideLargeAdmobBanner();
	}

}
