/*
 * Drives the game from a console. It builds the scene, prints the usage line and the first screen,
 * then takes each input line as one command. Do checks that the command's button is on screen,
 * calls the matching menu or game handler or holds a key, and then advances frames through Host.
 * Frames run before printing so that Start, Update and due invokes have acted. Show then reads
 * GameManager's user info and the views' texts into the printed screen, and it changes nothing.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start: plays the engine's part. It builds the scene, then reads one command a line, drives
/// the frames it stands for, and prints what the screen shows.
/// </summary>
public static class Program
{
    private const string Usage = "commands: left | right | rand | name [TEXT] | sys | play | key W|A|S|D SECONDS | swipe DX DY | back | wait SECONDS | quit";

    public static void Main()
    {
        Console.OutputEncoding = System.Text.Encoding.UTF8;
        Scene s = Scene.Build();
        Console.WriteLine(Usage);
        Console.WriteLine(Show(s));
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Splits into at most two words, so the second keeps its inner spaces: "name Big Bob"
            // passes "Big Bob" whole to the name case. Do splits it again into a for the commands
            // that take numbers.
            string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                continue;
            if (words[0] == "quit")
                return;
            Console.WriteLine("> " + line.Trim());
            if (!Do(s, words[0], words.Length > 1 ? words[1] : ""))
                Console.WriteLine(Usage);
            else
                Console.WriteLine(Show(s));
        }
    }

    private static bool Do(Scene s, string command, string args)
    {
        string[] a = args.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // A button can be pressed only while its view is up.
        bool menuUp = s.menu.gameObject.activeSelf && !s.loading.gameObject.activeSelf;
        // && binds tighter than ||, so this reads as (a menu button while the menu is hidden or
        // loading) or (a swipe while the game view is hidden). Returning true prints the screen
        // rather than the usage line.
        if (!menuUp && "left right rand name sys play".Split(' ').Contains(command) || command == "swipe" && !s.game.gameObject.activeSelf)
        {
            Console.WriteLine("(that button is not on the screen)");
            return true;
        }
        switch (command)
        {
            case "left": s.menu.clickChangeLeft(); break;
            case "right": s.menu.clickChangeRight(); break;
            case "rand": s.menu.clickRandName(); break;
            case "sys": s.menu.clickSys(); break;
            case "play": s.menu.clickGame(); break;
            case "name":
                s.nameField.text = args;
                // The end-of-edit event is invoked by hand with the same string, standing for the
                // end of typing. A bare "name" passes an empty string.
                s.nameField.onEndEdit.Invoke(args);
                break;
            // string.Contains matches substrings, so "WA" would pass it; the length check keeps
            // the key to one letter. Seconds must be positive: "key w 1.5" holds W through
            // Run(1.5), which is 30 frames of Step, then releases it.
            case "key" when a.Length == 2 && "WASD".Contains(a[0].ToUpper()) && a[0].Length == 1 && Seconds(a[1]) > 0:
                KeyCode key = Enum.Parse<KeyCode>(a[0].ToUpper());
                Input.SetKey(key, true);
                Scene.Run(Seconds(a[1]));
                Input.SetKey(key, false);
                // Returns here so the shared frame at the end is not added after the run.
                return true;
            case "swipe" when a.Length == 2 && float.TryParse(a[0], NumberStyles.Float, CultureInfo.InvariantCulture, out float dx)
                    && float.TryParse(a[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float dy):
                Input.mousePosition = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
                // The touch starts at the screen's middle, moves by (dx, dy) in a single step and
                // ends, all before any frame runs. "swipe 40 0" moves from (W/2, H/2) to (W/2 +
                // 40, H/2).
                s.game.onTouchEnter();
                Input.mousePosition += new Vector3(dx, dy, 0);
                s.game.onTouchMove();
                s.game.onTouchExit();
                break;
            case "back":
                Input.SetKey(KeyCode.Escape, true);
                // Escape is held for exactly one Step frame, then let go.
                Host.Frame(Scene.Step);
                Input.SetKey(KeyCode.Escape, false);
                return true;
            case "wait" when Seconds(args) > 0:
                Scene.Run(Seconds(args));
                return true;
            default:
                return false;
        }
        // Button, name and swipe commands get one frame here, so Start, Update and due invokes
        // have acted before Show reads the views.
        Host.Frame(Scene.Step);
        return true;
    }

    private static float Seconds(string text)
    {
        // Text that does not parse as an invariant-culture number gives 0, which the > 0 guards
        // reject. So "wait abc" falls to default and the usage line is printed.
        return float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : 0;
    }

    /// <summary>What the screen shows: the view that is up and its texts.</summary>
    public static string Show(Scene s)
    {
        UserInfo user = Util.Singleton<GameManager>.Instance.m_UserInfo;
        MainGame g = s.game;
        string screen = "";
        if (s.menu.gameObject.activeSelf)
        {
            screen += "[menu] " + s.menu.m_nameTxt.text + " | " + s.menu.m_bestScore.text + " | colour " + user.UserRoleInd
                + " " + s.menu.m_nameTxt.color + " | name field: " + s.nameField.text;
            if (s.menu.m_sysView.gameObject.activeSelf)
                screen += "\n[settings] open";
        }
        if (g.gameObject.activeSelf)
        {
            screen += "[game] " + g.m_timeTxt.text + " | " + g.m_killNumTxt.text + " | catches " + g.m_catchNum[0]
                + " | top3: " + g.m_topName1.text + " " + g.m_topNum1.text + ", " + g.m_topName2.text + " " + g.m_topNum2.text
                + ", " + g.m_topName3.text + " " + g.m_topNum3.text;
            if (s.killTip.activeSelf)
                screen += "\n[kill tip] " + g.m_KillNameTxt.text;
            if (s.lastTime.activeSelf)
                screen += "\n[last seconds] " + g.m_lastTimeTxt.text;
            if (s.fail.gameObject.activeSelf)
                screen += s.fail.m_mainBg.gameObject.activeSelf
                    ? "\n[defeat] rank " + s.fail.m_showInd.text + " | killed by " + s.fail.m_KillName.text
                    : "\n[defeat] knocked out";
            if (s.result.gameObject.activeSelf)
                screen += "\n[result] catches " + g.m_catchNum[0];
        }
        if (s.loading.gameObject.activeSelf)
            screen += "\n[loading]";
        // Trim drops the newline that leads when the menu is not active, such as "\n[loading]" on
        // its own.
        return screen.Trim();
    }
}
