/*
 * Registers the hammer item from an asset bundle through ItemManager, gives it an English name and
 * description, and sets its workbench recipe.
 */
using ItemManager;
namespace ElementalFalls.Registration;

public static class Items
{
    public static Item ElementalFallsHammer { get; private set; } = null!;
    
    public static void RegisterAll(string bundleName)
    {
        ElementalFallsHammer = new Item(bundleName, "ef_hammer");
        ElementalFallsHammer.Name.English("ElementalFalls Hammer");
        ElementalFallsHammer.Description.English("Buildhammer for ElementalFalls");
        // Crafted at a level 1 workbench for 3 Wood and 2 Stone. Upgrading costs the same amounts.
        ElementalFallsHammer.Crafting.Add(CraftingTable.Workbench, 1);
        ElementalFallsHammer.RequiredItems.Add("Wood", 3);
        ElementalFallsHammer.RequiredItems.Add("Stone", 2);
        ElementalFallsHammer.RequiredUpgradeItems.Add("Wood", 3);
        ElementalFallsHammer.RequiredUpgradeItems.Add("Stone", 2);
        // Marks the recipe as the configurable part of this item.
        ElementalFallsHammer.Configurable = Configurability.Recipe;
    }
}
