using UnityEngine;


public class StartAppBackPlugin : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        StartApp.StartAppWrapper.loadAd();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // The app quits directly only when onBackPressed returns false.
            if (!StartApp.StartAppWrapper.onBackPressed(gameObject.name))
            {
                exit();
            }
        }
    }

    private void exit()
    {
        /*
		 * Exit your app!
		 */
        Application.Quit();
    }
}
