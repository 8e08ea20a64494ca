// Test helper: starts the game from a fresh state (own PlayerPrefs file, new server, static fields as at
// launch) through the host's scene builders, and drives it with the host's own commands.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Photon.Pun;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
    static System.Collections.Generic.Dictionary<FieldInfo, object> launch;

    public static void Start(bool classic = false, string prefs = null)
    {
        Engine.Reset();
        PhotonNetwork.Reset();
        // Static fields as at launch: read once (that runs the initializers), then put back before each start.
        launch ??= typeof(MenuManager2).Assembly.GetTypes()
            .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            .Where(f => !f.IsLiteral && !f.IsInitOnly && !f.FieldType.ContainsGenericParameters)
            .ToDictionary(f => f, f => f.GetValue(null));
        foreach (var p in launch)
            p.Key.SetValue(null, p.Value is System.Collections.IList && !(p.Value is Array) ? Activator.CreateInstance(p.Value.GetType()) : p.Value);
        EventSystem.current = null;
        PlayerPrefs.FilePath = Path.GetTempFileName();
        File.WriteAllText(PlayerPrefs.FilePath, prefs ?? "");
        Scenes.Register(classic);
        Engine.LoadSceneNow(0);
    }

    public static void Do(params string[] commands)
    {
        foreach (var c in commands) Program.Command(c);
    }

    public static GameObject Obj(string path) => GameObject.Find(path);
    public static string Text(string path) => Obj(path).GetComponentInChildren<UnityEngine.UI.Text>().text;
}
