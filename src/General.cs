/*
 * Runs a single level: Start resets the static counters, reads saved points and activates the
 * vehicle chosen in MainMenu. Each frame, Update counts the level timer down, refreshes the
 * labels, swaps GUI, audio and ad objects depending on whether time is frozen, and checks for a
 * win or a loss. Other scripts feed it through the static instance and the static counters.
 * Pausing, quitting and ending a level all set Time.timeScale to 0 and cross-fade panels with
 * TweenAlpha, and the button methods reverse or leave those states. Progress is kept in
 * PlayerPrefs.
 */
using UnityEngine;

public class General : MonoBehaviour {

	/// <summary>
	/// Set in Start so other scripts can reach the running level; it refers to the last General
	/// whose Start ran.
	/// </summary>
	public static General instance;

	
	//all ad ui panels ----------------------------------
	public GameObject mainAD;
	public GameObject panelsAD;


	//all Panels-----------------------------------
	public UIPanel mainPanel;
	public UIPanel gameOverPanel;
	public UIPanel levelCompletedPanel;
	public UIPanel quitGamePanel;
	public UIPanel pauseGamePanel;

	//all labels ---------------------------------
	public UILabel soldiersonboardlabel;
	public UILabel levelTime;
	public UILabel levelpointsLabel;
	public UILabel timeBonusLabel;
	public UILabel totalPointsLabel;


	//notificationpanel-----------------------------
	public UISprite notificationPanel;

	//all vehicles ---------------------------------
	public GameObject jeep;
	public GameObject truck_1;
	public GameObject truck_2;
	public GameObject truck_3;
	public GameObject truck_4;
	public GameObject truck_5;

	public GameObject selectedCar;
	public GameObject otherGUI;
	public GameObject sildersobject;
	
	
	/// <summary>
	/// Static, so these survive scene loads, which is why Start zeroes them; passengercounters is
	/// compared with levelSoldiers to detect completion, and passengersonboard only feeds the
	/// on-board label.
	/// </summary>
	public static int passengersonboard;
	public static int passengercounters;
	public int levelSoldiers;
    public static int levelPoints;

	private bool steeringCheck;  //for steering Checking
	/// <summary>
	/// Index of the next free seat in the selected vehicle's soldiersOnboard array, which is also
	/// the number of soldier figures shown.
	/// </summary>
	private int seatedSoldiers;
	private int points;
	public bool gameover;
	private bool pausegame;
	private bool levelcompleted;
	private float levelcompletiontimer=2f;
	/// <summary>
	/// Shared by level completion and game over, so whichever shows its ad first blocks the other's
	/// ad; it is set only when an ad is actually shown.
	/// </summary>
	private bool once;

	//level timer ---------------------------------
	public float levelTimer;
	
	//store variable-------------------------------
	int temp_points;
	int temp_gold;
	bool temp_once;

	bool camerabool;



	public string vunglePlacementID;
	
	// Use this for initialization
	void Start () {

		instance = this;
		// Restores time because a pause or end panel in the previous scene may have left it at 0.
		Time.timeScale = 1;

		if(MainMenu.steeringWheelControl)
		{
			steeringCheck = true;
		}
		else
		{
			steeringCheck = false;
		}

		mainAD.SetActive (true);
		panelsAD.SetActive (false);

		passengercounters = 0;
		passengersonboard = 0;
		levelPoints=0;
		// Saved points are read only here; level completion adds this value to the level total
		// when it saves.
		points = PlayerPrefs.GetInt ("POINTS");

		gameover = false;

		// Only cases 0 to 5 are handled: case 0 leaves the trucks as they are, the others hide the
		// jeep, and any other value activates nothing and keeps selectedCar as it was.
		switch(MainMenu.selectedVehicle)
		{
		case 0:
			jeep.SetActive(true);
			selectedCar = jeep;
			break;
		case 1:
			jeep.SetActive(false);
			truck_1.SetActive(true);
			selectedCar = truck_1;
			break;
		case 2:
			jeep.SetActive(false);
			truck_2.SetActive(true);
			selectedCar = truck_2;
			break;
		case 3:
			jeep.SetActive(false);
			truck_3.SetActive(true);
			selectedCar = truck_3;
			break;
		case 4:
			jeep.SetActive(false);
			truck_4.SetActive(true);
			selectedCar = truck_4;
			break;
		case 5:
			jeep.SetActive(false);
			truck_5.SetActive(true);
			selectedCar = truck_5;
			break;
		}
	}


	//on expected trigger increment the soldiers onboard---------------------------------------------------
	public void PassengersIncrement(){
	
	
		// Shows the figure at the current seat, then advances; callers must keep seatedSoldiers
		// below the array length, so with 4 seats a fifth call throws.
		selectedCar.GetComponent<SoldiersOnboard> ().soldiersOnboard [seatedSoldiers].SetActive (true);
		seatedSoldiers++;
	}
	public void PassengersDecrement(){

		// Steps back first so the last shown figure is the one hidden; calling this with no seated
		// soldiers uses index -1 and throws.
		seatedSoldiers--;
		selectedCar.GetComponent<SoldiersOnboard> ().soldiersOnboard [seatedSoldiers].SetActive (false);
	}



