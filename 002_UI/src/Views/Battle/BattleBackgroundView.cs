/*
 * Links a battle background view to its battle entity and exposes camera-derived values that child
 * layers read every frame. SetEntity links the entity, subscribes to its destruction and
 * initializes the view with the linked context's battle name, and Reset unlinks it. The battle
 * field camera comes from an override when one is set, otherwise from FF.GameInst.BattleRoot, and
 * it may be absent.
 */
using UnityEngine;
using Entitas;



namespace Views.Battle {

    /// <summary>
    /// Battle하나에 대한 전경 View
    /// </summary>
    [DisallowMultipleComponent]
    public class BattleBackgroundView : BattleViewBase, IEntityView {
        protected EntityLinkerComp _entityLinkerComp;

        private BattleFieldCameraBase _battleFieldCameraOverride;

        void Awake() {
            // The linker is added in Awake, so SetEntity and Reset need Awake to have run first.
            _entityLinkerComp = gameObject.AddComponent<EntityLinkerComp>();
        }
    
        public void SetBattleFieldCameraOverride(BattleFieldCameraBase bfCam) {
            _battleFieldCameraOverride = bfCam;
        }

        private BattleFieldCameraBase BattleFieldCamera {
            get {
                // An override takes priority even when a battle root exists.
                if (_battleFieldCameraOverride != null) return _battleFieldCameraOverride;
                if (!FF.GameInst.BattleRoot) return null;
                return FF.GameInst.BattleRoot.GetActiveBattleFieldCameraBase();
            }
        }

        public Vector2 CameraOffsetFromCenter {
            get {
                BattleFieldCameraBase btlCamBase = BattleFieldCamera;
                Vector3 p = transform.localPosition;
                // With no camera, the offset is measured against the origin.
                Vector3 cp = btlCamBase != null ? btlCamBase.transform.localPosition : Vector3.zero;
                // This is the camera's offset from this view's local position shifted by (8, 3.5).
                // For example, a camera at (10, 4) and a view at (0, 0) give (2, 0.5).
                return new Vector2 {
                    x = cp.x - (p.x + 8f),
                    y = cp.y - (p.y + 3.5f),
                };
            }
        }

        public float CameraSizeRate {
            get {
                var cam = BattleFieldCamera;
                // With no camera the size rate is 0, so layers keep their recorded scale.
                if (!cam) return 0f;
                return cam.GetCameraSizeRate();
            }
        }

        public virtual void SetEntity(IEntity entity) {
            BattleEntity btlEntity = (BattleEntity)entity;

            _entityLinkerComp.Link(btlEntity);
            entity.OnDestroyEntity += EntityOnDestroyEntity;

            InitializeBattleView(_entityLinkerComp.BtlCtx.battleName.Value);
        }

        public void Reset() {
            _entityLinkerComp.UnLink();
        }

        /// <summary>
        /// Re-raises the entity's destruction as EntityDestroyedEvent, carrying this view's
        /// GameObject. Nothing is raised when no handler is attached.
        /// </summary>
        public void EntityOnDestroyEntity(IEntity entity) {
            EntityDestroyedEvent?.Invoke(this, new EntityDestroyedEventArgs() {
                GameObject = gameObject,
            });
        }

        public event System.EventHandler<EntityDestroyedEventArgs> EntityDestroyedEvent;
    }

}
