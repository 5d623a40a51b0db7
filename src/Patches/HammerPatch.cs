/*
 * Adds the flat hammer bonus of each equipped ring to the game's lightning value. It then scales
 * the sum by one plus the rings' hammer multipliers. Rings are read from the slots that SlotPatch
 * sets, and effects from Main.EffectList by item name.
 */
using HarmonyLib;

namespace RingsGaloreApi.Patches
{
	/// <summary>
	/// Postfix on the lightning multiplier of the kNuts hammer, in the same add-then-scale form as
	/// the speed patch.
	/// </summary>
	[HarmonyPatch(typeof(PowerupInventory), "GetLightningMultiplier")]
	public static class HammerPatch
	{
		[HarmonyPostfix]
		public static void StatChange(int[] playerPowerups, ref float __result)
		{
			float Mult = 1f;
			// A slot counts only when it is set, holds an item, and that item's name has
			// registered effects; otherwise it adds nothing.
			if (Main.Slot1 != null && Main.Slot1.GetComponent<InventoryCell>().currentItem != null && Main.EffectList.ContainsKey(Main.Slot1.GetComponent<InventoryCell>().currentItem.name))
			{
				AccessoryComponent accessoryComponent;
				Main.EffectList.TryGetValue(Main.Slot1.GetComponent<InventoryCell>().currentItem.name, out accessoryComponent);
				__result += accessoryComponent.FlatExtraHammer;
				Mult += accessoryComponent.ExtraHammerMult;
			}
			if (Main.Slot2 != null && Main.Slot2.GetComponent<InventoryCell>().currentItem != null && Main.EffectList.ContainsKey(Main.Slot2.GetComponent<InventoryCell>().currentItem.name))
			{
				AccessoryComponent accessoryComponent2;
				Main.EffectList.TryGetValue(Main.Slot2.GetComponent<InventoryCell>().currentItem.name, out accessoryComponent2);
				__result += accessoryComponent2.FlatExtraHammer;
				Mult += accessoryComponent2.ExtraHammerMult;
			}
			// Scaling comes last, so flats are scaled too: the game's 1 plus a flat 2 is 3, and 3
			// × (1 + 0.5) = 4.5.
			__result *= Mult;
		}
	}
}
