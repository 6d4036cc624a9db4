/*
 * Restores the destructible terrain at the start of each round. Initialize records an alpha
 * snapshot of the object tagged "Terrain", and every RoundStart rewrites each pixel whose current
 * alpha differs from that snapshot. Any exception during healing is logged instead of thrown.
 */
using Destructible2D;
using Entitas;
using System;
using System.Collections.Generic;
using UnityEngine;

public class TerrainRegenSystem : IReactiveSystem, IInitializeSystem {

	private D2dDestructible destructible;
	private D2dSnapshot snapshot;

	public TriggerOnEvent trigger {
		get {
			return Matcher.AnyOf(CoreMatcher.RoundStart).OnEntityAdded();
		}
	}

	public void Initialize() {
		destructible = GameObject.FindWithTag("Terrain").GetComponent<D2dDestructible>();
		snapshot = destructible.GetSnapshot(null);
    }

    public void Execute(List<Entity> entities) {
        try {
            HealTerrain();
        } catch (Exception e) {
            Debug.Log(e.Message);
        }
    }

    private void HealTerrain() {
        destructible.BeginAlphaModifications();
        for (var y = snapshot.AlphaHeight - 1; y >= 0; y--) {
            for (var x = snapshot.AlphaWidth - 1; x >= 0; x--) {
                // Alpha is stored row by row, so (x, y) sits at x + y * width; for example, x 3, y
                // 2 on a 100-wide map is index 203.
                var i = x + y * snapshot.AlphaWidth;
                var destroyAlpha = destructible.AlphaData[i];
                var snapAlpha = snapshot.AlphaData[i];
                if (destroyAlpha != snapAlpha) {
                    // A step of 255 spans the whole byte range, so MoveTowards always lands
                    // exactly on the snapshot value.
                    snapAlpha = (byte) Mathf.MoveTowards(destroyAlpha, snapAlpha, 255);
                    destructible.WriteAlpha(x, y, snapAlpha);
                }
            }
        }
        destructible.EndAlphaModifications();
    }
}
