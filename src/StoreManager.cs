/*
 * Runs a vehicle-selection store screen with shop and point-conversion panels, and keeps gold,
 * points, owned vehicles and the selected vehicle in PlayerPrefs. Awake publishes a static
 * instance, OnEnable resets which panels show, and Start marks vehicle 0 as owned, shows the
 * current vehicle and opens the store panel if the static isShowStore flag was raised. The shared
 * state is vehiclecounter: Next and Previous move it with wraparound, and SwitchVehicle activates
 * the matching model and chooses the buy or play controls from its TRUCK key. The name,
 * description, recommendation and price lookups all index arrays by vehiclecounter, and PlayGame
 * checks the saved level against it before a coroutine loads the scene named from
 * current_levelNumber.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class StoreManager : MonoBehaviour
{
    /// <summary>
    /// Set to the most recently awakened StoreManager in Awake.
    /// </summary>
    public static StoreManager instance;

    /// <summary>
    /// Static, so it keeps its value across scene loads and can be raised before this component
    /// starts; Start reads it and then clears it.
    /// </summary>
    public static bool isShowStore;
    public GameObject storePanel;
    public GameObject shopPanel;
    public GameObject levelPanel;
    public GameObject currencyPanel;
    public GameObject menuCanvas;
    public GameObject priceImage;
    public GameObject playButton;
    public GameObject buyButton;
    public GameObject removeAdButton;
    public GameObject restorePurchaseButton;
    public GameObject loadingPanel;
    public GameObject notificationPanel;
    public GameObject watchVideoButton;
    public Text goldCounterText;
    public Text pointCounterText;
    public Text goldConversionText;
    public Text pointConversionText;
    public Text vehicleNameText;
    public Text vehicleDescriptionText;
    public Text vehicleRecomendationText;
    public Text vehiclePriceText;
    /// <summary>
    /// Indexed in step with vehiclecounter and the "TRUCK" + index ownership keys; SwitchVehicle
    /// keeps only the model at the counter active.
    /// </summary>
    public GameObject[] Vehicles;
    /// <summary>
    /// Cached from Vehicles.Length in Start; Next and Previous keep the counter within 0 to vLength
    /// - 1.
    /// </summary>
    int vLength;
    [HideInInspector]
    public int current_levelNumber;
    [HideInInspector]
    int vehiclecounter;

    /// <summary>
    /// Its text is parsed as an integer point count by ConvertPointsToCurrency.
    /// </summary>
    public InputField inputPoints;

    public Button bundle1_Btn, bundle2_Btn, bundle3_Btn;


    /// <summary>
    /// Every time the object becomes active, the level panel becomes the visible view, the store,
    /// conversion and shop panels close, and the ad, bundle and video buttons are refreshed from
    /// saved state.
    /// </summary>
    void OnEnable()
    {
        levelPanel.SetActive(true);
        storePanel.SetActive(false);
        PointConvertPanel(false);
        ShopPanelStatus(false);
        DisableRemoveAdButton();
        BundleButtons();
        CheckVideo();
    }

    void BundleButtons()
    {
        // A value of 1 under a package key greys out its button; keys 1, 3 and 4 pair with buttons
        // 1, 2 and 3. This method only disables buttons and never turns them back on.
        if (PlayerPrefs.GetInt("GOLDPACKAGE1").Equals(1))
        {
            bundle1_Btn.interactable = false;
        }
        if (PlayerPrefs.GetInt("GOLDPACKAGE3").Equals(1))
        {
            bundle2_Btn.interactable = false;
        }
        if (PlayerPrefs.GetInt("GOLDPACKAGE4").Equals(1))
        {
            bundle3_Btn.interactable = false;
        }
    }

    void Awake()
    {
        instance = this;
    }


    void Start()
    {
        vLength = Vehicles.Length;
        // Runs on every start, so the first vehicle can be played without being bought.
        PlayerPrefs.SetInt("TRUCK" + 0, 1);

        SwitchVehicle();
        ShowStoreGold();

        if (isShowStore)
        {
            isShowStore = false;
            // The flag is cleared first, so each raise opens the store once, through a 0.01 s
            // Invoke.
            Invoke("Show_Store", 0.01f);
        }
    }

    public void CheckVideo()
    {
        // Shown only while the ad manager reports that a rewarded ad is ready.
        watchVideoButton.SetActive(Ads_Manager.Instance.isRewardedReady());
    }

    public void WatchRewardedVideo()
    {
        Ads_Manager.Instance.ShowUnityRewardedVideoAd();
    }

    public void RewardGold()
    {
        // Adds a fixed 10 gold and saves at once, then closes the shop panel and rechecks the
        // video button.
        PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") + 10);
        PlayerPrefs.Save();
        shopPanel.SetActive(false);
        CheckVideo();
    }

    void Show_Store()
    {
        storePanel.SetActive(true);
        levelPanel.SetActive(false);
    }

    //*************************************
    // Play Game
    public void PlayGame()
    {

        // The level gate rejects vehicle 0 on levels 3-4, vehicles 0-1 on levels 5-8 and vehicles
        // 0-2 on levels 9-10, and shows the notification panel instead of loading. For example,
        // saved level 6 with vehiclecounter 1 returns early, while vehiclecounter 2 loads. Any
        // other level passes.
        if (PlayerPrefs.GetInt("current_levelNumber").Equals(3) || PlayerPrefs.GetInt("current_levelNumber").Equals(4))
        {
            if (vehiclecounter.Equals(0))
            {
                notificationPanel.SetActive(true);
                return;
            }
        }
        else if (PlayerPrefs.GetInt("current_levelNumber").Equals(5) || PlayerPrefs.GetInt("current_levelNumber").Equals(6) || PlayerPrefs.GetInt("current_levelNumber").Equals(7) || PlayerPrefs.GetInt("current_levelNumber").Equals(8))
        {
            if (vehiclecounter.Equals(0) || vehiclecounter.Equals(1))
            {
                notificationPanel.SetActive(true);
                return;
            }
        }
        else if (PlayerPrefs.GetInt("current_levelNumber").Equals(9) || PlayerPrefs.GetInt("current_levelNumber").Equals(10))
        {
            if (vehiclecounter.Equals(0) || vehiclecounter.Equals(1) || vehiclecounter.Equals(2))
            {
                notificationPanel.SetActive(true);
                return;
            }
        }

        storePanel.SetActive(false);
        loadingPanel.SetActive(true);
        StartCoroutine(Load_Level());
    }


    /// <summary>
    /// Same loading path as PlayGame, but without the vehicle gate.
    /// </summary>
    public void Play_Game()
    {
        storePanel.SetActive(false);
        loadingPanel.SetActive(true);
        StartCoroutine(Load_Level());
    }


    IEnumerator Load_Level()
    {
        // Waits 0.1 s, then adds frame time until i reaches 1.2, so the loading panel stays up for
        // roughly 1.3 s before the scene changes.
        float i = 0;

        yield return new WaitForSeconds(0.1f);
        while (i < 1.2f)
        {
            i += Time.deltaTime;
            yield return new WaitForSeconds(0);
        }

        // Loads by name: current_levelNumber 4 loads "Level 4", so a scene with that exact name
        // must be in the build.
        SceneManager.LoadScene("Level " + current_levelNumber);
    }

    //*************************************

    private void DisableRemoveAdButton()
    {
        // ADSUNLOCK 1 hides the remove-ads button; any other value, including 0 for an unset key,
        // shows it.
        if (PlayerPrefs.GetInt("ADSUNLOCK").Equals(1))
        {
            removeAdButton.SetActive(false);
        }
        else
        {
            removeAdButton.SetActive(true);
        }
    }

    public void ShowStoreGold()
    {
        // Both the store counter and the conversion panel show the same gold total.
        goldCounterText.text = PlayerPrefs.GetInt("GOLD") + "";
        goldConversionText.text = PlayerPrefs.GetInt("GOLD") + "";
    }

    public void ShowStorePoints()
    {
    }

    // Store to Menu
    public void StoreToMenu()
    {
        // Each press closes one view, from the top down: the shop panel, then the currency panel.
        // From the level panel it returns to the menu canvas and deactivates this object, and from
        // the store panel it goes back to the level panel.
        if (shopPanel.activeInHierarchy)
        {
            shopPanel.SetActive(false);
        }
        else if (currencyPanel.activeInHierarchy)
        {
            currencyPanel.SetActive(false);
        }
        else if (levelPanel.activeInHierarchy)
        {
            menuCanvas.SetActive(true);
            this.gameObject.SetActive(false);
        }
        else if (storePanel.activeInHierarchy)
        {
            storePanel.SetActive(false);
            levelPanel.SetActive(true);
        }
        ShowStoreGold();
        PlayClick();
    }

    //  Vehicle selection buttons
    public void NextButtonClick()
    {
        // Wraps forward: with 4 vehicles, counter 3 goes to 0.
        if (vehiclecounter < vLength - 1)
        {
            vehiclecounter = vehiclecounter + 1;
        }
        else
        {
            vehiclecounter = 0;
        }
        SwitchVehicle();
        PlayClick();
    }

    public void PreviousButtonClick()
    {
        // Wraps backward: counter 0 goes to vLength - 1.
        if (vehiclecounter == 0)
        {
            vehiclecounter = vLength - 1;
        }
        else
        {
            vehiclecounter = vehiclecounter - 1;
        }
        SwitchVehicle();
        PlayClick();
    }
    // switching between vehicles
    public void SwitchVehicle()
    {
        for (int i = 0; i < vLength; i++)
        {
            if (i.Equals(vehiclecounter))
            {
                Vehicles[i].SetActive(true);
                vehicleNameText.text = VehicleName();
                vehicleDescriptionText.text = VehicleDescription();
                vehicleRecomendationText.text = VehicleRecommend();

                // An owned vehicle (TRUCK key 1) shows the play button and becomes the selection
                // in both PlayerPrefs and MainMenu.selectedVehicle. An unowned one shows its price
                // and the buy button and leaves the earlier selection unchanged.
                if (PlayerPrefs.GetInt("TRUCK" + i) == 1)
                {
                    priceImage.SetActive(false);
                    playButton.SetActive(true);
                    buyButton.SetActive(false);
                    PlayerPrefs.SetInt("selectedVehicle", vehiclecounter);
                    MainMenu.selectedVehicle = vehiclecounter;
                }
                else
                {
                    vehiclePriceText.text = vehiclePrice() + "";
                    priceImage.SetActive(true);
                    playButton.SetActive(false);
                    buyButton.SetActive(true);
                }
            }
            else
            {
                Vehicles[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Maps current_levelNumber to one recommended vehicle: levels 1-2 to 0, 3-4 to 1, 5-6 to 2, 7
    /// to 3, 8 to 4 and 9-10 to 5. Any other level returns false, and level 7 with carNum 3 returns
    /// true.
    /// </summary>
    bool checkRecommendation(int carNum)
    {
        bool isRecommended = false;
        switch (current_levelNumber)
        {
            case 1:
            case 2:
                if (carNum.Equals(0))
                {
                    isRecommended = true;
                }
                break;
            case 3:
            case 4:
                if (carNum.Equals(1))
                {
                    isRecommended = true;
                }
                break;
            case 5:
            case 6:
                if (carNum.Equals(2))
                {
                    isRecommended = true;
                }
                break;
            case 7:
                if (carNum.Equals(3))
                {
                    isRecommended = true;
                }
                break;
            case 8:
                if (carNum.Equals(4))
                {
                    isRecommended = true;
                }
                break;
            case 9:
            case 10:
                if (carNum.Equals(5))
                {
                    isRecommended = true;
                }
                break;
        }
        return isRecommended;
    }

    // Buy vehicles
    public void BuyVehicles()
    {
        // If gold is short, nothing changes and no message appears. For example, 700 gold buying
        // vehicle 1 for 600 leaves 100 and sets TRUCK1, after which SwitchVehicle shows the play
        // button.
        if (PlayerPrefs.GetInt("GOLD") >= vehiclePrice())
        {

            PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") - vehiclePrice());
            PlayerPrefs.SetInt("TRUCK" + vehiclecounter, 1);
            PlayerPrefs.SetInt("selectedVehicle", vehiclecounter);
            PlayerPrefs.Save();
            ShowStoreGold();
            SwitchVehicle();
        }
    }

    void PlayClick()
    {
    }

    //===========================================
    //===========================================
    //       Different properties of car
    //===========================================
    //===========================================
    int VehicleCapacity()
    {
        int[] capacity = new int[] { 3, 5, 12, 15 };
        // Indexed by the saved selectedVehicle rather than by vehiclecounter.
        return capacity[PlayerPrefs.GetInt("selectedVehicle")];
    }

    string VehicleName()
    {
        // Like the description, recommendation and price arrays, this one is indexed by
        // vehiclecounter, so it needs an entry for every vehicle the counter can reach.
        string[] transport = new string[] { "MILITARY JEEP", "MILITARY MAZDA TRUCK", "MILITARY WOLKSWAGON TRUCK", "MILITARY LONG TRUCK" };
        return transport[vehiclecounter];
    }

    string VehicleDescription()
    {
        string[] capacity = new string[] { "CAPACITY : 3 SOLDIERS", "CAPACITY : 5 SOLDIERS", "CAPACITY : 12 SOLDIERS", "CAPACITY : 15 SOLDIERS" };
        return capacity[vehiclecounter];
    }

    string VehicleRecommend()
    {
        string[] recommend = new string[] { "* RECOMMENDED FOR LEVEL 1 AND 2 .", "* RECOMMENDED FOR LEVEL 3 AND 4 .", "* RECOMMENDED FOR LEVEL 5 ,6, 7 AND 8 .", "* RECOMMENDED FOR LEVEL 9 AND 10 .", "" };
        return recommend[vehiclecounter];
    }
    int vehiclePrice()
    {
        // Vehicle 0 costs 0, which matches the ownership Start grants it.
        int[] price = new int[] { 0, 600, 1960, 2500, 4000 };
        return price[vehiclecounter];
    }

    //===========================================
    //===========================================
    //        In App Purchase Stuff
    //===========================================
    //===========================================

    public void ShopPanelStatus(bool status)
    {
        shopPanel.SetActive(status);
        // Opening the shop closes the currency panel, while closing the shop leaves the currency
        // panel as it is; PointConvertPanel mirrors this.
        if (status)
        {
            currencyPanel.SetActive(!status);
        }
    }

    public void PurchaseBundles(int itemNumber)
    {
        // Items 1-3 buy gold bundles and item 4 buys ad removal through IAPManager. Item 5
        // bypasses IAPManager and calls RewardBundles to clear ADSUNLOCK.
        switch (itemNumber)
        {
            case 1:
                IAPManager.Instance.PurchaseCashBundle01();
                break;
            case 2:
                IAPManager.Instance.PurchaseCashBundle03();
                break;
            case 3:
                IAPManager.Instance.PurchaseCashBundle04();
                break;
            case 4:
                IAPManager.Instance.PurchaseRemoveADS();
                break;
            case 5:
                RewardBundles(5);
                break;
        }
    }

    public void RewardBundles(int itemNumber)
    {
        // Item 1 grants 100 gold, item 2 grants 500 and item 3 grants 1000. Item 4 sets ADSUNLOCK
        // and hides the ad button and large ad, and item 5 clears ADSUNLOCK. Every call, unknown
        // item numbers included, then saves, refreshes the gold text and rechecks the bundle
        // buttons.
        switch (itemNumber)
        {
            case 1:
                PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") + 100);
                break;
            case 2:
                PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") + 500);
                break;
            case 3:
                PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") + 1000);
                break;
            case 4:
                PlayerPrefs.SetInt("ADSUNLOCK", 1);
                PlayerPrefs.Save();
                DisableRemoveAdButton();


                Ads_Manager.Instance.HideLargeOnRemoveAd();
                break;
            case 5:
                PlayerPrefs.SetInt("ADSUNLOCK", 0);
                PlayerPrefs.Save();
                break;
        }
        PlayerPrefs.Save();
        ShowStoreGold();
        BundleButtons();
    }

    public void PointConvertPanel(bool status)
    {
        currencyPanel.SetActive(status);
        if (status)
        {
            shopPanel.SetActive(!status);
        }
    }

    public void ConvertPointsToCurrency()
    {
        // Empty or non-numeric input returns without changes.
        if (inputPoints.text == string.Empty)
        {
            return;
        }
        int tempValue;
        if (!int.TryParse(inputPoints.text, out tempValue))
        {
            return;
        }
        // Needs at least 5 saved points, a request of at least 5, and a request no larger than the
        // saved balance; otherwise nothing changes.
        if (PlayerPrefs.GetInt("POINTS") >= 5 && tempValue >= 5 && tempValue <= PlayerPrefs.GetInt("POINTS"))
        {
            // Integer division drops the remainder. For example, 23 points gives 4 gold and takes
            // 20 points, leaving 3.
            tempValue = tempValue / 5;
            PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") + tempValue);
            PlayerPrefs.SetInt("POINTS", PlayerPrefs.GetInt("POINTS") - tempValue * 5);
            PlayerPrefs.Save();
            ShowStoreGold();
            ShowStorePoints();
        }
    }
}
