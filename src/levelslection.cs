/*
 * Runs the level-select screen. It shows five level buttons and unlocks each one after level 1
 * only when PlayerPrefs holds "true" for the previous level's cleared key. The last pick is kept
 * in the level1 to level5 flags, and the Play button turns it into an asynchronous scene load;
 * Back returns to scene 0. A counter, moved by right and left arrow buttons between 0 and 4,
 * decides which arrows are drawn. OnGUI does all the work, and FixedUpdate only advances a timer.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class levelslection : MonoBehaviour
{
	public int loadValue = 1;

	public float loadTime = 0f;

	private float SH = Screen.height;

	private float SW = Screen.width;

	public bool level1 = false;

	public bool level2 = false;

	public bool level3 = false;

	public bool level4 = false;

	public bool level5 = false;

	public GUISkin skins;

	public int counter = 0;

	public Texture LevelLocked;

	public Texture uLevel1;

	public Texture uLevel2;

	public Texture uLevel3;

	public Texture uLevel4;

	public Texture uLevel5;

	public AsyncOperation async;

	public bool b = true;

	[NonSerialized]
	public static bool wait1;

	public AudioClip buttonClick;

	public virtual void Start()
	{
		// Progress lives in PlayerPrefs, so selections start empty on every visit while unlocks
		// persist.
		level1 = false;
		level2 = false;
		PlayerPrefs.SetInt("menuscene", 0);
		counter = 0;
		PlayerPrefs.SetInt("LoadLevel", 1);
		Debug.Log(PlayerPrefs.GetInt("LoadFromLevelSelection"));
	}

	public virtual void Update()
	{
	}

	public virtual void XYZ()
	{
	}

	public virtual void FixedUpdate()
	{
		// Each fixed step adds 0.2; once loadTime reaches 3, after about fifteen steps, loadValue
		// goes up by one and the timer restarts.
		loadTime += 0.2f;
		if (!(loadTime < 3))
		{
			loadValue++;
			loadTime = 0;
		}
	}

	public virtual void OnGUI()
	{
		// A key that is not "true" reads as not cleared; a cleared level keeps its "true".
		if (PlayerPrefs.GetString("level1cleared") != "true") PlayerPrefs.SetString("level1cleared", "false");
		if (PlayerPrefs.GetString("level2cleared") != "true") PlayerPrefs.SetString("level2cleared", "false");
		if (PlayerPrefs.GetString("level3cleared") != "true") PlayerPrefs.SetString("level3cleared", "false");
		if (PlayerPrefs.GetString("level4cleared") != "true") PlayerPrefs.SetString("level4cleared", "false");
		// The background is drawn first so the buttons and lock textures after it sit on top.
		GUI.DrawTexture(new Rect(SW * 0.0008f, SH * 0.0005f, SW * 1f, SH * 1f), LevelLocked);
		// Level 1 has no unlock check. Every pick sets its own flag and clears the rest, so at
		// most one flag is true when Play is pressed.
		if (GUI.Button(new Rect(SW * 0.205f, SH * 0.55f, SW * 0.22f, SH * 0.28f), string.Empty, skins.customStyles[12]))
		{
			level1 = true;
			if ((level2 || level3) || (level4 || level5))
			{
				level2 = false;
				level3 = false;
				level4 = false;
				level5 = false;
			}
		}
		// The && short-circuits: while level 1 is not cleared, this button is never created and
		// cannot be clicked, and the lock texture drawn below covers its rect.
		if (PlayerPrefs.GetString("level1cleared") == "true" && GUI.Button(new Rect(SW * 0.03f, SH * 0.43f, SW * 0.22f, SH * 0.28f), string.Empty, skins.customStyles[13]))
		{
			level2 = true;
			if ((level1 || level3) || (level4 || level5))
			{
				level1 = false;
				level3 = false;
				level4 = false;
				level5 = false;
			}
		}
		if (PlayerPrefs.GetString("level2cleared") == "true" && GUI.Button(new Rect(SW * 0.37f, SH * 0.3f, SW * 0.22f, SH * 0.28f), string.Empty, skins.customStyles[14]))
		{
			level3 = true;
			if ((level1 || level2) || (level4 || level5))
			{
				level1 = false;
				level2 = false;
				level4 = false;
				level5 = false;
			}
		}
		if (PlayerPrefs.GetString("level3cleared") == "true" && GUI.Button(new Rect(SW * 0.38f, SH * 0.7f, SW * 0.22f, SH * 0.28f), string.Empty, skins.customStyles[15]))
		{
			level4 = true;
			if ((level1 || level2) || (level3 || level5))
			{
				level1 = false;
				level2 = false;
				level3 = false;
				level5 = false;
			}
		}
		if (PlayerPrefs.GetString("level4cleared") == "true" && GUI.Button(new Rect(SW * 0.15f, SH * 0.1f, SW * 0.28f, SH * 0.34f), string.Empty, skins.customStyles[16]))
		{
			level5 = true;
			if ((level1 || level2) || (level3 || level4))
			{
				level1 = false;
				level2 = false;
				level3 = false;
				level4 = false;
			}
		}
		// These lock images reuse the exact rects of the buttons above. The normalising at the top
		// makes the == "false" test match a level that was never played.
		if (PlayerPrefs.GetString("level1cleared") == "false")
		{
			GUI.DrawTexture(new Rect(SW * 0.03f, SH * 0.43f, SW * 0.22f, SH * 0.28f), uLevel2);
		}
		if (PlayerPrefs.GetString("level2cleared") == "false")
		{
			GUI.DrawTexture(new Rect(SW * 0.37f, SH * 0.3f, SW * 0.22f, SH * 0.28f), uLevel3);
		}
		if (PlayerPrefs.GetString("level3cleared") == "false")
		{
			GUI.DrawTexture(new Rect(SW * 0.38f, SH * 0.7f, SW * 0.22f, SH * 0.28f), uLevel4);
		}
		if (PlayerPrefs.GetString("level4cleared") == "false")
		{
			GUI.DrawTexture(new Rect(SW * 0.15f, SH * 0.1f, SW * 0.28f, SH * 0.34f), uLevel5);
		}
		if (GUI.Button(new Rect(SW * 0.675f, SH * 0.83f, SW * 0.27f, SH * 0.09f), string.Empty, skins.customStyles[11]))
		{
			Application.LoadLevel(0);
			if (PlayerPrefs.GetString("SoundOn") == "True")
			{
				audio.PlayOneShot(buttonClick, 2f);
			}
		}
		// Levels 1 to 5 map to build indices 2 to 6. With no level picked, no load starts, but the
		// click sound still plays.
		if (GUI.Button(new Rect(SW * 0.675f, SH * 0.68f, SW * 0.27f, SH * 0.09f), string.Empty, skins.customStyles[9]))
		{
			PlayerPrefs.SetInt("LoadFromLevelSelection", 0);
			if (level1 && (!level2 && (!level3 && (!level4 && !level5))))
			{
				Application.LoadLevelAsync(2);
			}
			if (level2 && (!level1 && (!level3 && (!level4 && !level5))))
			{
				Application.LoadLevelAsync(3);
			}
			if (level3 && (!level2 && (!level4 && (!level1 && !level5))))
			{
				Application.LoadLevelAsync(4);
			}
			if (level4 && (!level3 && (!level2 && (!level1 && !level5))))
			{
				Application.LoadLevelAsync(5);
			}
			if (level5 && (!level3 && (!level2 && (!level1 && !level4))))
			{
				Application.LoadLevelAsync(6);
			}
			if (PlayerPrefs.GetString("SoundOn") == "True")
			{
				audio.PlayOneShot(buttonClick, 2f);
			}
		}
		// At 4 the right arrow is hidden until the left arrow sets b again.
		if (counter == 4)
		{
			b = false;
		}
		if (b && GUI.Button(new Rect(SW * 0.89f, SH * 0.4f, SW * 0.08f, SH * 0.23f), string.Empty, skins.customStyles[8]))
		{
			counter++;
			print("counter:" + counter);
			if (counter == 5)
			{
				counter = 4;
			}
			if (PlayerPrefs.GetString("SoundOn") == "True")
			{
				audio.PlayOneShot(buttonClick, 2f);
			}
		}
		// With counter at 0 the left arrow is not drawn and OnGUI stops here, so nothing after
		// this line runs that frame.
		if (counter == 0)
		{
			return;
		}
		if (GUI.Button(new Rect(SW * 0.028f, SH * 0.4f, SW * 0.08f, SH * 0.23f), string.Empty, skins.customStyles[10]))
		{
			b = true;
			print("counter:" + counter);
			counter--;
			if (PlayerPrefs.GetString("SoundOn") == "True")
			{
				audio.PlayOneShot(buttonClick, 2f);
			}
			if (counter < 0)
			{
				Application.LoadLevel(0);
			}
		}
	}

	/// <summary>
	/// A coroutine runs up to its first yield inside StartCoroutine, so the large activity
	/// indicator appears at once; the zero-second wait then ends the coroutine.
	/// </summary>
	public virtual IEnumerator Load()
	{
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
		yield return new WaitForSeconds(0f);
	}
}
