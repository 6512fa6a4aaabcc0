/*
 * Base view that ties a GameObject to an Entitas entity and tears the pair down from either side.
 * InitializeView stores the contexts and entity, links them, lets a subclass fill itself through
 * RefreshView, and for UI entities logs a show-view analytics event. DestroyView unlinks and
 * destroys the GameObject, while OnDestroy destroys the entity only if the reference is still set.
 */
using DG.Tweening;
using Entitas;
using Entitas.Unity;
using UnityEngine;
using UnityEngine.Events;
using System.Collections.Generic;

public class UnityGameView : MonoBehaviour, IViewController
{
    protected Contexts _contexts;
    protected IEntity _entity;

    public virtual void RefreshView(Contexts contexts, IEntity entity)
    {
    }

    public void DestroyView()
    {
        gameObject.Unlink();
        // Only the four listed entity types lead to Destroy; any other entity is unlinked and
        // released, but its GameObject stays.
        if (_entity != null)
        {
            switch (_entity)
            {
                case GameEntity _:
                    Destroy(gameObject);
                    break;
                case BattleEntity _:
                    Destroy(gameObject);
                    break;
                case KeyEntity _:
                    Destroy(gameObject);
                    break;
                case UiEntity entity:
                    var name = entity.asset.name;
                    Destroy(gameObject);
                    break;
            }
        }

        // Unity destroys the GameObject after the current frame, so clearing the reference here
        // makes the later OnDestroy return early instead of also destroying the entity.
        _entity = null;
    }


    public virtual void InitializeView(Contexts contexts, IEntity entity)
    {
        _contexts = contexts;
        _entity = entity;
        gameObject.Link(entity);
        RefreshView(contexts, entity);

        string viewControllerName = null;
        if (_entity != null)
        {
            if (_entity is UiEntity uiEntity)
            {
                viewControllerName = uiEntity.asset.name;
            }
        }
        
        if (!string.IsNullOrEmpty(viewControllerName))
        {
            // Keeps the text after the last slash, so "Ui/Misc/EnergyPanel" becomes "EnergyPanel";
            // a name with no slash is kept whole, since LastIndexOf gives -1.
            viewControllerName = viewControllerName.Substring(viewControllerName.LastIndexOf("/") + 1);
            var dic = new Dictionary<string, object>();
            // A UI parameter, when present, must hold a Dictionary<string, object>; its song_id
            // entry is copied into the event.
            if (((UiEntity)_entity).hasUiParameter && ((Dictionary<string, object>)((UiEntity)_entity).uiParameter.value).TryGetValue("song_id", out var songId))
            {
                dic.Add("song_id", songId);
            }
            dic.Add("view_name", viewControllerName);
            _contexts.analytics.LogEvent("DormezoShowView", dic);
        }
    }

    protected void OnDestroy()
    {
        if (_entity == null)
        {
            return;
        }
        
        gameObject.Unlink();
        _entity.Destroy();
        _entity = null;
    }
}
