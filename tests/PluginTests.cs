/*
 * These xUnit tests check the ElementalFalls plug-in against one shared game that PluginFixture
 * loads once. Because parallel runs are disabled and ByName sorts tests by method name, each test
 * runs after the earlier jobs and may rely on the state they leave. Job4 appends prefabs, Job5
 * creates the Game object, and Job7 leaves its edits in the config file. Capture turns the
 * plug-in's log into a queue, and SpinWait polls it for up to ten seconds while a reload happens
 * off the test thread.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using BepInEx.Bootstrap;
using BepInEx.Configuration;
using BepInEx.Logging;
using ElementalFalls;
using ElementalFalls.Registration;
using ElementalFalls.Utils;
using HarmonyLib;
using ItemManager;
using PieceManager;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ElementalFalls.Tests;

/// <summary>
/// The plug-in is loaded once for the whole run, as the mod loader loads it (a second load would
/// patch twice), so the tests share one game: they run one at a time in the order of their names,
/// job by job as shared/PROJECT.md numbers them.
/// </summary>
public sealed class PluginFixture
{
    public PluginFixture()
    {
        // Loads the plug-ins from the ElementalFalls assembly through the chainloader; every
        // registration and patch that Job1 counts comes from this one load.
        Chainloader.LoadPlugins(typeof(ElementalFallsPlugin).Assembly);
    }

    /// <summary>
    /// Looks up the loaded instance by the mod GUID, so the tests edit the same file whose changes
    /// the plug-in reloads.
    /// </summary>
    public ConfigFile Config => Chainloader.PluginInfos[ElementalFallsPlugin.ModGUID].Instance.Config;
}

public sealed class ByName : ITestCaseOrderer
{
    /// <summary>
    /// Ordinal order compares character codes, so the Job8 test named Shortcut runs before the one
    /// named Unbound, and a "Job10" would sort before "Job2".
    /// </summary>
    public IEnumerable<TTestCase> OrderTestCases<TTestCase>(IEnumerable<TTestCase> testCases) where TTestCase : ITestCase =>
        testCases.OrderBy(t => t.TestMethod.Method.Name, StringComparer.Ordinal);
}

/// <summary>
/// Names the orderer by its full type name and its assembly, which is how xUnit finds ByName.
/// </summary>
[TestCaseOrderer("ElementalFalls.Tests.ByName", "ElementalFalls.Tests")]
public sealed class PluginTests(PluginFixture plugin) : IClassFixture<PluginFixture>
{
    /// <summary>
    /// Job6 and Job7 wait for this exact line to appear in the captured log.
    /// </summary>
    private const string ReloadMessage = "✓ Configuration reloaded successfully";

    [Fact]
    public void Job1_AwakeRegistersFromTheBundleAndPatchesTheRespawn()
    {
        Assert.Single(Item.RegisteredItems);
        Assert.Equal(16, PiecePrefabManager.RegisteredPrefabs.Count);
        Assert.Equal(40, BuildPiece.RegisteredPieces.Count);
        // The three lists hold 1 + 16 + 40 = 57 prefabs, so 57 distinct prefabs means none is
        // registered twice.
        Assert.Equal(57, Item.RegisteredItems.Select(i => i.Prefab).Concat(PiecePrefabManager.RegisteredPrefabs)
            .Concat(BuildPiece.RegisteredPieces.Select(p => p.Prefab)).Distinct().Count());
        Patches patches = Harmony.GetPatchInfo(AccessTools.Method(typeof(Game), nameof(Game.RequestRespawn)));
        // The postfix is found by its owner, which is the Harmony id the plug-in patched with,
        // here its mod GUID.
        Assert.Contains(patches.Postfixes, p => p.owner == ElementalFallsPlugin.ModGUID);
    }

    [Fact]
    public void Job2_HammerIsCraftedAtALevelOneWorkbenchForWoodAndStone()
    {
        Assert.Same(Items.ElementalFallsHammer, Item.RegisteredItems.Single());
        Assert.Equal("ef_hammer", Items.ElementalFallsHammer.Prefab.name);
        Assert.Equal("ElementalFalls Hammer", Items.ElementalFallsHammer.Name.Text);
        // Each station entry pairs a table with its minimum level.
        Assert.Equal((ItemManager.CraftingTable.Workbench, 1), Items.ElementalFallsHammer.Crafting.Stations.Single());
        Assert.Equal("Wood:3,Stone:2", Items.ElementalFallsHammer.RequiredItems.ToString());
        // Both costs start equal, and Job7 later overrides only the crafting cost.
        Assert.Equal("Wood:3,Stone:2", Items.ElementalFallsHammer.RequiredUpgradeItems.ToString());
        Assert.Equal(Configurability.Recipe, Items.ElementalFallsHammer.Configurable);
    }

    [Fact]
    public void Job3_PiecesCostTheirElementsMaterialOnTheHammerAtAWorkbench()
    {
        List<BuildPiece> pieces = BuildPiece.RegisteredPieces;
        // GroupBy keeps the order in which categories first appear, so this checks both that order
        // and the counts, which add up as 6+5+5+5+16+3 = 40.
        Assert.Equal("Fall:6 Geyser:5 Puddle:5 Sludge:5 River:16 WaterWheel:3",
            string.Join(" ", pieces.GroupBy(p => p.Category.Name).Select(g => $"{g.Key}:{g.Count()}")));
        // Maps each element prefix to its expected cost, in the item:amount:flag form that
        // RequiredItems.ToString produces.
        Dictionary<string, string> material = new()
        {
            ["water"] = "GreydwarfEye:1:True", ["fire"] = "Resin:1:True", ["lava"] = "Resin:1:True",
            ["frost"] = "FreezeGland:1:True", ["lightning"] = "Crystal:1:True", ["poison"] = "Guck:1:True",
        };
        foreach (BuildPiece piece in pieces)
        {
            // Single fails if a name matches no prefix or several; for example,
            // "ef_lavariverstraight_ns_short" matches only "lava" and so expects "Resin:1:True".
            string cost = piece.Category.Name == "WaterWheel"
                ? "FineWood:20:True"
                : material.Single(m => piece.Prefab.name.StartsWith("ef_" + m.Key)).Value;
            Assert.Equal(cost, piece.RequiredItems.ToString());
            Assert.NotEmpty(piece.Name.Text);
            Assert.NotEmpty(piece.Description.Text);
            Assert.Equal("ef_hammer", piece.Tool.Tools.Single());
            Assert.Equal(PieceManager.CraftingTable.Workbench, piece.Crafting.Station);
            // NoConfig being false gives every piece its own config section, which Job7's count of
            // 41 depends on.
            Assert.False(piece.SpecialProperties.NoConfig);
        }
        Assert.Equal("Lavariver Straight Short No Swim", Piece.LavaRiverStraightShortNoSwim.Name.Text);
        Assert.Equal("ef_lavariverstraight_ns_short", Piece.LavaRiverStraightShortNoSwim.Prefab.name);
    }

    [Fact]
    public void Job4_SoundsAreRegisteredBeforeVisualEffects()
    {
        List<string> names = PiecePrefabManager.RegisteredPrefabs.Take(16).Select(p => p.name).ToList();
        // Awake registers ten sound prefabs first, then six visual effect prefabs.
        Assert.All(names.Take(10), n => Assert.StartsWith("sfx_ef_", n));
        Assert.All(names.Skip(10), n => Assert.StartsWith("fx_ef_", n));
        Assert.Equal("sfx_ef_metal_destroyed", Effects.MetalDestroyedSFX.name);

        // Registering the effects again appends the same six fx names after index 16, so the
        // shared list holds 22 from here on.
        Effects.RegisterVFX(ElementalFallsPlugin.BundleName);
        Assert.Equal(names.Skip(10), PiecePrefabManager.RegisteredPrefabs.Skip(16).Select(p => p.name));
        Assert.Equal("fx_ef_metal_destroyed", Effects.MetalDestroyedVFX.name);
    }

    [Fact]
    public void Job5_OnlyTheFirstSpawnOpensTheReloadMessagesFiveSecondsLater()
    {
        ConcurrentQueue<string> logged = Capture();
        Reload.OnConfigReloaded();
        // Before any spawn, a reload logs nothing.
        Assert.Empty(logged);

        // The next line uses Game.instance, so this component has to exist first.
        new GameObject("_GameMain").AddComponent<Game>();
        int running = EngineHost.RunningCoroutines;
        Game.instance.RequestRespawn(1f);
        // The baseline shows that the patched respawn started exactly one coroutine.
        Assert.Equal(running + 1, EngineHost.RunningCoroutines);
        // 49 frames of 0.1 s add up to 4.9 s, just short of five seconds; the two frames after
        // that reach 5.1 s and set the flag.
        RunFrames(49);
        Assert.False(Reload.PlayerHasSpawned);
        RunFrames(2);
        Assert.True(Reload.PlayerHasSpawned);

        Game.instance.RequestRespawn(1f);
        // A second respawn starts nothing, and the count is back to the baseline once the first
        // coroutine has finished.
        Assert.Equal(running, EngineHost.RunningCoroutines);
    }

    [Fact]
    public void Job6_EditingTheConfigFileReloadsItAndSaysSo()
    {
        ConcurrentQueue<string> logged = Capture();
        // Appending a comment changes the file without changing any value, so only the change
        // itself can cause the reload.
        File.AppendAllText(plugin.Config.ConfigFilePath, "\n## edited by a test\n");
        Assert.True(SpinWait.SpinUntil(() => logged.Contains(ReloadMessage), TimeSpan.FromSeconds(10)));
    }

    [Fact]
    public void Job7_ConfigEntriesOverrideTheCodesValuesAndFollowEdits()
    {
        ConcurrentQueue<string> logged = Capture();
        // Only two sections are written; the check below shows the file written out again in full
        // after FejdStartup is added.
        WriteConfig(
            "[ElementalFalls Hammer]\nCrafting Costs = Wood:5,Stone:1\n[WaterFall]\nCrafting Station = Forge\n");
        Assert.True(SpinWait.SpinUntil(() => logged.Contains(ReloadMessage), TimeSpan.FromSeconds(10)));

        new GameObject("_FejdStartup").AddComponent<FejdStartup>();
        Assert.Equal("Wood:5,Stone:1", Items.ElementalFallsHammer.RequiredItems.ToString());
        // No upgrade entry was written, so the code's value stays.
        Assert.Equal("Wood:3,Stone:2", Items.ElementalFallsHammer.RequiredUpgradeItems.ToString());
        Assert.Equal(PieceManager.CraftingTable.Forge, Piece.WaterFall.Crafting.Station);
        Assert.Equal(PieceManager.CraftingTable.Workbench, Piece.FireFall.Crafting.Station);
        string written = File.ReadAllText(plugin.Config.ConfigFilePath);
        // 41 headers match one section for the hammer plus one for each of the 40 pieces.
        Assert.Equal(41, written.Split('\n').Count(line => line.StartsWith("[")));
        Assert.Contains("Crafting Costs = GreydwarfEye:1:True", written);

        // Every station level of 1 becomes 2, and the poison cost changes both its amount and its
        // flag.
        WriteConfig(
            written.Replace("Crafting Station Level = 1", "Crafting Station Level = 2").Replace("Guck:1:True", "Guck:2:False"));
        // Polling is needed because the edit reaches the objects only through the reload.
        Assert.True(SpinWait.SpinUntil(() => Items.ElementalFallsHammer.Crafting.Stations.Single().Level == 2, TimeSpan.FromSeconds(10)));
        Assert.True(SpinWait.SpinUntil(() => Piece.PoisonFall.RequiredItems.ToString() == "Guck:2:False", TimeSpan.FromSeconds(10)));

        // "two" cannot be read as a level, so the load reports an issue in the log instead of
        // applying the value.
        WriteConfig("[ElementalFalls Hammer]\nCrafting Station Level = two\n");
        Assert.True(SpinWait.SpinUntil(() => logged.Any(m => m.StartsWith("There was an issue loading ElementalFalls.cfg")),
            TimeSpan.FromSeconds(10)));
    }

    [Fact]
    public void Job8_ShortcutFiresOnTheMainKeyWithEveryModifierHeld()
    {
        KeyboardShortcut shortcut = new(KeyCode.F, KeyCode.LeftControl);
        EngineHost.PressKey(KeyCode.LeftControl);
        EngineHost.PressKey(KeyCode.F);
        Assert.True(shortcut.IsKeyDown());
        Assert.True(shortcut.IsKeyHeld());

        // After one frame the key no longer counts as pressed this frame, but it is still held.
        EngineHost.Frame(0f);
        Assert.False(shortcut.IsKeyDown());
        Assert.True(shortcut.IsKeyHeld());
        // Keys are released so the next test starts with nothing held in the shared engine host.
        EngineHost.ReleaseKey(KeyCode.F);
        EngineHost.ReleaseKey(KeyCode.LeftControl);
    }

    [Fact]
    public void Job8_UnboundShortcutOrMissingModifierNeverFires()
    {
        EngineHost.PressKey(KeyCode.LeftShift);
        EngineHost.PressKey(KeyCode.G);
        // A main key of None never fires, even while its modifier is held.
        KeyboardShortcut unbound = new(KeyCode.None, KeyCode.LeftShift);
        // LeftAlt is never pressed, so this shortcut must stay silent.
        KeyboardShortcut modifierMissing = new(KeyCode.G, KeyCode.LeftShift, KeyCode.LeftAlt);
        Assert.False(unbound.IsKeyDown() || unbound.IsKeyHeld());
        Assert.False(modifierMissing.IsKeyDown() || modifierMissing.IsKeyHeld());
        EngineHost.ReleaseKey(KeyCode.G);
        EngineHost.ReleaseKey(KeyCode.LeftShift);
    }

    /// <summary>
    /// Replaces the config file whole, as an editor that saves by renaming does, so that no reload
    /// reads it half written.
    /// </summary>
    private void WriteConfig(string text)
    {
        File.WriteAllText(plugin.Config.ConfigFilePath + ".tmp", text);
        // Moving with overwrite set replaces the file in one step.
        File.Move(plugin.Config.ConfigFilePath + ".tmp", plugin.Config.ConfigFilePath, true);
    }

    private static void RunFrames(int count)
    {
        for (int frame = 0; frame < count; frame++)
        {
            // Each frame advances game time by 0.1 s.
            EngineHost.Frame(0.1f);
        }
    }

    /// <summary>
    /// What the plug-in's log source logs from now until the test ends.
    /// </summary>
    private static ConcurrentQueue<string> Capture()
    {
        ConcurrentQueue<string> logged = new();
        // The handler stays attached to the static logger, and each entry is e.Data formatted as
        // text.
        ElementalFallsPlugin.ElementalFallsLogger.LogEvent += (_, e) => logged.Enqueue($"{e.Data}");
        return logged;
    }
}
