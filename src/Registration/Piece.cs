/*
 * Creates and configures every placeable piece this code adds, each as a PieceManager BuildPiece
 * loaded by prefab name from one asset bundle, and keeps a handle to each in a static property.
 * RegisterAll is the entry point and runs six group methods, one per piece family: falls, geysers,
 * puddles, sludges, rivers and water wheels. Each piece goes through the same steps: it is built
 * from the bundle and prefab name, given an English name and description, one required item, a
 * build category, the ef_hammer tool, the workbench as its station, and special properties. The
 * properties stay null until their group method has run, so any code that reads them must run
 * after registration.
 */
using PieceManager;
using static ElementalFalls.ElementalFallsPlugin;

namespace ElementalFalls.Registration;

/// <summary>
/// Static holder for forty pieces: six falls, five geysers, five puddles, five sludges, sixteen
/// rivers and three water wheels, 6 + 5 + 5 + 5 + 16 + 3 = 40. Every setter is private, so only the
/// Register methods in this class assign them, and each property is assigned by exactly one of
/// those methods.
/// </summary>
public static class Piece
{
    /// <summary>
    /// The null! initializer only satisfies the non-nullable annotation. The value really is null
    /// until RegisterFalls runs, and reading it earlier gives a null reference despite the declared
    /// type.
    /// </summary>
    public static BuildPiece WaterFall { get; private set; } = null!;

    public static BuildPiece WaterFallAlt { get; private set; } = null!;

    public static BuildPiece FireFall { get; private set; } = null!;

    public static BuildPiece FrostFall { get; private set; } = null!;

    public static BuildPiece LightningFall { get; private set; } = null!;

    public static BuildPiece PoisonFall { get; private set; } = null!;

    /// <summary>
    /// Geyser pieces. They are assigned in RegisterGeysers and, like every property here, hold null
    /// until that method has run.
    /// </summary>
    public static BuildPiece WaterGeyser { get; private set; } = null!;

    public static BuildPiece FrostGeyser { get; private set; } = null!;

    public static BuildPiece FireGeyser { get; private set; } = null!;

    public static BuildPiece PoisonGeyser { get; private set; } = null!;

    public static BuildPiece LightningGeyser { get; private set; } = null!;

    /// <summary>
    /// Puddle pieces, assigned in RegisterPuddles.
    /// </summary>
    public static BuildPiece WaterPuddle { get; private set; } = null!;

    public static BuildPiece FrostPuddle { get; private set; } = null!;

    public static BuildPiece FirePuddle { get; private set; } = null!;

    public static BuildPiece PoisonPuddle { get; private set; } = null!;

    public static BuildPiece LightningPuddle { get; private set; } = null!;

    /// <summary>
    /// Sludge pieces, assigned in RegisterSludges.
    /// </summary>
    public static BuildPiece WaterSludge { get; private set; } = null!;

    public static BuildPiece FrostSludge { get; private set; } = null!;

    public static BuildPiece FireSludge { get; private set; } = null!;

    public static BuildPiece PoisonSludge { get; private set; } = null!;

    public static BuildPiece LightningSludge { get; private set; } = null!;

    /// <summary>
    /// Swimmable river pieces. The NoSwim set below differs from them only in the prefab name
    /// suffix and the display text. Material, category, tool and station are the same, and
    /// RegisterRivers assigns both sets.
    /// </summary>
    public static BuildPiece LavaRiverStraightSwim { get; private set; } = null!;

    public static BuildPiece LavaRiverStraightShortSwim { get; private set; } = null!;

    public static BuildPiece LavaRiverLeftSwim { get; private set; } = null!;

    public static BuildPiece LavaRiverRightSwim { get; private set; } = null!;

    public static BuildPiece WaterRiverStraightSwim { get; private set; } = null!;

    public static BuildPiece WaterRiverStraightShortSwim { get; private set; } = null!;

    public static BuildPiece WaterRiverLeftSwim { get; private set; } = null!;

    public static BuildPiece WaterRiverRightSwim { get; private set; } = null!;

    /// <summary>
    /// Non-swimmable counterparts. Their prefab names carry an _ns suffix, which comes before
    /// _short on the short straight pieces, as in ef_lavariverstraight_ns_short.
    /// </summary>
    public static BuildPiece LavaRiverStraightNoSwim { get; private set; } = null!;

    public static BuildPiece LavaRiverStraightShortNoSwim { get; private set; } = null!;

