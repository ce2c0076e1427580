/*
 * Copies UI slider values onto the camera rig every frame. The rotation slider sets this object's
 * yaw, the distance and height sliders drive CameraControl on mainCamera, and the visibility
 * slider sets the camera's far clip plane.
 */
using UnityEngine;
using UnityEngine.UI;

public class CameraScript :MonoBehaviour
{
    public Slider distanceSlider;
    public Slider heightSlider;
    public Slider rotationSlidery;
    public Slider visibilitySlider;
    public GameObject mainCamera;

    void Start ()
	{

	}


	void Update ()
	{
       
        transform.localEulerAngles=new Vector3 (0, rotationSlidery.value, 0);
		
        mainCamera.GetComponent<CameraControl> ().distance = distanceSlider.value;
       
        mainCamera.GetComponent<CameraControl>().height = heightSlider.value;

        // At a distance of exactly 1, damping rises to 20 so the camera catches up far faster.
        // Otherwise it goes back to 2 and 3, the CameraControl defaults.
        if (distanceSlider.value == 1f) {
			mainCamera.GetComponent<CameraControl> ().heightDamping = 20;
			mainCamera.GetComponent<CameraControl> ().rotationDamping = 20;
           
		} else {
			mainCamera.GetComponent<CameraControl> ().heightDamping = 2;
			mainCamera.GetComponent<CameraControl> ().rotationDamping = 3;

		}

        mainCamera.GetComponent<Camera> ().farClipPlane = visibilitySlider.value;

    }


}
