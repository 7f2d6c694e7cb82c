/*
 * Tracks which tagged object lies nearest another transform, measuring only across x and z. Start
 * gathers the tagged objects once, and each Update scans that array. The best squared distance
 * carries over between frames and is not reset, so the result changes only when an object comes
 * closer than any seen before.
 */
using UnityEngine;

[System.Serializable]
public class nearest : MonoBehaviour {
	public string searchTag;
	public float nearestDistanceSqr;
	public GameObject[] taggedGameObjects;
	public Transform nearestObj;
	public Transform otherTrans;

	public nearest () {
		// Infinity lets the first live object win.
		nearestDistanceSqr = float.PositiveInfinity;
	}

	public virtual void Start () {
		taggedGameObjects = GameObject.FindGameObjectsWithTag(searchTag);
	}

	public virtual Transform Update () {
		for (int i = 0; i < taggedGameObjects.Length; ++i) {
			// A tagged object destroyed since Start compares equal to null and is passed over.
			if (taggedGameObjects[i] == null)
				continue;
			var position = taggedGameObjects[i].transform.position;
			// Uses the object's own y for the other point, so height is ignored; e.g. (3,5,4)
			// against (0,0,0) gives diff (3,0,4), squared 25.
			var diff = (position - new Vector3(otherTrans.position.x, position.y, otherTrans.position.z));
			var currDistanceSqr = diff.sqrMagnitude;
			if (currDistanceSqr >= nearestDistanceSqr)
				continue;
			nearestObj = taggedGameObjects[i].transform;
			nearestDistanceSqr = currDistanceSqr;
		}
		return nearestObj;
	}

	public virtual void Main () {}
}
