/*
 * Switches which script drives this object when a cube-tagged collider enters or leaves its
 * trigger: inside, EnemyAI runs and the car AI is off; outside, the reverse.
 */
using UnityEngine;

[System.Serializable]
public class radius : MonoBehaviour {
	public EnemyAI ch;
	public AICarScript AI;

	public virtual void Start () {
		ch.enabled = false;
	}

	public virtual void Update () {}

	public virtual void OnTriggerEnter (Collider other) {
		if (other.tag == "cube") {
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
