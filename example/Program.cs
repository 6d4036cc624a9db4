/*
 * Drives the game from a text script. Main calls Setup once, then hands each line of a file or of
 * standard input to Run. Run reads the command word and acts through Host, Unity's input and UI
 * events, or reflection. Scenes are built only when a load reaches Host.SceneBuilder, and time
 * moves only through frames, seconds, pan and load, so a script must step frames after input for
 * the game to react. A failing command is logged and the script carries on.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// Plays Unity's part: loads scenes, runs frames and feeds input from a script, one command a line.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Computed once, when the class is first used, from the screen size at that moment.
        /// </summary>
        static readonly Vector2 Center = new Vector2(Screen.width / 2f, Screen.height / 2f);
        /// <summary>
        /// The last point given by touch or move. pan starts from here while a touch is down.
        /// </summary>
        static Vector2 finger;

        public static void Main(string[] args)
        {
            Setup();
            // Reads from the file named by the first argument, otherwise from standard input,
            // until end of input.
            var input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
            string line;
            while ((line = input.ReadLine()) != null)
            {
                Run(line);
            }
        }

        /// <summary>
        /// Registers the assets and the scene builders; Host.Reset undoes it.
        /// </summary>
        public static void Setup()
        {
            GameScene.RegisterAssets();
            Host.SceneBuilder = name =>
            {
                // Any other scene name builds nothing.
                if (name == "Game") GameScene.Build();
                else if (name == "Widgets") WidgetsScene.Build();
            };
        }

        static void Frames(int count)
        {
            for (var i = 0; i < count; i++) Host.Frame();
        }

        /// <summary>
        /// Invariant culture, so "1.5" parses the same way whatever the machine's locale.
        /// </summary>
        static float F(string s) => float.Parse(s, CultureInfo.InvariantCulture);

        public static void Run(string line)
        {
            line = line.Trim();
            // Blank lines and lines starting with "#" are skipped before they are echoed to the
            // log.
            if (line.Length == 0 || line.StartsWith("#")) return;
            Host.Log("> " + line);
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // Joins the words after the second with single spaces. In "pref name Player  One",
            // rest is "Player One", with the double space collapsed.
            var rest = words.Length > 2 ? string.Join(" ", words.Skip(2)) : "";
            try
            {
                switch (words[0])
                {
                    case "pref":
                        // "pref coins 100" stores an int. A value that does not parse as an int
                        // stores rest as a string. With no third word, words[2] throws, and the
                        // catch below logs it.
                        if (int.TryParse(words[2], out var number)) PlayerPrefs.SetInt(words[1], number);
                        else PlayerPrefs.SetString(words[1], rest);
                        break;
                    case "seed": UnityEngine.Random.InitState(int.Parse(words[1])); break;
                    // One frame follows the load, because Unity finishes LoadScene in the next
                    // frame and the scene must exist before the next command.
                    case "load": SceneManager.LoadScene(words[1]); Host.Frame(); break;
                    case "frames": Frames(int.Parse(words[1])); break;
                    // Assumes 60 frames per second. "seconds 1.5" runs 90 frames and "seconds
                    // 0.25" runs 15.
                    case "seconds": Frames((int)Math.Round(F(words[1]) * 60)); break;
                    case "touch":
                    case "move": finger = new Vector2(F(words[1]), F(words[2])); Host.Touch(finger); break;
                    case "release": Host.Touch(); break;
                    case "pan":
                        var delta = new Vector2(F(words[1]), F(words[2]));
                        // A two-finger drag. The first finger starts at the current touch, or at
                        // the screen center when nothing is down. The second starts 200 px to its
                        // right, both move by delta, and then both lift, one frame per stage. From
                        // (100, 100) and (300, 100), "pan 0 -50" ends at (100, 50) and (300, 50).
                        var a = Input.touchCount > 0 ? finger : Center;
                        var b = a + Vector2.right * 200;
                        Host.Touch(a, b); Host.Frame();
                        Host.Touch(a + delta, b + delta); Host.Frame();
                        Host.Touch(); Host.Frame();
                        break;
                    // Invokes the click listeners directly instead of going through a pointer
                    // event.
                    case "click": Find(words[1]).GetComponent<Button>().onClick.Invoke(); break;
                    case "type":
                        var input = Find(words[1]).GetComponent<InputField>();
                        // With no text after the object name, rest is empty and the field is
                        // cleared. The value-changed event fires before end-edit.
                        input.text = rest;
                        input.onValueChanged.Invoke(rest);
                        input.onEndEdit.Invoke(rest);
                        break;
                    case "call": Call(Find(words[1]), words[2], words.Skip(3).ToArray()); break;
                    // Substring(5) takes everything after "show ", so an object name containing
                    // spaces still works.
                    case "show": Show.Print(words.Length > 1 ? Find(line.Substring(5)) : null); break;
                    default: Host.Log("unknown command: " + words[0]); break;
                }
            }
            catch (Exception e)
            {
                // Reflection calls made in Call wrap the thrown exception in another exception, so
                // the inner message is logged when there is one.
                Host.Log("error: " + (e.InnerException ?? e).Message);
            }
        }

        /// <summary>
        /// The first active object of the scene so named, at any depth.
        /// </summary>
        public static GameObject Find(string name)
        {
            // GameObject.Find sees only active objects, so an inactive object here counts the same
            // as a missing one.
            return GameObject.Find(name) ?? throw new Exception("no active object named " + name);
        }

        static void Call(GameObject go, string target, string[] args)
        {
            var parts = target.Split('.');
            // The target is written "Type.Method". The component is matched by its short type
            // name, without namespace. A target with no dot fails on parts[1].
            var component = go.GetComponents<Component>().FirstOrDefault(c => c.GetType().Name == parts[0])
                ?? throw new Exception("no " + parts[0] + " on " + go.name);
            // Takes the first public method with that name and that number of arguments. Among
            // overloads with the same count, the first one listed wins, and if none matches First
            // throws.
            var method = component.GetType().GetMethods().First(m => m.Name == parts[1] && m.GetParameters().Length == args.Length);
            // Converts each text argument to its parameter's type with invariant culture. For
            // parameters (int, float), the arguments "2" and "0.5" become 2 and 0.5f.
            var values = method.GetParameters().Select((p, i) => Convert.ChangeType(args[i], p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
            var result = method.Invoke(component, values);
            // Methods that return void log nothing.
            if (method.ReturnType != typeof(void)) Host.Log(target + " returned " + (result == null ? "null" : Show.Display(result)));
        }
    }
}
