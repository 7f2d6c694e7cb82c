using UnityEngine;

/// <summary>
/// The enemy car's driving while it is far from the player (Activation3, radius and radius1 hand
/// over between this and EnemyAI): it drives toward its waypoints in turn, taking the next one
/// once within nearDistance.
/// </summary>
[System.Serializable]
public class AICarScript : MonoBehaviour {
	public Transform[] waypoints;
	public float speed = 10f;
	public float nearDistance = 2f;
	public int currentWaypoint;

	void Update () {
		if (waypoints == null || waypoints.Length == 0) return;
		Transform target = waypoints[currentWaypoint];
		transform.LookAt(target);
		transform.position += transform.forward * speed * Time.deltaTime;
		if (Vector3.Distance(transform.position, target.position) < nearDistance)
			currentWaypoint = (currentWaypoint + 1) % waypoints.Length;
	}
}
