// Stands for the Entitas code generator's output: the pools (written by hand in its shape, not Entitas' code).
using Entitas;

public static class Pools
{
    static Pool _core, _ui, _info, _listeners;
    static Pool[] _allPools;
    public static Pool core => _core ??= new Pool(CoreComponentIds.TotalComponents);
    public static Pool ui => _ui ??= new Pool(UiComponentIds.TotalComponents);
    public static Pool info => _info ??= new Pool(InfoComponentIds.TotalComponents);
    public static Pool listeners => _listeners ??= new Pool(ListenersComponentIds.TotalComponents);
    public static Pool[] allPools => _allPools ??= new[] { core, ui, info, listeners };
}
