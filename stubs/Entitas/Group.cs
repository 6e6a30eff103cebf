// Stand-in for the Entitas ECS runtime (Entitas.IGroup, IGroup<TEntity>, Group<TEntity>, CollectionExtension):
// the set of a context's entities that a matcher accepts, kept by the context and raising events as it changes.
using System.Collections.Generic;

namespace Entitas {

    public delegate void GroupChanged<TEntity>(IGroup<TEntity> group, TEntity entity, int index, IComponent component) where TEntity : class, IEntity;
    public delegate void GroupUpdated<TEntity>(IGroup<TEntity> group, TEntity entity, int index, IComponent previousComponent, IComponent newComponent) where TEntity : class, IEntity;

    /// <summary>
    /// Entitas's IGroup also declares RemoveAllEventHandlers, which this stub leaves out.
    /// </summary>
    public interface IGroup {
        int count { get; }
    }

    public interface IGroup<TEntity> : IGroup where TEntity : class, IEntity {
        event GroupChanged<TEntity> OnEntityAdded;
        event GroupChanged<TEntity> OnEntityRemoved;
        event GroupUpdated<TEntity> OnEntityUpdated;

        IMatcher<TEntity> matcher { get; }

        void HandleEntitySilently(TEntity entity);
        /// <summary>
        /// Entitas's IGroup&lt;TEntity&gt; also has a HandleEntity(entity) overload that returns
        /// the event delegate instead of invoking it; this stub has only the form that raises the
        /// event itself.
        /// </summary>
        void HandleEntity(TEntity entity, int index, IComponent component);
        void UpdateEntity(TEntity entity, int index, IComponent previousComponent, IComponent newComponent);

        bool ContainsEntity(TEntity entity);
        TEntity[] GetEntities();
        List<TEntity> GetEntities(List<TEntity> buffer);
        TEntity GetSingleEntity();
        IEnumerable<TEntity> AsEnumerable();
        IEnumerator<TEntity> GetEnumerator();
    }

    public class Group<TEntity> : IGroup<TEntity> where TEntity : class, IEntity {

        public event GroupChanged<TEntity> OnEntityAdded;
        public event GroupChanged<TEntity> OnEntityRemoved;
        public event GroupUpdated<TEntity> OnEntityUpdated;

        public int count { get { return _entities.Count; } }
        public IMatcher<TEntity> matcher { get { return _matcher; } }

        readonly IMatcher<TEntity> _matcher;
        readonly HashSet<TEntity> _entities = new HashSet<TEntity>();
        TEntity[] _entitiesCache;

        public Group(IMatcher<TEntity> matcher) {
            _matcher = matcher;
        }

        public void HandleEntitySilently(TEntity entity) {
            if (_matcher.Matches(entity)) {
                AddEntitySilently(entity);
            } else {
                RemoveEntitySilently(entity);
            }
        }

        public void HandleEntity(TEntity entity, int index, IComponent component) {
            if (_matcher.Matches(entity)) {
                if (AddEntitySilently(entity)) {
                    OnEntityAdded?.Invoke(this, entity, index, component);
                }
            } else if (_entities.Remove(entity)) {
                _entitiesCache = null;
                // Still held while the listeners look at it.
                OnEntityRemoved?.Invoke(this, entity, index, component);
                entity.Release(this);
            }
        }

        public void UpdateEntity(TEntity entity, int index, IComponent previousComponent, IComponent newComponent) {
            if (_entities.Contains(entity)) {
                OnEntityRemoved?.Invoke(this, entity, index, previousComponent);
                OnEntityAdded?.Invoke(this, entity, index, newComponent);
                OnEntityUpdated?.Invoke(this, entity, index, previousComponent, newComponent);
            }
        }

        bool AddEntitySilently(TEntity entity) {
            if (entity.isEnabled && _entities.Add(entity)) {
                _entitiesCache = null;
                entity.Retain(this);
                return true;
            }
            return false;
        }

        void RemoveEntitySilently(TEntity entity) {
            if (_entities.Remove(entity)) {
                _entitiesCache = null;
                entity.Release(this);
            }
        }

        public bool ContainsEntity(TEntity entity) {
            return _entities.Contains(entity);
        }

        public TEntity[] GetEntities() {
            if (_entitiesCache == null) {
                _entitiesCache = new TEntity[_entities.Count];
                _entities.CopyTo(_entitiesCache);
            }
            return _entitiesCache;
        }

        public List<TEntity> GetEntities(List<TEntity> buffer) {
            buffer.Clear();
            buffer.AddRange(_entities);
            return buffer;
        }

        /// <summary>The one entity, null when there is none; more than one is an error.</summary>
        public TEntity GetSingleEntity() {
            if (_entities.Count == 0) return null;
            if (_entities.Count > 1) {
                // Entitas throws its GroupSingleEntityException, a subclass of EntitasException,
                // here. This stub throws the base type, so a catch for the subclass won't see it.
                throw new EntitasException("Cannot get the single entity from " + this + "!",
                    "Group contains " + _entities.Count + " entities.");
            }
            foreach (var e in _entities) return e;
            return null;
        }

        public IEnumerable<TEntity> AsEnumerable() {
            return _entities;
        }

        /// <summary>Walks a snapshot, so the group may change while it is walked.</summary>
        public IEnumerator<TEntity> GetEnumerator() {
            // Entitas returns the live HashSet enumerator here, and adding or removing group
            // members inside a foreach throws there. This stub's snapshot hides that error.
            return ((IEnumerable<TEntity>)GetEntities()).GetEnumerator();
        }

        public override string ToString() {
            return "Group(" + _matcher + ")";
        }
    }

    public static class CollectionExtension {

        /// <summary>The only element of a collection of entities; any other count is an error.</summary>
        public static TEntity SingleEntity<TEntity>(this ICollection<TEntity> collection) where TEntity : IEntity {
            if (collection.Count != 1) {
                // Entitas throws SingleEntityException, a subclass of EntitasException, here. This
                // stub throws the base type.
                throw new EntitasException("Expected exactly one entity in collection but found " + collection.Count + "!",
                    "Use collection.SingleEntity() only when you are sure that there is exactly one entity.");
            }
            foreach (var e in collection) return e;
            return default(TEntity);
        }
    }
}
