/*
 * Shows a purchase popup for one song and plays a short trial of it. RefreshView reads the song
 * index and id from the UI entity's parameter dictionary. It fills in the name, author, cover, the
 * user's coin balance and the list price, and schedules the trial. Three Mp3Listen signals drive a
 * Spine overlay on the cover: it shows while the trial loads or plays and is removed when it
 * stops. Closing or buying marks the UI entity destroyed, and buying also files a DoPurchase
 * request. On destruction the panel unsubscribes, stops the audio and dispatches a stop signal for
 * its song.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Entitas;
using DG.Tweening;
using deVoid.Utils;
using Sources.Mono.Utils;
using Sources.Mono.Views.Ui;
using UnityEngine.UI;
using UnityImageLoader;
using Camera = UnityEngine.Camera;
using Random = UnityEngine.Random;
using static Services;

public class BuySongPanel : BasePopupPanel
{
    public RawImage songImage;
    public Text nameText;
    public Text authorText;
    public Text coinText;
    public Text priceText;

    /// <summary>
    /// Tint applied to the cover while the listen overlay is shown; RemoveListenAnim restores
    /// white.
    /// </summary>
    private Color deepGrey = new Color(0.4f, 0.4f, 0.4f, 1);
    private int _songIndex;
    private string _songId;

    /// <summary>
    /// Child name used to find the overlay again, so it can be reused or destroyed.
    /// </summary>
    private string listenAnimName = "listenAnimName";

    private UiEntity _uiEntity;

    /// <summary>
    /// The parameter dictionary must hold "songIdx" as a boxed int and "songId" as a string, or the
    /// casts throw.
    /// </summary>
    public override void RefreshView(Contexts contexts, IEntity entity)
    {
        _uiEntity = (UiEntity) entity;
        Dictionary<string, object> parameter = (Dictionary<string, object>) _uiEntity.uiParameter.value;
        _songIndex = (int) parameter["songIdx"];
        _songId = (string) parameter["songId"];

        SongLibEntity song = _contexts.songLib.GetEntityWithSongId(_songId);
        string songName = Services.Config.GetSongName(song.name.value);
        nameText.text = songName;
        authorText.text = song.author.value;
        SetSongImage(song, songImage);

        SongListEntity songListEntity = _contexts.songList.GetEntityWithSongListItem(_songIndex);
        coinText.text = contexts.userState.coin.value.ToString();
        priceText.text = songListEntity.songListItem.price.ToString();

        Signals.Get<Mp3ListenLoadSignal>().AddListener(OnMp3ListenLoad);
        Signals.Get<Mp3ListenPlaySignal>().AddListener(OnMp3ListenPlay);
        Signals.Get<Mp3ListenStopSignal>().AddListener(OnMp3ListenStop);
        // Stops whatever trial is already playing before the new one is scheduled.
        AudioSource audio = Mp3Listen.GetAudioSource();
        if (audio != null)
        {
            audio.Stop();
        }

        // The trial starts 0.5 s later, and the callback reads _songId at the moment it fires.
        DOTween.Sequence().AppendInterval(0.5f).OnComplete(delegate
        {
            Services.Mp3Listen.PlayTrailMp3(_songId);
        });
    }

    /// <summary>
    /// Loads nothing while the panel is inactive. The same texture serves as both loading and error
    /// placeholder.
    /// </summary>
    private void SetSongImage(SongLibEntity e, RawImage img)
    {
        if (!isActiveAndEnabled)
        {
            return;
        }

        DisplayOption.Builder builder = new DisplayOption.Builder();
        builder.loadingImagePath = "Textures/shouye_lb_mr_fm";
        builder.loadErrorImagePath = "Textures/shouye_lb_mr_fm";
        ImageLoader.GetInstance().Display(img, e.picture.value, builder.Build());
    }

    public void OnClose()
    {
        SoundPlayer.Instance.ButtonClose();
        _uiEntity.isDestroyed = true;
    }

    public void OnBuy()
    {
        SoundPlayer.Instance.ButtonClick();
        _uiEntity.isDestroyed = true;
        // The panel only adds the DoPurchase request with index and id; it does not change the
        // coin balance itself.
        _contexts.songRecord.CreateEntity().AddDoPurchase(_songIndex, _songId);
    }

    public void OnListen()
    {
        Services.Mp3Listen.PlayTrailMp3(_songId);
    }

    /// <summary>
    /// Reuses an existing overlay child so that a load signal followed by a play signal doesn't
    /// stack two objects. The skeleton is reset to its setup pose and its tracks cleared before
    /// animation v loops on track 0.
    /// </summary>
    private void PlayListenAnim(string v)
    {
        songImage.color = deepGrey;
        Transform oldAnim = songImage.transform.Find(listenAnimName);
        GameObject anim;
        if (oldAnim == null)
        {
            anim = Instantiate(Resources.Load<GameObject>("Prefabs/Spine/shiting_dh_01"));
        }
        else
        {
            anim = oldAnim.gameObject;
        }

        anim.transform.SetParent(songImage.transform);
        anim.name = listenAnimName;
        anim.transform.localScale = new Vector3(1, 1, 1);
        anim.transform.localPosition = new Vector2(0, 0);
        anim.GetComponent<Spine.Unity.SkeletonGraphic>().Skeleton.SetToSetupPose();
        anim.GetComponent<Spine.Unity.SkeletonGraphic>().AnimationState.ClearTracks();
        anim.GetComponent<Spine.Unity.SkeletonGraphic>().AnimationState.SetAnimation(0, v, true);
    }

    private void RemoveListenAnim()
    {
        songImage.color = Color.white;
        Transform oldAnim = songImage.transform.Find(listenAnimName);
        if (oldAnim != null)
        {
            Destroy(oldAnim.gameObject);
        }
    }
    private void OnMp3ListenLoad(string songId)
    {
        PlayListenAnim("shiting_jiazai");
    }

    private void OnMp3ListenPlay(string songId)
    {
        PlayListenAnim("shiting_dh");
    }

    private void OnMp3ListenStop(string songId)
    {
        RemoveListenAnim();
    }

    /// <summary>
    /// Listeners are removed before the stop signal goes out, so this panel's own handler doesn't
    /// run RemoveListenAnim on an object being destroyed.
    /// </summary>
    private void OnDestroy()
    {
        Mp3Listen.SetReady(false);
        Signals.Get<Mp3ListenLoadSignal>().RemoveListener(OnMp3ListenLoad);
        Signals.Get<Mp3ListenPlaySignal>().RemoveListener(OnMp3ListenPlay);
        Signals.Get<Mp3ListenStopSignal>().RemoveListener(OnMp3ListenStop);
        AudioSource audio = Mp3Listen.GetAudioSource();
        if (audio != null)
        {
            audio.Stop();
        }

        Signals.Get<Mp3ListenStopSignal>().Dispatch(_songId);
    }
}
