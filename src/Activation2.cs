using UnityEngine;


[System.Serializable]
public class Activation2 : MonoBehaviour {
	public LookToTarget marines;
	public float activationdistance = 0;
	public Transform target;
	private GameObject targetObj;
	public Transform fighter;


	public void Start()
	{
		marines.enabled=false;
		GunShooter1.Shooting=false;
		targetObj = GameObject.FindWithTag("Enemy");
		if (targetObj!=null) {target = targetObj.GetComponent<Transform>();}
	
	}
	
	public void Update () {
		// The enemy is looked up again each frame. If none is tagged, the previous target is kept,
		// and once destroyed it compares equal to null, which counts as out of range.
		targetObj = GameObject.FindWithTag("Enemy");
		if (targetObj!=null) {target = targetObj.GetComponent<Transform>();}
			
		// Exactly one of these two branches runs, so a distance equal to activationdistance counts
		// as in range.
		if(target != null && Vector3.Distance (target.position, fighter.position) <= activationdistance)
		{
		   marines.enabled=true;	
		   GunShooter1.Shooting=true;
		}
		if(target == null || Vector3.Distance (target.position, fighter.position) > activationdistance)
		{
		   marines.enabled=false;
		   GunShooter1.Shooting=false;
		}
	}
}
