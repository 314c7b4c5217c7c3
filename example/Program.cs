using System;
using UnityEngine;

/// <summary>
/// Starts the game: registers the scenes, loads the title and plays the commands typed on
/// standard input (see README.md).
/// </summary>
public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        Engine.LoadScene(0);
        Player.Run(Console.In);
    }
}
