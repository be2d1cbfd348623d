using System.Collections;
using HarmonyLib;
using JetBrains.Annotations;
using UnityEngine;
using static ElementalFalls.ElementalFallsPlugin;

namespace ElementalFalls.Utils;

/// <summary>
/// This patch adds a coroutine to handle delayed reload logging
/// </summary>
[HarmonyPatch(typeof(Game), nameof(Game.RequestRespawn))]
[HarmonyPriority(Priority.VeryLow)]
public static class Reload
{
    /// <summary>
    /// This is set only by the coroutine below and never cleared, so it stays true for the rest of
    /// the process.
    /// </summary>
    public static bool PlayerHasSpawned { get; private set; } = false;

    [UsedImplicitly]
    private static void Postfix(bool ___m_firstSpawn)
    {
        // Harmony injects the private m_firstSpawn field. Later respawns start no coroutine.
        if (___m_firstSpawn)
        {
            Game.instance.StartCoroutine(DelayedEnableMessages());
        }
    }

    private static IEnumerator DelayedEnableMessages()
    {
        // Reload messages stay silent until five seconds after the first spawn.
        yield return new WaitForSeconds(5f);
        PlayerHasSpawned = true;
    }

    // Static method to be called from your plugin when configs are reloaded
    public static void OnConfigReloaded()
    {
        // Only show user notifications if player has spawned
        if (PlayerHasSpawned)
        {
            ElementalFallsLogger.LogInfo("✓ Configuration reloaded successfully");
        }
    }
}
