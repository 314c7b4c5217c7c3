/*
 * Exercises the pause, options and fail menus by sending keys, clicks and pointer moves through
 * Game. It reads the menu sprite names as the visible state of each screen. Tests that restart or
 * quit share AssertNewGame to check that the fresh game's clock, mood and counters are back at
 * their starting values. Global fields such as objectHelper.mood, DialogueHelper.lightN and the
 * soundHelper mute flags are set or read directly, and they rely on Game's reset to start each
 * test clean.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>The pause menu with its options, the fail menu, and the new games
/// that they start.</summary>
public class MenuTests
{
    [Fact]
    public void Pause_menu_highlights_resumes_goes_back_and_switches_the_options()
    {
        // The 4.1 s wait after Return reaches the present, and a further 4 s passes before Escape
        // pauses it.
        Game.Title("key Return\nwait 8.1\nkey Escape");
        Assert.Equal("spriteList0", Game.Sprite("menu"));
        Assert.False(Game.Get<BoxCollider2D>("computer").enabled);
        // Hovering buttons0 through buttons3 shows spriteList1 through spriteList4, while
        // spriteList0 is the menu with no button under the pointer.
        for (int i = 0; i < 4; i++) {
            Game.Play("mouse buttons" + i);
            Assert.Equal("spriteList" + (i + 1), Game.Sprite("menu"));
        }

        Game.Play("click buttons1\nwait 0.1");
        Assert.NotNull(Game.Find("areYouSure"));
        // A second click on buttons1 closes the confirmation without restarting, since the later
        // steps still run in the same game.
        Game.Play("click buttons1\nwait 0.1");
        Assert.Null(Game.Find("areYouSure"));
        string screen = Game.Play("click computer\nwait 0.5\nkey Escape\nwait 0.1\nshow");
        Assert.Contains("tooltip sprites0", screen);
        // Exactly one line of the shown screen may start with "menu ", so pausing after clicking
        // the computer must not stack a second menu.
        Assert.Single(Regex.Matches(screen, "^menu ", RegexOptions.Multiline));

        Game.Play("click buttons2");
        Assert.Equal("optionsSpriteList0", Game.Sprite("menu"));
        Game.Play("click buttons0\nwait 0.1");
        Assert.True(soundHelper.musicMuted);
        Assert.Equal("optionsSpriteList4", Game.Sprite("menu"));
        // The pointer then moves to 5 4, so optionsSpriteList9 is read with the pointer there
        // rather than over a button.
        Game.Play("click buttons1\nmouse 5 4");
        Assert.True(soundHelper.soundsMuted);
        Assert.Equal("optionsSpriteList9", Game.Sprite("menu"));
        Game.Play("key Escape");
        Assert.Equal("spriteList0", Game.Sprite("menu"));

        Game.Play("click buttons0\nwait 0.1");
        Assert.Null(Game.Find("menu"));
        Assert.True(Game.Get<BoxCollider2D>("computer").enabled);
    }

    [Fact]
    public void Mood_at_0_fails_and_the_fail_menu_starts_the_present_anew()
    {
        Game.At(1, 4.9f, 0, 0);
        // Mood is set after loading, so the 0.2 s wait takes it to 0 and brings up the fail menu.
        objectHelper.mood = 5f;
        Game.Play("wait 0.2");
        Assert.Equal("spriteList0", Game.Sprite("failMenu"));
        Assert.False(Game.Get<BoxCollider2D>("phone").enabled);

        AssertNewGame(Game.Play("click buttons0\nwait 0.1"));
    }

    [Fact]
    public void Pause_menu_restart_once_sure_starts_the_present_anew()
    {
        Game.At(1, 30f, 6, 4);
        // Mood is set to 500, so a return to 1000 in AssertNewGame can only come from the restart.
        objectHelper.mood = 500f;
        AssertNewGame(Game.Play("key Escape\nclick buttons1\nclick buttons0\nwait 0.1"));
    }

    [Fact]
    public void Quit_once_sure_goes_to_the_title_where_a_new_game_starts_afresh()
    {
        Game.At(1, 30f, 6, 4);
        // lightN is set to 2 before quitting, so the check that it reads 0 at the end shows that
        // the new game reset it.
        DialogueHelper.lightN = 2;
        Assert.Contains("scene title", Game.Play("key Escape\nclick buttons3\nclick buttons0\nwait 0.1"));
        AssertNewGame(Game.Play("key Return\nwait 4.1"));
        Assert.Equal(0, DialogueHelper.lightN);
    }

    /// <summary>The intro walk with the cup, mood from 1000, clock 0, and the phone first at 5.</summary>
    static void AssertNewGame(string output)
    {
        Assert.Contains("scene present", output);
        Assert.True(Game.Get<Animator>("guyAnimation").GetCurrentAnimatorStateInfo(0).IsName("walkingWithObject"));
        // The range allows for the little mood lost in the 0.1 s after the present loads.
        Assert.InRange(objectHelper.mood, 999.9f, 1000f);
        Assert.Equal("0", Game.Text("gameClock"));
        Assert.Equal(0, objectHelper.eventN);
        Assert.Equal(0, objectHelper.conversationN);
    }

    [Fact]
    public void Muting_in_the_options_silences_the_sounds_and_the_music()
    {
        // This mutes sounds with buttons1 and music with buttons0, goes back, and resumes. The 4 s
        // wait from clock 4 passes the phone's first ring at 5 without any sound being printed.
        string sounds = Game.At(1, 4f, 0, 0, "key Escape\nclick buttons2\nclick buttons1\nclick buttons0\nkey Escape\nclick buttons0\nwait 4");
        Assert.DoesNotContain("sound phone", sounds);
        Assert.DoesNotContain("sound glitchPlayer", sounds);

        // Only sounds are unmuted here, so the glitch sound returns while the music stays muted
        // for the checks that follow.
        string back = Game.Play("key Escape\nclick buttons2\nclick buttons1\nkey Escape\nclick buttons0\nwait 5");
        Assert.Contains("sound glitchPlayer", back);

        string title = Game.Play("key Escape\nclick buttons3\nclick buttons0\nwait 0.1");
        Assert.Contains("scene title", title);
        Assert.DoesNotContain("sound TitleManager", title);
        Assert.DoesNotContain("sound music", Game.Play("key Return\nwait 4.1"));
    }
}
