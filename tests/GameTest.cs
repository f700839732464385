using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from the scenes as the start builds them, with clean PlayerPrefs, and drives
/// them with the start's commands; what the game writes is kept for the checks.
/// </summary>
public abstract class GameTest
{
    protected readonly StringWriter output = new StringWriter();

    protected GameTest()
    {
        Console.SetOut(output);
        PlayerPrefs.Open(Path.GetTempFileName());
        AudioListener.pause = Engine.quit = false;
        Input.acceleration = new Vector3(0, 0, 0);
        Scenes.Register();
    }

    protected static void Run(params string[] commands)
    {
        foreach (string command in commands)
        {
            Program.Run(command);
        }
    }

    protected static void Open(int scene)
    {
        Engine.Load(scene);
        Engine.Frame();
    }

    /// <summary>
    /// The menu's first start, then the level, with the controls picked.
    /// </summary>
    protected static void Level(int level, string controls = "tild")
    {
        Open(1);
        PlayerPrefs.SetInt("level", level);
        Open(2);
        Run("click " + controls);
    }

    protected static T Get<T>() => Engine.FindAll<T>().First();
    protected static bool Shown(string name) => GameObject.Find(name) != null;
    protected static string Text(string name) => GameObject.Find(name).GetComponent<Text>().text;

    /// <summary>
    /// What a shot car tells the Game manager.
    /// </summary>
    protected static void Kill(int cars, bool civilians = false)
    {
        for (int i = 0; i < cars; i++)
        {
            if (civilians)
            {
                Get<Gamemanager>().traficDestroied();
            }
            else
            {
                Get<Gamemanager>().enemyDestroied();
            }
        }
    }
}
