using UnityEngine;

/// <summary>
/// Counts the drop-station awards of the level.
/// </summary>
public class StationArray : MonoBehaviour
{
    public static int counter;
}
