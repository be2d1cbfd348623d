/*
 * Loads sound and visual effect prefabs from one asset bundle through PiecePrefabManager and
 * exposes each one as a static property for other code to reference. RegisterAll must run before
 * any property is read, because each property starts as a null placeholder and is assigned only
 * during registration. Sound prefab names start with sfx_ef_ and visual prefab names start with
 * fx_ef_.
 */
using UnityEngine;
using PieceManager;

namespace ElementalFalls.Registration;

public static class Effects
{
    /// <summary>
    /// Sound prefabs for build, hit and destroyed events. The cultivator has only a build sound,
    /// while wood, stone and metal each have all three.
    /// </summary>
    public static GameObject BuildCultivatorSFX { get; private set; } = null!;
    public static GameObject BuildWoodSFX { get; private set; } = null!;
    
    public static GameObject WoodHitSFX { get; private set; } = null!;
    public static GameObject WoodDestroyedSFX { get; private set; } = null!;
    public static GameObject BuildStoneSFX { get; private set; } = null!;
    public static GameObject StoneHitSFX { get; private set; } = null!;
    public static GameObject StoneDestroyedSFX { get; private set; } = null!;
    public static GameObject BuildMetalSFX { get; private set; } = null!;
    public static GameObject MetalHitSFX { get; private set; } = null!;
    public static GameObject MetalDestroyedSFX { get; private set; } = null!;
    
    /// <summary>
    /// Visual effect prefabs exist only for the hit and destroyed events of each material, with no
    /// build counterpart.
    /// </summary>
    public static GameObject WoodHitVFX { get; private set; } = null!;
    public static GameObject WoodDestroyedVFX { get; private set; } = null!;
    public static GameObject StoneHitVFX { get; private set; } = null!;
    public static GameObject StoneDestroyedVFX { get; private set; } = null!;
    public static GameObject MetalHitVFX { get; private set; } = null!;
    public static GameObject MetalDestroyedVFX { get; private set; } = null!;
    
    /// <summary>
    /// Both helpers receive the same bundle name, so every effect prefab must live in that one
    /// bundle.
    /// </summary>
    public static void RegisterAll(string bundleName)
    {
        RegisterSFX(bundleName);
        RegisterVFX(bundleName);
    }
    
    private static void RegisterSFX(string bundleName)
    {
        BuildCultivatorSFX = PiecePrefabManager.RegisterPrefab(bundleName, "sfx_ef_cultivator_build");
        BuildWoodSFX = PiecePrefabManager.RegisterPrefab(bundleName, "sfx_ef_wood_build");
        WoodHitSFX = PiecePrefabManager.RegisterPrefab(bundleName, "sfx_ef_wood_hit");
        WoodDestroyedSFX = PiecePrefabManager.RegisterPrefab(bundleName, "sfx_ef_wood_destroyed");
        BuildStoneSFX = PiecePrefabManager.RegisterPrefab(bundleName, "sfx_ef_stone_build");
        StoneHitSFX = PiecePrefabManager.RegisterPrefab(bundleName, "sfx_ef_stone_hit");
        StoneDestroyedSFX = PiecePrefabManager.RegisterPrefab(bundleName, "sfx_ef_stone_destroyed");
        BuildMetalSFX = PiecePrefabManager.RegisterPrefab(bundleName, "sfx_ef_metal_build");
        MetalHitSFX = PiecePrefabManager.RegisterPrefab(bundleName, "sfx_ef_metal_hit");
        MetalDestroyedSFX = PiecePrefabManager.RegisterPrefab(bundleName, "sfx_ef_metal_destroyed");
    }
    
    /// <summary>
    /// Public, unlike RegisterSFX, so the visual prefabs can be registered on their own without the
    /// sound set.
    /// </summary>
    public static void RegisterVFX(string bundleName)
    {
        WoodHitVFX = PiecePrefabManager.RegisterPrefab(bundleName, "fx_ef_wood_hit");
        WoodDestroyedVFX = PiecePrefabManager.RegisterPrefab(bundleName, "fx_ef_wood_destroyed");
        StoneHitVFX = PiecePrefabManager.RegisterPrefab(bundleName, "fx_ef_stone_hit");
        StoneDestroyedVFX = PiecePrefabManager.RegisterPrefab(bundleName, "fx_ef_stone_destroyed");
        MetalHitVFX = PiecePrefabManager.RegisterPrefab(bundleName, "fx_ef_metal_hit");
        MetalDestroyedVFX = PiecePrefabManager.RegisterPrefab(bundleName, "fx_ef_metal_destroyed");
    }
}
