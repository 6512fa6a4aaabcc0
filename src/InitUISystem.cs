/*
 * Runs once at start-up. It warms the battle animation pool, opens the main panel and requests
 * coin and energy refreshes. It then switches off the battle cameras, canvases, track object and
 * the four test images.
 */
using Entitas;
using Sources.Mono.Utils;

public class InitUISystem : IInitializeSystem
{
    readonly Contexts _contexts;

    public InitUISystem(Contexts contexts)
    {
        _contexts = contexts;
    }

    public void Initialize()
    {
        ObjectPoolManager.Instance.InitBattleAnims();

        // Only adds components; AddPanelSystem attaches the panel on its first execute.
        _contexts.ui.Panel("Ui/MainUI/MainPanel");
        _contexts.ui.ReplaceRefreshCoin(true);
        _contexts.ui.ReplaceRefreshEnergy(true);

        GameObjectCache.BackgroundCamera.enabled = false;
        GameObjectCache.ForegroundCamera.enabled = false;
        GameObjectCache.BackgroundCanvas.SetActive(false);
        GameObjectCache.ForegroundCanvas.SetActive(false);
        GameObjectCache.ActiveTrackGameObject(false);
        GameObjectCache.HideTestImage(0);
        GameObjectCache.HideTestImage(1);
        GameObjectCache.HideTestImage(2);
        GameObjectCache.HideTestImage(3);

    }
}
