/*
 * Drives the in-game pause button, the pause dialog and the level-complete panel. Pausing takes
 * two steps: OnGUI records a click on the pause button, then Update, which also reacts to Escape,
 * freezes Time.timeScale, mutes the AudioListener and sets the static isPause. OnGUI reads isPause
 * to draw the dialog each frame. The panel appears while the static enemylength1.pass is true, in
 * the same area where enemylength1 draws its own panel.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class mainscript : MonoBehaviour
{
	public Texture texPause;

	public GUISkin guiSkin;

	private float SW = Screen.width;

	private float SH = Screen.height;

	public Texture Paused;

	public Texture LeveLCompleteTex;

	public AudioClip buttonClick;

	[NonSerialized]
	public static bool isPause;

	public bool showAdd = true;

	// Set by the pause button in OnGUI, where GUI controls must run; Update pauses on the next frame.
	private bool pausePressed;

	public virtual void Start()
	{
		// Time.timeScale is global and survives scene loads, so a scene entered after a pause
		// would otherwise start frozen.
		Time.timeScale = 1;
		// isPause is static too, shared with enemylength1, and is reset for the same reason.
		isPause = false;
		// So are the level-complete flags: a level left with Menu would open the next one chosen
		// with its panel.
		enemylength1.pass = enemylength2.pass = enemylength3.pass = enemylength4.pass = false;
	}

	public virtual void Update()
	{
		if (pausePressed || Input.GetKeyDown(KeyCode.Escape))
		{
			pausePressed = false;
			Time.timeScale = 0;
			isPause = true;
			if (PlayerPrefs.GetString("SoundOn") == "True")
			{
				audio.PlayOneShot(buttonClick, 2f);
			}
			AudioListener.volume = 0f;
		}
	}

	public virtual void DrawPauseDialog()
	{
		// The PlayerPrefs flag is set only on the first draw of the dialog, once per instance of
		// this component.
		if (showAdd)
		{
			PlayerPrefs.SetInt("chartboost", 1);
			showAdd = false;
		}
		// This is reapplied every frame the dialog is drawn; only Resume and Restart put it back
		// to 1.
		Time.timeScale = 0;
		guiSkin.customStyles[0].fontSize = Screen.width / 10;
		GUI.DrawTexture(new Rect(SW * 0.25f, SH * 0.1f, SW * 0.5f, SH * 0.8f), Paused);
		if (GUI.Button(new Rect(SW * 0.33f, SH * 0.58f, SW * 0.32f, SH * 0.1f), string.Empty, guiSkin.customStyles[3]))
		{
			// Load runs up to its first yield here, which starts the activity indicator before the
			// scene change; LoadLevel takes effect after this frame, so the lines below still run.
			StartCoroutine(Load());
			Application.LoadLevel(0);
			AudioListener.volume = 1f;
			if (PlayerPrefs.GetString("SoundOn") == "True")
			{
				audio.PlayOneShot(buttonClick, 2f);
			}
		}
		// Resume undoes every change Update made on pause.
		if (GUI.Button(new Rect(SW * 0.33f, SH * 0.3f, SW * 0.32f, SH * 0.1f), string.Empty, guiSkin.customStyles[1]))
		{
			Time.timeScale = 1;
			isPause = false;
			if (PlayerPrefs.GetString("SoundOn") == "True")
			{
				audio.PlayOneShot(buttonClick, 2f);
			}
			AudioListener.volume = 1f;
		}
		if (GUI.Button(new Rect(SW * 0.33f, SH * 0.44f, SW * 0.32f, SH * 0.1f), string.Empty, guiSkin.customStyles[2]))
		{
			Time.timeScale = 1;
			StartCoroutine(Load());
			AudioListener.volume = 1f;
			Application.LoadLevel(Application.loadedLevel);
			if (PlayerPrefs.GetString("SoundOn") == "True")
			{
				audio.PlayOneShot(buttonClick, 2f);
			}
		}
	}

	public virtual void LeveLComplete()
	{
		Time.timeScale = 0;
		guiSkin.customStyles[0].fontSize = Screen.width / 10;
		GUI.DrawTexture(new Rect(SW * 0.25f, SH * 0.1f, SW * 0.5f, SH * 0.8f), LeveLCompleteTex);
		if (GUI.Button(new Rect(SW * 0.33f, SH * 0.35f, SW * 0.32f, SH * 0.1f), string.Empty, guiSkin.customStyles[1]))
		{
			// The three buttons mirror enemylength1's panel but write GameOver instead of
			// LevelClear.
			PlayerPrefs.SetInt("GameOver", 1);
			StartCoroutine(Load());
			Application.LoadLevel(0);
			AudioListener.volume = 1f;
			if (PlayerPrefs.GetString("SoundOn") == "True")
			{
				audio.PlayOneShot(buttonClick, 2f);
			}
		}
		if (GUI.Button(new Rect(SW * 0.33f, SH * 0.49f, SW * 0.32f, SH * 0.1f), string.Empty, guiSkin.customStyles[2]))
		{
			PlayerPrefs.SetInt("GameOver", 1);
			StartCoroutine(Load());
			Time.timeScale = 1;
			AudioListener.volume = 1f;
			Application.LoadLevel(Application.loadedLevel);
			if (PlayerPrefs.GetString("SoundOn") == "True")
			{
				audio.PlayOneShot(buttonClick, 2f);
			}
		}
		if (GUI.Button(new Rect(SW * 0.33f, SH * 0.63f, SW * 0.32f, SH * 0.1f), string.Empty, guiSkin.customStyles[4]))
		{
			PlayerPrefs.SetInt("GameOver", 1);
			StartCoroutine(Load());
			Time.timeScale = 1;
			AudioListener.volume = 1f;
			Application.LoadLevel(Application.loadedLevel + 1);
			if (PlayerPrefs.GetString("SoundOn") == "True")
			{
				audio.PlayOneShot(buttonClick, 2f);
			}
		}
	}

	public virtual void OnGUI()
	{
		if (GUI.Button(new Rect(SW * 0.9f, SH * 0.01f, SH * 0.108f, SH * 0.108f), texPause, guiSkin.customStyles[0]))
		{
			pausePressed = true;
		}
		if (isPause)
		{
			DrawPauseDialog();
		}
		GUI.depth = 1;
		// Only enemylength1's flag is checked, whatever level is loaded.
		if (enemylength1.pass)
		{
			LeveLComplete();
		}
	}

	public virtual IEnumerator Load()
	{
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
		yield return new WaitForSeconds(0f);
	}
}
