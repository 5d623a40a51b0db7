/*
 * Changes game behaviour through Harmony so that registered ring items fit the ring cells and
 * alter player stats. A prefix on InventoryCell.IsItemCompatibleWithCell accepts items listed in
 * Main.CompatibleItems when the cell is named "Left Ring" or "Right Ring". Postfixes on
 * PowerupInventory's stat getters take the value the game computed and adjust it using
 * Main.EffectList entries for the items now in Main.Slot1 and Main.Slot2. Most of them add the
 * flat values first, then multiply by 1 plus the summed multipliers. Effects are looked up again
 * on every call, so changing a ring item affects the next call.
 */
using HarmonyLib;
using UnityEngine;
namespace RingsGaloreApi.Patches
{
    /// <summary>
    /// The target method is named by string, so Harmony binds to it by that name at patch time.
    /// </summary>
    [HarmonyPatch(typeof(InventoryCell), "IsItemCompatibleWithCell")]
    public static class ItemPatch
    {
        [HarmonyPrefix]
        public static bool RingSlotAllowItems(InventoryItem item, InventoryCell __instance, ref bool __result)
        {
            foreach(InventoryItem i in Main.CompatibleItems)
            {
                // Items match by name, not by reference, so any item object whose name equals a
                // registered one is accepted.
                if (item.name == i.name)
                {
                    // Cell names must match exactly; a registered item offered to any other cell
                    // falls through to the game's own check.
                    if (__instance.name == "Left Ring" || __instance.name == "Right Ring")
                    {
                        __result = true;
                        return false;
                    }
                }
            }
            // Returning true lets the game's own compatibility test decide for every case this
            // prefix does not handle.
            return true;
        }
    }
    [HarmonyPatch(typeof(PowerupInventory), "GetAdrenalineBoost")]
    public static class AdrenalinePatch
    {
        [HarmonyPostfix]
        public static void StatChange(int[] playerPowerups, ref float __result)
        {
            // Starting at 1 means that with no registered ring items the multiply leaves the
            // game's value unchanged.
            float Mult = 1f;
            // A slot counts only if its cell object is set and holds an item with registered
            // effects; any other item, such as the game's own ring, adds nothing.
            if(Main.Slot1 != null && Main.Slot1.GetComponent<InventoryCell>().currentItem != null && Main.EffectList.ContainsKey(Main.Slot1.GetComponent<InventoryCell>().currentItem.name))
            {
                Main.EffectList.TryGetValue(Main.Slot1.GetComponent<InventoryCell>().currentItem.name, out AccessoryComponent OtherNuts1);
                Mult += OtherNuts1.AdrenalineStatMult;
            }
            if (Main.Slot2 != null && Main.Slot2.GetComponent<InventoryCell>().currentItem != null && Main.EffectList.ContainsKey(Main.Slot2.GetComponent<InventoryCell>().currentItem.name))
            {
                Main.EffectList.TryGetValue(Main.Slot2.GetComponent<InventoryCell>().currentItem.name, out AccessoryComponent OtherNuts2);
                Mult += OtherNuts2.AdrenalineStatMult;
            }
            __result *= Mult;
        }
    }
    [HarmonyPatch(typeof(PowerupInventory), "GetAttackSpeedMultiplier")]
    public static class AttackSpeedPatch
    {
        [HarmonyPostfix]
        public static void StatChange(int[] playerPowerups, ref float __result)
        {
            // Flat bonuses go in before the multiply, so the multiplier scales them too: base 1.0,
            // ring flat 0.2 and mult 0.5 gives (1.0 + 0.2) × 1.5 = 1.8.
            float Mult = 1f;
            if (Main.Slot1 != null && Main.Slot1.GetComponent<InventoryCell>().currentItem != null && Main.EffectList.ContainsKey(Main.Slot1.GetComponent<InventoryCell>().currentItem.name))
            {
                Main.EffectList.TryGetValue(Main.Slot1.GetComponent<InventoryCell>().currentItem.name, out AccessoryComponent OtherNuts1);
                __result += OtherNuts1.FlatAttackSpeed;
                Mult += OtherNuts1.AttackSpeedMult;
            }
            if (Main.Slot2 != null && Main.Slot2.GetComponent<InventoryCell>().currentItem != null && Main.EffectList.ContainsKey(Main.Slot2.GetComponent<InventoryCell>().currentItem.name))
            {
                Main.EffectList.TryGetValue(Main.Slot2.GetComponent<InventoryCell>().currentItem.name, out AccessoryComponent OtherNuts2);
                __result += OtherNuts2.FlatAttackSpeed;
                // Multipliers from both slots add rather than compound: 0.5 and 0.25 give ×1.75,
                // not ×1.875.
                Mult += OtherNuts2.AttackSpeedMult;
            }
            __result *= Mult;
        }
    }
    [HarmonyPatch(typeof(PowerupInventory), "GetCritChance")]
    public static class CritChancePatch
    {
        [HarmonyPostfix]
        public static void StatChange(int[] playerPowerups, ref float __result)
        {
            // Same add-then-multiply order applies to crit chance; nothing here caps the result,
            // so large values can push it past whatever range the game expects.
            float Mult = 1f;
            if (Main.Slot1 != null && Main.Slot1.GetComponent<InventoryCell>().currentItem != null && Main.EffectList.ContainsKey(Main.Slot1.GetComponent<InventoryCell>().currentItem.name))
            {
                Main.EffectList.TryGetValue(Main.Slot1.GetComponent<InventoryCell>().currentItem.name, out AccessoryComponent OtherNuts1);
                __result += OtherNuts1.FlatCrit;
                Mult += OtherNuts1.CritMult;
            }
            if (Main.Slot2 != null && Main.Slot2.GetComponent<InventoryCell>().currentItem != null && Main.EffectList.ContainsKey(Main.Slot2.GetComponent<InventoryCell>().currentItem.name))
            {
                Main.EffectList.TryGetValue(Main.Slot2.GetComponent<InventoryCell>().currentItem.name, out AccessoryComponent OtherNuts2);
                __result += OtherNuts2.FlatCrit;
                Mult += OtherNuts2.CritMult;
            }
            __result *= Mult;
        }
    }
    [HarmonyPatch(typeof(PowerupInventory), "GetDefenseMultiplier")]
    public static class DefensePatch
    {
        [HarmonyPostfix]
        public static void StatChange(int[] playerPowerups, ref float __result)
        {
            // Defense follows the flat-then-multiply pattern on the game's defense multiplier.
            float Mult = 1f;
            if (Main.Slot1 != null && Main.Slot1.GetComponent<InventoryCell>().currentItem != null && Main.EffectList.ContainsKey(Main.Slot1.GetComponent<InventoryCell>().currentItem.name))
            {
                Main.EffectList.TryGetValue(Main.Slot1.GetComponent<InventoryCell>().currentItem.name, out AccessoryComponent OtherNuts1);
                __result += OtherNuts1.FlatDefense;
                Mult += OtherNuts1.DefenseMult;
            }
            if (Main.Slot2 != null && Main.Slot2.GetComponent<InventoryCell>().currentItem != null && Main.EffectList.ContainsKey(Main.Slot2.GetComponent<InventoryCell>().currentItem.name))
            {
                Main.EffectList.TryGetValue(Main.Slot2.GetComponent<InventoryCell>().currentItem.name, out AccessoryComponent OtherNuts2);
                __result += OtherNuts2.FlatDefense;
                Mult += OtherNuts2.DefenseMult;
            }
            __result *= Mult;
        }
    }
    [HarmonyPatch(typeof(PowerupInventory), "GetEnforcerMultiplier")]
    public static class EnforcerMultiPatch
    {
        [HarmonyPostfix]
        public static void StatChange(int[] playerPowerups, ref float __result)
        {
            // Enforcer effects contribute only to the multiplier; there is no flat term.
            float Mult = 1f;
            if (Main.Slot1 != null && Main.Slot1.GetComponent<InventoryCell>().currentItem != null && Main.EffectList.ContainsKey(Main.Slot1.GetComponent<InventoryCell>().currentItem.name))
            {
                Main.EffectList.TryGetValue(Main.Slot1.GetComponent<InventoryCell>().currentItem.name, out AccessoryComponent OtherNuts1);
                Mult += OtherNuts1.EnforcerDamageMult;
            }
            if (Main.Slot2 != null && Main.Slot2.GetComponent<InventoryCell>().currentItem != null && Main.EffectList.ContainsKey(Main.Slot2.GetComponent<InventoryCell>().currentItem.name))
            {
                Main.EffectList.TryGetValue(Main.Slot2.GetComponent<InventoryCell>().currentItem.name, out AccessoryComponent OtherNuts2);
                Mult += OtherNuts2.EnforcerDamageMult;
            }
            // The scale applies only when the game's value is above 1; a result of exactly 1 stays
            // 1 whatever the rings hold, while 1.5 with a ring mult of 0.2 becomes 1.8.
            if(__result > 1f)
            {
                __result *= Mult;
            }
        }
    }
    [HarmonyPatch(typeof(PowerupInventory), "GetExtraJumps")]
    public static class JumpPatch
    {
        [HarmonyPostfix]
        public static void StatChange(int[] playerPowerups, ref int __result)
        {
            // The game returns an int, so the work is done in float and converted back at the end.
            float FinalJump = __result;
            float Mult = 1f;
            if (Main.Slot1 != null && Main.Slot1.GetComponent<InventoryCell>().currentItem != null && Main.EffectList.ContainsKey(Main.Slot1.GetComponent<InventoryCell>().currentItem.name))
            {
                Main.EffectList.TryGetValue(Main.Slot1.GetComponent<InventoryCell>().currentItem.name, out AccessoryComponent OtherNuts1);
                FinalJump += OtherNuts1.FlatExtraJumps;
                Mult += OtherNuts1.ExtraJumpsMult;
            }
            if (Main.Slot2 != null && Main.Slot2.GetComponent<InventoryCell>().currentItem != null && Main.EffectList.ContainsKey(Main.Slot2.GetComponent<InventoryCell>().currentItem.name))
            {
                Main.EffectList.TryGetValue(Main.Slot2.GetComponent<InventoryCell>().currentItem.name, out AccessoryComponent OtherNuts2);
                FinalJump += OtherNuts2.FlatExtraJumps;
                Mult += OtherNuts2.ExtraJumpsMult;
            }

            FinalJump *= Mult;
            // CeilToInt rounds up, so any fractional bonus grants a whole jump: 1 jump plus a flat
            // 0.5 gives 1.5, which becomes 2.
            __result = Mathf.CeilToInt(FinalJump);
        }
    }
    [HarmonyPatch(typeof(PowerupInventory), "GetFallWingsMultiplier")]
    public static class WingsOfGloryPatch
    {
        [HarmonyPostfix]
        public static void StatChange(int[] playerPowerups, ref float __result)
        {
            // Fall-wing damage uses the flat-then-multiply pattern on the game's multiplier.
            float Mult = 1f;
            if (Main.Slot1 != null && Main.Slot1.GetComponent<InventoryCell>().currentItem != null && Main.EffectList.ContainsKey(Main.Slot1.GetComponent<InventoryCell>().currentItem.name))
            {
                Main.EffectList.TryGetValue(Main.Slot1.GetComponent<InventoryCell>().currentItem.name, out AccessoryComponent OtherNuts1);
                __result += OtherNuts1.FlatExtraFallDmg;
                Mult += OtherNuts1.ExtraFallDmgMult;
            }
            if (Main.Slot2 != null && Main.Slot2.GetComponent<InventoryCell>().currentItem != null && Main.EffectList.ContainsKey(Main.Slot2.GetComponent<InventoryCell>().currentItem.name))
            {
                Main.EffectList.TryGetValue(Main.Slot2.GetComponent<InventoryCell>().currentItem.name, out AccessoryComponent OtherNuts2);
                __result += OtherNuts2.FlatExtraFallDmg;
                Mult += OtherNuts2.ExtraFallDmgMult;
            }
            __result *= Mult;
        }
    }
    [HarmonyPatch(typeof(PowerupInventory), "GetHealingMultiplier")]
    public static class HealingPatch
    {
        [HarmonyPostfix]
        public static void StatChange(int[] playerPowerups, ref float __result)
        {
            // The per-frame regen fields from AccessoryComponent adjust the game's healing
            // multiplier, flat first, then scaled.
            float Mult = 1f;
            if (Main.Slot1 != null && Main.Slot1.GetComponent<InventoryCell>().currentItem != null && Main.EffectList.ContainsKey(Main.Slot1.GetComponent<InventoryCell>().currentItem.name))
            {
                Main.EffectList.TryGetValue(Main.Slot1.GetComponent<InventoryCell>().currentItem.name, out AccessoryComponent OtherNuts1);
                __result += OtherNuts1.FlatHPRegenPerFrame;
                Mult += OtherNuts1.HPRegenPerFrameMult;
            }
            if (Main.Slot2 != null && Main.Slot2.GetComponent<InventoryCell>().currentItem != null && Main.EffectList.ContainsKey(Main.Slot2.GetComponent<InventoryCell>().currentItem.name))
            {
                Main.EffectList.TryGetValue(Main.Slot2.GetComponent<InventoryCell>().currentItem.name, out AccessoryComponent OtherNuts2);
                __result += OtherNuts2.FlatHPRegenPerFrame;
                Mult += OtherNuts2.HPRegenPerFrameMult;
            }
            __result *= Mult;
        }
    }
    [HarmonyPatch(typeof(PowerupInventory), "GetHpIncreasePerKill")]
    public static class DraculaPatch
    {
        [HarmonyPostfix]
        public static void StatChange(int[] playerPowerups, ref int __result)
        {
            // The per-kill HP gain is an int, so it is widened to float for the arithmetic.
            float result = __result;
            float Mult = 1f;
            if (Main.Slot1 != null && Main.Slot1.GetComponent<InventoryCell>().currentItem != null && Main.EffectList.ContainsKey(Main.Slot1.GetComponent<InventoryCell>().currentItem.name))
            {
                Main.EffectList.TryGetValue(Main.Slot1.GetComponent<InventoryCell>().currentItem.name, out AccessoryComponent OtherNuts1);
                result += OtherNuts1.FlatHPGain;
                Mult += OtherNuts1.HPGainMult;
            }
            if (Main.Slot2 != null && Main.Slot2.GetComponent<InventoryCell>().currentItem != null && Main.EffectList.ContainsKey(Main.Slot2.GetComponent<InventoryCell>().currentItem.name))
            {
                Main.EffectList.TryGetValue(Main.Slot2.GetComponent<InventoryCell>().currentItem.name, out AccessoryComponent OtherNuts2);
                result += OtherNuts2.FlatHPGain;
                Mult += OtherNuts2.HPGainMult;
            }
            result *= Mult;
            // FloorToInt rounds down, unlike the jump patch: (5 + 1) × 1.3 = 7.8 gives 7, so small
            // multipliers on small values can have no effect.
            __result = Mathf.FloorToInt(result);
        }
    }
    [HarmonyPatch(typeof(PowerupInventory), "GetHpMultiplier")]
    public static class RedPillPatch
    {
        [HarmonyPostfix]
        public static void StatChange(int[] playerPowerups, ref int __result)
        {
            // GetHpMultiplier returns an int here, so the extra-HP bonus is computed in float and
            // floored back.
            float result = __result;
            float Mult = 1f;
            if (Main.Slot1 != null && Main.Slot1.GetComponent<InventoryCell>().currentItem != null && Main.EffectList.ContainsKey(Main.Slot1.GetComponent<InventoryCell>().currentItem.name))
            {
                Main.EffectList.TryGetValue(Main.Slot1.GetComponent<InventoryCell>().currentItem.name, out AccessoryComponent OtherNuts1);
                result += OtherNuts1.FlatExtraHP;
                Mult += OtherNuts1.ExtraHPMult;
            }
            if (Main.Slot2 != null && Main.Slot2.GetComponent<InventoryCell>().currentItem != null && Main.EffectList.ContainsKey(Main.Slot2.GetComponent<InventoryCell>().currentItem.name))
            {
                Main.EffectList.TryGetValue(Main.Slot2.GetComponent<InventoryCell>().currentItem.name, out AccessoryComponent OtherNuts2);
                result += OtherNuts2.FlatExtraHP;
                Mult += OtherNuts2.ExtraHPMult;
            }
            result *= Mult;
            // Flooring means (10 + 0) × 1.05 = 10.5 yields 10, so the ring changes nothing until
            // the product reaches the next whole number.
            __result = Mathf.FloorToInt(result);
        }
    }
    [HarmonyPatch(typeof(PowerupInventory), "GetHungerMultiplier")]
    public static class HungerPatch
    {
        [HarmonyPostfix]
        public static void StatChange(int[] playerPowerups, ref float __result)
        {
            // Hunger uses the same add-then-multiply pattern; a negative Mult value lowers the
            // result, since values are summed onto the base of 1.
            float Mult = 1f;
            if (Main.Slot1 != null && Main.Slot1.GetComponent<InventoryCell>().currentItem != null && Main.EffectList.ContainsKey(Main.Slot1.GetComponent<InventoryCell>().currentItem.name))
            {
                Main.EffectList.TryGetValue(Main.Slot1.GetComponent<InventoryCell>().currentItem.name, out AccessoryComponent OtherNuts1);
                __result += OtherNuts1.FlatHunger;
                Mult += OtherNuts1.HungerMult;
            }
            if (Main.Slot2 != null && Main.Slot2.GetComponent<InventoryCell>().currentItem != null && Main.EffectList.ContainsKey(Main.Slot2.GetComponent<InventoryCell>().currentItem.name))
            {
                Main.EffectList.TryGetValue(Main.Slot2.GetComponent<InventoryCell>().currentItem.name, out AccessoryComponent OtherNuts2);
                __result += OtherNuts2.FlatHunger;
                Mult += OtherNuts2.HungerMult;
            }
            __result *= Mult;
        }
    }
    [HarmonyPatch(typeof(PowerupInventory), "GetJuiceMultiplier")]
    public static class JuicePatch
    {
        [HarmonyPostfix]
        public static void StatChange(int[] playerPowerups, ref float __result)
        {
            // Juice gain: with base 1.0 and a single ring at flat 0 and mult 0.25, the result is
            // 1.25.
            float Mult = 1f;
            if (Main.Slot1 != null && Main.Slot1.GetComponent<InventoryCell>().currentItem != null && Main.EffectList.ContainsKey(Main.Slot1.GetComponent<InventoryCell>().currentItem.name))
            {
                Main.EffectList.TryGetValue(Main.Slot1.GetComponent<InventoryCell>().currentItem.name, out AccessoryComponent OtherNuts1);
                __result += OtherNuts1.FlatExtraJuice;
                Mult += OtherNuts1.ExtraJuiceMult;
            }
            if (Main.Slot2 != null && Main.Slot2.GetComponent<InventoryCell>().currentItem != null && Main.EffectList.ContainsKey(Main.Slot2.GetComponent<InventoryCell>().currentItem.name))
            {
                Main.EffectList.TryGetValue(Main.Slot2.GetComponent<InventoryCell>().currentItem.name, out AccessoryComponent OtherNuts2);
                __result += OtherNuts2.FlatExtraJuice;
                Mult += OtherNuts2.ExtraJuiceMult;
            }
            __result *= Mult;
        }
    }
    [HarmonyPatch(typeof(PowerupInventory), "GetJumpMultiplier")]
    public static class JumpPowerPatch
    {
        [HarmonyPostfix]
        public static void StatChange(int[] playerPowerups, ref float __result)
        {
            // Jump power uses the flat-then-multiply pattern on the game's jump multiplier.
            float Mult = 1f;
            if (Main.Slot1 != null && Main.Slot1.GetComponent<InventoryCell>().currentItem != null && Main.EffectList.ContainsKey(Main.Slot1.GetComponent<InventoryCell>().currentItem.name))
            {
                Main.EffectList.TryGetValue(Main.Slot1.GetComponent<InventoryCell>().currentItem.name, out AccessoryComponent OtherNuts1);
                __result += OtherNuts1.FlatJumpPower;
                Mult += OtherNuts1.JumpPowerMult;
            }
            if (Main.Slot2 != null && Main.Slot2.GetComponent<InventoryCell>().currentItem != null && Main.EffectList.ContainsKey(Main.Slot2.GetComponent<InventoryCell>().currentItem.name))
            {
                Main.EffectList.TryGetValue(Main.Slot2.GetComponent<InventoryCell>().currentItem.name, out AccessoryComponent OtherNuts2);
                __result += OtherNuts2.FlatJumpPower;
                Mult += OtherNuts2.JumpPowerMult;
            }
            __result *= Mult;
        }
    }
    [HarmonyPatch(typeof(PowerupInventory), "GetKnockbackMultiplier")]
    public static class KnockbackPatch
    {
        [HarmonyPostfix]
        public static void StatChange(int[] playerPowerups, ref float __result)
        {
            // Knockback: both slots' flat bonuses are added before the combined multiplier is
            // applied.
            float Mult = 1f;
            if (Main.Slot1 != null && Main.Slot1.GetComponent<InventoryCell>().currentItem != null && Main.EffectList.ContainsKey(Main.Slot1.GetComponent<InventoryCell>().currentItem.name))
            {
                Main.EffectList.TryGetValue(Main.Slot1.GetComponent<InventoryCell>().currentItem.name, out AccessoryComponent OtherNuts1);
                __result += OtherNuts1.FlatKnockback;
                Mult += OtherNuts1.KnockbackMult;
            }
            if (Main.Slot2 != null && Main.Slot2.GetComponent<InventoryCell>().currentItem != null && Main.EffectList.ContainsKey(Main.Slot2.GetComponent<InventoryCell>().currentItem.name))
            {
                Main.EffectList.TryGetValue(Main.Slot2.GetComponent<InventoryCell>().currentItem.name, out AccessoryComponent OtherNuts2);
                __result += OtherNuts2.FlatKnockback;
                Mult += OtherNuts2.KnockbackMult;
            }
            __result *= Mult;
        }
    }
    [HarmonyPatch(typeof(PowerupInventory), "GetLifestealMultiplier")]
    public static class LifeStealPatch
    {
        [HarmonyPostfix]
        public static void StatChange(int[] playerPowerups, ref float __result)
        {
            // Life steal follows the same pattern; a base of 0 with a flat 0.1 and mult 0.5 gives
            // 0.15, so the flat term matters even when the game reports no life steal.
            float Mult = 1f;
            if (Main.Slot1 != null && Main.Slot1.GetComponent<InventoryCell>().currentItem != null && Main.EffectList.ContainsKey(Main.Slot1.GetComponent<InventoryCell>().currentItem.name))
            {
                Main.EffectList.TryGetValue(Main.Slot1.GetComponent<InventoryCell>().currentItem.name, out AccessoryComponent OtherNuts1);
                __result += OtherNuts1.FlatLifeSteal;
                Mult += OtherNuts1.LifeStealMult;
            }
            if (Main.Slot2 != null && Main.Slot2.GetComponent<InventoryCell>().currentItem != null && Main.EffectList.ContainsKey(Main.Slot2.GetComponent<InventoryCell>().currentItem.name))
            {
                Main.EffectList.TryGetValue(Main.Slot2.GetComponent<InventoryCell>().currentItem.name, out AccessoryComponent OtherNuts2);
                __result += OtherNuts2.FlatLifeSteal;
                Mult += OtherNuts2.LifeStealMult;
            }
            __result *= Mult;
        }
    }
    [HarmonyPatch(typeof(PowerupInventory), "GetLootMultiplier")]
    public static class LootMultPatch
    {
        [HarmonyPostfix]
        public static void StatChange(int[] playerPowerups, ref float __result)
        {
            // Loot uses the flat-then-multiply pattern on the game's loot multiplier.
            float Mult = 1f;
            if (Main.Slot1 != null && Main.Slot1.GetComponent<InventoryCell>().currentItem != null && Main.EffectList.ContainsKey(Main.Slot1.GetComponent<InventoryCell>().currentItem.name))
            {
                Main.EffectList.TryGetValue(Main.Slot1.GetComponent<InventoryCell>().currentItem.name, out AccessoryComponent OtherNuts1);
                __result += OtherNuts1.FlatLootIncrease;
                Mult += OtherNuts1.LootIncreaseMult;
            }
            if (Main.Slot2 != null && Main.Slot2.GetComponent<InventoryCell>().currentItem != null && Main.EffectList.ContainsKey(Main.Slot2.GetComponent<InventoryCell>().currentItem.name))
            {
                Main.EffectList.TryGetValue(Main.Slot2.GetComponent<InventoryCell>().currentItem.name, out AccessoryComponent OtherNuts2);
                __result += OtherNuts2.FlatLootIncrease;
                Mult += OtherNuts2.LootIncreaseMult;
            }
            __result *= Mult;
        }
    }
    [HarmonyPatch(typeof(PowerupInventory), "GetResourceMultiplier")]
    public static class ResourceMultPatch
    {
        [HarmonyPostfix]
        public static void StatChange(int[] playerPowerups, ref float __result)
        {
            // Resource gain uses the flat-then-multiply pattern on the game's resource multiplier.
            float Mult = 1f;
            if (Main.Slot1 != null && Main.Slot1.GetComponent<InventoryCell>().currentItem != null && Main.EffectList.ContainsKey(Main.Slot1.GetComponent<InventoryCell>().currentItem.name))
            {
                Main.EffectList.TryGetValue(Main.Slot1.GetComponent<InventoryCell>().currentItem.name, out AccessoryComponent OtherNuts1);
                __result += OtherNuts1.FlatResourceIncrease;
                Mult += OtherNuts1.ResourceIncreaseMult;
            }
            if (Main.Slot2 != null && Main.Slot2.GetComponent<InventoryCell>().currentItem != null && Main.EffectList.ContainsKey(Main.Slot2.GetComponent<InventoryCell>().currentItem.name))
            {
                Main.EffectList.TryGetValue(Main.Slot2.GetComponent<InventoryCell>().currentItem.name, out AccessoryComponent OtherNuts2);
                __result += OtherNuts2.FlatResourceIncrease;
                Mult += OtherNuts2.ResourceIncreaseMult;
            }
            __result *= Mult;
        }
    }
    [HarmonyPatch(typeof(PowerupInventory), "GetRobinMultiplier")]
    public static class RobinPatch
    {
        [HarmonyPostfix]
        public static void StatChange(int[] playerPowerups, ref float __result)
        {
            // Robin uses the flat-then-multiply pattern on the game's value.
            float Mult = 1f;
            if (Main.Slot1 != null && Main.Slot1.GetComponent<InventoryCell>().currentItem != null && Main.EffectList.ContainsKey(Main.Slot1.GetComponent<InventoryCell>().currentItem.name))
            {
                Main.EffectList.TryGetValue(Main.Slot1.GetComponent<InventoryCell>().currentItem.name, out AccessoryComponent OtherNuts1);
                __result += OtherNuts1.FlatRobin;
                Mult += OtherNuts1.RobinMult;
            }
            if (Main.Slot2 != null && Main.Slot2.GetComponent<InventoryCell>().currentItem != null && Main.EffectList.ContainsKey(Main.Slot2.GetComponent<InventoryCell>().currentItem.name))
            {
                Main.EffectList.TryGetValue(Main.Slot2.GetComponent<InventoryCell>().currentItem.name, out AccessoryComponent OtherNuts2);
                __result += OtherNuts2.FlatRobin;
                Mult += OtherNuts2.RobinMult;
            }
            __result *= Mult;
        }
    }
    [HarmonyPatch(typeof(PowerupInventory), "GetShield")]
    public static class ShieldPatch
    {
        [HarmonyPostfix]
        public static void StatChange(int[] playerPowerups, ref int __result)
        {
            // The shield value is an int, so it is widened to float and floored back after
            // scaling.
            float result = __result;
            float Mult = 1f;
            if (Main.Slot1 != null && Main.Slot1.GetComponent<InventoryCell>().currentItem != null && Main.EffectList.ContainsKey(Main.Slot1.GetComponent<InventoryCell>().currentItem.name))
            {
                Main.EffectList.TryGetValue(Main.Slot1.GetComponent<InventoryCell>().currentItem.name, out AccessoryComponent OtherNuts1);
                result += OtherNuts1.FlatShield;
                Mult += OtherNuts1.ShieldMult;
            }
            if (Main.Slot2 != null && Main.Slot2.GetComponent<InventoryCell>().currentItem != null && Main.EffectList.ContainsKey(Main.Slot2.GetComponent<InventoryCell>().currentItem.name))
            {
                Main.EffectList.TryGetValue(Main.Slot2.GetComponent<InventoryCell>().currentItem.name, out AccessoryComponent OtherNuts2);
                result += OtherNuts2.FlatShield;
                Mult += OtherNuts2.ShieldMult;
            }
            result *= Mult;
            // (3 + 2) × 1.5 = 7.5 yields a shield of 7.
            __result = Mathf.FloorToInt(result);
        }
    }
    [HarmonyPatch(typeof(PowerupInventory), "GetSniperScopeMultiplier")]
    public static class SniperScopePatch
    {
        [HarmonyPostfix]
        public static void StatChange(int[] playerPowerups, ref float __result)
        {
            // FlatSniperScopeMult is added to the game's scope multiplier and SniperScopeMultMult
            // joins the summed factor, so base 1.0 with flat 0.5 and mult 0.5 gives 2.25.
            float Mult = 1f;
            if (Main.Slot1 != null && Main.Slot1.GetComponent<InventoryCell>().currentItem != null && Main.EffectList.ContainsKey(Main.Slot1.GetComponent<InventoryCell>().currentItem.name))
            {
                Main.EffectList.TryGetValue(Main.Slot1.GetComponent<InventoryCell>().currentItem.name, out AccessoryComponent OtherNuts1);
                __result += OtherNuts1.FlatSniperScopeMult;
                Mult += OtherNuts1.SniperScopeMultMult;
            }
            if (Main.Slot2 != null && Main.Slot2.GetComponent<InventoryCell>().currentItem != null && Main.EffectList.ContainsKey(Main.Slot2.GetComponent<InventoryCell>().currentItem.name))
            {
                Main.EffectList.TryGetValue(Main.Slot2.GetComponent<InventoryCell>().currentItem.name, out AccessoryComponent OtherNuts2);
                __result += OtherNuts2.FlatSniperScopeMult;
                Mult += OtherNuts2.SniperScopeMultMult;
            }
            __result *= Mult;
        }
    }

}
