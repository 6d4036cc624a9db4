/*
 * Checks match setup and turn flow from the stored preferences read at load. It covers tank and
 * bot counts, the player's body, barrel and colour, bot colours and names, clouds, the turn
 * indicator and countdown, the hand-off past dead tanks, cooldown removal, the language and the
 * order of sounds. Settings are written with pref commands before StartMatch or load Game, and
 * results are read from pool entities and named scene objects.
 */
using System.Linq;
using System.Threading.Tasks;
using Example;
using UnityEngine;
using Xunit;

namespace Tanq.Tests
{
    public class MatchTests : SceneTest
    {
        [Fact]
        public void MatchStartsWithStoredBotsAndPlayerOpens()
        {
            StartMatch(3);

            // Three bots plus the player give four tanks, and the player is the first tank ready.
            Assert.Equal(4, Tanks.Length);
            Assert.Equal(3, Tanks.Count(t => t.isAI));
            Assert.Same(Player, Ready);
            Assert.True(Player.aim.canAim);
            Assert.Contains("text=\"Player's turn\"", Screen("GUI"));
        }

        [Fact]
        public void StoredSettingsBuildThePlayersTankAndZeroBotsGiveOne()
        {
            Run("pref TANK_BODY tank_3", "pref TANK_BARREL tanks_barrel_2", "pref TANK_COLOR BLUE");
            StartMatch(0);

            // Zero bots still expects two tanks, so the match gets one bot anyway.
            Assert.Equal(2, Tanks.Length);
            Assert.Equal("Tanks/Tank3", Player.resource.name);
            Assert.Equal("Barrels/Tank1/blue", Player.barrel.resource);
            Assert.Equal("blue(Clone)", Player.barrelView.gameObject.name);
            var label = Player.view.gameObject.GetComponentInChildren<TextMesh>();
            Assert.Equal(("Player", Color.blue), (label.text, label.color));
            var spawns = GameObject.FindGameObjectsWithTag("Spawn").Select(s => s.transform.position.x).ToList();
            // Every tank must stand at the x of some Spawn-tagged object.
            Assert.All(Tanks, t => Assert.Contains(t.view.gameObject.transform.position.x, spawns));
            Assert.Equal(10, Pools.core.GetGroup(CoreMatcher.Cloud).count);
            Assert.Equal(12, GameObject.Find("Water").transform.childCount);
        }

        [Fact]
        public void BotsTakeUnusedColoursAndNames()
        {
            Run("pref TANK_COLOR RED");
            StartMatch(6);

            // Seven tanks need seven distinct colours, and the player keeps the stored red.
            Assert.Equal(7, Tanks.Select(t => t.tank.color).Distinct().Count());
            Assert.Equal("red", Player.tank.color);
            var bots = Tanks.Where(t => t.isAI).Select(t => t.name.value).ToList();
            Assert.Equal(6, bots.Distinct().Count());
            Assert.All(bots, n => Assert.StartsWith("BOT ", n));
        }

        [Fact]
        public void CloudsDriftAndComeBackFromTheLeft()
        {
            StartMatch();
            var cloud = Pools.core.GetGroup(CoreMatcher.Cloud).GetEntities()[0].view.gameObject.transform;
            cloud.position = new Vector3(Camera.main.transform.position.x, 2, 0);
            Run("frames 10");
            Assert.True(cloud.position.x > Camera.main.transform.position.x);

            // A cloud placed thirty units right of the camera is expected to be moved back, within
            // two frames, to an x below -6.
            cloud.position = new Vector3(Camera.main.transform.position.x + 30, 2, 0);
            Run("frames 2");
            Assert.True(cloud.position.x < -6);
        }

        [Fact]
        public void TurnShowsNameIndicatorAndCountdownThenTimesOut()
        {
            Run("pref WAR_AI_COUNT 1", "load Game", "seconds 2");
            // At 2 s the player's turn has started, with the indicator 1.5 units above the tank
            // and the camera on the tank's x.
            Assert.True(Player.isTurnStart);
            var indicator = Pools.ui.turnIndicator.gameObject;
            Assert.True(indicator.activeSelf);
            Assert.Equal(Player.position.position + Vector3.up * 1.5f, indicator.transform.position);
            Assert.Equal(Player.view.gameObject.transform.position.x, Camera.main.transform.position.x);

            Run("seconds 3.7");
            Assert.Same(Player, Ready);
            Assert.False(indicator.activeSelf);
            // After 5.7 s in total the countdown reads 14. Fourteen more seconds end the turn,
            // with no inventory open and the bot's turn started.
            Assert.Equal("14", Pools.ui.turnTime.timeText.text);

            Run("seconds 14");
            Assert.Null(Ready);
            Assert.False(Player.aim.canAim);
            Assert.True(Bot.isTurnStart);
            Assert.Null(GameObject.Find("Inventory(Clone) 0"));
        }

        [Fact]
        public void NextTurnSkipsDeadTanks()
        {
            StartMatch(2);
            var dead = Bot;
            dead.health.isDead = true;
            dead.IsDestruction(true);

            Ready.IsTurnEnd(true);
            Run("frames 1");

            var next = Tanks.Single(t => t.isTurnStart);
            Assert.True(next.isAI);
            Assert.NotSame(dead, next);

            foreach (var tank in Tanks) tank.health.isDead = tank.isDestruction = true;
            next.IsTurnEnd(true);
            // Running the frame on a worker task and waiting at most 5000 ms turns an endless loop
            // into a failed assertion instead of a hung test run.
            Assert.True(Task.Run(() => Run("frames 1")).Wait(5000), "the turn end froze");
            // With every tank dead the round ends without a winner, leaving no id and no wins.
            Assert.Null(Pools.core.roundEntity.roundEnd.id);
            Assert.All(Tanks, t => Assert.Equal(0, t.win.count));
        }

        [Fact]
        public void CooldownTicksThenOnlyExplosionsAndCollisionsAreRemoved()
        {
            StartMatch();
            var blast = Pools.core.CreateEntity().AddExplosion(1, false).AddCooldown(2);
            var other = Pools.core.CreateEntity().AddCooldown(2);
            Run("frames 2");
            // A cooldown of 2 reaches tick 0 after two frames. The third frame disables the
            // explosion entity, but only strips the Cooldown component from the plain one.
            Assert.Equal((0, 0), (blast.cooldown.tick, other.cooldown.tick));

            Run("frames 1");
            Assert.False(blast.isEnabled);
            Assert.True(other.isEnabled && !other.hasCooldown);
        }

        [Fact]
        public void TextsComeFromTheStoredLanguage()
        {
            Run("pref GAME_LANG es");
            StartMatch();

            Assert.Equal("Turno de Player", Pools.ui.currentTurn.gameObject.GetComponentInChildren<UnityEngine.UI.Text>().text);
        }

        [Fact]
        public void ShotAndRoundEndPlayTheirSounds()
        {
            StartMatch();
            Place((Player, -6), (Bot, 2));
            ShootAt(Bot.view.gameObject.transform.position);
            Run("seconds 3", "click Next");

            // Substring(8) drops the eight-character "[sound] " prefix, leaving names such as
            // "shoot" in the order they were logged.
            var sounds = Log.Where(l => l.StartsWith("[sound]")).Select(l => l.Substring(8)).ToArray();
            Assert.Equal(new[] { "turn", "shoot", "explosion", "end_turn", "tap", "panel_move" }, sounds);
        }
    }
}
