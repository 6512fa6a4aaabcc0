/*
 * Creates GameObjects from prefabs for entities in the game, ui, key and battle contexts and links
 * them back as View components. The constructor registers the service as an any-asset listener in
 * each of the four contexts, so the OnAnyAsset overloads run when an entity there receives an
 * asset name; LoadAsset and LoadUI reach the same Load directly. Load instantiates the prefab,
 * initializes its controller and lets every IEventListener on it subscribe to the entity.
 */
using Entitas;
using Sources.Mono.Views;
using UnityEngine;

public class UnityViewService : IViewService,
    IUiAnyAssetListener, IGameAnyAssetListener, IKeyAnyAssetListener, IBattleAnyAssetListener
{
    public UnityViewService()
    {
        // Each registration lives on its own holder entity, one per context.
        Contexts.sharedInstance.game.CreateEntity().AddGameAnyAssetListener(this);
        Contexts.sharedInstance.ui.CreateEntity().AddUiAnyAssetListener(this);
        Contexts.sharedInstance.key.CreateEntity().AddKeyAnyAssetListener(this);
        Contexts.sharedInstance.battle.CreateEntity().AddBattleAnyAssetListener(this);
    }

    public GameObject LoadAsset(Contexts contexts, IEntity entity, string assetName)
    {
        return this.Load(contexts, entity, assetName);
    }

    public GameObject LoadUI(Contexts contexts, IEntity entity, string assetName)
    {
        return this.Load(contexts, entity, assetName);
    }

    private GameObject Load(Contexts contexts, IEntity entity, string assetName)
    {
        // The prefab is read from Resources under Prefabs/; Instantiate is only called if the load
        // finds it.
        var prefab = (GameObject) Resources.Load("Prefabs/" + assetName);
        // A missing prefab yields null: no listeners are set up, but the entity still gets a View
        // component holding null and null is returned.
        var viewObject = prefab != null ? Object.Instantiate(prefab) : null;
        if (viewObject != null)
        {
            var controller = viewObject.GetComponent<IViewController>();
            controller?.InitializeView(contexts, entity);

            // UI views always get visibility, parent, destroyed and sort-order listeners, added
            // only when the prefab lacks them.
            if (entity is UiEntity)
            {
                if (viewObject.GetComponent<VisibleListener>() == null) viewObject.AddComponent<VisibleListener>();
                if (viewObject.GetComponent<ParentListener>() == null) viewObject.AddComponent<ParentListener>();
                if (viewObject.GetComponent<DestroyedListener>() == null) viewObject.AddComponent<DestroyedListener>();
                if (viewObject.GetComponent<SortOrderListener>() == null) viewObject.AddComponent<SortOrderListener>();
            }

            // Runs after the UI listeners are added, so any of them implementing IEventListener
            // are registered too.
            foreach (var listener in viewObject.GetComponents<IEventListener>())
            {
                listener.RegisterListeners(contexts, entity);
            }
        }

        // Entities of any other type get no View component.
        switch (entity)
        {
            case UiEntity uiEntity:
                uiEntity.AddView(viewObject);
                break;
            case GameEntity gameEntity:
                gameEntity.AddView(viewObject);
                break;
            case KeyEntity keyEntity:
                keyEntity.AddView(viewObject);
                break;
            case BattleEntity battleEntity:
                battleEntity.AddView(viewObject);
                break;
        }

        return viewObject;
    }

    public void OnAnyAsset(GameEntity entity, string name)
    {
        this.Load(Contexts.sharedInstance, entity, name);
    }

    public void OnAnyAsset(UiEntity entity, string name)
    {
        this.Load(Contexts.sharedInstance, entity, name);
    }

    public void OnAnyAsset(KeyEntity entity, string name)
    {
        this.Load(Contexts.sharedInstance, entity, name);
    }

    public void OnAnyAsset(BattleEntity entity, string name)
    {
        this.Load(Contexts.sharedInstance, entity, name);
    }
}
