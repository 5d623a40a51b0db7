// The start: does the host's part. The loader starts the plug-in, the game's scene makes the ring
// cells, a content mod adds a ring and a player clicks it in.
using System;
using RingsGaloreApi;
using UnityEngine;

// The loader puts the plug-in on a GameObject; its Start applies the patches.
new GameObject("BepInEx_Manager").AddComponent<Main>();

// The game's scene: two ring cells that take only the game's own rings, and the player's
// powerups (one strength powerup).
var left = new GameObject("Left Ring").AddComponent<InventoryCell>();
var right = new GameObject("Right Ring").AddComponent<InventoryCell>();
left.tags = right.tags = new[] { "Ring" };
var inventory = new GameObject("Player").AddComponent<PowerupInventory>();
var powerups = new int[25];
powerups[24] = 1;

// A content mod adds a ring and its bonuses.
var ring = ScriptableObject.CreateInstance<InventoryItem>();
ring.name = "Ring of Vigour";
ring.tag = "ModRing";
Main.AddItemToRingSlot(ring);
var effects = ScriptableObject.CreateInstance<AccessoryComponent>();
effects.FlatStrength = 1f;
effects.StrengthMult = 0.5f;
effects.SpeedMult = 0.25f;
effects.FlatStamina = 0.5f;
effects.FlatExtraHammer = 2f;
effects.FlatExtraJumps = 0.5f;
Main.AddItemEffects(ring.name, effects);

PrintStats("before", inventory, powerups);
Console.WriteLine($"Click {ring.name} into Left Ring: {(left.PlaceItem(ring) ? "placed" : "refused")}");
var stone = ScriptableObject.CreateInstance<InventoryItem>();
stone.name = "Plain Stone";
stone.tag = "ModRing";
Console.WriteLine($"Click {stone.name} into Right Ring: {(right.PlaceItem(stone) ? "placed" : "refused")}");
PrintStats("after", inventory, powerups);

var bundle = Main.GetAssetBundleFromResources("placeholder.bundle");
Console.WriteLine($"Loaded placeholder.bundle from the plug-in ({bundle.bytes.Length} bytes)");

static void PrintStats(string when, PowerupInventory inventory, int[] powerups)
{
    Console.WriteLine($"Stats {when}: strength {inventory.GetStrengthMultiplier(powerups)}, speed {inventory.GetSpeedMultiplier(powerups)}, " +
        $"stamina {inventory.GetStaminaMultiplier(powerups)}, lightning {inventory.GetLightningMultiplier(powerups)}, extra jumps {inventory.GetExtraJumps(powerups)}");
}
