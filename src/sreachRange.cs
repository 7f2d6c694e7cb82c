using UnityEngine;

[System.Serializable]
public class sreachRange : MonoBehaviour {
	private GameObject targetObj;
	public LookToTarget marines;
	public float attackdis;
	public GameObject myLight;
	public Light s;
	public Transform target;

	public virtual void Start () {
		marines.enabled = false;
		GunShooter.Shooting = false;
		// Only the first object tagged "Enemy" at start is tracked.
		targetObj = GameObject.FindWithTag("Enemy");
		target = targetObj?.GetComponent<Transform>();
		s = myLight.GetComponent<Light>();
	}

	public virtual void Update () {
		// Aiming and shooting are on only while the target exists and is strictly within the light's
		// range, checked every frame.
		if (target != null && Vector3.Distance(transform.position, target.position) < s.range) {
			marines.enabled = true;
			GunShooter.Shooting = true;
		} else {
			marines.enabled = false;
			GunShooter.Shooting = false;
		}
	}

	public virtual void Main () {}
}