    public static BuildPiece LavaRiverLeftNoSwim { get; private set; } = null!;

    public static BuildPiece LavaRiverRightNoSwim { get; private set; } = null!;

    public static BuildPiece WaterRiverStraightNoSwim { get; private set; } = null!;

    public static BuildPiece WaterRiverStraightShortNoSwim { get; private set; } = null!;

    public static BuildPiece WaterRiverLeftNoSwim { get; private set; } = null!;

    public static BuildPiece WaterRiverRightNoSwim { get; private set; } = null!;

    /// <summary>
    /// Water wheel pieces, assigned in RegisterWaterWheels. They are the only pieces whose cost is
    /// more than a single item.
    /// </summary>
    public static BuildPiece WaterWheelSlow { get; private set; } = null!;

    public static BuildPiece WaterWheelMedium { get; private set; } = null!;

    public static BuildPiece WaterWheelFast { get; private set; } = null!;

    /// <summary>
    /// Registers every piece from one asset bundle. bundleName goes unchanged to every group, so
    /// each prefab name below is looked up in that same bundle. Each group method is public and can
    /// be called alone, which registers only that group and leaves the other groups' properties
    /// null.
    /// </summary>
    public static void RegisterAll(string bundleName)
    {
        // The groups run one after another. None of them reads another group's properties, so they
        // do not depend on each other's results.
        RegisterFalls(bundleName);
        RegisterGeysers(bundleName);
        RegisterPuddles(bundleName);
        RegisterSludges(bundleName);
        RegisterRivers(bundleName);
        RegisterWaterWheels(bundleName);
    }

    /// <summary>
    /// Registers the six fall pieces, all in the Fall category. WaterFall and WaterFallAlt come
    /// from different prefabs but have the same material, cost, category, tool and station.
    /// </summary>
    public static void RegisterFalls(string bundleName)
    {
        // The second argument is the prefab name the piece is looked up by in the bundle. The
        // property name and the English display name are separate and may differ from it, as here,
        // where ef_waterfall becomes WaterFall.
        WaterFall = new BuildPiece(bundleName, "ef_waterfall");
        // Only English text is set, for this and every other piece here. No other language
        // receives a name or description from this code.
        WaterFall.Name.English("WaterFall");
        WaterFall.Description.English("A placeable waterfall");
        // One GreydwarfEye is the cost of this water piece. Every Water-prefixed piece uses the
        // same item and amount, and every RequiredItems.Add call passes true as the third
        // argument.
        WaterFall.RequiredItems.Add("GreydwarfEye", 1, true);
        // Each group method sets one category string on all of its pieces. There are six in total:
        // Fall, Geyser, Puddle, Sludge, River and WaterWheel. A piece moved to another group's
        // string would be grouped with that group's pieces.
        WaterFall.Category.Set("Fall");
        // Every piece is added to the ef_hammer tool, so all forty are placed through that one
        // tool. Changing the string here moves only this piece.
        WaterFall.Tool.Add("ef_hammer");
        // The workbench is the crafting station for every piece; no other station appears anywhere
        // in this code.
        WaterFall.Crafting.Set(CraftingTable.Workbench);
        // NoConfig is explicitly false on every piece. Each piece gets its own SpecialProperties
        // object, so changing one does not affect the others.
        WaterFall.SpecialProperties = new SpecialProperties { NoConfig = false };

        // Second waterfall variant, built from its own prefab, ef_waterfallalt, with every other
        // setting mirroring WaterFall.
        WaterFallAlt = new BuildPiece(bundleName, "ef_waterfallalt");
        WaterFallAlt.Name.English("WaterFall Alt");
        WaterFallAlt.Description.English("An alt placeable waterfall");
        WaterFallAlt.RequiredItems.Add("GreydwarfEye", 1, true);
        WaterFallAlt.Category.Set("Fall");
        WaterFallAlt.Tool.Add("ef_hammer");
        WaterFallAlt.Crafting.Set(CraftingTable.Workbench);
        WaterFallAlt.SpecialProperties = new SpecialProperties { NoConfig = false };

        // The non-water falls carry a Turbulent prefix in their display names, while WaterFall and
        // WaterFallAlt do not. Only the display text differs, not the prefab naming.
        FireFall = new BuildPiece(bundleName, "ef_firefall");
        FireFall.Name.English("Turbulent FireFall");
        FireFall.Description.English("A placeable firefall");
        // Fire pieces cost Resin, the same item as every lava river. Frost uses FreezeGland,
        // lightning uses Crystal and poison uses Guck. Each element keeps its item across falls,
        // geysers, puddles and sludges, always at an amount of one.
        FireFall.RequiredItems.Add("Resin", 1, true);
        FireFall.Category.Set("Fall");
        FireFall.Tool.Add("ef_hammer");
        FireFall.Crafting.Set(CraftingTable.Workbench);
        FireFall.SpecialProperties = new SpecialProperties { NoConfig = false };

        // Frost fall: one FreezeGland, the same cost as the frost geyser, puddle and sludge.
        FrostFall = new BuildPiece(bundleName, "ef_frostfall");
        FrostFall.Name.English("Turbulent FrostFall");
        FrostFall.Description.English("A placeable frostfall");
        FrostFall.RequiredItems.Add("FreezeGland", 1, true);
        FrostFall.Category.Set("Fall");
        FrostFall.Tool.Add("ef_hammer");
        FrostFall.Crafting.Set(CraftingTable.Workbench);
        FrostFall.SpecialProperties = new SpecialProperties { NoConfig = false };

        // Lightning fall: one Crystal, matching every other lightning piece.
        LightningFall = new BuildPiece(bundleName, "ef_lightningfall");
        LightningFall.Name.English("Turbulent LightningFall");
        LightningFall.Description.English("A turbulent placeable lightningfall");
        LightningFall.RequiredItems.Add("Crystal", 1, true);
        LightningFall.Category.Set("Fall");
        LightningFall.Tool.Add("ef_hammer");
        LightningFall.Crafting.Set(CraftingTable.Workbench);
        LightningFall.SpecialProperties = new SpecialProperties { NoConfig = false };

        // Poison fall: one Guck. This is the last fall, so RegisterFalls ends with all six of its
        // properties assigned.
        PoisonFall = new BuildPiece(bundleName, "ef_poisonfall");
        PoisonFall.Name.English("Turbulent PoisonFall");
        PoisonFall.Description.English("A turbulent placeable poisonfall");
        PoisonFall.RequiredItems.Add("Guck", 1, true);
        PoisonFall.Category.Set("Fall");
        PoisonFall.Tool.Add("ef_hammer");
        PoisonFall.Crafting.Set(CraftingTable.Workbench);
        PoisonFall.SpecialProperties = new SpecialProperties { NoConfig = false };
    }

