// Stand-in for the ItemManager library, written for this project: items loaded from an asset
// bundle with their text, crafting station and level, and costs to craft and to upgrade. Its list
// holds what it registered: what the game would receive.
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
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

    [MethodImpl(MethodImplOptions.NoInlining)]
    public Item(string assetBundleFileName, string prefabName)
    {
        Prefab = RegisteringPlugin.LoadPrefab(Assembly.GetCallingAssembly(), assetBundleFileName, prefabName);
        RegisteredItems.Add(this);
    }

    public GameObject Prefab { get; }

    public LocalizeKey Name { get; } = new();

    public LocalizeKey Description { get; } = new();

    public CraftingStationList Crafting { get; } = new();

    public RequiredResourceList RequiredItems { get; } = new();

    public RequiredResourceList RequiredUpgradeItems { get; } = new();

    public Configurability Configurable { get; set; }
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

    public override string ToString() => string.Join(",", Requirements);
}
