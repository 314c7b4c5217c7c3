/*
 * Plays the game's timed interruptions through the Game helper and checks what the player would
 * see. Game.At starts each test and can run an opening script. Game.Play feeds further command
 * lines to the player and returns the printed output, which the tests search for sound lines.
 * Game.Text, Game.Sprite, Game.Find and Game.Get read named objects back. Each Play continues from
 * the state the previous one left, so the waits within a test add up, and several tests also read
 * or write objectHelper's static fields directly.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>The interruptions of the present, each dealt with by the player.</summary>
public class EventTests
{
    [Fact]
    public void Phone_rings_at_5_and_a_click_answers_it_through_the_conversation()
    {
        Game.At(1, 3f, 0, 0, "click phone\nwait 0.5");
        Assert.False(objectHelper.afk);

        // The ring shows up as a sound line in this Play's output, and mood sits in a band 0.1
        // wide that drops by about 0.2 over the next 0.8 seconds.
        string ring = Game.Play("wait 1.5");
        Assert.Contains("sound phone", ring);
        Assert.Equal("Who could that be?", Game.Text("speechText0"));
        Assert.InRange(objectHelper.mood, 989.9f, 990f);
        Game.Play("wait 0.8");
        Assert.Equal("5", Game.Text("gameClock"));
        Assert.InRange(objectHelper.mood, 989.7f, 989.8f);
        Game.Play("wait 0.3");
        Assert.Equal("sprites2", Game.Sprite("tooltip"));

        // Answering switches the guy to phoneSprite, then the speaker's name fills speechText1 and
        // the spoken line fills speechText0.
        Game.Play("click phone\nwait 1.5");
        Assert.Equal("phoneSprite", Game.Sprite("guyAnimation"));
        Game.Play("wait 0.5");
        Assert.Equal("Caller", Game.Text("speechText1"));
        Assert.Equal("Hello, can I speak to Maureen please?", Game.Text("speechText0"));
        Game.Play("wait 2");
        Assert.Equal("2. Maureen speaking. How can I help you?", Game.Text("choiceText1"));

        // choiceText1 holds the second reply; the node it leads to offers only one reply, so
        // choiceText1 reads back null afterwards.
        Game.Play("click choiceText1\nwait 0.5");
        Assert.Equal("You're not Maureen. Good day!", Game.Text("speechText0"));
        Game.Play("wait 1");
        Assert.Equal("1. Bye.", Game.Text("choiceText0"));
        Assert.Null(Game.Text("choiceText1"));
        // Taking mood just before the last click isolates that click, which runs three frames
        // (move, down, up); ending the call lowers mood by 5 to 5.1.
        float mood = objectHelper.mood;
        Game.Play("click choiceText0");
        Assert.InRange(mood - objectHelper.mood, 5f, 5.1f);
        Assert.False(objectHelper.busy);
        Assert.Equal("sprites3", Game.Sprite("tooltip"));
    }

    [Fact]
    public void Every_reply_links_to_a_node_of_its_conversation_or_ends_it()
    {
        // Collects every broken link before asserting, so one run lists them all. For a
        // conversation of three nodes, links -1, 0, 1 and 2 pass, while a link of 3 or -2, or a
        // reply with no link entry, counts as broken.
        var broken = new List<string>();
        for (int c = 0; c < DialogueHelper.conversations.Length; c++)
            for (int node = 0; node < DialogueHelper.conversations[c].Length; node++)
            {
                int[] links = DialogueHelper.conversationOrders[c][node];
                for (int reply = 0; reply < DialogueHelper.conversations[c][node][1].Length; reply++)
                    if (reply >= links.Length || links[reply] < -1 || links[reply] >= DialogueHelper.conversations[c].Length)
                        broken.Add($"conversation {c} node {node} reply {reply}");
            }
        Assert.Empty(broken);
    }

    [Fact]
    public void Door_rings_and_opens_by_turning_and_pulling_the_knob()
    {
        Game.At(1, 16f, 3, 1, "click door\nwait 0.5");
        Assert.False(objectHelper.afk);

        // Once the bell has rung, mood sits near 984.5, and the bell sounds again within the next
        // 5.1 seconds.
        string ring = Game.Play("wait 2.6");
        Assert.Contains("sound bellSound", ring);
        Assert.Equal("Who's that?", Game.Text("speechText0"));
        Assert.InRange(objectHelper.mood, 984.4f, 984.6f);
        Assert.Contains("sound bellSound", Game.Play("wait 5.1"));

        Game.Play("click door\nwait 3.2");
        Assert.Equal("backwardSprite", Game.Sprite("guyAnimation"));
        // The snapshot is taken 3.2 seconds into going to the door; the next second lowers mood by
        // 5 to 5.3 and brings up the knob.
        float mood = objectHelper.mood;
        Game.Play("wait 1");
        Assert.NotNull(Game.Find("knob"));
        Assert.InRange(mood - objectHelper.mood, 5f, 5.3f);

        // mouse knob -0.5 0 points at the knob's world position shifted 0.5 to the left. Angles
        // read back in [0, 360), so the 270 here is the same turn as -90, and the trailing 1
        // compares to one decimal place.
        Game.Play("mouse knob -0.5 0\ndown\nmouse 0 2");
        Assert.Equal(270f, Game.Find("knob").transform.eulerAngles.z, 1);
        // Releasing partway through the turn sends the knob back to 0.
        Game.Play("up");
        Assert.Equal(0f, Game.Find("knob").transform.eulerAngles.z, 1);

        // Dragging on round to (2, 0.3) leaves the knob somewhere near 180, while turnArrow stays
        // at 0.
        Game.Play("mouse knob -0.5 0\ndown\nmouse 0 2\nmouse 2 0.3");
        Assert.InRange(Game.Find("knob").transform.eulerAngles.z, 150f, 210f);
        Assert.Equal(0f, Game.Find("turnArrow").transform.eulerAngles.z, 1);
        // NoMovement's position is kept to show that pulling the knob down moves only the knob.
        Vector3 still = Game.Find("NoMovement").transform.position;
        Game.Play("mouse 2 -0.5");
        Assert.True(Game.Find("knob").transform.position.y < -0.5f);
        Assert.Equal(still, Game.Find("NoMovement").transform.position);
        // Pulling on to y -2 and letting go removes the knob and swaps the door's sprite to
        // openDoor.
        Game.Play("mouse 2 -2\nup");
        Assert.Null(Game.Find("knob"));
        Assert.Equal("openDoor", Game.Sprite("door"));

        Game.Play("wait 1");
        Assert.Equal("Salesman", Game.Text("speechText1"));
        Game.Play("wait 3.6\nclick choiceText0\nwait 1");
        Assert.Equal("I'm sorry to bother you. Goodbye.", Game.Text("speechText0"));
        Game.Play("wait 0.8");
        // The closing click's output carries the closeSound line, and the door's sprite is back to
        // normal.
        string end = Game.Play("click choiceText0");
        Assert.Contains("sound closeSound", end);
        Assert.Equal("normal", Game.Sprite("door"));
        Assert.False(objectHelper.busy);
    }

    [Fact]
    public void Light_breaks_at_9_and_a_new_bulb_is_screwed_out_and_in()
    {
        Game.At(1, 8.9f, 1, 1, "wait 0.2");
        Assert.Equal("offSprite", Game.Sprite("lightbulb"));
        Assert.False(Game.Get<SpriteRenderer>("light").enabled);
        Assert.True(Game.Get<SpriteRenderer>("broken").enabled);
        Assert.Equal(DialogueHelper.lightSelfTalks[0], Game.Text("speechText0"));
        Assert.InRange(objectHelper.mood, 979.9f, 980f);

        Game.Play("click lightbulb\nwait 2");
        Assert.Equal("unscrewText", Game.Sprite("prompt"));
        Assert.InRange(objectHelper.mood, 964.4f, 965f);

        // Drags one unit to the right of the bulb and holds; within 0.4 seconds the bulb has
        // dropped below y 5.
        Game.Play("mouse bulb\ndown\nmouse bulb 1 0\nwait 0.4");
        Assert.True(Game.Find("bulb").transform.position.y < 5f);
        Game.Play("wait 0.8\nup");
        Assert.False(Game.Get<SpriteRenderer>("bulb").enabled);
        Game.Play("wait 1");
        Assert.Equal("screwText", Game.Sprite("prompt"));

        // down does not move the mouse, so the press lands where the last drag left it; screwing
        // back in drags one unit to the left of the bulb.
        Game.Play("down\nmouse bulb -1 0\nwait 0.8\nup");
        Assert.Equal("onSprite", Game.Sprite("bulb"));
        Game.Play("wait 1");
        Assert.Null(Game.Find("bulb"));
        Assert.Equal("normal", Game.Sprite("lightbulb"));
        Assert.True(Game.Get<SpriteRenderer>("light").enabled);
        Assert.False(objectHelper.busy);
    }

    [Fact]
    public void Painting_falls_at_13_and_is_put_back_up()
    {
        Game.At(1, 12.9f, 2, 1, "wait 0.5");
        // Checked to three decimals, the painting sits at y -1.65 after falling, stays there 2.5
        // seconds into the fix, and is back at 1.5 by 3 seconds.
        Assert.Equal(-1.65f, Game.Find("painting").transform.position.y, 3);
        Assert.Equal(DialogueHelper.paintingSelfTalks[0], Game.Text("speechText0"));
        Assert.InRange(objectHelper.mood, 994.8f, 995f);

        Game.Play("click painting\nwait 2.5");
        Assert.Equal(-1.65f, Game.Find("painting").transform.position.y, 3);
        Game.Play("wait 0.5");
        Assert.Equal(1.5f, Game.Find("painting").transform.position.y, 3);
        Assert.Equal("forwardSprite", Game.Sprite("guyAnimation"));
    }

    [Fact]
    public void Socket_breaks_at_25_and_is_fixed_crouching()
    {
        Game.At(1, 24.9f, 5, 3, "wait 0.2");
        Assert.Equal(DialogueHelper.socketSelfTalks[0], Game.Text("speechText0"));
        Assert.InRange(objectHelper.mood, 984.9f, 985f);

        // The crouch shows 2.8 seconds after the click, and the guy is upright again, no longer
        // busy, 3 seconds later.
        Game.Play("click socket\nwait 2.8");
        Assert.Equal("crouchSprite", Game.Sprite("guyAnimation"));
        Assert.InRange(objectHelper.mood, 974.2f, 975f);
        Game.Play("wait 3");
        Assert.Equal("forwardSprite", Game.Sprite("guyAnimation"));
        Assert.False(objectHelper.busy);
    }

    [Fact]
    public void Heating_at_0_stops_the_clock_until_the_radiator_knob_is_turned_up()
    {
        Game.At(1, 1f, 0, 0);
        // Writing warmth right after Game.At sets up the near-cold case directly. After two
        // seconds the warmth text reads 0 and the clock is held at 2; the last assert checks that
        // the clock moves past 2 once the knob has been turned up and time has passed.
        objectHelper.warmth = 1.5f;
        Game.Play("wait 2\nmouse radiator");
        Assert.Equal("It's getting cold. Better turn up the heating.", Game.Text("speechText0"));
        Assert.Equal("highlighted", Game.Sprite("radiator"));
        Assert.Equal("2", Game.Text("gameClock"));
        Assert.Equal("Warmth: 0", Game.Text("warmthText"));

        Game.Play("click radiator\nwait 4.6");
        Assert.NotNull(Game.Find("radiatorKnob"));
        Assert.Equal(1f, objectHelper.warmth);
        // Dragging the radiator knob one unit left turns it to sprites2; after release the knob is
        // gone and no event is waiting.
        Game.Play("mouse radiatorKnob\ndown\nmouse radiatorKnob -1 0\nwait 0.6");
        Assert.Equal("sprites2", Game.Sprite("radiatorKnob"));
        Game.Play("up\nwait 0.5");
        Assert.Null(Game.Find("radiatorKnob"));
        Assert.False(objectHelper.eventWaiting);
        Game.Play("click computer\nwait 4.5");
        Assert.True(objectHelper.warmth > 1f);
        Assert.NotEqual("2", Game.Text("gameClock"));
    }

    [Fact]
    public void Heating_at_50_is_turned_down_by_dragging_right()
    {
        Game.At(1, 1f, 0, 0);
        // Starting at 49.5 with cold false, the boiling line shows a second later, and clicking
        // the radiator sets warmth to 49.
        objectHelper.warmth = 49.5f;
        objectHelper.cold = false;
        Game.Play("wait 1");
        Assert.Equal("It's boiling in here. Better turn down the heating.", Game.Text("speechText0"));
        Game.Play("click radiator\nwait 4.6");
        Assert.Equal(49f, objectHelper.warmth);
        Assert.Equal("sprites3", Game.Sprite("radiatorKnob"));
        // Dragging right instead of left turns the heating down, which sets cold back to true.
        Game.Play("mouse radiatorKnob\ndown\nmouse radiatorKnob 1 0\nwait 0.4\nup\nwait 0.5");
        Assert.Null(Game.Find("radiatorKnob"));
        Assert.True(objectHelper.cold);
    }
}
