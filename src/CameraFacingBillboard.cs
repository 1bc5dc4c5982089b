using UnityEngine;

public class CameraFacingBillboard : MonoBehaviour
{
	GameObject cameraToLookAt;  // Main Camera
	
	// Use this for initialization
	void Start ()
	{
		cameraToLookAt = GameObject.FindWithTag ("MainCamera");
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Get the vector to direct the look of obj
		Vector3 v =  cameraToLookAt.transform.position - transform.position;
		// Keeping only the height difference levels the target with the object, so it turns about
		// the vertical axis only.
		v.x = v.z = 0.0f;
		
		// Let the obj look at the camera
		transform.LookAt (cameraToLookAt.transform.position - v);
	}
}
