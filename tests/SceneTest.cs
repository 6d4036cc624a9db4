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
