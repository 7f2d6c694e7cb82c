/*
 * Same tap handling: a touch beginning on the shoot texture nudges the player up if in the lower
 * screen half, down if in the upper.
 */
using UnityEngine;

public class Touch2 : MonoBehaviour
{
	
	public GameObject player;
	public GUITexture shootTextureRight;
	private void  Start ()
	{
	}
	
	private void  Update ()
	{
		if (Input.touchCount > 0) {
			if (shootTextureRight.HitTest(Input.GetTouch(0).position)) {
				// Only the Began frame counts, so holding a finger moves the player once.
				if (Input.GetTouch(0).phase == TouchPhase.Began) {
					Vector2 startPos = Input.GetTouch(0).position;
					double screenHalf = Screen.height / 2.0;
					if (startPos.y < screenHalf) {
						player.transform.Translate(Vector3.up * 0.5f * Time.deltaTime);
					} else if (startPos.y > screenHalf) {
						player.transform.Translate(Vector3.down * 0.5f * Time.deltaTime);
					}
				}
			}                     
		}
	}
}
