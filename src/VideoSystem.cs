/*
 * Drives the battle video loading UI from four flags. Loading shows the loading view after closing
 * any error view. Success clears the context's loading and timeout flags and closes both views,
 * timeout swaps the loading view for the error view, and play end is only logged. The loading
 * signal carries true on success and false on loading or timeout. A view opens only when none with
 * its asset exists and closes only when exactly one does.
 */
using System.Collections.Generic;
using deVoid.Utils;
using Entitas;
using Entitas.Unity;
using Sources.Mono.Utils;
using UnityEngine;

/// <summary>
/// Reacts to the four video state flags on battle entities; each entity in a batch is handled,
/// newest first, then every entity in the batch is destroyed.
/// </summary>
public class VideoSystem : ReactiveSystem<BattleEntity>
{
    Contexts _contexts;

    public VideoSystem(Contexts contexts) : base(contexts.battle)
    {
        _contexts = contexts;
    }

    protected override void Execute(List<BattleEntity> entities)
    {
        Debug.Log("VideoSystem Execute");

        // Every collected entity is handled, newest first: a success clears the loading flag
        // raised in the same frame, so that flag no longer opens the loading view.
        for (var i = entities.Count - 1; i >= 0; i--)
        {
            var entity = entities[i];
            // The else-if chain gives each entity one branch, in the order loading, success,
            // timeout, play end.
            if (entity.isVideoLoading)
            {
                //加载视频开始
                Debug.Log("VideoSystem, video loading");

                PopLoadVideoView();

                Signals.Get<Sources.Mono.Views.Ui.BattleUI.LoadVideoSignal>().Dispatch(false);
            }
            else if (entity.isVideoLoadSuccess)
            {
                //视频加载成功
                Debug.Log("VideoSystem, video load success");

                // Both are unique flags, so setting them false on the context destroys the
                // entities that carry them.
                _contexts.battle.isVideoLoading = false;
                _contexts.battle.isVideoLoadTimeout = false;

                CloseLoadVideoView();

                CloseLoadFailView();

                Signals.Get<Sources.Mono.Views.Ui.BattleUI.LoadVideoSignal>().Dispatch(true);
            }
            else if (entity.isVideoLoadTimeout)
            {
                //视频加载超时
                Debug.Log("VideoSystem, video load timeout");

                PopLoadVideoErrorView();

                Signals.Get<Sources.Mono.Views.Ui.BattleUI.LoadVideoSignal>().Dispatch(false);
            }
            else if (entity.isVideoPlayEnd)
            {
                //视频播放结束
                Debug.Log("VideoSystem, video play end");
            }
        }

        foreach (var e in entities)
        {
            // A success has already destroyed the loading flag's entity.
            if (e.isEnabled)
            {
                e.Destroy();
            }
        }
    }

    protected override bool Filter(BattleEntity entity)
    {
        return entity.isVideoLoading || entity.isVideoLoadTimeout || entity.isVideoLoadSuccess || entity.isVideoPlayEnd;
    }

    protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
    {
        // Collects on any of the four flags being added; Filter rechecks them since a flag may be
        // gone by execute time.
        return context.CreateCollector(
                BattleMatcher.VideoLoading.Added(),
                BattleMatcher.VideoLoadTimeout.Added(),
                BattleMatcher.VideoLoadSuccess.Added(),
                BattleMatcher.VideoPlayEnd.Added()
        );
    }

    void CloseLoadVideoView()
    {
        var loadVideoViews = Contexts.sharedInstance.ui.GetEntitiesWithAsset("Ui/LoadVideo/LoadVideoView");
        // With no view or more than one, nothing is closed; SingleEntity would throw on more than
        // one.
        if (loadVideoViews.Count == 1)
        {
            var e = loadVideoViews.SingleEntity();
            e.isDestroyed = true;
        }
    }

    void CloseLoadFailView()
    {
        var loadFailViews = Contexts.sharedInstance.ui.GetEntitiesWithAsset("Ui/LoadVideo/LoadVideoErrorView");
        if (loadFailViews.Count == 1)
        {
            var e = loadFailViews.SingleEntity();
            e.isDestroyed = true;
        }
    }

    void PopLoadVideoView()
    {
        // Closing the error view first keeps the two load views from being shown together.
        CloseLoadFailView();

        var path = "Ui/LoadVideo/LoadVideoView";
        var views = Contexts.sharedInstance.ui.GetEntitiesWithAsset(path);
        if (views.Count == 0)
        {
            _contexts.ui.Popup(path);
        }
    }

    void PopLoadVideoErrorView()
    {
        // The loading view is closed before the error view opens, mirroring PopLoadVideoView.
        CloseLoadVideoView();

        var path = "Ui/LoadVideo/LoadVideoErrorView";
        var views = Contexts.sharedInstance.ui.GetEntitiesWithAsset(path);
        if (views.Count == 0)
        {
            _contexts.ui.Popup(path);
        }

    }

}
