// The start of the game here: Unity is not on this machine, so this program does its part. It
// reads one line at a time and turns it into key presses, waits and clicks.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Session
{
    static readonly string[] keys = { "space", "escape", "up", "down", "right", "left" };

    public static void Main()
    {
        Start();
        string line;
        while ((line = Console.ReadLine()) != null && Do(line)) { }
    }

    /// <summary>Starts afresh with the Welcome scene.</summary>
    public static void Start()
    {
        SceneHost.Reset(Scenes.Build);
        Scenes.MakePrefabs();
        Scenes.Build("Welcome");
    }

    /// <summary>Does what one typed line says; false once the game has quit.</summary>
    public static bool Do(string line)
    {
        string[] words = line.Trim().Split(' ', 2);
        string text = words.Length > 1 ? words[1] : "";
        GameParams settings = Scenes.gameParams;
        SelectMonster monsters = Scenes.selectMonster;
        int key = Array.IndexOf(keys, words[0]);
        if (key >= 0)
            SceneHost.Frame((KeyCode)key);
        else if (words[0] == "wait")
            for (int i = (int)Math.Round(float.Parse(text, CultureInfo.InvariantCulture) * 60); i > 0 && !SceneHost.quit; i--)
                SceneHost.Frame();
        else if (words[0] == "one")
            Click(SceneButton("One"), () => Scenes.buttonManager.OnePlayer());
        else if (words[0] == "reset")
            Click(SceneButton("Reset"), () => Scenes.buttonManager.resetGame());
        else if (words[0] == "audio")
            Click(Scenes.audioOnOff, () => Scenes.audioOnOff.OnMouseDown());
        else if (words[0] == "clock")
            Click(settings?.clockButton, () => settings.Click_Clock());
        else if (words[0] == "ball")
            Click(settings?.ballButton, () => settings.Click_Ball());
        else if (words[0] == "bar")
            Click(settings?.barButton, () => settings.Click_Bar());
        else if (words[0] == "slide")
            Click(settings?.slider1, () => settings.setRotationSpeed(settings.slider1.value = float.Parse(text, CultureInfo.InvariantCulture)));
        else if (words[0] == "name1")
            Click(settings?.playerName1Field, () => settings.playerName1Field.text = text);
        else if (words[0] == "name2")
            Click(settings?.playerName2Field, () => settings.playerName2Field.text = text);
        else if (words[0] == "list1" || words[0] == "list2")
            Click(words[0] == "list1" ? monsters?.down1 : monsters?.down2, () => monsters.scrolldown(words[0] == "list1" ? 1 : 2));
        else if (words[0] == "pick1" && int.TryParse(text, out int pick1) && pick1 >= 0 && pick1 < 6)
            Click(monsters?.first[pick1], () => monsters.Select(pick1));
        else if (words[0] == "pick2" && int.TryParse(text, out int pick2) && pick2 >= 0 && pick2 < 6)
            Click(monsters?.second[pick2], () => monsters.Select2(pick2));
        else
            Console.WriteLine("? " + line);
        return !SceneHost.quit;
    }

    static Button SceneButton(string name) => Scenes.named.TryGetValue(name, out GameObject o) ? o.GetComponent<Button>() : null;

    // As in Unity, a click on a button that is hidden or not interactable does nothing. The click
    // comes after a frame, so that a scene just loaded has started, and is followed by one.
    static void Click(Component target, Action click)
    {
        SceneHost.Frame();
        if (target == null || !target.gameObject.activeInHierarchy || (target is Button button && !button.interactable))
        {
            Console.WriteLine("(nothing to click there)");
            return;
        }
        click();
        SceneHost.Frame();
    }
}
