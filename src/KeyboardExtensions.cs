/*
 * Tests a BepInEx KeyboardShortcut against Unity input.
 */
using System.Linq;
using BepInEx.Configuration;
using UnityEngine;
namespace ElementalFalls;

public static class KeyboardExtensions
{
    public static bool IsKeyDown(this KeyboardShortcut shortcut)
    {
        // An unset main key never fires; every modifier must be held, and an empty modifier list
        // passes.
        return shortcut.MainKey != KeyCode.None && Input.GetKeyDown(shortcut.MainKey) &&
               shortcut.Modifiers.All(Input.GetKey);
    }
    
    public static bool IsKeyHeld(this KeyboardShortcut shortcut)
    {
        return shortcut.MainKey != KeyCode.None && Input.GetKey(shortcut.MainKey) &&
               shortcut.Modifiers.All(Input.GetKey);
    }
}
