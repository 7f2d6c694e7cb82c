/*
 * Spawns the explosion prefab at this object's position, unrotated, each time something tagged
 * Player collides with it.
 */
using UnityEngine;

[System.Serializable]
public class partcls : MonoBehaviour {

	public Transform explosionPrefab;

	public virtual void Start () {}

	public virtual void Update () {}

	public virtual void OnCollisionEnter (Collision collision) {
		if (collision.gameObject.tag == "Player") {
			Instantiate(explosionPrefab, transform.position, Quaternion.identity);
		}
	}

	public virtual void Main () {}
}
