/*
 * Shows an anchor missile that stays hidden until its battle entity reports shot and hit
 * positions, then moves the view in a straight line toward the hit position while a child art
 * object blends its local offset from the shot offset to the hit offset. SetEntity links the
 * entity and subscribes this view to pause, hit-result, attack-state and interpolation events.
 * OnBattleBEATRICEAnchorShotHitInterpolate sets the flags that let Update run, and a RETURN attack
 * state only turns the art by an extra 180 degrees. Hits show effects and sounds on the target
 * unit's view, and Reset clears the flags so the object can be linked again.
 */
using System;
using Controllers;
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using FENVOLIA.Helper;
using Meta;
using Spine.Unity;
using UnityEngine;
using Views.Battle.Missiles;
using Views.Components;
using Views.Effect;
using Object = UnityEngine.Object;

namespace Views.Battle.Missiles
{
    /// <summary>
    /// Awake fetches both required components with GetComponent, so they must sit on this same
    /// GameObject.
    /// </summary>
    [RequireComponent(typeof(EntityLinkerComp))]
    [RequireComponent(typeof(VisibleComp))]
    public class BEATRICEAnchorView : BattleViewBase, IBattleMissileView,
        IEntityView, IBattleMissileResultListener, IBattleBEATRICEAnchorAttackStateListener,
        IBattleBEATRICEAnchorShotHitInterpolateListener
    {
        protected BattleEntity _entity;

        protected EntityLinkerComp _entityLinkerComp;

        protected VisibleComp _visibleComp;

        private MissileArtInfo _missileArtInfo;

        private MissileSoundInfo _missileSoundInfo;

        public event EventHandler<EntityDestroyedEventArgs> EntityDestroyedEvent;

        public string EffectPath { get; private set; }

        public float ReturnSpeed { get; set; }
        /// <summary>
        /// Filled in Awake from the BoneFollower on the deep child named chain_eff.
        /// </summary>
        public BoneFollower _chainBoneFollower;

        private IUnityAssetService _assetService;

        /// <summary>
        /// Both flags are set together by the interpolation event and cleared by Reset; Update does
        /// nothing until both are true.
        /// </summary>
        private bool _initialTargetPosSet;
        private bool _initialMissilePosSet;
        /// <summary>
        /// Once true, UpdateMissileAngle adds 180 degrees to the art's angle; only Reset clears it.
        /// </summary>
        private bool _returning;
        private Vector2 _targetPos;
        private float _missileSpeed;
        private Vector2 _shotPosDiff;
        private Vector2 _hitPosDiff;
        /// <summary>
        /// Blend weight between the shot and hit offsets: 0 at the shot, then grows by
        /// _shotHitRateSpeed per battle second, e.g. a speed of 2 reaches 1 after 0.5 seconds.
        /// </summary>
        private float _shotHitRate;
        private float _shotHitRateSpeed;

        private GameObject _missileArtPrefab;
        protected FaceDirComp _missileArtFaceDirComp;

        private void Awake()
        {
            // An empty handler keeps the event non-null, so OnDestroyEntity can call Invoke
            // without a null check.
            EntityDestroyedEvent += delegate
            {
            };
            _entityLinkerComp = GetComponent<EntityLinkerComp>();
            _visibleComp = GetComponent<VisibleComp>();
            _visibleComp.Visible = false;
            _missileArtInfo = GetComponentInChildren<MissileArtInfo>();

            _missileSoundInfo = GetComponentInChildren<MissileSoundInfo>();

            // The art child carries the offset blend, angle and spin, while this root transform
            // carries the path position; its FaceDirComp is added here at runtime.
            _missileArtPrefab = gameObject.FindDeepChild("MissileArtPrefab");
            _missileArtFaceDirComp = _missileArtPrefab.AddComponent<FaceDirComp>();
            var chainObj = gameObject.FindDeepChild("chain_eff");
            _chainBoneFollower = chainObj.GetComponent<BoneFollower>();
        }

        /// <summary>
        /// Links the anchor entity; it stays hidden until the battle sends its shot and hit
        /// positions, then flies there, and flips when told to return.
        /// </summary>
        public void SetEntity(IEntity entity)
        {
            _entity = (BattleEntity)entity;
            _assetService = Contexts.Meta.AssetService;
            _entityLinkerComp.Link(entity);
            InitializeBattleView(_entity.contextInfo.name);
            _entityLinkerComp.BtlMgrCtx.btlMgrListenerUIEntity.AddBtlMgrAnyPausedListener(this);
            _entityLinkerComp.BtlMgrCtx.btlMgrListenerUIEntity.AddBtlMgrAnyUnpausedListener(this);
            _entity.AddBattleMissileResultListener(this);
            _entity.AddBattleBEATRICEAnchorAttackStateListener(this);
            _entity.AddBattleBEATRICEAnchorShotHitInterpolateListener(this);
            entity.OnDestroyEntity += OnDestroyEntity;

            if (_entity.hasBattleFaceDir)
            {
                _missileArtFaceDirComp.FaceDir = _entity.battleFaceDir.Value;
            }
            // Uses the art info's move speed, or 6 when there is no art info or its speed is not
            // positive.
            ReturnSpeed = GetMissileMoveSpeed();
            _visibleComp.Visible = false;
        }

        public void Reset()
        {
            // Null-conditional, so Reset does not throw when the manager's UI entity is absent.
            _entityLinkerComp.BtlMgrCtx.btlMgrListenerUIEntity?.RemoveBtlMgrAnyPausedListener(this);
            _entityLinkerComp.BtlMgrCtx.btlMgrListenerUIEntity?.RemoveBtlMgrAnyUnpausedListener(this);

            _initialTargetPosSet = false;
            _initialMissilePosSet = false;
            _returning = false;
            _visibleComp.Visible = false;
            _entityLinkerComp.UnLink();
        }

        public void OnDestroyEntity(IEntity entity)
        {
            EntityDestroyedEvent.Invoke(this, new EntityDestroyedEventArgs {GameObject = gameObject});
        }

        private void Update()
        {
            if (!_initialMissilePosSet || !_initialTargetPosSet)
            {
                return;
            }

            var vTarget = _targetPos - transform.localPosition.ToVector2();
            var vDir = vTarget;
            vDir.Normalize();
            var fMoveDist = _missileSpeed * GetBattleDeltaTime();

            // The view steps only while the remaining distance is larger than one frame's step and
            // is never snapped onto the target. Example: speed 6 at a delta of 0.016 gives a 0.096
            // step, so at 0.05 from the target it stops there, and the offset blend and angle stop
            // with it.
            if (fMoveDist < vTarget.magnitude)
            {
                var vTargetPos = transform.localPosition.ToVector2() + vDir * fMoveDist;
                // The art's world position is taken before moving so the angle follows the art's
                // real motion, which combines the path step and the offset blend.
                var lastArtPos = _missileArtPrefab.transform.position;

                SetPosition(vTargetPos);

                _shotHitRate += _shotHitRateSpeed * GetBattleDeltaTime();
                // Linear blend: with rate 0.25, shot offset (0, 1) and hit offset (0, 0), the art
                // sits at (0, 0.75).
                _missileArtPrefab.transform.localPosition = _shotPosDiff * (1 - _shotHitRate) + _hitPosDiff * _shotHitRate;
                UpdateMissileAngle(_missileArtPrefab.transform.position - lastArtPos);
            }

            // Spin keeps running after the view stops short of the target, as long as both flags
            // are set.
            var spinSpeed = GetMissileSpinSpeed();
            var rotateY = (_missileArtFaceDirComp.FaceDir == GameEnums.DirX.Left ? -1 : 1);
            // SpinSpeed is in turns per second: a spin speed of 2 turns the art 720 degrees per
            // battle second, clockwise or counter-clockwise by facing; without art info the spin
            // speed is 0.
            _missileArtPrefab.transform.Rotate(0, 0, 360 * spinSpeed * rotateY * GetBattleDeltaTime());
        }

        public Vector2 GetMissileTargetAnchor()
        {
            if (_missileArtInfo == null)
            {
                return Vector2.zero;
            }

            return _missileArtInfo.TargetAnchor;
        }

        public float GetMissileMoveSpeed()
        {
            var speed = _missileArtInfo != null ? _missileArtInfo.MoveSpeed : 0;
            if (speed <= 0)
            {
                speed = 6;
            }

            return speed;
        }

        public float GetMissileSpinSpeed()
        {
            if (_missileArtInfo == null)
            {
                return 0;
            }

            return _missileArtInfo.SpinSpeed;
        }

        public void UpdateMissileAngle(Vector2 vDir)
        {
            if (_missileArtInfo == null || !_missileArtInfo.ApplyAngle)
            {
                return;
            }

            // The base vector the angle is measured from flips with the art's facing.
            var baseMissileVec = _missileArtFaceDirComp.IsDefaultDir ? Vector2.left : Vector2.right;
            _missileArtPrefab.transform.localRotation =
                Quaternion.Euler(0f, 0f, baseMissileVec.AngleTo(vDir) + (_returning ? 180 : 0));
        }

        public void SetEffectPath(string path)
        {
            EffectPath = path;
        }

        public Vector3 GetMissilePosition()
        {
            // Converts the art's world position into the parent's local space, the same space
            // SetPosition writes.
            var vPos = transform.parent.InverseTransformPoint(_missileArtPrefab.transform.position);
            return vPos;
        }

        /// <summary>
        /// Picks the hit and critical effect names, lets the art info override either one, and uses
        /// the shield effect for both when the target has a shield.
        /// </summary>
        public void OnBattleMissileResult(BattleEntity entity, ObscuredBool IsCritical, ObscuredBool hasShield, ObscuredBool isSkill)
        {
            var effName = "damage_001";
            var effName_cri = "damage_critical";
            if (_missileArtInfo != null && !string.IsNullOrEmpty(_missileArtInfo.AnyHitEff))
            {
                effName = _missileArtInfo.AnyHitEff;
            }

            if (_missileArtInfo != null && !string.IsNullOrEmpty(_missileArtInfo.AnyCriEff))
            {
                effName_cri = _missileArtInfo.AnyCriEff;
            }

            if (hasShield)
            {
                effName = "shield_damage_blue_001";
                effName_cri = "shield_damage_blue_001";
            }

            // The effect and sound appear only when the target entity still exists and its
            // GameObject is active and has a BattleUnitView; otherwise the hit shows nothing.
            var t_entity = _entityLinkerComp.BtlCtx.GetEntityWithId(entity.battleTargetInfo.Eid);
            BattleUnitView battleUnitView = null;
            if (t_entity != null)
            {
                var target = _entityLinkerComp.BtlCtx.ObjLookup.GetGameObject(t_entity.id.Value);
                if (target != null && target.activeSelf)
                {
                    battleUnitView = target.GetComponent<BattleUnitView>();
                }
                if (battleUnitView != null)
                {
                    battleUnitView.ShowHitEffect(global::Battle.UnitHitEffectType.Blow,
                        IsCritical ? effName_cri : effName);
                    if (_missileSoundInfo != null)
                    {
                        AudioController.PlaySFX(_entityLinkerComp.BtlCtx.battleName.Value,
                            isSkill ? _missileSoundInfo.GetHitBySkillSoundID() : _missileSoundInfo.GetHitSoundID());
                    }
                }
            }
        }

        private Vector3 SetPosition(Vector2 pos)
        {
            // Depth follows height: z is (y - 0.1) times the shared Y-to-Z rate, e.g. y = 1 gives
            // 0.9 times that rate.
            transform.localPosition = new Vector3(pos.x, pos.y,
                (pos.y - 0.1f) * CopyY2ZPositionComp.Y_TO_Z_RATE);
            return transform.localPosition;
        }

        public void OnBattleBEATRICEAnchorAttackState(BattleEntity entity, global::Battle.BEATRICEAnchorAttackState State)
        {
            // Every other state is ignored.
            if (State == global::Battle.BEATRICEAnchorAttackState.RETURN)
            {
                _returning = true;
            }
        }

        public void OnBattleBEATRICEAnchorShotHitInterpolate(BattleEntity entity, Vector2 ShotPos, Vector2 HitPos,
            Vector2 ShotPosDiff, Vector2 HitPosDiff,
            ObscuredFloat MissileSpeed, ObscuredFloat ShotHitRateSpeed)
        {
            // Resets the blend weight to 0 before placing the art at the shot offset below.
            SetShotHitInterpolate(ShotPosDiff, HitPosDiff, ShotHitRateSpeed);

            _initialMissilePosSet = true;
            _initialTargetPosSet = true;
            _missileSpeed = MissileSpeed;
            // The view jumps to the shot position, and Update then moves it toward the hit
            // position.
            SetPosition(ShotPos);
            _targetPos = HitPos;
            _missileArtPrefab.transform.localPosition = _shotPosDiff;
            // The anchor becomes visible only once the shot and hit positions are known.
            _visibleComp.Visible = true;
        }

        private void SetShotHitInterpolate(Vector2 shotPosDiff, Vector2 hitPosDiff, float shotHitRateSpeed)
        {
            _shotPosDiff = shotPosDiff;
            _hitPosDiff = hitPosDiff;
            _shotHitRateSpeed = shotHitRateSpeed;
            _shotHitRate = 0;
        }

        public Vector2 GetLocalPosition()
        {
            return new Vector2(transform.localPosition.x, transform.localPosition.y);
        }
    }
}
