// The host's part: starts the build list's scene 0 and reads commands from standard input, one
// a line, each one thing the player's device or the engine does. See the README for the list.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        Host.Start(Scenes.BuildList);
        string line;
        // The loop ends at end of input or once Host.Quitted is set; Quitted is tested first, so
        // no further line is read after the game quits.
        while (!Host.Quitted && (line = Console.ReadLine()) != null)
        {
            try
            {
                // RemoveEmptyEntries drops runs of spaces, so "key   Space" gives two words and a
                // blank line gives none.
                Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
            }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
            {
                // Reached for a missing word (IndexOutOfRangeException), a bad number
                // (FormatException) or an unknown key name (ArgumentException); the line and
                // message are printed and reading goes on, while exceptions of any other type
                // propagate out of Main.
                Console.WriteLine("cannot read \"" + line + "\": " + e.Message);
            }
        }
    }

    static void Run(string[] words)
    {
        if (words.Length == 0)
        {
            return;
        }
        switch (words[0])
        {
            case "wait":
                Host.Wait(Number(words[1]));
                break;
            case "key":
                // Enum.Parse is case-sensitive here, so "space" fails where "Space" works; numeric
                // text is also accepted as a KeyCode value.
                Host.Press(Enum.Parse<KeyCode>(words[1]));
                break;
            case "send":
                // Words after the message name are rejoined with single spaces into one argument,
                // so "send Guard Say hi there" passes "hi there"; with three words the argument is
                // null, and a name that matches nothing prints a note while ?. skips the call.
                Find(words[1])?.SendMessage(words[2], words.Length > 3 ? Argument(string.Join(' ', words.Skip(3))) : null);
                break;
            case "enter":
            case "stay":
            case "leave":
                var zone = Find(words[1]);
                var other = Find(words[2]);
                if (zone != null && other != null)
                {
                    // Both names must resolve or nothing is sent.
                    Host.Contact(words[0] == "enter" ? "OnTriggerEnter" : words[0] == "stay" ? "OnTriggerStay" : "OnTriggerExit", zone, other);
                }
                break;
            case "hit":
                var obj = Find(words[1]);
                var hit = Find(words[2]);
                if (obj != null && hit != null)
                {
                    Host.Contact("OnCollisionEnter", obj, hit);
                }
                break;
            case "move":
                var moved = Find(words[1]);
                if (moved != null)
                {
                    // Example: "move Car 10 0 5.5" puts the car at (10, 0, 5.5); fewer than three
                    // coordinates throws IndexOutOfRangeException, which Main reports.
                    moved.transform.position = new Vector3(Number(words[2]), Number(words[3]), Number(words[4]));
                }
                break;
            case "speed":
                var body = Find(words[1])?.GetComponent<Rigidbody>();
                if (body != null)
                {
                    // The speed is along the body's forward axis, so a body facing +z given 3 gets
                    // velocity (0, 0, 3) and a negative number sends it backwards; objects without
                    // a Rigidbody are skipped silently.
                    body.velocity = body.transform.forward * Number(words[2]);
                }
                break;
            case "show":
                Console.WriteLine("[" + SceneManager.GetActiveScene().name + "]");
                // Only root objects whose transform is a RectTransform are printed, which are the
                // ones Scenes builds through Ui; plain objects and their trees are left out.
                foreach (var root in Host.Objects.Where(o => o.transform.parent == null && o.transform is RectTransform).ToList())
                {
                    Show(root.transform, 0);
                }
                break;
            default:
                Console.WriteLine("unknown command: " + words[0]);
                break;
        }
    }

    static GameObject Find(string name)
    {
        // An active object wins when names repeat: OrderBy sorts false (active) before true and is
        // stable, so Host.Objects order breaks ties, as for the two Panel_Anim objects of a level;
        // an inactive one is returned only when no active one matches.
        var found = Host.Objects.Where(o => o.name == name).OrderBy(o => !o.activeInHierarchy).FirstOrDefault();
        if (found == null)
        {
            Console.WriteLine("no object named " + name);
        }
        return found;
    }

    /// <summary>A whole number, true or false, an object's name, or else text.</summary>
    static object Argument(string text)
    {
        // Tried in order: a whole number, then true or false (bool.TryParse ignores case), then an
        // object of that exact name, active or not, else the text; so "5" is always the int 5.
        if (int.TryParse(text, out int number))
        {
            return number;
        }
        if (bool.TryParse(text, out bool flag))
        {
            return flag;
        }
        return (object)Host.Objects.FirstOrDefault(o => o.name == text) ?? text;
    }

    static float Number(string text)
    {
        // The invariant culture keeps '.' as the decimal point whatever the machine's locale.
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    /// <summary>Each active object under a canvas, with its text, sprite, fill, alpha or lock.</summary>
    static void Show(Transform t, int depth)
    {
        // activeSelf ends the walk at an inactive object, so its whole subtree is left out even if
        // its children are active themselves.
        if (!t.gameObject.activeSelf)
        {
            return;
        }
        string line = new string(' ', depth * 2) + t.gameObject.name;
        var text = t.GetComponent<Text>();
        var image = t.GetComponent<Image>();
        if (text != null)
        {
            line += " \"" + text.text + "\"";
        }
        if (image?.sprite != null)
        {
            line += " sprite " + image.sprite.name;
        }
        // Full fill and full alpha are omitted; lower values print with up to two decimals, so
        // 0.456 prints "0.46" and 0 prints "0".
        if (image != null && image.fillAmount < 1f)
        {
            line += " fill " + image.fillAmount.ToString("0.##", CultureInfo.InvariantCulture);
        }
        if (image != null && image.canvasRenderer.GetAlpha() < 1f)
        {
            line += " alpha " + image.canvasRenderer.GetAlpha().ToString("0.##", CultureInfo.InvariantCulture);
        }
        // ?. gives null when there is no Button, so == false marks only an existing button that is
        // not interactable.
        if (t.GetComponent<Button>()?.interactable == false)
        {
            line += " locked";
        }
        Console.WriteLine(line);
        foreach (Transform child in t)
        {
            Show(child, depth + 1);
        }
    }
}
