/*
 * Callback contract with a single method that receives an entity.
 */
using Entitas;

public interface IWaitListener {
    void WaitStart(Entity e);
}