    /// <summary>
    /// Registers five geysers, one per element, in the Geyser category. Each element costs the same
    /// item as in the falls, so a geyser and a fall of the same element cost the same.
    /// </summary>
    public static void RegisterGeysers(string bundleName)
    {
        // Geysers are set up in the order water, frost, fire, poison, lightning. The falls list
        // fire before frost, but order changes nothing in the settings.
        WaterGeyser = new BuildPiece(bundleName, "ef_watergeyser");
        WaterGeyser.Name.English("WaterGeyser");
        WaterGeyser.Description.English("A placeable watergeyser");
        WaterGeyser.RequiredItems.Add("GreydwarfEye", 1, true);
        WaterGeyser.Category.Set("Geyser");
        WaterGeyser.Tool.Add("ef_hammer");
        WaterGeyser.Crafting.Set(CraftingTable.Workbench);
        WaterGeyser.SpecialProperties = new SpecialProperties { NoConfig = false };

        // Frost geyser: one FreezeGland, as with the frost fall.
        FrostGeyser = new BuildPiece(bundleName, "ef_frostgeyser");
        FrostGeyser.Name.English("FrostGeyser");
        FrostGeyser.Description.English("A placeable frostgeyser");
        FrostGeyser.RequiredItems.Add("FreezeGland", 1, true);
        FrostGeyser.Category.Set("Geyser");
        FrostGeyser.Tool.Add("ef_hammer");
        FrostGeyser.Crafting.Set(CraftingTable.Workbench);
        FrostGeyser.SpecialProperties = new SpecialProperties { NoConfig = false };

        // Fire geyser: one Resin. Only prefab, name and category separate it from FireFall.
        FireGeyser = new BuildPiece(bundleName, "ef_firegeyser");
        FireGeyser.Name.English("FireGeyser");
        FireGeyser.Description.English("A placeable firegeyser");
        FireGeyser.RequiredItems.Add("Resin", 1, true);
        FireGeyser.Category.Set("Geyser");
        FireGeyser.Tool.Add("ef_hammer");
        FireGeyser.Crafting.Set(CraftingTable.Workbench);
        FireGeyser.SpecialProperties = new SpecialProperties { NoConfig = false };

        PoisonGeyser = new BuildPiece(bundleName, "ef_poisongeyser");
        PoisonGeyser.Name.English("PoisonGeyser");
        PoisonGeyser.Description.English("A placeable poisongeyser");
        PoisonGeyser.RequiredItems.Add("Guck", 1, true);
        PoisonGeyser.Category.Set("Geyser");
        PoisonGeyser.Tool.Add("ef_hammer");
        PoisonGeyser.Crafting.Set(CraftingTable.Workbench);
        PoisonGeyser.SpecialProperties = new SpecialProperties { NoConfig = false };

        LightningGeyser = new BuildPiece(bundleName, "ef_lightninggeyser");
        LightningGeyser.Name.English("LightningGeyser");
        LightningGeyser.Description.English("A placeable lightninggeyser");
        LightningGeyser.RequiredItems.Add("Crystal", 1, true);
        LightningGeyser.Category.Set("Geyser");
        LightningGeyser.Tool.Add("ef_hammer");
        LightningGeyser.Crafting.Set(CraftingTable.Workbench);
        LightningGeyser.SpecialProperties = new SpecialProperties { NoConfig = false };
    }

