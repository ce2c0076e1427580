/*
 * Spins its object about the vertical axis, opposite to BaseRotationScript, half a degree per
 * frame.
 */
using UnityEngine;

public class BusRotationScript : MonoBehaviour
{
	void Start ()
	{
	}
	void Update ()
	{
        transform.Rotate(0, -0.5f, 0);
    }
}
