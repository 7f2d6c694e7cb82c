// Stands in for the Unity engine: application, screen, input, saved preferences, resources,
// logging and the immediate-mode GUI. What would reach the device is only recorded.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum RuntimePlatform { LinuxPlayer, WindowsEditor }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        public static int loadedLevel { get; internal set; }

        // The switch takes effect at the end of the frame.
        public static void LoadLevel(int index) => Engine.pendingLevel = index;

        public static AsyncOperation LoadLevelAsync(int index)
        {
            LoadLevel(index);
            return new AsyncOperation();
        }

        public static void OpenURL(string url) => Engine.Report("url: " + url);

        public static void Quit()
        {
            Engine.QuitRequested = true;
            Engine.Report("quit");
        }
    }

    public static class Screen
    {
        public static int width = 1280;
        public static int height = 720;
        public static bool showCursor = true;
    }

    public enum AndroidActivityIndicatorStyle { Large }

    public static class Handheld
    {
        static AndroidActivityIndicatorStyle style;
        public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle value) => style = value;
        public static void StartActivityIndicator() => Engine.Report("indicator: " + style);
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Report("log: " + message);
    }

    public enum KeyCode
    {
        None, Escape, Space, Return, LeftArrow, RightArrow, UpArrow, DownArrow, Mouse0,
        Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position;
        public Vector2 deltaPosition;
        public TouchPhase phase;
    }

    /// <summary>The host sets each frame's input; what is pressed for one frame is cleared after it.</summary>
    public static class Input
    {
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), held = new HashSet<KeyCode>(), pressed = new HashSet<KeyCode>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static Vector2? click;

        public static Vector3 mousePosition;
        public static Touch[] touches = new Touch[0];
        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
        public static bool anyKeyDown => down.Count > 0;
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyDown(string name) => GetKeyDown(Key(name));
        public static bool GetKey(KeyCode key) => held.Contains(key) || pressed.Contains(key);
        public static bool GetMouseButton(int button) => GetKey(KeyCode.Mouse0 + button);
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0f;

        static KeyCode Key(string name) => name.Length == 1 && char.IsDigit(name[0]) ? KeyCode.Alpha0 + (name[0] - '0') : Enum.Parse<KeyCode>(name, true);

        /// <summary>The key goes down in the next frame and is up again after it.</summary>
        public static void Press(KeyCode key)
        {
            down.Add(key);
            pressed.Add(key);
        }

        public static void Hold(KeyCode key, bool isHeld)
        {
            if (isHeld && held.Add(key)) down.Add(key);
            if (!isHeld) held.Remove(key);
        }

        /// <summary>A click in the next frame at a point in GUI coordinates (y down from the top).</summary>
        public static void Click(float x, float y)
        {
            click = new Vector2(x, y);
            mousePosition = new Vector3(x, Screen.height - y, 0f);
            Press(KeyCode.Mouse0);
        }

        public static void SetAxis(string axisName, float value) => axes[axisName] = value;

        internal static void NextFrame()
        {
            down.Clear();
            pressed.Clear();
            click = null;
            touches = new Touch[0];
        }
    }

    /// <summary>Kept in memory; Save writes them to the host's file, read back at the next start.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        /// <summary>The file that Save writes, set by the host; none keeps them in memory only.</summary>
        public static string path;

        public static string GetString(string key) => values.TryGetValue(key, out object v) && v is string s ? s : "";
        public static int GetInt(string key) => values.TryGetValue(key, out object v) && v is int i ? i : 0;
        public static void SetString(string key, string value) => values[key] = value;
        public static void SetInt(string key, int value) => values[key] = value;

        public static void Save()
        {
            if (path != null)
                File.WriteAllLines(path, values.Select(p => p.Key + "\t" + (p.Value is int ? "int" : "string") + "\t" + p.Value));
        }

        internal static void Load()
        {
            values.Clear();
            if (path == null || !File.Exists(path)) return;
            foreach (string[] f in File.ReadAllLines(path).Select(l => l.Split('\t', 3)).Where(f => f.Length == 3))
                values[f[0]] = f[1] == "int" ? int.Parse(f[2]) : f[2];
        }
    }

    public static class Resources
    {
        /// <summary>The Resources folder beside the program.</summary>
        public static string folder = Path.Combine(AppContext.BaseDirectory, "Resources");

        public static Object Load(string path, Type systemTypeInstance) =>
            Directory.Exists(folder) && Directory.EnumerateFiles(folder).Any(f => Path.GetFileNameWithoutExtension(f) == path)
                ? new Texture2D { name = path }
                : null;
    }

    public enum ScaleMode { StretchToFill }

    public class GUIStyle
    {
        public string name;
        public int fontSize;
    }

    public class GUISkin : Object
    {
        public GUIStyle[] customStyles;
    }

    /// <summary>Records what each frame draws; a button is true when the frame's click lies in its rect.</summary>
    public static class GUI
    {
        public static GUISkin skin;
        public static int depth;
        public static Color color = Color.white;
        internal static bool inside;

        // As in the engine, the controls work only while OnGUI runs.
        static void Draw(string kind, Rect rect, string what)
        {
            if (!inside) throw new ArgumentException("You can only call GUI functions from inside OnGUI.");
            Engine.Drawn.Add((kind, rect, what));
        }

        public static bool Button(Rect position, string text, GUIStyle style)
        {
            Draw("button", position, text != "" ? text : style?.name);
            return Input.click is Vector2 p && position.Contains(p);
        }

        public static bool Button(Rect position, Texture image, GUIStyle style) => Button(position, image ? image.name : style?.name, style);

        public static void DrawTexture(Rect position, Texture image) => Draw("texture", position, image?.name);

        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) => DrawTexture(position, image);

        public static void Label(Rect position, string text) => Draw("label", position, text);

        public static void Box(Rect position, string text) => Draw("box", position, text);

        public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
        {
            Draw("slider", position, value.ToString("F2"));
            return value;
        }
    }
}
