using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// The start: does what Unity does for the game (loads StartScene, runs frames, turns typed
/// commands into taps and drags) and prints what the screen shows after each command.
/// </summary>
public static class Program
{
    static void Main()
    {
        Scenes.Register();
        SceneManager.LoadScene("StartScene");
        Run(1);
        Console.WriteLine(Screen());
        for (string line; (line = Console.ReadLine()) != null;)
        {
            // Splitting in two keeps a name with spaces, such as "Level 3", as one argument.
            var words = line.Trim().Split(' ', 2);
            switch (words[0])
            {
                case "click": Click(words[1]); break;
                case "drag": Drag(Number(words[1])); break;
                case "wait": Run(Number(words[1])); break;
                case "touch":
                    var xy = words[1].Split(' ').Select(Number).ToArray();
                    Touch(xy[0], xy[1], xy[2], xy[3]);
                    break;
                case "drop": Drop(); break;
                default:
                    Console.WriteLine("commands: click NAME, drag POS, touch X1 Y1 X2 Y2, drop, wait SECONDS");
                    continue;
            }
            // A second of frames lets a scene switch, made at the end of a frame, happen before
            // printing.
            Run(1);
            Console.WriteLine(Screen());
        }
        // Unity saves PlayerPrefs when the game quits.
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Invariant culture: "0.5" parses alike on every locale.
    /// </summary>
    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    public static void Run(float seconds)
    {
        // 32 frames a second, rounded up: wait 0.1 runs 4 frames (3.2).
        for (int i = 0; i < seconds * 32; i++) Engine.Frame();
    }

    /// <summary>Taps a button or toggle by its object's name; one that is not interactable ignores it.</summary>
    public static void Click(string name)
    {
        // Only the first active object of that name counts; without a Selectable the tap is
        // ignored.
        var selectable = Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy)?.GetComponent<Selectable>();
        if (selectable == null || !selectable.interactable) return;
        // Setting isOn fires onValueChanged, as a real tap would.
        if (selectable is Toggle toggle) toggle.isOn = !toggle.isOn;
        else ((Button)selectable).onClick.Invoke();
    }

    /// <summary>Drags the pages to a position from 0 to 1 and lets go.</summary>
    public static void Drag(float position)
    {
        ScrollMenu.instance.OnDrag(true);
        ScrollMenu.instance.GetComponent<ScrollRect>().horizontalNormalizedPosition = position;
        ScrollMenu.instance.OnDrag(false);
    }

    /// <summary>Puts a finger down, moves it a frame later, and lifts it.</summary>
    public static void Touch(float x1, float y1, float x2, float y2)
    {
        Engine.SetMouse(true, new Vector3(x1, y1, 0));
        // A frame after the press and after the move lets the touch code see each; the lift is
        // seen in the caller's next frame.
        Engine.Frame();
        Engine.SetMouse(true, new Vector3(x2, y2, 0));
        Engine.Frame();
        Engine.SetMouse(false, new Vector3(x2, y2, 0));
    }

    /// <summary>Lets one drop fall into the fail zone.</summary>
    public static void Drop()
    {
        var drop = GameObject.FindGameObjectsWithTag("Metaball_liquid").FirstOrDefault();
        var zone = Object.FindObjectOfType(typeof(WaterFail)) as WaterFail;
        if (drop != null && zone != null)
            Engine.Send(zone.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = drop });
    }

    public static string Screen()
    {
        var lines = new List<string> { "== " + Engine.scene };
        var shown = Engine.objects.Where(g => g.activeInHierarchy).ToList();
        foreach (var go in shown)
        {
            // Labels sit on a child, so they are listed under the parent's name.
            var owner = go.transform.parent?.gameObject ?? go;
            if (go.GetComponent<TMP_Text>() is TMP_Text label && owner.GetComponent<LevelsUI>() == null)
                lines.Add(owner.name + ": " + label.text);
            if (go.GetComponent<Toggle>() is Toggle toggle)
                lines.Add(go.name + ": " + (toggle.isOn ? "on" : "off"));
        }
        lines.Add("can press: " + string.Join(", ", shown
            .Where(g => g.GetComponent<Button>() is Button b && b.interactable && g.GetComponent<LevelsUI>() == null)
            .Select(g => g.name)));

        var menu = ScrollMenu.instance;
        if (menu != null)
        {
            // Math.Round sends a position exactly halfway between pages to the even index.
            int page = (int)Math.Round(menu.GetComponent<ScrollRect>().horizontalNormalizedPosition / menu.menuStep);
            lines.Add("page " + (page + 1) + ", dots: " + string.Join(" ", Object.FindObjectsOfType<PointMenu>()
                .Select(p => p.GetComponent<Image>().color.Equals(menu.mpoints.activeColor) ? "(*)" : "( )")));
            // 20 levels a page: levels 21 to 40 give (21 - 1) / 20 = 1, the second page.
            var levels = Object.FindObjectsOfType<LevelsUI>().Where(l => (l.levelNumber - 1) / 20 == page).Select(Level);
            lines.AddRange(levels.Chunk(5).Select(row => string.Join(" ", row)));
        }
        if (Engine.scene == "PlayScene")
        {
            lines.Add("level " + GameManager.curLevelsPack.curGlobalLevel);
            lines.AddRange(Object.FindObjectsOfType<Destruction2D>().Select(d => d.gameObject.name + ": area " + d.area.ToString("0.00")));
            lines.Add("drops: " + GameObject.FindGameObjectsWithTag("Metaball_liquid").Length);
        }
        return string.Join("\n", lines);
    }

    static string Level(LevelsUI level)
    {
        // A hidden number leaves the state only, as in "[closed]".
        string number = level.levelText.activeSelf ? level.levelNumber + " " : "";
        if (!level.GetComponent<Button>().interactable) return "[" + number + "closed]";
        if (!level.doneIco.activeSelf) return "[" + number + "open]";
        return "[" + number + "done " + new string('*', level.stars.yellowStars.Count(s => s.activeSelf)) + "]";
    }
}
