/*
 * Shows a level-complete panel and pauses the game whenever any of the four static enemylength
 * pass flags is set. OnGUI checks the flags on every GUI pass and calls LeveLComplete, which draws
 * the backdrop and three buttons that load the menu, the current level or the next level. Each
 * button writes GameOver=1 to PlayerPrefs, starts the activity spinner, restores audio volume and
 * loads a scene. Start in the new scene sets timeScale back to 1.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class LevelComplete : MonoBehaviour
{
    public Texture LeveLCompleteTex;

    public GUISkin guiSkin;

    private float SW;

    private float SH;

    public AudioClip buttonClick;

    /// <summary>
    /// Screen size is captured once at construction, so every rectangle below is a fixed fraction
    /// of that size; on a 1280x720 screen the backdrop is 640x576 at (320, 72).
    /// </summary>
    public LevelComplete()
    {
        SW = Screen.width;
        SH = Screen.height;
    }

    public virtual void Start()
    {
        Time.timeScale = 1f;
    }

    public virtual void Update()
    {
    }

    public virtual void LeveLComplete()
    {
        // This runs on every GUI pass while a flag is set, so time stays frozen until a button
        // loads a scene.
        Time.timeScale = 0f;
        guiSkin.customStyles[0].fontSize = Screen.width / 10;
        GUI.DrawTexture(new Rect(SW * 0.25f, SH * 0.1f, SW * 0.5f, SH * 0.8f), LeveLCompleteTex);
        if (GUI.Button(new Rect(SW * 0.33f, SH * 0.35f, SW * 0.32f, SH * 0.1f), string.Empty, guiSkin.customStyles[1]))
        {
            PlayerPrefs.SetInt("GameOver", 1);
            StartCoroutine(Load());
            Application.LoadLevel(0);
            AudioListener.volume = 1f;
            if (PlayerPrefs.GetString("SoundOn") == "True") audio.PlayOneShot(buttonClick, 2f);
        }
        if (GUI.Button(new Rect(SW * 0.33f, SH * 0.49f, SW * 0.32f, SH * 0.1f), string.Empty, guiSkin.customStyles[2]))
        {
            PlayerPrefs.SetInt("GameOver", 1);
            StartCoroutine(Load());
            Time.timeScale = 1f;
            AudioListener.volume = 1f;
            Application.LoadLevel(Application.loadedLevel);
            if (PlayerPrefs.GetString("SoundOn") == "True") audio.PlayOneShot(buttonClick, 2f);
        }
        if (GUI.Button(new Rect(SW * 0.33f, SH * 0.63f, SW * 0.32f, SH * 0.1f), string.Empty, guiSkin.customStyles[4]))
        {
            PlayerPrefs.SetInt("GameOver", 1);
            StartCoroutine(Load());
            Time.timeScale = 1f;
            AudioListener.volume = 1f;
            // The flags are static, so they are cleared before the next scene loads; otherwise
            // OnGUI there would show this panel at once.
            enemylength1.pass = false;
            enemylength2.pass = false;
            enemylength3.pass = false;
            enemylength4.pass = false;
            Application.LoadLevel(Application.loadedLevel + 1);
            if (PlayerPrefs.GetString("SoundOn") == "True") audio.PlayOneShot(buttonClick, 2f);
        }
    }

    public virtual void OnGUI()
    {
        GUI.skin = guiSkin;
        GUI.depth = 0;
        if ((enemylength1.pass || enemylength2.pass) || enemylength3.pass || enemylength4.pass) LeveLComplete();
    }

    public virtual IEnumerator Load()
    {
        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
        Handheld.StartActivityIndicator();
        yield return new WaitForSeconds(0f);
    }
}
