using System;
using System.Linq;
using HarmonyLib;
using UnityEngine;
using Xunit;

namespace RingsGaloreApi.Tests
{
    /// <summary>
    /// Does the loader's part once per test process: puts Main on a GameObject, whose Start
    /// applies the patches.
    /// </summary>
    public class Loader
    {
        public Loader()
        {
            new GameObject("BepInEx_Manager").AddComponent<Main>();
        }
    }

    /// <summary>
    /// The jobs of the plug-in, through Main as the start joins it. Every test makes the game's
    /// ring cells anew, which then become the slots, and registers rings of names of its own.
    /// </summary>
    public class MainTests : IClassFixture<Loader>
    {
        // The powerup ids that the game's stand-in counts for the stats tested here.
        private const int Adrenaline = 0, Enforcer = 4, ExtraJumps = 5, HpPerKill = 8, HpMultiplier = 9, Lightning = 15, Shield = 19, Stamina = 23, Strength = 24;
        private readonly PowerupInventory player = new GameObject("Player").AddComponent<PowerupInventory>();

        private static int[] Powerups(int id, int count)
        {
            var powerups = new int[25];
            powerups[id] = count;
            return powerups;
        }

        private static InventoryItem Item(bool registered)
        {
            var item = ScriptableObject.CreateInstance<InventoryItem>();
            // A fresh Guid keeps names unique across tests, since the shared registry is keyed by
            // name and refuses a repeat (see the end of BothRingsAddFlatPartsThenScale).
            item.name = "Ring " + Guid.NewGuid();
            item.tag = "ModRing";
            if (registered)
            {
                Main.AddItemToRingSlot(item);
            }
            return item;
        }

        private static InventoryCell Cell(string name)
        {
            // AddComponent runs Start, so the slot postfix at once makes a new Left Ring or Right
            // Ring cell the current slot, replacing the earlier one.
            var cell = new GameObject(name).AddComponent<InventoryCell>();
            cell.tags = new[] { "Ring" };
            return cell;
        }

        private static AccessoryComponent Effects(Action<AccessoryComponent> set)
        {
            var effects = ScriptableObject.CreateInstance<AccessoryComponent>();
            set(effects);
            return effects;
        }

        // Makes the two ring cells as the game's scene does and clicks a new ring with the given
        // effects into each cell that has some.
        private static void Equip(AccessoryComponent left, AccessoryComponent right)
        {
            // Both cells are made even when their effects are null, so an empty side still
            // replaces an earlier test's slot.
            foreach (var (cellName, effects) in new[] { ("Left Ring", left), ("Right Ring", right) })
            {
                var cell = Cell(cellName);
                if (effects != null)
                {
                    var ring = Item(true);
                    Main.AddItemEffects(ring.name, effects);
                    Assert.True(cell.PlaceItem(ring));
                }
            }
        }

        [Fact]
        public void StartAppliesEveryPatchClassOnce()
        {
            var patchClasses = typeof(Main).Assembly.GetTypes().Where(t => t.IsDefined(typeof(HarmonyPatch), false)).Select(t => t.Name);
            // Only patches owned by Main.GUID count; a class applied twice or never fails the
            // comparison.
            var applied = Harmony.GetAllPatchedMethods().Select(Harmony.GetPatchInfo).SelectMany(p => p.Prefixes.Concat(p.Postfixes))
                .Where(p => p.owner == Main.GUID).Select(p => p.PatchMethod.DeclaringType.Name);
            Assert.Equal(patchClasses.OrderBy(n => n), applied.OrderBy(n => n));
        }

        [Fact]
        public void RingCellsTakeRegisteredItemsOnly()
        {
            var ring = Item(true);
            var sameName = Item(false);
            sameName.name = ring.name;
            Assert.True(Cell("Left Ring").PlaceItem(ring));
            // An unregistered item sharing a registered name is also taken. The Helmet cell, with
            // the same tags, refuses the ring.
            Assert.True(Cell("Right Ring").PlaceItem(sameName));
            Assert.False(Cell("Helmet").PlaceItem(ring));
            Assert.False(Cell("Left Ring").PlaceItem(Item(false)));
            // The game's own rule still stands for what the cell lists.
            var gameRing = Item(false);
            gameRing.tag = "Ring";
            Assert.True(Cell("Right Ring").PlaceItem(gameRing));
        }

        [Fact]
        public void BothRingsAddFlatPartsThenScale()
        {
            Equip(Effects(e => { e.FlatStrength = 1f; e.StrengthMult = 0.5f; }), Effects(e => { e.FlatStrength = 2f; e.StrengthMult = 0.5f; }));
            // The game gives 1 + 1 = 2, the flats make it 5, and the multiplier sum is 1 + 0.5 +
            // 0.5 = 2, so the result is 10.
            Assert.Equal((2f + 1f + 2f) * 2f, player.GetStrengthMultiplier(Powerups(Strength, 1)));

            var name = Item(true).name;
            Main.AddItemEffects(name, Effects(e => { }));
            Assert.Throws<ArgumentException>(() => Main.AddItemEffects(name, Effects(e => { })));
        }

