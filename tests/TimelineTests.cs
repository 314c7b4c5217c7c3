/*
 * Tests the clock, the event timeline, mood and the moves between scenes. Game.At sets the clock,
 * event and conversation counters just before a time or event boundary, then a short wait crosses
 * it. Later steps chain Play calls through the door, the dialogue choices and the computer, so
 * each check depends on the state the earlier commands left.
 */
using UnityEngine;
using Xunit;

/// <summary>The clock, the timeline and the mood, and the trips through time.</summary>
public class TimelineTests
{
    [Fact]
    public void Clock_counts_while_he_works_and_fires_one_event_a_frame_in_order()
    {
        // From clock 0, a 2.1 s wait makes the clock read "2", and mood and warmth still show
        // their starting values.
        Game.At(1, 0f, 0, 0, "wait 2.1");
        Assert.Equal("2", Game.Text("gameClock"));
        Assert.Equal("Mood: 1000", Game.Text("moodText"));
        Assert.Equal("Warmth: 22", Game.Text("warmthText"));

        // Starting at 10, the event there fires within the wait and eventN moves from 0 to 1,
        // while the clock still reads "10".
        Game.At(1, 10f, 0, 0, "wait 1");
        Assert.Equal(1, objectHelper.eventN);
        Assert.Equal("normal", Game.Sprite("lightbulb"));
        Assert.Equal("10", Game.Text("gameClock"));
        // The mood text shows mood cast to int, so any fraction is dropped.
        Assert.Equal("Mood: " + (int)objectHelper.mood, Game.Text("moodText"));
        Assert.True(objectHelper.mood < 990f);
    }

    [Fact]
    public void Past_at_58_brings_the_dung_salesman_then_the_present_at_66()
    {
        // The clock starts 0.1 s before 58, so the 0.2 s wait crosses it and loads the past.
        string past = Game.At(1, 57.9f, 13, 8, "wait 0.2");
        Assert.Contains("scene past", past);
        Assert.Equal("Er... what the?", Game.Text("speechText0"));

        string ring = Game.Play("wait 6");
        Assert.Contains("YES", ring);
        Assert.Contains("sound bellSound", ring);
        // The visitor's look is read from the second child of character.
        Assert.Equal("spriteSets11", Game.Find("character").transform.GetChild(1).GetComponent<SpriteRenderer>().sprite.name);
        Game.Play(Game.AnswerTheDoor);
        Assert.Equal("Dung Salesman", Game.Text("speechText1"));
        Game.Play("wait 3.2\nclick choiceText1\nwait 5\nclick choiceText0");
        Assert.False(objectHelper.busy);

        // Clicking the computer in the past returns to the present, where he is seated at x -6.5
        // with no speech left showing.
        string present = Game.Play("click computer\nwait 8");
        Assert.Contains("scene present", present);
        Assert.Equal(-6.5f, Game.Find("guy").transform.position.x, 3);
        Assert.True(Game.Get<Animator>("guyAnimation").GetCurrentAnimatorStateInfo(0).IsName("sitting"));
        Assert.Null(Game.Text("speechText0"));
    }

    [Fact]
    public void Future_at_96_brings_the_last_visitor_and_a_login_there_wins()
    {
        // As in the past test, 95.9 plus 0.2 s crosses 96 and loads the future.
        string future = Game.At(1, 95.9f, 21, 10, "wait 0.2");
        Assert.Contains("scene future", future);
        Assert.Equal("Where am I?!?", Game.Text("speechText0"));

        Game.Play("wait 6.5\n" + Game.AnswerTheDoor);
        Assert.Equal("Interdimentional Being", Game.Text("speechText1"));
        // Four choices, each after its line finishes, end the conversation, so busy is false when
        // it is over.
        Game.Play("wait 3.5\nclick choiceText0\nwait 5.5\nclick choiceText0\nwait 5.5\nclick choiceText0\nwait 1.5\nclick choiceText0");
        Assert.False(objectHelper.busy);

        Game.Play("click computer\nwait 7\nclick usernameText\ntype jsmith\nclick passwordText\ntype l33tSn1p3r\nclick loginButton\nwait 5.1");
        // A correct login in the future shows the win sprite 5.1 s later, and the win menu follows
        // within a further second.
        Assert.Equal("winSprite", Game.Sprite("monitor"));
        string win = Game.Play("wait 1");
        Assert.Contains("win", win);
        Assert.Equal("winSpriteList0", Game.Sprite("failMenu"));
        Assert.DoesNotContain("error", Game.Play("wait 1"));
    }

    [Fact]
    public void Timeline_past_its_last_event_runs_on_without_error()
    {
        // Event 23 at clock 103.5 lies past the timeline's last event; 1 s later the clock reads
        // "104" and no error is printed.
        string end = Game.At(3, 103.5f, 23, 11, "wait 1");
        Assert.DoesNotContain("error", end);
        Assert.Equal("104", Game.Text("gameClock"));
        Assert.Equal("Mood: " + (int)objectHelper.mood, Game.Text("moodText"));
    }
}
