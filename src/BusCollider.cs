/*
 * Sets the static gameover flag one second after an object tagged Player first enters this
 * trigger.
 */
using UnityEngine;

public class BusCollider : MonoBehaviour
{
	/// <summary>
	/// Static, so it is shared by all instances and reset to false by each instance's Start.
	/// </summary>
	public static bool gameover;
	float	timer;
    bool playerHit;

    void Start ()
	{
		gameover = false;
    	timer = 1.0f;  
    }

	void Update ()
	{
        if(playerHit == true)
        { 
            if (timer >= 0)
                timer -= Time.deltaTime;
            
		    if (timer <= 0)
                gameover=true;
        }
    }

	void OnTriggerEnter (Collider col)
	{
		if (col.gameObject.tag == "Player") {
            playerHit = true;
        }
    }
}
