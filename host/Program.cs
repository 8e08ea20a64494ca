// The host example: does Unity's part and no more. Builds scene 0 ("classic" as first argument: the older
// menu), then reads commands from standard input, one a line, and prints what happened.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Photon.Pun;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Runs the game from a text script: Main builds the first scene, then each input line goes to
/// Command, whose first word picks the action.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        // CurrentCulture falls back to this default, so floats the game formats or parses use a
        // dot whatever the machine's locale.
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        // GAME_VERSION, when set, replaces the version the game reads; when unset,
        // Application.version keeps its value.
        Application.version = Environment.GetEnvironmentVariable("GAME_VERSION") ?? Application.version;
        // Builders must be registered before any load, because LoadSceneNow indexes
        // SceneBuilders[0] directly and a missing key would throw.
        Scenes.Register(args.Contains("classic"));
        // The scene is built now, not through LoadScene, which would wait for the end of a frame
        // that nothing has run yet.
        Engine.LoadSceneNow(0);
        string line;
        // Frames pass only in the key and wait commands; every other command acts between frames,
        // and its Photon callbacks and coroutines wait for the next frame.
        while ((line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            if (line.Length == 0 || line.StartsWith("#")) continue;
            Console.WriteLine("> " + line);
            Command(line);
        }
    }

    public static void Command(string line)
    {
        // Words are split at spaces; a name with spaces is written in double quotes ("toxic bomb(Clone)").
        var words = System.Text.RegularExpressions.Regex.Matches(line, "\"[^\"]*\"|\\S+").Select(m => m.Value.Trim('"')).ToArray();
        // Joins the words from i on with single spaces, so `type Name  hello   world` enters
        // "hello world"; any quotes were already removed.
        string rest(int i) => string.Join(" ", words.Skip(i));
        switch (words[0])
        {
            case "call":
                // The form is call <object> <method> [args] [as <button>]; the words after the
                // first "as" name the object EventSystem reports as selected, so `call Canvas
                // Click 2 as Play Button` selects "Play Button" and calls Click(2).
                int asAt = Array.IndexOf(words, "as");
                if (asAt > 0)
                {
                    string button = rest(asAt + 1);
                    // Uses a live object of that name, otherwise a new blank one that only carries
                    // the name.
                    EventSystem.current.currentSelectedGameObject =
                        Engine.Objects.FirstOrDefault(g => g.name == button) ?? new GameObject(button);
                    words = words.Take(asAt).ToArray();
                }
                var target = GameObject.Find(words[1]);
                var callArgs = words.Skip(3).Select(Parse).ToArray();
                // The method is matched by name and argument count only, on every script of the
                // object.
                if (!Engine.SendMessage(target, words[2], callArgs))
                    Console.WriteLine("no method " + words[2] + " on " + words[1]);
                break;
            case "type":
                var field = GameObject.Find(words[1]).GetComponent<TMP_InputField>();
                field.text = rest(2);
                break;
            case "key":
                // Frame clears Input.down at its end, so the key reads as pressed during exactly
                // this one frame.
                Input.PressForOneFrame(Enum.Parse<KeyCode>(words[1], true));
                Engine.Frame();
                break;
            case "wait":
                // Frames are 0.02 s long, so `wait 1` runs 50 frames; `wait 0` still runs one,
                // because the loop is a do-while.
                Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
                break;
            case "touch":
                GameObject a = GameObject.Find(words[1]), b = GameObject.Find(words[2]);
                Engine.SendMessage(a, "OnCollisionEnter2D", new object[] { new Collision2D(a, b) });
                Engine.SendMessage(b, "OnCollisionEnter2D", new object[] { new Collision2D(b, a) });
                break;
            case "join":
                PhotonNetwork.OtherPlayerJoins(words[1]);
                break;
            case "quit":
                PhotonNetwork.OtherPlayerLeaves(words[1]);
                break;
            case "show":
                Console.WriteLine(Show(GameObject.Find(rest(1))));
                break;
            case "prefs":
                foreach (var p in PlayerPrefs.All) Console.WriteLine("  " + p.Key + " = " + p.Value);
                break;
            case "room":
                var room = PhotonNetwork.CurrentRoom;
                Console.WriteLine(room == null ? "not in a room" : room.ToString());
                if (room != null)
                    foreach (var p in room.CustomProperties.OrderBy(p => p.Key.ToString(), StringComparer.Ordinal))
                        Console.WriteLine("  " + p.Key + " = " + p.Value);
                break;
            case "statics":
                // Looks the name up in the game's assembly, the one holding MenuManager2, as in
                // `statics LootMaker`; static fields of any access are shown, constants are not.
                var type = typeof(MenuManager2).Assembly.GetType(words[1]);
                if (type == null) { Console.WriteLine("no class " + words[1]); break; }
                foreach (var f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where(f => !f.IsLiteral))
                    Console.WriteLine("  " + f.Name + " = " + f.GetValue(null));
                break;
            default:
                Console.WriteLine("unknown command: " + words[0]);
                break;
        }
    }

    /// <summary>
    /// Tries int first, so "3" stays an int while "3.5" becomes a float; then true or false as a
    /// bool; anything else is passed as the string.
    /// </summary>
    static object Parse(string word)
        => int.TryParse(word, out int i) ? i : float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f
            : bool.TryParse(word, out bool b) ? b : word;

    static System.Collections.Generic.IEnumerable<Text> Texts(GameObject go)
        => go.GetComponents<Text>().Concat(go.transform.Cast<Transform>().SelectMany(c => Texts(c.gameObject)));

    public static string Show(GameObject go)
    {
        // "inactive (parent)" means the object itself is switched on but an ancestor is off.
        string s = go.name + (go.activeInHierarchy ? " active" : go.activeSelf ? " inactive (parent)" : " inactive")
            + " at " + go.transform.position;
        var text = Texts(go).FirstOrDefault();
        if (text != null) s += " text \"" + text.text + "\"";
        foreach (var f in go.GetComponents<TMP_InputField>()) s += " input \"" + f.text + "\"" + (f.isFocused ? " focused" : "");
        foreach (var i in go.GetComponents<Image>()) s += " image " + i.sprite?.name;
        foreach (var r in go.GetComponents<SpriteRenderer>()) s += " sprite " + r.sprite?.name;
        foreach (var an in go.GetComponents<Animator>()) s += " animator \"" + an.state + "\"";
        return s;
    }
}
