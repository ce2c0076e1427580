using UnityEngine;

/// <summary>
/// The soldier figures seated in a vehicle, shown one by one as soldiers board.
/// </summary>
public class SoldiersOnboard : MonoBehaviour
{
    public GameObject[] soldiersOnboard;
}
