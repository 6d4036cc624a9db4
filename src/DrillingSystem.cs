/*
 * Every frame, stamps a hole into all destructible terrain at each driller entity's position,
 * using a stamp texture loaded once at initialization.
 */
using Destructible2D;
using Entitas;
using UnityEngine;

public class DrillingSystem : IExecuteSystem, ISetPool, IInitializeSystem
{
    private Group _drillers;
    private UnityEngine.Texture2D StampTex;
    private Vector2 Size = Vector2.one;
    private float Hardness = 1.0f;
    private LayerMask Layers = -1;
    private string DrillStampName = "Weapons/Circle 3 (Stamp)";
    
    public void Execute()
    {
        foreach (var driller in _drillers.GetEntities())
        {
            // Size / 2 gives half a unit on each axis. Rotation is 0, and the literal -1 mask sets
            // every bit.
            D2dDestructible.StampAll(driller.view.gameObject.transform.position, Size / 2.0f, 0.0f, StampTex, Hardness, -1);
        }
    }

    public void SetPool(Pool pool)
    {
        _drillers = pool.GetGroup(CoreMatcher.Driller);
    }

    public void Initialize()
    {
        // Initialize must run before Execute, since StampTex stays null until this load.
        StampTex = (Texture2D)Resources.Load(DrillStampName);
    }
}
