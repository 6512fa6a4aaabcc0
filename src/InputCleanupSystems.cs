/*
 * Groups the Input context's cleanup systems, here only destroying flagged entities.
 */
using Entitas;

public sealed class InputCleanupSystems : Feature {

	public InputCleanupSystems(Contexts contexts) {
		Add(new DestroyDestroyedInputSystem(contexts));
	}
}
