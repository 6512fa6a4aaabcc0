// Stand-in for Entitas.Unity's EntityLink: a GameObject keeps its entity retained (owned by the
// link) until it is unlinked.
using System;
using UnityEngine;

namespace Entitas.Unity
{
    public class EntityLink : MonoBehaviour
    {
        public IEntity entity { get; private set; }

        public void Link(IEntity entity)
        {
            if (this.entity != null)
            {
                throw new Exception("EntityLink is already linked to " + this.entity + "!");
            }
            this.entity = entity;
            // A GameObject destroyed while still linked gives no warning here; Entitas' EntityLink
            // logs one from OnDestroy.
            entity.Retain(this);
        }

        public void Unlink()
        {
            if (entity == null)
            {
                throw new Exception("EntityLink is already unlinked!");
            }
            entity.Release(this);
            entity = null;
        }
    }

    public static class GameObjectExtension
    {
        public static EntityLink Link(this GameObject gameObject, IEntity entity)
        {
            var link = gameObject.GetComponent<EntityLink>();
            if (link == null)
            {
                link = gameObject.AddComponent<EntityLink>();
            }
            link.Link(entity);
            return link;
        }

        public static void Unlink(this GameObject gameObject)
        {
            gameObject.GetComponent<EntityLink>().Unlink();
        }
    }
}