	// Update is called once per frame
	void Update () {

		//check notification panel on every frame
		CheckForNotification ();
		// Counting stops once the timer goes negative, and also while timeScale is 0 because
		// deltaTime is then 0; any value at or below 0 sets gameover.
		if (levelTimer >= 0)
		{
			levelTimer-= Time.deltaTime;
		}
		if (levelTimer <= 0)
		{
			gameover = true;
		}


		// F0 rounds, so 12.6 seconds displays as 13.
		levelTime.text = "TIME LEFT : "+ levelTimer.ToString("F0");
		soldiersonboardlabel.text = passengersonboard.ToString ();



		//when time is 0 enable ad-------------------------------
		if (Time.timeScale == 0) {
			
			otherGUI.SetActive (false);

			AudioListener.volume = 0;

			mainAD.SetActive (false);
			panelsAD.SetActive (true);
		} else {
			
			otherGUI.SetActive (true);
			AudioListener.volume = 1;

			mainAD.SetActive (true);
			panelsAD.SetActive (false);
		}
			
		
	// Escape freezes time and fades in the quit panel; QuitGameNo reverses both.
	if (Input.GetKeyDown(KeyCode.Escape))
		{
			Time.timeScale = 0;
			quitGamePanel.GetComponent<TweenAlpha> ().PlayForward ();
			mainPanel.GetComponent<TweenAlpha> ().PlayReverse ();

		}

		// Once set, levelcompleted is never cleared within the scene.
		if (passengercounters == levelSoldiers) {
			levelcompleted =  true;

		}

		// A static set elsewhere; nothing in this class resets it.
		if(BusCollider.gameover)
		{
			gameover = true;
		}

		if (gameover) {
			ShowGameOver ();
		}

		if (levelcompleted) {
			// A 2-second delay between the last soldier arriving and the completion panel, counted
			// in scaled time.
			if (levelcompletiontimer >= 0)
			{
				levelcompletiontimer-= Time.deltaTime;
			}
			if (levelcompletiontimer <= 0)
			{
				Time.timeScale = 0;
				levelCompletedPanel.GetComponent<TweenAlpha> ().PlayForward ();
				mainPanel.GetComponent<TweenAlpha> ().PlayReverse ();



				// When SPECIALOFFER is 1, once stays false and this block reruns every frame,
				// writing the same sum each time because points was read in Start.
				if (!once) {
					
					//level completion points
					levelpointsLabel.text  = levelPoints.ToString ();
               	 	timeBonusLabel.text    = Mathf.RoundToInt(levelTimer).ToString ();
                	// Example: levelPoints 40 with 12.6 seconds left gives a bonus of 13 and a
                	// total of 53; with 200 saved points, POINTS becomes 253.
                	int totalpoints        = (levelPoints + Mathf.RoundToInt(levelTimer));
                	totalPointsLabel.text  = totalpoints.ToString ();
                	PlayerPrefs.SetInt ("POINTS", (totalpoints+points));

					// level completion ads
					if(PlayerPrefs.GetInt("SPECIALOFFER") != 1)
					{
						
						LanteVexADS.LevelCompletedAD ();

						once = true;
                	}
                	
            	}


			//unlocking the levels-------------------------------------------------------
			if (Application.loadedLevelName == "Level 1") 
			{
				PlayerPrefs.SetInt ("LEVEL2",1);
			}
			if (Application.loadedLevelName == "Level 2") 
			{
				PlayerPrefs.SetInt ("LEVEL3",1);
			}
			if (Application.loadedLevelName == "Level 3") 
			{
				PlayerPrefs.SetInt ("LEVEL4",1);
			}
			if (Application.loadedLevelName == "Level 4") 
			{
				PlayerPrefs.SetInt ("LEVEL5",1);
			}
			if (Application.loadedLevelName == "Level 5") 
			{
				PlayerPrefs.SetInt ("LEVEL6",1);
			}
			if (Application.loadedLevelName == "Level 6") 
			{
				PlayerPrefs.SetInt ("LEVEL7",1);
			}
			if (Application.loadedLevelName == "Level 7") 
			{
				PlayerPrefs.SetInt ("LEVEL8",1);
			}
			if (Application.loadedLevelName == "Level 8") 
			{
				PlayerPrefs.SetInt ("LEVEL9",1);
			}
			if (Application.loadedLevelName == "Level 9") 
			{
				PlayerPrefs.SetInt ("LEVEL10",1);
			}
		}

		}

	}


