/*
 * Runs a daily login reward panel. Every frame dayCheck compares the saved PlayDate with the
 * current time; once a new day has passed, it opens the panel and enables the button for the
 * current bonus day. Each DailyBonus method adds its gold to GOLD, advances BONUSDAY, closes the
 * panel and refreshes the menu's gold display. The bonuses rise 10, 20, 30, 50, 80, 100, and after
 * day six BONUSDAY 7 leads back to day one.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public class DailyReward : MonoBehaviour
{
    public GameObject claimRewardPanel;
    public Button day1, day2, day3, day4, day5, day6;
    private int score, gold;
    /// <summary>
    /// Cycles through 0 to 5 in both directions through NextButton and PreviousButton.
    /// </summary>
    private int vehiclecounter;

    void Start()
    {
        gold = PlayerPrefs.GetInt("GOLD");
        score = PlayerPrefs.GetInt("POINTS");
        CheckAchievements();
    }

    private void Update()
    {
        dayCheck();
    }


    public void ConvertPointsButton()
    {
    }

    public void ClaimFirstTimeReward()
    {
        // Sets GOLD to exactly 50, replacing any stored balance.
        PlayerPrefs.SetInt("GOLD", 50);
        PlayerPrefs.SetInt("FIRST", 1);
        RewardPanelStatus(false);
    }
    

    public void NextButton()
    {
       // Wraps after 5: 4 becomes 5, and 5 becomes 0.
       if(vehiclecounter < 5)
        {
            vehiclecounter++;
        }
        else
        {
            vehiclecounter = 0;
        }

    } 
    
    
    public void PreviousButton()
    {
       if(vehiclecounter == 0)
        {
            vehiclecounter = 5;
        }
        else
        {
            vehiclecounter--;
        }
    }

    public void ShowLeaderboardPanel()
    {
    }

    public void HideLeaderBoardPanel()
    {
    }

    private void ShowGolds()
    {
        MenuManager.instance.ShowMenuGold();
    }

    public void RewardPanelStatus(bool status)
    {
        claimRewardPanel.SetActive(status);
    }

    public void DailyBonus1()
    {
        PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") + 10);
        // Stores the next day's number so that dayCheck enables day2 on the next qualifying day.
        PlayerPrefs.SetInt("BONUSDAY", 2);
        RewardPanelStatus(false);
        ShowGolds();
    }

    public void DailyBonus2()
    {
        PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") + 20);
        PlayerPrefs.SetInt("BONUSDAY", 3);
        RewardPanelStatus(false);
        ShowGolds();
    }

    public void DailyBonus3()
    {
        PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") + 30);
        PlayerPrefs.SetInt("BONUSDAY", 4);
        RewardPanelStatus(false);
        ShowGolds();
    }

    public void DailyBonus4()
    {
        PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") + 50);
        PlayerPrefs.SetInt("BONUSDAY", 5);
        RewardPanelStatus(false);
        ShowGolds();
    }

    public void DailyBonus5()
    {
        PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") + 80);
        PlayerPrefs.SetInt("BONUSDAY", 6);
        RewardPanelStatus(false);
        ShowGolds();
    }

    public void DailyBonus6()
    {
        PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") + 100);
        PlayerPrefs.SetInt("BONUSDAY", 7);
        RewardPanelStatus(false);
        ShowGolds();
    }

    public void dayCheck()
    {
        if (PlayerPrefs.HasKey("PlayDate"))
        {
            // PlayDate is always written with the invariant culture, so it parses the same way
            // under any device locale.
            DateTime oldDate = Convert.ToDateTime(PlayerPrefs.GetString("PlayDate"), CultureInfo.InvariantCulture);

            // find current date and time
            System.DateTime newDate = System.DateTime.Now;

            // difference in dates
            TimeSpan difference = newDate.Subtract(oldDate);
            // Days counts whole elapsed days, not calendar days: from 23:00 to 08:00 the next
            // morning it is 0, so the panel waits a full 24 hours.
            if (difference.Days == 1)
            {
                RewardPanelStatus(true);
                switch (PlayerPrefs.GetInt("BONUSDAY"))
                {
                    // 0 is a missing key, and 1 and 7 are the start and wrap of the cycle, so all
                    // three enable day one.
                    case 0: case 1: case 7: day1.interactable = true; break;
                    case 2: day2.interactable = true; break;
                    case 3: day3.interactable = true; break;
                    case 4: day4.interactable = true; break;
                    case 5: day5.interactable = true; break;
                    case 6: day6.interactable = true; break;
                }

                // Re-saving the date keeps the panel from reopening each frame, since Days drops
                // back to 0.
                PlayerPrefs.SetString("PlayDate", System.Convert.ToString(newDate, CultureInfo.InvariantCulture));
            }
            else if (difference.Days > 1)
            {
                // A gap of two or more days enables only the day-one button and leaves BONUSDAY as
                // stored.
                RewardPanelStatus(true);
                day1.interactable = true;

                PlayerPrefs.SetString("PlayDate", System.Convert.ToString(newDate, CultureInfo.InvariantCulture));
            }
        }
        else
        {
            // First run only records the date; no reward panel opens.
            PlayerPrefs.SetString("PlayDate", System.Convert.ToString(System.DateTime.Now, CultureInfo.InvariantCulture));
        }
    }

    public void CheckAchievements()
    {
    }
}
