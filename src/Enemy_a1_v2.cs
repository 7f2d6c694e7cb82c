using UnityEngine;

[System.Serializable]
public class Enemy_a1_v2 : MonoBehaviour {
public float speed = 6.0f;
public float rotation = 8.0f;
[System.NonSerialized]
public static Transform player;

private Transform target;
private Transform myTransform;

public void Start () {	
	myTransform = transform;
	if(player==null)
		player = GameObject.FindWithTag("Player").transform;
}

void Update () {
	
	// player is static and shared by all instances. Start takes the "Player"-tagged car when none is set or the last scene's is gone.
	if(player)
	{
		target = player;			
		myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(target.position - myTransform.position), rotation* Time.deltaTime);		
		// Speed is doubled here, so 6 gives 12 units per second.
		myTransform.position += myTransform.forward * speed* Time.deltaTime*2;
	}
}
}
