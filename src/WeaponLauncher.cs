using UnityEngine;

/// <summary>
/// One of GunShooter1's guns. Shoot is called every frame while shooting, and launches the missile
/// prefab from this gun's position and facing at most once per FireRate seconds.
/// </summary>
public class WeaponLauncher : MonoBehaviour {

	public GameObject Missile;
	public float FireRate = 0.5f;
	public float Speed = 50f;
	float nextFireTime;

	public virtual void Shoot ()
	{
		if (Time.time < nextFireTime) return;
		nextFireTime = Time.time + FireRate;
		Launch();
	}

	protected void Launch ()
	{
		GameObject missile = (GameObject) Instantiate(Missile, transform.position, transform.rotation);
		missile.GetComponent<Rigidbody>().velocity = transform.forward * Speed;
	}
}
