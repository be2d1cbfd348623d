// Stand-in for the BepInEx 5 mod loader, written for this project: the plug-in attribute and base
// class, the loader that creates plug-ins, the config folder, config files with their entries, log
// sources and keyboard shortcuts.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using BepInEx.Configuration;
using UnityEngine;

namespace BepInEx
{
    [AttributeUsage(AttributeTargets.Class)]
    public class BepInPlugin : Attribute
    {
        public BepInPlugin(string GUID, string Name, string Version)
        {
            this.GUID = GUID;
        }

        public string GUID { get; }
    }

    public static class Paths
    {
        /// <summary>
        /// BepInEx/config in the program's own folder.
        /// </summary>
        public static string ConfigPath { get; } = Path.Combine(AppContext.BaseDirectory, "BepInEx", "config");
    }

    public abstract class BaseUnityPlugin : MonoBehaviour
    {
        /// <summary>
        /// Opens the plug-in's config file, named by the GUID of its BepInPlugin, in the config folder.
        /// </summary>
        protected BaseUnityPlugin()
        {
            BepInPlugin metadata = GetType().GetCustomAttribute<BepInPlugin>();
            Config = new ConfigFile(Path.Combine(Paths.ConfigPath, metadata.GUID + ".cfg"));
        }

        public ConfigFile Config { get; }
    }
}

namespace BepInEx.Bootstrap
{
    public class PluginInfo
    {
        public BaseUnityPlugin Instance { get; internal set; } = null!;
    }

    public static class Chainloader
    {
        public static Dictionary<string, PluginInfo> PluginInfos { get; } = new();

        public static GameObject ManagerObject { get; } = new("BepInEx_Manager");

        /// <summary>
        /// Creates each plug-in class of the assembly on the manager object, as the loader does for
        /// every plug-in assembly that it finds.
        /// </summary>
        public static void LoadPlugins(Assembly assembly)
        {
            foreach (Type type in assembly.GetTypes().Where(t => typeof(BaseUnityPlugin).IsAssignableFrom(t)))
            {
                BepInPlugin? metadata = type.GetCustomAttribute<BepInPlugin>();
                if (metadata != null)
                {
                    PluginInfos[metadata.GUID] = new PluginInfo { Instance = (BaseUnityPlugin)ManagerObject.AddComponent(type) };
                }
            }
        }
    }
}

namespace BepInEx.Configuration
{
    /// <summary>
    /// A file of [Section] headers and "Key = value" lines; lines starting with # are comments. The
    /// values it holds without a bound entry are written back as they were.
    /// </summary>
    public class ConfigFile
    {
        private readonly object ioLock = new();
        private readonly Dictionary<(string section, string key), ConfigEntryBase> entries = new();
        private readonly Dictionary<(string section, string key), string> fileValues = new();

        public ConfigFile(string configPath)
        {
            ConfigFilePath = configPath;
            Directory.CreateDirectory(Path.GetDirectoryName(configPath)!);
            if (File.Exists(configPath))
            {
                Reload();
            }
        }

        public string ConfigFilePath { get; }

        /// <summary>
        /// The entry for that section and key, bound once: its value is the file's where the file has
        /// one, else the default.
        /// </summary>
        public ConfigEntry<T> Bind<T>(string section, string key, T defaultValue, string description)
        {
            lock (ioLock)
            {
                if (entries.TryGetValue((section, key), out ConfigEntryBase bound))
                {
                    return (ConfigEntry<T>)bound;
                }
                ConfigEntry<T> entry = new(defaultValue, description);
                if (fileValues.TryGetValue((section, key), out string text))
                {
                    entry.Serialized = text;
                }
                entries[(section, key)] = entry;
                return entry;
            }
        }

