/*
 * Adds each frame's elapsed seconds to delayTime, counting up from zero.
 */
using UnityEngine;

[System.Serializable]
public class activateWithDelay : MonoBehaviour {
	
	public GameObject activateThis;
	public float delay = 2f;
	private float delayTime = 0f;

	public void Update(){
		delayTime += Time.deltaTime;
	}
}
