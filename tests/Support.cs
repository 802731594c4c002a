/*
 * Helpers that give each test a fresh game, capture console output, and look up a runner by slot.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A new start: no saved profile, no singletons, the example's scene.</summary>
public static class Start
{
    public static Scene Fresh(bool keepProfile = false)
    {
        if (!keepProfile)
            File.Delete("PlayerPrefs.json");
        // Clearing each singleton's private m_instance keeps one test's managers out of the next.
        // The fixed seed makes UnityEngine.Random repeat its sequence on every run.
        foreach (Type t in new[] { typeof(GameManager), typeof(SaveDataManager), typeof(ConfigDataManager), typeof(LoadResManager), typeof(Engine.AssetLoadManager), typeof(Net.NetManager) })
            typeof(Util.Singleton<>).MakeGenericType(t).GetField("m_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        UnityEngine.Random.InitState(7);
        return Scene.Build();
    }

    /// <summary>What the game and the stand-ins logged while the action ran.</summary>
    public static string Log(Action action)
    {
        TextWriter old = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        // The finally block restores Console.Out even when the action throws.
        try { action(); } finally { Console.SetOut(old); }
        return log.ToString();
    }

    /// <summary>
    /// Slot 0 is the player; slot n is m_computerplayer[n - 1].
    /// </summary>
    public static PlayerView Runner(Scene s, int ind) => (ind == 0 ? s.game.m_player : s.game.m_computerplayer[ind - 1]).GetComponent<PlayerView>();
}