    /// <summary>
    /// Registers five puddles in the Puddle category, using the same element order and costs as the
    /// geysers.
    /// </summary>
    public static void RegisterPuddles(string bundleName)
    {
        // Each puddle differs from the same-element geyser only in prefab name, display text and
        // category string.
        WaterPuddle = new BuildPiece(bundleName, "ef_waterpuddle");
        WaterPuddle.Name.English("WaterPuddle");
        WaterPuddle.Description.English("A placeable waterpuddle");
        WaterPuddle.RequiredItems.Add("GreydwarfEye", 1, true);
        WaterPuddle.Category.Set("Puddle");
        WaterPuddle.Tool.Add("ef_hammer");
        WaterPuddle.Crafting.Set(CraftingTable.Workbench);
        WaterPuddle.SpecialProperties = new SpecialProperties { NoConfig = false };

        FrostPuddle = new BuildPiece(bundleName, "ef_frostpuddle");
        FrostPuddle.Name.English("FrostPuddle");
        FrostPuddle.Description.English("A placeable frostpuddle");
        FrostPuddle.RequiredItems.Add("FreezeGland", 1, true);
        FrostPuddle.Category.Set("Puddle");
        FrostPuddle.Tool.Add("ef_hammer");
        FrostPuddle.Crafting.Set(CraftingTable.Workbench);
        FrostPuddle.SpecialProperties = new SpecialProperties { NoConfig = false };

        FirePuddle = new BuildPiece(bundleName, "ef_firepuddle");
        FirePuddle.Name.English("FirePuddle");
        FirePuddle.Description.English("A placeable firepuddle");
        FirePuddle.RequiredItems.Add("Resin", 1, true);
        FirePuddle.Category.Set("Puddle");
        FirePuddle.Tool.Add("ef_hammer");
        FirePuddle.Crafting.Set(CraftingTable.Workbench);
        FirePuddle.SpecialProperties = new SpecialProperties { NoConfig = false };

        PoisonPuddle = new BuildPiece(bundleName, "ef_poisonpuddle");
        PoisonPuddle.Name.English("PoisonPuddle");
        PoisonPuddle.Description.English("A placeable poisonpuddle");
        PoisonPuddle.RequiredItems.Add("Guck", 1, true);
        PoisonPuddle.Category.Set("Puddle");
        PoisonPuddle.Tool.Add("ef_hammer");
        PoisonPuddle.Crafting.Set(CraftingTable.Workbench);
        PoisonPuddle.SpecialProperties = new SpecialProperties { NoConfig = false };

        LightningPuddle = new BuildPiece(bundleName, "ef_lightningpuddle");
        LightningPuddle.Name.English("LightningPuddle");
        LightningPuddle.Description.English("A placeable lightningpuddle");
        LightningPuddle.RequiredItems.Add("Crystal", 1, true);
        LightningPuddle.Category.Set("Puddle");
        LightningPuddle.Tool.Add("ef_hammer");
        LightningPuddle.Crafting.Set(CraftingTable.Workbench);
        LightningPuddle.SpecialProperties = new SpecialProperties { NoConfig = false };
    }

