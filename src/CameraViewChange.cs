/*
 * An on-screen button cycles through three states: both sideView and bonetView disabled, only
 * sideView enabled, then only bonetView enabled, before wrapping back to none.
 */
using UnityEngine;

public class CameraViewChange : MonoBehaviour {
	
	public Camera sideView;
	public Camera bonetView;
	
	public GUISkin cameraButton;
	
	private int cameraValue;
	
	void Start () {
		
		cameraValue = 0;
		
		sideView.enabled = false;
		bonetView.enabled = false;
	}
	
	void Update () 
	{
	
	}
	
	void OnGUI()
	{
		
		if (GUI.Button(new Rect(Screen.width * 0.88f, Screen.height * 0.18f, Screen.width * 0.12f, Screen.height * 0.14f), string.Empty, cameraButton.customStyles[0])) 
		{
			
			cameraValue++;
			
			// Wraps after state 2, so successive presses run 0, 1, 2, 0.
			if(cameraValue > 2)
			{
				cameraValue = 0;
			}
			
			if(cameraValue == 0)
			{
				sideView.enabled = false;
				bonetView.enabled = false;
			}
			else if(cameraValue == 1)
			{
				sideView.enabled = true;
				bonetView.enabled = false;
			}
			else if(cameraValue == 2)
			{
				sideView.enabled = false;
				bonetView.enabled = true;
			}
		}
	}
}
