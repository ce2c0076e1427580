// Stand-in for the realistic car controller asset (RCCCarControllerV2): the two fields the scripts
// read and write. There is no physics here: the host sets speed.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
    public float speed;
    public float steeringWheelGuiScale = 150;
}
