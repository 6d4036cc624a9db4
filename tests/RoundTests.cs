/*
 * Covers the weapon inventory and the round-end and game-end panels. It checks counts, selecting
 * and spending weapons, unlimited bullets, the round summary, and the next round restoring
 * terrain, tanks and barrel. It also checks the third win with its Restart, Exit and Map buttons,
 * and the shop. Small helpers find scene objects by name and read their text or sprite name.
 */
using System.Linq;
using Destructible2D;
using Tanq.Models;
using Tanq.Models.Weapons;
using Tanq.Utils;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Tanq.Tests
{
    public class RoundTests : SceneTest
    {
        static GameObject Find(string name) => GameObject.Find(name);

        /// <summary>
        /// Reads the first Text under the named weapon button, which is its count label.
        /// </summary>
        static Text Qty(string weapon) => Find(weapon).GetComponentInChildren<Text>();

        /// <summary>
        /// Gives null for an Image without a sprite instead of throwing.
        /// </summary>
        static string SpriteOf(GameObject go) => go.GetComponent<Image>().sprite?.name;

        static string Title => Find("RoundPanel_Title").GetComponent<Text>().text;

        [Fact]
        public void InventoryShowsCountsSelectsSpendsAndFallsBackToBullets()
        {
            Run("pref WAR_AI_COUNT 1", "load Game", "frames 1");
            Assert.False(Pools.ui.GetGroup(UiMatcher.InventoryUI).GetSingleEntity().inventoryUI.button.activeSelf);
            Run("seconds 5");
            Assert.Null(Find("Weapons"));
            Run("click Primary");
            // Bullets show "-" for an unlimited count, and the other weapons show their stored
            // numbers.
            Assert.Equal(new[] { "-", "3", "5", "2" }, new[] { "BULLET", "DRILL", "GRANADE", "NUKE" }.Select(w => Qty(w).text));

            Player.inventory.weapons[WeaponId.DRILL] = 0;
            // Choosing a weapon with 0 left expects the bullet to become active and the panel to
            // close.
            Run("click DRILL");
            Assert.Equal(WeaponId.BULLET, Player.inventory.activeWeapon);
            Assert.Null(Find("Weapons"));

            Player.inventory.weapons[WeaponId.GRANADE] = 1;
            Run("click Primary");
            // These objects are captured while the panel is open and read again after the shot,
            // once the inventory has been removed.
            var (bullet, granade, count) = (Find("BULLET"), Find("GRANADE"), Qty("GRANADE"));
            var icon = Find("Primary").transform.GetChild(0).gameObject;
            Run("click GRANADE");
            Assert.Equal(WeaponId.GRANADE, Player.inventory.activeWeapon);
            Assert.Equal("weapon_09_green_grenade", SpriteOf(icon));
            Assert.Equal("button_choose_weapon_background_1", SpriteOf(granade));

            Drag(-100, -100);
            Assert.Null(Find("Inventory(Clone) 0"));
            // Spending the last grenade expects its label to read "0" in red and the active weapon
            // to fall back to the bullet.
            Assert.Equal(("0", Color.red), (count.text, count.color));
            Assert.Equal(WeaponId.BULLET, Player.inventory.activeWeapon);
            Assert.Equal("weapon_01_basic", SpriteOf(icon));
            Assert.Equal("button_choose_weapon_background_1", SpriteOf(bullet));

            // Removing ShowInventory after the panel is already gone must not log an exception.
            Pools.ui.showInventoryEntity.RemoveShowInventory();
            Run("frames 1");
            Assert.DoesNotContain(Log, l => l.StartsWith("Exception"));
        }

        [Fact]
        public void BulletsStayUnlimited()
        {
            StartMatch();
            Run("click Primary");
            var count = Qty("BULLET");
            Run("click Primary");
            Drag(-100, -100);

            Assert.Equal(-1, Player.inventory.weapons[WeaponId.BULLET]);
            Assert.Equal("-", count.text);
        }

        [Fact]
        public void RoundEndShowsTheSummaryAndNextRoundRestoresTheMatch()
        {
            StartMatch();
            var terrain = Find("Terrain").GetComponent<D2dDestructible>();
            // Counts the pixels with alpha above zero, so the test can later check that the next
            // round restores what StampAll removed.
            var solid = terrain.AlphaData.Count(a => a > 0);
            D2dDestructible.StampAll(new Vector2(0, -1), Vector2.one, 0, null, 1, -1);
            var barrel = Player.barrelView.gameObject.transform;
            barrel.rotation = Quaternion.Euler(0, 0, 120);
            KillBotAndEndTurn();
            Run("seconds 2");

            Assert.Equal(1, Player.win.count);
            Assert.Equal("Round summary", Title);
            // Transform enumerates its children, so Cast picks out the summary row whose second
            // child's text is "Player".
            var view = Find("RoundPanel_Content").transform.Cast<Transform>().Single(v => v.GetChild(1).GetComponent<Text>().text == "Player");
            Assert.Equal("window_summary_star", SpriteOf(view.GetChild(3).GetChild(0).gameObject));
            Assert.NotNull(Find("Next"));
            Assert.Null(Find("PauseBtn"));

            Run("click Next", "seconds 1.5");
            Assert.Null(Find("RoundPanel"));
            Assert.NotNull(Find("PauseBtn"));
            Assert.False(Bot.health.isDead);
            Assert.Equal(solid, terrain.AlphaData.Count(a => a > 0));
            // The next round is expected to turn the barrel back from the 120 degrees set above to
            // 45, and to refill the stamped hole.
            Assert.Equal(45, Angle(barrel), 1);
            Run("seconds 4");
            Assert.Same(Player, Ready);
        }

        [Theory]
        [InlineData("Restart", "Game", 0)]
        [InlineData("Exit", "Menu", 0)]
        [InlineData("Map", "Menu", 1)]
        public void ThirdWinEndsTheGameAndItsButtonsLeaveTheMatch(string button, string scene, int backToMap)
        {
            StartMatch();
            // Starting from two wins, killing the bot gives the third win, which ends the game.
            Player.ReplaceWin(2);
            KillBotAndEndTurn();
            Run("seconds 2");

            Assert.Equal("Player wins the game!", Title);
            Assert.Contains("[sound] winner", Log);
            Assert.NotNull(Find("Winner(Clone)"));
            Assert.Null(Find("Next"));

            Run("click " + button, "frames 1");
            Assert.Equal(scene, SceneManager.GetActiveScene().name);
            // GAME_BACK_TO_MAP is expected to be 1 only after the Map button.
            Assert.Equal(backToMap, PlayerPrefs.GetInt(Constants.GAME_BACK_TO_MAP));
            Run("seconds 5");
            // Five seconds later, only the Game scene holds a fresh match, with two tanks, no wins
            // and the player ready.
            Assert.Equal(scene == "Game", Tanks.Length == 2 && Player.win.count == 0 && Ready == Player);
        }

        [Fact]
        public void ShopRequestShowsTheShopAndMoneyFillsTheInventory()
        {
            StartMatch();
            Assert.Null(Find("ShopPanel"));
            Run("click ShopBtn", "frames 40");
            var rows = Find("ShopView").GetComponentsInChildren<ShopItemController>();
            Assert.Equal(new[] { "Drill 20", "Nuke 50" }, rows.Select(r => r.Name.text + " " + r.Price.text));

            Player.AddMoney(25);
            Run("frames 1");
            // Adding 25 must show 75 after one frame.
            Assert.Equal(75, Player.inventory.money);
        }
    }
}
