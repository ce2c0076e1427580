/*
 * Marks a bus stop as reached. Until stopparticleeffect is set, it spawns the stoppoint prefab at
 * targetpoint every 0.2 seconds. When an object tagged Vehicle stays in the trigger while the
 * assigned vehicle's speed is below 1.5, it sets isArrived.
 */
using UnityEngine;

public class BusArrived : MonoBehaviour
{
	public bool isArrived;
    public GameObject targetpoint;
    public GameObject stoppoint;
    public float timer;
	public bool stopparticleeffect;
	public GameObject camera2;
	public GameObject vehicle;
    public GameObject stationmarker;
    bool once;
    public bool check;

    void Start ()
	{
		isArrived = false;
    	timer = 0.2f;
        stopparticleeffect = false;
        once = true;  
    }

	void Update ()
	{
		if (!stopparticleeffect) {
			if (timer >= 0)
				timer -= Time.deltaTime;
			if (timer <= 0) {
                // Each spawn makes a new object; the timer is then reset to 0.2 for the next one.
                Instantiate(stoppoint, targetpoint.transform.position, targetpoint.transform.rotation);
                timer = 0.2f;
			}
		}
	}

	void OnTriggerStay (Collider col)
	{
        
		// The speed comes from the vehicle field, not from the colliding object.
		if (col.gameObject.tag == "Vehicle" && vehicle.GetComponent<RCCCarControllerV2> ().speed < 1.5) {
            // once limits camera2 activation to the first qualifying stay.
            if (once) {
                camera2.SetActive(true);
                once = false;
            }
            isArrived=true;
		}
	}

}
