/*
 * Switches a car between AICarScript and EnemyAI control by its distance from one enemy picked
 * once at Start.
 */
using UnityEngine;

[System.Serializable]
public class Activation3 : MonoBehaviour {
	public EnemyAI ch;
	public AICarScript AI;
	public float activationdistance = 0;
	public Transform target;
	private GameObject[] targetObj;
	public Transform fighter;

	public void Start()
	{
		if(GameObject.FindGameObjectsWithTag("Enemy").Length > 0)
		{
			targetObj = GameObject.FindGameObjectsWithTag("Enemy");
			// Each pass overwrites target, so the last enemy in the returned array is kept; with
			// none tagged, target stays as set in the Inspector.
			for (var i = 0; i < targetObj.Length; i ++)
			{
				target = targetObj[i].GetComponent<Transform>();
			}
		}
	}
	
	public void Update () {
		// Outside activationdistance, or with no enemy, AICarScript runs. Within it, EnemyAI takes
		// over instead.
		if(target == null || Vector3.Distance (target.position, fighter.position) >= activationdistance)
		{
			ch.enabled=false;
			AI.enabled=true;
		}
		else
		{
			ch.enabled=true;	
			AI.enabled=false;
		}
	}
}
