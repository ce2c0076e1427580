/*
 * Cycles one ad panel through the four ads held by LanteVexADS, changing the shown ad each time a
 * countdown runs out, and opens the current ad's link when its button is pressed. Start saves the
 * inspector countdown as the reset interval and, unless ADSUNLOCK is 1, keeps the container hidden
 * until the ads are ready. Update runs alongside that coroutine, counting the timer down. Once the
 * timer has run out, the ads are ready and they are not unlocked, it resets the timer and fills
 * the next slot in the order main menu, loading, gameplay, panels.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class GambitWebRevolvingAD : MonoBehaviour
{
    
    public GameObject adContainer;
    public RawImage icon_quad;
    public Text heading;
    public Text body;

    string adLinkToOpen = "";

    float switchInterval;

    /// <summary>
    /// Used as the live countdown; its starting value is kept in switchInterval for each reset.
    /// </summary>
    public float switch_Timer = 2f;

    /// <summary>
    /// Index of the next ad to show, from 0 to 3. When it is 3 the panels ad is shown and the index
    /// wraps back to 0.
    /// </summary>
    int counter = 0;

    IEnumerator Start()
    {
        // Start runs before the first Update, so this captures the inspector value before any
        // countdown. With the default of 2, each ad then stays up about 2 seconds.
        switchInterval = switch_Timer;

        if (PlayerPrefs.GetInt("ADSUNLOCK") != 1)
        {
            adContainer.SetActive(false);

            while (!LanteVexADS.adsAreReady)
            {
                yield return new WaitForSeconds(1);
            }

            adContainer.SetActive(true);            
        }
    }


    public void Update()
    {
        // The countdown stops once the timer drops below zero, so while ads are not ready it stays
        // just under zero instead of drifting further down.
        if(switch_Timer >= 0)
        {
            switch_Timer -= Time.deltaTime;
        }

        // With the default 2, the first slot is filled about two seconds after start, or once the
        // ads are ready if that is later; nothing is filled while ADSUNLOCK is 1.
        if(switch_Timer <= 0 && LanteVexADS.adsAreReady && PlayerPrefs.GetInt("ADSUNLOCK") != 1)
        {
            switch_Timer = switchInterval;

            switch (counter)
            {
                case 0:
                    icon_quad.texture = LanteVexADS.mainMenuAD.ad_Icon;
                    heading.text = LanteVexADS.mainMenuAD.ad_heading;
                    body.text = LanteVexADS.mainMenuAD.ad_body;
                    adLinkToOpen = LanteVexADS.mainMenuAD.ad_link;
                    break;

                case 1:
                    icon_quad.texture = LanteVexADS.loadingScreenAD.ad_Icon;
                    heading.text = LanteVexADS.loadingScreenAD.ad_heading;
                    body.text = LanteVexADS.loadingScreenAD.ad_body;
                    adLinkToOpen = LanteVexADS.loadingScreenAD.ad_link;
                    break;

                case 2:
                    icon_quad.texture = LanteVexADS.gameplayAD.ad_Icon;
                    heading.text = LanteVexADS.gameplayAD.ad_heading;
                    body.text = LanteVexADS.gameplayAD.ad_body;
                    adLinkToOpen = LanteVexADS.gameplayAD.ad_link;
                    break;

                case 3:
                    icon_quad.texture = LanteVexADS.panelsAD.ad_Icon;
                    heading.text = LanteVexADS.panelsAD.ad_heading;
                    body.text = LanteVexADS.panelsAD.ad_body;
                    adLinkToOpen = LanteVexADS.panelsAD.ad_link;
                    break;
                               
            }

            if (counter < 3)
            {
                counter++;
            }
            else
            {
                counter = 0;
            }
        }
        
    }

    public void ADLinkOpenButton()
    {
        Application.OpenURL(adLinkToOpen);
    }

}
