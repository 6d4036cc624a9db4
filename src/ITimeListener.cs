/*
 * Callback contract with one start call taking an entity and one stop call taking no arguments.
 */
using Entitas;

public interface ITimeListener {
    void OnStartTime(Entity e);
    void OnStopTime();
}
