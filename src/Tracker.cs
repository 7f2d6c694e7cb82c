/*
 * Turns this object toward the first object tagged Enemy, found at start, but only follows
 * directions within maxAngle of its starting rotation.
 */
using UnityEngine;

public class Tracker : MonoBehaviour
{
	private GameObject targetObj;
	
	public Transform target;
	
	public float maxAngle = 35f;
	
	private Quaternion baseRotation;
	
	private Quaternion targetRotation;
	
	private void  Start ()
	{
		targetObj = GameObject.FindWithTag("Enemy");
		target = targetObj?.GetComponent<Transform>();
		this.baseRotation = transform.rotation;
		// Until a direction within maxAngle is seen, the turret holds its start rotation.
		this.targetRotation = this.baseRotation;
	}
	
	private void  Update ()
	{
		if (target == null)
			return;
		Vector3 targetDirection = target.position - transform.position;
		targetDirection.z = 0f;
		Quaternion newRot = Quaternion.LookRotation(targetDirection);
		
		// Out-of-range directions leave the last accepted rotation in place.
		if (Quaternion.Angle(newRot, this.baseRotation) <= this.maxAngle) {
			this.targetRotation = newRot;
		}
		
		// Eases a share of the remaining angle each frame; at 60 fps that is about 3.3%.
		transform.rotation = Quaternion.Slerp(transform.rotation, this.targetRotation, Time.deltaTime * 2f);
	}
}
