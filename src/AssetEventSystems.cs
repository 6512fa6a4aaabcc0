using Entitas;

public sealed class AssetEventSystems : Feature {

	/// <summary>
	/// Download progress and status listeners hear of a change in the frame it is made.
	/// </summary>
	public AssetEventSystems(Contexts contexts) {
		Add(new AnyDownloadProgressEventSystem(contexts));
		Add(new AnyDownloadStatusEventSystem(contexts));
		Add(new AnyPatchVersionEventSystem(contexts));
	}
}
