// Stand-in for the Entitas ECS runtime (Entitas.IComponent, IEntity, IContext, IContexts, the system
// interfaces and the event delegates): own code, only what the game's code calls.
using System;
using System.Collections.Generic;

namespace Entitas {

    public interface IComponent { }

    public delegate void EntityComponentChanged(IEntity entity, int index, IComponent component);
    public delegate void EntityComponentReplaced(IEntity entity, int index, IComponent previousComponent, IComponent newComponent);
    public delegate void EntityEvent(IEntity entity);
    public delegate void ContextEntityChanged(IContext context, IEntity entity);

    public interface IAERC {
        int retainCount { get; }
        void Retain(object owner);
        void Release(object owner);
    }

    public interface IEntity {
        event EntityComponentChanged OnComponentAdded;
        event EntityComponentChanged OnComponentRemoved;
        event EntityComponentReplaced OnComponentReplaced;
        event EntityEvent OnEntityReleased;
        event EntityEvent OnDestroyEntity;

        int totalComponents { get; }
        int creationIndex { get; }
        bool isEnabled { get; }
        ContextInfo contextInfo { get; }
        IAERC aerc { get; }
        int retainCount { get; }

        void Initialize(int creationIndex, int totalComponents, Stack<IComponent>[] componentPools, ContextInfo contextInfo, IAERC aerc);
        void Reactivate(int creationIndex);

        void AddComponent(int index, IComponent component);
        void RemoveComponent(int index);
        void ReplaceComponent(int index, IComponent component);
        IComponent GetComponent(int index);
        IComponent[] GetComponents();
        int[] GetComponentIndices();
        bool HasComponent(int index);
        bool HasComponents(int[] indices);
        bool HasAnyComponent(int[] indices);
        void RemoveAllComponents();
        Stack<IComponent> GetComponentPool(int index);
        IComponent CreateComponent(int index, Type type);
        T CreateComponent<T>(int index) where T : new();

        void Retain(object owner);
        void Release(object owner);
        void Destroy();
        void InternalDestroy();
        void RemoveAllOnEntityReleasedHandlers();
    }

    /// <summary>
    /// Entitas's IContext also has the OnEntityWillBeDestroyed, OnEntityDestroyed and
    /// OnGroupCreated events, the reusable and retained entity counts, and ClearComponentPool(s).
    /// None of these exist on this stub.
    /// </summary>
    public interface IContext {
        event ContextEntityChanged OnEntityCreated;
        int totalComponents { get; }
        Stack<IComponent>[] componentPools { get; }
        ContextInfo contextInfo { get; }
        int count { get; }
        void DestroyAllEntities();
        void AddEntityIndex(IEntityIndex entityIndex);
        IEntityIndex GetEntityIndex(string name);
        void ResetCreationIndex();
        void RemoveAllEventHandlers();
        void Reset();
    }

    public interface IContext<TEntity> : IContext where TEntity : class, IEntity {
        TEntity CreateEntity();
        bool HasEntity(TEntity entity);
        TEntity[] GetEntities();
        IGroup<TEntity> GetGroup(IMatcher<TEntity> matcher);
    }

    public interface IContexts {
        IContext[] allContexts { get; }
    }

    public interface ISystem { }

    public interface IInitializeSystem : ISystem {
        void Initialize();
    }

    public interface IExecuteSystem : ISystem {
        void Execute();
    }

    public interface ICleanupSystem : ISystem {
        void Cleanup();
    }

    public interface ITearDownSystem : ISystem {
        void TearDown();
    }

    public interface IReactiveSystem : IExecuteSystem {
        void Activate();
        void Deactivate();
        void Clear();
    }

    /// <summary>Thrown where the ECS is misused (component added twice, missing component, key taken ...).</summary>
    public class EntitasException : Exception {
        public EntitasException(string message, string hint)
            : base(hint != null ? message + "\n" + hint : message) { }
    }

    /// <summary>Name of a context and the names and types of its components, by index.</summary>
    public class ContextInfo {
        public readonly string name;
        public readonly string[] componentNames;
        public readonly Type[] componentTypes;

        public ContextInfo(string name, string[] componentNames, Type[] componentTypes) {
            this.name = name;
            this.componentNames = componentNames;
            this.componentTypes = componentTypes;
        }
    }
}
