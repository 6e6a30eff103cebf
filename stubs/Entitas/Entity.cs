// Stand-in for the Entitas ECS runtime (Entitas.Entity, SafeAERC, UnsafeAERC): an entity holds one slot
// per component index, tells its context about every change through events, and counts its owners.
using System;
using System.Collections.Generic;
using System.Text;

namespace Entitas {

    public class Entity : IEntity {

        public event EntityComponentChanged OnComponentAdded;
        public event EntityComponentChanged OnComponentRemoved;
        public event EntityComponentReplaced OnComponentReplaced;
        public event EntityEvent OnEntityReleased;
        public event EntityEvent OnDestroyEntity;

        public int totalComponents { get { return _totalComponents; } }
        public int creationIndex { get { return _creationIndex; } }
        public bool isEnabled { get { return _isEnabled; } }
        public ContextInfo contextInfo { get { return _contextInfo; } }
        public IAERC aerc { get { return _aerc; } }
        public int retainCount { get { return _aerc.retainCount; } }

        int _creationIndex;
        bool _isEnabled;
        int _totalComponents;
        IComponent[] _components;
        Stack<IComponent>[] _componentPools;
        ContextInfo _contextInfo;
        IAERC _aerc;

        IComponent[] _componentsCache;
        int[] _componentIndicesCache;
        string _toStringCache;

        public void Initialize(int creationIndex, int totalComponents, Stack<IComponent>[] componentPools, ContextInfo contextInfo, IAERC aerc) {
            Reactivate(creationIndex);
            _totalComponents = totalComponents;
            _components = new IComponent[totalComponents];
            _componentPools = componentPools;
            // With no contextInfo, the names stay null and NameOf falls back to the index number,
            // where Entitas makes default names of the form "Index 0".
            _contextInfo = contextInfo ?? new ContextInfo("No Context", new string[totalComponents], new Type[totalComponents]);
            _aerc = aerc ?? new SafeAERC(this);
        }

        public void Reactivate(int creationIndex) {
            _creationIndex = creationIndex;
            _isEnabled = true;
            _toStringCache = null;
        }

        string NameOf(int index) {
            var names = _contextInfo.componentNames;
            return names != null && index < names.Length && names[index] != null ? names[index] : index.ToString();
        }

        public void AddComponent(int index, IComponent component) {
            if (!_isEnabled) {
                throw new EntitasException("Cannot add component '" + NameOf(index) + "' to " + this + "!",
                    "The entity is destroyed.");
            }
            if (HasComponent(index)) {
                throw new EntitasException("Cannot add component '" + NameOf(index) + "' to " + this + "!",
                    "The entity already has it; use Replace instead.");
            }
            _components[index] = component;
            ClearCaches();
            OnComponentAdded?.Invoke(this, index, component);
        }

        public void RemoveComponent(int index) {
            if (!_isEnabled) {
                throw new EntitasException("Cannot remove component '" + NameOf(index) + "' from " + this + "!",
                    "The entity is destroyed.");
            }
            if (!HasComponent(index)) {
                throw new EntitasException("Cannot remove component '" + NameOf(index) + "' from " + this + "!",
                    "The entity does not have it.");
            }
            Swap(index, null);
        }

        public void ReplaceComponent(int index, IComponent component) {
            if (!_isEnabled) {
                throw new EntitasException("Cannot replace component '" + NameOf(index) + "' on " + this + "!",
                    "The entity is destroyed.");
            }
            if (HasComponent(index)) {
                Swap(index, component);
            } else if (component != null) {
                AddComponent(index, component);
            }
        }

        void Swap(int index, IComponent replacement) {
            var previous = _components[index];
            if (replacement != previous) {
                _components[index] = replacement;
                ClearCaches();
                if (replacement != null) {
                    OnComponentReplaced?.Invoke(this, index, previous, replacement);
                } else {
                    OnComponentRemoved?.Invoke(this, index, previous);
                }
                GetComponentPool(index).Push(previous);
            } else {
                OnComponentReplaced?.Invoke(this, index, previous, replacement);
            }
        }

        public IComponent GetComponent(int index) {
            if (!HasComponent(index)) {
                throw new EntitasException("Cannot get component '" + NameOf(index) + "' from " + this + "!",
                    "The entity does not have it.");
            }
            return _components[index];
        }

