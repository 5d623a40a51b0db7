/*
 * Harmony postfix that raises the sniper scope damage multiplier the game computed, using
 * accessories in two inventory slots whose item names are keys in Main.EffectList. Each slot is
 * read on its own, so the same item in both slots counts twice.
 */
using HarmonyLib;

namespace RingsGaloreApi.Patches
{
	[HarmonyPatch(typeof(PowerupInventory), "GetSniperScopeDamageMultiplier")]
	public static class SniperScopeMaxDmgPatch
	{
		[HarmonyPostfix]
		public static void StatChange(int[] playerPowerups, ref float __result)
		{
			float Mult = 1f;
			if (Main.Slot1 != null && Main.Slot1.GetComponent<InventoryCell>().currentItem != null && Main.EffectList.ContainsKey(Main.Slot1.GetComponent<InventoryCell>().currentItem.name))
			{
				AccessoryComponent accessoryComponent;
				Main.EffectList.TryGetValue(Main.Slot1.GetComponent<InventoryCell>().currentItem.name, out accessoryComponent);
				__result += accessoryComponent.FlatSniperScopeMult;
				Mult += accessoryComponent.SniperScopeMultMult;
			}
			if (Main.Slot2 != null && Main.Slot2.GetComponent<InventoryCell>().currentItem != null && Main.EffectList.ContainsKey(Main.Slot2.GetComponent<InventoryCell>().currentItem.name))
			{
				AccessoryComponent accessoryComponent2;
				Main.EffectList.TryGetValue(Main.Slot2.GetComponent<InventoryCell>().currentItem.name, out accessoryComponent2);
				__result += accessoryComponent2.FlatSniperScopeMult;
				Mult += accessoryComponent2.SniperScopeMultMult;
			}
			// Flat bonuses go in before scaling, and multiplier bonuses add rather than compound:
			// base 1.2, flats 0.3 and 0, multipliers 0.5 and 0.25 give (1.2+0.3)*1.75 = 2.625.
			__result *= Mult;
		}
	}
}
