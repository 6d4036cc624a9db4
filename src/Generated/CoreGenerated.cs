// Stands for the Entitas code generator's output for the Core pool (written by hand in its shape, not Entitas' code).

using Entitas;
using System.Collections.Generic;
using Tanq.Models.Weapons;
using UnityEngine;
using Ids = CoreComponentIds;

/// <summary>
/// Passes the pool name "Core" to PoolAttribute. Marking a component class [Core] places it in this
/// pool, as the component files do.
/// </summary>
public class CoreAttribute : PoolAttribute { public CoreAttribute() : base("Core") { } }
/// <summary>
/// Gives every Core component a fixed slot number, in alphabetical order starting at 0. The Ids
/// alias used by every accessor and matcher below refers to this class, so each component is
/// stored, matched and read through the same slot.
/// </summary>
public static class CoreComponentIds
{
    public const int AI = 0;
    public const int Aim = 1;
    public const int Animator = 2;
    public const int Barrel = 3;
    public const int BarrelView = 4;
    public const int Cloud = 5;
    public const int Collision = 6;
    public const int Cooldown = 7;
    public const int CooldownExplosion = 8;
    public const int Destruction = 9;
    public const int Driller = 10;
    public const int Explosion = 11;
    public const int FirstTurn = 12;
    public const int GravityProjectile = 13;
    public const int Health = 14;
    public const int Hit = 15;
    public const int Inventory = 16;
    public const int Money = 17;
    public const int Name = 18;
    public const int Player = 19;
    public const int Position = 20;
    public const int Projectile = 21;
    public const int Resource = 22;
    public const int Round = 23;
    public const int RoundEnd = 24;
    public const int RoundStart = 25;
    public const int Scale = 26;
    public const int Shoot = 27;
    public const int Tank = 28;
    public const int TankColor = 29;
    public const int Trajectory = 30;
    public const int Turn = 31;
    public const int TurnEnd = 32;
    public const int TurnReady = 33;
    public const int TurnStart = 34;
    public const int UseWeapon = 35;
    public const int View = 36;
    public const int Weapon = 37;
    public const int Win = 38;
    /// <summary>
    /// One more than the highest slot, Win = 38, so it counts the 39 slots. Inserting a component
    /// means renumbering every id after it and raising this total.
    /// </summary>
    public const int TotalComponents = 39;
}
public partial class CoreMatcher
{
    /// <summary>
    /// Each matcher requires exactly one component and is built once when the class initializes, so
    /// every caller of, for example, CoreMatcher.Round gets the same instance. The Pool properties
    /// at the end of this document hand these instances to GetGroup.
    /// </summary>
    public static IMatcher AI { get; } = Matcher.AllOf(Ids.AI);
    public static IMatcher Aim { get; } = Matcher.AllOf(Ids.Aim);
    public static IMatcher Animator { get; } = Matcher.AllOf(Ids.Animator);
    public static IMatcher Barrel { get; } = Matcher.AllOf(Ids.Barrel);
    public static IMatcher BarrelView { get; } = Matcher.AllOf(Ids.BarrelView);
    public static IMatcher Cloud { get; } = Matcher.AllOf(Ids.Cloud);
    public static IMatcher Collision { get; } = Matcher.AllOf(Ids.Collision);
    public static IMatcher Cooldown { get; } = Matcher.AllOf(Ids.Cooldown);
    public static IMatcher CooldownExplosion { get; } = Matcher.AllOf(Ids.CooldownExplosion);
    public static IMatcher Destruction { get; } = Matcher.AllOf(Ids.Destruction);
    public static IMatcher Driller { get; } = Matcher.AllOf(Ids.Driller);
    public static IMatcher Explosion { get; } = Matcher.AllOf(Ids.Explosion);
    public static IMatcher FirstTurn { get; } = Matcher.AllOf(Ids.FirstTurn);
    public static IMatcher GravityProjectile { get; } = Matcher.AllOf(Ids.GravityProjectile);
    public static IMatcher Health { get; } = Matcher.AllOf(Ids.Health);
    public static IMatcher Hit { get; } = Matcher.AllOf(Ids.Hit);
    public static IMatcher Inventory { get; } = Matcher.AllOf(Ids.Inventory);
    public static IMatcher Money { get; } = Matcher.AllOf(Ids.Money);
    public static IMatcher Name { get; } = Matcher.AllOf(Ids.Name);
    public static IMatcher Player { get; } = Matcher.AllOf(Ids.Player);
    public static IMatcher Position { get; } = Matcher.AllOf(Ids.Position);
    public static IMatcher Projectile { get; } = Matcher.AllOf(Ids.Projectile);
    public static IMatcher Resource { get; } = Matcher.AllOf(Ids.Resource);
    public static IMatcher Round { get; } = Matcher.AllOf(Ids.Round);
    public static IMatcher RoundEnd { get; } = Matcher.AllOf(Ids.RoundEnd);
    public static IMatcher RoundStart { get; } = Matcher.AllOf(Ids.RoundStart);
    public static IMatcher Scale { get; } = Matcher.AllOf(Ids.Scale);
    public static IMatcher Shoot { get; } = Matcher.AllOf(Ids.Shoot);
    public static IMatcher Tank { get; } = Matcher.AllOf(Ids.Tank);
    public static IMatcher TankColor { get; } = Matcher.AllOf(Ids.TankColor);
    public static IMatcher Trajectory { get; } = Matcher.AllOf(Ids.Trajectory);
    public static IMatcher Turn { get; } = Matcher.AllOf(Ids.Turn);
    public static IMatcher TurnEnd { get; } = Matcher.AllOf(Ids.TurnEnd);
    public static IMatcher TurnReady { get; } = Matcher.AllOf(Ids.TurnReady);
    public static IMatcher TurnStart { get; } = Matcher.AllOf(Ids.TurnStart);
    public static IMatcher UseWeapon { get; } = Matcher.AllOf(Ids.UseWeapon);
    public static IMatcher View { get; } = Matcher.AllOf(Ids.View);
    public static IMatcher Weapon { get; } = Matcher.AllOf(Ids.Weapon);
    public static IMatcher Win { get; } = Matcher.AllOf(Ids.Win);
}
namespace Entitas
{
    public partial class Entity
    {
        /// <summary>
        /// One shared instance with no fields serves every entity flagged isAI. The flag carries no
        /// data, so nothing needs to be separate per entity.
        /// </summary>
        static readonly AIComponent aIComponent = new AIComponent();
        /// <summary>
        /// The getter reports whether the slot is filled. The setter acts only on a change, so
        /// setting true on an entity already flagged adds nothing and setting false on one that is
        /// not flagged removes nothing. The discard drops the returned entity.
        /// </summary>
        public bool isAI { get => HasComponent(Ids.AI); set { if (value != isAI) _ = value ? AddComponent(Ids.AI, aIComponent) : RemoveComponent(Ids.AI); } }
        /// <summary>
        /// Fluent form of the setter. It returns the same entity, so calls chain, as in
        /// e.IsAI(true).IsDestruction(false).
        /// </summary>
        public Entity IsAI(bool value) { isAI = value; return this; }
        /// <summary>
        /// Casts whatever sits in the Aim slot and does no presence check of its own, so test
        /// hasAim before reading aim.
        /// </summary>
        public AimComponent aim => (AimComponent)GetComponent(Ids.Aim); public bool hasAim => HasComponent(Ids.Aim);
        /// <summary>
        /// Creates a new AimComponent from all seven values, adds it in the Aim slot and returns
        /// the entity so calls can chain.
        /// </summary>
        public Entity AddAim(bool canAim, bool aiming, Vector3 from, Vector3 to, float minDrag, float rotationSpeed, Animator anim) => AddComponent(Ids.Aim, new AimComponent { canAim = canAim, aiming = aiming, from = from, to = to, minDrag = minDrag, rotationSpeed = rotationSpeed, anim = anim });
        /// <summary>
        /// Replace also creates a fresh instance instead of editing the current one, so code still
        /// holding the earlier AimComponent keeps seeing its old values.
        /// </summary>
        public Entity ReplaceAim(bool canAim, bool aiming, Vector3 from, Vector3 to, float minDrag, float rotationSpeed, Animator anim) => ReplaceComponent(Ids.Aim, new AimComponent { canAim = canAim, aiming = aiming, from = from, to = to, minDrag = minDrag, rotationSpeed = rotationSpeed, anim = anim });
        public Entity RemoveAim() => RemoveComponent(Ids.Aim);
        public AnimatorComponent animator => (AnimatorComponent)GetComponent(Ids.Animator); public bool hasAnimator => HasComponent(Ids.Animator);
        /// <summary>
        /// Wraps a single Animator reference. Every data component below repeats the same getter,
        /// has-check, Add, Replace and Remove pattern with its own fields.
        /// </summary>
        public Entity AddAnimator(Animator anim) => AddComponent(Ids.Animator, new AnimatorComponent { anim = anim });
        public Entity ReplaceAnimator(Animator anim) => ReplaceComponent(Ids.Animator, new AnimatorComponent { anim = anim });
        public Entity RemoveAnimator() => RemoveComponent(Ids.Animator);
        public BarrelComponent barrel => (BarrelComponent)GetComponent(Ids.Barrel); public bool hasBarrel => HasComponent(Ids.Barrel);
        /// <summary>
        /// A barrel records its rotation, the resource name it is loaded from, its position and its
        /// animator in one component.
        /// </summary>
        public Entity AddBarrel(Quaternion rotation, string resource, Vector3 position, Animator anim) => AddComponent(Ids.Barrel, new BarrelComponent { rotation = rotation, resource = resource, position = position, anim = anim });
        public Entity ReplaceBarrel(Quaternion rotation, string resource, Vector3 position, Animator anim) => ReplaceComponent(Ids.Barrel, new BarrelComponent { rotation = rotation, resource = resource, position = position, anim = anim });
        public Entity RemoveBarrel() => RemoveComponent(Ids.Barrel);
        public BarrelViewComponent barrelView => (BarrelViewComponent)GetComponent(Ids.BarrelView); public bool hasBarrelView => HasComponent(Ids.BarrelView);
        /// <summary>
        /// Keeps the barrel's GameObject in its own slot, separate from the entity's View slot.
        /// </summary>
        public Entity AddBarrelView(GameObject gameObject) => AddComponent(Ids.BarrelView, new BarrelViewComponent { gameObject = gameObject });
        public Entity ReplaceBarrelView(GameObject gameObject) => ReplaceComponent(Ids.BarrelView, new BarrelViewComponent { gameObject = gameObject });
        public Entity RemoveBarrelView() => RemoveComponent(Ids.BarrelView);
        public CloudComponent cloud => (CloudComponent)GetComponent(Ids.Cloud); public bool hasCloud => HasComponent(Ids.Cloud);
        /// <summary>
        /// A cloud's speed and size flag are both fixed when the component is added and change only
        /// through ReplaceCloud.
        /// </summary>
        public Entity AddCloud(float speed, bool isBig) => AddComponent(Ids.Cloud, new CloudComponent { speed = speed, isBig = isBig });
        public Entity ReplaceCloud(float speed, bool isBig) => ReplaceComponent(Ids.Cloud, new CloudComponent { speed = speed, isBig = isBig });
        public Entity RemoveCloud() => RemoveComponent(Ids.Cloud);
        public CollisionComponent collision => (CollisionComponent)GetComponent(Ids.Collision); public bool hasCollision => HasComponent(Ids.Collision);
        /// <summary>
        /// Stores both the GameObject and the Collision2D that were passed in, as references.
        /// </summary>
        public Entity AddCollision(GameObject gameObject, Collision2D collision) => AddComponent(Ids.Collision, new CollisionComponent { gameObject = gameObject, collision = collision });
        public Entity ReplaceCollision(GameObject gameObject, Collision2D collision) => ReplaceComponent(Ids.Collision, new CollisionComponent { gameObject = gameObject, collision = collision });
        public Entity RemoveCollision() => RemoveComponent(Ids.Collision);
        public CooldownComponent cooldown => (CooldownComponent)GetComponent(Ids.Cooldown); public bool hasCooldown => HasComponent(Ids.Cooldown);
        /// <summary>
        /// Cooldown and CooldownExplosion use separate slots, 7 and 8, so one entity can carry both
        /// counters at once.
        /// </summary>
        public Entity AddCooldown(int tick) => AddComponent(Ids.Cooldown, new CooldownComponent { tick = tick });
        public Entity ReplaceCooldown(int tick) => ReplaceComponent(Ids.Cooldown, new CooldownComponent { tick = tick });
        public Entity RemoveCooldown() => RemoveComponent(Ids.Cooldown);
        public CooldownExplosionComponent cooldownExplosion => (CooldownExplosionComponent)GetComponent(Ids.CooldownExplosion); public bool hasCooldownExplosion => HasComponent(Ids.CooldownExplosion);
        public Entity AddCooldownExplosion(int seconds) => AddComponent(Ids.CooldownExplosion, new CooldownExplosionComponent { seconds = seconds });
        public Entity ReplaceCooldownExplosion(int seconds) => ReplaceComponent(Ids.CooldownExplosion, new CooldownExplosionComponent { seconds = seconds });
        public Entity RemoveCooldownExplosion() => RemoveComponent(Ids.CooldownExplosion);
        static readonly DestructionComponent destructionComponent = new DestructionComponent();
        /// <summary>
        /// Same flag pattern as isAI, with its own shared instance, so flagging many entities
        /// creates no new components.
        /// </summary>
        public bool isDestruction { get => HasComponent(Ids.Destruction); set { if (value != isDestruction) _ = value ? AddComponent(Ids.Destruction, destructionComponent) : RemoveComponent(Ids.Destruction); } }
        public Entity IsDestruction(bool value) { isDestruction = value; return this; }
        static readonly DrillerComponent drillerComponent = new DrillerComponent();
        /// <summary>
        /// Same flag pattern again. Driller has its own slot, 10, independent of the Weapon data.
        /// </summary>
        public bool isDriller { get => HasComponent(Ids.Driller); set { if (value != isDriller) _ = value ? AddComponent(Ids.Driller, drillerComponent) : RemoveComponent(Ids.Driller); } }
        public Entity IsDriller(bool value) { isDriller = value; return this; }
        public ExplosionComponent explosion => (ExplosionComponent)GetComponent(Ids.Explosion); public bool hasExplosion => HasComponent(Ids.Explosion);
        /// <summary>
        /// Radius and big flag are stored as given, and nothing here checks the radius.
        /// </summary>
        public Entity AddExplosion(float radius, bool isBig) => AddComponent(Ids.Explosion, new ExplosionComponent { radius = radius, isBig = isBig });
        public Entity ReplaceExplosion(float radius, bool isBig) => ReplaceComponent(Ids.Explosion, new ExplosionComponent { radius = radius, isBig = isBig });
        public Entity RemoveExplosion() => RemoveComponent(Ids.Explosion);
        static readonly FirstTurn firstTurnComponent = new FirstTurn();
        /// <summary>
        /// The FirstTurn flag's class is named FirstTurn rather than following the …Component
        /// pattern, but it is stored and toggled exactly like the other flags.
        /// </summary>
        public bool isFirstTurn { get => HasComponent(Ids.FirstTurn); set { if (value != isFirstTurn) _ = value ? AddComponent(Ids.FirstTurn, firstTurnComponent) : RemoveComponent(Ids.FirstTurn); } }
        public Entity IsFirstTurn(bool value) { isFirstTurn = value; return this; }
        public GravityProjectileComponent gravityProjectile => (GravityProjectileComponent)GetComponent(Ids.GravityProjectile); public bool hasGravityProjectile => HasComponent(Ids.GravityProjectile);
        public Entity AddGravityProjectile(Vector3 velocity, Vector3 acceleration) => AddComponent(Ids.GravityProjectile, new GravityProjectileComponent { velocity = velocity, acceleration = acceleration });
        public Entity ReplaceGravityProjectile(Vector3 velocity, Vector3 acceleration) => ReplaceComponent(Ids.GravityProjectile, new GravityProjectileComponent { velocity = velocity, acceleration = acceleration });
        public Entity RemoveGravityProjectile() => RemoveComponent(Ids.GravityProjectile);
        public HealthComponent health => (HealthComponent)GetComponent(Ids.Health); public bool hasHealth => HasComponent(Ids.Health);
        /// <summary>
        /// current and isDead are stored side by side, and nothing in this accessor derives one
        /// from the other, so callers set both together.
        /// </summary>
        public Entity AddHealth(float current, bool isDead) => AddComponent(Ids.Health, new HealthComponent { current = current, isDead = isDead });
        public Entity ReplaceHealth(float current, bool isDead) => ReplaceComponent(Ids.Health, new HealthComponent { current = current, isDead = isDead });
        public Entity RemoveHealth() => RemoveComponent(Ids.Health);
        public HitComponent hit => (HitComponent)GetComponent(Ids.Hit); public bool hasHit => HasComponent(Ids.Hit);
        /// <summary>
        /// A hit carries only its damage amount.
        /// </summary>
        public Entity AddHit(float damage) => AddComponent(Ids.Hit, new HitComponent { damage = damage });
        public Entity ReplaceHit(float damage) => ReplaceComponent(Ids.Hit, new HitComponent { damage = damage });
        public Entity RemoveHit() => RemoveComponent(Ids.Hit);
        public InventoryComponent inventory => (InventoryComponent)GetComponent(Ids.Inventory); public bool hasInventory => HasComponent(Ids.Inventory);
        /// <summary>
        /// The weapons dictionary is stored as passed, not copied, so later changes to the caller's
        /// dictionary show up in the component. Money (slot 17) is a separate component from this
        /// inventory's money field.
        /// </summary>
        public Entity AddInventory(int money, WeaponId activeWeapon, Dictionary<WeaponId, int> weapons) => AddComponent(Ids.Inventory, new InventoryComponent { money = money, activeWeapon = activeWeapon, weapons = weapons });
        public Entity ReplaceInventory(int money, WeaponId activeWeapon, Dictionary<WeaponId, int> weapons) => ReplaceComponent(Ids.Inventory, new InventoryComponent { money = money, activeWeapon = activeWeapon, weapons = weapons });
        public Entity RemoveInventory() => RemoveComponent(Ids.Inventory);
        public MoneyComponent money => (MoneyComponent)GetComponent(Ids.Money); public bool hasMoney => HasComponent(Ids.Money);
        public Entity AddMoney(int amount) => AddComponent(Ids.Money, new MoneyComponent { amount = amount });
        public Entity ReplaceMoney(int amount) => ReplaceComponent(Ids.Money, new MoneyComponent { amount = amount });
        public Entity RemoveMoney() => RemoveComponent(Ids.Money);
        public NameComponent name => (NameComponent)GetComponent(Ids.Name); public bool hasName => HasComponent(Ids.Name);
        /// <summary>
        /// Holds the name text together with the GameObject that belongs to it.
        /// </summary>
        public Entity AddName(string value, GameObject gameObject) => AddComponent(Ids.Name, new NameComponent { value = value, gameObject = gameObject });
        public Entity ReplaceName(string value, GameObject gameObject) => ReplaceComponent(Ids.Name, new NameComponent { value = value, gameObject = gameObject });
        public Entity RemoveName() => RemoveComponent(Ids.Name);
        public PlayerComponent player => (PlayerComponent)GetComponent(Ids.Player); public bool hasPlayer => HasComponent(Ids.Player);
        /// <summary>
        /// A player is identified only by its id string.
        /// </summary>
        public Entity AddPlayer(string playerId) => AddComponent(Ids.Player, new PlayerComponent { playerId = playerId });
        public Entity ReplacePlayer(string playerId) => ReplaceComponent(Ids.Player, new PlayerComponent { playerId = playerId });
        public Entity RemovePlayer() => RemoveComponent(Ids.Player);
        public PositionComponent position => (PositionComponent)GetComponent(Ids.Position); public bool hasPosition => HasComponent(Ids.Position);
        /// <summary>
        /// The position is a plain Vector3 copied into the component.
        /// </summary>
        public Entity AddPosition(Vector3 position) => AddComponent(Ids.Position, new PositionComponent { position = position });
        public Entity ReplacePosition(Vector3 position) => ReplaceComponent(Ids.Position, new PositionComponent { position = position });
        public Entity RemovePosition() => RemoveComponent(Ids.Position);
        public ProjectileComponent projectile => (ProjectileComponent)GetComponent(Ids.Projectile); public bool hasProjectile => HasComponent(Ids.Projectile);
        public Entity AddProjectile(Vector3 velocity, Vector3 acceleration) => AddComponent(Ids.Projectile, new ProjectileComponent { velocity = velocity, acceleration = acceleration });
        public Entity ReplaceProjectile(Vector3 velocity, Vector3 acceleration) => ReplaceComponent(Ids.Projectile, new ProjectileComponent { velocity = velocity, acceleration = acceleration });
        public Entity RemoveProjectile() => RemoveComponent(Ids.Projectile);
        public ResourceComponent resource => (ResourceComponent)GetComponent(Ids.Resource); public bool hasResource => HasComponent(Ids.Resource);
        /// <summary>
        /// Holds only a resource name.
        /// </summary>
        public Entity AddResource(string name) => AddComponent(Ids.Resource, new ResourceComponent { name = name });
        public Entity ReplaceResource(string name) => ReplaceComponent(Ids.Resource, new ResourceComponent { name = name });
        public Entity RemoveResource() => RemoveComponent(Ids.Resource);
        public RoundComponent round => (RoundComponent)GetComponent(Ids.Round); public bool hasRound => HasComponent(Ids.Round);
        /// <summary>
        /// Stores the round's turn count, current turn and finished flag as given, with no range
        /// check on current. The Pool's round property reads this component from the single entity
        /// that holds it.
        /// </summary>
        public Entity AddRound(int turns, int current, bool finished) => AddComponent(Ids.Round, new RoundComponent { turns = turns, current = current, finished = finished });
        public Entity ReplaceRound(int turns, int current, bool finished) => ReplaceComponent(Ids.Round, new RoundComponent { turns = turns, current = current, finished = finished });
        public Entity RemoveRound() => RemoveComponent(Ids.Round);
        public RoundEndComponent roundEnd => (RoundEndComponent)GetComponent(Ids.RoundEnd); public bool hasRoundEnd => HasComponent(Ids.RoundEnd);
        /// <summary>
        /// The round end carries one id string.
        /// </summary>
        public Entity AddRoundEnd(string id) => AddComponent(Ids.RoundEnd, new RoundEndComponent { id = id });
        public Entity ReplaceRoundEnd(string id) => ReplaceComponent(Ids.RoundEnd, new RoundEndComponent { id = id });
        public Entity RemoveRoundEnd() => RemoveComponent(Ids.RoundEnd);
        static readonly RoundStartComponent roundStartComponent = new RoundStartComponent();
        /// <summary>
        /// A data-free flag with its own shared instance.
        /// </summary>
        public bool isRoundStart { get => HasComponent(Ids.RoundStart); set { if (value != isRoundStart) _ = value ? AddComponent(Ids.RoundStart, roundStartComponent) : RemoveComponent(Ids.RoundStart); } }
        public Entity IsRoundStart(bool value) { isRoundStart = value; return this; }
        public ScaleComponent scale => (ScaleComponent)GetComponent(Ids.Scale); public bool hasScale => HasComponent(Ids.Scale);
        /// <summary>
        /// Holds a single float.
        /// </summary>
        public Entity AddScale(float scale) => AddComponent(Ids.Scale, new ScaleComponent { scale = scale });
        public Entity ReplaceScale(float scale) => ReplaceComponent(Ids.Scale, new ScaleComponent { scale = scale });
        public Entity RemoveScale() => RemoveComponent(Ids.Scale);
        public ShootComponent shoot => (ShootComponent)GetComponent(Ids.Shoot); public bool hasShoot => HasComponent(Ids.Shoot);
        /// <summary>
        /// Keeps the listener reference and the three powers as given. Nothing here enforces an
        /// order between minPower, basePower and maxPower.
        /// </summary>
        public Entity AddShoot(IShootListener shootListener, float basePower, float minPower, float maxPower) => AddComponent(Ids.Shoot, new ShootComponent { shootListener = shootListener, basePower = basePower, minPower = minPower, maxPower = maxPower });
        public Entity ReplaceShoot(IShootListener shootListener, float basePower, float minPower, float maxPower) => ReplaceComponent(Ids.Shoot, new ShootComponent { shootListener = shootListener, basePower = basePower, minPower = minPower, maxPower = maxPower });
        public Entity RemoveShoot() => RemoveComponent(Ids.Shoot);
        public TankComponent tank => (TankComponent)GetComponent(Ids.Tank); public bool hasTank => HasComponent(Ids.Tank);
        public Entity AddTank(string id, string bodyType, string color, TankConfig config) => AddComponent(Ids.Tank, new TankComponent { id = id, bodyType = bodyType, color = color, config = config });
        public Entity ReplaceTank(string id, string bodyType, string color, TankConfig config) => ReplaceComponent(Ids.Tank, new TankComponent { id = id, bodyType = bodyType, color = color, config = config });
        public Entity RemoveTank() => RemoveComponent(Ids.Tank);
        public TankColorComponent tankColor => (TankColorComponent)GetComponent(Ids.TankColor); public bool hasTankColor => HasComponent(Ids.TankColor);
        public Entity AddTankColor(TankColor color) => AddComponent(Ids.TankColor, new TankColorComponent { color = color });
        public Entity ReplaceTankColor(TankColor color) => ReplaceComponent(Ids.TankColor, new TankColorComponent { color = color });
        public Entity RemoveTankColor() => RemoveComponent(Ids.TankColor);
        public TrajectoryComponent trajectory => (TrajectoryComponent)GetComponent(Ids.Trajectory); public bool hasTrajectory => HasComponent(Ids.Trajectory);
        /// <summary>
        /// The trajectory keeps the object, its LineRenderer and a direction. The Pool's trajectory
        /// property reads it from the single entity that holds it.
        /// </summary>
        public Entity AddTrajectory(GameObject gameObject, LineRenderer lineRenderer, Vector3 direction) => AddComponent(Ids.Trajectory, new TrajectoryComponent { gameObject = gameObject, lineRenderer = lineRenderer, direction = direction });
        public Entity ReplaceTrajectory(GameObject gameObject, LineRenderer lineRenderer, Vector3 direction) => ReplaceComponent(Ids.Trajectory, new TrajectoryComponent { gameObject = gameObject, lineRenderer = lineRenderer, direction = direction });
        public Entity RemoveTrajectory() => RemoveComponent(Ids.Trajectory);
        public TurnComponent turn => (TurnComponent)GetComponent(Ids.Turn); public bool hasTurn => HasComponent(Ids.Turn);
        /// <summary>
        /// A turn carries one active flag.
        /// </summary>
        public Entity AddTurn(bool active) => AddComponent(Ids.Turn, new TurnComponent { active = active });
        public Entity ReplaceTurn(bool active) => ReplaceComponent(Ids.Turn, new TurnComponent { active = active });
        public Entity RemoveTurn() => RemoveComponent(Ids.Turn);
        static readonly TurnEndComponent turnEndComponent = new TurnEndComponent();
        /// <summary>
        /// TurnEnd, TurnReady and TurnStart are independent flags in slots 32, 33 and 34, so an
        /// entity can hold any mix of them at the same time.
        /// </summary>
        public bool isTurnEnd { get => HasComponent(Ids.TurnEnd); set { if (value != isTurnEnd) _ = value ? AddComponent(Ids.TurnEnd, turnEndComponent) : RemoveComponent(Ids.TurnEnd); } }
        public Entity IsTurnEnd(bool value) { isTurnEnd = value; return this; }
        static readonly TurnReadyComponent turnReadyComponent = new TurnReadyComponent();
        public bool isTurnReady { get => HasComponent(Ids.TurnReady); set { if (value != isTurnReady) _ = value ? AddComponent(Ids.TurnReady, turnReadyComponent) : RemoveComponent(Ids.TurnReady); } }
        public Entity IsTurnReady(bool value) { isTurnReady = value; return this; }
        static readonly TurnStartComponent turnStartComponent = new TurnStartComponent();
        public bool isTurnStart { get => HasComponent(Ids.TurnStart); set { if (value != isTurnStart) _ = value ? AddComponent(Ids.TurnStart, turnStartComponent) : RemoveComponent(Ids.TurnStart); } }
        public Entity IsTurnStart(bool value) { isTurnStart = value; return this; }
        public UseWeaponComponent useWeapon => (UseWeaponComponent)GetComponent(Ids.UseWeapon); public bool hasUseWeapon => HasComponent(Ids.UseWeapon);
        /// <summary>
        /// The entity e is stored as a reference alongside the weapon id, so the component points
        /// at that entity rather than copying its data.
        /// </summary>
        public Entity AddUseWeapon(Entity e, WeaponId Id) => AddComponent(Ids.UseWeapon, new UseWeaponComponent { e = e, Id = Id });
        public Entity ReplaceUseWeapon(Entity e, WeaponId Id) => ReplaceComponent(Ids.UseWeapon, new UseWeaponComponent { e = e, Id = Id });
        public Entity RemoveUseWeapon() => RemoveComponent(Ids.UseWeapon);
        public ViewComponent view => (ViewComponent)GetComponent(Ids.View); public bool hasView => HasComponent(Ids.View);
        public Entity AddView(GameObject gameObject) => AddComponent(Ids.View, new ViewComponent { gameObject = gameObject });
        public Entity ReplaceView(GameObject gameObject) => ReplaceComponent(Ids.View, new ViewComponent { gameObject = gameObject });
        public Entity RemoveView() => RemoveComponent(Ids.View);
        public WeaponComponent weapon => (WeaponComponent)GetComponent(Ids.Weapon); public bool hasWeapon => HasComponent(Ids.Weapon);
        /// <summary>
        /// Keeps the owning entity and the WeaponBase instance by reference, together with the
        /// starting position, velocity, acceleration and weapon id.
        /// </summary>
        public Entity AddWeapon(Entity Owner, Vector3 Position, Vector3 Velocity, Vector3 Acceleration, WeaponId Id, WeaponBase Weapon) => AddComponent(Ids.Weapon, new WeaponComponent { Owner = Owner, Position = Position, Velocity = Velocity, Acceleration = Acceleration, Id = Id, Weapon = Weapon });
        public Entity ReplaceWeapon(Entity Owner, Vector3 Position, Vector3 Velocity, Vector3 Acceleration, WeaponId Id, WeaponBase Weapon) => ReplaceComponent(Ids.Weapon, new WeaponComponent { Owner = Owner, Position = Position, Velocity = Velocity, Acceleration = Acceleration, Id = Id, Weapon = Weapon });
        public Entity RemoveWeapon() => RemoveComponent(Ids.Weapon);
        public WinComponent win => (WinComponent)GetComponent(Ids.Win); public bool hasWin => HasComponent(Ids.Win);
        /// <summary>
        /// Holds a single win count.
        /// </summary>
        public Entity AddWin(int count) => AddComponent(Ids.Win, new WinComponent { count = count });
        public Entity ReplaceWin(int count) => ReplaceComponent(Ids.Win, new WinComponent { count = count });
        public Entity RemoveWin() => RemoveComponent(Ids.Win);
    }
    public partial class Pool
    {
        /// <summary>
        /// Runs the Round group query again on every access. hasRound is true when the query
        /// returns an entity. When it returns none, roundEntity is null and reading round throws a
        /// NullReferenceException, so test hasRound first.
        /// </summary>
        public Entity roundEntity => GetGroup(CoreMatcher.Round).GetSingleEntity(); public RoundComponent round => roundEntity.round; public bool hasRound => roundEntity != null;
        /// <summary>
        /// Follows the same pattern for Trajectory: the group query is repeated on each access, and
        /// hasTrajectory should be checked before trajectory is read.
        /// </summary>
        public Entity trajectoryEntity => GetGroup(CoreMatcher.Trajectory).GetSingleEntity(); public TrajectoryComponent trajectory => trajectoryEntity.trajectory; public bool hasTrajectory => trajectoryEntity != null;
    }
}
