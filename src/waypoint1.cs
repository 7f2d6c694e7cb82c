/*
 * A component with no fields and empty lifecycle methods.
 */
using UnityEngine;

[System.Serializable]
public class waypoint1 : MonoBehaviour {
	public virtual void Start () {}

	public virtual void Update () {}

	public virtual void Main () {}
}
