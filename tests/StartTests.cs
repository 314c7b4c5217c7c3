/*
 * Drives the game from its title through the intro and the login. Each step is a command string
 * for Game, and each check reads the printed output, sprite names, GUIText values and animator
 * states. The waits are chained: every test continues from the state the previous Play left, so
 * changing one timing shifts the ones after it.
 */
using UnityEngine;
using Xunit;

/// <summary>The title, the intro with its tutorial, and the login.</summary>
public class StartTests
{
    [Fact]
    public void Title_flashes_until_a_key_then_shows_the_time_screens_and_loads_the_present()
    {
        string waited = Game.Title("show\nwait 7");
        Assert.Contains("startText \"Press any key\"", waited);
        // The character class accepts either clips0 or clips1 being played during the 7 s.
        Assert.Matches("sound clips[01]", waited);

        string pressed = Game.Play("key Return\nshow");
        Assert.Contains("sound timeScreen", pressed);
        Assert.Contains("timeScreen normal", pressed);
        Assert.DoesNotContain("startText", pressed);
        // 2.1 s after the key the time screen switches sprite, and 2 s more loads the present.
        // Together these match the 4.1 s that Game.Present waits.
        Assert.Contains("timeScreen getSomeWorkDone", Game.Play("wait 2.1\nshow"));
        Assert.Contains("scene present", Game.Play("wait 2"));
    }

    [Fact]
    public void Intro_walks_the_cup_to_the_radiator_and_back_then_opens_the_monitor()
    {
        // Present leaves the game 0.1 s into the scene, so here he has walked for 4.1 s and should
        // stand between x 7.4 and 7.8.
        Game.Present("wait 4");
        Assert.InRange(Game.Find("guy").transform.position.x, 7.4f, 7.8f);
        Assert.Equal("sprites0", Game.Sprite("tooltip"));
        Assert.Equal("0", Game.Text("gameClock"));

        Game.Play("click computer\nwait 0.5");
        Assert.False(Game.Get<SpriteRenderer>("tooltip").enabled);
        Assert.True(Game.Get<Animator>("guyAnimation").GetCurrentAnimatorStateInfo(0).IsName("walkingWithObject"));
        Game.Play("wait 3.5");
        Assert.True(Game.Get<Animator>("guyAnimation").GetCurrentAnimatorStateInfo(0).IsName("sitting"));
        // The cup is checked as the first child of guyAnimation once he sits.
        Assert.Equal("cup", Game.Find("guyAnimation").transform.GetChild(0).name);
        Game.Play("wait 1.5");
        // After sitting, the clock has moved off 0 within 1.5 s.
        Assert.NotEqual("0", Game.Text("gameClock"));

        Game.Play("wait 1.6");
        Assert.NotNull(Game.Find("monitor"));
        Assert.False(Game.Get<BoxCollider2D>("computer").enabled);
        Assert.Equal("sprites1", Game.Sprite("tooltip"));
        string clock = Game.Text("gameClock");
        Game.Play("wait 2");
        // The clock text is unchanged after 2 s, so time is held while the monitor is open.
        Assert.Equal(clock, Game.Text("gameClock"));
    }

    [Fact]
    public void Login_denies_a_wrong_password_and_loads_with_the_right_one()
    {
        // 4 s of walking, then 7 s after the click, reaches the login screen.
        Game.Present("wait 4\nclick computer\nwait 7");
        Game.Play("click usernameText\ntype jsmith\nclick passwordText\ntype wrong\nclick loginButton");
        Assert.Equal("Access denied", Game.Text("accessDenied"));
        // A wrong password leaves the monitor on its normal sprite and only shows the denial text.
        Assert.Equal("normal", Game.Sprite("monitor"));

        Game.Play("click passwordText\ntype l33tSn1p3r\nclick loginButton\nwait 0.1");
        Assert.Equal("loadingScreen", Game.Sprite("monitor"));
        Assert.True(Game.Get<SpriteRenderer>("loadingBar").enabled);
        Assert.Null(Game.Text("accessDenied"));
        Assert.True(Game.Get<SpriteRenderer>("tooltip").enabled);
        Game.Play("wait 2.5");
        // The tooltip shown during loading is gone 2.5 s later.
        Assert.False(Game.Get<SpriteRenderer>("tooltip").enabled);
    }
}
