/*
 * Drives a started match through scripted touch, move, release and pan commands. It then checks
 * the aiming that follows: barrel angle, the power display, the trajectory dots, the fired
 * projectile's velocity, a blocked nuke and camera panning.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tanq.Tests
{
    public class AimTests : SceneTest
    {
        /// <summary>
        /// Single throws unless exactly one Weapon entity exists, so each read also asserts that
        /// exactly one shot is in flight.
        /// </summary>
        static Entitas.Entity Shot => With(CoreMatcher.Weapon).Single();

        [Fact]
        public void DragTurnsBarrelShowsPowerAndTrajectoryThenFires()
        {
            StartMatch();
            var barrel = Player.barrelView.gameObject.transform;
            Run("touch 960 540", "frames 1", "move 900 540", "frames 10");
            // The last argument of Assert.Equal is a precision in decimal places, so both values
            // are rounded to one place before they are compared. A 60-pixel drag left from 960
            // still expects 45 degrees and power 0.
            Assert.Equal(45, Angle(barrel), 1);
            Assert.True(Pools.ui.shotPowerDisplay.gameObject.activeSelf);
            Assert.Equal(0, Pools.ui.shotPowerDisplayEntity.shootPower.power);

            // Moving on to x 744 makes the drag 216 pixels long. That expects a level barrel and
            // power 10, and the first two of the five dots 1 unit apart in x.
            Run("move 744 540", "frames 40");
            Assert.Equal(0, Angle(barrel), 1);
            Assert.Equal(10, Pools.ui.shotPowerDisplayEntity.shootPower.power, 1);
            var dots = Pools.core.trajectory.lineRenderer;
            Assert.Equal(5, dots.positionCount);
            Assert.Equal(1, dots.GetPosition(1).x - dots.GetPosition(0).x, 1);

            Run("release", "frames 1");
            Assert.Equal(10, Shot.weapon.Velocity.x, 1);
            Assert.False(Pools.core.trajectory.gameObject.activeSelf);
            Assert.False(Pools.ui.shotPowerDisplay.gameObject.activeSelf);
        }

        [Theory]
        [InlineData(-16, 1)]
        [InlineData(-1500, 60)]
        public void ShotPowerIsClampedFromOneToSixty(float drag, float power)
        {
            StartMatch();
            Drag(drag, 0);
            Assert.Equal(power, Shot.weapon.Velocity.magnitude, 1);
        }

        [Fact]
        public void BlockedMuzzleExplodesInPlaceAndEndsTheTurn()
        {
            StartMatch();
            Run("click Primary", "click NUKE");
            Drag(0, 400);

            var blast = With(CoreMatcher.Explosion).Single();
            Assert.Equal(("Explosions/ExplosionNuke", 5f, true), (blast.resource.name, blast.explosion.radius, blast.explosion.isBig));
            Assert.Contains("[sound] big_explosion", Log);
            Assert.Empty(With(CoreMatcher.Weapon));
            Run("seconds 1");
            Assert.Null(Ready);
            Assert.Equal(0, Pools.ui.turnTime.timeText.color.a, 3);
        }

        [Fact]
        public void TwoFingerPanCancelsAimingAndStaysInBounds()
        {
            StartMatch();
            Place((Player, 6));
            Run("touch 960 540", "frames 1", "move 700 540", "frames 5");
            Assert.True(Player.aim.aiming);

            Run("pan 300 60");
            Assert.False(Player.aim.aiming);
            var target = GameObject.Find("PC2DPanTarget").transform;
            Assert.Equal(1, target.position.x, 2);
            Assert.Equal(-1.75, target.position.y, 2);
            Assert.Equal(1, Camera.main.transform.position.x, 2);

            // This far larger pan still leaves the target at x 1, so only its y changes, to -2.75.
            Run("pan -6000 60");
            Assert.Equal(1, target.position.x, 2);
            Assert.Equal(-2.75, target.position.y, 2);
        }
    }
}
