using UnityEngine;

public class Camera_Rotate : MonoBehaviour {
	public Transform target;
	public int speed;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		transform.LookAt (target);
		Vector3 directionToTarget = target.position - transform.position;
		// Measured just after LookAt, so this angle is near zero.
		float angle = Vector3.Angle (directionToTarget, transform.forward);
		
		if (angle < 5.0f) {
		
		}
	}
}
