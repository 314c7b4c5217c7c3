/*
 * Checks the visual effects. Each test loads a scene with Game.At at a chosen clock and event
 * count, then advances the game in 0.02 s waits. After each step it samples sprite names, colours
 * and the printed output. Because Game.At resets the engine and objectHelper first, every sample
 * run starts from the same state.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>The props' glitches, the past's flicker and the ambient animations.</summary>
public class GlitchTests
{
    [Fact]
    public void Props_flash_their_glitch_sprite_each_period_and_the_lamp_ends_on_its_state()
    {
        // Scene 1 at clock 40.9 with event 10 and conversation 6. The 400 waits of 0.02 s then
        // cover 8 s of game time.
        Game.At(1, 40.9f, 10, 6);
        string[] props = { "Chair", "computer", "cup", "door", "lightbulb", "painting", "phone", "Window" };
        // Each prop's list starts with its current sprite and grows only when the sprite changes,
        // so it holds the sequence of distinct sprites rather than one entry per frame.
        var seen = props.ToDictionary(p => p, p => new List<string> { Game.Sprite(p) });
        string output = "";
        for (int frame = 0; frame < 400; frame++) {
            output += Game.Play("wait 0.02");
            foreach (string prop in props) {
                if (seen[prop].Last() != Game.Sprite(prop)) seen[prop].Add(Game.Sprite(prop));
            }
        }
        foreach (string prop in props) Assert.Contains("glitchSprite", seen[prop]);
        // The lamp goes normal, glitch, normal, then off, and later glitches once more before
        // settling back on its off sprite.
        Assert.Equal(new[] { "normal", "glitchSprite", "normal", "offSprite", "glitchSprite", "offSprite" }, seen["lightbulb"]);
        // With 8 props this needs at least 9 glitch sounds in the 8 s.
        Assert.True(Regex.Matches(output, "sound glitchPlayer").Count >= props.Length + 1);
    }

    [Fact]
    public void Past_flickers_and_the_ambient_objects_animate()
    {
        Game.At(2, 60f, 14, 8, "wait 0.1");
        var flicker = new HashSet<string>();
        for (int frame = 0; frame < 30; frame++) {
            Game.Play("wait 0.02");
            flicker.Add(Game.Sprite("flickerManager"));
            // The overlay must show a different sprite from the manager on every sampled frame,
            // not just on some of them.
            Assert.NotEqual(Game.Sprite("flickerManager"), Game.Sprite("flickerOverlay"));
            Assert.InRange(Game.Get<SpriteRenderer>("FlickerMask").color.a, 0.25f, 0.35f);
        }
        Assert.True(flicker.Count > 1);

        Game.At(1, 1f, 0, 0);
        var frames = new HashSet<string>();
        for (int frame = 0; frame < 60; frame++) {
            frames.Add(Game.Sprite("AnimatedObject"));
            Game.Play("wait 0.02");
        }
        // Compared as sets, so order and repeats across the 60 frames (1.2 s) do not matter, but
        // every one of the five frames must appear.
        Assert.Equal(new[] { "normal", "sprites1", "sprites2", "sprites3", "sprites0" }.ToHashSet(), frames);

        Game.At(3, 97f, 22, 10, "wait 0.2");
        // The precision of 1 compares the Portal's z rotation rounded to one decimal place.
        Assert.Equal(10f, Game.Find("Portal").transform.eulerAngles.z, 1);
    }
}
