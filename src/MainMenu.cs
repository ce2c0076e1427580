/*
 * Drives the main menu scene: it tracks gold, points, vehicle unlocks, level unlocks and the
 * daily-bonus streak, and passes the player's choices to later scenes. All progress lives in
 * PlayerPrefs integer keys, and these are read afresh every frame. Update redraws the labels, the
 * vehicle preview and the level locks from those keys, then runs the daily check and the
 * achievement check. Button handlers change the keys or play NGUI tweens to open and close panels.
 * The chosen vehicle, control scheme, volumes and level leave the menu through static fields, and
 * StartLevelButton then loads scene index 1.
 */
using System;
using System.Globalization;
using UnityEngine;

public class MainMenu : MonoBehaviour
{
	/// <summary>
	/// Runs once when the menu scene starts. It resets the per-session choices, then decides
	/// whether the first-time reward panel slides in, based on the FIRST key.
	/// </summary>
	private void Start()
	{
		// Both flags false means button controls, matching SelectButtonControls. A scheme picked
		// in an earlier visit is therefore forgotten each time the menu loads.
		MainMenu.useAccelerometerForSteer = false;
		MainMenu.steeringWheelControl = false;
		MainMenu.selectedVehicle = 0;
		// These fields are only a snapshot taken here. The labels in Update read the stored values
		// again each frame rather than using these fields.
		this.gold = PlayerPrefs.GetInt("GOLD");
		this.score = PlayerPrefs.GetInt("POINTS");
		// FIRST becomes 1 only in ClaimFirstTimeReward. Until that button is pressed, the reward
		// panel reappears every time the menu loads.
		if (PlayerPrefs.GetInt("FIRST") == 1)
		{
			this.claimRewardPanel.enabled = false;
		}
		else
		{
			// Starts the daily-bonus streak at day one for a player who has not yet claimed the
			// first reward.
			PlayerPrefs.SetInt("BONUSDAY", 1);
			this.claimRewardPanel.enabled = true;
			this.claimRewardPanel.GetComponent<TweenPosition>().PlayForward();
		}
		// Default level choice is level 1, because leveltoload values run from 2 for level 1 up to
		// 11 for level 10. StartLevelButton therefore has a valid value even if no SelectLevel
		// handler was pressed.
		LoadingScreen.leveltoload = 2;
		// Restores normal game speed in case the previous scene left time paused or slowed.
		Time.timeScale = 1f;
		this.mainMenuAD.SetActive(true);
	}

	public void PrivacyPolicyLink()
	{
		Application.OpenURL("https://privacy.example/privacypolicy/");
	}