	//game over: the level-failed ad once, then the game-over panel ------------------
	public void ShowGameOver()
	{
		// Called every frame while gameover is true, so once guards the ad while timeScale and the
		// tweens are reapplied each time.
		if(PlayerPrefs.GetInt("SPECIALOFFER") != 1 && !once)
		{
			LanteVexADS.LevelFailedAD ();
			once = true;
		}

		Time.timeScale = 0;
		gameOverPanel.GetComponent<TweenAlpha> ().PlayForward ();
		mainPanel.GetComponent<TweenAlpha> ().PlayReverse ();
	}


	//camerabutton ------------------
	public void CameraButton()
	{
		// camerabool starts false, so the first press shows the slider object and the next hides
		// it.
		camerabool = !camerabool;
		if(camerabool)
		{

			sildersobject.SetActive(true);
		}
		else
		{
			sildersobject.SetActive (false);

		}
		
	}

	//notification -------------------------------------

	public void RemoveNotification()
	{
		notificationPanel.GetComponent<TweenPosition> ().PlayReverse ();
	}


	//restart level button------------------------------------
	public void RestartButton()
	{
		// Reloading runs Start again, which resets the statics and timeScale.
		Application.LoadLevel (Application.loadedLevel);
	}

	//mainmenu level button------------------------------------
	public void MainMenuButton()
	{
		// LoadingScreen reads this static when it later loads its target; scene 1 is the one
		// loaded here.
		LoadingScreen.leveltoload = 0;
		Application.LoadLevel (1);

	}

	//pause level button------------------------------------
	public void PauseGameButton()
	{
		// Set to 0 here and restored to 150 in ResumeGameButton; the selected vehicle must carry
		// RCCCarControllerV2.
		selectedCar. GetComponent<RCCCarControllerV2>().steeringWheelGuiScale = 0;

		if (PlayerPrefs.GetInt ("SPECIALOFFER") != 1) {
						
						LanteVexADS.PauseGameAD ();

		}
		// Update reacts to timeScale 0, not to pausegame.
		Time.timeScale = 0;
		pausegame = true;
		
		
		pauseGamePanel.GetComponent<TweenAlpha> ().PlayForward ();
		mainPanel.GetComponent<TweenAlpha> ().PlayReverse ();
		
	}

	//resume level button------------------------------------

	public void ResumeGameButton()
	{
		selectedCar. GetComponent<RCCCarControllerV2>().steeringWheelGuiScale = 150;

		pausegame = false;
		pauseGamePanel.GetComponent<TweenAlpha> ().PlayReverse ();
		mainPanel.GetComponent<TweenAlpha> ().PlayForward ();
		Time.timeScale = 1;
	}

	//next level button------------------------------------
	public void NextLevelButton()
	{
		// Build index plus one, so the build order decides which level comes next.
		Application.LoadLevel (Application.loadedLevel + 1);
	}

	//quit Button yes&&no------------------------------------
	public void QuitGameYes()
	{
		Application.Quit ();
	}
	public void QuitGameNo()
	{
		Time.timeScale = 1;
		
		quitGamePanel.GetComponent<TweenAlpha> ().PlayReverse ();
		mainPanel.GetComponent<TweenAlpha> ().PlayForward ();
		
	}

	//check for notification-------------------------------------
	public void CheckForNotification()
	{
		// Reads saved gold and points every frame and counts 5 points as 1 gold using integer
		// division; for example, 60 gold and 234 points give 60 + 46 = 106, which passes the
		// TRUCK1 check if that truck isn't owned.
		temp_gold = PlayerPrefs.GetInt ("GOLD");
		temp_points = PlayerPrefs.GetInt ("POINTS");
		temp_points = temp_points / 5;
		temp_gold = temp_gold + temp_points;

		// Thresholds are 100, 200, 500, 750 and 1000 for trucks 1 to 5; temp_once lets only the
		// first match slide the panel in, once per scene load, even after RemoveNotification
		// slides it out.
		if (PlayerPrefs.GetInt ("TRUCK1") != 1 && temp_gold >= 100 && !temp_once) {
						notificationPanel.GetComponent<TweenPosition> ().PlayForward ();
			temp_once = true;
				} 
		if (PlayerPrefs.GetInt ("TRUCK2") != 1 && temp_gold >= 200 && !temp_once) {
			notificationPanel.GetComponent<TweenPosition> ().PlayForward ();
			temp_once = true;
		} 
		if (PlayerPrefs.GetInt ("TRUCK3") != 1 && temp_gold >= 500 && !temp_once) {
			notificationPanel.GetComponent<TweenPosition> ().PlayForward ();
			temp_once = true;
		} 
		if (PlayerPrefs.GetInt ("TRUCK4") != 1 && temp_gold >= 750 && !temp_once) {
			notificationPanel.GetComponent<TweenPosition> ().PlayForward ();
			temp_once = true;
		} 
		if (PlayerPrefs.GetInt ("TRUCK5") != 1 && temp_gold >= 1000 && !temp_once) {
			notificationPanel.GetComponent<TweenPosition> ().PlayForward ();
			temp_once = true;
		} 


	}


}
