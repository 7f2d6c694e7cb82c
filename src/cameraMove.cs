/*
 * Flies the camera: mouse motion accumulates yaw X and pitch Y, rebuilt into its rotation each
 * frame, while the Vertical and Horizontal axes move it along its facing.
 */
using UnityEngine;

[System.Serializable]
public class cameraMove : MonoBehaviour {
public float rSpeed;
public float mSpeed;
public float X;
public float Y;
public cameraMove() {
    rSpeed = 3f;
    mSpeed = 20f;
}
	
	void Update () {
	X += Input.GetAxis ("Mouse X") * rSpeed;
	Y += Input.GetAxis ("Mouse Y") * rSpeed;
	transform.localRotation = Quaternion.AngleAxis (X, Vector3.up);
	transform.localRotation *= Quaternion.AngleAxis (Y, Vector3.left);
	// At full axis, mSpeed 20 moves 20 units per second.
	transform.position += transform.forward*mSpeed*Input.GetAxis ("Vertical")* Time.deltaTime;
	transform.position += transform.right*mSpeed*Input.GetAxis("Horizontal")*Time.deltaTime;
	}
}