	/// <summary>
	/// Per-frame refresh. Nearly all visible state is rebuilt here from PlayerPrefs, so changes
	/// made by the button handlers show up on the next frame without any explicit redraw.
	/// </summary>
	private void Update()
	{
		// The daily check and achievement check run every frame. The daily check fires only once
		// per elapsed day, because it rewrites PlayDate whenever it fires.
		this.dayCheck();
		this.CheckAchievements();
		// Escape opens the quit dialog only while the main menu panel is fully opaque.
		// Sub-screens, which fade that panel out, therefore ignore the key.
		if (Input.GetKeyDown(KeyCode.Escape) && this.mainMenuPanel.alpha == 1f)
		{
			this.quitgamePanel.GetComponent<TweenAlpha>().PlayForward();
			this.quitGameAD.SetActive(true);
			this.mainMenuAD.SetActive(false);
			this.vehicleSelectionAD.SetActive(false);
			this.levelSelectionAD.SetActive(false);
		}
		// Hides the insufficient-gold label about 2 seconds after UnlockButton enables it.
		// Resetting the timer to 2 readies it for the next error.
		if (this.errorLabel.enabled)
		{
			if (this.errorTimer >= 0f)
			{
				this.errorTimer -= Time.deltaTime;
			}
			if (this.errorTimer <= 0f)
			{
				// The reset happens at the moment of hiding. If the label is re-enabled before it
				// expires, the countdown simply continues rather than restarting.
				this.errorTimer = 2f;
				this.errorLabel.enabled = false;
			}
		}
		// Same 2-second auto-hide for the conversion error label, using its own timer so that both
		// errors can be shown at once.
		if (this.errorlabelconvert.enabled)
		{
			if (this.errorTimer2 >= 0f)
			{
				this.errorTimer2 -= Time.deltaTime;
			}
			if (this.errorTimer2 <= 0f)
			{
				this.errorTimer2 = 2f;
				this.errorlabelconvert.enabled = false;
			}
		}
		// The convert panel shows its own copies of the balances, kept in step with the top bar
		// each frame.
		this.goldlabel.text = PlayerPrefs.GetInt("GOLD").ToString();
		this.pointsLabel.text = PlayerPrefs.GetInt("POINTS").ToString();
		this.goldconvert.text = PlayerPrefs.GetInt("GOLD").ToString();
		this.pointsconvert.text = PlayerPrefs.GetInt("POINTS").ToString();
		// Shows only the model for vehiclecounter (0 to 5) and fills in its texts. Index 0 is the
		// jeep and is always selectable; 1 to 5 map to truck1 through truck5 and their TRUCKn
		// keys.
		switch (this.vehiclecounter)
		{
		case 0:
			this.jeep.SetActive(true);
			this.truck1.SetActive(false);
			this.truck2.SetActive(false);
			this.truck3.SetActive(false);
			this.truck4.SetActive(false);
			this.truck5.SetActive(false);
			this.vehicleName.text = "Military Jeep";
			this.vehicleDescription.text = "Used for the transportation of Officers";
			this.requiredLevelDescription.text = "* Recommended for Level 1 and 2 .";
			this.unlockLabel.text = "SELECT";
			this.unlockPrice.text = string.Empty;
			break;
		case 1:
			this.jeep.SetActive(false);
			this.truck1.SetActive(true);
			this.truck2.SetActive(false);
			this.truck3.SetActive(false);
			this.truck4.SetActive(false);
			this.truck5.SetActive(false);
			this.vehicleName.text = "Military Ford Truck";
			this.vehicleDescription.text = "Used for the transportation of Soldiers";
			this.requiredLevelDescription.text = "* Recommended for Level 3 and 4 .";
			// A TRUCK1 value of 1 means the truck was bought. Any other value, including an absent
			// key, which reads as 0, shows the price. UnlockButton depends on the SELECT or UNLOCK
			// text written here.
			if (PlayerPrefs.GetInt("TRUCK1") != 1)
			{
				this.unlockLabel.text = "UNLOCK";
				this.unlockPrice.text = "Unlock for " + this.truck1Price.ToString() + " Gold.";
			}
			else
			{
				this.unlockLabel.text = "SELECT";
				this.unlockPrice.text = string.Empty;
			}
			break;
		case 2:
			this.jeep.SetActive(false);
			this.truck1.SetActive(false);
			this.truck2.SetActive(true);
			this.truck3.SetActive(false);
			this.truck4.SetActive(false);
			this.truck5.SetActive(false);
			this.vehicleName.text = "Military Mazda Truck";
			this.vehicleDescription.text = "Used for the transportation of Soldiers";
			this.requiredLevelDescription.text = "* Recommended for Level 5 and 6 .";
			if (PlayerPrefs.GetInt("TRUCK2") != 1)
			{
				this.unlockLabel.text = "UNLOCK";
				this.unlockPrice.text = "Unlock for " + this.truck2Price.ToString() + " Gold.";
			}
			else
			{
				this.unlockLabel.text = "SELECT";
				this.unlockPrice.text = string.Empty;
			}
			break;
		case 3:
			this.jeep.SetActive(false);
			this.truck1.SetActive(false);
			this.truck2.SetActive(false);
			this.truck3.SetActive(true);
			this.truck4.SetActive(false);
			this.truck5.SetActive(false);
			this.vehicleName.text = "Military Wolkswagon Truck";
			this.vehicleDescription.text = "Used for the transportation of Soldiers";
			this.requiredLevelDescription.text = "* Recommended for Level 7 .";
			if (PlayerPrefs.GetInt("TRUCK3") != 1)
			{
				this.unlockLabel.text = "UNLOCK";
				this.unlockPrice.text = "Unlock for " + this.truck3Price.ToString() + " Gold.";
			}
			else
			{
				this.unlockLabel.text = "SELECT";
				this.unlockPrice.text = string.Empty;
			}
			break;
		case 4:
			this.jeep.SetActive(false);
			this.truck1.SetActive(false);
			this.truck2.SetActive(false);
			this.truck3.SetActive(false);
			this.truck4.SetActive(true);
			this.truck5.SetActive(false);
			this.vehicleName.text = "Military Euro Truck";
			this.vehicleDescription.text = "Used for the transportation of Soldiers";
			this.requiredLevelDescription.text = "* Recommended for Level 8 .";
			if (PlayerPrefs.GetInt("TRUCK4") != 1)
			{
				this.unlockLabel.text = "UNLOCK";
				this.unlockPrice.text = "Unlock for " + this.truck4Price.ToString() + " Gold.";
			}
			else
			{
				this.unlockLabel.text = "SELECT";
				this.unlockPrice.text = string.Empty;
			}
			break;
		case 5:
			this.jeep.SetActive(false);
			this.truck1.SetActive(false);
			this.truck2.SetActive(false);
			this.truck3.SetActive(false);
			this.truck4.SetActive(false);
			this.truck5.SetActive(true);
			this.vehicleName.text = "Military Long Truck";
			this.vehicleDescription.text = "Used for the transportation of Soldiers";
			this.requiredLevelDescription.text = "* Recommended for Level 9 and 10 .";
			if (PlayerPrefs.GetInt("TRUCK5") != 1)
			{
				this.unlockLabel.text = "UNLOCK";
				this.unlockPrice.text = "Unlock for " + this.truck5Price.ToString() + " Gold.";
			}
			else
			{
				this.unlockLabel.text = "SELECT";
				this.unlockPrice.text = string.Empty;
			}
			break;
		}
		// Slider values are copied into static fields every frame so other scenes can read them.
		// The master slider also drives the global AudioListener volume directly.
		MainMenu.musicVolume = this.music.value;
		MainMenu.soundVolume = this.sound.value;
		MainMenu.masterVolume = this.master.value;
		AudioListener.volume = this.master.value;
		this.gameMusic.volume = this.music.value;
		// A lock sprite is hidden once its LEVELn key is 1. Nothing here enables it again, so a
		// lock stays hidden for the rest of the scene. Level 1 has no lock.
		if (PlayerPrefs.GetInt("LEVEL2") == 1)
		{
			this.lock2.enabled = false;
		}
		if (PlayerPrefs.GetInt("LEVEL3") == 1)
		{
			this.lock3.enabled = false;
		}
		if (PlayerPrefs.GetInt("LEVEL4") == 1)
		{
			this.lock4.enabled = false;
		}
		if (PlayerPrefs.GetInt("LEVEL5") == 1)
		{
			this.lock5.enabled = false;
		}
		if (PlayerPrefs.GetInt("LEVEL6") == 1)
		{
			this.lock6.enabled = false;
		}
		if (PlayerPrefs.GetInt("LEVEL7") == 1)
		{
			this.lock7.enabled = false;
		}
		if (PlayerPrefs.GetInt("LEVEL8") == 1)
		{
			this.lock8.enabled = false;
		}
		if (PlayerPrefs.GetInt("LEVEL9") == 1)
		{
			this.lock9.enabled = false;
		}
		if (PlayerPrefs.GetInt("LEVEL10") == 1)
		{
			this.lock10.enabled = false;
		}
	}

	public void SettingsButton()
	{
		this.settingsPanel.GetComponent<TweenPosition>().PlayForward();
	}

	public void SettingsBack()
	{
		this.settingsPanel.GetComponent<TweenPosition>().PlayReverse();
	}

	public void StoreButton()
	{
		this.storePanel.GetComponent<TweenPosition>().PlayForward();
	}

