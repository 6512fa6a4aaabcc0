/*
 * Popup shown when leaving a battle. It fills in the playing song's title, author and cover, then
 * either resumes play or moves the battle to its result or end state. RefreshView must run before
 * OnClose or OnSure, because both use the UI entity it stores, and destroying that entity is how
 * the panel closes.
 */
using UnityEngine;
using UnityEngine.UI;

public class BattleExitPanel : Sources.Mono.Views.Ui.BasePopupPanel
{
    public RawImage songImage;
    public Text nameText;
    public Text authorText;

    private UiEntity _uiEntity;

    public override void RefreshView(Contexts contexts, Entitas.IEntity entity)
    {
        base.RefreshView(contexts, entity);
        _uiEntity = entity as UiEntity;

        // The song is found in the song library by the id held in the battle context; the title
        // shown is the config's name for the library entry's name value.
        var songId = _contexts.battle.playSongId.value;
        var songEntity = _contexts.songLib.GetEntityWithSongId(songId);
        var name = Services.Config.GetSongName(songEntity.name.value);
        nameText.text = name;
        authorText.text = songEntity.author.value;
        SetSongImage(songEntity, songImage);
    }

    private void SetSongImage(SongLibEntity e, RawImage img)
    {
        // While the panel is inactive the cover load is skipped, and the image keeps whatever
        // texture it already had.
        if (!isActiveAndEnabled)
        {
            return;
        }
        var  option = new UnityImageLoader.DisplayOption.Builder();
        option.loadingImagePath = "Textures/shouye_lb_mr_fm";
        option.loadErrorImagePath = "Textures/shouye_lb_mr_fm";
        UnityImageLoader.ImageLoader.GetInstance().Display(img, e.picture.value, option.Build());
    }

    public void OnClose()
    {
        SoundPlayer.Instance.ButtonClose();
        _uiEntity.isDestroyed = true;
        // SendMessageUpwards calls ContinueGame on this object and on each of its ancestors.
        transform.SendMessageUpwards("ContinueGame");
    }
    public void OnSure()
    {
        SoundPlayer.Instance.ButtonClick();
        _uiEntity.isDestroyed = true;
        // A battle clock above zero leads to the result state; at zero or below, the game ends
        // without a result.
        if (Services.Battle.GetCurTime() > 0){
			_contexts.battle.ReplaceBattleState(BattleStateComponent.State.Result);
		}else{
            _contexts.battle.ReplaceBattleState(BattleStateComponent.State.GameEnd);
		}

    }
}
