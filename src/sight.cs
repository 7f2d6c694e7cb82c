/*
 * Holds a field-of-view angle defaulting to 110 and an in-sight flag, with no behaviour of its
 * own.
 */
using UnityEngine;

[System.Serializable]
public class sight : MonoBehaviour {
	public float fieldOfViewAngle;
	public bool playerInSight;

	public sight () {
		fieldOfViewAngle = 110;
	}

	public virtual void Start () {}

	public virtual void Update () {}

	public virtual void Main () {}
}
