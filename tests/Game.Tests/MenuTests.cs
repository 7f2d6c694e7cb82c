/*
 * Drives the main menu (scene 0) and the level selection (scene 1) by pressing their drawn
 * buttons. It checks the stored sound and music settings, the scene loaded, the link and click
 * events, and which widgets are drawn. One test keeps its prefs in a temp file and restarts with
 * Engine.Start to show that the settings survive.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The main menu and the level selection.
public class MenuTests
{
    [Fact]
    public void MenuStartsTheLevelSelectionAndOpensItsLinks()
    {
        Play.Start(0);
        Play.Frames();
        // On a first run, both settings are stored as the string "True".
        Assert.Equal("True", PlayerPrefs.GetString("MusicOn"));
        Assert.Equal("True", PlayerPrefs.GetString("SoundOn"));
        Play.Press("menu/5");
        Assert.Contains(Engine.Events, e => e.StartsWith("url: https://www.facebook.com/sharer"));
        Play.Press("menu/6");
        Assert.Contains(Engine.Events, e => e.StartsWith("url: https://play.google.com/store/apps/developer"));
        Play.Press("menu/4");
        // Starting the level selection logs a large indicator and a click, then loads scene 1.
        Assert.True(Play.Heard("indicator: Large") && Play.Heard("sound: click"));
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void SettingsTogglesSilenceTheGameAndPersistAcrossARestart()
    {
        string prefs = Path.GetTempFileName();
        // Keeps only a fresh path, so the prefs start empty and are then written to that path.
        File.Delete(prefs);
        Play.Start(0, prefs);
        Play.Frames();
        Play.Press("menu/7");
        Play.Press("musicOn");
        // Music off still leaves the volume at 1 in the frame of the press; it drops to 0 on the
        // next frame.
        Assert.Equal(1f, AudioListener.volume);
        Play.Frames();
        Assert.Equal(0f, AudioListener.volume);
        Play.Press("soundOn");
        Play.Press("menu/11");
        Play.Frames();
        Assert.True(Play.Shows("menu/4"));

        // Engine.Start, unlike Play.Start, leaves PlayerPrefs.path unchanged, so the saved
        // settings are read back.
        Engine.Start(0);
        Play.Frames();
        Assert.Equal("False", PlayerPrefs.GetString("MusicOn"));
        Assert.Equal(0f, AudioListener.volume);
        Play.Press("menu/4");
        // With sound off, buttons make no click.
        Assert.False(Play.Heard("sound: click"));
        Engine.Start(0);
        Play.Frames();
        Play.Press("menu/7");
        Play.Press("musicOff");
        Play.Frames();
        Assert.Equal(1f, AudioListener.volume);
        File.Delete(prefs);
    }

    [Fact]
    public void EscapeTogglesTheQuitDialogAndHelpClosesOnAnyTap()
    {
        Play.Start(0);
        Play.Key(KeyCode.Escape);
        Assert.True(Play.Shows("quitDialog"));
        Assert.False(Play.Shows("menu/4"));
        Play.Press("menu/18");
        Play.Frames();
        Assert.False(Play.Shows("quitDialog"));
        Play.Key(KeyCode.Escape);
        Play.Press("menu/17");
        Assert.True(Engine.QuitRequested);

        Play.Start(0);
        var menu = Play.Find("Menu").GetComponent<Menu>();
        menu.ishelpButtonClick = true;
        Play.Frames();
        // While help is open, only the help text and one button are drawn, in that order.
        Assert.Equal(new[] { "helpText", "menu/0" }, Engine.Drawn.Select(d => d.what));
        Play.Click(5, 5);
        Assert.False(menu.ishelpButtonClick);
    }

    [Fact]
    public void TheWindowsEditorOpensNoLinksAndResourcesReplaceTheButtons()
    {
        Play.Start(0);
        // Set after Play.Start, which resets the platform to LinuxPlayer. In the editor the link
        // button still clicks but opens no URL.
        Application.platform = RuntimePlatform.WindowsEditor;
        Play.Frames();
        Play.Press("menu/5");
        Assert.True(Play.Heard("sound: click"));
        Assert.DoesNotContain(Engine.Events, e => e.StartsWith("url:"));
        var menu = Play.Find("Menu").GetComponent<Menu>();
        menu.LoadMyResources();
        Assert.Equal(new[] { "Music_On_Btn", "Music_Off_Btn", "Sound_On_Btn", "Sound_Off_Btn", "exit_bg" },
            new[] { menu.musicOnText, menu.musicOffText, menu.texSoundOn, menu.texSoundOff, menu.texQuit }.Select(t => t.name));
    }

    [Fact]
    public void LevelSelectionPlaysTheChosenLevel()
    {
        Play.Start(1);
        Play.Frames(16);
        Assert.Equal(0, PlayerPrefs.GetInt("menuscene"));
        Assert.Equal(1, PlayerPrefs.GetInt("LoadLevel"));
        // After 16 frames the selection has stored its prefs, has a loadValue of 2, and shows
        // levels 2 to 5 as locked.
        Assert.Equal(2, Play.Find("LevelSelection").GetComponent<levelslection>().loadValue);
        Assert.True(new[] { "locked2", "locked3", "locked4", "locked5" }.All(Play.Shows));
        // Play with no level chosen stays on scene 1. Choosing the first level and then Play loads
        // scene 2.
        Play.Press("levels/9");
        Assert.Equal(1, Application.loadedLevel);
        Play.Press("levels/12");
        Play.Press("levels/9");
        Assert.Equal(2, Application.loadedLevel);

        // A cleared level 1 stays cleared and unlocks level 2.
        Play.Start(1);
        PlayerPrefs.SetString("level1cleared", "true");
        Play.Frames();
        Play.Press("levels/13");
        Play.Press("levels/9");
        // With level1cleared set before the first frame, the next level is selectable and loads
        // scene 3.
        Assert.Equal(3, Application.loadedLevel);
    }

    [Fact]
    public void PlayNeedsExactlyOneLevelAndTheArrowsPageFromZeroToFour()
    {
        Play.Start(1);
        Play.Frames();
        var levels = Play.Find("LevelSelection").GetComponent<levelslection>();
        levels.level1 = levels.level2 = true;
        // With two levels chosen at once, Play does nothing.
        Play.Press("levels/9");
        Assert.Equal(1, Application.loadedLevel);
        Assert.False(Play.Shows("levels/10"));
        // Four presses of the forward arrow take counter from 0 to 4, where that arrow is hidden.
        // One press back returns to 3 and shows it again.
        for (int i = 0; i < 4; i++) Play.Press("levels/8");
        Assert.Equal(4, levels.counter);
        Play.Frames();
        Assert.False(Play.Shows("levels/8"));
        Play.Press("levels/10");
        Play.Frames();
        Assert.Equal(3, levels.counter);
        Assert.True(Play.Shows("levels/8"));
        Play.Press("levels/11");
        Assert.Equal(0, Application.loadedLevel);
    }
}