        /// <summary>
        /// Reads the file again and sets each bound entry that it holds; an entry whose value changes
        /// raises SettingChanged.
        /// </summary>
        public void Reload()
        {
            lock (ioLock)
            {
                fileValues.Clear();
                string section = "";
                foreach (string line in File.ReadAllLines(ConfigFilePath).Select(l => l.Trim()))
                {
                    int equals = line.IndexOf('=');
                    if (line.StartsWith("[") && line.EndsWith("]"))
                    {
                        section = line.Substring(1, line.Length - 2);
                    }
                    else if (!line.StartsWith("#") && equals > 0)
                    {
                        fileValues[(section, line.Substring(0, equals).Trim())] = line.Substring(equals + 1).Trim();
                    }
                }
                foreach (KeyValuePair<(string section, string key), ConfigEntryBase> entry in entries)
                {
                    if (fileValues.TryGetValue(entry.Key, out string text))
                    {
                        entry.Value.Serialized = text;
                    }
                }
            }
        }

        public void Save()
        {
            lock (ioLock)
            {
                StringBuilder text = new();
                foreach (IGrouping<string, (string section, string key)> section in
                         entries.Keys.Concat(fileValues.Keys).Distinct().GroupBy(k => k.section))
                {
                    text.AppendLine($"[{section.Key}]").AppendLine();
                    foreach ((string section, string key) setting in section)
                    {
                        if (entries.TryGetValue(setting, out ConfigEntryBase entry))
                        {
                            text.AppendLine($"## {entry.Description}");
                        }
                        text.AppendLine($"{setting.key} = {entry?.Serialized ?? fileValues[setting]}").AppendLine();
                    }
                }
                File.WriteAllText(ConfigFilePath, text.ToString());
            }
        }
    }

    public abstract class ConfigEntryBase
    {
        protected ConfigEntryBase(string description)
        {
            Description = description;
        }

        public string Description { get; }

        /// <summary>
        /// The value as the file writes it.
        /// </summary>
        internal abstract string Serialized { get; set; }
    }

    public sealed class ConfigEntry<T> : ConfigEntryBase
    {
        private T value;

        internal ConfigEntry(T defaultValue, string description) : base(description)
        {
            value = defaultValue;
        }

        public event EventHandler? SettingChanged;

        /// <summary>
        /// Setting another value than it holds raises SettingChanged.
        /// </summary>
        public T Value
        {
            get => value;
            set
            {
                if (Equals(this.value, value)) return;
                this.value = value;
                SettingChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        internal override string Serialized
        {
            get => Convert.ToString(value, CultureInfo.InvariantCulture);
            set => Value = (T)(typeof(T).IsEnum
                ? Enum.Parse(typeof(T), value)
                : Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture));
        }
    }

    public class KeyboardShortcut
    {
        public KeyboardShortcut(KeyCode mainKey, params KeyCode[] modifiers)
        {
            MainKey = mainKey;
            Modifiers = modifiers;
        }

        public KeyCode MainKey { get; }

        public IEnumerable<KeyCode> Modifiers { get; }
    }
}

namespace BepInEx.Logging
{
    public enum LogLevel
    {
        Error,
        Info,
    }

    public class LogEventArgs : EventArgs
    {
        public LogEventArgs(object data, LogLevel level, ManualLogSource source)
        {
            Data = data;
            Level = level;
            Source = source;
        }

        public object Data { get; }

        public LogLevel Level { get; }

        public ManualLogSource Source { get; }
    }

    public class ManualLogSource
    {
        public ManualLogSource(string sourceName)
        {
            SourceName = sourceName;
        }

        public string SourceName { get; }

        public event EventHandler<LogEventArgs>? LogEvent;

        public void LogInfo(object data) => Log(LogLevel.Info, data);

        public void LogError(object data) => Log(LogLevel.Error, data);

        /// <summary>
        /// Writes the message with its level and source to the console, then raises LogEvent.
        /// </summary>
        public void Log(LogLevel level, object data)
        {
            Console.WriteLine($"[{level,-5}:{SourceName}] {data}");
            LogEvent?.Invoke(this, new LogEventArgs(data, level, this));
        }
    }

    public static class Logger
    {
        public static ManualLogSource CreateLogSource(string sourceName) => new(sourceName);
    }
}
