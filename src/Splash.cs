/*
 * Waits three seconds, then loads the Main Menu scene, setting ADSUNLOCK to 0 on first launch.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Splash : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		Invoke("LoadLevel",3);
		if(!PlayerPrefs.HasKey("ADSUNLOCK"))
		{
			PlayerPrefs.SetInt("ADSUNLOCK",0);
		}
	}
	void LoadLevel () {
		SceneManager.LoadScene ("Main Menu");
	}
}
