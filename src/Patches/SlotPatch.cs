using HarmonyLib;

namespace RingsGaloreApi.Patches
{
	/// <summary>
	/// Postfix on InventoryCell.Start that hands the game's ring cells on to the stat patches: the
	/// cell named "Left Ring" becomes Slot1 and the one named "Right Ring" Slot2, unless SingleSlot
	/// is set, in which case only the left ring counts.
	/// </summary>
	[HarmonyPatch(typeof(InventoryCell), "Start")]
	public static class SlotPatch
	{
		[HarmonyPostfix]
		public static void SetSlot(InventoryCell __instance)
		{
			if (__instance.name == "Left Ring")
			{
				Main.Slot1 = __instance.gameObject;
			}
			if (__instance.name == "Right Ring")
			{
				Main.Slot2 = Main.SingleSlot ? null : __instance.gameObject;
			}
		}
	}
}
