public sealed partial class SongLibEntity : Entitas.Entity, IDestroyedEntity, ISongIdEntity {
    /// <summary>
    /// Casts the component stored at the Author slot. Entitas GetComponent throws when the entity
    /// lacks it, so check hasAuthor first whenever Author is optional.
    /// </summary>
    public AuthorComponent author { get { return (AuthorComponent)GetComponent(SongLibComponentsLookup.Author); } }
    /// <summary>
    /// Uses the same index constant as every other Author member below, so they all stay aligned
    /// with one lookup slot.
    /// </summary>
    public bool hasAuthor { get { return HasComponent(SongLibComponentsLookup.Author); } }

    /// <summary>
    /// CreateComponent reuses an instance from this index's pool when one is free, otherwise it
    /// makes a new one. AddComponent throws if an Author is already attached, so use ReplaceAuthor
    /// to overwrite.
    /// </summary>
    public void AddAuthor(string newValue) {
        var index = SongLibComponentsLookup.Author;
        var component = (AuthorComponent)CreateComponent(index, typeof(AuthorComponent));
        // The value is filled in before AddComponent, so anything notified on add already sees the
        // new string.
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Works whether or not Author is present: it adds when missing and otherwise swaps in the new
    /// instance, returning the old one to the pool. Each call builds a fresh component rather than
    /// editing the attached one in place.
    /// </summary>
    public void ReplaceAuthor(string newValue) {
        var index = SongLibComponentsLookup.Author;
        var component = (AuthorComponent)CreateComponent(index, typeof(AuthorComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Throws if no Author is attached. The removed instance goes back to its pool, where later
    /// CreateComponent calls can pick it up.
    /// </summary>
    public void RemoveAuthor() {
        RemoveComponent(SongLibComponentsLookup.Author);
    }
}

public sealed partial class SongLibEntity {

    /// <summary>
    /// Fallback instance used when the pool has no free DestroyedComponent. No field is set on it
    /// here, and every entity that receives it holds this same object.
    /// </summary>
    static readonly DestroyedComponent destroyedComponent = new DestroyedComponent();

    /// <summary>
    /// Destroyed is a flag: only the component's presence matters, so reading the property is just
    /// a HasComponent check.
    /// </summary>
    public bool isDestroyed {
        get { return HasComponent(SongLibComponentsLookup.Destroyed); }
        set {
            // This guard makes repeated sets harmless. Setting true twice would otherwise reach
            // AddComponent and throw, and setting false on an unflagged entity would make
            // RemoveComponent throw.
            if (value != isDestroyed) {
                var index = SongLibComponentsLookup.Destroyed;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    // Prefers a pooled instance and falls back to the shared one. With Count 0 the
                    // static destroyedComponent is attached; with one pooled instance it is popped
                    // and Count drops to 0.
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : destroyedComponent;

                    AddComponent(index, component);
                } else {
                    // Removal pushes the instance into this index's pool, which is where the Pop
                    // above later finds it.
                    RemoveComponent(index);
                }
            }
        }
    }
}

public sealed partial class SongLibEntity {

    /// <summary>
    /// Returns the component itself. Its value is the same int array that was passed to Add or
    /// Replace.
    /// </summary>
    public GuideKeysComponent guideKeys { get { return (GuideKeysComponent)GetComponent(SongLibComponentsLookup.GuideKeys); } }
    public bool hasGuideKeys { get { return HasComponent(SongLibComponentsLookup.GuideKeys); } }

    public void AddGuideKeys(int[] newValue) {
        var index = SongLibComponentsLookup.GuideKeys;
        var component = (GuideKeysComponent)CreateComponent(index, typeof(GuideKeysComponent));
        // Arrays are references, so later writes by the caller to this array change the
        // component's contents without any replace call.
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replace is the path that raises the entity's replace notification. Editing the stored array
    /// in place does not, so pass a new array here when the change must be seen.
    /// </summary>
    public void ReplaceGuideKeys(int[] newValue) {
        var index = SongLibComponentsLookup.GuideKeys;
        var component = (GuideKeysComponent)CreateComponent(index, typeof(GuideKeysComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveGuideKeys() {
        RemoveComponent(SongLibComponentsLookup.GuideKeys);
    }
}

public sealed partial class SongLibEntity {

    /// <summary>
    /// Same pattern as Author: GetComponent throws when the component is absent, so gate reads on
    /// hasJsonFileName.
    /// </summary>
    public JsonFileNameComponent jsonFileName { get { return (JsonFileNameComponent)GetComponent(SongLibComponentsLookup.JsonFileName); } }
    public bool hasJsonFileName { get { return HasComponent(SongLibComponentsLookup.JsonFileName); } }

    /// <summary>
    /// Throws if a JsonFileName is already attached. ReplaceJsonFileName handles both the present
    /// and missing cases.
    /// </summary>
    public void AddJsonFileName(string newValue) {
        var index = SongLibComponentsLookup.JsonFileName;
        var component = (JsonFileNameComponent)CreateComponent(index, typeof(JsonFileNameComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceJsonFileName(string newValue) {
        var index = SongLibComponentsLookup.JsonFileName;
        var component = (JsonFileNameComponent)CreateComponent(index, typeof(JsonFileNameComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveJsonFileName() {
        RemoveComponent(SongLibComponentsLookup.JsonFileName);
    }
}

public sealed partial class SongLibEntity {

    /// <summary>
    /// Level holds a plain int. Reading it without hasLevel throws rather than giving a default of
    /// 0.
    /// </summary>
    public LevelComponent level { get { return (LevelComponent)GetComponent(SongLibComponentsLookup.Level); } }
    public bool hasLevel { get { return HasComponent(SongLibComponentsLookup.Level); } }

    public void AddLevel(int newValue) {
        var index = SongLibComponentsLookup.Level;
        var component = (LevelComponent)CreateComponent(index, typeof(LevelComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// No comparison with the current value is made. Replacing 3 with 3 still builds a new
    /// component and goes through ReplaceComponent.
    /// </summary>
    public void ReplaceLevel(int newValue) {
        var index = SongLibComponentsLookup.Level;
        var component = (LevelComponent)CreateComponent(index, typeof(LevelComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveLevel() {
        RemoveComponent(SongLibComponentsLookup.Level);
    }
}

public sealed partial class SongLibEntity {

    /// <summary>
    /// Reading life on an entity without the component throws, so check hasLife first.
    /// </summary>
    public LifeComponent life { get { return (LifeComponent)GetComponent(SongLibComponentsLookup.Life); } }
    public bool hasLife { get { return HasComponent(SongLibComponentsLookup.Life); } }

    /// <summary>
    /// Throws if Life is already attached. Call ReplaceLife to update an existing value.
    /// </summary>
    public void AddLife(int newValue) {
        var index = SongLibComponentsLookup.Life;
        var component = (LifeComponent)CreateComponent(index, typeof(LifeComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceLife(int newValue) {
        var index = SongLibComponentsLookup.Life;
        var component = (LifeComponent)CreateComponent(index, typeof(LifeComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveLife() {
        RemoveComponent(SongLibComponentsLookup.Life);
    }
}

public sealed partial class SongLibEntity {

    /// <summary>
    /// Same accessor pattern: throws when absent, so guard with hasMp3FileName.
    /// </summary>
    public Mp3FileNameComponent mp3FileName { get { return (Mp3FileNameComponent)GetComponent(SongLibComponentsLookup.Mp3FileName); } }
    public bool hasMp3FileName { get { return HasComponent(SongLibComponentsLookup.Mp3FileName); } }

    public void AddMp3FileName(string newValue) {
        var index = SongLibComponentsLookup.Mp3FileName;
        var component = (Mp3FileNameComponent)CreateComponent(index, typeof(Mp3FileNameComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds the component when missing, otherwise replaces it and pools the old instance.
    /// </summary>
    public void ReplaceMp3FileName(string newValue) {
        var index = SongLibComponentsLookup.Mp3FileName;
        var component = (Mp3FileNameComponent)CreateComponent(index, typeof(Mp3FileNameComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveMp3FileName() {
        RemoveComponent(SongLibComponentsLookup.Mp3FileName);
    }
}

public sealed partial class SongLibEntity {

    /// <summary>
    /// Returns the component, not the string. Read name.value for the text.
    /// </summary>
    public NameComponent name { get { return (NameComponent)GetComponent(SongLibComponentsLookup.Name); } }
    public bool hasName { get { return HasComponent(SongLibComponentsLookup.Name); } }

    public void AddName(string newValue) {
        var index = SongLibComponentsLookup.Name;
        var component = (NameComponent)CreateComponent(index, typeof(NameComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceName(string newValue) {
        var index = SongLibComponentsLookup.Name;
        var component = (NameComponent)CreateComponent(index, typeof(NameComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveName() {
        RemoveComponent(SongLibComponentsLookup.Name);
    }
}

public sealed partial class SongLibEntity {

    /// <summary>
    /// Throws when no Picture is attached, so guard with hasPicture.
    /// </summary>
    public PictureComponent picture { get { return (PictureComponent)GetComponent(SongLibComponentsLookup.Picture); } }
    public bool hasPicture { get { return HasComponent(SongLibComponentsLookup.Picture); } }

    public void AddPicture(string newValue) {
        var index = SongLibComponentsLookup.Picture;
        var component = (PictureComponent)CreateComponent(index, typeof(PictureComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplacePicture(string newValue) {
        var index = SongLibComponentsLookup.Picture;
        var component = (PictureComponent)CreateComponent(index, typeof(PictureComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemovePicture() {
        RemoveComponent(SongLibComponentsLookup.Picture);
    }
}

public sealed partial class SongLibEntity {

    /// <summary>
    /// Throws when no SongId is attached, so guard with hasSongId.
    /// </summary>
    public SongIdComponent songId { get { return (SongIdComponent)GetComponent(SongLibComponentsLookup.SongId); } }
    public bool hasSongId { get { return HasComponent(SongLibComponentsLookup.SongId); } }

    /// <summary>
    /// Throws if a SongId already exists. Use ReplaceSongId to change it.
    /// </summary>
    public void AddSongId(string newValue) {
        var index = SongLibComponentsLookup.SongId;
        var component = (SongIdComponent)CreateComponent(index, typeof(SongIdComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceSongId(string newValue) {
        var index = SongLibComponentsLookup.SongId;
        var component = (SongIdComponent)CreateComponent(index, typeof(SongIdComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveSongId() {
        RemoveComponent(SongLibComponentsLookup.SongId);
    }
}

public sealed partial class SongLibEntity {

    /// <summary>
    /// The component wraps a list of listeners. The single-listener overloads further down edit
    /// that list.
    /// </summary>
    public SongLibDestroyedListenerComponent songLibDestroyedListener { get { return (SongLibDestroyedListenerComponent)GetComponent(SongLibComponentsLookup.SongLibDestroyedListener); } }
    public bool hasSongLibDestroyedListener { get { return HasComponent(SongLibComponentsLookup.SongLibDestroyedListener); } }

    /// <summary>
    /// Attaches a whole list and throws if the component already exists. The single-listener
    /// overload below avoids this by always going through Replace.
    /// </summary>
    public void AddSongLibDestroyedListener(System.Collections.Generic.List<ISongLibDestroyedListener> newValue) {
        var index = SongLibComponentsLookup.SongLibDestroyedListener;
        var component = (SongLibDestroyedListenerComponent)CreateComponent(index, typeof(SongLibDestroyedListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// The list is stored by reference, so the caller's list and the component's list are the same
    /// object.
    /// </summary>
    public void ReplaceSongLibDestroyedListener(System.Collections.Generic.List<ISongLibDestroyedListener> newValue) {
        var index = SongLibComponentsLookup.SongLibDestroyedListener;
        var component = (SongLibDestroyedListenerComponent)CreateComponent(index, typeof(SongLibDestroyedListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveSongLibDestroyedListener() {
        RemoveComponent(SongLibComponentsLookup.SongLibDestroyedListener);
    }

    /// <summary>
    /// Works on an entity with or without the component. With none, a new list is created; with
    /// one, the existing list is extended. Example: no component, add a gives [a]; add b gives the
    /// same list, now [a, b].
    /// </summary>
    public void AddSongLibDestroyedListener(ISongLibDestroyedListener value) {
        var listeners = hasSongLibDestroyedListener ? songLibDestroyedListener.value : new System.Collections.Generic.List<ISongLibDestroyedListener>();
        // Duplicates are not checked, so adding the same listener twice stores it twice.
        listeners.Add(value);
        // Replace is called even though the list object may be unchanged. This sends the update
        // through the replace path, with the new component pointing at the same list.
        ReplaceSongLibDestroyedListener(listeners);
    }

    /// <summary>
    /// Requires the component to exist, because reading songLibDestroyedListener throws otherwise.
    /// </summary>
    public void RemoveSongLibDestroyedListener(ISongLibDestroyedListener value, bool removeComponentWhenEmpty = true) {
        var listeners = songLibDestroyedListener.value;
        // List.Remove drops only the first matching entry and does nothing if the listener is
        // absent. A listener added twice therefore stays once after one removal.
        listeners.Remove(value);
        // Example: list [a], remove a, Count is 0, so the component is removed. With
        // removeComponentWhenEmpty false, the entity keeps the component holding an empty list.
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveSongLibDestroyedListener();
        } else {
            ReplaceSongLibDestroyedListener(listeners);
        }
    }
}

public sealed partial class SongLibEntity {

    /// <summary>
    /// Holds an int. Reading it without hasSongType throws.
    /// </summary>
    public SongTypeComponent songType { get { return (SongTypeComponent)GetComponent(SongLibComponentsLookup.SongType); } }
    public bool hasSongType { get { return HasComponent(SongLibComponentsLookup.SongType); } }

    public void AddSongType(int newValue) {
        var index = SongLibComponentsLookup.SongType;
        var component = (SongTypeComponent)CreateComponent(index, typeof(SongTypeComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds when missing, otherwise replaces and pools the previous instance.
    /// </summary>
    public void ReplaceSongType(int newValue) {
        var index = SongLibComponentsLookup.SongType;
        var component = (SongTypeComponent)CreateComponent(index, typeof(SongTypeComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveSongType() {
        RemoveComponent(SongLibComponentsLookup.SongType);
    }
}

public sealed partial class SongLibEntity {

    /// <summary>
    /// The float array inside is the caller's own array, not a copy.
    /// </summary>
    public SpeedComponent speed { get { return (SpeedComponent)GetComponent(SongLibComponentsLookup.Speed); } }
    public bool hasSpeed { get { return HasComponent(SongLibComponentsLookup.Speed); } }

    /// <summary>
    /// Throws if Speed is already attached. The array is kept by reference, so later edits to it by
    /// the caller show up here.
    /// </summary>
    public void AddSpeed(float[] newValue) {
        var index = SongLibComponentsLookup.Speed;
        var component = (SpeedComponent)CreateComponent(index, typeof(SpeedComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceSpeed(float[] newValue) {
        var index = SongLibComponentsLookup.Speed;
        var component = (SpeedComponent)CreateComponent(index, typeof(SpeedComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveSpeed() {
        RemoveComponent(SongLibComponentsLookup.Speed);
    }
}

public sealed partial class SongLibEntity {

    /// <summary>
    /// Returns the component wrapping the int array given to Add or Replace.
    /// </summary>
    public StarsPercentComponent starsPercent { get { return (StarsPercentComponent)GetComponent(SongLibComponentsLookup.StarsPercent); } }
    public bool hasStarsPercent { get { return HasComponent(SongLibComponentsLookup.StarsPercent); } }

    /// <summary>
    /// Throws if StarsPercent is already attached. The array is stored by reference.
    /// </summary>
    public void AddStarsPercent(int[] newValue) {
        var index = SongLibComponentsLookup.StarsPercent;
        var component = (StarsPercentComponent)CreateComponent(index, typeof(StarsPercentComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Pass a new array to make a change go through ReplaceComponent; editing the old array in
    /// place skips it.
    /// </summary>
    public void ReplaceStarsPercent(int[] newValue) {
        var index = SongLibComponentsLookup.StarsPercent;
        var component = (StarsPercentComponent)CreateComponent(index, typeof(StarsPercentComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveStarsPercent() {
        RemoveComponent(SongLibComponentsLookup.StarsPercent);
    }
}

public sealed partial class SongLibEntity {

    /// <summary>
    /// Throws when no TrialUrl is attached, so guard with hasTrialUrl.
    /// </summary>
    public TrialUrlComponent trialUrl { get { return (TrialUrlComponent)GetComponent(SongLibComponentsLookup.TrialUrl); } }
    public bool hasTrialUrl { get { return HasComponent(SongLibComponentsLookup.TrialUrl); } }

    public void AddTrialUrl(string newValue) {
        var index = SongLibComponentsLookup.TrialUrl;
        var component = (TrialUrlComponent)CreateComponent(index, typeof(TrialUrlComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceTrialUrl(string newValue) {
        var index = SongLibComponentsLookup.TrialUrl;
        var component = (TrialUrlComponent)CreateComponent(index, typeof(TrialUrlComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveTrialUrl() {
        RemoveComponent(SongLibComponentsLookup.TrialUrl);
    }
}

public sealed partial class SongLibEntity {

    /// <summary>
    /// Throws when no YoutubeID is attached, so guard with hasYoutubeID.
    /// </summary>
    public YoutubeIDComponent youtubeID { get { return (YoutubeIDComponent)GetComponent(SongLibComponentsLookup.YoutubeID); } }
    public bool hasYoutubeID { get { return HasComponent(SongLibComponentsLookup.YoutubeID); } }

    public void AddYoutubeID(string newValue) {
        var index = SongLibComponentsLookup.YoutubeID;
        var component = (YoutubeIDComponent)CreateComponent(index, typeof(YoutubeIDComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds the component when missing, otherwise swaps in a fresh instance and pools the old one.
    /// </summary>
    public void ReplaceYoutubeID(string newValue) {
        var index = SongLibComponentsLookup.YoutubeID;
        var component = (YoutubeIDComponent)CreateComponent(index, typeof(YoutubeIDComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Throws if the entity has no YoutubeID. The removed instance returns to its pool.
    /// </summary>
    public void RemoveYoutubeID() {
        RemoveComponent(SongLibComponentsLookup.YoutubeID);
    }
}
