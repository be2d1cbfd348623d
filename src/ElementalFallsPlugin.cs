using System;
using System.IO;
using System.Reflection;
using BepInEx;
using BepInEx.Logging;
using ElementalFalls.Registration;
using ElementalFalls.Utils;
using HarmonyLib;

namespace ElementalFalls;

/// <summary>
/// The class the mod loader creates. Awake registers the hammer, the effects and the pieces from the
/// one asset bundle, applies the Harmony patches of this assembly and watches the config file.
/// </summary>
[BepInPlugin(ModGUID, ModName, ModVersion)]
public class ElementalFallsPlugin : BaseUnityPlugin
{
    public const string ModName = "ElementalFalls";
    public const string ModVersion = "1.0.0";
    public const string ModGUID = "ElementalFalls";

    /// <summary>
    /// The embedded asset bundle that holds every ef_, sfx_ef_ and fx_ef_ prefab.
    /// </summary>
    public const string BundleName = "elementalfalls";

    private const string ConfigFileName = ModGUID + ".cfg";
    private static readonly string ConfigFileFullPath = Path.Combine(Paths.ConfigPath, ConfigFileName);

    public static readonly ManualLogSource ElementalFallsLogger = BepInEx.Logging.Logger.CreateLogSource(ModName);

    private readonly Harmony _harmony = new(ModGUID);
    private FileSystemWatcher _watcher = null!;

    private void Awake()
    {
        Items.RegisterAll(BundleName);
        Effects.RegisterAll(BundleName);
        Piece.RegisterAll(BundleName);

        _harmony.PatchAll(Assembly.GetExecutingAssembly());
        SetupWatcher();
    }

    private void SetupWatcher()
    {
        _watcher = new FileSystemWatcher(Paths.ConfigPath, ConfigFileName);
        _watcher.Changed += ReadConfigValues;
        _watcher.Created += ReadConfigValues;
        _watcher.Renamed += ReadConfigValues;
        _watcher.EnableRaisingEvents = true;
    }

    private void ReadConfigValues(object sender, FileSystemEventArgs e)
    {
        if (!File.Exists(ConfigFileFullPath)) return;
        try
        {
            Config.Reload();
            Reload.OnConfigReloaded();
        }
        catch (Exception ex)
        {
            ElementalFallsLogger.LogError($"There was an issue loading {ConfigFileName}: {ex.Message}");
        }
    }
}
