/*
 * Hands the turn to a bot, places it at 0 between the player and the other bot, and checks which
 * side it fires at and that it fires only once.
 */
using System.Linq;
using Xunit;

namespace Tanq.Tests
{
    public class BotTests : SceneTest
    {
        [Theory]
        [InlineData(12, -4, 1, false)]
        [InlineData(4, -12, 0.5, false)]
        [InlineData(4, -12, 1, true)]
        public void BotAimsAtTheNearestOrAWeakerEnemyAndFiresOnce(float playerX, float otherX, float otherHealth, bool atPlayer)
        {
            StartMatch(2);
            Ready.IsTurnEnd(true);
            Run("frames 1");
            var shooter = Tanks.Single(t => t.isTurnStart);
            var other = Tanks.Single(t => t.isAI && t != shooter);
            other.health.current = otherHealth;
            Place((shooter, 0), (Player, playerX), (other, otherX));
            var barrel = shooter.barrelView.gameObject.transform;

            Run("seconds 3.9", "frames 5");
            Assert.NotEqual(45, Angle(barrel), 0);
            Assert.Empty(With(CoreMatcher.Weapon));

            for (var i = 0; i < 180 && With(CoreMatcher.Weapon).Length == 0; i++) Run("frames 1");
            Assert.Equal(atPlayer, With(CoreMatcher.Weapon).Single().weapon.Velocity.x > 0);
            Run("seconds 3");
            Assert.False(shooter.aim.canAim);
            Assert.Single(Log, l => l == "[sound] shoot");
            Assert.DoesNotContain(Log, l => l.StartsWith("Exception"));
        }
    }
}
