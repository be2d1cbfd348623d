// Stand-in for the PieceManager library, written for this project: build pieces loaded from an
// asset bundle with their text, costs, category, tool and crafting station, and the other prefabs
// that it registers. Its lists hold what it registered: what the game would receive.
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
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

    [MethodImpl(MethodImplOptions.NoInlining)]
    public BuildPiece(string assetBundleFileName, string prefabName)
    {
        Prefab = RegisteringPlugin.LoadPrefab(Assembly.GetCallingAssembly(), assetBundleFileName, prefabName);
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
