/*
 * Copies an entity's Position value to the GameObject's transform for game, key and battle
 * entities, subscribing according to the entity's concrete type.
 */
using Entitas;
using UnityEngine;

public class PositionListener : MonoBehaviour, IEventListener,
    IGamePositionListener, IKeyPositionListener, IBattlePositionListener
{
    public void RegisterListeners(Contexts contexts, IEntity entity)
    {
        switch (entity)
        {
            case GameEntity e: e.AddGamePositionListener(this); break;
            case KeyEntity e: e.AddKeyPositionListener(this); break;
            case BattleEntity e: e.AddBattlePositionListener(this); break;
        }
    }

    public void OnPosition(GameEntity entity, Vector3 value)
    {
        // The value is assigned as localPosition, so it is relative to whatever parent
        // ParentListener has set, or in world space when there is no parent.
        transform.localPosition = value;
    }

    public void OnPosition(KeyEntity entity, Vector3 value)
    {
        transform.localPosition = value;
    }

    public void OnPosition(BattleEntity entity, Vector3 value)
    {
        transform.localPosition = value;
    }
}
