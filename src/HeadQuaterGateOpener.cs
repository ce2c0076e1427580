/*
 * Slides Gate toward openpoint at 1.5 units per second after a Player-tagged collider enters this
 * trigger, keeps it open for 10 seconds once it arrives, then slides it back to its Start
 * position.
 */
using UnityEngine;

public class HeadQuaterGateOpener : MonoBehaviour {
	
	public GameObject Gate;
	public GameObject openpoint;
	Vector3 closepoint;

	bool opengate;
	bool gateopened;
	bool closegate;
	/// <summary>
	/// Seconds the gate stays open, reset to 10 each time closing starts.
	/// </summary>
	float timer = 10;

	void Start () {
		
		closepoint = Gate.transform.position;
	}
	
	
	void Update () {

		if (opengate) {
			Gate.transform.position = Vector3.MoveTowards (Gate.transform.position, openpoint.transform.position, 1.5f * Time.deltaTime);	
				}

		if (Gate.transform.position == openpoint.transform.position) {
		
			opengate = false;
			gateopened = true;
				}

		if (closegate) {
			Gate.transform.position = Vector3.MoveTowards (Gate.transform.position, closepoint, 1.5f * Time.deltaTime);	
		}
		// Entering the trigger while the gate is closing clears closegate and reopens it; at rest
		// here, both flags are cleared every frame.
		if (Gate.transform.position == closepoint) {
			closegate = false;
			gateopened = false;
		}

		if (gateopened) {
			if (timer >= 0)
			{
				timer-= Time.deltaTime;
			}
			if (timer <= 0)
			{
				closegate = true;
				timer = 10;
			}
		}

	}



	public void OnTriggerEnter(Collider col) {
	
	if (col.gameObject.tag == "Player") {
			opengate = true;
			closegate = false;
		
		
				}
	
	}


}
