// Stands for the Entitas code generator's output for the Info pool (written by hand in its shape, not Entitas' code).

using Entitas;
using UnityEngine;
using Ids = InfoComponentIds;

public class InfoAttribute : PoolAttribute { public InfoAttribute() : base("Info") { } }
public static class InfoComponentIds
{
    public const int Spawn = 0;
    public const int TotalComponents = 1;
}
public partial class InfoMatcher
{
    public static IMatcher Spawn { get; } = Matcher.AllOf(Ids.Spawn);
}
namespace Entitas
{
    public partial class Entity
    {
        public SpawnComponent spawn => (SpawnComponent)GetComponent(Ids.Spawn); public bool hasSpawn => HasComponent(Ids.Spawn);
        public Entity AddSpawn(Vector3 position, bool busy) => AddComponent(Ids.Spawn, new SpawnComponent { position = position, busy = busy });
        public Entity ReplaceSpawn(Vector3 position, bool busy) => ReplaceComponent(Ids.Spawn, new SpawnComponent { position = position, busy = busy });
        public Entity RemoveSpawn() => RemoveComponent(Ids.Spawn);
    }
}
