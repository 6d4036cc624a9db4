/*
 * Helpers that load one sprite out of a multi-sprite resource and find the tank entity not flagged
 * as AI.
 */
using System.Linq;
using UnityEngine;

namespace Tanq.Utils
{
    public static class Utils
    {
        public static Sprite LoadUITexture(string basePath, string name, int index = 0)
        {
            var sprites = Resources.LoadAll<Sprite>(basePath + name);
            // An index past the loaded sprites throws.
            return sprites[index];
        }

        private static Entitas.Entity _player;

        public static Entitas.Entity GetPlayer()
        {
            // Returns the first non-AI tank, or null when there is none.
            return Pools.core.GetGroup(CoreMatcher.Tank)
                .GetEntities()
                .FirstOrDefault(p => !p.isAI);
        }
    }
}
