/*
 * Each frame, turns the static GunShooter1.Shooting flag on only while this object is nearer to
 * fighter than activationdistance.
 */
using UnityEngine;


[System.Serializable]
public class Activation : MonoBehaviour {
	
public LookToTarget marines;
public float activationdistance = 0;
public GameObject target;
private GameObject targetObj;
public Transform fighter;

public void Start()
{
	
	GunShooter.Shooting=false;
	target = GameObject.FindWithTag("Player");
}

public void Update () {
	// With the default distance of 0 this never turns on.
	if(Vector3.Distance (this.transform.position, fighter.position) >= activationdistance)
	{
		GunShooter1.Shooting=false;
	}
	else
	{
		GunShooter1.Shooting=true;
	}
	}
}
