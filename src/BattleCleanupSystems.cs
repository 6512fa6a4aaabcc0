/*
 * A Feature grouping the Battle cleanup step, which adds only DestroyDestroyedBattleSystem.
 */
using Entitas;

public sealed class BattleCleanupSystems : Feature {

	public BattleCleanupSystems(Contexts contexts) {		
		Add(new DestroyDestroyedBattleSystem(contexts));
	}
}
