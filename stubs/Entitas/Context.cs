// Stand-in for the Entitas ECS runtime (Entitas.Context<TEntity>): creates, reuses and destroys entities,
// keeps one group per matcher up to date as components change, and holds the entity indices.
using System;
using System.Collections.Generic;

namespace Entitas {

    public class Context<TEntity> : IContext<TEntity> where TEntity : class, IEntity {

        public event ContextEntityChanged OnEntityCreated;

        public int totalComponents { get { return _totalComponents; } }
        public Stack<IComponent>[] componentPools { get { return _componentPools; } }
        public ContextInfo contextInfo { get { return _contextInfo; } }
        public int count { get { return _entities.Count; } }

        readonly int _totalComponents;
        readonly Stack<IComponent>[] _componentPools;
        readonly ContextInfo _contextInfo;
        readonly Func<IEntity, IAERC> _aercFactory;
        readonly Func<TEntity> _entityFactory;

        readonly HashSet<TEntity> _entities = new HashSet<TEntity>();
        readonly Stack<TEntity> _reusableEntities = new Stack<TEntity>();
        readonly HashSet<TEntity> _retainedEntities = new HashSet<TEntity>();

        readonly Dictionary<IMatcher<TEntity>, IGroup<TEntity>> _groups = new Dictionary<IMatcher<TEntity>, IGroup<TEntity>>();
        readonly List<IGroup<TEntity>>[] _groupsForIndex;
        readonly Dictionary<string, IEntityIndex> _entityIndices = new Dictionary<string, IEntityIndex>();

        readonly int _startCreationIndex;
        int _creationIndex;
        TEntity[] _entitiesCache;

        readonly EntityComponentChanged _cachedComponentChanged;
        readonly EntityComponentReplaced _cachedComponentReplaced;
        readonly EntityEvent _cachedEntityReleased;
        readonly EntityEvent _cachedDestroyEntity;

        public Context(int totalComponents, int startCreationIndex, ContextInfo contextInfo, Func<IEntity, IAERC> aercFactory, Func<TEntity> entityFactory) {
            _totalComponents = totalComponents;
            _startCreationIndex = startCreationIndex;
            _creationIndex = startCreationIndex;
            // When contextInfo is given, this stub takes it without comparing the length of its
            // componentNames with totalComponents, where Entitas throws a ContextInfoException on
            // a mismatch. When contextInfo is null, this stub leaves every component name null, so
            // messages show the bare index (see Entity.NameOf), where Entitas fills in names of
            // the form "Index 0".
            _contextInfo = contextInfo ?? new ContextInfo("Unnamed Context", new string[totalComponents], new Type[totalComponents]);
            _aercFactory = aercFactory ?? (entity => new SafeAERC(entity));
            _entityFactory = entityFactory;
            _componentPools = new Stack<IComponent>[totalComponents];
            _groupsForIndex = new List<IGroup<TEntity>>[totalComponents];

            _cachedComponentChanged = UpdateGroupsComponentAddedOrRemoved;
            _cachedComponentReplaced = UpdateGroupsComponentReplaced;
            _cachedEntityReleased = OnEntityReleased;
            _cachedDestroyEntity = OnDestroyEntity;
        }

        public TEntity CreateEntity() {
            TEntity entity;
            if (_reusableEntities.Count > 0) {
                entity = _reusableEntities.Pop();
                entity.Reactivate(_creationIndex++);
            } else {
                entity = _entityFactory();
                entity.Initialize(_creationIndex++, _totalComponents, _componentPools, _contextInfo, _aercFactory(entity));
            }

            _entities.Add(entity);
            entity.Retain(this);
            _entitiesCache = null;
            entity.OnComponentAdded += _cachedComponentChanged;
            entity.OnComponentRemoved += _cachedComponentChanged;
            entity.OnComponentReplaced += _cachedComponentReplaced;
            entity.OnEntityReleased += _cachedEntityReleased;
            entity.OnDestroyEntity += _cachedDestroyEntity;

            OnEntityCreated?.Invoke(this, entity);
            return entity;
        }

        public void DestroyAllEntities() {
            foreach (var entity in GetEntities()) {
                if (entity.isEnabled) entity.Destroy();
            }
            // This stub clears the set and returns even while destroyed entities are still
            // retained elsewhere, where Entitas throws a ContextStillHasRetainedEntitiesException
            // in that case.
            _entities.Clear();
            _entitiesCache = null;
        }

