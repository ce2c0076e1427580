using System;
using UnityEngine;

/// <summary>
/// One web ad of the feed: its texts and link, and the icon loaded from ad_iconURL.
/// </summary>
[Serializable]
public class WebAD
{
    public string ad_heading = "";
    public string ad_body = "";
    public string ad_link = "";
    public string ad_iconURL = "";
    public Texture2D ad_Icon;
}
