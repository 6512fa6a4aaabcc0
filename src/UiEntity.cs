/*
 * Gives UiEntity typed access to each component of the UI context, each one found by its
 * UiComponentsLookup index. Data components are built by CreateComponent, which in Entitas hands
 * back a pooled instance for that index when one is free, so every Add and Replace writes each
 * field before passing the instance to AddComponent or ReplaceComponent. Flag components are bool
 * properties that add a pooled or shared static instance and take it off again. Listener
 * components hold lists of subscribers; their single-subscriber Add and Remove edit that list in
 * place and then replace the component, so the entity reports a change each time.
 */
using System.Collections.Generic;
using UnityEngine;

public sealed partial class UiEntity : Entitas.Entity, IAssetEntity, IDestroyedEntity, IIdEntity, IParentEntity, IViewEntity, IVisibleEntity {

    /// <summary>
    /// Every data component below has a getter, a has-check, Add (throws if the component is
    /// already there), Replace (adds or swaps) and Remove (throws if it is absent). Flags are a
    /// bool property.
    /// </summary>
    public AnyCurrentLangListenerComponent anyCurrentLangListener { get { return (AnyCurrentLangListenerComponent)GetComponent(UiComponentsLookup.AnyCurrentLangListener); } }
    /// <summary>
    /// True only while the component is on the entity; AddAnyCurrentLangListener(value) checks it
    /// so the first subscriber starts a fresh list instead of reading a component that is not
    /// there.
    /// </summary>
    public bool hasAnyCurrentLangListener { get { return HasComponent(UiComponentsLookup.AnyCurrentLangListener); } }

