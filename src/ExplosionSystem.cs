/*
 * Plays an explosion sound for each entity that gains an Explosion component, using the big
 * variant when its isBig flag is set. The sound controller is looked up once in Initialize, so
 * Initialize must run before any Execute.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

public class ExplosionSystem : IReactiveSystem, ISetPool, IInitializeSystem {
    
    private Group _tanks;

    private GameSfxController sfxController;

    public ExplosionSystem() { }

    public void SetPool(Entitas.Pool pool) {
        _tanks = pool.GetGroup(Matcher.AllOf(CoreMatcher.Tank));
    }
    
    public TriggerOnEvent trigger { get {return CoreMatcher.Explosion.OnEntityAdded();} }

    public void Execute(List<Entity> entities) {
        foreach (var e in entities) {
            if (e.explosion.isBig) {
                sfxController.PlayBigExplosion();
            }
            else {
                sfxController.PlayExplosion();
            }
            
        }
    }

    public void Initialize() {
        sfxController = GameObject.FindWithTag("SfxPlayer").GetComponent<GameSfxController>();
    }
}
