/*
 * Reads one typed line as a command word and its arguments, then acts on the loaded scene. Wait
 * advances the game through Engine.Frame, and touch sets Input.touches for the Updates of the next
 * frame. Show prints the active objects, while click, slide and drag act on the active object
 * named by the second word. Numbers use the invariant culture, so a dot is the decimal separator
 * on every machine. A missing or non-numeric argument prints a message and the read loop goes on.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The typed commands: click NAME, touch X ..., wait N, slide NAME V, drag NAME X, show.
/// </summary>
public static class Commands
{
    public static void Run(string line)
    {
        // Runs of spaces count as one separator, so an empty or all-space line gives no words and
        // does nothing.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return;
        // This is looked up for every command that has a second word, so "wait 3" also searches
        // for an object named 3. Only click, slide and drag use the result.
        GameObject target = words.Length > 1 ? GameObject.Find(words[1]) : null;
        try
        {
            switch (words[0])
            {
                case "wait":
                    // A zero or negative count runs no frame.
                    for (int i = int.Parse(words[1]); i > 0; i--)
                        Engine.Frame();
                    break;
                case "touch":
                    Input.touches = words.Skip(1).Select(x => new Touch { position = new Vector2(Number(x), 100) }).ToArray();
                    break;
                case "show":
                    Show();
                    break;
                // This case must stay above the plain click, slide and drag cases, because they
                // would otherwise call into a null target.
                case "click" or "slide" or "drag" when target == null:
                    Console.WriteLine("no active object named " + words[1]);
                    break;
                case "click":
                    Click(target);
                    break;
                // An object without a Slider, or below without SnapScrolling, falls through to the
                // unknown-command message.
                case "slide" when target.GetComponent<Slider>() is Slider slider:
                    slider.value = Number(words[2]);
                    break;
                case "drag" when target.GetComponent<SnapScrolling>() is SnapScrolling snap:
                    // The drag events that the shop content wires in the editor.
                    snap.Scrolling(true);
                    // Only x is taken and y is reset to 0, so "drag Content 120" leaves
                    // anchoredPosition at (120, 0).
                    target.GetComponent<RectTransform>().anchoredPosition = new Vector2(Number(words[2]), 0);
                    snap.Scrolling(false);
                    break;
                default:
                    Console.WriteLine("unknown command: " + line);
                    break;
            }
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
        {
            Console.WriteLine("cannot read: " + line);
        }
    }

    static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    /// <summary>
    /// A press as a finger would make it: a UI button's onClick, else the mouse messages of a sprite.
    /// </summary>
    static void Click(GameObject target)
    {
        // A Button takes precedence: its listeners run and no mouse message is sent.
        if (target.GetComponent<Button>() is Button button)
        {
            button.onClick.Invoke();
            return;
        }
        target.SendMessage("OnMouseDown");
        target.SendMessage("OnMouseUp");
        target.SendMessage("OnMouseUpAsButton");
    }

    static void Show()
    {
        Console.WriteLine("scene " + SceneManager.GetActiveScene().name);
        foreach (GameObject o in Engine.objects.Where(o => o.activeInHierarchy))
        {
            // This is the world position, which Vector2.ToString prints to two decimals.
            string s = o.name + " " + (Vector2)o.transform.position;
            if (o.transform.rotation.z != 0)
                s += " turn " + o.transform.rotation.z.ToString("F3", CultureInfo.InvariantCulture);
            if (o.GetComponent<Text>() is Text text)
                s += " text \"" + text.text + "\"";
            if (o.GetComponent<Slider>() is Slider slider)
                s += " value " + slider.value.ToString(CultureInfo.InvariantCulture);
            if (o.GetComponent<AudioSource>() is AudioSource audio)
                s += " clip " + audio.clip.name + " volume " + audio.volume.ToString(CultureInfo.InvariantCulture);
            Console.WriteLine(s);
        }
    }
}