    /// <summary>
    /// Stores the caller's list object itself, not a copy, so the caller and the component share it
    /// from here on and later edits by either side show up in both.
    /// </summary>
    public void AddAnyCurrentLangListener(List<IAnyCurrentLangListener> newValue) {
        var index = UiComponentsLookup.AnyCurrentLangListener;
        // CreateComponent may return an instance from this index's pool that still holds an
        // earlier list, which is why value is assigned before AddComponent puts the component on
        // the entity and raises its added event.
        var component = (AnyCurrentLangListenerComponent)CreateComponent(index, typeof(AnyCurrentLangListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Absent, the component is added; present, the new instance takes the old one's place and the
    /// old instance goes back to the pool, so no code should keep using a component object it read
    /// before this call.
    /// </summary>
    public void ReplaceAnyCurrentLangListener(List<IAnyCurrentLangListener> newValue) {
        var index = UiComponentsLookup.AnyCurrentLangListener;
        var component = (AnyCurrentLangListenerComponent)CreateComponent(index, typeof(AnyCurrentLangListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// The removed instance returns to the pool still pointing at its list; the next
    /// CreateComponent for this index overwrites that field before the instance is used again.
    /// </summary>
    public void RemoveAnyCurrentLangListener() {
        RemoveComponent(UiComponentsLookup.AnyCurrentLangListener);
    }

    /// <summary>
    /// Example: with no component, adding subscriber a builds the list [a] and the Replace call
    /// adds the component; adding b then appends to that same list object, giving [a, b], and
    /// Replace swaps in a new component holding it. A subscriber added twice is stored twice.
    /// </summary>
    public void AddAnyCurrentLangListener(IAnyCurrentLangListener value) {
        var listeners = hasAnyCurrentLangListener
            ? anyCurrentLangListener.value
            : new List<IAnyCurrentLangListener>();
        listeners.Add(value);
        // The list is edited in place, which on its own raises no event; replacing the component
        // is what makes the entity report the change to its groups and to any reactive system
        // watching this component.
        ReplaceAnyCurrentLangListener(listeners);
    }

    /// <summary>
    /// Call only while the component is present, since the list is read without a has-check.
    /// List.Remove drops the first equal entry only, and when the subscriber is not in the list
    /// nothing is removed but the component is still replaced below.
    /// </summary>
    public void RemoveAnyCurrentLangListener(IAnyCurrentLangListener value, bool removeComponentWhenEmpty = true) {
        var listeners = anyCurrentLangListener.value;
        listeners.Remove(value);
        // Continuing the example, removing a from [a, b] leaves [b] and replaces the component;
        // removing b empties the list, so the default flag takes the component off and the next
        // added subscriber starts a new list. With false, an empty-list component stays on the
        // entity.
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveAnyCurrentLangListener();
        } else {
            ReplaceAnyCurrentLangListener(listeners);
        }
    }
}

public sealed partial class UiEntity {

    /// <summary>
    /// The cast assumes the slot at this index holds an AnyMainSongListUpdateListenerComponent;
    /// read it only after hasAnyMainSongListUpdateListener is true.
    /// </summary>
    public AnyMainSongListUpdateListenerComponent anyMainSongListUpdateListener { get { return (AnyMainSongListUpdateListenerComponent)GetComponent(UiComponentsLookup.AnyMainSongListUpdateListener); } }
    public bool hasAnyMainSongListUpdateListener { get { return HasComponent(UiComponentsLookup.AnyMainSongListUpdateListener); } }

    public void AddAnyMainSongListUpdateListener(List<IAnyMainSongListUpdateListener> newValue) {
        var index = UiComponentsLookup.AnyMainSongListUpdateListener;
        var component = (AnyMainSongListUpdateListenerComponent)CreateComponent(index, typeof(AnyMainSongListUpdateListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceAnyMainSongListUpdateListener(List<IAnyMainSongListUpdateListener> newValue) {
        var index = UiComponentsLookup.AnyMainSongListUpdateListener;
        var component = (AnyMainSongListUpdateListenerComponent)CreateComponent(index, typeof(AnyMainSongListUpdateListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAnyMainSongListUpdateListener() {
        RemoveComponent(UiComponentsLookup.AnyMainSongListUpdateListener);
    }

    public void AddAnyMainSongListUpdateListener(IAnyMainSongListUpdateListener value) {
        var listeners = hasAnyMainSongListUpdateListener
            ? anyMainSongListUpdateListener.value
            : new List<IAnyMainSongListUpdateListener>();
        listeners.Add(value);
        // The list has already grown in place; this Replace is what signals the change, and
        // without it the new subscriber would sit in the list with no event raised.
        ReplaceAnyMainSongListUpdateListener(listeners);
    }

    public void RemoveAnyMainSongListUpdateListener(IAnyMainSongListUpdateListener value, bool removeComponentWhenEmpty = true) {
        var listeners = anyMainSongListUpdateListener.value;
        listeners.Remove(value);
        // Once an emptied list takes the component off, hasAnyMainSongListUpdateListener turns
        // false and further removals through this method fail until a subscriber is added again.
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveAnyMainSongListUpdateListener();
        } else {
            ReplaceAnyMainSongListUpdateListener(listeners);
        }
    }
}

public sealed partial class UiEntity {

    /// <summary>
    /// The component carries a single name field; null is stored as given, with no check of the
    /// value.
    /// </summary>
    public AssetComponent asset { get { return (AssetComponent)GetComponent(UiComponentsLookup.Asset); } }
    public bool hasAsset { get { return HasComponent(UiComponentsLookup.Asset); } }

    public void AddAsset(string newName) {
        var index = UiComponentsLookup.Asset;
        var component = (AssetComponent)CreateComponent(index, typeof(AssetComponent));
        component.name = newName;
        AddComponent(index, component);
    }

    /// <summary>
    /// Even when newName equals the current name, a new instance replaces the old one, so the
    /// entity still reports a replacement; callers that want no event for an unchanged name must
    /// compare first.
    /// </summary>
    public void ReplaceAsset(string newName) {
        var index = UiComponentsLookup.Asset;
        var component = (AssetComponent)CreateComponent(index, typeof(AssetComponent));
        component.name = newName;
        ReplaceComponent(index, component);
    }

    public void RemoveAsset() {
        RemoveComponent(UiComponentsLookup.Asset);
    }
}

public sealed partial class UiEntity {

    public BattleGuideTipsComponent battleGuideTips { get { return (BattleGuideTipsComponent)GetComponent(UiComponentsLookup.BattleGuideTips); } }
    public bool hasBattleGuideTips { get { return HasComponent(UiComponentsLookup.BattleGuideTips); } }

    /// <summary>
    /// Stores the SongModel reference without copying it, so later changes to that model, such as a
    /// further InitWithData call on it, are seen by anything reading battleGuideTips.value.
    /// </summary>
    public void AddBattleGuideTips(SongModel newValue) {
        var index = UiComponentsLookup.BattleGuideTips;
        var component = (BattleGuideTipsComponent)CreateComponent(index, typeof(BattleGuideTipsComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleGuideTips(SongModel newValue) {
        var index = UiComponentsLookup.BattleGuideTips;
        var component = (BattleGuideTipsComponent)CreateComponent(index, typeof(BattleGuideTipsComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleGuideTips() {
        RemoveComponent(UiComponentsLookup.BattleGuideTips);
    }
}

public sealed partial class UiEntity {

    public ChildrenComponent children { get { return (ChildrenComponent)GetComponent(UiComponentsLookup.Children); } }
    public bool hasChildren { get { return HasComponent(UiComponentsLookup.Children); } }

    /// <summary>
    /// The List&lt;int&gt; is kept by reference; adding or removing ids in it later raises no
    /// entity event unless ReplaceChildren is called with the list again.
    /// </summary>
    public void AddChildren(List<int> newValue) {
        var index = UiComponentsLookup.Children;
        var component = (ChildrenComponent)CreateComponent(index, typeof(ChildrenComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Passing the list the component already holds still builds a fresh component around it, which
    /// is how in-place edits to the id list get announced.
    /// </summary>
    public void ReplaceChildren(List<int> newValue) {
        var index = UiComponentsLookup.Children;
        var component = (ChildrenComponent)CreateComponent(index, typeof(ChildrenComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveChildren() {
        RemoveComponent(UiComponentsLookup.Children);
    }
}

public sealed partial class UiEntity {

    public CurrentLangComponent currentLang { get { return (CurrentLangComponent)GetComponent(UiComponentsLookup.CurrentLang); } }
    public bool hasCurrentLang { get { return HasComponent(UiComponentsLookup.CurrentLang); } }

    /// <summary>
    /// The string goes into the Lang field as given, with no check of its value.
    /// </summary>
    public void AddCurrentLang(string newLang) {
        var index = UiComponentsLookup.CurrentLang;
        var component = (CurrentLangComponent)CreateComponent(index, typeof(CurrentLangComponent));
        component.Lang = newLang;
        AddComponent(index, component);
    }

    public void ReplaceCurrentLang(string newLang) {
        var index = UiComponentsLookup.CurrentLang;
        var component = (CurrentLangComponent)CreateComponent(index, typeof(CurrentLangComponent));
        component.Lang = newLang;
        ReplaceComponent(index, component);
    }

    public void RemoveCurrentLang() {
        RemoveComponent(UiComponentsLookup.CurrentLang);
    }
}

public sealed partial class UiEntity {

    /// <summary>
    /// Handed out only when the pool for this index is empty; every UiEntity that sets the flag at
    /// such a time gets this same instance, and the setter writes no fields into it.
    /// </summary>
    static readonly DestroyedComponent destroyedComponent = new DestroyedComponent();

    public bool isDestroyed {
        get { return HasComponent(UiComponentsLookup.Destroyed); }
        set {
            // Assigning the value the entity already has does nothing and raises no event; this
            // guard also keeps AddComponent from running on an entity that has the flag, or
            // RemoveComponent on one that lacks it.
            if (value != isDestroyed) {
                var index = UiComponentsLookup.Destroyed;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    // A pooled instance is preferred over the shared one; after a removal the
                    // instance, shared or not, sits in the pool and can be given to the next
                    // entity that sets the flag.
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : destroyedComponent;

                    AddComponent(index, component);
                } else {
                    // Example: isDestroyed = true on a fresh entity adds the component and raises
                    // the added event; true again is skipped by the guard; false then removes it
                    // and raises the removed event.
                    RemoveComponent(index);
                }
            }
        }
    }
}

public sealed partial class UiEntity {

    public FlyCoinsComponent flyCoins { get { return (FlyCoinsComponent)GetComponent(UiComponentsLookup.FlyCoins); } }
    public bool hasFlyCoins { get { return HasComponent(UiComponentsLookup.FlyCoins); } }

    /// <summary>
    /// Both fields must be given on every Add and Replace; one cannot be changed while keeping the
    /// other except by passing the current value back in.
    /// </summary>
    public void AddFlyCoins(int newOriCoins, bool newPlayAnim) {
        var index = UiComponentsLookup.FlyCoins;
        var component = (FlyCoinsComponent)CreateComponent(index, typeof(FlyCoinsComponent));
        component.oriCoins = newOriCoins;
        component.playAnim = newPlayAnim;
        AddComponent(index, component);
    }

    /// <summary>
    /// Example: to stop the animation but keep the count, call ReplaceFlyCoins(flyCoins.oriCoins,
    /// false); the argument is read before the old component is replaced and pooled, so the count
    /// carries over.
    /// </summary>
    public void ReplaceFlyCoins(int newOriCoins, bool newPlayAnim) {
        var index = UiComponentsLookup.FlyCoins;
        var component = (FlyCoinsComponent)CreateComponent(index, typeof(FlyCoinsComponent));
        component.oriCoins = newOriCoins;
        component.playAnim = newPlayAnim;
        ReplaceComponent(index, component);
    }

    public void RemoveFlyCoins() {
        RemoveComponent(UiComponentsLookup.FlyCoins);
    }
}

public sealed partial class UiEntity {

    public FlyStarsComponent flyStars { get { return (FlyStarsComponent)GetComponent(UiComponentsLookup.FlyStars); } }
    public bool hasFlyStars { get { return HasComponent(UiComponentsLookup.FlyStars); } }

    public void AddFlyStars(int newOriStars, bool newPlayAnim) {
        var index = UiComponentsLookup.FlyStars;
        var component = (FlyStarsComponent)CreateComponent(index, typeof(FlyStarsComponent));
        component.oriStars = newOriStars;
        component.playAnim = newPlayAnim;
        AddComponent(index, component);
    }

    /// <summary>
    /// Same shape as FlyCoins with oriStars in place of oriCoins; after this call flyStars returns
    /// the new instance, not the one a caller read before.
    /// </summary>
    public void ReplaceFlyStars(int newOriStars, bool newPlayAnim) {
        var index = UiComponentsLookup.FlyStars;
        var component = (FlyStarsComponent)CreateComponent(index, typeof(FlyStarsComponent));
        component.oriStars = newOriStars;
        component.playAnim = newPlayAnim;
        ReplaceComponent(index, component);
    }

    public void RemoveFlyStars() {
        RemoveComponent(UiComponentsLookup.FlyStars);
    }
}

public sealed partial class UiEntity {

    public IdComponent id { get { return (IdComponent)GetComponent(UiComponentsLookup.Id); } }
    public bool hasId { get { return HasComponent(UiComponentsLookup.Id); } }

    /// <summary>
    /// Any int, zero or negative included, is stored as is; nothing in this method compares it with
    /// other entities' ids.
    /// </summary>
    public void AddId(int newValue) {
        var index = UiComponentsLookup.Id;
        var component = (IdComponent)CreateComponent(index, typeof(IdComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceId(int newValue) {
        var index = UiComponentsLookup.Id;
        var component = (IdComponent)CreateComponent(index, typeof(IdComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveId() {
        RemoveComponent(UiComponentsLookup.Id);
    }
}

public sealed partial class UiEntity {

    public LoadingInfoComponent loadingInfo { get { return (LoadingInfoComponent)GetComponent(UiComponentsLookup.LoadingInfo); } }
    public bool hasLoadingInfo { get { return HasComponent(UiComponentsLookup.LoadingInfo); } }

    /// <summary>
    /// songId and resCount are stored as given; no range check is made, so a zero or negative count
    /// is kept.
    /// </summary>
    public void AddLoadingInfo(string newSongId, int newResCount) {
        var index = UiComponentsLookup.LoadingInfo;
        var component = (LoadingInfoComponent)CreateComponent(index, typeof(LoadingInfoComponent));
        component.songId = newSongId;
        component.resCount = newResCount;
        AddComponent(index, component);
    }

    /// <summary>
    /// Both values are written together; replacing only the song while keeping the count means
    /// passing loadingInfo.resCount back in.
    /// </summary>
    public void ReplaceLoadingInfo(string newSongId, int newResCount) {
        var index = UiComponentsLookup.LoadingInfo;
        var component = (LoadingInfoComponent)CreateComponent(index, typeof(LoadingInfoComponent));
        component.songId = newSongId;
        component.resCount = newResCount;
        ReplaceComponent(index, component);
    }

    public void RemoveLoadingInfo() {
        RemoveComponent(UiComponentsLookup.LoadingInfo);
    }
}

public sealed partial class UiEntity {

    /// <summary>
    /// Shared fallback for the MainSongListUpdate flag, handed out when this index's pool is empty,
    /// just as with the Destroyed flag.
    /// </summary>
    static readonly MainSongListUpdateComponent mainSongListUpdateComponent = new MainSongListUpdateComponent();

    public bool isMainSongListUpdate {
        get { return HasComponent(UiComponentsLookup.MainSongListUpdate); }
        set {
            // Because of this guard, setting the flag true on an entity that already has it raises
            // no second added event; to signal again, the flag must first be set false.
            if (value != isMainSongListUpdate) {
                var index = UiComponentsLookup.MainSongListUpdate;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : mainSongListUpdateComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }
}

public sealed partial class UiEntity {

    public MessageComponent message { get { return (MessageComponent)GetComponent(UiComponentsLookup.Message); } }
    public bool hasMessage { get { return HasComponent(UiComponentsLookup.Message); } }

    public void AddMessage(string newValue) {
        var index = UiComponentsLookup.Message;
        var component = (MessageComponent)CreateComponent(index, typeof(MessageComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replacing raises a replaced event without the earlier message having to be removed first.
    /// </summary>
    public void ReplaceMessage(string newValue) {
        var index = UiComponentsLookup.Message;
        var component = (MessageComponent)CreateComponent(index, typeof(MessageComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveMessage() {
        RemoveComponent(UiComponentsLookup.Message);
    }
}

public sealed partial class UiEntity {

    public MessageListenerComponent messageListener { get { return (MessageListenerComponent)GetComponent(UiComponentsLookup.MessageListener); } }
    public bool hasMessageListener { get { return HasComponent(UiComponentsLookup.MessageListener); } }

    public void AddMessageListener(List<IMessageListener> newValue) {
        var index = UiComponentsLookup.MessageListener;
        var component = (MessageListenerComponent)CreateComponent(index, typeof(MessageListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceMessageListener(List<IMessageListener> newValue) {
        var index = UiComponentsLookup.MessageListener;
        var component = (MessageListenerComponent)CreateComponent(index, typeof(MessageListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveMessageListener() {
        RemoveComponent(UiComponentsLookup.MessageListener);
    }

    /// <summary>
    /// The existing list, or a new one when the component is absent, gets the subscriber appended
    /// and is then put back through ReplaceMessageListener.
    /// </summary>
    public void AddMessageListener(IMessageListener value) {
        var listeners = hasMessageListener
            ? messageListener.value
            : new List<IMessageListener>();
        listeners.Add(value);
        ReplaceMessageListener(listeners);
    }

    /// <summary>
    /// If this removal empties the list with the default flag, messageListener is gone afterwards,
    /// so a later removal on this entity needs hasMessageListener checked first.
    /// </summary>
    public void RemoveMessageListener(IMessageListener value, bool removeComponentWhenEmpty = true) {
        var listeners = messageListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveMessageListener();
        } else {
            ReplaceMessageListener(listeners);
        }
    }
}

public sealed partial class UiEntity {

    public MsgBoxComponent msgBox { get { return (MsgBoxComponent)GetComponent(UiComponentsLookup.MsgBox); } }
    public bool hasMsgBox { get { return HasComponent(UiComponentsLookup.MsgBox); } }

    /// <summary>
    /// Six values go in together: the title and content texts, then Txt1 and Txt2 with Action1 and
    /// Action2. Null actions are stored as null; this method neither checks nor calls them.
    /// </summary>
    public void AddMsgBox(string newTxtTitle, string newTxtContent, string newTxt1, string newTxt2, System.Action newAction1, System.Action newAction2) {
        var index = UiComponentsLookup.MsgBox;
        var component = (MsgBoxComponent)CreateComponent(index, typeof(MsgBoxComponent));
        component.TxtTitle = newTxtTitle;
        component.TxtContent = newTxtContent;
        component.Txt1 = newTxt1;
        component.Txt2 = newTxt2;
        component.Action1 = newAction1;
        component.Action2 = newAction2;
        AddComponent(index, component);
    }

    /// <summary>
    /// Every field is overwritten, so replacing keeps nothing from the previous one; pass the old
    /// actions again to keep them.
    /// </summary>
    public void ReplaceMsgBox(string newTxtTitle, string newTxtContent, string newTxt1, string newTxt2, System.Action newAction1, System.Action newAction2) {
        var index = UiComponentsLookup.MsgBox;
        var component = (MsgBoxComponent)CreateComponent(index, typeof(MsgBoxComponent));
        component.TxtTitle = newTxtTitle;
        component.TxtContent = newTxtContent;
        component.Txt1 = newTxt1;
        component.Txt2 = newTxt2;
        component.Action1 = newAction1;
        component.Action2 = newAction2;
        ReplaceComponent(index, component);
    }

    public void RemoveMsgBox() {
        RemoveComponent(UiComponentsLookup.MsgBox);
    }
}

public sealed partial class UiEntity {

    public NewSongsComponent newSongs { get { return (NewSongsComponent)GetComponent(UiComponentsLookup.NewSongs); } }
    public bool hasNewSongs { get { return HasComponent(UiComponentsLookup.NewSongs); } }

    /// <summary>
    /// songIndexs is kept by reference, like the other list fields; oriStarCount and nowStarCount
    /// are stored as given, with no check between them.
    /// </summary>
    public void AddNewSongs(List<int> newSongIndexs, int newOriStarCount, int newNowStarCount) {
        var index = UiComponentsLookup.NewSongs;
        var component = (NewSongsComponent)CreateComponent(index, typeof(NewSongsComponent));
        component.songIndexs = newSongIndexs;
        component.oriStarCount = newOriStarCount;
        component.nowStarCount = newNowStarCount;
        AddComponent(index, component);
    }

    public void ReplaceNewSongs(List<int> newSongIndexs, int newOriStarCount, int newNowStarCount) {
        var index = UiComponentsLookup.NewSongs;
        var component = (NewSongsComponent)CreateComponent(index, typeof(NewSongsComponent));
        component.songIndexs = newSongIndexs;
        component.oriStarCount = newOriStarCount;
        component.nowStarCount = newNowStarCount;
        ReplaceComponent(index, component);
    }

    public void RemoveNewSongs() {
        RemoveComponent(UiComponentsLookup.NewSongs);
    }
}

public sealed partial class UiEntity {

    public ParentComponent parent { get { return (ParentComponent)GetComponent(UiComponentsLookup.Parent); } }
    public bool hasParent { get { return HasComponent(UiComponentsLookup.Parent); } }

    /// <summary>
    /// The parent is held as an int and is not checked here against any entity's id.
    /// </summary>
    public void AddParent(int newValue) {
        var index = UiComponentsLookup.Parent;
        var component = (ParentComponent)CreateComponent(index, typeof(ParentComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceParent(int newValue) {
        var index = UiComponentsLookup.Parent;
        var component = (ParentComponent)CreateComponent(index, typeof(ParentComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveParent() {
        RemoveComponent(UiComponentsLookup.Parent);
    }
}

public sealed partial class UiEntity {

    public PurchaseSongInfoComponent purchaseSongInfo { get { return (PurchaseSongInfoComponent)GetComponent(UiComponentsLookup.PurchaseSongInfo); } }
    public bool hasPurchaseSongInfo { get { return HasComponent(UiComponentsLookup.PurchaseSongInfo); } }

    /// <summary>
    /// Takes the index first and the id second; both are stored together in one component.
    /// </summary>
    public void AddPurchaseSongInfo(int newSongIndex, string newSongId) {
        var index = UiComponentsLookup.PurchaseSongInfo;
        var component = (PurchaseSongInfoComponent)CreateComponent(index, typeof(PurchaseSongInfoComponent));
        component.songIndex = newSongIndex;
        component.songId = newSongId;
        AddComponent(index, component);
    }

    public void ReplacePurchaseSongInfo(int newSongIndex, string newSongId) {
        var index = UiComponentsLookup.PurchaseSongInfo;
        var component = (PurchaseSongInfoComponent)CreateComponent(index, typeof(PurchaseSongInfoComponent));
        component.songIndex = newSongIndex;
        component.songId = newSongId;
        ReplaceComponent(index, component);
    }

    public void RemovePurchaseSongInfo() {
        RemoveComponent(UiComponentsLookup.PurchaseSongInfo);
    }
}

public sealed partial class UiEntity {

    public RefreshCoinComponent refreshCoin { get { return (RefreshCoinComponent)GetComponent(UiComponentsLookup.RefreshCoin); } }
    public bool hasRefreshCoin { get { return HasComponent(UiComponentsLookup.RefreshCoin); } }

    /// <summary>
    /// Unlike the flag properties, this holds a bool value: ReplaceRefreshCoin(false) keeps the
    /// component on the entity with value false, which differs from RemoveRefreshCoin taking it
    /// off. Code that tests hasRefreshCoin alone sees both true and false as present.
    /// </summary>
    public void AddRefreshCoin(bool newValue) {
        var index = UiComponentsLookup.RefreshCoin;
        var component = (RefreshCoinComponent)CreateComponent(index, typeof(RefreshCoinComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceRefreshCoin(bool newValue) {
        var index = UiComponentsLookup.RefreshCoin;
        var component = (RefreshCoinComponent)CreateComponent(index, typeof(RefreshCoinComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveRefreshCoin() {
        RemoveComponent(UiComponentsLookup.RefreshCoin);
    }
}

public sealed partial class UiEntity {

    /// <summary>
    /// Fallback instance for the RefreshCollectionList flag, used only when the pool for its index
    /// is empty.
    /// </summary>
    static readonly RefreshCollectionListComponent refreshCollectionListComponent = new RefreshCollectionListComponent();

    public bool isRefreshCollectionList {
        get { return HasComponent(UiComponentsLookup.RefreshCollectionList); }
        set {
            // Setting true and then false adds and then removes the component, raising the added
            // and then the removed event; the entity ends as it began.
            if (value != isRefreshCollectionList) {
                var index = UiComponentsLookup.RefreshCollectionList;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : refreshCollectionListComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }
}

public sealed partial class UiEntity {

    public RefreshEnergyComponent refreshEnergy { get { return (RefreshEnergyComponent)GetComponent(UiComponentsLookup.RefreshEnergy); } }
    public bool hasRefreshEnergy { get { return HasComponent(UiComponentsLookup.RefreshEnergy); } }

    /// <summary>
    /// Holds a bool like RefreshCoin; a component with value false is still present, so
    /// hasRefreshEnergy is true for it.
    /// </summary>
    public void AddRefreshEnergy(bool newValue) {
        var index = UiComponentsLookup.RefreshEnergy;
        var component = (RefreshEnergyComponent)CreateComponent(index, typeof(RefreshEnergyComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceRefreshEnergy(bool newValue) {
        var index = UiComponentsLookup.RefreshEnergy;
        var component = (RefreshEnergyComponent)CreateComponent(index, typeof(RefreshEnergyComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveRefreshEnergy() {
        RemoveComponent(UiComponentsLookup.RefreshEnergy);
    }
}

public sealed partial class UiEntity {

    public SongRankListItemComponent songRankListItem { get { return (SongRankListItemComponent)GetComponent(UiComponentsLookup.SongRankListItem); } }
    public bool hasSongRankListItem { get { return HasComponent(UiComponentsLookup.SongRankListItem); } }

    /// <summary>
    /// All six parameters are strings, stored in the order rank, score, stars, name, headUrl, uid;
    /// arguments passed in the wrong order still compile and land in the wrong fields.
    /// </summary>
    public void AddSongRankListItem(string newRank, string newScore, string newStars, string newName, string newHeadUrl, string newUid) {
        var index = UiComponentsLookup.SongRankListItem;
        var component = (SongRankListItemComponent)CreateComponent(index, typeof(SongRankListItemComponent));
        component.rank = newRank;
        component.score = newScore;
        component.stars = newStars;
        component.name = newName;
        component.headUrl = newHeadUrl;
        component.uid = newUid;
        AddComponent(index, component);
    }

    /// <summary>
    /// No field is parsed or checked; each string is stored as given, null included.
    /// </summary>
    public void ReplaceSongRankListItem(string newRank, string newScore, string newStars, string newName, string newHeadUrl, string newUid) {
        var index = UiComponentsLookup.SongRankListItem;
        var component = (SongRankListItemComponent)CreateComponent(index, typeof(SongRankListItemComponent));
        component.rank = newRank;
        component.score = newScore;
        component.stars = newStars;
        component.name = newName;
        component.headUrl = newHeadUrl;
        component.uid = newUid;
        ReplaceComponent(index, component);
    }

    public void RemoveSongRankListItem() {
        RemoveComponent(UiComponentsLookup.SongRankListItem);
    }
}

public sealed partial class UiEntity {

    public SongRankSongComponent songRankSong { get { return (SongRankSongComponent)GetComponent(UiComponentsLookup.SongRankSong); } }
    public bool hasSongRankSong { get { return HasComponent(UiComponentsLookup.SongRankSong); } }

    /// <summary>
    /// The same index-and-id pair as PurchaseSongInfo, kept in a separate component; an entity can
    /// hold either, both or neither.
    /// </summary>
    public void AddSongRankSong(int newSongIndex, string newSongId) {
        var index = UiComponentsLookup.SongRankSong;
        var component = (SongRankSongComponent)CreateComponent(index, typeof(SongRankSongComponent));
        component.songIndex = newSongIndex;
        component.songId = newSongId;
        AddComponent(index, component);
    }

    public void ReplaceSongRankSong(int newSongIndex, string newSongId) {
        var index = UiComponentsLookup.SongRankSong;
        var component = (SongRankSongComponent)CreateComponent(index, typeof(SongRankSongComponent));
        component.songIndex = newSongIndex;
        component.songId = newSongId;
        ReplaceComponent(index, component);
    }

    public void RemoveSongRankSong() {
        RemoveComponent(UiComponentsLookup.SongRankSong);
    }
}

public sealed partial class UiEntity {

    public SortOrderComponent sortOrder { get { return (SortOrderComponent)GetComponent(UiComponentsLookup.SortOrder); } }
    public bool hasSortOrder { get { return HasComponent(UiComponentsLookup.SortOrder); } }

    /// <summary>
    /// Any int is accepted; nothing here orders or clamps it.
    /// </summary>
    public void AddSortOrder(int newValue) {
        var index = UiComponentsLookup.SortOrder;
        var component = (SortOrderComponent)CreateComponent(index, typeof(SortOrderComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// A new instance is made each time, so the entity reports a replacement even when the value is
    /// unchanged.
    /// </summary>
    public void ReplaceSortOrder(int newValue) {
        var index = UiComponentsLookup.SortOrder;
        var component = (SortOrderComponent)CreateComponent(index, typeof(SortOrderComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveSortOrder() {
        RemoveComponent(UiComponentsLookup.SortOrder);
    }
}

public sealed partial class UiEntity {

    public SortOrderListenerComponent sortOrderListener { get { return (SortOrderListenerComponent)GetComponent(UiComponentsLookup.SortOrderListener); } }
    public bool hasSortOrderListener { get { return HasComponent(UiComponentsLookup.SortOrderListener); } }

    public void AddSortOrderListener(List<ISortOrderListener> newValue) {
        var index = UiComponentsLookup.SortOrderListener;
        var component = (SortOrderListenerComponent)CreateComponent(index, typeof(SortOrderListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceSortOrderListener(List<ISortOrderListener> newValue) {
        var index = UiComponentsLookup.SortOrderListener;
        var component = (SortOrderListenerComponent)CreateComponent(index, typeof(SortOrderListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveSortOrderListener() {
        RemoveComponent(UiComponentsLookup.SortOrderListener);
    }

    /// <summary>
    /// Adding the first subscriber creates the list and the component in one step through
    /// ReplaceSortOrderListener; AddSortOrderListener(list) need not be called first.
    /// </summary>
    public void AddSortOrderListener(ISortOrderListener value) {
        var listeners = hasSortOrderListener
            ? sortOrderListener.value
            : new List<ISortOrderListener>();
        listeners.Add(value);
        ReplaceSortOrderListener(listeners);
    }

    /// <summary>
    /// A subscriber that was added twice needs two removals before it is gone; the component comes
    /// off only when the last entry leaves and removeComponentWhenEmpty is true.
    /// </summary>
    public void RemoveSortOrderListener(ISortOrderListener value, bool removeComponentWhenEmpty = true) {
        var listeners = sortOrderListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveSortOrderListener();
        } else {
            ReplaceSortOrderListener(listeners);
        }
    }
}

public sealed partial class UiEntity {

    public UiAnyAssetListenerComponent uiAnyAssetListener { get { return (UiAnyAssetListenerComponent)GetComponent(UiComponentsLookup.UiAnyAssetListener); } }
    public bool hasUiAnyAssetListener { get { return HasComponent(UiComponentsLookup.UiAnyAssetListener); } }

    public void AddUiAnyAssetListener(List<IUiAnyAssetListener> newValue) {
        var index = UiComponentsLookup.UiAnyAssetListener;
        var component = (UiAnyAssetListenerComponent)CreateComponent(index, typeof(UiAnyAssetListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceUiAnyAssetListener(List<IUiAnyAssetListener> newValue) {
        var index = UiComponentsLookup.UiAnyAssetListener;
        var component = (UiAnyAssetListenerComponent)CreateComponent(index, typeof(UiAnyAssetListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveUiAnyAssetListener() {
        RemoveComponent(UiComponentsLookup.UiAnyAssetListener);
    }

    /// <summary>
    /// Removal later finds the subscriber with the list's default equality, so pass the same object
    /// that was added, or one equal to it.
    /// </summary>
    public void AddUiAnyAssetListener(IUiAnyAssetListener value) {
        var listeners = hasUiAnyAssetListener
            ? uiAnyAssetListener.value
            : new List<IUiAnyAssetListener>();
        listeners.Add(value);
        ReplaceUiAnyAssetListener(listeners);
    }

    /// <summary>
    /// When other entries remain, the component is replaced with the shortened list rather than
    /// removed.
    /// </summary>
    public void RemoveUiAnyAssetListener(IUiAnyAssetListener value, bool removeComponentWhenEmpty = true) {
        var listeners = uiAnyAssetListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveUiAnyAssetListener();
        } else {
            ReplaceUiAnyAssetListener(listeners);
        }
    }
}

public sealed partial class UiEntity {

    public UiDestroyedListenerComponent uiDestroyedListener { get { return (UiDestroyedListenerComponent)GetComponent(UiComponentsLookup.UiDestroyedListener); } }
    public bool hasUiDestroyedListener { get { return HasComponent(UiComponentsLookup.UiDestroyedListener); } }

    public void AddUiDestroyedListener(List<IUiDestroyedListener> newValue) {
        var index = UiComponentsLookup.UiDestroyedListener;
        var component = (UiDestroyedListenerComponent)CreateComponent(index, typeof(UiDestroyedListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceUiDestroyedListener(List<IUiDestroyedListener> newValue) {
        var index = UiComponentsLookup.UiDestroyedListener;
        var component = (UiDestroyedListenerComponent)CreateComponent(index, typeof(UiDestroyedListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveUiDestroyedListener() {
        RemoveComponent(UiComponentsLookup.UiDestroyedListener);
    }

    /// <summary>
    /// Each call replaces the component, so adding three subscribers one by one to an entity
    /// without the component raises one added event and then two replaced events.
    /// </summary>
    public void AddUiDestroyedListener(IUiDestroyedListener value) {
        var listeners = hasUiDestroyedListener
            ? uiDestroyedListener.value
            : new List<IUiDestroyedListener>();
        listeners.Add(value);
        ReplaceUiDestroyedListener(listeners);
    }

    /// <summary>
    /// With removeComponentWhenEmpty false, the last removal leaves the component in place holding
    /// an empty list, and hasUiDestroyedListener stays true.
    /// </summary>
    public void RemoveUiDestroyedListener(IUiDestroyedListener value, bool removeComponentWhenEmpty = true) {
        var listeners = uiDestroyedListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveUiDestroyedListener();
        } else {
            ReplaceUiDestroyedListener(listeners);
        }
    }
}

public sealed partial class UiEntity {

    /// <summary>
    /// The value is stored as object; callers cast it to the type they put in.
    /// </summary>
    public UiParameterComponent uiParameter { get { return (UiParameterComponent)GetComponent(UiComponentsLookup.UiParameter); } }
    public bool hasUiParameter { get { return HasComponent(UiComponentsLookup.UiParameter); } }

    /// <summary>
    /// A value type passed here is boxed into the object field; reading it back needs an unboxing
    /// cast to exactly that type, so an int stored here cannot be cast straight to long.
    /// </summary>
    public void AddUiParameter(object newValue) {
        var index = UiComponentsLookup.UiParameter;
        var component = (UiParameterComponent)CreateComponent(index, typeof(UiParameterComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Any object, null included, replaces the previous one; nothing records which type was stored.
    /// </summary>
    public void ReplaceUiParameter(object newValue) {
        var index = UiComponentsLookup.UiParameter;
        var component = (UiParameterComponent)CreateComponent(index, typeof(UiParameterComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveUiParameter() {
        RemoveComponent(UiComponentsLookup.UiParameter);
    }
}

public sealed partial class UiEntity {

    public UiParentListenerComponent uiParentListener { get { return (UiParentListenerComponent)GetComponent(UiComponentsLookup.UiParentListener); } }
    public bool hasUiParentListener { get { return HasComponent(UiComponentsLookup.UiParentListener); } }

    public void AddUiParentListener(List<IUiParentListener> newValue) {
        var index = UiComponentsLookup.UiParentListener;
        var component = (UiParentListenerComponent)CreateComponent(index, typeof(UiParentListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceUiParentListener(List<IUiParentListener> newValue) {
        var index = UiComponentsLookup.UiParentListener;
        var component = (UiParentListenerComponent)CreateComponent(index, typeof(UiParentListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveUiParentListener() {
        RemoveComponent(UiComponentsLookup.UiParentListener);
    }

    /// <summary>
    /// When the component is absent the helper starts a new list rather than failing, so the first
    /// subscriber may be added at any time.
    /// </summary>
    public void AddUiParentListener(IUiParentListener value) {
        var listeners = hasUiParentListener
            ? uiParentListener.value
            : new List<IUiParentListener>();
        listeners.Add(value);
        ReplaceUiParentListener(listeners);
    }

    /// <summary>
    /// Reading uiParentListener fails on an entity without the component; check hasUiParentListener
    /// first when unsure.
    /// </summary>
    public void RemoveUiParentListener(IUiParentListener value, bool removeComponentWhenEmpty = true) {
        var listeners = uiParentListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveUiParentListener();
        } else {
            ReplaceUiParentListener(listeners);
        }
    }
}

public sealed partial class UiEntity {

    public UiParentRemovedListenerComponent uiParentRemovedListener { get { return (UiParentRemovedListenerComponent)GetComponent(UiComponentsLookup.UiParentRemovedListener); } }
    public bool hasUiParentRemovedListener { get { return HasComponent(UiComponentsLookup.UiParentRemovedListener); } }

    public void AddUiParentRemovedListener(List<IUiParentRemovedListener> newValue) {
        var index = UiComponentsLookup.UiParentRemovedListener;
        var component = (UiParentRemovedListenerComponent)CreateComponent(index, typeof(UiParentRemovedListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceUiParentRemovedListener(List<IUiParentRemovedListener> newValue) {
        var index = UiComponentsLookup.UiParentRemovedListener;
        var component = (UiParentRemovedListenerComponent)CreateComponent(index, typeof(UiParentRemovedListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveUiParentRemovedListener() {
        RemoveComponent(UiComponentsLookup.UiParentRemovedListener);
    }

    /// <summary>
    /// This list is separate from the one in uiParentListener; a subscriber that wants both kinds
    /// of notice must be added to each list on its own.
    /// </summary>
    public void AddUiParentRemovedListener(IUiParentRemovedListener value) {
        var listeners = hasUiParentRemovedListener
            ? uiParentRemovedListener.value
            : new List<IUiParentRemovedListener>();
        listeners.Add(value);
        ReplaceUiParentRemovedListener(listeners);
    }

    public void RemoveUiParentRemovedListener(IUiParentRemovedListener value, bool removeComponentWhenEmpty = true) {
        var listeners = uiParentRemovedListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveUiParentRemovedListener();
        } else {
            ReplaceUiParentRemovedListener(listeners);
        }
    }
}

public sealed partial class UiEntity {

    /// <summary>
    /// Fallback for the UIRoot flag when its pool is empty, shared by every entity that takes it.
    /// </summary>
    static readonly UIRootComponent uIRootComponent = new UIRootComponent();

    public bool isUIRoot {
        get { return HasComponent(UiComponentsLookup.UIRoot); }
        set {
            // The guard makes isUIRoot = true on an entity that already has it a no-op; nothing
            // here limits how many entities carry the flag at once.
            if (value != isUIRoot) {
                var index = UiComponentsLookup.UIRoot;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : uIRootComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }
}

public sealed partial class UiEntity {

    static readonly UITriggerComponent uITriggerComponent = new UITriggerComponent();

    public bool isUITrigger {
        get { return HasComponent(UiComponentsLookup.UITrigger); }
        set {
            // Setting true adds the flag with an added event and setting false removes it with a
            // removed event; each happens only when the value actually changes.
            if (value != isUITrigger) {
                var index = UiComponentsLookup.UITrigger;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : uITriggerComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }
}

public sealed partial class UiEntity {

    public UITypeComponent uIType { get { return (UITypeComponent)GetComponent(UiComponentsLookup.UIType); } }
    public bool hasUIType { get { return HasComponent(UiComponentsLookup.UIType); } }

    /// <summary>
    /// Stores the UiType value given; Replace with a different value swaps the instance in the same
    /// slot rather than adding a second component.
    /// </summary>
    public void AddUIType(UiType newValue) {
        var index = UiComponentsLookup.UIType;
        var component = (UITypeComponent)CreateComponent(index, typeof(UITypeComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceUIType(UiType newValue) {
        var index = UiComponentsLookup.UIType;
        var component = (UITypeComponent)CreateComponent(index, typeof(UITypeComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveUIType() {
        RemoveComponent(UiComponentsLookup.UIType);
    }
}

public sealed partial class UiEntity {

    public UiVisibleListenerComponent uiVisibleListener { get { return (UiVisibleListenerComponent)GetComponent(UiComponentsLookup.UiVisibleListener); } }
    public bool hasUiVisibleListener { get { return HasComponent(UiComponentsLookup.UiVisibleListener); } }

    public void AddUiVisibleListener(List<IUiVisibleListener> newValue) {
        var index = UiComponentsLookup.UiVisibleListener;
        var component = (UiVisibleListenerComponent)CreateComponent(index, typeof(UiVisibleListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceUiVisibleListener(List<IUiVisibleListener> newValue) {
        var index = UiComponentsLookup.UiVisibleListener;
        var component = (UiVisibleListenerComponent)CreateComponent(index, typeof(UiVisibleListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveUiVisibleListener() {
        RemoveComponent(UiComponentsLookup.UiVisibleListener);
    }

    /// <summary>
    /// Appends to this list and replaces the component; uiVisibleRemovedListener keeps a list of
    /// its own, so adding here does not put the subscriber in that one.
    /// </summary>
    public void AddUiVisibleListener(IUiVisibleListener value) {
        var listeners = hasUiVisibleListener
            ? uiVisibleListener.value
            : new List<IUiVisibleListener>();
        listeners.Add(value);
        ReplaceUiVisibleListener(listeners);
    }

    /// <summary>
    /// The component must be present, only the first equal entry is dropped, and with the default
    /// flag an emptied list takes the component off.
    /// </summary>
    public void RemoveUiVisibleListener(IUiVisibleListener value, bool removeComponentWhenEmpty = true) {
        var listeners = uiVisibleListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveUiVisibleListener();
        } else {
            ReplaceUiVisibleListener(listeners);
        }
    }
}

public sealed partial class UiEntity {

    public UiVisibleRemovedListenerComponent uiVisibleRemovedListener { get { return (UiVisibleRemovedListenerComponent)GetComponent(UiComponentsLookup.UiVisibleRemovedListener); } }
    public bool hasUiVisibleRemovedListener { get { return HasComponent(UiComponentsLookup.UiVisibleRemovedListener); } }

    public void AddUiVisibleRemovedListener(List<IUiVisibleRemovedListener> newValue) {
        var index = UiComponentsLookup.UiVisibleRemovedListener;
        var component = (UiVisibleRemovedListenerComponent)CreateComponent(index, typeof(UiVisibleRemovedListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceUiVisibleRemovedListener(List<IUiVisibleRemovedListener> newValue) {
        var index = UiComponentsLookup.UiVisibleRemovedListener;
        var component = (UiVisibleRemovedListenerComponent)CreateComponent(index, typeof(UiVisibleRemovedListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveUiVisibleRemovedListener() {
        RemoveComponent(UiComponentsLookup.UiVisibleRemovedListener);
    }

    public void AddUiVisibleRemovedListener(IUiVisibleRemovedListener value) {
        var listeners = hasUiVisibleRemovedListener
            ? uiVisibleRemovedListener.value
            : new List<IUiVisibleRemovedListener>();
        listeners.Add(value);
        ReplaceUiVisibleRemovedListener(listeners);
    }

    /// <summary>
    /// Same rules as the other removals; with the default flag, emptying the list leaves
    /// hasUiVisibleRemovedListener false.
    /// </summary>
    public void RemoveUiVisibleRemovedListener(IUiVisibleRemovedListener value, bool removeComponentWhenEmpty = true) {
        var listeners = uiVisibleRemovedListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveUiVisibleRemovedListener();
        } else {
            ReplaceUiVisibleRemovedListener(listeners);
        }
    }
}

public sealed partial class UiEntity {

    public ViewComponent view { get { return (ViewComponent)GetComponent(UiComponentsLookup.View); } }
    public bool hasView { get { return HasComponent(UiComponentsLookup.View); } }

    /// <summary>
    /// Stores the GameObject reference only; nothing here creates, parents or activates it.
    /// </summary>
    public void AddView(GameObject newGameObject) {
        var index = UiComponentsLookup.View;
        var component = (ViewComponent)CreateComponent(index, typeof(ViewComponent));
        component.gameObject = newGameObject;
        AddComponent(index, component);
    }

    public void ReplaceView(GameObject newGameObject) {
        var index = UiComponentsLookup.View;
        var component = (ViewComponent)CreateComponent(index, typeof(ViewComponent));
        component.gameObject = newGameObject;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removing drops the reference from the entity; this call leaves the GameObject itself
    /// untouched in the scene.
    /// </summary>
    public void RemoveView() {
        RemoveComponent(UiComponentsLookup.View);
    }
}

public sealed partial class UiEntity {

    /// <summary>
    /// Last of the flag fallbacks; like the others it is handed out only when the Visible pool is
    /// empty.
    /// </summary>
    static readonly VisibleComponent visibleComponent = new VisibleComponent();

    public bool isVisible {
        get { return HasComponent(UiComponentsLookup.Visible); }
        set {
            // Example: on an entity without the flag, isVisible = false does nothing; true adds
            // the component; true again does nothing; false removes it. Only the two changes raise
            // events.
            if (value != isVisible) {
                var index = UiComponentsLookup.Visible;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : visibleComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }
}