        public bool HasEntity(TEntity entity) {
            return _entities.Contains(entity);
        }

        public TEntity[] GetEntities() {
            if (_entitiesCache == null) {
                _entitiesCache = new TEntity[_entities.Count];
                _entities.CopyTo(_entitiesCache);
            }
            return _entitiesCache;
        }

        public IGroup<TEntity> GetGroup(IMatcher<TEntity> matcher) {
            IGroup<TEntity> group;
            if (!_groups.TryGetValue(matcher, out group)) {
                group = new Group<TEntity>(matcher);
                foreach (var entity in GetEntities()) {
                    group.HandleEntitySilently(entity);
                }
                // A new group is only stored here, where Entitas also raises the context's
                // OnGroupCreated event, which this stub does not have.
                _groups.Add(matcher, group);
                foreach (var index in matcher.indices) {
                    if (_groupsForIndex[index] == null) {
                        _groupsForIndex[index] = new List<IGroup<TEntity>>();
                    }
                    _groupsForIndex[index].Add(group);
                }
            }
            return group;
        }

        public void AddEntityIndex(IEntityIndex entityIndex) {
            if (_entityIndices.ContainsKey(entityIndex.name)) {
                throw new EntitasException("Cannot add EntityIndex '" + entityIndex.name + "' to context '" + _contextInfo.name + "'!",
                    "An EntityIndex with this name has already been added.");
            }
            _entityIndices.Add(entityIndex.name, entityIndex);
        }

        public IEntityIndex GetEntityIndex(string name) {
            IEntityIndex entityIndex;
            if (!_entityIndices.TryGetValue(name, out entityIndex)) {
                throw new EntitasException("Cannot get EntityIndex '" + name + "' from context '" + _contextInfo.name + "'!",
                    "No EntityIndex with this name has been added.");
            }
            return entityIndex;
        }

        public void ResetCreationIndex() {
            _creationIndex = _startCreationIndex;
        }

        public void RemoveAllEventHandlers() {
            OnEntityCreated = null;
        }

        public void Reset() {
            DestroyAllEntities();
            ResetCreationIndex();
        }

        /// <summary>
        /// This stub lets each group raise its added or removed events before the next group is
        /// updated, so a listener on one group can see later groups not yet changed. Entitas first
        /// updates the membership of every group for the index and then raises their events.
        /// </summary>
        void UpdateGroupsComponentAddedOrRemoved(IEntity entity, int index, IComponent component) {
            var groups = _groupsForIndex[index];
            if (groups == null) return;
            var tEntity = (TEntity)entity;
            // By index, not foreach: a listener may create a new group while this runs.
            for (int i = 0; i < groups.Count; i++) {
                groups[i].HandleEntity(tEntity, index, component);
            }
        }

        void UpdateGroupsComponentReplaced(IEntity entity, int index, IComponent previousComponent, IComponent newComponent) {
            var groups = _groupsForIndex[index];
            if (groups == null) return;
            var tEntity = (TEntity)entity;
            for (int i = 0; i < groups.Count; i++) {
                groups[i].UpdateEntity(tEntity, index, previousComponent, newComponent);
            }
        }

        void OnEntityReleased(IEntity entity) {
            if (entity.isEnabled) {
                throw new EntitasException("Cannot release " + entity + "!", "The entity has not been destroyed yet.");
            }
            var tEntity = (TEntity)entity;
            entity.RemoveAllOnEntityReleasedHandlers();
            _retainedEntities.Remove(tEntity);
            _reusableEntities.Push(tEntity);
        }

        void OnDestroyEntity(IEntity entity) {
            var tEntity = (TEntity)entity;
            if (!_entities.Remove(tEntity)) {
                throw new EntitasException("Context '" + _contextInfo.name + "' does not contain " + entity + "!", null);
            }
            _entitiesCache = null;
            // Entitas raises OnEntityWillBeDestroyed before this call and OnEntityDestroyed after
            // it; this stub has neither event.
            entity.InternalDestroy();
            if (entity.retainCount == 1) {
                // Only the context holds it: it goes straight back to the pool.
                entity.OnEntityReleased -= _cachedEntityReleased;
                _reusableEntities.Push(tEntity);
                entity.Release(this);
                entity.RemoveAllOnEntityReleasedHandlers();
            } else {
                // Others still hold it; it returns to the pool when the last one releases it.
                _retainedEntities.Add(tEntity);
                entity.Release(this);
            }
        }

        public override string ToString() {
            return _contextInfo.name;
        }
    }
}
