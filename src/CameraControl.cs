/*
 * Chase camera that follows target in LateUpdate, after objects have moved in Update. If no target
 * is set, it uses the object tagged CameraPoint. It eases its yaw and height toward the target's,
 * then sits distance behind the target along that yaw, at the eased height, looking at it.
 */
using UnityEngine;

public class CameraControl : MonoBehaviour
{
	
	public Transform target;
	
	public float distance = 10.0f;
	public float height = 5.0f;
	
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;

	public float perspectiveZoomSpeed = 0.1f;
	public float orthoZoomSpeed = 0.1f;
	float cameray;
    bool once;
	void Start ()
	{
       
    }
	
	void LateUpdate ()
	{
		if(!target)
			target = GameObject.FindGameObjectWithTag("CameraPoint").transform;

		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + height;

		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;

		// The step fraction is damping times frame time, so with damping 3 at 0.02 s the camera
		// covers 6 percent of the remaining angle each frame.
		currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		
		currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);

		
		Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);
		
		transform.position = target.position;
		// Example: a yaw of 90 and a distance of 10 place the camera 10 units along negative x
		// from the target.
		transform.position -= currentRotation * Vector3.forward * distance;
	
		transform.position = new Vector3(transform.position.x,currentHeight,transform.position.z);
		
		transform.LookAt (target);
    }
	
	public void Update() {
	
	
	
	}
	
}
