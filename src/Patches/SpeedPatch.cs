/*
 * Harmony postfix that adjusts the game's speed multiplier with the two accessory slots. A slot
 * counts only when it exists, holds an item, and that item's name is a key in Main.EffectList.
 */
using HarmonyLib;

namespace RingsGaloreApi.Patches
{
	[HarmonyPatch(typeof(PowerupInventory), "GetSpeedMultiplier")]
	public static class SpeedPatch
	{
		[HarmonyPostfix]
		public static void StatChange(int[] playerPowerups, ref float __result)
		{
			// Starts at 1 so that with no matching accessory the final multiply leaves the
			// original result unchanged.
			float Mult = 1f;
			if (Main.Slot1 != null && Main.Slot1.GetComponent<InventoryCell>().currentItem != null && Main.EffectList.ContainsKey(Main.Slot1.GetComponent<InventoryCell>().currentItem.name))
			{
				AccessoryComponent accessoryComponent;
				Main.EffectList.TryGetValue(Main.Slot1.GetComponent<InventoryCell>().currentItem.name, out accessoryComponent);
				__result += accessoryComponent.FlatSpeed;
				Mult += accessoryComponent.SpeedMult;
			}
			if (Main.Slot2 != null && Main.Slot2.GetComponent<InventoryCell>().currentItem != null && Main.EffectList.ContainsKey(Main.Slot2.GetComponent<InventoryCell>().currentItem.name))
			{
				AccessoryComponent accessoryComponent2;
				Main.EffectList.TryGetValue(Main.Slot2.GetComponent<InventoryCell>().currentItem.name, out accessoryComponent2);
				__result += accessoryComponent2.FlatSpeed;
				Mult += accessoryComponent2.SpeedMult;
			}
			__result *= Mult;
		}
	}
}