	public void StoreBack()
	{
		this.storePanel.GetComponent<TweenPosition>().PlayReverse();
	}

	public void ConvertButton()
	{
		this.convertPanel.GetComponent<TweenPosition>().PlayForward();
	}

	public void ConvertBack()
	{
		this.convertPanel.GetComponent<TweenPosition>().PlayReverse();
	}

	/// <summary>
	/// Trades points for gold at 5 points per gold. Only whole multiples of 5 are deducted. For
	/// example, entering 23 removes 20 points and adds 4 gold, leaving the other 3 points on the
	/// balance.
	/// </summary>
	public void ConvertPointsButton()
	{
		int num;
		// Rejects text that is not an integer, negative amounts, and amounts above the current
		// points. Any of these shows the conversion error instead of changing the balances.
		if (int.TryParse(this.inputpoints.value, out num) && num >= 0 && num <= PlayerPrefs.GetInt("POINTS"))
		{
			// The integer division then multiplication rounds the amount down to a multiple of 5
			// before subtracting. The next line reuses the same division to get the gold gained.
			PlayerPrefs.SetInt("POINTS", PlayerPrefs.GetInt("POINTS") - num / 5 * 5);
			num /= 5;
			PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") + num);
		}
		else
		{
			this.errorlabelconvert.enabled = true;
		}
	}

	/// <summary>
	/// One-time starter reward. Setting FIRST to 1 stops Start from showing the panel again.
	/// </summary>
	public void ClaimFirstTimeReward()
	{
		// Assigns 50 rather than adding it, so any gold already held is replaced.
		PlayerPrefs.SetInt("GOLD", 50);
		PlayerPrefs.SetInt("FIRST", 1);
		this.claimRewardPanel.GetComponent<TweenPosition>().PlayReverse();
	}

	/// <summary>
	/// The three control handlers each write both static flags, so exactly one scheme is in effect:
	/// tilt, steering wheel, or neither for buttons. Each also closes the settings panel.
	/// </summary>
	public void SelectTiltControls()
	{
		MainMenu.useAccelerometerForSteer = true;
		MainMenu.steeringWheelControl = false;
		this.settingsPanel.GetComponent<TweenPosition>().PlayReverse();
	}

	public void SelectSteeringControls()
	{
		MainMenu.steeringWheelControl = true;
		MainMenu.useAccelerometerForSteer = false;
		this.settingsPanel.GetComponent<TweenPosition>().PlayReverse();
	}

	/// <summary>
	/// Button controls are represented by both flags being false, the same state Start sets.
	/// </summary>
	public void SelectButtonControls()
	{
		MainMenu.steeringWheelControl = false;
		MainMenu.useAccelerometerForSteer = false;
		this.settingsPanel.GetComponent<TweenPosition>().PlayReverse();
	}

	/// <summary>
	/// Moves from the main menu to vehicle selection by fading panels and switching the visible ad
	/// object. The top bar, with its back button, fades in here.
	/// </summary>
	public void PlayGameButton()
	{
		this.quitGameAD.SetActive(false);
		this.mainMenuAD.SetActive(false);
		this.vehicleSelectionAD.SetActive(true);
		this.levelSelectionAD.SetActive(false);
		this.mainMenuPanel.GetComponent<TweenAlpha>().PlayReverse();
		this.vehicleSelectionPanel.GetComponent<TweenAlpha>().PlayForward();
		this.topBarPanel.GetComponent<TweenAlpha>().PlayForward();
		this.topBarHeading.text = "SELECT VEHICLE";
	}

	/// <summary>
	/// Back button in the top bar. The current screen is found from panel opacity: vehicle
	/// selection goes back to the main menu, and level selection goes back to vehicle selection.
	/// </summary>
	public void TopBarBackButton()
	{
		// The back-button ad call is skipped once the special-offer purchase key is set.
		if (PlayerPrefs.GetInt("SPECIALOFFER") != 1)
		{
			LanteVexADS.BackButtonAD();
		}
		// Vehicle selection is tested first. If a fade is still running, neither panel is at
		// exactly 1, and the press does nothing apart from the possible ad call.
		if (this.vehicleSelectionPanel.alpha == 1f)
		{
			this.vehicleSelectionPanel.GetComponent<TweenAlpha>().PlayReverse();
			this.topBarPanel.GetComponent<TweenAlpha>().PlayReverse();
			this.mainMenuPanel.GetComponent<TweenAlpha>().PlayForward();
			this.quitGameAD.SetActive(false);
			this.mainMenuAD.SetActive(true);
			this.vehicleSelectionAD.SetActive(false);
			this.levelSelectionAD.SetActive(false);
		}
		else if (this.levelSelectionPane.alpha == 1f)
		{
			this.levelSelectionPane.GetComponent<TweenAlpha>().PlayReverse();
			this.topBarHeading.text = "SELECT VEHICLE";
			this.vehicleSelectionPanel.GetComponent<TweenAlpha>().PlayForward();
			this.quitGameAD.SetActive(false);
			this.mainMenuAD.SetActive(false);
			this.vehicleSelectionAD.SetActive(true);
			this.levelSelectionAD.SetActive(false);
		}
	}

