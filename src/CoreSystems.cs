/*
 * Builds the main gameplay feature by registering the core systems with the pool. An Entitas
 * Feature runs its systems in the order they are added, so this sequence decides which system sees
 * each frame's changes first; for example, turn handling runs before aiming and shooting.
 */
using Entitas;
using Tanq.Systems.Shooting;

public class CoreSystems : Feature
{
    public CoreSystems(Pool pool) : base("CoreSystems")
    {
        
        // CreateSystem builds each system and hands the pool to those implementing ISetPool. This
        // is how fields such as AIAimSystem's groups get filled before the first Execute.
        Add(pool.CreateSystem<TerrainRegenSystem>());        
        Add(pool.CreateSystem<TankSpawnerSystem>());        
        Add(pool.CreateSystem<AddViewSystem>());        
        Add(pool.CreateSystem<RemoveViewSystem>());        
        Add(pool.CreateSystem<SetPositionSystem>());        
        Add(pool.CreateSystem<SetScaleSystem>());        
        Add(pool.CreateSystem<AddBarrelSystem>());        
        Add(pool.CreateSystem<BarrelSystem>());        
        Add(pool.CreateSystem<TurnsSystem>());        
        Add(pool.CreateSystem<TurnStartSystem>());        
        Add(pool.CreateSystem<TurnReadySystem>());        
        Add(pool.CreateSystem<TurnTimeSystem>());        
        Add(pool.CreateSystem<TurnWaitStartSystem>());        
        Add(pool.CreateSystem<AimSystem>());        
        Add(pool.CreateSystem<ShootSystem>());        
        Add(pool.CreateSystem<TrajectorySystem>());        
        Add(pool.CreateSystem<ProjectileSystem>());        
        Add(pool.CreateSystem<GravityProjectileSystem>());        
        Add(pool.CreateSystem<ExplosionSystem>());        
        Add(pool.CreateSystem<TankDestructionSystem>());        
        Add(pool.CreateSystem<TankRepositionSystem>());        
        Add(pool.CreateSystem<TankNamesSystem>());        
        Add(pool.CreateSystem<AIAimSystem>());        
        Add(pool.CreateSystem<CooldownSystem>());        
        Add(pool.CreateSystem<RemoveEntitiesSystem>());       
        Add(pool.CreateSystem<WeaponSystem>());       
        Add(pool.CreateSystem<WeaponsEventsSystem>());  
        Add(pool.CreateSystem<UseWeaponSystem>());  
        Add(pool.CreateSystem<DrillingSystem>());  
        Add(pool.CreateSystem<CooldownExplosionSystem>());  
        Add(pool.CreateSystem<CloudsSystem>());  
        Add(pool.CreateSystem<MoneySystem>());  
    }
}
