// Stand-in for the Entitas ECS runtime (Entitas.Systems and Entitas.ReactiveSystem<TEntity>): an ordered list of
// systems run phase by phase, and a system that runs on the entities its collector gathered.
using System.Collections.Generic;

namespace Entitas {

    public class Systems : IInitializeSystem, IExecuteSystem, ICleanupSystem, ITearDownSystem {

        protected readonly List<IInitializeSystem> _initializeSystems = new List<IInitializeSystem>();
        protected readonly List<IExecuteSystem> _executeSystems = new List<IExecuteSystem>();
        protected readonly List<ICleanupSystem> _cleanupSystems = new List<ICleanupSystem>();
        protected readonly List<ITearDownSystem> _tearDownSystems = new List<ITearDownSystem>();

        public Systems() { }

        public virtual Systems Add(ISystem system) {
            if (system is IInitializeSystem initializeSystem) _initializeSystems.Add(initializeSystem);
            if (system is IExecuteSystem executeSystem) _executeSystems.Add(executeSystem);
            if (system is ICleanupSystem cleanupSystem) _cleanupSystems.Add(cleanupSystem);
            if (system is ITearDownSystem tearDownSystem) _tearDownSystems.Add(tearDownSystem);
            return this;
        }

        public virtual void Initialize() {
            for (int i = 0; i < _initializeSystems.Count; i++) _initializeSystems[i].Initialize();
        }

        public virtual void Execute() {
            for (int i = 0; i < _executeSystems.Count; i++) _executeSystems[i].Execute();
        }

        public virtual void Cleanup() {
            for (int i = 0; i < _cleanupSystems.Count; i++) _cleanupSystems[i].Cleanup();
        }

        public virtual void TearDown() {
            for (int i = 0; i < _tearDownSystems.Count; i++) _tearDownSystems[i].TearDown();
        }

        public void ActivateReactiveSystems() {
            foreach (var system in _executeSystems) {
                if (system is IReactiveSystem reactiveSystem) reactiveSystem.Activate();
                if (system is Systems nested) nested.ActivateReactiveSystems();
            }
        }

        public void DeactivateReactiveSystems() {
            foreach (var system in _executeSystems) {
                if (system is IReactiveSystem reactiveSystem) reactiveSystem.Deactivate();
                if (system is Systems nested) nested.DeactivateReactiveSystems();
            }
        }

        public void ClearReactiveSystems() {
            foreach (var system in _executeSystems) {
                if (system is IReactiveSystem reactiveSystem) reactiveSystem.Clear();
                if (system is Systems nested) nested.ClearReactiveSystems();
            }
        }
    }

    /// <summary>
    /// Entitas's ReactiveSystem also has a finalizer that calls Deactivate. This stub has none, so
    /// a dropped system's collector stays subscribed to its groups until Deactivate is called.
    /// </summary>
    public abstract class ReactiveSystem<TEntity> : IReactiveSystem where TEntity : class, IEntity {

        readonly ICollector<TEntity> _collector;
        readonly List<TEntity> _buffer = new List<TEntity>();
        string _toStringCache;

        protected ReactiveSystem(IContext<TEntity> context) {
            _collector = GetTrigger(context);
        }

        protected ReactiveSystem(ICollector<TEntity> collector) {
            _collector = collector;
        }

        protected abstract ICollector<TEntity> GetTrigger(IContext<TEntity> context);
        protected abstract bool Filter(TEntity entity);
        protected abstract void Execute(List<TEntity> entities);

        public void Activate() {
            _collector.Activate();
        }

        public void Deactivate() {
            _collector.Deactivate();
        }

        public void Clear() {
            _collector.ClearCollectedEntities();
        }

        /// <summary>Runs Execute(list) on the collected entities that pass Filter; they are held until it returns.</summary>
        public void Execute() {
            if (_collector.count == 0) return;
            foreach (var e in _collector.collectedEntities) {
                if (Filter(e)) {
                    e.Retain(this);
                    _buffer.Add(e);
                }
            }
            _collector.ClearCollectedEntities();
            if (_buffer.Count == 0) return;
            try {
                Execute(_buffer);
            } finally {
                for (int i = 0; i < _buffer.Count; i++) _buffer[i].Release(this);
                _buffer.Clear();
            }
        }

        public override string ToString() {
            return _toStringCache ??= "ReactiveSystem(" + GetType().Name + ")";
        }
    }
}
