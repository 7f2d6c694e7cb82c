/*
 * Makes a GUI texture follow the first touch: each frame that touch moves, the texture's pixel
 * inset corner is placed at the touch position while its width and height are kept.
 */
using UnityEngine;




	
[System.Serializable]
public class t : MonoBehaviour {
	public GUITexture touchGesture;

	public virtual void Start () {}

	public virtual void Update () {
		Touch myTouch = new Touch();
		if (Input.touchCount > 0) { 
			myTouch = Input.touches[0];
			if (myTouch.phase == TouchPhase.Moved) {
				touchGesture.pixelInset = new Rect(myTouch.position.x, myTouch.position.y,
				                                   touchGesture.pixelInset.width, touchGesture.pixelInset.height);
			
			}
		}
	}

	public virtual void Main () {}
}
