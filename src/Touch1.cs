/*
 * Nudges the player when a touch begins on the shoot texture: up for a tap in the screen's lower
 * half, down for the upper half.
 */
using UnityEngine;

public class Touch1 : MonoBehaviour
{
	private void  Start ()
	{
	}
	
	public GameObject player;
	public GUITexture shootTextureRight;
	private void  Update ()
	{
		if (Input.touchCount > 0) {
			if (shootTextureRight.HitTest(Input.GetTouch(0).position)) {
				if (Input.GetTouch(0).phase == TouchPhase.Began) {
					Vector2 startPos = Input.GetTouch(0).position;
					double screenHalf = Screen.height / 2.0;
					// Touch y grows upward from the bottom; exactly on the midline, nothing moves.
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
