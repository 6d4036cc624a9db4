/*
 * Counts down two independent timers, one step per Execute: Cooldown.tick and
 * CooldownExplosion.seconds each drop by one per call. The component is removed on the call after
 * its value reaches zero, so a value of 2 lasts three calls.
 */
using Entitas;

public class CooldownSystem : IExecuteSystem, ISetPool {
	Group cooldowns;
	Group explosiveCooldowns;

	public void SetPool (Pool pool) {
        cooldowns = pool.GetGroup(Matcher.AllOf(CoreMatcher.Cooldown));
		explosiveCooldowns = pool.GetGroup(Matcher.AllOf(CoreMatcher.CooldownExplosion));
	}

	public void Execute() {
		foreach (var e in cooldowns.GetEntities()) {
			var tick = e.cooldown.tick;
			if (tick > 0) {
				e.cooldown.tick = tick - 1;
            } else {
                e.RemoveCooldown();
            }
		}
		foreach (var e in explosiveCooldowns.GetEntities()) {
			var tick = e.cooldownExplosion.seconds;
			if (tick > 0) {
				e.cooldownExplosion.seconds = tick - 1;
			} else {
				e.RemoveCooldownExplosion();
			}
		}
	}
}
