/*
 * Restores normal time, waits 1 second, shows the loading ad, waits loadingTimer seconds, then
 * loads scene leveltoload.
 */
using UnityEngine;
using System.Collections;

public class LoadingScreen : MonoBehaviour {

	public float loadingTimer=4f;
	public static int leveltoload=0;

	IEnumerator Start () {

		Time.timeScale = 1;
		yield return new WaitForSeconds (1);
		LanteVexADS.LoadingScreenAD();


		yield return new WaitForSeconds (loadingTimer);
		Application.LoadLevel (leveltoload);

	}
	

}
