/*
 * Lets the arrow keys turn a nearly stopped rigidbody and shows s1 and s2 only above speed 20.
 */
using UnityEngine;

public class rotate : MonoBehaviour
{
	private void  Start ()
	{
		s1.SetActive(false);
		s2.SetActive(false);
	}
	
	public GameObject s1;
	
	public GameObject s2;
	
	private void  Update ()
	{
		if (this.rigidbody.velocity.magnitude < 1f) {
			s1.SetActive(false);
			s2.SetActive(false);
			if (Input.GetKey(KeyCode.LeftArrow)) {
				// Turns seven degrees about y for each frame the key is held.
				transform.Rotate(0F, -7F, 0F);
			}
			if (Input.GetKey(KeyCode.RightArrow)) {
				transform.Rotate(0F, 7F, 0F);
			}
		}
		if (this.rigidbody.velocity.magnitude > 20f) {
			s1.SetActive(true);
			s2.SetActive(true);
		} else {
			s1.SetActive(false);
			s2.SetActive(false);
		}
	}
}
