/*
 * Fills one ad panel with a single ad chosen by its placement setting, once the shared LanteVexADS
 * data reports ready, and opens that ad's link when its button is pressed. Start runs as a
 * coroutine: unless the ADSUNLOCK preference is 1, it hides the container, polls readiness once a
 * second, then shows the container and copies icon, heading, body and link from the matching ad.
 * ADLinkOpenButton reads the link that Start stored, so it opens the empty string until that fill
 * has run.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class GambitWebAD : MonoBehaviour
{
    public enum placements { MainMenu, Loading, Gameplay, Panels };
    public placements thisAdPlacement;

    public GameObject adContainer;
    public RawImage icon_quad;
    public Text heading;
    public Text body;

    /// <summary>
    /// Stays empty when ADSUNLOCK is 1 or while readiness is awaited, since only the placement
    /// switch assigns it.
    /// </summary>
    string adLinkToOpen = "";

    IEnumerator Start()
    {
        if (PlayerPrefs.GetInt("ADSUNLOCK") != 1)
        {
            adContainer.SetActive(false);

            // Checked once a second rather than every frame, and the container stays hidden for
            // the whole wait.
            while (!LanteVexADS.adsAreReady)
            {
                yield return new WaitForSeconds(1);
            }

            adContainer.SetActive(true);

            switch (thisAdPlacement)
            {
                case placements.MainMenu:
                    icon_quad.texture = LanteVexADS.mainMenuAD.ad_Icon;
                    heading.text = LanteVexADS.mainMenuAD.ad_heading;
                    body.text = LanteVexADS.mainMenuAD.ad_body;
                    adLinkToOpen = LanteVexADS.mainMenuAD.ad_link;
                    break;

                case placements.Loading:
                    icon_quad.texture = LanteVexADS.loadingScreenAD.ad_Icon;
                    heading.text = LanteVexADS.loadingScreenAD.ad_heading;
                    body.text = LanteVexADS.loadingScreenAD.ad_body;
                    adLinkToOpen = LanteVexADS.loadingScreenAD.ad_link;
                    break;

                case placements.Gameplay:
                    icon_quad.texture = LanteVexADS.gameplayAD.ad_Icon;
                    heading.text = LanteVexADS.gameplayAD.ad_heading;
                    body.text = LanteVexADS.gameplayAD.ad_body;
                    adLinkToOpen = LanteVexADS.gameplayAD.ad_link;
                    break;

                case placements.Panels:
                    icon_quad.texture = LanteVexADS.panelsAD.ad_Icon;
                    heading.text = LanteVexADS.panelsAD.ad_heading;
                    body.text = LanteVexADS.panelsAD.ad_body;
                    adLinkToOpen = LanteVexADS.panelsAD.ad_link;
                    break;

                default:
                    break;
            }           
        }
    }

    public void ADLinkOpenButton()
    {
        Application.OpenURL(adLinkToOpen);
    }
   
}