	public void MoreGamesButton()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
	}

	public void RateUSButton()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.soldier.truck.transport");
	}

	/// <summary>
	/// Steps forward through the six vehicles, wrapping from 5 back to 0. Update picks up the new
	/// index on the next frame.
	/// </summary>
	public void NextButton()
	{
		if (this.vehiclecounter < 5)
		{
			this.vehiclecounter++;
		}
		else
		{
			this.vehiclecounter = 0;
		}
	}

	/// <summary>
	/// Steps backward, wrapping from 0 to 5.
	/// </summary>
	public void PreviousButton()
	{
		if (this.vehiclecounter == 0)
		{
			this.vehiclecounter = 5;
		}
		else
		{
			this.vehiclecounter--;
		}
	}

	/// <summary>
	/// Handles the single button under the vehicle preview. Depending on vehicleciounter and
	/// ownership, it either confirms the vehicle and opens level selection, or spends gold to
	/// unlock it.
	/// </summary>
	public void UnlockButton()
	{
		switch (this.vehiclecounter)
		{
		// The jeep needs no purchase, so it always goes straight to level selection.
		case 0:
			MainMenu.selectedVehicle = 0;
			this.levelSelectionPane.GetComponent<TweenAlpha>().PlayForward();
			this.vehicleSelectionPanel.GetComponent<TweenAlpha>().PlayReverse();
			this.topBarHeading.text = "SELECT LEVEL";
			this.quitGameAD.SetActive(false);
			this.mainMenuAD.SetActive(false);
			this.vehicleSelectionAD.SetActive(false);
			this.levelSelectionAD.SetActive(true);
			break;
		case 1:
			// Ownership is judged from the label text set by the latest Update. The label
			// therefore has to match the TRUCK1 key at the moment of the press, which holds once a
			// frame has run since the counter last changed.
			if (this.unlockLabel.text == "SELECT")
			{
				MainMenu.selectedVehicle = 1;
				this.levelSelectionPane.GetComponent<TweenAlpha>().PlayForward();
				this.vehicleSelectionPanel.GetComponent<TweenAlpha>().PlayReverse();
				this.topBarHeading.text = "SELECT LEVEL";
				this.quitGameAD.SetActive(false);
				this.mainMenuAD.SetActive(false);
				this.vehicleSelectionAD.SetActive(false);
				this.levelSelectionAD.SetActive(true);
			}
			else if (PlayerPrefs.GetInt("GOLD") >= this.truck1Price)
			{
				// Deducts the price, stores ownership and flips the label. A second press is then
				// needed to move on to level selection.
				PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") - this.truck1Price);
				PlayerPrefs.SetInt("TRUCK1", 1);
				MainMenu.selectedVehicle = 1;
				this.unlockLabel.text = "SELECT";
			}
			else
			{
				// Not enough gold: shows the error label, which Update hides again after about 2
				// seconds.
				this.errorLabel.enabled = true;
			}
			break;
		case 2:
			if (this.unlockLabel.text == "SELECT")
			{
				MainMenu.selectedVehicle = 2;
				this.levelSelectionPane.GetComponent<TweenAlpha>().PlayForward();
				this.vehicleSelectionPanel.GetComponent<TweenAlpha>().PlayReverse();
				this.topBarHeading.text = "SELECT LEVEL";
				this.quitGameAD.SetActive(false);
				this.mainMenuAD.SetActive(false);
				this.vehicleSelectionAD.SetActive(false);
				this.levelSelectionAD.SetActive(true);
			}
			else if (PlayerPrefs.GetInt("GOLD") >= this.truck2Price)
			{
				PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") - this.truck2Price);
				PlayerPrefs.SetInt("TRUCK2", 1);
				MainMenu.selectedVehicle = 2;
				this.unlockLabel.text = "SELECT";
			}
			else
			{
				this.errorLabel.enabled = true;
			}
			break;
		case 3:
			if (this.unlockLabel.text == "SELECT")
			{
				MainMenu.selectedVehicle = 3;
				this.levelSelectionPane.GetComponent<TweenAlpha>().PlayForward();
				this.vehicleSelectionPanel.GetComponent<TweenAlpha>().PlayReverse();
				this.topBarHeading.text = "SELECT LEVEL";
				this.quitGameAD.SetActive(false);
				this.mainMenuAD.SetActive(false);
				this.vehicleSelectionAD.SetActive(false);
				this.levelSelectionAD.SetActive(true);
			}
			else if (PlayerPrefs.GetInt("GOLD") >= this.truck3Price)
			{
				PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") - this.truck3Price);
				PlayerPrefs.SetInt("TRUCK3", 1);
				MainMenu.selectedVehicle = 3;
				this.unlockLabel.text = "SELECT";
			}
			else
			{
				this.errorLabel.enabled = true;
			}
			break;
		case 4:
			if (this.unlockLabel.text == "SELECT")
			{
				MainMenu.selectedVehicle = 4;
				this.levelSelectionPane.GetComponent<TweenAlpha>().PlayForward();
				this.vehicleSelectionPanel.GetComponent<TweenAlpha>().PlayReverse();
				this.topBarHeading.text = "SELECT LEVEL";
				this.quitGameAD.SetActive(false);
				this.mainMenuAD.SetActive(false);
				this.vehicleSelectionAD.SetActive(false);
				this.levelSelectionAD.SetActive(true);
			}
			else if (PlayerPrefs.GetInt("GOLD") >= this.truck4Price)
			{
				PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") - this.truck4Price);
				PlayerPrefs.SetInt("TRUCK4", 1);
				MainMenu.selectedVehicle = 4;
				this.unlockLabel.text = "SELECT";
			}
			else
			{
				this.errorLabel.enabled = true;
			}
			break;
		case 5:
			if (this.unlockLabel.text == "SELECT")
			{
				MainMenu.selectedVehicle = 5;
				this.levelSelectionPane.GetComponent<TweenAlpha>().PlayForward();
				this.vehicleSelectionPanel.GetComponent<TweenAlpha>().PlayReverse();
				this.topBarHeading.text = "SELECT LEVEL";
				this.quitGameAD.SetActive(false);
				this.mainMenuAD.SetActive(false);
				this.vehicleSelectionAD.SetActive(false);
				this.levelSelectionAD.SetActive(true);
			}
			else if (PlayerPrefs.GetInt("GOLD") >= this.truck5Price)
			{
				PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") - this.truck5Price);
				PlayerPrefs.SetInt("TRUCK5", 1);
				MainMenu.selectedVehicle = 5;
				this.unlockLabel.text = "SELECT";
			}
			else
			{
				this.errorLabel.enabled = true;
			}
			break;
		}
	}

	public void ShowLeaderboardPanel()
	{
		this.leaderboardPanel.GetComponent<TweenPosition>().PlayForward();
	}

	public void HideLeaderBoardPanel()
	{
		this.leaderboardPanel.GetComponent<TweenPosition>().PlayReverse();
	}

	/// <summary>
	/// Confirms the quit dialog by asking the application to close.
	/// </summary>
	public void QuitGameYesButton()
	{
		Debug.Log("QUIT");
		Application.Quit();
	}

	/// <summary>
	/// Cancels the quit dialog and restores the main-menu ad object.
	/// </summary>
	public void QuitGameNoButton()
	{
		this.quitGameAD.SetActive(false);
		this.mainMenuAD.SetActive(true);
		this.vehicleSelectionAD.SetActive(false);
		this.levelSelectionAD.SetActive(false);
		this.quitgamePanel.GetComponent<TweenAlpha>().PlayReverse();
	}

	/// <summary>
	/// Starts the level chosen by the SelectLevel handlers. LoadingScreen.leveltoload holds the
	/// level number plus one.
	/// </summary>
	public void StartLevelButton()
	{
		Debug.Log(LoadingScreen.leveltoload);
		// Level n, stored as n + 1, is allowed when its LEVELn key is 1. Level 1, stored as 2, is
		// always allowed. For example, a stored value of 5 means level 4 and needs LEVEL4. A
		// locked choice, or any value outside 2 to 11, does nothing.
		switch (LoadingScreen.leveltoload)
		{
		case 2:
			// Every allowed case loads the same scene index 1. The level itself is carried by the
			// static leveltoload field rather than by the scene index.
			Application.LoadLevel(1);
			break;
		case 3:
			if (PlayerPrefs.GetInt("LEVEL2") == 1)
			{
				Application.LoadLevel(1);
			}
			break;
		case 4:
			if (PlayerPrefs.GetInt("LEVEL3") == 1)
			{
				Application.LoadLevel(1);
			}
			break;
		case 5:
			if (PlayerPrefs.GetInt("LEVEL4") == 1)
			{
				Application.LoadLevel(1);
			}
			break;
		case 6:
			if (PlayerPrefs.GetInt("LEVEL5") == 1)
			{
				Application.LoadLevel(1);
			}
			break;
		case 7:
			if (PlayerPrefs.GetInt("LEVEL6") == 1)
			{
				Application.LoadLevel(1);
			}
			break;
		case 8:
			if (PlayerPrefs.GetInt("LEVEL7") == 1)
			{
				Application.LoadLevel(1);
			}
			break;
		case 9:
			if (PlayerPrefs.GetInt("LEVEL8") == 1)
			{
				Application.LoadLevel(1);
			}
			break;
		case 10:
			if (PlayerPrefs.GetInt("LEVEL9") == 1)
			{
				Application.LoadLevel(1);
			}
			break;
		case 11:
			if (PlayerPrefs.GetInt("LEVEL10") == 1)
			{
				Application.LoadLevel(1);
			}
			break;
		}
	}

	/// <summary>
	/// The ten SelectLevel handlers differ only in their texts and in the stored value, which is
	/// always the level number plus one. None of them checks the lock; StartLevelButton does that.
	/// </summary>
	public void SelectLevel1()
	{
		this.levelNumber.text = "LEVEL 1 :";
		this.levelinformationLabel.text = "Pick the Officers from the main base and drop them to their desired destination ...\n * Recomended Level Vehicle : Military Jeep \n * Officers to drop : 3.";
		// Restarts the typewriter animation so the new description is typed out from its first
		// character.
		this.levelinformationLabel.GetComponent<TypewriterEffect>().ResetToBeginning();
		LoadingScreen.leveltoload = 2;
	}

	public void SelectLevel2()
	{
		this.levelNumber.text = "LEVEL 2 :";
		this.levelinformationLabel.text = "Pick the Officers from the main base and drop them to their desired destination ...\n * Recomended Level Vehicle : Military Jeep \n * Officers to drop : 3.";
		this.levelinformationLabel.GetComponent<TypewriterEffect>().ResetToBeginning();
		LoadingScreen.leveltoload = 3;
	}

	public void SelectLevel3()
	{
		this.levelNumber.text = "LEVEL 3 :";
		this.levelinformationLabel.text = "Pick the Soldiers from the main base and drop them to their desired destination ...\n * Recomended Level Vehicle : Military Ford Truck \n * Soldiers to drop : 5.";
		this.levelinformationLabel.GetComponent<TypewriterEffect>().ResetToBeginning();
		LoadingScreen.leveltoload = 4;
	}

	public void SelectLevel4()
	{
		this.levelNumber.text = "LEVEL 4 :";
		this.levelinformationLabel.text = "Pick the Soldiers from the main base and drop them to their desired destination ...\n * Recomended Level Vehicle : Military Ford Truck \n * Soldiers to drop : 5.";
		this.levelinformationLabel.GetComponent<TypewriterEffect>().ResetToBeginning();
		LoadingScreen.leveltoload = 5;
	}

	public void SelectLevel5()
	{
		this.levelNumber.text = "LEVEL 5 :";
		this.levelinformationLabel.text = "Pick the Soldiers from the main base and drop them to their desired destination ...\n * Recomended Level Vehicle : Military Mazda Truck \n * Soldiers to drop : 8.";
		this.levelinformationLabel.GetComponent<TypewriterEffect>().ResetToBeginning();
		LoadingScreen.leveltoload = 6;
	}

	public void SelectLevel6()
	{
		this.levelNumber.text = "LEVEL 6 :";
		this.levelinformationLabel.text = "Pick the Soldiers from the main base and drop them to their desired destination ...\n * Recomended Level Vehicle : Military Mazda Truck \n * Soldiers to drop : 8.";
		this.levelinformationLabel.GetComponent<TypewriterEffect>().ResetToBeginning();
		LoadingScreen.leveltoload = 7;
	}

	public void SelectLevel7()
	{
		this.levelNumber.text = "LEVEL 7 :";
		this.levelinformationLabel.text = "Pick the Soldiers from the main base and drop them to their desired destination ...\n * Recomended Level Vehicle : Military Wolkswagon Truck \n * Soldiers to drop : 12.";
		this.levelinformationLabel.GetComponent<TypewriterEffect>().ResetToBeginning();
		LoadingScreen.leveltoload = 8;
	}

	public void SelectLevel8()
	{
		this.levelNumber.text = "LEVEL 8 :";
		this.levelinformationLabel.text = "Pick the Soldiers from the main base and drop them to their desired destination ...\n * Recomended Level Vehicle : Military Euro Truck \n * Soldiers to drop : 12.";
		this.levelinformationLabel.GetComponent<TypewriterEffect>().ResetToBeginning();
		LoadingScreen.leveltoload = 9;
	}

	public void SelectLevel9()
	{
		this.levelNumber.text = "LEVEL 9 :";
		this.levelinformationLabel.text = "Pick the Soldiers from the main base and drop them to their desired destination ...\n * Recomended Level Vehicle : Military Long Truck \n * Soldiers to drop : 15.";
		this.levelinformationLabel.GetComponent<TypewriterEffect>().ResetToBeginning();
		LoadingScreen.leveltoload = 10;
	}

	public void SelectLevel10()
	{
		this.levelNumber.text = "LEVEL 10 :";
		this.levelinformationLabel.text = "Pick the Soldiers from the main base and drop them to their desired destination ...\n * Recomended Level Vehicle : Military Long Truck \n * Soldiers to drop : 15.";
		this.levelinformationLabel.GetComponent<TypewriterEffect>().ResetToBeginning();
		LoadingScreen.leveltoload = 11;
	}

	/// <summary>
	/// Each daily-bonus handler adds its gold, closes the panel and advances BONUSDAY to the next
	/// day. The amounts across the six days are 10, 20, 30, 50, 80 and 100.
	/// </summary>
	public void DailyBonus1()
	{
		PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") + 10);
		this.dailyBonusPanel.GetComponent<TweenPosition>().PlayReverse();
		PlayerPrefs.SetInt("BONUSDAY", 2);
	}

	public void DailyBonus2()
	{
		PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") + 20);
		this.dailyBonusPanel.GetComponent<TweenPosition>().PlayReverse();
		PlayerPrefs.SetInt("BONUSDAY", 3);
	}

	public void DailyBonus3()
	{
		PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") + 30);
		this.dailyBonusPanel.GetComponent<TweenPosition>().PlayReverse();
		PlayerPrefs.SetInt("BONUSDAY", 4);
	}

	public void DailyBonus4()
	{
		PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") + 50);
		this.dailyBonusPanel.GetComponent<TweenPosition>().PlayReverse();
		PlayerPrefs.SetInt("BONUSDAY", 5);
	}

	public void DailyBonus5()
	{
		PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") + 80);
		this.dailyBonusPanel.GetComponent<TweenPosition>().PlayReverse();
		PlayerPrefs.SetInt("BONUSDAY", 6);
	}

	public void DailyBonus6()
	{
		PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") + 100);
		this.dailyBonusPanel.GetComponent<TweenPosition>().PlayReverse();
		// Sets BONUSDAY to 7, which dayCheck treats the same as day 1, so the streak starts over
		// after the sixth reward.
		PlayerPrefs.SetInt("BONUSDAY", 7);
	}

	/// <summary>
	/// Opens the daily-bonus panel when at least one whole day has passed since the stored
	/// PlayDate. Only the matching day's button is made pressable. Because Update calls this every
	/// frame, it relies on rewriting PlayDate whenever it fires, so that it fires once rather than
	/// each frame.
	/// </summary>
	public void dayCheck()
	{
		if (PlayerPrefs.HasKey("PlayDate"))
		{
			// PlayDate is always written and read with the invariant culture, so the stored text
			// parses the same way regardless of the device's locale.
			DateTime time = Convert.ToDateTime(PlayerPrefs.GetString("PlayDate"), CultureInfo.InvariantCulture);
			DateTime now = DateTime.Now;
			TimeSpan timeSpan = now.Subtract(time);
			// TimeSpan.Days counts whole days and drops the remainder. A gap of 30 hours gives 1
			// and keeps the streak going; 49 hours gives 2 and resets it; 23 hours gives 0 and
			// does nothing, leaving PlayDate unchanged.
			if (timeSpan.Days == 1)
			{
				this.dailyBonusPanel.GetComponent<TweenPosition>().PlayForward();
				switch (PlayerPrefs.GetInt("BONUSDAY"))
				{
				// BONUSDAY values 0, 1 and 7 all start the cycle at day 1. Values 2 to 6 pick the
				// matching day. Any other value opens the panel without enabling or disabling any
				// day.
				case 0:
				case 7:
				case 1:
					this.day1.GetComponent<TweenRotation>().PlayForward();
					// Disabling the other days' box colliders stops them receiving clicks, so only
					// the highlighted day's reward can be claimed.
					this.day2.GetComponent<BoxCollider>().enabled = false;
					this.day3.GetComponent<BoxCollider>().enabled = false;
					this.day4.GetComponent<BoxCollider>().enabled = false;
					this.day5.GetComponent<BoxCollider>().enabled = false;
					this.day6.GetComponent<BoxCollider>().enabled = false;
					break;
				case 2:
					this.day1.GetComponent<BoxCollider>().enabled = false;
					this.day2.GetComponent<TweenRotation>().PlayForward();
					this.day3.GetComponent<BoxCollider>().enabled = false;
					this.day4.GetComponent<BoxCollider>().enabled = false;
					this.day5.GetComponent<BoxCollider>().enabled = false;
					this.day6.GetComponent<BoxCollider>().enabled = false;
					break;
				case 3:
					this.day1.GetComponent<BoxCollider>().enabled = false;
					this.day2.GetComponent<BoxCollider>().enabled = false;
					this.day3.GetComponent<TweenRotation>().PlayForward();
					this.day4.GetComponent<BoxCollider>().enabled = false;
					this.day5.GetComponent<BoxCollider>().enabled = false;
					this.day6.GetComponent<BoxCollider>().enabled = false;
					break;
				case 4:
					this.day1.GetComponent<BoxCollider>().enabled = false;
					this.day2.GetComponent<BoxCollider>().enabled = false;
					this.day3.GetComponent<BoxCollider>().enabled = false;
					this.day4.GetComponent<TweenRotation>().PlayForward();
					this.day5.GetComponent<BoxCollider>().enabled = false;
					this.day6.GetComponent<BoxCollider>().enabled = false;
					break;
				case 5:
					this.day1.GetComponent<BoxCollider>().enabled = false;
					this.day2.GetComponent<BoxCollider>().enabled = false;
					this.day3.GetComponent<BoxCollider>().enabled = false;
					this.day4.GetComponent<BoxCollider>().enabled = false;
					this.day5.GetComponent<TweenRotation>().PlayForward();
					this.day6.GetComponent<BoxCollider>().enabled = false;
					break;
				case 6:
					this.day1.GetComponent<BoxCollider>().enabled = false;
					this.day2.GetComponent<BoxCollider>().enabled = false;
					this.day3.GetComponent<BoxCollider>().enabled = false;
					this.day4.GetComponent<BoxCollider>().enabled = false;
					this.day5.GetComponent<BoxCollider>().enabled = false;
					this.day6.GetComponent<TweenRotation>().PlayForward();
					break;
				}
				// Stores the current time so this branch does not fire again until another whole
				// day has passed.
				PlayerPrefs.SetString("PlayDate", Convert.ToString(now, CultureInfo.InvariantCulture));
			}
			else if (timeSpan.Days > 1)
			{
				// The streak was broken by a gap of two or more days, so only day 1 is offered,
				// whatever BONUSDAY holds. BONUSDAY itself is not reset here; claiming the day 1
				// reward sets it to 2.
				this.dailyBonusPanel.GetComponent<TweenPosition>().PlayForward();
				this.day1.GetComponent<TweenRotation>().PlayForward();
				this.day2.GetComponent<BoxCollider>().enabled = false;
				this.day3.GetComponent<BoxCollider>().enabled = false;
				this.day4.GetComponent<BoxCollider>().enabled = false;
				this.day5.GetComponent<BoxCollider>().enabled = false;
				this.day6.GetComponent<BoxCollider>().enabled = false;
				PlayerPrefs.SetString("PlayDate", Convert.ToString(now, CultureInfo.InvariantCulture));
			}
		}
		else
		{
			// First run with no stored date: records now, and no bonus is offered until at least a
			// day later.
			PlayerPrefs.SetString("PlayDate", Convert.ToString(DateTime.Now, CultureInfo.InvariantCulture));
		}
	}

	/// <summary>
	/// Maps stored progress onto the LeaderboardManager achievement flags. The flags are only ever
	/// set to true here, never cleared, so each stays on once its condition has held.
	/// </summary>
	public void CheckAchievements()
	{
		if (PlayerPrefs.GetInt("TRUCK1") == 1)
		{
			LeaderboardManager.ach1 = true;
		}
		if (PlayerPrefs.GetInt("TRUCK2") == 1)
		{
			LeaderboardManager.ach2 = true;
		}
		if (PlayerPrefs.GetInt("TRUCK3") == 1)
		{
			LeaderboardManager.ach3 = true;
		}
		if (PlayerPrefs.GetInt("TRUCK4") == 1)
		{
			LeaderboardManager.ach4 = true;
		}
		if (PlayerPrefs.GetInt("TRUCK5") == 1)
		{
			LeaderboardManager.ach5 = true;
		}
		// ach6 needs all five trucks unlocked at the same time.
		if (PlayerPrefs.GetInt("TRUCK1") == 1 && PlayerPrefs.GetInt("TRUCK2") == 1 && PlayerPrefs.GetInt("TRUCK3") == 1 && PlayerPrefs.GetInt("TRUCK4") == 1 && PlayerPrefs.GetInt("TRUCK5") == 1)
		{
			LeaderboardManager.ach6 = true;
		}
		// The level achievements cover only LEVEL2 to LEVEL5, LEVEL8 and LEVEL10, not every level.
		if (PlayerPrefs.GetInt("LEVEL2") == 1)
		{
			LeaderboardManager.ach7 = true;
		}
		if (PlayerPrefs.GetInt("LEVEL3") == 1)
		{
			LeaderboardManager.ach8 = true;
		}
		if (PlayerPrefs.GetInt("LEVEL4") == 1)
		{
			LeaderboardManager.ach9 = true;
		}
		if (PlayerPrefs.GetInt("LEVEL5") == 1)
		{
			LeaderboardManager.ach10 = true;
		}
		if (PlayerPrefs.GetInt("LEVEL8") == 1)
		{
			LeaderboardManager.ach11 = true;
		}
		if (PlayerPrefs.GetInt("LEVEL10") == 1)
		{
			LeaderboardManager.ach12 = true;
		}
		// The thresholds are cumulative: 800 points, for example, sets ach13 through ach16
		// together. Converting points to gold can lower the balance, but any flags already set
		// stay true.
		if (PlayerPrefs.GetInt("POINTS") >= 100)
		{
			LeaderboardManager.ach13 = true;
		}
		if (PlayerPrefs.GetInt("POINTS") >= 300)
		{
			LeaderboardManager.ach14 = true;
		}
		if (PlayerPrefs.GetInt("POINTS") >= 500)
		{
			LeaderboardManager.ach15 = true;
		}
		if (PlayerPrefs.GetInt("POINTS") >= 800)
		{
			LeaderboardManager.ach16 = true;
		}
		if (PlayerPrefs.GetInt("POINTS") >= 1000)
		{
			LeaderboardManager.ach17 = true;
		}
		// The same 100, 300, 500, 800 and 1000 thresholds apply to the current gold balance, which
		// buying trucks can lower again.
		if (PlayerPrefs.GetInt("GOLD") >= 100)
		{
			LeaderboardManager.ach18 = true;
		}
		if (PlayerPrefs.GetInt("GOLD") >= 300)
		{
			LeaderboardManager.ach19 = true;
		}
		if (PlayerPrefs.GetInt("GOLD") >= 500)
		{
			LeaderboardManager.ach20 = true;
		}
		if (PlayerPrefs.GetInt("GOLD") >= 800)
		{
			LeaderboardManager.ach21 = true;
		}
		if (PlayerPrefs.GetInt("GOLD") >= 1000)
		{
			LeaderboardManager.ach22 = true;
		}
		if (PlayerPrefs.GetInt("GOLDPACKAGE1") == 1)
		{
			LeaderboardManager.ach23 = true;
		}
		if (PlayerPrefs.GetInt("GOLDPACKAGE2") == 1)
		{
			LeaderboardManager.ach24 = true;
		}
		if (PlayerPrefs.GetInt("GOLDPACKAGE3") == 1)
		{
			LeaderboardManager.ach25 = true;
		}
		if (PlayerPrefs.GetInt("GOLDPACKAGE4") == 1)
		{
			LeaderboardManager.ach26 = true;
		}
		// Besides its achievement, the special-offer key hides the unlock-full-game sprite.
		// Because this runs every frame, the sprite stays hidden while the key is 1.
		if (PlayerPrefs.GetInt("SPECIALOFFER") == 1)
		{
			LeaderboardManager.ach27 = true;
			this.unlockFullGame.enabled = false;
		}
	}

	/// <summary>
	/// The four ad objects are toggled as a group. Every handler except Start turns exactly one of
	/// them on and the other three off, to match the screen being shown.
	/// </summary>
	public GameObject mainMenuAD;

	public GameObject levelSelectionAD;

	public GameObject vehicleSelectionAD;

	public GameObject quitGameAD;

	/// <summary>
	/// These panels are shown and hidden with TweenAlpha. An alpha of exactly 1 is used elsewhere
	/// as the test for which screen is currently active.
	/// </summary>
	public UIPanel mainMenuPanel;

	public UIPanel topBarPanel;

	public UIPanel levelSelectionPane;

	public UIPanel vehicleSelectionPanel;

	public UIPanel quitgamePanel;

	/// <summary>
	/// These sprites act as sliding panels: TweenPosition PlayForward brings one in and PlayReverse
	/// sends it back.
	/// </summary>
	public UISprite leaderboardPanel;

	public UISprite settingsPanel;

	public UISprite convertPanel;

	public UISprite storePanel;

	public UISprite startLevelButton;

	public UISprite nextVehicleButtonSprite;

	public UISprite previousVehicleButtonSprite;

	public UISprite dailyBonusPanel;

	public UISprite claimRewardPanel;

	/// <summary>
	/// The six daily-bonus day buttons. Each needs a TweenRotation to highlight it and a
	/// BoxCollider that dayCheck can disable.
	/// </summary>
	public UISprite day1;

	public UISprite day2;

	public UISprite day3;

	public UISprite day4;

	public UISprite day5;

	public UISprite day6;

	public UILabel topBarHeading;

	public UILabel goldlabel;

	public UILabel pointsLabel;

	/// <summary>
	/// Not-enough-gold message. Enabling it starts the auto-hide countdown in Update.
	/// </summary>
	public UILabel errorLabel;

	/// <summary>
	/// Its text, SELECT or UNLOCK, is read back by UnlockButton to decide between confirming and
	/// buying.
	/// </summary>
	public UILabel unlockLabel;

	public UILabel unlockPrice;

	public UILabel vehicleName;

	public UILabel vehicleDescription;

	public UILabel requiredLevelDescription;

	public UILabel levelinformationLabel;

	public UILabel levelNumber;

	public UILabel errorlabelconvert;

	public UILabel goldconvert;

	public UILabel pointsconvert;

	/// <summary>
	/// Text field for the number of points to convert, parsed by ConvertPointsButton.
	/// </summary>
	public UIInput inputpoints;

	/// <summary>
	/// Volume sliders, read every frame into the static volume fields and the audio outputs.
	/// </summary>
	public UISlider music;

	public UISlider sound;

	public UISlider master;

	public AudioSource gameMusic;

	/// <summary>
	/// Lock overlays for levels 2 to 10, hidden by Update once the matching LEVELn key is 1.
	/// </summary>
	public UISprite lock2;

	public UISprite lock3;

	public UISprite lock4;

	public UISprite lock5;

	public UISprite lock6;

	public UISprite lock7;

	public UISprite lock8;

	public UISprite lock9;

	public UISprite lock10;

	/// <summary>
	/// Preview models. Update keeps exactly one active, chosen by vehiclecounter.
	/// </summary>
	public GameObject jeep;

	public GameObject truck1;

	public GameObject truck2;

	public GameObject truck3;

	public GameObject truck4;

	public GameObject truck5;

	public UISprite unlockFullGame;

	/// <summary>
	/// Gold costs for trucks 1 to 5, set on the component. They are used both for the price text
	/// and for the purchase check.
	/// </summary>
	public int truck1Price;

	public int truck2Price;

	public int truck3Price;

	public int truck4Price;

	public int truck5Price;

	private int score;

	private int gold;

	/// <summary>
	/// Countdown in seconds for hiding errorLabel. It starts at 2 and is reset to 2 each time the
	/// label hides.
	/// </summary>
	private float errorTimer = 2f;

	private float errorTimer2 = 2f;

	/// <summary>
	/// Index of the previewed vehicle, kept between 0 and 5 by NextButton and PreviousButton.
	/// </summary>
	private int vehiclecounter;

	/// <summary>
	/// Static copies of the slider values, so they can be read after the menu scene is unloaded.
	/// </summary>
	public static float musicVolume;

	public static float masterVolume;

	public static float soundVolume;

	/// <summary>
	/// Vehicle confirmed or bought in UnlockButton, from 0 for the jeep to 5 for the last truck.
	/// Start resets it to 0.
	/// </summary>
	public static int selectedVehicle;

	/// <summary>
	/// Together these two flags encode the control scheme: tilt, steering wheel, or both false for
	/// buttons. The Select handlers never set both to true.
	/// </summary>
	public static bool useAccelerometerForSteer;

	public static bool steeringWheelControl;
}
