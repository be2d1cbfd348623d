// Stand-in for the ItemManager library, written for this project: items loaded from an asset
// bundle with their text, crafting station and level, and costs to craft and to upgrade. Its list
// holds what it registered: what the game would receive. On the game's start screen it binds the
// recipe of each item whose Configurable is Recipe in the config of the plug-in that registered it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using BepInEx.Configuration;
using HarmonyLib;
using UnityEngine;

namespace ItemManager;

public enum CraftingTable
{
    None,
    Workbench,
    Forge,
    Stonecutter,
    Cauldron,
    ArtisanTable,
}

public enum Configurability
{
    Disabled,
    Recipe,
}

public class Item
{
    public static List<Item> RegisteredItems { get; } = new();

    private readonly Assembly plugin;

    static Item()
    {
        RegisteringPlugin.HookStartScreen("ItemManager", AccessTools.DeclaredMethod(typeof(Item), nameof(BindConfigs)));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public Item(string assetBundleFileName, string prefabName)
    {
        plugin = Assembly.GetCallingAssembly();
        Prefab = RegisteringPlugin.LoadPrefab(plugin, assetBundleFileName, prefabName);
        RegisteredItems.Add(this);
    }

    public GameObject Prefab { get; }

    public LocalizeKey Name { get; } = new();

    public LocalizeKey Description { get; } = new();

    public CraftingStationList Crafting { get; } = new();

    public RequiredResourceList RequiredItems { get; } = new();

    public RequiredResourceList RequiredUpgradeItems { get; } = new();

    public Configurability Configurable { get; set; }

    /// <summary>
    /// Binds the recipe's entries under the item's English name, with the values that the code set
    /// as defaults, and from then on takes the item's station, level and costs from them.
    /// </summary>
    private static void BindConfigs()
    {
        foreach (Item item in RegisteredItems.Where(i => i.Configurable == Configurability.Recipe))
        {
            ConfigFile config = RegisteringPlugin.Config(item.plugin);
            string section = item.Name.Text;
            (CraftingTable table, int level) = item.Crafting.Stations.FirstOrDefault();
            ConfigEntry<CraftingTable> station = config.Bind(section, "Crafting Station", table,
                $"Crafting station where {section} is available.");
            ConfigEntry<int> stationLevel = config.Bind(section, "Crafting Station Level", level,
                "Required level of the crafting station.");
            ConfigEntry<string> costs = config.Bind(section, "Crafting Costs", item.RequiredItems.ToString(),
                "Item costs to craft, as item:amount, comma-separated.");
            ConfigEntry<string> upgradeCosts = config.Bind(section, "Upgrading Costs", item.RequiredUpgradeItems.ToString(),
                "Item costs to upgrade, as item:amount, comma-separated.");
            void Apply(object? sender, EventArgs e)
            {
                item.Crafting.Stations.Clear();
                item.Crafting.Add(station.Value, stationLevel.Value);
                item.RequiredItems.Set(costs.Value);
                item.RequiredUpgradeItems.Set(upgradeCosts.Value);
            }
            Apply(null, EventArgs.Empty);
            station.SettingChanged += Apply;
            stationLevel.SettingChanged += Apply;
            costs.SettingChanged += Apply;
            upgradeCosts.SettingChanged += Apply;
            config.Save();
        }
    }
}

public class CraftingStationList
{
    public List<(CraftingTable Table, int Level)> Stations { get; } = new();

    public void Add(CraftingTable table, int level) => Stations.Add((table, level));
}

public class Requirement
{
    public string ItemName = "";
    public int Amount;

    public override string ToString() => $"{ItemName}:{Amount}";
}

public class RequiredResourceList
{
    public List<Requirement> Requirements { get; } = new();

    public void Add(string itemName, int amount) => Requirements.Add(new Requirement { ItemName = itemName, Amount = amount });

    /// <summary>
    /// Replaces the costs with those written like item:amount, comma-separated.
    /// </summary>
    internal void Set(string costs)
    {
        List<Requirement> parsed = costs.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
            .Select(cost => cost.Split(':'))
            .Select(p => new Requirement { ItemName = p[0].Trim(), Amount = int.Parse(p[1]) })
            .ToList();
        Requirements.Clear();
        Requirements.AddRange(parsed);
    }

    public override string ToString() => string.Join(",", Requirements);
}
