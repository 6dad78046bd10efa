/*
 * Resets the engine, saved prefs and input, then boots the home scene and drives it through
 * Program's text commands while capturing everything written to the console. Start must run first
 * in each test, because it routes Console output into the shared writer that Printed slices. Every
 * Printed call fails the test if its slice mentions an exception.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Starts the game as Program does, on fresh saved data, and types commands at it.
public abstract class GameTest
{
    /// <summary>
    /// Grows over the whole test; Printed reads only what is added during its own action.
    /// </summary>
    readonly StringWriter output = new StringWriter();

    protected string Start(Action saved = null)
    {
        foreach (GameObject o in Engine.Objects.ToList()) UnityEngine.Object.Destroy(o);
        Time.timeScale = 1;
        Input.SetMouseButton(false);
        PlayerPrefs.DeleteAll();
        // Runs after DeleteAll so seeded data survives, and before Boot so the home scene loads
        // with it.
        saved?.Invoke();
        Console.SetOut(output);
        return Printed(() =>
        {
            Scenes.Boot();
            Engine.LoadScene(Constraints.SCENE_HOME);
            Engine.Frame();
        });
    }

    protected string StartRun(Action saved = null)
    {
        Start(saved);
        return Run("send PanelMain ButtonPlay", "wait 0.1");
    }

    protected string Run(params string[] lines) => Printed(() => { foreach (string line in lines) Program.Run(line); });

    protected string Printed(Action act)
    {
        int from = output.GetStringBuilder().Length;
        act();
        string printed = output.ToString().Substring(from);
        Assert.DoesNotContain("Exception", printed);
        return printed;
    }

    protected static GameObject Find(string name) => Engine.Objects.First(o => o.name == name);
    protected static string TextOf(string name) => Find(name).GetComponent<Text>().text;
    protected static bool Shown(string name) => Find(name).activeInHierarchy;
    protected static int Count(string prefix) => Engine.Objects.Count(o => o.activeInHierarchy && o.name.StartsWith(prefix));
    /// <summary>
    /// Counts whole lines equal to line, so a partial match does not count.
    /// </summary>
    protected static int Times(string printed, string line) => printed.Split('\n').Count(l => l == line);

    // The living runners, front first.
    protected static List<PlayerObject> Runners() => PlayerControl.instance.lstPlayerLink.Where(p => p.gameObject.activeSelf).ToList();
    protected static Vector3 Ahead(float x, float y = 0) => Runners()[0].transform.position + new Vector3(x, y, 0);
}
