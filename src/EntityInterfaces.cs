/*
 * Declares the contracts of an Entitas entity system. The listener interfaces each have one
 * callback that receives an entity of one context together with the values that changed. The
 * entity interfaces cover components that several contexts share: a data component has a getter, a
 * has flag and Add, Replace and Remove, and a flag component is a single bool. Listeners that
 * share a callback name, such as OnDestroyed, OnPosition or OnAnyAsset, carry their context in the
 * interface name. Because their entity parameter types differ, one class can implement several of
 * them as overloads. IEventListener takes the Contexts and an untyped entity so that listeners can
 * be registered.
 */
using System.Collections.Generic;
using UnityEngine;

public interface IActiveListener
{
    void OnActive(KeyEntity entity, bool value);
}
public interface IAdClosedListener
{
    void OnAdClosed(InputEntity entity, string adPlaceId);
}
public interface IAdRewardedListener
{
    void OnAdRewarded(InputEntity entity, string adPlaceId);
}
public interface IAnyBattleStateListener
{
    void OnAnyBattleState(BattleEntity entity, BattleStateComponent.State state);
}
public interface IAnyCoinAdTimesListener
{
    void OnAnyCoinAdTimes(UserStateEntity entity, int value);
}
public interface IAnyCoinListener
{
    void OnAnyCoin(UserStateEntity entity, int value);
}
public interface IAnyComboListener
{
    void OnAnyCombo(BattleEntity entity, int count, ComboType comboType);
}
public interface IAnyCurrentLangListener
{
    void OnAnyCurrentLang(UiEntity entity, string Lang);
}
public interface IAnyDoPurchaseListener
{
    void OnAnyDoPurchase(SongRecordEntity entity, int songIndex, string songId);
}
public interface IAnyDownloadProgressListener
{
    void OnAnyDownloadProgress(AssetEntity entity, float value);
}
public interface IAnyDownloadStatusListener
{
    void OnAnyDownloadStatus(AssetEntity entity, Status value);
}
public interface IAnyEnergyAdTimesListener
{
    void OnAnyEnergyAdTimes(UserStateEntity entity, long value);
}
public interface IAnyEnergyListener
{
    void OnAnyEnergy(UserStateEntity entity, int value);
}
public interface IAnyEnergyTimestampListener
{
    void OnAnyEnergyTimestamp(UserStateEntity entity, long value);
}
public interface IAnyGuideHandHideListener
{
    /// <summary>
    /// The Roads list is a reference type, so a listener that keeps it rather than copying it will
    /// see any later changes the raiser makes to the same list.
    /// </summary>
    void OnAnyGuideHandHide(KeyEntity entity, List<int> Roads, int KeyIndex);
}
public interface IAnyGuideHandMoveListener
{
    /// <summary>
    /// This variant passes a full destination Vector3 and a duration. The MoveX variant below
    /// passes only an X coordinate, plus a completion delegate.
    /// </summary>
    void OnAnyGuideHandMove(KeyEntity entity, int Road, Vector3 DestPos, float Duration);
}
public interface IAnyGuideHandMoveXListener
{
    /// <summary>
    /// The System.Action comes from whoever raises the event, so the listener holds a delegate it
    /// can invoke back. Invoking it when it is null throws, so a listener has to check it first.
    /// </summary>
    void OnAnyGuideHandMoveX(KeyEntity entity, int Road, float X, float Duration, System.Action OnComplete);
}
public interface IAnyGuideHandShowListener
{
    void OnAnyGuideHandShow(KeyEntity entity, List<int> Roads, int KeyIndex);
}
public interface IAnyKeyTouchedListener
{
    void OnAnyKeyTouched(KeyEntity entity, bool value);
}
public interface IAnyKeyWarningListener
{
    void OnAnyKeyWarning(KeyEntity entity);
}
public interface IAnyLoginListener
{
    void OnAnyLogin(LoginEntity entity);
}
public interface IAnyLoginRemovedListener
{
    void OnAnyLoginRemoved(LoginEntity entity);
}
public interface IAnyMainSongListUpdateListener
{
    void OnAnyMainSongListUpdate(UiEntity entity);
}
public interface IAnyMissListener
{
    void OnAnyMiss(BattleEntity entity, int count);
}
public interface IAnyObtainCoinListener
{
    /// <summary>
    /// The callback passes both counts rather than a difference, so the listener works out the
    /// change itself. For example, oriCoinCount 100 and nowCoinCount 150 with BattleReward is a
    /// gain of 50, and 150 down to 100 with BuySong is a drop of 50.
    /// </summary>
    void OnAnyObtainCoin(UserStateEntity entity, int oriCoinCount, int nowCoinCount, CoinChangeWay useCoinWay);
}
public interface IAnyPatchVersionListener
{
    void OnAnyPatchVersion(AssetEntity entity, long value);
}
public interface IAnyPlayerLifeListener
{
    /// <summary>
    /// The isAdd flag travels with the new value, so a listener can branch on it without storing
    /// the previous life value.
    /// </summary>
    void OnAnyPlayerLife(BattleEntity entity, float value, bool isAdd);
}
public interface IAnyProgressListener
{
    void OnAnyProgress(BattleEntity entity, float value);
}
public interface IAnyScoreListener
{
    void OnAnyScore(BattleEntity entity, int value);
}
public interface IAnySongRecordListener
{
    /// <summary>
    /// A single call carries a whole record: the id plus the six fields that SongRecordKey also
    /// names. A listener can therefore redraw one song's state from this call alone.
    /// </summary>
    void OnAnySongRecord(SongRecordEntity entity, string songId, int score, int stars, bool isFavorited, bool isPurchased, bool hasPlayed, bool hasHpShowed);
}
public interface IAnyStarsListener
{
    void OnAnyStars(BattleEntity entity, int value);
}
public interface IAnyTotalPlayTimesListener
{
    void OnAnyTotalPlayTimes(UserStateEntity entity, int value);
}
public interface IAnyTotalStarsListener
{
    void OnAnyTotalStars(UserStateEntity entity, int value);
}
public interface IAnyUserAvatarListener
{
    void OnAnyUserAvatar(UserInfoEntity entity, string avatar);
}
public interface IAnyUserAvatarRemovedListener
{
    void OnAnyUserAvatarRemoved(UserInfoEntity entity);
}
public interface IAnyUserNameListener
{
    void OnAnyUserName(UserInfoEntity entity, string name);
}
public interface IAnyUserNameRemovedListener
{
    void OnAnyUserNameRemoved(UserInfoEntity entity);
}
public interface IAnyVideoLoadingListener
{
    void OnAnyVideoLoading(BattleEntity entity);
}
public interface IAnyVipListener
{
    void OnAnyVip(BillingEntity entity);
}
public interface IAnyVipRemovedListener
{
    void OnAnyVipRemoved(BillingEntity entity);
}
public interface IAssetEntity
{
    AssetComponent asset { get; }
    /// <summary>
    /// Read the has flag before the component. In Entitas, Add on an entity that already has the
    /// component and Remove on one that lacks it both throw, while Replace works in either case.
    /// </summary>
    bool hasAsset { get; }
    void AddAsset(string newName);
    void ReplaceAsset(string newName);
    void RemoveAsset();
}
public interface IAudioListener
{
    void OnAudio(BattleEntity entity, string name);
}
public interface IAudioPlayingListener
{
    void OnAudioPlaying(BattleEntity entity, float time);
}
public interface IAudioPlayingRemovedListener
{
    void OnAudioPlayingRemoved(BattleEntity entity);
}
public interface IBattleAnyAssetListener
{
    void OnAnyAsset(BattleEntity entity, string name);
}
public interface IBattleDestroyedListener
{
    void OnDestroyed(BattleEntity entity);
}
public interface IBattlePositionListener
{
    void OnPosition(BattleEntity entity, Vector3 value);
}
public interface IBillingDestroyedListener
{
    void OnDestroyed(BillingEntity entity);
}
public interface IConfigDestroyedListener
{
    void OnDestroyed(ConfigEntity entity);
}
public interface IDestroyedEntity
{
    /// <summary>
    /// A flag component has no payload, so this interface has only this bool. Setting it to true or
    /// false stands in for Add and Remove.
    /// </summary>
    bool isDestroyed { get; set; }
}
public interface IDoNotSaveEntity
{
    DoNotSaveComponent doNotSave { get; }
    bool hasDoNotSave { get; }
    void AddDoNotSave(bool newValue);
    void ReplaceDoNotSave(bool newValue);
    void RemoveDoNotSave();
}
internal interface IEventListener
{
    /// <summary>
    /// The entity comes in as the base Entitas.IEntity, so an implementer has to cast it to its own
    /// context's entity class before it can register on it.
    /// </summary>
    void RegisterListeners(Contexts contexts, Entitas.IEntity entity);
}
public interface IGameAnyAssetListener
{
    void OnAnyAsset(GameEntity entity, string name);
}
public interface IGameDestroyedListener
{
    void OnDestroyed(GameEntity entity);
}
public interface IGameParentListener
{
    void OnParent(GameEntity entity, int value);
}
public interface IGameParentRemovedListener
{
    void OnParentRemoved(GameEntity entity);
}
public interface IGamePositionListener
{
    void OnPosition(GameEntity entity, Vector3 value);
}
public interface IGameVisibleListener
{
    void OnVisible(GameEntity entity);
}
public interface IGameVisibleRemovedListener
{
    void OnVisibleRemoved(GameEntity entity);
}
public interface IIdEntity
{
    IdComponent id { get; }
    bool hasId { get; }
    void AddId(int newValue);
    void ReplaceId(int newValue);
    void RemoveId();
}
public interface IInputDestroyedListener
{
    void OnDestroyed(InputEntity entity);
}
public interface IKeyAnyAssetListener
{
    void OnAnyAsset(KeyEntity entity, string name);
}
public interface IKeyAutoPlayListener
{
    void OnKeyAutoPlay(KeyEntity entity);
}
public interface IKeyDestroyedListener
{
    void OnDestroyed(KeyEntity entity);
}
public interface IKeyMissListener
{
    void OnKeyMiss(KeyEntity entity);
}
public interface IKeyParentListener
{
    void OnParent(KeyEntity entity, int value);
}
public interface IKeyParentRemovedListener
{
    void OnParentRemoved(KeyEntity entity);
}
public interface IKeyPositionListener
{
    void OnPosition(KeyEntity entity, Vector3 value);
}
public interface IKeyRevivalListener
{
    void OnKeyRevival(KeyEntity entity);
}
public interface IKeyVisibleListener
{
    /// <summary>
    /// Unlike the Game and Ui visible listeners, which receive only the entity, this callback also
    /// receives a bool.
    /// </summary>
    void OnKeyVisible(KeyEntity entity, bool visible);
}
public interface IKeyVisibleRemovedListener
{
    void OnKeyVisibleRemoved(KeyEntity entity);
}
public interface IMessageListener
{
    void OnMessage(UiEntity entity, string value);
}
public interface IParentEntity
{
    ParentComponent parent { get; }
    bool hasParent { get; }
    /// <summary>
    /// The parent is an int rather than an entity reference, so the link is a number that has to be
    /// resolved to an entity elsewhere.
    /// </summary>
    void AddParent(int newValue);
    void ReplaceParent(int newValue);
    void RemoveParent();
}
public interface IPositionEntity
{
    PositionComponent position { get; }
    bool hasPosition { get; }
    void AddPosition(Vector3 newValue);
    void ReplacePosition(Vector3 newValue);
    void RemovePosition();
}
public interface ISimulatorListener
{
    void OnSimulator(BattleEntity entity, SongModel songModel, float startTime, float endTime);
}
public interface ISongIdEntity
{
    SongIdComponent songId { get; }
    bool hasSongId { get; }
    void AddSongId(string newValue);
    void ReplaceSongId(string newValue);
    void RemoveSongId();
}
public interface ISongLibDestroyedListener
{
    void OnDestroyed(SongLibEntity entity);
}
public interface ISongListDestroyedListener
{
    void OnDestroyed(SongListEntity entity);
}
public interface ISongRecordDestroyedListener
{
    void OnDestroyed(SongRecordEntity entity);
}
public interface ISortOrderListener
{
    void OnSortOrder(UiEntity entity, int value);
}
public interface IUiAnyAssetListener
{
    void OnAnyAsset(UiEntity entity, string name);
}
public interface IUiDestroyedListener
{
    void OnDestroyed(UiEntity entity);
}
public interface IUiParentListener
{
    void OnParent(UiEntity entity, int value);
}
public interface IUiParentRemovedListener
{
    void OnParentRemoved(UiEntity entity);
}
public interface IUiVisibleListener
{
    void OnVisible(UiEntity entity);
}
public interface IUiVisibleRemovedListener
{
    void OnVisibleRemoved(UiEntity entity);
}
public interface IUserInfoDestroyedListener
{
    void OnDestroyed(UserInfoEntity entity);
}
public interface IUserStateDestroyedListener
{
    void OnDestroyed(UserStateEntity entity);
}
public interface IVideoListener
{
    void OnVideo(BattleEntity entity, string youtubeID, float time);
}
public interface IVideoRemovedListener
{
    void OnVideoRemoved(BattleEntity entity);
}
public interface IViewEntity
{
    ViewComponent view { get; }
    bool hasView { get; }
    void AddView(GameObject newGameObject);
    void ReplaceView(GameObject newGameObject);
    void RemoveView();
}
public interface IVisibleEntity
{
    bool isVisible { get; set; }
}
