// Stand-in for the game: its inventory items and cells, with the game's own rule for what a cell
// takes, and the powerup inventory's stat queries, each a plain value computed from the powerups
// given. It holds none of the plug-in's logic.
using System;
using UnityEngine;

public class InventoryItem : ScriptableObject
{
    public string tag;
}

public class InventoryCell : MonoBehaviour
{
    public InventoryItem currentItem;
    // The tags of the items this cell takes; a cell with no tags takes any item.
    public string[] tags = new string[0];

    private void Start()
    {
        currentItem = null;
    }

    private bool IsItemCompatibleWithCell(InventoryItem item)
    {
        return tags.Length == 0 || Array.IndexOf(tags, item.tag) >= 0;
    }

    // A player's click that drops the item into this cell; it stays out where the cell refuses it.
    public bool PlaceItem(InventoryItem item)
    {
        if (!IsItemCompatibleWithCell(item))
        {
            return false;
        }
        currentItem = item;
        return true;
    }
}

// Each query returns the stat's neutral value (1 for a multiplier, 0 for a count or a chance) plus
// the number held of the powerup whose id it names.
public class PowerupInventory : MonoBehaviour
{
    private static int Count(int[] playerPowerups, int id) => id < playerPowerups.Length ? playerPowerups[id] : 0;

    public float GetAdrenalineBoost(int[] playerPowerups) => 1f + Count(playerPowerups, 0);
    public float GetAttackSpeedMultiplier(int[] playerPowerups) => 1f + Count(playerPowerups, 1);
    public float GetCritChance(int[] playerPowerups) => 0f + Count(playerPowerups, 2);
    public float GetDefenseMultiplier(int[] playerPowerups) => 1f + Count(playerPowerups, 3);
    public float GetEnforcerMultiplier(int[] playerPowerups) => 1f + Count(playerPowerups, 4);
    public int GetExtraJumps(int[] playerPowerups) => 0 + Count(playerPowerups, 5);
    public float GetFallWingsMultiplier(int[] playerPowerups) => 1f + Count(playerPowerups, 6);
    public float GetHealingMultiplier(int[] playerPowerups) => 1f + Count(playerPowerups, 7);
    public int GetHpIncreasePerKill(int[] playerPowerups) => 0 + Count(playerPowerups, 8);
    public int GetHpMultiplier(int[] playerPowerups) => 1 + Count(playerPowerups, 9);
    public float GetHungerMultiplier(int[] playerPowerups) => 1f + Count(playerPowerups, 10);
    public float GetJuiceMultiplier(int[] playerPowerups) => 1f + Count(playerPowerups, 11);
    public float GetJumpMultiplier(int[] playerPowerups) => 1f + Count(playerPowerups, 12);
    public float GetKnockbackMultiplier(int[] playerPowerups) => 1f + Count(playerPowerups, 13);
    public float GetLifestealMultiplier(int[] playerPowerups) => 1f + Count(playerPowerups, 14);
    public float GetLightningMultiplier(int[] playerPowerups) => 1f + Count(playerPowerups, 15);
    public float GetLootMultiplier(int[] playerPowerups) => 1f + Count(playerPowerups, 16);
    public float GetResourceMultiplier(int[] playerPowerups) => 1f + Count(playerPowerups, 17);
    public float GetRobinMultiplier(int[] playerPowerups) => 1f + Count(playerPowerups, 18);
    public int GetShield(int[] playerPowerups) => 0 + Count(playerPowerups, 19);
    public float GetSniperScopeDamageMultiplier(int[] playerPowerups) => 1f + Count(playerPowerups, 20);
    public float GetSniperScopeMultiplier(int[] playerPowerups) => 1f + Count(playerPowerups, 21);
    public float GetSpeedMultiplier(int[] playerPowerups) => 1f + Count(playerPowerups, 22);
    public float GetStaminaMultiplier(int[] playerPowerups) => 1f + Count(playerPowerups, 23);
    public float GetStrengthMultiplier(int[] playerPowerups) => 1f + Count(playerPowerups, 24);
}
