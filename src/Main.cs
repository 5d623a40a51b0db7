/*
 * Adds ring accessories to the game through a BepInEx plugin that applies every Harmony patch in
 * its own assembly when Unity calls Start. It also holds the static state those patches read: an
 * array of items allowed into ring cells, a name-keyed table of stat effects, and two cell objects
 * whose current items supply those effects. Other code registers items through AddItemToRingSlot
 * and AddItemEffects. AccessoryComponent is the asset type that carries one item's flat and
 * multiplier stat values.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using BepInEx;
using BepInEx.Logging;
using UnityEngine;
using HarmonyLib;
using RingsGaloreApi.Patches;

namespace RingsGaloreApi
{
    [BepInPlugin(GUID, MODNAME, VERSION)]
    public class Main : BaseUnityPlugin
    {
        //BepInEx Values
        public const string MODNAME = "RingsGaloreApi"; public const string AUTHOR = "ZenteVo"; public const string GUID = "ZenteVo_RingsGaloreApi"; public const string VERSION = "1.0.0.0";
        internal readonly ManualLogSource log; internal readonly Harmony harmony; internal readonly Assembly assembly; public readonly string modFolder;
        /// <summary>
        /// BepInEx creates the plugin component and runs this constructor, so the readonly fields
        /// are set here; modFolder is the directory holding the plugin's DLL.
        /// </summary>
        public Main()
        {
            log = base.Logger;
            harmony = new Harmony(GUID);
            assembly = Assembly.GetExecutingAssembly();
            modFolder = Path.GetDirectoryName(assembly.Location);
        }
        public void Start()
        {
            // Patches are applied only here, so the game's methods run unmodified until Unity
            // calls Start on this component.
            harmony.PatchAll(assembly); //Enables all patches here
        }
        //----------------------------
        //----GLOBAL FUNCTIONS
        public static AssetBundle GetAssetBundleFromResources(string fileName)
        {
            var assembly = Assembly.GetExecutingAssembly();
            // Single throws if no resource name, or more than one, ends with fileName; a short
            // name such as "rings.bundle" matches an embedded name like
            // "Some.Namespace.rings.bundle".
            var resourceName = assembly.GetManifestResourceNames().Single(str => str.EndsWith(fileName));

            // The using block disposes the resource stream once LoadFromStream has returned the
            // bundle.
            using (var stream = assembly.GetManifestResourceStream(resourceName))
            {
                return AssetBundle.LoadFromStream(stream);
            }
        }
        //--------------
        //Insert additional items into the compatible items array so that they can be inserted into the ring slots
        internal static InventoryItem[] CompatibleItems = new InventoryItem[] { };
        /// <summary>
        /// Each call grows the array by one through Array.Resize and puts the item in the new last
        /// slot (length 0 becomes 1, item at index 0); duplicates are not checked, and the result
        /// is always true.
        /// </summary>
        public static bool AddItemToRingSlot(InventoryItem item)
        {
            Array.Resize(ref CompatibleItems, CompatibleItems.Length + 1);
            CompatibleItems[CompatibleItems.Length - 1] = item;
            return true;
        }
        //--------------
        //Insert all accessory items into a dictionary with its effects slot should read from
        internal static Dictionary<string, AccessoryComponent> EffectList = new Dictionary<string, AccessoryComponent>();
        /// <summary>
        /// Dictionary.Add throws ArgumentException if ItemName is already registered, so each name
        /// can hold one effect set; the key must equal the item object's name, since the patches
        /// look effects up by currentItem.name.
        /// </summary>
        public static bool AddItemEffects(string ItemName, AccessoryComponent itemeffects)
        {
            EffectList.Add(ItemName, itemeffects);
            return true;
        }
        //--------------
        public static bool SingleSlot = false;
        /// <summary>
        /// The stat patches read the InventoryCell component of Slot1 and Slot2; while either is
        /// null, that slot adds nothing.
        /// </summary>
        internal static GameObject Slot1 = null;
        internal static GameObject Slot2 = null;
    }
    /// <summary>
    /// Unset fields stay at 0, so an asset changes only the stats given values: a Flat value is
    /// added to the game's result, and a Mult value is added to a base of 1 before multiplying, so
    /// 0.5 means ×1.5.
    /// </summary>
    [CreateAssetMenu]
    public class AccessoryComponent : ScriptableObject
    {
        [Header("Strength")]
        public float FlatStrength;
        public float StrengthMult;

        [Header("Stamina")]
        public float FlatStamina;
        public float StaminaMult;

        [Header("Speed")]
        public float FlatSpeed;
        public float SpeedMult;

        [Header("Shield")]
        public float FlatShield;
        public float ShieldMult;

        [Header("Robin")]
        public float FlatRobin;
        public float RobinMult;

        [Header("Resource Multi")]
        public float FlatResourceIncrease;
        public float ResourceIncreaseMult;

        [Header("Loot Multi")]
        public float FlatLootIncrease;
        public float LootIncreaseMult;

        [Header("Life Steal")]
        public float FlatLifeSteal;
        public float LifeStealMult;

        [Header("Knockback")]
        public float FlatKnockback;
        public float KnockbackMult;

        [Header("Jump Power")]
        public float FlatJumpPower;
        public float JumpPowerMult;

        [Header("Juice")]
        public float FlatExtraJuice;
        public float ExtraJuiceMult;

        [Header("Hunger")]
        public float FlatHunger;
        public float HungerMult;

        [Header("Extra HP/Red Pill")]
        public float FlatExtraHP;
        public float ExtraHPMult;

        [Header("Dracula Hp Gain")]
        public float FlatHPGain;
        public float HPGainMult;

        [Header("HP Regen")]
        public float FlatHPRegenPerFrame;
        public float HPRegenPerFrameMult;


        [Header("Wings Of Glory")]
        public float FlatExtraFallDmg;
        public float ExtraFallDmgMult;

        [Header("Jump Amount")]
        public float FlatExtraJumps;
        public float ExtraJumpsMult;

        /// <summary>
        /// Multiplier only; the enforcer patch applies it only when the game's value is above 1.
        /// </summary>
        [Header("Enforcer")]
        public float EnforcerDamageMult;

        [Header("Defense")]
        public float FlatDefense;
        public float DefenseMult;

        [Header("Crit")]
        public float FlatCrit;
        public float CritMult;

        [Header("Attack Speed")]
        public float FlatAttackSpeed;
        public float AttackSpeedMult;

        /// <summary>
        /// Multiplier only, with no flat counterpart; the adrenaline patch adds nothing to the base
        /// value.
        /// </summary>
        [Header("Adrenaline")]
        public float AdrenalineStatMult;

        /// <summary>
        /// FlatSniperScopeMult is added to the scope result, and SniperScopeMultMult joins the
        /// summed multiplier.
        /// </summary>
        [Header("SniperScope")]
        public float FlatSniperScopeMult;
        public float SniperScopeMultMult;

        [Header("kNuts Hammer")]
        public float FlatExtraHammer;
        public float ExtraHammerMult;

        [Header("Powerup Increase")]
        public float PowerUpMult;
        public float FlatPowerUp;
    }
}
