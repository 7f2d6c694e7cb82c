/*
 * Turns EnemyAI on and the car AI off when a shield-tagged collider enters the trigger, and
 * restores the car AI only when a cube-tagged collider leaves.
 */
using UnityEngine;

[System.Serializable]
public class radius1 : MonoBehaviour {
	public EnemyAI ch;
	public AICarScript AI;

	public virtual void Start () {
		ch.enabled = false;
	}

	public virtual void Update () {}

	public virtual void OnTriggerEnter (Collider other) {
		if (other.tag == "shield") {
			print("trigger");
			ch.enabled = true;
			AI.enabled = false;
		}
	}

	public virtual void OnTriggerExit (Collider other) {
		if (other.tag == "cube") {
			print("trigger");
			ch.enabled = false;
			AI.enabled = true;
		}
	}

	public virtual void Main () {}
}
