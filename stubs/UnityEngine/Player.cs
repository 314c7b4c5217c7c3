// Stands in for the Unity engine's screen, mouse, keyboard and speakers: reads typed commands,
// applies them as input and runs the frames, and prints what a screen would show.
using System;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Player
    {
        /// <summary>Runs each line of the input as a command until the input ends.</summary>
        public static void Run(TextReader input)
        {
            string line;
            while ((line = input.ReadLine()) != null) Command(line);
        }

        /// <summary>One command: its input, then at least one frame. `#` starts a comment.</summary>
        public static void Command(string line)
        {
            int comment = line.IndexOf('#');
            if (comment >= 0) line = line.Substring(0, comment);
            line = line.Trim();
            if (line.Length == 0) return;
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            string rest = line.Substring(words[0].Length).Trim();
            switch (words[0])
            {
                case "wait":
                    if (words.Length != 2 || !Number(words[1], out float seconds)) { Unreadable(line); return; }
                    int frames = Math.Max(1, (int)Math.Round(seconds / Engine.Step));
                    for (int i = 0; i < frames; i++) Engine.Frame();
                    return;
                case "mouse":
                    if (Point(words) is Vector3 point) { Input.mousePosition = point; Engine.Frame(); }
                    return;
                case "down":
                    Input.buttonDown = true;
                    Input.buttonHeld = true;
                    Engine.Frame();
                    return;
                case "up":
                    Input.buttonHeld = false;
                    Engine.Frame();
                    return;
                case "click":
                    if (words.Length != 2) { Unreadable(line); return; }
                    if (!(Point(words) is Vector3 target)) return;
                    Input.mousePosition = target;
                    Engine.Frame();
                    Command("down");
                    Command("up");
                    return;
                case "key":
                    if (words.Length != 2 || !Enum.TryParse(words[1], out KeyCode key)) { Unreadable(line); return; }
                    Input.keysDown.Add(key);
                    if (key == KeyCode.Backspace) Input.typed = "\b";
                    Engine.Frame();
                    return;
                case "type":
                    Input.typed = rest;
                    Engine.Frame();
                    return;
                case "show":
                    Show();
                    return;
                default:
                    Unreadable(line);
                    return;
            }
        }

        /// <summary>The screen point of `mouse NAME [DX DY]` or `mouse X Y`, or null after saying why.</summary>
        private static Vector3? Point(string[] words)
        {
            Camera camera = Camera.main;
            if (camera == null) { Engine.Out.WriteLine("no camera in the scene"); return null; }
            if (words.Length == 3 && Number(words[1], out float x) && Number(words[2], out float y))
                return camera.WorldToScreenPoint(new Vector3(x, y, 0f));
            float dx = 0f, dy = 0f;
            if (words.Length != 2 && !(words.Length == 4 && Number(words[2], out dx) && Number(words[3], out dy)))
            {
                Unreadable(string.Join(" ", words));
                return null;
            }
            GameObject target = Engine.Find(words[1]);
            if (target == null) { Engine.Out.WriteLine("no object named " + words[1]); return null; }
            return camera.WorldToScreenPoint(target.transform.position + new Vector3(dx, dy, 0f));
        }

        /// <summary>The scene's name, then each enabled text and each shown sprite, in creation order.</summary>
        private static void Show()
        {
            Engine.Out.WriteLine("scene " + Engine.activeScene.name);
            foreach (GameObject g in Engine.Objects.ToList())
            {
                foreach (Component c in g.components)
                {
                    if (c is GUIText text && text.enabled)
                        Engine.Out.WriteLine(g.name + " \"" + text.text.Replace("\n", "\\n") + "\"");
                    else if (c is SpriteRenderer renderer && renderer.enabled && renderer.sprite != null)
                        Engine.Out.WriteLine(g.name + " " + renderer.sprite.name);
                }
            }
        }

        private static bool Number(string word, out float value)
        {
            return float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
        }

        private static void Unreadable(string line)
        {
            Engine.Out.WriteLine("can't read the command: " + line);
        }
    }
}
