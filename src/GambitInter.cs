/*
 * Shows a custom interstitial image once LanteVexADS reports one ready, with buttons to open its
 * link or close it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GambitInter : MonoBehaviour {
    public GameObject adContainer;
    public RawImage interImage;
    string adLinkToOpen;
    public IEnumerator ShowInter()
    {
        if (PlayerPrefs.GetInt("ADSUNLOCK") != 1)
        {
            adContainer.SetActive(false);
            // Polls once a second with no timeout. The panel stays hidden until an interstitial is
            // ready.
            while (!LanteVexADS.interIsReady)
                yield return new WaitForSeconds(1f);

            adContainer.SetActive(true);
            interImage.texture = LanteVexADS.interAD.ad_Icon;
            adLinkToOpen = LanteVexADS.interAD.ad_link;
        }
    }
    public void ADLinkOpenButton()
    {
        Application.OpenURL(adLinkToOpen);
    }
    public void ADCloseButton()
    {
        adContainer.SetActive(false);
    }
}
