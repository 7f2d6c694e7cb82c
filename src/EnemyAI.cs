/*
 * Makes this object face and chase target, which Start fills with the Player-tagged object if
 * unset, choosing what to do each frame by distance.
 */
using UnityEngine;

[System.Serializable]
public class EnemyAI : MonoBehaviour {

public Transform target;
public int moveSpeed;
public int rotationSpeed;
public float range;
public float range2;
public float stop;
public GameObject car;
public Transform myTransform;
public void Awake () {
myTransform = transform;
}

public EnemyAI() {
    moveSpeed = 3;
    rotationSpeed = 3;
    range = 10f;
    range2 = 10f;
}

public void Start () {
if(target==null)
	target = GameObject.FindWithTag("Player").transform;

}

void Update () {
if(target!=null)
{
	float dist=Vector3.Distance(myTransform.position, target.position);
	// Between range and range2 it only turns; within range but beyond stop it also advances; at or
	// inside stop it only turns; beyond range2 nothing happens.
	if(dist <= range2 && dist >= range)
	{
	// The Slerp factor is rotationSpeed times deltaTime, e.g. 3 × 0.02 = 0.06 of the remaining
	// angle per frame.
	myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(target.position - myTransform.position), rotationSpeed* Time.deltaTime);
	}
	
	else if(dist <= range && dist > stop)
	{
		myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(target.position - myTransform.position), rotationSpeed* Time.deltaTime);
		myTransform.position += myTransform.forward * moveSpeed* Time.deltaTime;
	}
	
	else if(dist <= stop)
	{
		myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(target.position - myTransform.position), rotationSpeed* Time.deltaTime);
	}
}
}

}
