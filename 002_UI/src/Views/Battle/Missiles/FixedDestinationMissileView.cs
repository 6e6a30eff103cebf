/*
 * Drives the on-screen flight of a missile entity toward a fixed destination point. Awake caches
 * the sibling components and the child art and sound info. SetEntity then links the entity,
 * registers the listeners, places the view at its start point and derives a constant speed from
 * the flying time, keeping the view hidden. The fired callback reveals the view and turns that
 * speed into a velocity aimed at the destination, and Update moves it only once both linking and
 * firing have happened. A later removed-attack callback bends the path with a sideways
 * acceleration, and Reset clears the flags and vectors so the view can be linked again.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using FENVOLIA.Helper;
using UnityEngine;
using System;

namespace Views.Battle.Missiles
{
    /// <summary>
    /// 飞行弹道的View
    /// </summary>
    [DisallowMultipleComponent]
    [RequireComponent(typeof(EntityLinkerComp))]
    [RequireComponent(typeof(Views.Components.VisibleComp))]
    [RequireComponent(typeof(Views.Components.FaceDirComp))]
    public class FixedDestinationMissileView : BattleViewBase, IBattleMissileView, IEntityView, IBattleMissileResultListener, IBattleFiredMissileListener, IBattleUnitSHI_YANNormalAttackDeliverRemovedListener
    {
        float _createDelay = 0.05f; // 出现延迟
        protected BattleEntity _entity;
        protected EntityLinkerComp _entityLinkerComp;
        protected Views.Components.FaceDirComp _faceDirComp;
        protected Views.Components.VisibleComp _visibleComp;


        private MissileArtInfo _missileArtInfo;
        private MissileSoundInfo _missileSoundInfo;
        private Vector2 _destPos;
        private float _speed;
        private Vector2 _speedVec;

        private Vector2 _accel = Vector2.zero; // 每帧的加速度

        private bool _entitySet = false;
        private bool _fired = false;
        private bool _unitHit = false;
        private BattleUnitView _parentBattleUnitView;
        private string _throwBoneName;
        public event EventHandler<EntityDestroyedEventArgs> EntityDestroyedEvent;

        private void Awake()
        {
            // A no-op handler keeps the event's invocation list non-empty from the start.
            EntityDestroyedEvent += (sender, args) => { };

            _entityLinkerComp = GetComponent<EntityLinkerComp>();
            _faceDirComp = GetComponent<Views.Components.FaceDirComp>();
            _visibleComp = GetComponent<Views.Components.VisibleComp>();
            
            _missileArtInfo = GetComponentInChildren<MissileArtInfo>(); // 攻击特效
            if (_missileArtInfo != null)
            {
                _ = _missileArtInfo.ApplyAngle;
            }

            _missileSoundInfo = GetComponentInChildren<MissileSoundInfo>(); // 攻击音效
        }

        // IBattleMissileView interface
        public Vector2 GetMissileTargetAnchor()
        {
            // Without child art info the anchor falls back to the zero vector, and the spin speed
            // below falls back to 0.
            if (_missileArtInfo != null)
                return _missileArtInfo.TargetAnchor;
            return default(Vector2);
        }

        public float GetMissileSpinSpeed()
        {
            if (_missileArtInfo != null)
                return _missileArtInfo.SpinSpeed;
            return 0f;
        }

        public void UpdateMissileAngle(Vector2 vDir)
        {
        }

        public void SetEffectPath(string path)
        {
        }

        private void Update()
        {
            // Both flags are needed: SetEntity supplies the destination and speed, and the fire
            // callback supplies the velocity. Until then the view holds still at its start point.
            if (_entitySet && _fired)
            {
                // The hit flag is consumed once: the acceleration is taken perpendicular to the
                // velocity at that moment and then stays fixed. Example: velocity (3,4) facing
                // right gives Perpendicular = (-4,3), and facing left gives (4,-3).
                if (_unitHit)
                {
                    // Direction-based acceleration
                    if (_faceDirComp.FaceDir == GameEnums.DirX.RIGHT)
                        _accel = Vector2.Perpendicular(_speedVec) * 1f;
                    else
                        _accel = -Vector2.Perpendicular(_speedVec) * 1f;

                    _unitHit = false; // Reset flag
                }

                // Apply acceleration
                _speedVec += _accel * GetBattleDeltaTime();
                
                Vector2 newPos = transform.localPosition.ToVector2() + _speedVec * GetBattleDeltaTime();
                SetPosition(newPos);
            }
        }

        public void OnBattleMissileResult(BattleEntity entity, ObscuredBool isCritical, ObscuredBool hasShield, ObscuredBool isSkill)
        {
        }

        private void SetPosition(Vector2 pos)
        {
            // Depth follows height: z is (y - 0.1) times the shared Y-to-Z rate, so a point at y =
            // 1.1 gets z = 1.0 * Y_TO_Z_RATE.
            transform.localPosition = new Vector3(pos.x, pos.y, (pos.y - 0.1f) * CopyY2ZPositionComp.Y_TO_Z_RATE);
        }

        /// <summary>
        /// Links the missile entity and aims it: it starts at its owner's throw bone (or its own
        /// position without an owner view) and covers the way to its destination in its flying
        /// time once fired.
        /// </summary>
        public void SetEntity(IEntity entity)
        {
            _entity = (BattleEntity)entity;
            _entityLinkerComp.Link(entity);
            InitializeBattleView(_entity.contextInfo.name);
            _entityLinkerComp.BtlMgrCtx.btlMgrListenerUIEntity.AddBtlMgrAnyPausedListener(this);
            _entityLinkerComp.BtlMgrCtx.btlMgrListenerUIEntity.AddBtlMgrAnyUnpausedListener(this);
            _entity.AddBattleMissileResultListener(this);
            _entity.AddBattleFiredMissileListener(this);
            _entity.AddBattleUnitSHI_YANNormalAttackDeliverRemovedListener(this);
            entity.OnDestroyEntity += OnDestroyEntity;

            var missile = _entity.battleFixedDestinationMissile;
            _destPos = FENVOLIA.Helper.Extensions.ToUnityVector(missile.DestPos);
            var owner = _entityLinkerComp.ObjLookup.GetGameObject(missile.OwnerEid);
            _parentBattleUnitView = owner != null ? owner.GetComponent<BattleUnitView>() : null;
            _throwBoneName = _entity.hasBattleAttackCustomStartBone
                ? _entity.battleAttackCustomStartBone.BoneName
                : Views.Components.UnitBodyBoneFollowerComp.BONE_SHOT_EFF;
            // The owner's bone position wins. Without an owner view the entity's logical position
            // is used, and failing that the view stays where it already is.
            Vector2 startPos = _parentBattleUnitView != null
                ? _parentBattleUnitView.BoneFollowerComp.GetBonePositionInField(_throwBoneName)
                : (_entity.hasPosition ? FENVOLIA.Helper.Extensions.ToUnityVector(_entity.position.Value) : transform.localPosition.ToVector2());
            SetPosition(startPos);
            if (_entity.hasBattleFaceDir)
            {
                _faceDirComp.FaceDir = _entity.battleFaceDir.Value;
            }

            float flyingTime = missile.FlyingTime;
            // Speed is distance over time. For example, start (0,0), destination (6,8) and 2 s
            // give 10 / 2 = 5. A non-positive flying time gives speed 0, so the missile does not
            // travel toward the target.
            _speed = flyingTime > 0f ? Vector2.Distance(startPos, _destPos) / flyingTime : 0f;
            // Hidden until OnBattleFiredMissile shows it; _entitySet lets Update run, but movement
            // still waits for _fired.
            _visibleComp.Visible = false;
            _entitySet = true;
        }

        public void Reset()
        {
            // Listener removal tolerates a missing listener entity. The view then returns to its
            // unlinked state so SetEntity can run again.
            _entityLinkerComp.BtlMgrCtx.btlMgrListenerUIEntity?.RemoveBtlMgrAnyPausedListener((IBtlMgrAnyPausedListener)this, true);
            _entityLinkerComp.BtlMgrCtx.btlMgrListenerUIEntity?.RemoveBtlMgrAnyUnpausedListener((IBtlMgrAnyUnpausedListener)this, true);

            _entity = null;
            _entityLinkerComp.UnLink(); // Unlink the entity
            _entitySet = false;
            _fired = false;
            _unitHit = false;
            // Vectors are zeroed so a reused view does not keep the previous flight's velocity or
            // bend.
            _speedVec = Vector2.zero;
            _accel = Vector2.zero;
        }

        public void OnDestroyEntity(IEntity entity)
        {
            EntityDestroyedEvent?.Invoke(this, new EntityDestroyedEventArgs() { GameObject = gameObject });
        }

        public void OnBattleFiredMissile(BattleEntity entity)
        {
            _fired = true;
            _visibleComp.Visible = true;

            // The direction is measured from the current position, which SetEntity set to the
            // start point. Continuing the example, (6,8) normalizes to (0.6,0.8), and times speed
            // 5 gives velocity (3,4). When the view is already at the destination, the velocity is
            // left unchanged.
            Vector2 direction = _destPos - transform.localPosition.ToVector2();
            if (direction.magnitude > 0f)
            {
                direction.Normalize();
                _speedVec = direction * _speed;
            }
        }

        public void OnBattleUnitSHI_YANNormalAttackDeliverRemoved(BattleEntity entity)
        {
            // Only raises a flag; Update computes the acceleration on its next frame so that it
            // uses the velocity and facing current at that time.
            _unitHit = true;
        }
    }
}
