// Shared by the PieceManager and ItemManager stand-ins, written for this project: what they take
// from the plug-in that registers with them, their hook on the game's start screen and their English
// texts.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using BepInEx.Bootstrap;
using BepInEx.Configuration;
using HarmonyLib;
using UnityEngine;

internal static class RegisteringPlugin
{
    private static readonly Dictionary<string, AssetBundle> Bundles = new();

    /// <summary>
    /// The prefab from the bundle that the plug-in's assembly embeds under that file name; each
    /// bundle is read once.
    /// </summary>
    public static GameObject LoadPrefab(Assembly assembly, string bundleName, string prefabName)
    {
        if (!Bundles.TryGetValue(bundleName, out AssetBundle bundle))
        {
            string resource = assembly.GetManifestResourceNames().FirstOrDefault(n => n.EndsWith("." + bundleName)) ??
                              throw new InvalidOperationException($"Asset bundle {bundleName} is not embedded in {assembly.GetName().Name}");
            using Stream stream = assembly.GetManifestResourceStream(resource)!;
            Bundles[bundleName] = bundle = AssetBundle.LoadFromStream(stream);
        }
        return bundle.LoadAsset<GameObject>(prefabName) ??
               throw new InvalidOperationException($"Prefab {prefabName} is not in asset bundle {bundleName}");
    }

    /// <summary>
    /// The config file of the loaded plug-in whose assembly this is.
    /// </summary>
    public static ConfigFile Config(Assembly assembly) =>
        Chainloader.PluginInfos.Values.First(p => p.Instance.GetType().Assembly == assembly).Instance.Config;

    /// <summary>
    /// Runs the library's postfix after the start screen's Awake, as libraries hook the game, which
    /// knows nothing of them.
    /// </summary>
    public static void HookStartScreen(string library, MethodInfo postfix) =>
        new Harmony(library).Patch(AccessTools.DeclaredMethod(typeof(FejdStartup), "Awake"), postfix: new HarmonyMethod(postfix));
}

public class LocalizeKey
{
    public string Text { get; private set; } = "";

    public LocalizeKey English(string text)
    {
        Text = text;
        return this;
    }
}
