// Test helper: starts the game from a fresh state (own PlayerPrefs file, new server, static fields as at
// launch) through the host's scene builders, and drives it with the host's own commands.
using System;
using System.IO;
using System.Reflection;
using Photon.Pun;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
    public static void Start(bool classic = false, string prefs = null)
    {
        Engine.Reset();
        PhotonNetwork.Reset();
        foreach (var type in typeof(MenuManager2).Assembly.GetTypes())
        {
            foreach (var f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
            if (type.TypeInitializer != null && !type.ContainsGenericParameters) RunStaticInitializer(type);
        }
        EventSystem.current = null;
        PlayerPrefs.FilePath = Path.GetTempFileName();
        File.WriteAllText(PlayerPrefs.FilePath, prefs ?? "");
        Scenes.Register(classic);
        Engine.LoadSceneNow(0);
    }

    // TypeInitializer.Invoke no longer re-runs an initializer that has run (.NET 8+): call it from IL.
    static void RunStaticInitializer(Type type)
    {
        var dm = new System.Reflection.Emit.DynamicMethod("init", null, Type.EmptyTypes, type.Module, true);
        var il = dm.GetILGenerator();
        il.Emit(System.Reflection.Emit.OpCodes.Call, type.TypeInitializer);
        il.Emit(System.Reflection.Emit.OpCodes.Ret);
        dm.Invoke(null, null);
    }

    // As a player gets there: the menu, Connect, then waiting until the match (scene 3) is loaded.
    public static void EnterArena(string prefs = null)
    {
        Start(prefs: prefs);
        Do("wait 2", "call MenuManager2 Connect");
        for (int i = 0; i < 40 && Engine.CurrentScene != 3; i++) Do("wait 0.5");
        Assert.Equal(3, Engine.CurrentScene);
    }

    public static void Do(params string[] commands)
    {
        foreach (var c in commands) Program.Command(c);
    }

    public static GameObject Obj(string path) => GameObject.Find(path);
    public static string Text(string path) => Obj(path).GetComponentInChildren<UnityEngine.UI.Text>().text;
}
