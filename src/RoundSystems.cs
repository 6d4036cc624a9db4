/*
 * Groups the round lifecycle systems into one feature, run in the order added: rounds, start, end
 * and end panel.
 */
using Entitas;

public class RoundSystems : Feature
{
    public RoundSystems(Pool pool) : base("RoundSystems")
    {
        Add(pool.CreateSystem<RoundsSystem>());
        Add(pool.CreateSystem<RoundStartSystem>());
        Add(pool.CreateSystem<RoundEndSystem>());
        Add(pool.CreateSystem<RoundEndPanelSystem>());               
    }
}
