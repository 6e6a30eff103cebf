// Stand-in for the Entitas Unity bridge (Entitas.Unity.EntityLink and EntityLinkExtension): a component on a
// GameObject that holds (retains) one entity until it is unlinked.
using UnityEngine;

namespace Entitas.Unity {

    public class EntityLink : MonoBehaviour {

        public IEntity entity { get { return _entity; } }

        IEntity _entity;

        public void Link(IEntity entity) {
            if (_entity != null) {
                throw new EntitasException("EntityLink is already linked to " + _entity + "!",
                    "Unlink it before linking another entity.");
            }
            _entity = entity;
            _entity.Retain(this);
        }

        public void Unlink() {
            if (_entity == null) {
                throw new EntitasException("EntityLink is already unlinked!", "The GameObject holds no entity.");
            }
            _entity.Release(this);
            _entity = null;
        }

        public override string ToString() {
            return "EntityLink(" + (_entity != null ? _entity.ToString() : "none") + ")";
        }
    }

    public static class EntityLinkExtension {

        public static EntityLink GetEntityLink(this GameObject gameObject) {
            return gameObject.GetComponent<EntityLink>();
        }

        /// <summary>Links the entity to the GameObject, adding an EntityLink component the first time.</summary>
        public static EntityLink Link(this GameObject gameObject, IEntity entity) {
            var link = gameObject.GetEntityLink();
            if (link == null) {
                link = gameObject.AddComponent<EntityLink>();
            }
            link.Link(entity);
            return link;
        }

        /// <summary>Releases the linked entity; the EntityLink component stays for the next Link.</summary>
        public static void Unlink(this GameObject gameObject) {
            gameObject.GetEntityLink().Unlink();
        }
    }
}
