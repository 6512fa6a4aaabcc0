/*
 * Popup that offers extra life for watching a rewarded ad. It shows the configured life bonus, and
 * on confirm it closes and starts the ad under the name "BattleHpPanelRewardAd".
 */
using UnityEngine.UI;

public class BattleHpPanel : Sources.Mono.Views.Ui.BasePopupPanel
{
    public Text lifeText;


    private UiEntity _uiEntity;

    public override void RefreshView(Contexts contexts, Entitas.IEntity entity)
    {
        base.RefreshView(contexts, entity);
        _uiEntity = entity as UiEntity;
        // Example: a config value of 3 is shown as "+3".
        lifeText.text = string.Format("+{0}", _contexts.config.addLifeByWatchAd.value);
    }

    public void OnClose()
    {
        _uiEntity.isDestroyed = true;
        SoundPlayer.Instance.ButtonClose();
    }
    public void OnSure()
    {
        _uiEntity.isDestroyed = true;
        SoundPlayer.Instance.ButtonClick();
        Sources.Mono.Utils.AdPlayer.ShowRewardAd("BattleHpPanelRewardAd");
    }
}
