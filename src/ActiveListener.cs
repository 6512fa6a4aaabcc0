/*
 * Shows or hides its GameObject to match a key entity's Active value, and key entities that have a
 * key type start out hidden.
 */
using Entitas;
using UnityEngine;

public class ActiveListener : MonoBehaviour,
    IEventListener, IActiveListener
{
    private KeyEntity _entity;

    public void RegisterListeners(Contexts contexts, IEntity entity)
    {
        // The cast throws InvalidCastException for any entity that is not a KeyEntity.
        _entity = (KeyEntity)entity;
        _entity.AddActiveListener(this);

        if (_entity.hasKeyType)
        {
            _entity.AddActive(false);
            gameObject.SetActive(false);
        }
    }

    public void OnActive(KeyEntity entity, bool value)
    {
        gameObject.SetActive(value);
    }
}
