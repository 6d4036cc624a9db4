/*
 * Fires each weapon at placed tanks and follows the shot to its end. The tests check which
 * explosion appears, where, and when it is removed, and a hit tank dying and returning next round.
 * They also cover the drill digging down through the terrain, the grenade resting before it blows
 * up, the nuke's reach and a shot leaving the bounds. Several tests expect the end of a shot to
 * end the turn as well, leaving Ready null.
 */
using System.Linq;
using Destructible2D;
using UnityEngine;
using Xunit;

namespace Tanq.Tests
{
    public class WeaponTests : SceneTest
    {
        [Fact]
        public void BulletExplodesOnContactAndTheExplosionIsCleanedUp()
        {
            StartMatch();
            Place((Player, -6), (Bot, 2));
            ShootAt(Bot.view.gameObject.transform.position);
            Run("seconds 1.3");

            var blast = With(CoreMatcher.Explosion).Single();
            Assert.Equal("Explosions/ExplosionAlt", blast.resource.name);
            // Precision 0 rounds x to a whole unit, so the blast only has to land near the bot at
            // 2.
            Assert.Equal(2, blast.view.gameObject.transform.position.x, 0);
            Assert.Contains("[sound] explosion", Log);
            var view = blast.view.gameObject;
            Run("frames 60");
            Assert.Empty(With(CoreMatcher.Explosion));
            // Unity's overloaded == reports a destroyed GameObject as null, so this checks that
            // the explosion's view was destroyed and not just detached.
            Assert.True(view == null);
        }

        [Fact]
        public void HitTankDiesHidesAndComesBackNextRound()
        {
            StartMatch();
            var bot = Bot;
            Place((Player, -6), (bot, 2));
            ShootAt(bot.view.gameObject.transform.position);
            Run("seconds 1.5");
            Assert.Equal(0, bot.health.current);
            Assert.True(bot.health.isDead && bot.isDestruction);
            Assert.False(bot.view.gameObject.activeSelf);

            // After the round ends, Next and two frames are expected to restore health 1 and show
            // the tank again.
            Run("seconds 2", "click Next", "frames 2");
            Assert.Equal(1, bot.health.current);
            Assert.False(bot.health.isDead);
            Assert.True(bot.view.gameObject.activeSelf);
        }

        [Fact]
        public void DrillTurnsDownAtTheTerrainCarvesItAndLeavesThroughTheBottom()
        {
            StartMatch();
            Place((Player, -6), (Bot, 10));
            var terrain = GameObject.Find("Terrain").GetComponent<D2dDestructible>();
            var solid = terrain.AlphaData.Count(a => a > 0);
            Run("click Primary", "click DRILL");
            ShootAt(new Vector3(-2, -1, 0));
            Run("seconds 1.2");

            var drill = With(CoreMatcher.Weapon).Single();
            Assert.True(drill.isDriller);
            // Once it reaches the terrain, the drill is expected to move straight down at speed 4
            // with a trigger collider. Twenty frames later, fewer terrain pixels are solid.
            Assert.Equal(Vector3.down * 4, drill.projectile.velocity);
            Assert.True(drill.view.gameObject.GetComponent<BoxCollider2D>().isTrigger);
            Run("frames 20");
            Assert.True(terrain.AlphaData.Count(a => a > 0) < solid);

            Run("seconds 2");
            Assert.Empty(With(CoreMatcher.Weapon));
            Assert.Null(Ready);
        }

        [Fact]
        public void GrenadeRestsThenExplodesWhenItsCooldownEnds()
        {
            StartMatch();
            Place((Player, -6), (Bot, 10));
            Run("click Primary", "click GRANADE");
            Drag(-100, -100);
            Run("seconds 2");

            var grenade = With(CoreMatcher.Weapon).Single().view.gameObject.transform;
            // Two seconds after the throw the grenade still exists, with y expected between -1 and
            // -0.7.
            Assert.InRange(grenade.position.y, -1f, -0.7f);
            Run("seconds 1.5");
            Assert.Empty(With(CoreMatcher.Weapon));
            Assert.Equal("Explosion", With(CoreMatcher.Explosion).Single().resource.name);
            Assert.Null(Ready);
        }

        [Theory]
        [InlineData("BULLET", false)]
        [InlineData("NUKE", true)]
        public void OnlyTheNukeReachesATankThreeUnitsAway(string weapon, bool dead)
        {
            StartMatch();
            Place((Player, -8), (Bot, 2));
            Run("click Primary", "click " + weapon);
            // Aiming at x -1 puts the impact three units from the bot at 2. Only the nuke's blast
            // is expected to kill it and play big_explosion.
            ShootAt(new Vector3(-1, -1, 0));
            Run("seconds 1.5");

            Assert.Equal(dead, Bot.health.isDead);
            Assert.Equal(dead, Log.Contains("[sound] big_explosion"));
        }

        [Fact]
        public void ShotLeavingTheBoundsIsRemovedAndEndsTheTurn()
        {
            StartMatch();
            Place((Player, 6), (Bot, -10));
            // A long drag from the tank at 6 is expected to send the shot out of bounds within a
            // second.
            Drag(-1000, -300);
            Run("seconds 1");

            Assert.Empty(With(CoreMatcher.Weapon));
            Assert.Null(Ready);
        }
    }
}
