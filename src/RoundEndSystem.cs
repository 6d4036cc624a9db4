/*
 * Each batch of RoundEnd additions, whatever its size, creates one request to show the ROUND_END
 * panel, which ShowPanelSystem handles.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

public class RoundEndSystem : IReactiveSystem {

    public RoundEndSystem() { }

    public void Execute(List<Entity> entities) {
        Pools.ui.CreateEntity().AddUIShowPanel(PanelType.ROUND_END);
    }

    public TriggerOnEvent trigger { get { return CoreMatcher.RoundEnd.OnEntityAdded(); } }
}