    /// <summary>
    /// Registers five sludges in the Sludge category. Apart from prefab name, text and category,
    /// each one matches the puddle of the same element.
    /// </summary>
    public static void RegisterSludges(string bundleName)
    {
        // The water sludge, like every water piece, costs one GreydwarfEye.
        WaterSludge = new BuildPiece(bundleName, "ef_watersludge");
        WaterSludge.Name.English("WaterSludge");
        WaterSludge.Description.English("A placeable watersludge");
        WaterSludge.RequiredItems.Add("GreydwarfEye", 1, true);
        WaterSludge.Category.Set("Sludge");
        WaterSludge.Tool.Add("ef_hammer");
        WaterSludge.Crafting.Set(CraftingTable.Workbench);
        WaterSludge.SpecialProperties = new SpecialProperties { NoConfig = false };

        FrostSludge = new BuildPiece(bundleName, "ef_frostsludge");
        FrostSludge.Name.English("FrostSludge");
        FrostSludge.Description.English("A placeable frostsludge");
        FrostSludge.RequiredItems.Add("FreezeGland", 1, true);
        FrostSludge.Category.Set("Sludge");
        FrostSludge.Tool.Add("ef_hammer");
        FrostSludge.Crafting.Set(CraftingTable.Workbench);
        FrostSludge.SpecialProperties = new SpecialProperties { NoConfig = false };

        FireSludge = new BuildPiece(bundleName, "ef_firesludge");
        FireSludge.Name.English("FireSludge");
        FireSludge.Description.English("A placeable firesludge");
        FireSludge.RequiredItems.Add("Resin", 1, true);
        FireSludge.Category.Set("Sludge");
        FireSludge.Tool.Add("ef_hammer");
        FireSludge.Crafting.Set(CraftingTable.Workbench);
        FireSludge.SpecialProperties = new SpecialProperties { NoConfig = false };

        PoisonSludge = new BuildPiece(bundleName, "ef_poisonsludge");
        PoisonSludge.Name.English("PoisonSludge");
        PoisonSludge.Description.English("A placeable poisonsludge");
        PoisonSludge.RequiredItems.Add("Guck", 1, true);
        PoisonSludge.Category.Set("Sludge");
        PoisonSludge.Tool.Add("ef_hammer");
        PoisonSludge.Crafting.Set(CraftingTable.Workbench);
        PoisonSludge.SpecialProperties = new SpecialProperties { NoConfig = false };

        LightningSludge = new BuildPiece(bundleName, "ef_lightningsludge");
        LightningSludge.Name.English("LightningSludge");
        LightningSludge.Description.English("A placeable lightningsludge");
        LightningSludge.RequiredItems.Add("Crystal", 1, true);
        LightningSludge.Category.Set("Sludge");
        LightningSludge.Tool.Add("ef_hammer");
        LightningSludge.Crafting.Set(CraftingTable.Workbench);
        LightningSludge.SpecialProperties = new SpecialProperties { NoConfig = false };
    }

