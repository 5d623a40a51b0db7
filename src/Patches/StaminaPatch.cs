/*
 * Adds each equipped ring's flat stamina to the game's stamina multiplier, then multiplies the sum
 * by one plus the rings' summed stamina multipliers.
 */
using HarmonyLib;

namespace RingsGaloreApi.Patches
{
	/// <summary>
	/// Postfix on the stamina multiplier, in the same add-then-scale form as the speed patch.
	/// </summary>
	[HarmonyPatch(typeof(PowerupInventory), "GetStaminaMultiplier")]
	public static class StaminaPatch
	{
		[HarmonyPostfix]
		public static void StatChange(int[] playerPowerups, ref float __result)
		{
			float Mult = 1f;
			// A slot left null by SlotPatch, an empty cell, or a ring with no registered effects
			// is skipped.
			if (Main.Slot1 != null && Main.Slot1.GetComponent<InventoryCell>().currentItem != null && Main.EffectList.ContainsKey(Main.Slot1.GetComponent<InventoryCell>().currentItem.name))
			{
				AccessoryComponent accessoryComponent;
				Main.EffectList.TryGetValue(Main.Slot1.GetComponent<InventoryCell>().currentItem.name, out accessoryComponent);
				__result += accessoryComponent.FlatStamina;
				Mult += accessoryComponent.StaminaMult;
			}
			if (Main.Slot2 != null && Main.Slot2.GetComponent<InventoryCell>().currentItem != null && Main.EffectList.ContainsKey(Main.Slot2.GetComponent<InventoryCell>().currentItem.name))
			{
				AccessoryComponent accessoryComponent2;
				Main.EffectList.TryGetValue(Main.Slot2.GetComponent<InventoryCell>().currentItem.name, out accessoryComponent2);
				__result += accessoryComponent2.FlatStamina;
				Mult += accessoryComponent2.StaminaMult;
			}
			// With no bonus Mult stays 1. For the game's 1, a flat 1 and a multiplier of 1, the
			// result is (1 + 1) × 2 = 4.
			__result *= Mult;
		}
	}
}
