/*
 * Groups the ui-context event systems into one feature, and Entitas runs them in the order added,
 * so asset listeners hear first and visibility-removed listeners last.
 */
using Entitas;

public sealed class UiEventSystems : Feature {

	public UiEventSystems(Contexts contexts) {
		Add(new UiAnyAssetEventSystem(contexts));
		Add(new AnyCurrentLangEventSystem(contexts));
		Add(new UiDestroyedEventSystem(contexts));
		Add(new AnyMainSongListUpdateEventSystem(contexts));
		Add(new MessageEventSystem(contexts));
		Add(new UiParentEventSystem(contexts));
		Add(new UiParentRemovedEventSystem(contexts));
		Add(new SortOrderEventSystem(contexts));
		Add(new UiVisibleEventSystem(contexts));
		Add(new UiVisibleRemovedEventSystem(contexts));
	}
}
