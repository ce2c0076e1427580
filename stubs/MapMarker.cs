// Stand-in for the minimap asset's marker: whether the marker shows on the map.
using UnityEngine;

public class MapMarker : MonoBehaviour
{
    public bool isActive = true;
}
