// Stand-in for the Entitas ECS runtime (Entitas.IEntityIndex, EntityIndex<TEntity,TKey>, PrimaryEntityIndex<TEntity,TKey>):
// look-ups from a key read off a component to the entities of a group, kept up to date by the group's events.
using System;
using System.Collections.Generic;

namespace Entitas {

    public interface IEntityIndex {
        string name { get; }
        void Activate();
        void Deactivate();
    }

    public abstract class AbstractEntityIndex<TEntity, TKey> : IEntityIndex where TEntity : class, IEntity {

        public string name { get { return _name; } }

        protected readonly string _name;
        protected readonly IGroup<TEntity> _group;
        protected readonly Func<TEntity, IComponent, TKey> _getKey;

        protected AbstractEntityIndex(string name, IGroup<TEntity> group, Func<TEntity, IComponent, TKey> getKey) {
            _name = name;
            _group = group;
            _getKey = getKey;
        }

        public virtual void Activate() {
            _group.OnEntityAdded += OnEntityAdded;
            _group.OnEntityRemoved += OnEntityRemoved;
        }

        public virtual void Deactivate() {
            _group.OnEntityAdded -= OnEntityAdded;
            _group.OnEntityRemoved -= OnEntityRemoved;
            Clear();
        }

        /// <summary>Indexes the group's present entities, reading the key from the group's first component.</summary>
        protected void IndexEntities(IGroup<TEntity> group) {
            var indices = group.matcher.indices;
            foreach (var entity in group.GetEntities()) {
                IComponent component = null;
                foreach (var index in indices) {
                    if (entity.HasComponent(index)) {
                        component = entity.GetComponent(index);
                        break;
                    }
                }
                AddEntity(_getKey(entity, component), entity);
            }
        }

        void OnEntityAdded(IGroup<TEntity> group, TEntity entity, int index, IComponent component) {
            AddEntity(_getKey(entity, component), entity);
        }

        void OnEntityRemoved(IGroup<TEntity> group, TEntity entity, int index, IComponent component) {
            RemoveEntity(_getKey(entity, component), entity);
        }

        protected abstract void AddEntity(TKey key, TEntity entity);
        protected abstract void RemoveEntity(TKey key, TEntity entity);
        protected abstract void Clear();

        public override string ToString() {
            return _name;
        }
    }

    /// <summary>Key to the set of entities with that key.</summary>
    public class EntityIndex<TEntity, TKey> : AbstractEntityIndex<TEntity, TKey> where TEntity : class, IEntity {

        readonly Dictionary<TKey, HashSet<TEntity>> _index = new Dictionary<TKey, HashSet<TEntity>>();

        public EntityIndex(string name, IGroup<TEntity> group, Func<TEntity, IComponent, TKey> getKey) : base(name, group, getKey) {
            Activate();
        }

        public override void Activate() {
            base.Activate();
            IndexEntities(_group);
        }

        /// <summary>The entities with this key (an empty set when there are none).</summary>
        public HashSet<TEntity> GetEntities(TKey key) {
            HashSet<TEntity> entities;
            if (!_index.TryGetValue(key, out entities)) {
                entities = new HashSet<TEntity>();
                _index.Add(key, entities);
            }
            return entities;
        }

        /// <summary>
        /// This stub retains once for each key set the entity joins. When the entity uses SafeAERC,
        /// Entitas retains only if this index is not already among its owners, so Entitas does not
        /// throw in a case where this stub's SafeAERC.Retain throws.
        /// </summary>
        protected override void AddEntity(TKey key, TEntity entity) {
            if (GetEntities(key).Add(entity)) {
                entity.Retain(this);
            }
        }

        protected override void RemoveEntity(TKey key, TEntity entity) {
            if (GetEntities(key).Remove(entity)) {
                entity.Release(this);
            }
        }

        protected override void Clear() {
            foreach (var entities in _index.Values) {
                foreach (var entity in entities) entity.Release(this);
            }
            _index.Clear();
        }
    }

    /// <summary>Key to the one entity with that key; a second entity with a taken key is an error.</summary>
    public class PrimaryEntityIndex<TEntity, TKey> : AbstractEntityIndex<TEntity, TKey> where TEntity : class, IEntity {

        readonly Dictionary<TKey, TEntity> _index = new Dictionary<TKey, TEntity>();

        public PrimaryEntityIndex(string name, IGroup<TEntity> group, Func<TEntity, IComponent, TKey> getKey) : base(name, group, getKey) {
            Activate();
        }

        public override void Activate() {
            base.Activate();
            IndexEntities(_group);
        }

        /// <summary>The entity with this key, or null.</summary>
        public TEntity GetEntity(TKey key) {
            TEntity entity;
            _index.TryGetValue(key, out entity);
            return entity;
        }

        protected override void AddEntity(TKey key, TEntity entity) {
            if (_index.ContainsKey(key)) {
                throw new EntitasException("Entity for key '" + key + "' already exists in index '" + _name + "'!",
                    "Only one entity for a primary key is allowed.");
            }
            _index.Add(key, entity);
            entity.Retain(this);
        }

        protected override void RemoveEntity(TKey key, TEntity entity) {
            TEntity existing;
            if (_index.TryGetValue(key, out existing) && existing == entity) {
                _index.Remove(key);
                entity.Release(this);
            }
        }

        protected override void Clear() {
            foreach (var entity in _index.Values) entity.Release(this);
            _index.Clear();
        }
    }
}
