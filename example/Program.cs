// The start: plays the engine's host part. It registers the scenes, starts at the menu on a
// 1280x720 screen, and reads the player's input from standard input, one command a line.
using System;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Program
{
    const string Help = @"Commands, one a line:
  click X Y            click at a point in GUI coordinates (x right, y down from the top) for one frame
  key NAME             press a key for one frame (Escape, Alpha1, X, LeftArrow, ...)
  hold NAME            hold a key down until it is released
  release NAME         release a held key
  touch X Y PHASE      a touch at a screen point (y up from the bottom) for one frame; PHASE is Began, Moved, Stationary or Ended
  frames N             run N frames (50 a second)
  screen               list what the last frame drew, with each rect's centre
  quit                 end the game (so does the end of input)";

    static string last;
    static int repeats;

    public static int Main(string[] args)
    {
        // Any argument prints the help and stops the game; only a first argument of exactly --help
        // exits with 0, anything else with 1.
        if (args.Length > 0) { Console.WriteLine(Help); return args[0] == "--help" ? 0 : 1; }
        Screen.width = 1280;
        Screen.height = 720;
        // Set before Engine.Start, which loads the prefs from this path.
        PlayerPrefs.path = Path.Combine(AppContext.BaseDirectory, "playerprefs.txt");
        Engine.Output = Print;
        Scenes.Register();
        Engine.Start(0);
        // One frame runs before any input is read, so the menu's Awake, Start and OnGUI have run
        // and screen can list it at once.
        Engine.Frame();
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // A missing word, a number that won't parse, an unknown key or phase name, or an
            // unknown command (Run's default) only prints the help; any other exception still ends
            // the program.
            try { Run(w); }
            catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
            {
                Console.WriteLine("Not understood: " + line + "\n" + Help);
            }
            // Flushes a held-back repeat count after each command, so it is never carried into the
            // next command's output.
            Print(null);
        }
        return 0;
    }

    static void Run(string[] w)
    {
        if (w.Length == 0) return;
        switch (w[0])
        {
            case "click": Input.Click(float.Parse(w[1]), float.Parse(w[2])); Engine.Frame(); break;
            case "key": Input.Press(Enum.Parse<KeyCode>(w[1], true)); Engine.Frame(); break;
            // hold and release run no frame themselves.
            case "hold": Input.Hold(Enum.Parse<KeyCode>(w[1], true), true); break;
            case "release": Input.Hold(Enum.Parse<KeyCode>(w[1], true), false); break;
            case "touch":
                Input.touches = new[] { new Touch { position = new Vector2(float.Parse(w[1]), float.Parse(w[2])), phase = Enum.Parse<TouchPhase>(w[3], true) } };
                Engine.Frame();
                break;
            case "frames": Engine.Frames(int.Parse(w[1])); break;
            case "screen":
                foreach (var d in Engine.Drawn)
                    Console.WriteLine($"{d.kind,-8} {d.what,-20} {d.rect}  centre {d.rect.x + d.rect.width / 2:F0} {d.rect.y + d.rect.height / 2:F0}");
                break;
            default: throw new FormatException();
        }
    }

    // Prints what the game reports, a run of the same line once with its count; null ends the run.
    static void Print(string line)
    {
        // A run of a, a, a, b prints a, then "(the line above 2 more times)", then b.
        if (line != null && line == last) { repeats++; return; }
        if (repeats > 0) Console.WriteLine($"  (the line above {repeats} more times)");
        last = line;
        repeats = 0;
        if (line != null) Console.WriteLine(line);
    }
}
