using System.Linq;
using Xunit;

namespace Tanq.Tests
{
    public class MatchTests : SceneTest
    {
        [Fact]
        public void MatchStartsWithStoredBotsAndPlayerOpens()
        {
            StartMatch(3);

            Assert.Equal(4, Tanks.Length);
            Assert.Equal(3, Tanks.Count(t => t.isAI));
            Assert.Same(Player, Ready);
            Assert.True(Player.aim.canAim);
            Assert.Contains("text=\"Player's turn\"", Screen("GUI"));
        }
    }
}
