using System;

/// <summary>
/// The web-ad feed as the ad server sends it: one ad for each placement and one interstitial.
/// </summary>
[Serializable]
public class WebADFeed
{
    public WebAD mainMenuAD;
    public WebAD loadingScreenAD;
    public WebAD gameplayAD;
    public WebAD panelsAD;
    public WebAD interAD;
}
