// Stand-in for the Vungle ad SDK: init names the placements; loading one of them fills it at once,
// an empty or unknown placement stays unavailable. Playing prints and uses it up.
using System.Collections.Generic;
using UnityEngine;

public static class Vungle
{
    static readonly HashSet<string> placements = new HashSet<string>();
    static readonly HashSet<string> available = new HashSet<string>();

    public static void init(string appId, string[] placementIds)
    {
        placements.Clear();
        available.Clear();
        if (!string.IsNullOrEmpty(appId))
            placements.UnionWith(placementIds);
    }

    public static void loadAd(string placementId)
    {
        if (!string.IsNullOrEmpty(placementId) && placements.Contains(placementId))
            available.Add(placementId);
    }

    public static bool isAdvertAvailable(string placementId)
    {
        return placementId != null && available.Contains(placementId);
    }

    public static void playAd(string placementId)
    {
        if (available.Remove(placementId))
            Debug.Log("ad shown: vungle " + placementId);
    }
}
