// Stand-in for the PieceManager library, written for this project: build pieces loaded from an
// asset bundle with their text, costs, category, tool and crafting station, and the other prefabs
// that it registers. Its lists hold what it registered: what the game would receive. On the game's
// start screen it binds each piece's station and costs in the config of the plug-in that registered
// it, unless the piece has NoConfig set.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using BepInEx.Configuration;
using HarmonyLib;
using UnityEngine;

namespace PieceManager;

public enum CraftingTable
{
    None,
    Workbench,
    Forge,
    Stonecutter,
    Cauldron,
    ArtisanTable,
}

public struct SpecialProperties
{
    public bool NoConfig;
}

public class BuildPiece
{
    public static List<BuildPiece> RegisteredPieces { get; } = new();

    private readonly Assembly plugin;

    static BuildPiece()
    {
        RegisteringPlugin.HookStartScreen("PieceManager", AccessTools.DeclaredMethod(typeof(BuildPiece), nameof(BindConfigs)));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public BuildPiece(string assetBundleFileName, string prefabName)
    {
        plugin = Assembly.GetCallingAssembly();
        Prefab = RegisteringPlugin.LoadPrefab(plugin, assetBundleFileName, prefabName);
        RegisteredPieces.Add(this);
    }

    public GameObject Prefab { get; }

    public LocalizeKey Name { get; } = new();

    public LocalizeKey Description { get; } = new();

    public RequiredResourcesList RequiredItems { get; } = new();

    public BuildingPieceCategory Category { get; } = new();

    public PieceTool Tool { get; } = new();

    public CraftingStationList Crafting { get; } = new();

    public SpecialProperties SpecialProperties { get; set; }

    /// <summary>
    /// Binds the entries under the piece's English name, with the values that the code set as
    /// defaults, and from then on takes the piece's station and costs from them.
    /// </summary>
    private static void BindConfigs()
    {
        foreach (BuildPiece piece in RegisteredPieces.Where(p => !p.SpecialProperties.NoConfig))
        {
            ConfigFile config = RegisteringPlugin.Config(piece.plugin);
            string section = piece.Name.Text;
            ConfigEntry<CraftingTable> station = config.Bind(section, "Crafting Station", piece.Crafting.Station,
                $"Crafting station where {section} is available.");
            ConfigEntry<string> costs = config.Bind(section, "Crafting Costs", piece.RequiredItems.ToString(),
                "Item costs, as item:amount:recover, comma-separated.");
            void Apply(object? sender, EventArgs e)
            {
                piece.Crafting.Set(station.Value);
                piece.RequiredItems.Set(costs.Value);
            }
            Apply(null, EventArgs.Empty);
            station.SettingChanged += Apply;
            costs.SettingChanged += Apply;
        }
        foreach (ConfigFile config in RegisteredPieces.Select(p => RegisteringPlugin.Config(p.plugin)).Distinct())
        {
            config.Save();
        }
    }
}

public class Requirement
{
    public string ItemName = "";
    public int Amount;
    public bool Recover;

    public override string ToString() => $"{ItemName}:{Amount}:{Recover}";
}

public class RequiredResourcesList
{
    public List<Requirement> Requirements { get; } = new();

    public void Add(string itemName, int amount, bool recover) =>
        Requirements.Add(new Requirement { ItemName = itemName, Amount = amount, Recover = recover });

    /// <summary>
    /// Replaces the costs with those written like item:amount:recover, comma-separated.
    /// </summary>
    internal void Set(string costs)
    {
        List<Requirement> parsed = costs.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
            .Select(cost => cost.Split(':'))
            .Select(p => new Requirement { ItemName = p[0].Trim(), Amount = int.Parse(p[1]), Recover = bool.Parse(p[2]) })
            .ToList();
        Requirements.Clear();
        Requirements.AddRange(parsed);
    }

    public override string ToString() => string.Join(",", Requirements);
}

public class BuildingPieceCategory
{
    public string Name { get; private set; } = "";

    public void Set(string category) => Name = category;
}

public class PieceTool
{
    public List<string> Tools { get; } = new();

    public void Add(string tool) => Tools.Add(tool);
}

public class CraftingStationList
{
    public CraftingTable Station { get; private set; }

    public void Set(CraftingTable table) => Station = table;
}

public static class PiecePrefabManager
{
    public static List<GameObject> RegisteredPrefabs { get; } = new();

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static GameObject RegisterPrefab(string assetBundleFileName, string prefabName)
    {
        GameObject prefab = RegisteringPlugin.LoadPrefab(Assembly.GetCallingAssembly(), assetBundleFileName, prefabName);
        RegisteredPrefabs.Add(prefab);
        return prefab;
    }
}
