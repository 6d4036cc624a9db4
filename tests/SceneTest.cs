using System;
using System.Collections.Generic;
using System.Linq;
using Entitas;
using Example;
using UnityEngine;
using Xunit;

// The engine stand-in, the pools and PlayerPrefs are static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tanq.Tests
{
    /// <summary>
    /// Starts each test from an empty engine with the example's assets, and drives it through the
    /// example's commands.
    /// </summary>
    public abstract class SceneTest : IDisposable
    {
        protected readonly List<string> Log = new List<string>();

        protected SceneTest()
        {
            Host.Reset();
            foreach (var pool in Pools.allPools) pool.Reset();
            Host.Log = Log.Add;
            Program.Setup();
        }

        protected void Run(params string[] lines)
        {
            foreach (var line in lines) Program.Run(line);
        }

        protected static Entity[] Tanks => Pools.core.GetGroup(CoreMatcher.Tank).GetEntities();

        protected static Entity Player => Tanks.First(t => !t.isAI);

        protected static Entity Ready => Pools.core.GetGroup(CoreMatcher.TurnReady).GetSingleEntity();

        /// <summary>
        /// A new match with the given bots, run until the player's turn is ready.
        /// </summary>
        protected void StartMatch(int bots = 1)
        {
            Run("pref WAR_AI_COUNT " + bots, "load Game", "seconds 5");
        }

        protected static Entity Bot => Tanks.First(t => t.isAI);

        protected static Entity[] With(IMatcher matcher) => Pools.core.GetGroup(matcher).GetEntities();

        protected static float Angle(Transform t) => Mathf.Atan2(t.right.y, t.right.x) * Mathf.Rad2Deg;

        /// <summary>
        /// Moves tanks onto the terrain at the given x and lets them settle.
        /// </summary>
        protected void Place(params (Entity tank, float x)[] spots)
        {
            foreach (var (tank, x) in spots) tank.ReplacePosition(new Vector3(x, 0, 0));
            Run("frames 40");
        }

        /// <summary>
        /// The bot dies as a hit would leave it, and the player's turn ends.
        /// </summary>
        protected void KillBotAndEndTurn()
        {
            Bot.health.isDead = true;
            Bot.IsDestruction(true);
            Ready.IsTurnEnd(true);
        }

        /// <summary>
        /// One finger from the screen's centre dragged by (dx, dy) pixels, held, then lifted.
        /// </summary>
        protected void Drag(float dx, float dy, int hold = 30)
        {
            Run("touch 960 540", "frames 1", FormattableString.Invariant($"move {960 + dx} {540 + dy}"), "frames " + hold, "release", "frames 1");
        }

        /// <summary>
        /// The player's drag that lands a shot (gravity 22) on the point after about a second.
        /// </summary>
        protected void ShootAt(Vector3 point)
        {
            var muzzle = Player.barrelView.gameObject.transform.position;
            var velocity = new Vector3(point.x - muzzle.x, point.y - muzzle.y + 11, 0);
            Drag(-velocity.x / 5 * 108, -velocity.y / 5 * 108);
        }

        protected string Screen(string name = null)
        {
            var start = Log.Count;
            Run(name == null ? "show" : "show " + name);
            return string.Join("\n", Log.Skip(start));
        }

        public void Dispose()
        {
            Host.Reset();
            foreach (var pool in Pools.allPools) pool.Reset();
        }
    }
}