        [Fact]
        public void StaminaAndHammerBonusesApply()
        {
            Equip(Effects(e => { e.FlatStamina = 1f; e.StaminaMult = 1f; e.FlatExtraHammer = 2f; e.ExtraHammerMult = 0.5f; }), null);
            // Stamina is (1 + 1) × 2 = 4; lightning is (1 + 2) × 1.5 = 4.5.
            Assert.Equal((1f + 1f) * 2f, player.GetStaminaMultiplier(Powerups(Stamina, 0)));
            Assert.Equal((1f + 2f) * 1.5f, player.GetLightningMultiplier(Powerups(Lightning, 0)));
        }

        [Fact]
        public void IntStatsAreFlooredAndJumpsRoundedUp()
        {
            Equip(Effects(e => { e.FlatExtraHP = 0.9f; e.HPGainMult = 0.5f; e.ShieldMult = -0.1f; e.ExtraJumpsMult = 0.25f; }), null);
            // Expected values: 1.9 floors to 1, 3 × 1.5 = 4.5 floors to 4, 1 × 0.9 floors to 0,
            // and 1 × 1.25 rounds up to 2.
            Assert.Equal(1, player.GetHpMultiplier(Powerups(HpMultiplier, 0)));
            Assert.Equal(4, player.GetHpIncreasePerKill(Powerups(HpPerKill, 3)));
            Assert.Equal(0, player.GetShield(Powerups(Shield, 1)));
            Assert.Equal(2, player.GetExtraJumps(Powerups(ExtraJumps, 1)));
        }

        [Fact]
        public void EnforcerScalesOnlyAboveOneAndAdrenalineOnlyScales()
        {
            Equip(Effects(e => { e.EnforcerDamageMult = 0.5f; e.AdrenalineStatMult = 0.5f; }), null);
            // With no Enforcer powerup the game's 1 stays; with one, 2 × 1.5 = 3. Adrenaline gives
            // 2 × 1.5 = 3.
            Assert.Equal(1f, player.GetEnforcerMultiplier(Powerups(Enforcer, 0)));
            Assert.Equal(3f, player.GetEnforcerMultiplier(Powerups(Enforcer, 1)));
            Assert.Equal(3f, player.GetAdrenalineBoost(Powerups(Adrenaline, 1)));
        }

        [Fact]
        public void EmptyRingCellAddsNothing()
        {
            Equip(null, null);
            Assert.Equal(2f, player.GetStrengthMultiplier(Powerups(Strength, 1)));
            Equip(null, Effects(e => e.FlatStrength = 1f));
            Assert.Equal(3f, player.GetStrengthMultiplier(Powerups(Strength, 1)));
            // The game's own ring, which has no registered effects, adds nothing either.
            var gameRing = Item(false);
            gameRing.tag = "Ring";
            // This cell replaces Slot1 with a game ring that has no effects, so only the right
            // ring's flat 1 counts.
            Assert.True(Cell("Left Ring").PlaceItem(gameRing));
            Assert.Equal(3f, player.GetStrengthMultiplier(Powerups(Strength, 1)));
            Assert.Equal(2f, player.GetAdrenalineBoost(Powerups(Adrenaline, 1)));
        }

        [Fact]
        public void SingleSlotCountsOnlyTheLeftRing()
        {
            // Set before Equip, because the slot postfix reads it when the Right Ring cell starts;
            // finally restores it for later tests.
            Main.SingleSlot = true;
            try
            {
                Equip(Effects(e => e.FlatStrength = 1f), Effects(e => e.FlatStrength = 2f));
                Assert.Equal(2f + 1f, player.GetStrengthMultiplier(Powerups(Strength, 1)));
            }
            finally
            {
                Main.SingleSlot = false;
            }
            // A cell of another name does not become a slot.
            Cell("Helmet").PlaceItem(Item(false));
            // Slot2 stays null, since no new Right Ring cell is made, so the sum stays 3.
            Assert.Equal(2f + 1f, player.GetStrengthMultiplier(Powerups(Strength, 1)));
        }

        [Fact]
        public void AssetBundlesLoadFromEmbeddedResources()
        {
            Assert.NotNull(Main.GetAssetBundleFromResources("placeholder.bundle"));
            // A name with no embedded resource throws instead of returning null.
            Assert.Throws<InvalidOperationException>(() => Main.GetAssetBundleFromResources("missing.bundle"));
        }
    }
}
