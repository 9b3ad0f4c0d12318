using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part: loads scene 0, then turns typed commands into button presses, taps and
/// panel switches, each in a frame of its own. The save is kept in prefs.json between runs.
/// </summary>
public static class Player
{
    public static void Main()
    {
        PlayerPrefs.Load("prefs.json");
        Scenes.Register();
        Engine.Load(0);
        Engine.Frame();
        Look();
        string line;
        while ((line = Console.ReadLine()) != null && Run(line)) { }
        PlayerPrefs.Save();
    }

    /// <summary>Carries out one command within a frame, as the engine takes input after Start and
    /// before Update; false on quit.</summary>
    public static bool Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string command = words.Length > 0 ? words[0] : "";
        string name = words.Length > 1 ? words[1] : "";
        string number = words.Length > 2 ? words[2] : null;
        if (command == "quit") return false;
        if (command == "wait" && double.TryParse(name, NumberStyles.Float, CultureInfo.InvariantCulture, out double seconds))
        {
            for (int i = (int)Math.Round(seconds / Engine.DeltaTime); i > 0; i--) Engine.Frame();
            return true;
        }
        Engine.Frame(() =>
        {
            try
            {
                Input(command, name, number);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        });
        if (command == "look") Look();
        return true;
    }

    static void Input(string command, string name, string number)
    {
        switch (command)
        {
            case "press":
                Press(name, number);
                break;
            case "tap":
                Find(name, number == null ? 1 : int.Parse(number)).SendMessage("OnMouseUp");
                break;
            case "show":
            case "hide":
                (Engine.Objects.Find(o => o.name == name) ?? throw new ArgumentException("no object " + name)).SetActive(command == "show");
                break;
            case "look":
            case "":
                break;
            default:
                Console.WriteLine("commands: press <button> [number], tap <object> [n], show <panel>, hide <panel>, wait <seconds>, look, quit");
                break;
        }
    }

    /// <summary>Clicks the active button of that name: it calls its method on the object the scene
    /// wired it to, with the number if one is given. A locked button does nothing.</summary>
    static void Press(string name, string number)
    {
        GameObject button = Engine.Objects.Find(o => o.name == name && o.activeInHierarchy && o.GetComponent<Button>() != null)
            ?? throw new ArgumentException("no button " + name);
        if (!button.GetComponent<Button>().interactable)
        {
            Console.WriteLine(name + " is locked");
            return;
        }
        Scenes.ButtonTargets[button].SendMessage(name, number == null ? null : (object)int.Parse(number));
    }

    /// <summary>The n-th (from 1) active object of that name, copies ("name(Clone)") included.</summary>
    static GameObject Find(string name, int n)
    {
        foreach (GameObject o in Engine.Objects)
            if ((o.name == name || o.name == name + "(Clone)") && o.activeInHierarchy && --n == 0) return o;
        throw new ArgumentException("no such " + name);
    }

    /// <summary>Prints the active objects, children indented, with their texts, sprites and buttons.</summary>
    static void Look()
    {
        Console.WriteLine("scene " + Engine.Scene);
        foreach (GameObject o in Engine.Objects)
            if (o.transform.parent == null) Print(o, "");
    }

    static void Print(GameObject o, string indent)
    {
        if (!o.activeSelf) return;
        string line = indent + o.name;
        Text text = o.GetComponent<Text>();
        if (text != null) line += " \"" + text.text + "\"";
        Image image = o.GetComponent<Image>();
        if (image != null && image.sprite != null) line += " [" + image.sprite.name + "]";
        Button button = o.GetComponent<Button>();
        if (button != null) line += button.interactable ? " (button)" : " (button, locked)";
        Console.WriteLine(line);
        for (int i = 0; i < o.transform.childCount; i++) Print(o.transform.GetChild(i).gameObject, indent + "  ");
    }
}
