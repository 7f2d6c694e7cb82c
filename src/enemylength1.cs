/*
 * Counts the objects tagged Enemy left in the level, draws a four-row kill tally while play runs,
 * and shows a level-complete panel once none remain. Update recounts every frame and sets the
 * static enemycount, pass and track fields. OnGUI reads them here, and mainscript reads pass to
 * draw its own level-complete panel. Start must reset those statics, because static fields keep
 * their values when a scene is reloaded.
 */
using System;
using UnityEngine;

[Serializable]
public class enemylength1 : MonoBehaviour
{
	public Texture texPause;

	public GameObject[] enemy;

	[NonSerialized]
	public static int enemycount;

	[NonSerialized]
	public static bool track;

	public Texture LeveLCompleteTex;

	public Texture carcross;

	public Texture carcross1;

	public Texture carcross2;

	public Texture carcross3;

	public Texture cartex;

	public Texture cartex1;

	public Texture cartex2;

	public Texture cartex3;

	/// <summary>
	/// Screen size is read once, when the component is created, so the rects below do not follow
	/// later resolution changes; font sizes read Screen.width live instead.
	/// </summary>
	private float SW = Screen.width;

	[NonSerialized]
	public static bool isPause;

	private float SH = Screen.height;

	public int counter = 0;

	public GUISkin guiSkin;

	[NonSerialized]
	public static bool pass;

	public AudioClip buttonClick;

	public Texture Paused;

	public GameObject carScript;

	public virtual void Start()
	{
		carScript.SetActive(true);
		// Statics outlive scene loads, so without this a replayed level would open with pass still
		// true and the panel showing.
		isPause = false;
		pass = false;
		track = false;
		enemy = GameObject.FindGameObjectsWithTag("Enemy");
	}

	public virtual void Update()
	{
		enemy = GameObject.FindGameObjectsWithTag("Enemy");
		enemycount = enemy.Length;
		// Zero enemies marks level 1 cleared for levelslection, which unlocks its level 2 button,
		// and stops GunShooter1 firing; this repeats on every frame after.
		if (enemycount <= 0)
		{
			PlayerPrefs.SetString("level1cleared", "true");
			GunShooter1.Shooting = false;
			pass = true;
			// counter latches, so track turns true only on the first cleared frame of this
			// instance.
			if (counter == 0)
			{
				track = true;
				counter = 1;
			}
		}
	}

	public virtual void DrawPauseDialog()
	{

	}

	public virtual void OnGUI()
	{
		GUI.skin = guiSkin;
		if (!(mainscript.isPause || pass || DamageManager1.isGameOver))
		{
			// Each row gets its cross once the count drops below that row's threshold: with 2
			// enemies left, the rows for 4 and 3 are crossed and two rows stay plain.
			if (enemycount < 4)
			{
				GUI.DrawTexture(new Rect(SW * 0.01f, SH * 0.11f, SW * 0.04f, SH * 0.05f), carcross);
			}
			GUI.DrawTexture(new Rect(SW * 0.052f, SH * 0.12f, SW * 0.1f, SH * 0.05f), cartex);
			if (enemycount < 3)
			{
				GUI.DrawTexture(new Rect(SW * 0.01f, SH * 0.17f, SW * 0.04f, SH * 0.05f), carcross1);
			}
			GUI.DrawTexture(new Rect(SW * 0.052f, SH * 0.18f, SW * 0.1f, SH * 0.05f), cartex1);
			if (enemycount < 2)
			{
				GUI.DrawTexture(new Rect(SW * 0.01f, SH * 0.23f, SW * 0.04f, SH * 0.05f), carcross2);
			}
			GUI.DrawTexture(new Rect(SW * 0.052f, SH * 0.24f, SW * 0.1f, SH * 0.05f), cartex2);
			if (enemycount < 1)
			{
				GUI.DrawTexture(new Rect(SW * 0.01f, SH * 0.29f, SW * 0.04f, SH * 0.05f), carcross3);
			}
			GUI.DrawTexture(new Rect(SW * 0.052f, SH * 0.3f, SW * 0.1f, SH * 0.05f), cartex3);
		}
		if (pass)
		{
			carScript.SetActive(false);
			// On a 1280-pixel-wide screen this gives font size 128.
			guiSkin.customStyles[0].fontSize = Screen.width / 10;
			GUI.DrawTexture(new Rect(SW * 0.25f, SH * 0.1f, SW * 0.5f, SH * 0.8f), LeveLCompleteTex);
			// The Menu, Replay and Next buttons differ only in the scene they load: index 0, the
			// current index, or the current index plus one.
			if (GUI.Button(new Rect(SW * 0.33f, SH * 0.35f, SW * 0.32f, SH * 0.1f), string.Empty, guiSkin.customStyles[1]))
			{
				PlayerPrefs.SetInt("LevelClear", 1);
				Application.LoadLevel(0);
				AudioListener.volume = 1f;
				if (PlayerPrefs.GetString("SoundOn") == "True")
				{
					audio.PlayOneShot(buttonClick, 2f);
				}
			}
			if (GUI.Button(new Rect(SW * 0.33f, SH * 0.49f, SW * 0.32f, SH * 0.1f), string.Empty, guiSkin.customStyles[2]))
			{
				PlayerPrefs.SetInt("LevelClear", 1);
				Time.timeScale = 1;
				carScript.SetActive(true);
				AudioListener.volume = 1f;
				Application.LoadLevel(Application.loadedLevel);
				if (PlayerPrefs.GetString("SoundOn") == "True")
				{
					audio.PlayOneShot(buttonClick, 2f);
				}
			}
			if (GUI.Button(new Rect(SW * 0.33f, SH * 0.63f, SW * 0.32f, SH * 0.1f), string.Empty, guiSkin.customStyles[4]))
			{
				PlayerPrefs.SetInt("LevelClear", 1);
				Time.timeScale = 1;
				AudioListener.volume = 1f;
				Application.LoadLevel(Application.loadedLevel + 1);
				if (PlayerPrefs.GetString("SoundOn") == "True")
				{
					audio.PlayOneShot(buttonClick, 2f);
				}
			}
		}
		guiSkin.customStyles[0].fontSize = Screen.width / 10;
	}
}