    /// <summary>
    /// Registers sixteen river pieces, all in the River category. Lava and water each come in
    /// straight, short straight, left and right shapes, and each shape in a swimmable and a
    /// non-swimmable form: 2 × 4 × 2 = 16. Lava pieces cost Resin and water pieces cost
    /// GreydwarfEye.
    /// </summary>
    public static void RegisterRivers(string bundleName)
    {
        // The swimmable prefabs use the bare shape name, and the no-swim forms further down add
        // _ns. The display names carry the difference as Swim or No Swim.
        LavaRiverStraightSwim = new BuildPiece(bundleName, "ef_lavariverstraight");
        LavaRiverStraightSwim.Name.English("Lavariver Straight Swim");
        LavaRiverStraightSwim.Description.English("A placeable swimmable lavariver");
        LavaRiverStraightSwim.RequiredItems.Add("Resin", 1, true);
        LavaRiverStraightSwim.Category.Set("River");
        LavaRiverStraightSwim.Tool.Add("ef_hammer");
        LavaRiverStraightSwim.Crafting.Set(CraftingTable.Workbench);
        LavaRiverStraightSwim.SpecialProperties = new SpecialProperties { NoConfig = false };

        // The short form adds _short to the straight prefab name. Only straight rivers have a
        // short form; left and right turns do not.
        LavaRiverStraightShortSwim = new BuildPiece(bundleName, "ef_lavariverstraight_short");
        LavaRiverStraightShortSwim.Name.English("Lavariver Straight Short Swim");
        LavaRiverStraightShortSwim.Description.English("A placeable swimmable short lavariver");
        LavaRiverStraightShortSwim.RequiredItems.Add("Resin", 1, true);
        LavaRiverStraightShortSwim.Category.Set("River");
        LavaRiverStraightShortSwim.Tool.Add("ef_hammer");
        LavaRiverStraightShortSwim.Crafting.Set(CraftingTable.Workbench);
        LavaRiverStraightShortSwim.SpecialProperties = new SpecialProperties { NoConfig = false };

        // Left and right turns share the description text of the straight piece, so only the
        // display name tells them apart in text.
        LavaRiverLeftSwim = new BuildPiece(bundleName, "ef_lavariverleft");
        LavaRiverLeftSwim.Name.English("Lavariver Left Swim");
        LavaRiverLeftSwim.Description.English("A placeable swimmable lavariver");
        LavaRiverLeftSwim.RequiredItems.Add("Resin", 1, true);
        LavaRiverLeftSwim.Category.Set("River");
        LavaRiverLeftSwim.Tool.Add("ef_hammer");
        LavaRiverLeftSwim.Crafting.Set(CraftingTable.Workbench);
        LavaRiverLeftSwim.SpecialProperties = new SpecialProperties { NoConfig = false };

        LavaRiverRightSwim = new BuildPiece(bundleName, "ef_lavariverright");
        LavaRiverRightSwim.Name.English("Lavariver Right Swim");
        LavaRiverRightSwim.Description.English("A placeable swimmable lavariver");
        LavaRiverRightSwim.RequiredItems.Add("Resin", 1, true);
        LavaRiverRightSwim.Category.Set("River");
        LavaRiverRightSwim.Tool.Add("ef_hammer");
        LavaRiverRightSwim.Crafting.Set(CraftingTable.Workbench);
        LavaRiverRightSwim.SpecialProperties = new SpecialProperties { NoConfig = false };

        // The water rivers repeat the four lava shapes with water prefabs and GreydwarfEye as the
        // cost. Category, tool and station are unchanged.
        WaterRiverStraightSwim = new BuildPiece(bundleName, "ef_waterriverstraight");
        WaterRiverStraightSwim.Name.English("Waterriver Straight Swim");
        WaterRiverStraightSwim.Description.English("A placeable swimmable waterriver");
        WaterRiverStraightSwim.RequiredItems.Add("GreydwarfEye", 1, true);
        WaterRiverStraightSwim.Category.Set("River");
        WaterRiverStraightSwim.Tool.Add("ef_hammer");
        WaterRiverStraightSwim.Crafting.Set(CraftingTable.Workbench);
        WaterRiverStraightSwim.SpecialProperties = new SpecialProperties { NoConfig = false };

        WaterRiverStraightShortSwim = new BuildPiece(bundleName, "ef_waterriverstraight_short");
        WaterRiverStraightShortSwim.Name.English("Waterriver Straight Short Swim");
        WaterRiverStraightShortSwim.Description.English("A placeable swimmable short waterriver ");
        WaterRiverStraightShortSwim.RequiredItems.Add("GreydwarfEye", 1, true);
        WaterRiverStraightShortSwim.Category.Set("River");
        WaterRiverStraightShortSwim.Tool.Add("ef_hammer");
        WaterRiverStraightShortSwim.Crafting.Set(CraftingTable.Workbench);
        WaterRiverStraightShortSwim.SpecialProperties = new SpecialProperties { NoConfig = false };

        WaterRiverLeftSwim = new BuildPiece(bundleName, "ef_waterriverleft");
        WaterRiverLeftSwim.Name.English("Waterriver Left Swim");
        WaterRiverLeftSwim.Description.English("A placeable swimmable waterriver");
        WaterRiverLeftSwim.RequiredItems.Add("GreydwarfEye", 1, true);
        WaterRiverLeftSwim.Category.Set("River");
        WaterRiverLeftSwim.Tool.Add("ef_hammer");
        WaterRiverLeftSwim.Crafting.Set(CraftingTable.Workbench);
        WaterRiverLeftSwim.SpecialProperties = new SpecialProperties { NoConfig = false };

        WaterRiverRightSwim = new BuildPiece(bundleName, "ef_waterriverright");
        WaterRiverRightSwim.Name.English("Waterriver Right Swim");
        WaterRiverRightSwim.Description.English("A placeable swimmable waterriver");
        WaterRiverRightSwim.RequiredItems.Add("GreydwarfEye", 1, true);
        WaterRiverRightSwim.Category.Set("River");
        WaterRiverRightSwim.Tool.Add("ef_hammer");
        WaterRiverRightSwim.Crafting.Set(CraftingTable.Workbench);
        WaterRiverRightSwim.SpecialProperties = new SpecialProperties { NoConfig = false };

        // The no-swim lava rivers mirror the four swimmable ones above. They differ only in the
        // _ns prefab suffix and the text, and the cost stays one Resin.
        LavaRiverStraightNoSwim = new BuildPiece(bundleName, "ef_lavariverstraight_ns");
        LavaRiverStraightNoSwim.Name.English("Lavariver Straight No Swim");
        LavaRiverStraightNoSwim.Description.English("A placeable no swimmable lavariver");
        LavaRiverStraightNoSwim.RequiredItems.Add("Resin", 1, true);
        LavaRiverStraightNoSwim.Category.Set("River");
        LavaRiverStraightNoSwim.Tool.Add("ef_hammer");
        LavaRiverStraightNoSwim.Crafting.Set(CraftingTable.Workbench);
        LavaRiverStraightNoSwim.SpecialProperties = new SpecialProperties { NoConfig = false };

        // For the short no-swim piece the suffixes combine as _ns_short, not _short_ns. The prefab
        // name here follows that order for both lava and water.
        LavaRiverStraightShortNoSwim = new BuildPiece(bundleName, "ef_lavariverstraight_ns_short");
        LavaRiverStraightShortNoSwim.Name.English("Lavariver Straight Short No Swim");
        LavaRiverStraightShortNoSwim.Description.English("A placeable no swimmable short lavariver");
        LavaRiverStraightShortNoSwim.RequiredItems.Add("Resin", 1, true);
        LavaRiverStraightShortNoSwim.Category.Set("River");
        LavaRiverStraightShortNoSwim.Tool.Add("ef_hammer");
        LavaRiverStraightShortNoSwim.Crafting.Set(CraftingTable.Workbench);
        LavaRiverStraightShortNoSwim.SpecialProperties = new SpecialProperties { NoConfig = false };

        LavaRiverLeftNoSwim = new BuildPiece(bundleName, "ef_lavariverleft_ns");
        LavaRiverLeftNoSwim.Name.English("Lavariver Left No Swim");
        LavaRiverLeftNoSwim.Description.English("A placeable no swimmable lavariver");
        LavaRiverLeftNoSwim.RequiredItems.Add("Resin", 1, true);
        LavaRiverLeftNoSwim.Category.Set("River");
        LavaRiverLeftNoSwim.Tool.Add("ef_hammer");
        LavaRiverLeftNoSwim.Crafting.Set(CraftingTable.Workbench);
        LavaRiverLeftNoSwim.SpecialProperties = new SpecialProperties { NoConfig = false };

        LavaRiverRightNoSwim = new BuildPiece(bundleName, "ef_lavariverright_ns");
        LavaRiverRightNoSwim.Name.English("Lavariver Right No Swim");
        LavaRiverRightNoSwim.Description.English("A placeable no swimmable lavariver");
        LavaRiverRightNoSwim.RequiredItems.Add("Resin", 1, true);
        LavaRiverRightNoSwim.Category.Set("River");
        LavaRiverRightNoSwim.Tool.Add("ef_hammer");
        LavaRiverRightNoSwim.Crafting.Set(CraftingTable.Workbench);
        LavaRiverRightNoSwim.SpecialProperties = new SpecialProperties { NoConfig = false };

        // The no-swim water rivers follow the same pattern as the no-swim lava ones, with
        // GreydwarfEye as the cost.
        WaterRiverStraightNoSwim = new BuildPiece(bundleName, "ef_waterriverstraight_ns");
        WaterRiverStraightNoSwim.Name.English("Waterriver Straight No Swim");
        WaterRiverStraightNoSwim.Description.English("A placeable no swimmable waterriver");
        WaterRiverStraightNoSwim.RequiredItems.Add("GreydwarfEye", 1, true);
        WaterRiverStraightNoSwim.Category.Set("River");
        WaterRiverStraightNoSwim.Tool.Add("ef_hammer");
        WaterRiverStraightNoSwim.Crafting.Set(CraftingTable.Workbench);
        WaterRiverStraightNoSwim.SpecialProperties = new SpecialProperties { NoConfig = false };

        WaterRiverStraightShortNoSwim = new BuildPiece(bundleName, "ef_waterriverstraight_ns_short");
        WaterRiverStraightShortNoSwim.Name.English("Waterriver Straight Short No Swim ");
        WaterRiverStraightShortNoSwim.Description.English("A placeable no swimmable short waterriver");
        WaterRiverStraightShortNoSwim.RequiredItems.Add("GreydwarfEye", 1, true);
        WaterRiverStraightShortNoSwim.Category.Set("River");
        WaterRiverStraightShortNoSwim.Tool.Add("ef_hammer");
        WaterRiverStraightShortNoSwim.Crafting.Set(CraftingTable.Workbench);
        WaterRiverStraightShortNoSwim.SpecialProperties = new SpecialProperties { NoConfig = false };
        
        WaterRiverLeftNoSwim = new BuildPiece(bundleName, "ef_waterriverleft_ns");
        WaterRiverLeftNoSwim.Name.English("Waterriver Left No Swim");
        WaterRiverLeftNoSwim.Description.English("A placeable no swimmable waterriver");
        WaterRiverLeftNoSwim.RequiredItems.Add("GreydwarfEye", 1, true);
        WaterRiverLeftNoSwim.Category.Set("River");
        WaterRiverLeftNoSwim.Tool.Add("ef_hammer");
        WaterRiverLeftNoSwim.Crafting.Set(CraftingTable.Workbench);
        WaterRiverLeftNoSwim.SpecialProperties = new SpecialProperties { NoConfig = false };

        WaterRiverRightNoSwim = new BuildPiece(bundleName, "ef_waterriverright_ns");
        WaterRiverRightNoSwim.Name.English("Waterriver Right No Swim");
        WaterRiverRightNoSwim.Description.English("A placeable no swimmable waterriver");
        WaterRiverRightNoSwim.RequiredItems.Add("GreydwarfEye", 1, true);
        WaterRiverRightNoSwim.Category.Set("River");
        WaterRiverRightNoSwim.Tool.Add("ef_hammer");
        WaterRiverRightNoSwim.Crafting.Set(CraftingTable.Workbench);
        WaterRiverRightNoSwim.SpecialProperties = new SpecialProperties { NoConfig = false };
    }
    /// <summary>
    /// Registers three water wheels that differ only in prefab, name and description. All three
    /// share the WaterWheel category, tool, station and cost.
    /// </summary>
    public static void RegisterWaterWheels(string bundleName)
    {
        WaterWheelSlow = new BuildPiece(bundleName, "ef_waterwheelslow");
        WaterWheelSlow.Name.English("Waterwheel Slow");
        WaterWheelSlow.Description.English("A slow waterwheel");
        // Water wheels are the one group not paid with an element item: each costs 20 FineWood,
        // and the third argument is still true.
        WaterWheelSlow.RequiredItems.Add("FineWood", 20, true);
        WaterWheelSlow.Category.Set("WaterWheel");
        WaterWheelSlow.Tool.Add("ef_hammer");
        WaterWheelSlow.Crafting.Set(CraftingTable.Workbench);
        WaterWheelSlow.SpecialProperties = new SpecialProperties { NoConfig = false };

        WaterWheelMedium = new BuildPiece(bundleName, "ef_waterwheelmedium");
        WaterWheelMedium.Name.English("Waterwheel Medium");
        WaterWheelMedium.Description.English("A medium waterwheel");
        WaterWheelMedium.RequiredItems.Add("FineWood", 20, true);
        WaterWheelMedium.Category.Set("WaterWheel");
        WaterWheelMedium.Tool.Add("ef_hammer");
        WaterWheelMedium.Crafting.Set(CraftingTable.Workbench);
        WaterWheelMedium.SpecialProperties = new SpecialProperties { NoConfig = false };

        // Fast wheel, the last piece registered. After it returns, RegisterAll has assigned all
        // forty properties.
        WaterWheelFast = new BuildPiece(bundleName, "ef_waterwheelfast");
        WaterWheelFast.Name.English("Waterwheel Fast");
        WaterWheelFast.Description.English("A fast waterwheel");
        WaterWheelFast.RequiredItems.Add("FineWood", 20, true);
        WaterWheelFast.Category.Set("WaterWheel");
        WaterWheelFast.Tool.Add("ef_hammer");
        WaterWheelFast.Crafting.Set(CraftingTable.Workbench);
        WaterWheelFast.SpecialProperties = new SpecialProperties { NoConfig = false };
    }
}
