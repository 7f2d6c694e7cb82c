/*
 * Hides the system cursor and draws a 32x32 texture at this object's screen position, as seen by
 * the camera on the Enemy-tagged object; the lookup repeats every frame.
 */
using UnityEngine;

public class mousePointer : MonoBehaviour
{
	public Texture2D cursorImage;
	public Transform myTransform;
	private Camera myCamera;
	private int cursorWidth = 32;
	private int cursorHeight = 32;

	private void  Start ()
	{
		myTransform = GameObject.FindWithTag("Enemy")?.GetComponent<Transform>();
		myCamera = GameObject.FindWithTag("Enemy")?.GetComponent<Camera>();
		// This object's own transform replaces the enemy's one found above.
		myTransform = transform;
		Screen.showCursor = false;
	}
	
	private void  Update ()
	{
		myTransform = GameObject.FindWithTag("Enemy")?.GetComponent<Transform>();
		myCamera = GameObject.FindWithTag("Enemy")?.GetComponent<Camera>();
		myTransform = transform;
		Screen.showCursor = false;
	}
	
	private void  OnGUI ()
	{
		// With no enemy there is nothing to point at.
		if (myCamera == null)
			return;
		Vector3 cursorPos = myCamera.WorldToScreenPoint(myTransform.position);
		// Screen points start at the bottom and GUI rects at the top, so y is flipped.
		cursorPos.y = Screen.height - cursorPos.y;
		
		GUI.DrawTexture(new Rect(cursorPos.x * 0.533f, cursorPos.y * 0.19f, cursorWidth, cursorHeight), cursorImage);
	}
}
