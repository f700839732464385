using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The start: does the engine's part for the game's scenes and takes typed commands, one a line,
/// from standard input until its end, quit, or the game quits.
/// </summary>
public static class Program
{
    public static void Main()
    {
        PlayerPrefs.Open("PlayerPrefs.txt");
        Scenes.Register();
        Engine.Load(0);
        for (string line; !Engine.quit && (line = Console.ReadLine()) != null;)
        {
            Run(line);
        }
    }

    /// <summary>
    /// click NAME or click Class.NAME, key NAME, tilt X, drag DX DY, release, wait SECONDS, show,
    /// quit; anything else is said and skipped.
    /// </summary>
    public static void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (words.FirstOrDefault())
            {
                case null:
                    break;
                case "click" when Click(words[1]):
                    break;
                case "key" when Enum.TryParse(words[1], out KeyCode key) && key != KeyCode.None:
                    Input.Press(key);
                    Engine.Frame();
                    break;
                case "tilt":
                    Input.acceleration = new Vector3(Number(words[1]), 0, 0);
                    break;
                case "drag":
                    Input.mouseX = Number(words[1]);
                    Input.mouseY = Number(words[2]);
                    Input.mouseHeld = true;
                    break;
                case "release":
                    Input.mouseHeld = false;
                    Input.mouseX = Input.mouseY = 0;
                    break;
                case "wait":
                    Engine.Run(Number(words[1]));
                    break;
                case "show":
                    Console.Write(Engine.Describe());
                    break;
                case "quit":
                    Engine.quit = true;
                    break;
                default:
                    throw new FormatException();
            }
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
        {
            Console.WriteLine("unknown: " + line);
        }
    }

    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    /// <summary>
    /// A button: calls the public method of an active script, as the button's onClick does.
    /// </summary>
    static bool Click(string name)
    {
        string[] parts = name.Split('.');
        foreach (MonoBehaviour script in Engine.FindAll<MonoBehaviour>())
        {
            MethodInfo method = script.GetType().GetMethod(parts.Last(), BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, Type.EmptyTypes);
            if (method != null && (parts.Length == 1 || parts[0] == script.GetType().Name))
            {
                Engine.Call(() => method.Invoke(script, null));
                return true;
            }
        }
        return false;
    }
}
