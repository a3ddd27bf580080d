// The console host: it does the engine's part for the game in src/. It loads the home scene, then reads
// one command a line from standard input and runs one frame of 0.1 s after each (see README.md).
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Host
{
    /// <summary>
    /// Seconds of game time in one frame. Every command that runs ends with one such frame, and
    /// wait counts in these steps.
    /// </summary>
    const float Step = 0.1f;

    public static void Main()
    {
        // Start only requests the home scene and then runs one frame. That frame is what builds
        // the scene and runs Awake and Start, so commands find the home objects from the first
        // input line on.
        Start();
        string line;
        // The loop stops at the end of input or when the game calls Application.Quit, which sets
        // Engine.quit.
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            // A command that throws is printed and the loop reads the next line. Examples are a
            // missing word (IndexOutOfRangeException), a word that is not a number
            // (FormatException), or an exception from a game method that Engine.Call rethrows.
            try
            {
                Run(line);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
        }
    }

    /// <summary>A clean engine and PlayerPrefs, with the home scene loaded.</summary>
    public static void Start()
    {
        Engine.Reset();
        Scenes.Register();
        SceneManager.LoadScene("home");
        Engine.Frame(Step);
    }

    public static void Run(string line)
    {
        // Runs of spaces count as one separator. A blank line returns here without running a
        // frame.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        switch (words[0])
        {
            case "tap":
                // The optional fourth word is the argument, for example "tap SHOP BuyNoAds 3".
                // Without it the value is null, and SendMessage looks for a method with no
                // parameters. A missing object is reported and nothing is sent, but the frame
                // below still runs.
                Active(words[1])?.SendMessage(words[2], words.Length > 3 ? Number(words[3]) : null);
                break;
            case "slide":
                // The null-conditional skips the assignment when no active object has that name.
                Active(words[1])?.GetComponent<UISlider>().value = (float)Number(words[2]);
                break;
            case "enter":
            case "exit":
                // Both words must name active objects, given as trigger first and other second.
                Touch(words[1], words[2], words[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit");
                break;
            case "wait":
                // The loop runs round(seconds / Step) - 1 frames, and the frame after the switch
                // makes the total. For "wait 2", round(20) is 20, so i runs from 1 to 19 for 19
                // frames, plus 1 gives 20 frames, which is 2 s. Math.Round rounds halves to even,
                // so "wait 0.05" gives round(0.5) = 0: no loop frames, only the final one.
                for (int i = 1; i < Math.Round(Convert.ToSingle(Number(words[1])) / Step); i++)
                {
                    Engine.Frame(Step);
                }
                break;
            case "show":
                Show(words[1]);
                break;
            case "prefs":
                // Engine.prefs is a SortedDictionary, so keys print in ordinal sort order.
                foreach (var pref in Engine.prefs)
                {
                    Console.WriteLine(pref.Key + " = " + pref.Value);
                }
                break;
            default:
                // Unlike the known commands, this returns before running a frame.
                Console.WriteLine("unknown command " + words[0] + "; commands: tap, slide, enter, exit, wait, show, prefs");
                return;
        }
        Engine.Frame(Step);
    }

    /// <summary>
    /// Whole numbers stay int and anything else becomes float. The invariant culture makes "." the
    /// decimal point whatever the machine's locale is. Engine.Call matches only on name and
    /// parameter count, so the boxed type must suit the receiving parameter when it is invoked.
    /// </summary>
    static object Number(string word) =>
        int.TryParse(word, out int whole) ? whole : (object)float.Parse(word, CultureInfo.InvariantCulture);

    /// <summary>
    /// GameObject.Find only sees objects that are active in the hierarchy. A child of an inactive
    /// panel is therefore "not active" here even if its own flag is set.
    /// </summary>
    static GameObject Active(string name)
    {
        GameObject found = GameObject.Find(name);
        if (found == null)
        {
            Console.WriteLine("no active object named " + name);
        }
        return found;
    }

    /// <summary>As the physics engine does: each of the two gets the other's collider.</summary>
    static void Touch(string trigger, string other, string message)
    {
        GameObject first = Active(trigger), second = Active(other);
        if (first != null && second != null)
        {
            // DontRequireReceiver keeps objects without trigger handlers from logging an error. If
            // the other object has no Collider, the value is null and the message is sent with no
            // argument, so only a parameterless handler would match.
            first.SendMessage(message, second.GetComponent<Collider>(), SendMessageOptions.DontRequireReceiver);
            second.SendMessage(message, first.GetComponent<Collider>(), SendMessageOptions.DontRequireReceiver);
        }
    }

    static void Show(string name)
    {
        // Unlike Active, this searches every loaded object, inactive ones included. Prefabs are
        // out of Engine.objects, so they are not found.
        GameObject found = Engine.objects.FirstOrDefault(o => o.name == name);
        if (found == null)
        {
            Console.WriteLine("no object named " + name);
            return;
        }
        Console.WriteLine(name + ": active " + found.activeSelf + ", tag " + found.tag + ", position " + found.transform.position);
        foreach (Component c in found.GetComponents<Component>())
        {
            // The filter drops the properties declared on Component and Object (gameObject,
            // transform, name) and keeps the ones the component's own type adds, followed by its
            // public fields.
            var members = c.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.DeclaringType != typeof(Component) && p.DeclaringType != typeof(UnityEngine.Object))
                .Select(p => p.Name + " " + Describe(p.GetValue(c)))
                .Concat(c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Select(f => f.Name + " " + Describe(f.GetValue(c))));
            Console.WriteLine("  " + c.GetType().Name + ": " + string.Join(", ", members));
        }
    }

    /// <summary>Other objects by name only.</summary>
    static string Describe(object value)
    {
        if (value is UnityEngine.Object o)
        {
            // The implicit bool is false for destroyed objects, so a reference to a destroyed
            // object shows "none".
            return o ? o.name : "none";
        }
        // Strings are excluded because they are IEnumerable of chars and would otherwise print
        // letter by letter.
        if (value is IEnumerable list && !(value is string))
        {
            return "[" + string.Join(", ", list.Cast<object>().Select(Describe)) + "]";
        }
        return value == null ? "none" : value.ToString();
    }
}
