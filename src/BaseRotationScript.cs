/*
 * Spins its object about the vertical axis by half a degree each frame.
 */
using UnityEngine;

public class BaseRotationScript : MonoBehaviour
{
	void Start ()
	{
	}
	void Update ()
	{
        transform.Rotate(0, 0.5f, 0);
	}
}
