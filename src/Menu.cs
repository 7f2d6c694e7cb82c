/*
 * Runs the main menu with Unity's immediate-mode GUI. The flags ishelpButtonClick, isQuit and
 * settingbool switch between a help overlay, the main button bar, a quit dialog and a settings
 * panel. Music and sound choices are stored in PlayerPrefs as the strings "True" and "False".
 * Start normalises them, the settings panel toggles them, and Update sets the global AudioListener
 * volume from the music key on every frame. The play button loads the scene at build index 1.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Menu : MonoBehaviour
{
    public bool ishelpButtonClick;

    public Texture helpText;

    public Texture musicOnText;

    public Texture musicOffText;

    public Texture texSoundOn;

    public Texture back;

    public Texture texSoundOff;

    public Texture texQuit;

    public AudioClip buttonClick;

    public Texture closebtn;

    public bool settingbool;

    public bool isQuit;

    public GUISkin mySkin;

    public Texture setting;

    private float SW;

    private float SH;

    private Rect rectTryMe;

    private bool istexTryMe;

    public GameObject MenuAudio;

    /// <summary>
    /// Most of the layout uses this one-time snapshot of the screen size, but some rectangles read
    /// Screen directly. rectTryMe is a square a quarter of the screen height in the lower-left
    /// corner: about 184 pixels at y≈536 on a 720-pixel-high screen.
    /// </summary>
    public Menu()
    {
        SW = Screen.width;
        SH = Screen.height;
        rectTryMe = new Rect(0f, Screen.height - Screen.height * 0.256f, Screen.height * 0.256f, Screen.height * 0.256f);
        istexTryMe = true;
    }

    public virtual void Start()
    {
        // Any stored value other than "False", including a missing key, becomes "True", so music
        // defaults to on.
        if (PlayerPrefs.GetString("MusicOn") == "False")
        {
            PlayerPrefs.SetString("MusicOn", "False");
            PlayerPrefs.Save();
        }
        else
        {
            PlayerPrefs.SetString("MusicOn", "True");
            PlayerPrefs.Save();
        }
        // Sound effects follow the same rule and also default to on.
        if (PlayerPrefs.GetString("SoundOn") == "False")
        {
            PlayerPrefs.SetString("SoundOn", "False");
            PlayerPrefs.Save();
        }
        else
        {
            PlayerPrefs.SetString("SoundOn", "True");
            PlayerPrefs.Save();
        }
    }

    public virtual void onModuleFailedEvent()
    {
        loadDisplayAd();
    }

    public virtual void loadDisplayAd()
    {
    }

    public virtual void Update()
    {
        // Escape flips isQuit, so the same key both opens and closes the quit dialog.
        if (Input.GetKeyDown(KeyCode.Escape)) isQuit = !isQuit;
        // AudioListener.volume is global, so turning music off silences every audio source, button
        // clicks included.
        if (PlayerPrefs.GetString("MusicOn") == "True")
        {
            PlayerPrefs.SetString("MusicOn", "True");
            AudioListener.volume = 1f;
        }
        if (PlayerPrefs.GetString("MusicOn") == "False") AudioListener.volume = 0f;
    }

    public virtual void OnGUI()
    {
        GUI.skin = mySkin;
        // The help overlay takes precedence over everything else. A full-screen button with no
        // image over the help picture closes it on any tap.
        if (ishelpButtonClick)
        {
            GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), helpText);
            if (GUI.Button(new Rect(0f, 0f, Screen.width, Screen.height), string.Empty, mySkin.customStyles[0])) ishelpButtonClick = false;
        }
        else 
        {
            // The button bar shows only while neither the quit dialog nor the settings panel is
            // open. Those two are separate ifs and can both draw in the same pass.
            if (!isQuit && !settingbool)
            {
                GUI.DrawTexture(new Rect(0f, Screen.height * 0.69f, Screen.width, Screen.height * 0.22f), back);
                // Opens a share page in the browser, except when running in the Windows editor.
                if (GUI.Button(new Rect(SW * 0.39f, SH * 0.73f, SW * 0.2f, SH * 0.15f), string.Empty, mySkin.customStyles[5]))
                {
                    // Click sounds play only while the SoundOn preference is "True".
                    if (PlayerPrefs.GetString("SoundOn") == "True") audio.PlayOneShot(buttonClick, 2f);
                    if (Application.platform != RuntimePlatform.WindowsEditor) Application.OpenURL("https://www.facebook.com/sharer/sharer.php?u=https://play.google.com/store/apps/details?id=com.example.death.race.car.wars");
                }
                if (GUI.Button(new Rect(SW * 0.08f, SH * 0.73f, SW * 0.2f, SH * 0.15f), string.Empty, mySkin.customStyles[4]))
                {
                    // Load only starts the device activity spinner; the scene switch itself is
                    // done by LoadLevel.
                    StartCoroutine(Load());
                    Application.LoadLevel(1);
                    if (PlayerPrefs.GetString("SoundOn") == "True") audio.PlayOneShot(buttonClick, 2f);
                }
                if (GUI.Button(new Rect(SW * 0.7f, SH * 0.73f, SW * 0.2f, SH * 0.15f), string.Empty, mySkin.customStyles[6]))
                {
                    if (Application.platform != RuntimePlatform.WindowsEditor) Application.OpenURL("https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en");
                    if (PlayerPrefs.GetString("SoundOn") == "True") audio.PlayOneShot(buttonClick, 2f);
                }
                if (GUI.Button(new Rect(SW * 0.89f, SH * 0.03f, SW * 0.08f, SH * 0.12f), string.Empty, mySkin.customStyles[7]))
                {
                    settingbool = true;
                    if (Application.platform != RuntimePlatform.WindowsEditor) settingbool = true;
                    if (PlayerPrefs.GetString("SoundOn") == "True") audio.PlayOneShot(buttonClick, 2f);
                }
            }
            if (isQuit)
            {
                GUI.DrawTexture(new Rect(0f, 0f, SW, SH), texQuit);
                // The first button quits the application; the second only closes the dialog.
                if (GUI.Button(new Rect(SW * 0.27f, SH * 0.33f, SW * 0.42f, SH * 0.12f), string.Empty, mySkin.customStyles[17])) Application.Quit();
                if (GUI.Button(new Rect(SW * 0.27f, SH * 0.53f, SW * 0.42f, SH * 0.12f), string.Empty, mySkin.customStyles[18])) isQuit = false;
            }
            if (settingbool)
            {
                GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), setting);
                if (GUI.Button(new Rect(SW * 0.78f, SH * 0.1f, SW * 0.2f, SH * 0.1f), string.Empty, mySkin.customStyles[11]))
                {
                    settingbool = false;
                    if (Application.platform != RuntimePlatform.WindowsEditor) settingbool = false;
                    if (PlayerPrefs.GetString("SoundOn") == "True") audio.PlayOneShot(buttonClick, 2f);
                }
                // Each toggle shows the image for the current state. A tap flips the preference
                // and saves it, the next GUI pass draws the other image, and Update applies the
                // volume change.
                if (PlayerPrefs.GetString("MusicOn") == "True")
                {
                    if (GUI.Button(new Rect(SW * 0.5f, SH * 0.58f, SW * 0.2f, SH * 0.15f), musicOnText, mySkin.customStyles[0]))
                    {
                        PlayerPrefs.SetString("MusicOn", "False");
                        PlayerPrefs.Save();
                    }
                }
                else 
                
                if (GUI.Button(new Rect(SW * 0.5f, SH * 0.58f, SW * 0.2f, SH * 0.15f), musicOffText, mySkin.customStyles[0]))
                {
                    PlayerPrefs.SetString("MusicOn", "True");
                    PlayerPrefs.Save();
                }
                if (PlayerPrefs.GetString("SoundOn") == "True")
                {
                    if (GUI.Button(new Rect(SW * 0.5f, SH * 0.38f, SW * 0.2f, SH * 0.15f), texSoundOn, mySkin.customStyles[0]))
                    {
                        PlayerPrefs.SetString("SoundOn", "False");
                        PlayerPrefs.Save();
                    }
                }
                else 
                
                if (GUI.Button(new Rect(SW * 0.5f, SH * 0.38f, SW * 0.2f, SH * 0.15f), texSoundOff, mySkin.customStyles[0]))
                {
                    PlayerPrefs.SetString("SoundOn", "True");
                    PlayerPrefs.Save();
                }
            }
        }
    }

    /// <summary>
    /// Loads the toggle and quit textures from Resources by name, replacing any textures assigned
    /// in the Inspector.
    /// </summary>
    public virtual void LoadMyResources()
    {
        musicOnText = (Texture) Resources.Load("Music_On_Btn", typeof(Texture));
        musicOffText = (Texture) Resources.Load("Music_Off_Btn", typeof(Texture));
        texSoundOn = (Texture) Resources.Load("Sound_On_Btn", typeof(Texture));
        texSoundOff = (Texture) Resources.Load("Sound_Off_Btn", typeof(Texture));
        texQuit = (Texture) Resources.Load("exit_bg", typeof(Texture));
    }

    /// <summary>
    /// Starts the large Android activity indicator before a scene load; the zero-second wait ends
    /// the coroutine after a single yield.
    /// </summary>
    public virtual IEnumerator Load()
    {
        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
        Handheld.StartActivityIndicator();
        yield return new WaitForSeconds(0f);
    }
}
