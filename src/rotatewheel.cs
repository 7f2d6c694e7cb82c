/*
 * Spins this object about its local x axis by 150 degrees per second.
 */
using UnityEngine;

[System.Serializable]
public class rotatewheel : MonoBehaviour {
	public virtual void Start () {}

	public virtual void Update () {
		transform.Rotate(Time.deltaTime * 150, 0, 0);
	}

	public virtual void Main () {}
}
