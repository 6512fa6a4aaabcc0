/// <summary>
/// Typed accessors over the Entitas entity's index-based component storage for the 11 Asset
/// components. Each component has a getter, a has-flag, and Add, Replace and Remove methods. These
/// look up the component's index in AssetComponentsLookup, get an instance through CreateComponent,
/// set its value field and hand it to the base entity. The three listener components hold lists of
/// listener interfaces. Their single-listener overloads edit that list and push it back through
/// Replace, so subscribing and unsubscribing take the same change path as value updates.
/// </summary>
public sealed class AssetEntity : Entitas.Entity {

    /// <summary>
    /// Reads the component at its index; call it only when hasAnyDownloadProgressListener is true,
    /// because nothing here checks first.
    /// </summary>
    public AnyDownloadProgressListenerComponent anyDownloadProgressListener { get { return (AnyDownloadProgressListenerComponent)GetComponent(AssetComponentsLookup.AnyDownloadProgressListener); } }
    public bool hasAnyDownloadProgressListener { get { return HasComponent(AssetComponentsLookup.AnyDownloadProgressListener); } }

    /// <summary>
    /// Installs a whole listener list. AddComponent expects the slot to be empty, so use the
    /// Replace form when the component may already exist.
    /// </summary>
    public void AddAnyDownloadProgressListener(System.Collections.Generic.List<IAnyDownloadProgressListener> newValue) {
        var index = AssetComponentsLookup.AnyDownloadProgressListener;
        // CreateComponent may hand back a reused instance from the context's pool for this index,
        // so value is set here before the component is attached.
        var component = (AnyDownloadProgressListenerComponent)CreateComponent(index, typeof(AnyDownloadProgressListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Swaps in a new component instance holding newValue; the Entitas replace path also adds the
    /// component when it is missing.
    /// </summary>
    public void ReplaceAnyDownloadProgressListener(System.Collections.Generic.List<IAnyDownloadProgressListener> newValue) {
        var index = AssetComponentsLookup.AnyDownloadProgressListener;
        var component = (AnyDownloadProgressListenerComponent)CreateComponent(index, typeof(AnyDownloadProgressListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes the whole component, and with it every registered listener.
    /// </summary>
    public void RemoveAnyDownloadProgressListener() {
        RemoveComponent(AssetComponentsLookup.AnyDownloadProgressListener);
    }

    /// <summary>
    /// Subscribes one listener. It reuses the existing list when the component exists or starts a
    /// new one, then calls Replace, so the change goes through the entity's replace event.
    /// </summary>
    public void AddAnyDownloadProgressListener(IAnyDownloadProgressListener value) {
        var listeners = hasAnyDownloadProgressListener
            ? anyDownloadProgressListener.value
            : new System.Collections.Generic.List<IAnyDownloadProgressListener>();
        // List.Add does not check for duplicates: adding the same listener twice stores it twice,
        // and one removal call takes out only the first copy.
        listeners.Add(value);
        // The list passed here may be the very object the previous component held; it is mutated,
        // not copied.
        ReplaceAnyDownloadProgressListener(listeners);
    }

    /// <summary>
    /// Unsubscribes one listener. The component must be present, because the list is read without
    /// checking hasAnyDownloadProgressListener.
    /// </summary>
    public void RemoveAnyDownloadProgressListener(IAnyDownloadProgressListener value, bool removeComponentWhenEmpty = true) {
        var listeners = anyDownloadProgressListener.value;
        // Removing a listener that is not in the list changes nothing, but the component is still
        // replaced below.
        listeners.Remove(value);
        // Example: with one listener registered, removing it leaves Count 0, so the default true
        // drops the component; passing false keeps the component with an empty list.
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveAnyDownloadProgressListener();
        } else {
            ReplaceAnyDownloadProgressListener(listeners);
        }
    }

    /// <summary>
    /// Status listeners follow the same list pattern as the progress listeners above, with
    /// IAnyDownloadStatusListener elements.
    /// </summary>
    public AnyDownloadStatusListenerComponent anyDownloadStatusListener { get { return (AnyDownloadStatusListenerComponent)GetComponent(AssetComponentsLookup.AnyDownloadStatusListener); } }
    public bool hasAnyDownloadStatusListener { get { return HasComponent(AssetComponentsLookup.AnyDownloadStatusListener); } }

    public void AddAnyDownloadStatusListener(System.Collections.Generic.List<IAnyDownloadStatusListener> newValue) {
        var index = AssetComponentsLookup.AnyDownloadStatusListener;
        var component = (AnyDownloadStatusListenerComponent)CreateComponent(index, typeof(AnyDownloadStatusListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceAnyDownloadStatusListener(System.Collections.Generic.List<IAnyDownloadStatusListener> newValue) {
        var index = AssetComponentsLookup.AnyDownloadStatusListener;
        var component = (AnyDownloadStatusListenerComponent)CreateComponent(index, typeof(AnyDownloadStatusListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAnyDownloadStatusListener() {
        RemoveComponent(AssetComponentsLookup.AnyDownloadStatusListener);
    }

    /// <summary>
    /// Same reuse-or-create and Replace steps as AddAnyDownloadProgressListener(value), applied to
    /// the status listener list.
    /// </summary>
    public void AddAnyDownloadStatusListener(IAnyDownloadStatusListener value) {
        var listeners = hasAnyDownloadStatusListener
            ? anyDownloadStatusListener.value
            : new System.Collections.Generic.List<IAnyDownloadStatusListener>();
        listeners.Add(value);
        ReplaceAnyDownloadStatusListener(listeners);
    }

    /// <summary>
    /// Requires hasAnyDownloadStatusListener; an emptied list removes the component only while
    /// removeComponentWhenEmpty is true.
    /// </summary>
    public void RemoveAnyDownloadStatusListener(IAnyDownloadStatusListener value, bool removeComponentWhenEmpty = true) {
        var listeners = anyDownloadStatusListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveAnyDownloadStatusListener();
        } else {
            ReplaceAnyDownloadStatusListener(listeners);
        }
    }

    /// <summary>
    /// Patch-version listeners use the same list-valued component pattern, stored at index
    /// AnyPatchVersionListener (2).
    /// </summary>
    public AnyPatchVersionListenerComponent anyPatchVersionListener { get { return (AnyPatchVersionListenerComponent)GetComponent(AssetComponentsLookup.AnyPatchVersionListener); } }
    public bool hasAnyPatchVersionListener { get { return HasComponent(AssetComponentsLookup.AnyPatchVersionListener); } }

    public void AddAnyPatchVersionListener(System.Collections.Generic.List<IAnyPatchVersionListener> newValue) {
        var index = AssetComponentsLookup.AnyPatchVersionListener;
        var component = (AnyPatchVersionListenerComponent)CreateComponent(index, typeof(AnyPatchVersionListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceAnyPatchVersionListener(System.Collections.Generic.List<IAnyPatchVersionListener> newValue) {
        var index = AssetComponentsLookup.AnyPatchVersionListener;
        var component = (AnyPatchVersionListenerComponent)CreateComponent(index, typeof(AnyPatchVersionListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAnyPatchVersionListener() {
        RemoveComponent(AssetComponentsLookup.AnyPatchVersionListener);
    }

    /// <summary>
    /// Adds one IAnyPatchVersionListener, creating the list on first use, and publishes it through
    /// ReplaceAnyPatchVersionListener.
    /// </summary>
    public void AddAnyPatchVersionListener(IAnyPatchVersionListener value) {
        var listeners = hasAnyPatchVersionListener
            ? anyPatchVersionListener.value
            : new System.Collections.Generic.List<IAnyPatchVersionListener>();
        listeners.Add(value);
        ReplaceAnyPatchVersionListener(listeners);
    }

    /// <summary>
    /// Requires the component to exist; with removeComponentWhenEmpty false, removing the last
    /// listener keeps an empty list attached.
    /// </summary>
    public void RemoveAnyPatchVersionListener(IAnyPatchVersionListener value, bool removeComponentWhenEmpty = true) {
        var listeners = anyPatchVersionListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveAnyPatchVersionListener();
        } else {
            ReplaceAnyPatchVersionListener(listeners);
        }
    }

    /// <summary>
    /// A string identifier component; this and the remaining members store a single value and have
    /// no list helpers.
    /// </summary>
    public AssetIdComponent assetId { get { return (AssetIdComponent)GetComponent(AssetComponentsLookup.AssetId); } }
    public bool hasAssetId { get { return HasComponent(AssetComponentsLookup.AssetId); } }

    /// <summary>
    /// The base entity rejects this if an AssetId is already attached; ReplaceAssetId is the way to
    /// overwrite it.
    /// </summary>
    public void AddAssetId(string newValue) {
        var index = AssetComponentsLookup.AssetId;
        var component = (AssetIdComponent)CreateComponent(index, typeof(AssetIdComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Each Replace builds a fresh component instead of editing the attached one, so the replace
    /// event sees both the old and the new instance.
    /// </summary>
    public void ReplaceAssetId(string newValue) {
        var index = AssetComponentsLookup.AssetId;
        var component = (AssetIdComponent)CreateComponent(index, typeof(AssetIdComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAssetId() {
        RemoveComponent(AssetComponentsLookup.AssetId);
    }

    /// <summary>
    /// A float progress value; no range is enforced here, and any float is stored as given.
    /// </summary>
    public DownloadProgressComponent downloadProgress { get { return (DownloadProgressComponent)GetComponent(AssetComponentsLookup.DownloadProgress); } }
    public bool hasDownloadProgress { get { return HasComponent(AssetComponentsLookup.DownloadProgress); } }

    public void AddDownloadProgress(float newValue) {
        var index = AssetComponentsLookup.DownloadProgress;
        var component = (DownloadProgressComponent)CreateComponent(index, typeof(DownloadProgressComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Each progress update goes through CreateComponent and ReplaceComponent, so every call raises
    /// its own replace event.
    /// </summary>
    public void ReplaceDownloadProgress(float newValue) {
        var index = AssetComponentsLookup.DownloadProgress;
        var component = (DownloadProgressComponent)CreateComponent(index, typeof(DownloadProgressComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveDownloadProgress() {
        RemoveComponent(AssetComponentsLookup.DownloadProgress);
    }

    /// <summary>
    /// Holds a Status value as given, with no checks on moves between states.
    /// </summary>
    public DownloadStatusComponent downloadStatus { get { return (DownloadStatusComponent)GetComponent(AssetComponentsLookup.DownloadStatus); } }
    public bool hasDownloadStatus { get { return HasComponent(AssetComponentsLookup.DownloadStatus); } }

    public void AddDownloadStatus(Status newValue) {
        var index = AssetComponentsLookup.DownloadStatus;
        var component = (DownloadStatusComponent)CreateComponent(index, typeof(DownloadStatusComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceDownloadStatus(Status newValue) {
        var index = AssetComponentsLookup.DownloadStatus;
        var component = (DownloadStatusComponent)CreateComponent(index, typeof(DownloadStatusComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveDownloadStatus() {
        RemoveComponent(AssetComponentsLookup.DownloadStatus);
    }

    /// <summary>
    /// Local, patch and remote versions are separate long components at indices 6, 7 and 9; nothing
    /// here compares them.
    /// </summary>
    public LocalVersionComponent localVersion { get { return (LocalVersionComponent)GetComponent(AssetComponentsLookup.LocalVersion); } }
    public bool hasLocalVersion { get { return HasComponent(AssetComponentsLookup.LocalVersion); } }

    public void AddLocalVersion(long newValue) {
        var index = AssetComponentsLookup.LocalVersion;
        var component = (LocalVersionComponent)CreateComponent(index, typeof(LocalVersionComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceLocalVersion(long newValue) {
        var index = AssetComponentsLookup.LocalVersion;
        var component = (LocalVersionComponent)CreateComponent(index, typeof(LocalVersionComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveLocalVersion() {
        RemoveComponent(AssetComponentsLookup.LocalVersion);
    }

    public PatchVersionComponent patchVersion { get { return (PatchVersionComponent)GetComponent(AssetComponentsLookup.PatchVersion); } }
    public bool hasPatchVersion { get { return HasComponent(AssetComponentsLookup.PatchVersion); } }

    public void AddPatchVersion(long newValue) {
        var index = AssetComponentsLookup.PatchVersion;
        var component = (PatchVersionComponent)CreateComponent(index, typeof(PatchVersionComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplacePatchVersion(long newValue) {
        var index = AssetComponentsLookup.PatchVersion;
        var component = (PatchVersionComponent)CreateComponent(index, typeof(PatchVersionComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemovePatchVersion() {
        RemoveComponent(AssetComponentsLookup.PatchVersion);
    }

    /// <summary>
    /// The path string is stored as given; empty or null strings are not rejected here.
    /// </summary>
    public PathComponent path { get { return (PathComponent)GetComponent(AssetComponentsLookup.Path); } }
    public bool hasPath { get { return HasComponent(AssetComponentsLookup.Path); } }

    public void AddPath(string newValue) {
        var index = AssetComponentsLookup.Path;
        var component = (PathComponent)CreateComponent(index, typeof(PathComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplacePath(string newValue) {
        var index = AssetComponentsLookup.Path;
        var component = (PathComponent)CreateComponent(index, typeof(PathComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemovePath() {
        RemoveComponent(AssetComponentsLookup.Path);
    }

    /// <summary>
    /// The remote version is a long at index RemoteVersion (9), written and read independently of
    /// LocalVersion.
    /// </summary>
    public RemoteVersionComponent remoteVersion { get { return (RemoteVersionComponent)GetComponent(AssetComponentsLookup.RemoteVersion); } }
    public bool hasRemoteVersion { get { return HasComponent(AssetComponentsLookup.RemoteVersion); } }

    public void AddRemoteVersion(long newValue) {
        var index = AssetComponentsLookup.RemoteVersion;
        var component = (RemoteVersionComponent)CreateComponent(index, typeof(RemoteVersionComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceRemoteVersion(long newValue) {
        var index = AssetComponentsLookup.RemoteVersion;
        var component = (RemoteVersionComponent)CreateComponent(index, typeof(RemoteVersionComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveRemoteVersion() {
        RemoveComponent(AssetComponentsLookup.RemoteVersion);
    }

    /// <summary>
    /// Holds a string, not a System.Type, despite the property name.
    /// </summary>
    public TypeComponent type { get { return (TypeComponent)GetComponent(AssetComponentsLookup.Type); } }
    public bool hasType { get { return HasComponent(AssetComponentsLookup.Type); } }

    public void AddType(string newValue) {
        var index = AssetComponentsLookup.Type;
        var component = (TypeComponent)CreateComponent(index, typeof(TypeComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceType(string newValue) {
        var index = AssetComponentsLookup.Type;
        var component = (TypeComponent)CreateComponent(index, typeof(TypeComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Like every Remove here, this expects the component to be present on the entity.
    /// </summary>
    public void RemoveType() {
        RemoveComponent(AssetComponentsLookup.Type);
    }
}
