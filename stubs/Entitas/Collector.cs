// Stand-in for the Entitas ECS runtime (Entitas.Collector<TEntity>, ICollector, GroupEvent, TriggerOnEvent<TEntity>
// and the CreateCollector / Added / Removed extensions): gathers the entities that entered or left groups.
using System.Collections.Generic;

namespace Entitas {

    public enum GroupEvent : byte {
        Added,
        Removed,
        AddedOrRemoved
    }

    public interface ICollector {
        int count { get; }
        void Activate();
        void Deactivate();
        void ClearCollectedEntities();
    }

    /// <summary>
    /// Entitas's ICollector also declares GetCollectedEntities&lt;TCast&gt;(), which this stub
    /// leaves out.
    /// </summary>
    public interface ICollector<TEntity> : ICollector where TEntity : class, IEntity {
        HashSet<TEntity> collectedEntities { get; }
    }

    public class Collector<TEntity> : ICollector<TEntity> where TEntity : class, IEntity {

        public HashSet<TEntity> collectedEntities { get { return _collectedEntities; } }
        public int count { get { return _collectedEntities.Count; } }

        readonly HashSet<TEntity> _collectedEntities = new HashSet<TEntity>();
        readonly IGroup<TEntity>[] _groups;
        readonly GroupEvent[] _groupEvents;
        readonly GroupChanged<TEntity> _addEntityCache;

        /// <summary>
        /// Entitas's Collector also has a constructor that takes a single group and event; this
        /// stub only takes matching arrays.
        /// </summary>
        public Collector(IGroup<TEntity>[] groups, GroupEvent[] groupEvents) {
            if (groups.Length != groupEvents.Length) {
                throw new EntitasException("Unbalanced count with groups (" + groups.Length + ") and group events (" + groupEvents.Length + ").",
                    "Group and group event count must be equal.");
            }
            _groups = groups;
            _groupEvents = groupEvents;
            _addEntityCache = AddEntity;
            Activate();
        }

        public void Activate() {
            for (int i = 0; i < _groups.Length; i++) {
                var group = _groups[i];
                switch (_groupEvents[i]) {
                    case GroupEvent.Added:
                        group.OnEntityAdded -= _addEntityCache;
                        group.OnEntityAdded += _addEntityCache;
                        break;
                    case GroupEvent.Removed:
                        group.OnEntityRemoved -= _addEntityCache;
                        group.OnEntityRemoved += _addEntityCache;
                        break;
                    case GroupEvent.AddedOrRemoved:
                        group.OnEntityAdded -= _addEntityCache;
                        group.OnEntityAdded += _addEntityCache;
                        group.OnEntityRemoved -= _addEntityCache;
                        group.OnEntityRemoved += _addEntityCache;
                        break;
                }
            }
        }

        public void Deactivate() {
            foreach (var group in _groups) {
                group.OnEntityAdded -= _addEntityCache;
                group.OnEntityRemoved -= _addEntityCache;
            }
            ClearCollectedEntities();
        }

        public void ClearCollectedEntities() {
            foreach (var entity in _collectedEntities) {
                entity.Release(this);
            }
            _collectedEntities.Clear();
        }

        void AddEntity(IGroup<TEntity> group, TEntity entity, int index, IComponent component) {
            if (_collectedEntities.Add(entity)) {
                entity.Retain(this);
            }
        }

        public override string ToString() {
            return "Collector(" + string.Join<IGroup<TEntity>>(", ", _groups) + ")";
        }
    }

    public struct TriggerOnEvent<TEntity> where TEntity : class, IEntity {
        public readonly IMatcher<TEntity> matcher;
        public readonly GroupEvent groupEvent;

        public TriggerOnEvent(IMatcher<TEntity> matcher, GroupEvent groupEvent) {
            this.matcher = matcher;
            this.groupEvent = groupEvent;
        }
    }

    public static class TriggerOnEventMatcherExtension {

        public static TriggerOnEvent<TEntity> Added<TEntity>(this IMatcher<TEntity> matcher) where TEntity : class, IEntity {
            return new TriggerOnEvent<TEntity>(matcher, GroupEvent.Added);
        }

        public static TriggerOnEvent<TEntity> Removed<TEntity>(this IMatcher<TEntity> matcher) where TEntity : class, IEntity {
            return new TriggerOnEvent<TEntity>(matcher, GroupEvent.Removed);
        }

        public static TriggerOnEvent<TEntity> AddedOrRemoved<TEntity>(this IMatcher<TEntity> matcher) where TEntity : class, IEntity {
            return new TriggerOnEvent<TEntity>(matcher, GroupEvent.AddedOrRemoved);
        }
    }

    public static class CollectorContextExtension {

        public static ICollector<TEntity> CreateCollector<TEntity>(this IContext<TEntity> context, IMatcher<TEntity> matcher) where TEntity : class, IEntity {
            return context.CreateCollector(new TriggerOnEvent<TEntity>(matcher, GroupEvent.Added));
        }

        public static ICollector<TEntity> CreateCollector<TEntity>(this IContext<TEntity> context, params TriggerOnEvent<TEntity>[] triggers) where TEntity : class, IEntity {
            var groups = new IGroup<TEntity>[triggers.Length];
            var groupEvents = new GroupEvent[triggers.Length];
            for (int i = 0; i < triggers.Length; i++) {
                groups[i] = context.GetGroup(triggers[i].matcher);
                groupEvents[i] = triggers[i].groupEvent;
            }
            return new Collector<TEntity>(groups, groupEvents);
        }
    }
}
