/*
 * Each physics step aims the camera at target and strafes right, orbiting it.
 */
using UnityEngine;

public class CameraLookCar : MonoBehaviour {
	
	public Transform target;
	
	void Start () 
	{
		
	}
	
	
	void FixedUpdate () 
	{
		transform.LookAt(target);
		
		transform.Translate(Vector3.right * Time.deltaTime * 10);
	}
}
