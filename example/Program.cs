// The host's part, and no more: loads the plug-in as the mod loader does and opens the start screen,
// prints what the libraries report, starts the game and spawns the player, then waits so that the
// config file can be edited meanwhile.
using System;
using System.Linq;
using BepInEx;
using BepInEx.Bootstrap;
using ElementalFalls;
using ElementalFalls.Utils;
using ItemManager;
using PieceManager;
using UnityEngine;

Chainloader.LoadPlugins(typeof(ElementalFallsPlugin).Assembly);
new GameObject("_FejdStartup").AddComponent<FejdStartup>();
BaseUnityPlugin plugin = Chainloader.PluginInfos[ElementalFallsPlugin.ModGUID].Instance;
Console.WriteLine($"Config file: {plugin.Config.ConfigFilePath}");

PrintRecipes();
var pieces = BuildPiece.RegisteredPieces;
Console.WriteLine($"Pieces: {pieces.Count} in {pieces.Select(p => p.Category.Name).Distinct().Count()} categories");
foreach (BuildPiece piece in pieces)
{
    Console.WriteLine($"  {piece.Category.Name,-10} {piece.Name.Text,-34} {piece.Crafting.Station,-10} {piece.RequiredItems}");
}
Console.WriteLine($"Effect prefabs: {PiecePrefabManager.RegisteredPrefabs.Count}");

new GameObject("_GameMain").AddComponent<Game>();
Game.instance.RequestRespawn(1f);
for (int frame = 0; frame < 60; frame++)
{
    EngineHost.Frame(0.1f);
}
Console.WriteLine($"Six seconds of game time after the first respawn, spawned: {Reload.PlayerHasSpawned}");

Console.WriteLine("Edit the config file now to see it reloaded; press Enter to exit.");
Console.ReadLine();
PrintRecipes();

static void PrintRecipes()
{
    foreach (Item item in Item.RegisteredItems)
    {
        string stations = string.Join(", ", item.Crafting.Stations.Select(s => $"{s.Table} level {s.Level}"));
        Console.WriteLine($"{item.Name.Text} ({item.Prefab.name}): {stations}; costs {item.RequiredItems}; upgrade {item.RequiredUpgradeItems}");
    }
}
