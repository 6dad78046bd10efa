/*
 * Runs the game from standard input. Main registers the scene builders and the objects kept across
 * scenes through Scenes.Boot, loads Home and steps one frame, then hands each input line to Run
 * until input ends. Run splits the line into words, looks up the object named by the second word,
 * and dispatches on the first word: step frames, move or press the simulated mouse, press a key,
 * send a message, set a member through Set, or print what is shown. Missing words, bad numbers and
 * unknown names print "cannot read" and the loop goes on.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: boots the game, opens Home and obeys one command a line from standard input.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Scenes.Boot();
        Engine.LoadScene(Constraints.SCENE_HOME);
        Engine.Frame();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Run(line);
        }
    }

    public static void Run(string line)
    {
        string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (word.Length == 0) return;
        // The lookup runs whenever a second word exists, even for show, which uses that word as a
        // name prefix instead; only the first object with exactly that name is found.
        GameObject obj = word.Length > 1 ? Engine.Objects.FirstOrDefault(o => o.name == word[1]) : null;
        if ((word[0] == "send" || word[0] == "set") && obj == null)
        {
            Console.WriteLine("no object named " + (word.Length > 1 ? word[1] : "(none)"));
            return;
        }
        try
        {
            switch (word[0])
            {
                case "wait":
                    // Each frame counts as 0.02 seconds, so "wait 1" runs round(1 / 0.02) = 50
                    // frames and "wait 0.5" runs 25; zero or a negative time runs none.
                    for (int i = (int)Math.Round(float.Parse(word[1], CultureInfo.InvariantCulture) / 0.02f); i > 0; i--) Engine.Frame();
                    break;
                case "move":
                    // Only the pointer position is set and no frame runs, so scripts first see it
                    // when a later command steps the engine.
                    Input.mousePosition = new Vector3(float.Parse(word[1], CultureInfo.InvariantCulture), float.Parse(word[2], CultureInfo.InvariantCulture), 0);
                    break;
                case "down":
                case "up":
                    // "down" holds the button and "up" releases it; the frame that follows lets
                    // scripts see the change.
                    Input.SetMouseButton(word[0] == "down");
                    Engine.Frame();
                    break;
                case "key":
                    Input.PressKey(Enum.Parse<KeyCode>(word[1]));
                    Engine.Frame();
                    break;
                case "send":
                    obj.SendMessage(word[2]);
                    break;
                case "set":
                    Set(obj, word[2], word[3]);
                    break;
                case "show":
                    foreach (GameObject o in Engine.Objects.Where(o => o.activeInHierarchy).ToList())
                    {
                        // With no second word, every active Text and Slider is printed; with one,
                        // only the world positions of objects whose names start with it are
                        // printed.
                        if (word.Length == 1 && o.GetComponent<Text>() != null) Console.WriteLine(o.name + ": " + o.GetComponent<Text>().text);
                        if (word.Length == 1 && o.GetComponent<Slider>() != null) Console.WriteLine(o.name + ": " + o.GetComponent<Slider>().value);
                        if (word.Length > 1 && o.name.StartsWith(word[1])) Console.WriteLine(o.name + " " + o.transform.position);
                    }
                    break;
                default:
                    Console.WriteLine("unknown command: " + line);
                    break;
            }
        }
        catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException)
        {
            // Too few words (IndexOutOfRangeException), unparsable numbers (FormatException) and
            // unknown key names (ArgumentException) end up here; any other exception leaves Run.
            Console.WriteLine("cannot read: " + line);
        }
    }

    // As the inspector does: the first component of the object that has a public field or property of that name.
    static void Set(GameObject obj, string name, string value)
    {
        foreach (Component c in obj.GetComponents<Component>())
        {
            FieldInfo field = c.GetType().GetField(name);
            PropertyInfo property = c.GetType().GetProperty(name);
            Type type = field?.FieldType ?? property?.PropertyType;
            // A read-only property is skipped and the next component is tried; when a field and a
            // property share the name, the field is used.
            if (type == null || (field == null && !property.CanWrite)) continue;
            // The invariant culture makes "0.5" read as one half whatever the machine's locale.
            object converted = Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
            if (field != null) field.SetValue(c, converted);
            else property.SetValue(c, converted);
            return;
        }
        // Reached only when no component has a public field or writable property of that name.
        Console.WriteLine("no field " + name + " on " + obj.name);
    }
}
