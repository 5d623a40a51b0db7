/*
 * Harmony postfix that applies accessory strength bonuses to the game's strength multiplier,
 * reading Slot1 then Slot2 from Main the same way as the speed and scope postfixes.
 */
using HarmonyLib;

namespace RingsGaloreApi.Patches
{
	[HarmonyPatch(typeof(PowerupInventory), "GetStrengthMultiplier")]
	public static class StrengthPatch
	{
		[HarmonyPostfix]
		public static void StatChange(int[] playerPowerups, ref float __result)
		{
			float Mult = 1f;
			// An empty slot or an unknown item name adds nothing, because TryGetValue is reached
			// only after ContainsKey succeeds.
			if (Main.Slot1 != null && Main.Slot1.GetComponent<InventoryCell>().currentItem != null && Main.EffectList.ContainsKey(Main.Slot1.GetComponent<InventoryCell>().currentItem.name))
			{
				AccessoryComponent accessoryComponent;
				Main.EffectList.TryGetValue(Main.Slot1.GetComponent<InventoryCell>().currentItem.name, out accessoryComponent);
				__result += accessoryComponent.FlatStrength;
				Mult += accessoryComponent.StrengthMult;
			}
			if (Main.Slot2 != null && Main.Slot2.GetComponent<InventoryCell>().currentItem != null && Main.EffectList.ContainsKey(Main.Slot2.GetComponent<InventoryCell>().currentItem.name))
			{
				AccessoryComponent accessoryComponent2;
				Main.EffectList.TryGetValue(Main.Slot2.GetComponent<InventoryCell>().currentItem.name, out accessoryComponent2);
				__result += accessoryComponent2.FlatStrength;
				Mult += accessoryComponent2.StrengthMult;
			}
			// A result of 2 with one accessory of flat 1 and multiplier 0.5 becomes (2+1)*1.5 =
			// 4.5.
			__result *= Mult;
		}
	}
}
