// The host's part: builds the scene, runs its first frame, then reads commands from standard input,
// one a line, as the player's finger, keys and animations would drive the game.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Host
{
    /// <summary>
    /// Reads until input ends or a line trims to "quit". Only FormatException is caught: its
    /// message is printed and the loop goes on, so "int Coins abc" reports the bad number and the
    /// next line is still read. Any other exception leaves Main.
    /// </summary>
    public static void Main()
    {
        // The scene is built and its first frame run before the first command is read.
        Scene.Build();
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            try
            {
                Run(line);
            }
            catch (FormatException e)
            {
                Console.WriteLine(e.Message);
            }
        }
    }

    /// <summary>
    /// Runs one command. Those that act on the game are followed by one frame.
    /// </summary>
    public static void Run(string line)
    {
        // The count of 3 keeps everything after the second word together in the last entry. For
        // example, "send Menu Refresh a b" gives command "send", argument "Menu" and rest "Refresh
        // a b".
        string[] words = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
        string command = words.Length > 0 ? words[0] : "";
        string argument = words.Length > 1 ? words[1] : null;
        string rest = words.Length > 2 ? words[2] : null;
        // The lookup happens only when there is a second word, so "show" alone leaves target null
        // and is rejected just below.
        GameObject target = argument == null ? null : GameObject.Find(argument);
        // These five commands dereference target, so they stop here when nothing was found. Later
        // cases can then use target without a null check.
        if (new[] { "tap", "touch", "send", "active", "show" }.Contains(command) && target == null)
        {
            Console.WriteLine("No object at " + argument);
            return;
        }
        switch (command)
        {
            case "tap":
            case "touch":
                // A target counts only if it is active in the hierarchy and at least one of its
                // Collider2D components is enabled. An object whose only collider is disabled
                // answers "Nothing to tap".
                if (!target.activeInHierarchy || !target.GetComponents<Collider2D>().Any(collider => collider.enabled))
                    Console.WriteLine("Nothing to " + command + " at " + argument);
                else if (command == "touch")
                    EasyTouch.Touch(target);
                else
                {
                    // Down comes before up, as in a real click. DontRequireReceiver lets objects
                    // without these handlers take the tap without an error.
                    target.SendMessage("OnMouseDown", null, SendMessageOptions.DontRequireReceiver);
                    target.SendMessage("OnMouseUp", null, SendMessageOptions.DontRequireReceiver);
                }
                break;
            case "back":
                // Escape is the key Unity reports for the Android back button.
                Input.Release(KeyCode.Escape);
                break;
            case "wait":
                double seconds;
                // Parsing uses the invariant culture, so "0.5" means half a second whatever the
                // machine's locale. The case returns, so no extra frame follows the time that
                // passed.
                if (argument == null || !double.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
                    Console.WriteLine("wait takes seconds");
                else
                    Time.Pass((float)seconds);
                return;
            case "send":
                if (rest == null)
                    Console.WriteLine("send takes a path and a method");
                else
                    target.SendMessage(rest.Split(' ')[0], rest.Contains(' ') ? rest.Substring(rest.IndexOf(' ') + 1) : null);
                break;
            case "active":
                // Only a third word of exactly "1" activates. "active Menu" and "active Menu 0"
                // both deactivate.
                target.SetActive(rest == "1");
                break;
            case "pause":
            case "resume":
                // Distinct sends the message once per object, however many scripts it has. ToList
                // takes the set before any handler runs, so handlers that change the hierarchy
                // cannot disturb the loop. Pause passes true and resume false.
                foreach (GameObject node in Scene.Roots.SelectMany(root => root.GetComponentsInChildren<MonoBehaviour>()).Select(script => script.gameObject).Distinct().ToList())
                    node.SendMessage("OnApplicationPause", command == "pause", SendMessageOptions.DontRequireReceiver);
                break;
            case "int":
                // With a value, the key is set; with only a key, it is printed; with neither,
                // nothing happens. A non-numeric value makes int.Parse throw FormatException,
                // which Main prints. These cases return without a frame.
                if (rest != null)
                    EncryptedPlayerPrefs.SetInt(argument, int.Parse(rest));
                else if (argument != null)
                    Console.WriteLine(argument + " = " + EncryptedPlayerPrefs.GetInt(argument));
                return;
            case "string":
                if (rest != null)
                    EncryptedPlayerPrefs.SetString(argument, rest);
                else if (argument != null)
                    Console.WriteLine(argument + " = " + EncryptedPlayerPrefs.GetString(argument));
                return;
            case "pref":
                // Same pattern as int and string, but on plain PlayerPrefs instead of
                // EncryptedPlayerPrefs.
                if (rest != null)
                    PlayerPrefs.SetInt(argument, int.Parse(rest));
                else if (argument != null)
                    Console.WriteLine(argument + " = " + PlayerPrefs.GetInt(argument));
                return;
            case "prefstring":
                if (rest != null)
                    PlayerPrefs.SetString(argument, rest);
                else if (argument != null)
                    Console.WriteLine(argument + " = " + PlayerPrefs.GetString(argument));
                return;
            case "show":
                Show(target.transform, "");
                return;
            case "":
                return;
            default:
                Console.WriteLine("Unknown command " + command);
                return;
        }
        // Only the cases that break reach this frame: tap, touch, back, send, active, pause and
        // resume.
        Time.Pass(0);
    }

    /// <summary>
    /// Prints the object, whether it is active, each component's public state and its children.
    /// </summary>
    static void Show(Transform node, string indent)
    {
        // The mark uses activeSelf, so a child that is active itself but sits under an inactive
        // parent prints no mark.
        Console.WriteLine(indent + node.name + (node.gameObject.activeSelf ? "" : " (inactive)"));
        foreach (Component component in node.GetComponents<Component>())
        {
            Type type = component.GetType();
            // IsSubclassOf is false for Component itself, so properties declared on Component or
            // Object, such as name and transform, are left out. GetFields and GetProperties also
            // return public static members, so shared counters such as
            // ArrowsFishCollection.pagesSection are printed too.
            string state = string.Join(" ", type.GetProperties().Where(p => p.DeclaringType.IsSubclassOf(typeof(Component)) && !new[] { "parent", "childCount", "localPosition" }.Contains(p.Name))
                .Select(p => p.Name + "=" + Text(p.GetValue(component)))
                .Concat(type.GetFields().Select(f => f.Name + "=" + Text(f.GetValue(component)))));
            // The component's text is appended only when its exact type declares ToString. An
            // override inherited from a base class does not count.
            if (type.GetMethod("ToString").DeclaringType == type)
                state += " " + component;
            Console.WriteLine(indent + "  [" + type.Name + "] " + state.Trim());
        }
        // Components are indented two spaces under their object, and children four.
        for (int i = 0; i < node.childCount; i++)
            Show(node.GetChild(i), indent + "    ");
    }

    static string Text(object value)
    {
        // Unity's bool conversion makes a destroyed object print "null" rather than its name.
        if (value is UnityEngine.Object)
            return (UnityEngine.Object)value ? ((UnityEngine.Object)value).name : "null";
        // Strings are checked before IEnumerable because a string is also a sequence of chars.
        if (value is string)
            return "\"" + value + "\"";
        if (value is IEnumerable)
            return "[" + string.Join(", ", ((IEnumerable)value).Cast<object>().Select(Text)) + "]";
        // Invariant culture keeps 0.5f printing as "0.5" on any locale.
        return value == null ? "null" : Convert.ToString(value, CultureInfo.InvariantCulture);
    }
}
