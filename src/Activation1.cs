using UnityEngine;


[System.Serializable]
public class Activation1 : MonoBehaviour {
public LookToTarget1 marines;
public float activationdistance = 0;
public Transform target;
private GameObject targetObj;
public Transform fighter;

	public void Start()
	{
		// Aiming starts off until the first Update measures the distance.
		marines.enabled=false;
		GunShooter.Shooting=false;
		targetObj = GameObject.FindWithTag("Enemy");
		target = targetObj?.GetComponent<Transform>();
	}
	
	public void Update () {
		// Aiming and shooting toggle together, and at exactly activationdistance, or with no enemy,
		// both stay off.
		if(target == null || Vector3.Distance (target.position, fighter.position) >= activationdistance)
		{
			marines.enabled=false;
			GunShooter.Shooting=false;
		}
		else
		{
			marines.enabled=true;	
			GunShooter.Shooting=true;
		}
	}
}
