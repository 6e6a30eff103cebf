/*
 * Base view for a ward. SetEntity links the entity, hands it to the position and face-direction
 * event handlers that move and flip this object, and subscribes to the entity's destroy callback.
 * OnDestroyEntity then raises EntityDestroyedEvent with this GameObject. SetEntity and Reset are
 * virtual; MorihwaWardView calls both base versions first.
 */
using System;
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using UnityEngine;
using Views.Battle.Missiles;
using Views.Components;
using Object = UnityEngine.Object;

namespace Views.Battle
{
    [RequireComponent(typeof(EntityLinkerComp))]
    [RequireComponent(typeof(FaceDirComp))]
    [RequireComponent(typeof(PositionEventHandler))]
    [RequireComponent(typeof(FaceDirEventHandler))]
    [DisallowMultipleComponent]
    public class WardView : BattleViewBase,
        IEntityView
    {
        protected EntityLinkerComp _entityLinkerComp;
        protected PositionEventHandler _positionEventHandler;
        protected FaceDirEventHandler _faceDirEventHandler;

        private void Awake()
        {
            // An empty handler keeps the event non-null for the Invoke in OnDestroyEntity.
            EntityDestroyedEvent += delegate
            {
            };
            _entityLinkerComp = GetComponent<EntityLinkerComp>();
            _positionEventHandler = GetComponent<PositionEventHandler>();
            _faceDirEventHandler = GetComponent<FaceDirEventHandler>();
        }

        public virtual void SetEntity(IEntity entity)
        {
            _entityLinkerComp.Link(entity);
            _positionEventHandler.SetEntity(entity);
            _faceDirEventHandler.SetEntity(entity);
            entity.OnDestroyEntity += OnDestroyEntity;
        }

        public event EventHandler<EntityDestroyedEventArgs> EntityDestroyedEvent;

        public void OnDestroyEntity(IEntity entity)
        {
            EntityDestroyedEvent.Invoke(this, new EntityDestroyedEventArgs {GameObject = gameObject});
        }

        public virtual void Reset()
        {
            // Reverses SetEntity: unlinks the entity, then detaches both event handlers.
            _entityLinkerComp.UnLink();
            _positionEventHandler.UnsetEntity();
            _faceDirEventHandler.UnsetEntity();
        }
    }
}