        public IComponent[] GetComponents() {
            if (_componentsCache == null) {
                var list = new List<IComponent>();
                foreach (var c in _components) {
                    if (c != null) list.Add(c);
                }
                _componentsCache = list.ToArray();
            }
            return _componentsCache;
        }

        public int[] GetComponentIndices() {
            if (_componentIndicesCache == null) {
                var list = new List<int>();
                for (int i = 0; i < _components.Length; i++) {
                    if (_components[i] != null) list.Add(i);
                }
                _componentIndicesCache = list.ToArray();
            }
            return _componentIndicesCache;
        }

        public bool HasComponent(int index) {
            return _components[index] != null;
        }

        public bool HasComponents(int[] indices) {
            foreach (var i in indices) {
                if (_components[i] == null) return false;
            }
            return true;
        }

        public bool HasAnyComponent(int[] indices) {
            foreach (var i in indices) {
                if (_components[i] != null) return true;
            }
            return false;
        }

        public void RemoveAllComponents() {
            _toStringCache = null;
            for (int i = 0; i < _components.Length; i++) {
                if (_components[i] != null) Swap(i, null);
            }
        }

        public Stack<IComponent> GetComponentPool(int index) {
            var pool = _componentPools[index];
            if (pool == null) {
                pool = new Stack<IComponent>();
                _componentPools[index] = pool;
            }
            return pool;
        }

        public IComponent CreateComponent(int index, Type type) {
            var pool = GetComponentPool(index);
            return pool.Count > 0 ? pool.Pop() : (IComponent)Activator.CreateInstance(type);
        }

        public T CreateComponent<T>(int index) where T : new() {
            var pool = GetComponentPool(index);
            return pool.Count > 0 ? (T)pool.Pop() : new T();
        }

        public void Retain(object owner) {
            _aerc.Retain(owner);
            _toStringCache = null;
        }

        public void Release(object owner) {
            _aerc.Release(owner);
            _toStringCache = null;
            if (_aerc.retainCount == 0) {
                OnEntityReleased?.Invoke(this);
            }
        }

        /// <summary>Asks the owning context to destroy this entity (the context listens to OnDestroyEntity).</summary>
        public void Destroy() {
            if (!_isEnabled) {
                throw new EntitasException("Cannot destroy " + this + "!", "The entity is already destroyed.");
            }
            OnDestroyEntity?.Invoke(this);
        }

        /// <summary>Called by the context: disables the entity, removes its components and drops its listeners.</summary>
        public void InternalDestroy() {
            _isEnabled = false;
            RemoveAllComponents();
            OnComponentAdded = null;
            OnComponentReplaced = null;
            OnComponentRemoved = null;
            OnDestroyEntity = null;
        }

        public void RemoveAllOnEntityReleasedHandlers() {
            OnEntityReleased = null;
        }

        void ClearCaches() {
            _componentsCache = null;
            _componentIndicesCache = null;
            _toStringCache = null;
        }

        public override string ToString() {
            if (_toStringCache == null) {
                var sb = new StringBuilder();
                sb.Append("Entity_").Append(_creationIndex).Append('(');
                var indices = GetComponentIndices();
                for (int i = 0; i < indices.Length; i++) {
                    if (i > 0) sb.Append(", ");
                    sb.Append(NameOf(indices[i]));
                }
                sb.Append(')');
                _toStringCache = sb.ToString();
            }
            return _toStringCache;
        }
    }

    /// <summary>Owner counting that remembers each owner, so a double retain or a foreign release is caught.</summary>
    public sealed class SafeAERC : IAERC {
        readonly IEntity _entity;
        readonly HashSet<object> _owners = new HashSet<object>();

        public SafeAERC(IEntity entity) {
            _entity = entity;
        }

        public int retainCount { get { return _owners.Count; } }

        public void Retain(object owner) {
            if (!_owners.Add(owner)) {
                throw new EntitasException("Entity " + _entity + " is already retained by " + owner + "!", null);
            }
        }

        public void Release(object owner) {
            if (!_owners.Remove(owner)) {
                throw new EntitasException("Entity " + _entity + " is not retained by " + owner + "!", null);
            }
        }
    }

    /// <summary>Owner counting by number only.</summary>
    public sealed class UnsafeAERC : IAERC {
        int _retainCount;

        public int retainCount { get { return _retainCount; } }

        public void Retain(object owner) {
            _retainCount += 1;
        }

        public void Release(object owner) {
            _retainCount -= 1;
        }
    }
}
