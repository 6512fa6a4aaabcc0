/*
 * Reparents an entity's GameObject under the view of the entity whose id arrives as the Parent
 * value, and moves it back to the scene root when Parent is removed. RegisterListeners subscribes
 * to both events according to the entity type. UI parents are looked up in the UI context, while
 * game and key entities both look up their parents in the game context. UI objects keep their
 * RectTransform layout across the move.
 */
using Entitas;
using UnityEngine;

public class ParentListener : MonoBehaviour, IEventListener,
    IUiParentListener, IGameParentListener, IKeyParentListener,
    IUiParentRemovedListener, IGameParentRemovedListener, IKeyParentRemovedListener
{
    Contexts _contexts;

    public void RegisterListeners(Contexts contexts, IEntity entity)
    {
        _contexts = contexts;
        switch (entity)
        {
            case GameEntity e:
                e.AddGameParentListener(this);
                e.AddGameParentRemovedListener(this);
                break;
            case UiEntity e:
                e.AddUiParentListener(this);
                e.AddUiParentRemovedListener(this);
                break;
            case KeyEntity e:
                e.AddKeyParentListener(this);
                e.AddKeyParentRemovedListener(this);
                break;
        }
    }

    public void OnParent(UiEntity entity, int value)
    {
        var localPos = Vector3.zero;
        var size = Vector2.zero;
        var scale = Vector3.one;

        // By default SetParent keeps the world pose, which rewrites anchoredPosition, size and
        // scale relative to the new parent, so they are captured here and restored below.
        if (GetComponent<RectTransform>() != null)
        {        
            localPos = GetComponent<RectTransform>().anchoredPosition;
            size = GetComponent<RectTransform>().sizeDelta;
            scale = GetComponent<RectTransform>().localScale;
        }

        UiEntity uiEntity = _contexts.ui.GetEntityWithId(value);
        // If the id is missing or the parent has no view, the hierarchy stays as it is, but the
        // layout restore and the z reset below still run.
        if (uiEntity != null && uiEntity.hasView)
        {            
            gameObject.transform.SetParent(uiEntity.view.gameObject.transform);
        }

        if (GetComponent<RectTransform>() != null)
        {        
            GetComponent<RectTransform>().anchoredPosition = localPos;
            GetComponent<RectTransform>().sizeDelta = size;
            GetComponent<RectTransform>().localScale = scale;
        }

        //确保挂载在parent上位置的z轴是0
        Vector3 pos = transform.localPosition;
        pos.z = 0;
        transform.localPosition = pos;
    }

    public void OnParent(GameEntity entity, int value)
    {
        GameEntity gameEntity = _contexts.game.GetEntityWithId(value);
        if (gameEntity != null && gameEntity.hasView)
        {
            gameObject.transform.SetParent(gameEntity.view.gameObject.transform);
        }
    }

    public void OnParent(KeyEntity entity, int value)
    {
        // Key entities are parented to game entities, not to other key entities.
        GameEntity gameEntity = _contexts.game.GetEntityWithId(value);
        if (gameEntity != null && gameEntity.hasView)
        {
            gameObject.transform.SetParent(gameEntity.view.gameObject.transform);
        }
    }

    public void OnParentRemoved(UiEntity entity)
    {
        // Passing null detaches the object to the scene root.
        gameObject.transform.SetParent(null);
    }

    public void OnParentRemoved(GameEntity entity)
    {
        gameObject.transform.SetParent(null);
    }

    public void OnParentRemoved(KeyEntity entity)
    {
        gameObject.transform.SetParent(null);
    }
}
