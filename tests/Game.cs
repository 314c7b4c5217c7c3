using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts a game as a new process would, with example's scenes, and plays the player's commands.
/// </summary>
public static class Game
{
    static StringWriter output;

    static void New()
    {
        Engine.Reset();
        Scenes.Register();
        objectHelper.Reset_Game();
        soundHelper.musicMuted = false;
        soundHelper.soundsMuted = false;
        output = new StringWriter();
        Engine.Out = output;
    }

    /// <summary>From the title, as the game starts.</summary>
    public static string Title(string commands = "")
    {
        New();
        Engine.LoadScene(0);
        return Play(commands);
    }

    /// <summary>From the title into the present's first entry, 0.1 s after it loads.</summary>
    public static string Present(string commands = "")
    {
        Title("key Return\nwait 4.1");
        return Play(commands);
    }

    /// <summary>A scene loaded with objectHelper's state as the timeline leaves it there.</summary>
    public static string At(int scene, float clock, int eventN, int conversationN, string commands = "")
    {
        New();
        objectHelper.start = false;
        objectHelper.afk = false;
        objectHelper.gameTimer = clock;
        objectHelper.eventN = eventN;
        objectHelper.conversationN = conversationN;
        Engine.LoadScene(scene);
        return Play(commands);
    }

    /// <summary>At a ringing door: walks there, turns and pulls the knob open, and waits for the
    /// visitor's first line.</summary>
    public const string AnswerTheDoor = "click door\nwait 4.2\nmouse knob -0.5 0\ndown\nmouse 0 2\nmouse 2 0.3\nmouse 2 -2\nup\nwait 1.1";

    /// <summary>Plays each line as a command; returns what they printed.</summary>
    public static string Play(string commands)
    {
        int from = output.GetStringBuilder().Length;
        foreach (string line in commands.Split('\n')) Player.Command(line);
        return output.ToString().Substring(from);
    }

    public static GameObject Find(string name) { return Engine.Find(name); }

    public static T Get<T>(string name) { return Engine.Find(name).GetComponent<T>(); }

    public static string Sprite(string name) { return Get<SpriteRenderer>(name).sprite.name; }

    /// <summary>The text of an enabled GUIText, or null when it is hidden.</summary>
    public static string Text(string name)
    {
        GUIText text = Get<GUIText>(name);
        return text.enabled ? text.text : null;
    }
}
