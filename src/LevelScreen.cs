/*
 * Drives the level-select screen. Awake makes sure level 1 is unlocked and that a current level is
 * stored, which Start needs because it reopens that saved level. LevelSelect fills in the number
 * and description text for any level. For an unlocked level it also saves the choice, passes it to
 * StoreManager and shows the play button. UnlockLevels tints each glow image green or red by the
 * level's unlock flag.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Level N's unlock flag is stored as PlayerPrefs key "LEVEL"+N, where 1 means unlocked.
/// levelButton and glowImages are indexed from 0 for level 1.
/// </summary>
public class LevelScreen : MonoBehaviour {

	public Button[] levelButton;
	public Image[] glowImages;
	/// <summary>
	/// Taken from levelButton.Length in Start; the glow loop also indexes glowImages up to this
	/// count, so that array needs at least as many entries.
	/// </summary>
	private int _levelLength;
	public GameObject PlayButton;

	public Text levelNumberText;
	public Text levelDescriptionText;

	void Awake()
	{
		// Written on every Awake, so level 1 stays playable even on a first launch with no saved
		// data.
		PlayerPrefs.SetInt("LEVEL1",1);
		// On first run this defaults the saved level to 1; otherwise GetInt would return 0 and
		// LevelDescription would index -1.
		if(!PlayerPrefs.HasKey("current_levelNumber"))
		{
			PlayerPrefs.SetInt("current_levelNumber",1);
		}
	}

	// Use this for initialization
	void Start () {
		_levelLength = levelButton.Length;
		LevelSelect(PlayerPrefs.GetInt("current_levelNumber"));
		UnlockLevels();
	}

    void UnlockLevels()
    {
        for (int i = 1; i <= _levelLength; i++)
        {
            // Converts the 1-based level to the 0-based array slot, e.g. level 3 tints
            // glowImages[2].
            int j = i - 1;
            // A level whose key was never written reads as 0, so it shows red like any locked
            // level.
            if (PlayerPrefs.GetInt("LEVEL" + i).Equals(1))
            {
                glowImages[j].color = Color.green;
            }
            else
            {
                glowImages[j].color = Color.red;
            }
        }
    }

	/// <summary>
	/// The texts change for locked levels too, so a player can read a locked level's details. Only
	/// unlocked levels are saved and get the play button.
	/// </summary>
	public void LevelSelect(int levelNum)
	{
		levelDescriptionText.text =  LevelDescription(levelNum);
		levelNumberText.text = levelNum+string.Empty;
		if(PlayerPrefs.GetInt("LEVEL"+levelNum).Equals(1))
		{
			// Saving here makes Start reopen this level the next time the screen loads.
			PlayerPrefs.SetInt("current_levelNumber",levelNum);
			StoreManager.instance.current_levelNumber = levelNum;
			PlayButton.SetActive(true);
		}
		else
		{
			PlayButton.SetActive(false);
		}
	}

	string LevelDescription (int num)
	{
		// The table is rebuilt on every call; num must be 1 to 10 because num-1 indexes it, e.g.
		// level 10 reads entry 9.
		string[] levelDescriptions = new string[10];
		levelDescriptions [0] = "PICK THE OFFICERS FROM THE MAIN BASE AND DROP THEM TO THEIR DESIRED DESTINATION ...\n * RECOMENDED LEVEL VEHICLE : MILITARY JEEP \n * OFFICERS TO DROP : 3.";
		levelDescriptions [1] = "PICK THE OFFICERS FROM THE MAIN BASE AND DROP THEM TO THEIR DESIRED DESTINATION ...\n * RECOMENDED LEVEL VEHICLE : MILITARY JEEP \n * OFFICERS TO DROP : 3.";
		levelDescriptions [2] = "PICK THE SOLDIERS FROM THE MAIN BASE AND DROP THEM TO THEIR DESIRED DESTINATION ...\n * RECOMENDED LEVEL VEHICLE : MILITARY MAZDA TRUCK \n * SOLDIERS TO DROP : 5.";
		levelDescriptions [3] = "PICK THE SOLDIERS FROM THE MAIN BASE AND DROP THEM TO THEIR DESIRED DESTINATION ...\n * RECOMENDED LEVEL VEHICLE : MILITARY MAZDA TRUCK \n * SOLDIERS TO DROP : 5.";
		levelDescriptions [4] = "PICK THE SOLDIERS FROM THE MAIN BASE AND DROP THEM TO THEIR DESIRED DESTINATION ...\n * RECOMENDED LEVEL VEHICLE : MILITARY WOLKSWAGON TRUCK \n * SOLDIERS TO DROP : 8.";
		levelDescriptions [5] = "PICK THE SOLDIERS FROM THE MAIN BASE AND DROP THEM TO THEIR DESIRED DESTINATION ...\n * RECOMENDED LEVEL VEHICLE : MILITARY WOLKSWAGON TRUCK \n * SOLDIERS TO DROP : 8.";
		levelDescriptions [6] = "PICK THE SOLDIERS FROM THE MAIN BASE AND DROP THEM TO THEIR DESIRED DESTINATION ...\n * RECOMENDED LEVEL VEHICLE : MILITARY WOLKSWAGON TRUCK \n * SOLDIERS TO DROP : 12.";
		levelDescriptions [7] = "PICK THE SOLDIERS FROM THE MAIN BASE AND DROP THEM TO THEIR DESIRED DESTINATION ...\n * RECOMENDED LEVEL VEHICLE : MILITARY WOLKSWAGON TRUCK \n * SOLDIERS TO DROP : 12.";
		levelDescriptions [8] = "PICK THE SOLDIERS FROM THE MAIN BASE AND DROP THEM TO THEIR DESIRED DESTINATION ...\n * RECOMENDED LEVEL VEHICLE : MILITARY LONG TRUCK \n * SOLDIERS TO DROP : 15.";
		levelDescriptions [9] = "PICK THE SOLDIERS FROM THE MAIN BASE AND DROP THEM TO THEIR DESIRED DESTINATION ...\n * RECOMENDED LEVEL VEHICLE : MILITARY LONG TRUCK \n * SOLDIERS TO DROP : 15.";	
		return levelDescriptions[num-1];
	}

}
