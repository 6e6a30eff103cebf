/*
 * Shows a missile that waits at a start point and then follows a curved flight to its target.
 * SetEntity reads the target, attacker and start-position components, picks a random aim offset
 * inside the target's bounds and enters Lifted, where Update keeps a unit-started missile on the
 * attacker's throw bone each frame. OnBattleFiredMissile gives the start point, the entity's timer
 * and a signed spin speed to CurvedProjectileComp and switches to Flying. In Flying, Update feeds
 * the projectile the target's current centre plus that offset, or the last known target position.
 * Hits play an effect at the missile's own position.
 */
using System;
using Meta;
using Controllers;
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using UnityEngine;
using Views.Components;
using Views.Effect;
using Object = UnityEngine.Object;

namespace Views.Battle.Missiles
{
    [DisallowMultipleComponent]
    [RequireComponent(typeof(EntityLinkerComp))]
    [RequireComponent(typeof(VisibleComp))]
    [RequireComponent(typeof(FaceDirComp))]
    [RequireComponent(typeof(CurvedProjectileComp))]
    public class CurvedMissileView : BattleViewBase, IBattleMissileView,
        IEntityView, IBattleFiredMissileListener, IBattleMissileResultListener
    {
        /// <summary>
        /// Lifted covers the time before the fire event; Flying covers the time after it.
        /// </summary>
        public enum MissileState
        {
            Lifted,
            Flying
        }

        /// <summary>
        /// Unit starts at the attacker's throw bone; CustomPos starts at a fixed position taken
        /// from the entity.
        /// </summary>
        public enum StartPosType
        {
            Unit,
            CustomPos
        }

        protected BattleEntity _entity;

        protected EntityLinkerComp _entityLinkerComp;

        protected FaceDirComp _faceDirComp;

        protected VisibleComp _visibleComp;

        protected CurvedProjectileComp _projectileComp;

        private MissileArtInfo _missileArtInfo;

        private MissileSoundInfo _missileSoundInfo;

        public event EventHandler<EntityDestroyedEventArgs> EntityDestroyedEvent;

        /// <summary>
        /// 0 when the entity has no target info.
        /// </summary>
        private int _targetEid;

        /// <summary>
        /// Fallback aim point, read once in SetEntity and not updated while flying.
        /// </summary>
        private Vector2 _lastTargetPos;

        private BattleUnitView _parentBattleUnitView;

        private string _throwBoneName;

        private string _effectPath;
        private StartPosType _startPosType;

        private MissileState _state;

        /// <summary>
        /// Each axis is a random fraction from -0.25 to 0.25 of the target's size, e.g. width 2 and
        /// height 4 give x in [-0.5, 0.5] and y in [-1, 1]; it stays zero when no target view is
        /// found.
        /// </summary>
        private Vector2 _randTargetVec;

        private void Awake()
        {
            EntityDestroyedEvent += delegate
            {
            };
            _entityLinkerComp = GetComponent<EntityLinkerComp>();
            _faceDirComp = GetComponent<FaceDirComp>();
            _visibleComp = GetComponent<VisibleComp>();
            _projectileComp = GetComponent<CurvedProjectileComp>();
            _missileArtInfo = GetComponentInChildren<MissileArtInfo>();

            _missileSoundInfo = GetComponentInChildren<MissileSoundInfo>();

            // Every instance loads its curve from the same static asset.
            _projectileComp.Curve = Contexts.Meta.AssetService
                .GetStaticSO<SavedCurve>("so", "UnitInfo/missile_curve_default").Curve;
        }

        private float _createDelay = 0.05f;

        public Vector2 GetMissileTargetAnchor()
        {
            if (_missileArtInfo == null)
            {
                return Vector2.zero;
            }

            return _missileArtInfo.TargetAnchor;
        }

        public float GetMissileSpinSpeed()
        {
            if (_missileArtInfo == null)
            {
                return 0;
            }

            return _missileArtInfo.SpinSpeed;
        }

        /// <summary>
        /// Has no body, so calls through IBattleMissileView leave this missile's angle unchanged.
        /// </summary>
        public void UpdateMissileAngle(Vector2 vDir)
        {
        }

        public void SetEffectPath(string path)
        {
            _effectPath = path;
        }

        private void Update()
        {
            switch (_state)
            {
                case MissileState.Lifted:
                    // Only a unit-started missile follows the throw bone each frame; a
                    // custom-positioned one stays where SetEntity placed it.
                    if (_startPosType == StartPosType.Unit)
                    {
                        SetPosToThrowBone();
                    }
                    break;
                case MissileState.Flying:
                    var targetPos = _lastTargetPos;
                    // The live target centre is used only while the target object exists, its
                    // entity has neither the breakaway nor the banish status, and its view reports
                    // itself active; otherwise the missile heads for the last known position.
                    var target = _entityLinkerComp.ObjLookup.GetGameObject(_targetEid);
                    if (target != null)
                    {
                        var entity = _entityLinkerComp.BtlCtx.GetEntityWithId(_targetEid);
                        if (!entity.hasBattleUnitStatusBreakaway && !entity.hasBattleUnitStatusBanish)
                        {
                            var targetComp = target.GetComponent<IBattleTargetView>();
                            if (targetComp.IsTargetActive())
                            {
                                targetPos = targetComp.GetTargetCenter() + _randTargetVec;
                            }
                        }
                    }

                    // Advances the curve by the battle delta time toward this frame's aim point,
                    // so a moving target bends the path.
                    _projectileComp.UpdatePosition(targetPos, GetBattleDeltaTime());
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        private void SetPosToThrowBone()
        {
            if (_parentBattleUnitView == null)
            {
                return;
            }

            // The bone's field position and rotation are copied straight into this transform's
            // local values.
            transform.localPosition = _parentBattleUnitView.BoneFollowerComp.GetBonePositionInField(_throwBoneName);
            transform.localRotation = _parentBattleUnitView.BoneFollowerComp.GetBoneRotation(_throwBoneName);
        }

        public void SwitchState(MissileState state)
        {
            switch (state)
            {
                case MissileState.Lifted:
                    if (_startPosType == StartPosType.Unit)
                    {
                        SetPosToThrowBone();
                        // Visible while lifted unless the art info asks to hide it.
                        _visibleComp.Visible = _missileArtInfo == null || !_missileArtInfo.HideWhenLifted;
                    }
                    else
                    {
                        // A custom-positioned missile stays hidden until it is fired.
                        _visibleComp.Visible = false;
                    }
                    break;
                case MissileState.Flying:
                    _visibleComp.Visible = true;
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(state), state, null);
            }

            // The state changes only after the visibility has been set for it.
            _state = state;
        }

        public void OnBattleFiredMissile(BattleEntity entity)
        {
            if (_startPosType == StartPosType.Unit)
            {
                // Without an attacker view a unit-started missile returns here, stays Lifted and
                // is not switched to Flying by this call.
                if (_parentBattleUnitView == null)
                {
                    return;
                }

                var throwPos = _parentBattleUnitView.BoneFollowerComp.GetBonePositionInField(_throwBoneName);

                // The spin speed is negated when facing left so the spin direction matches the
                // facing.
                _projectileComp.SetInitialValue(throwPos, 1, entity.timer.Value,
                    GetMissileSpinSpeed() * ((_faceDirComp.FaceDir == GameEnums.DirX.Left) ? -1 : 1));
            }
            else
            {
                // A custom start uses the position SetEntity wrote into this transform.
                _projectileComp.SetInitialValue(transform.localPosition, 1, entity.timer.Value,
                    GetMissileSpinSpeed() * ((_faceDirComp.FaceDir == GameEnums.DirX.Left) ? -1 : 1));
            }

            SwitchState(MissileState.Flying);
        }

        public void OnBattleMissileResult(BattleEntity entity, ObscuredBool isCritical, ObscuredBool hasShield, ObscuredBool isSkill)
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

            // The effect appears at the missile's own position in its parent's space, not on the
            // target's view.
            BattleEffectController.ShowSimpleEffect(transform.parent, transform.localPosition, 0,
                isCritical ? effName_cri : effName,
                origin: entity.contextInfo.name);
            if (_missileSoundInfo != null)
            {
                AudioController.PlaySFX(_entityLinkerComp.BtlCtx.battleName.Value, isSkill ? _missileSoundInfo.GetHitBySkillSoundID() : _missileSoundInfo.GetHitSoundID());
            }
        }

        /// <summary>
        /// Links the missile entity: it is lifted at its attacker's throw bone (or placed at its
        /// custom start position) until fired, then flies to a random point around its target.
        /// </summary>
        public void SetEntity(IEntity entity)
        {
            _entity = (BattleEntity)entity;
            _entityLinkerComp.Link(entity);
            InitializeBattleView(_entity.contextInfo.name);
            _entityLinkerComp.BtlMgrCtx.btlMgrListenerUIEntity.AddBtlMgrAnyPausedListener(this);
            _entityLinkerComp.BtlMgrCtx.btlMgrListenerUIEntity.AddBtlMgrAnyUnpausedListener(this);
            _entity.AddBattleFiredMissileListener(this);
            _entity.AddBattleMissileResultListener(this);
            entity.OnDestroyEntity += OnDestroyEntity;

            if (_entity.hasBattleFaceDir)
            {
                _faceDirComp.FaceDir = _entity.battleFaceDir.Value;
            }

            if (_entity.hasBattleTargetInfo)
            {
                _targetEid = _entity.battleTargetInfo.Eid;
                _lastTargetPos = FENVOLIA.Helper.Extensions.ToUnityVector(_entity.battleTargetInfo.LastPosition);
                var target = _entityLinkerComp.ObjLookup.GetGameObject(_targetEid);
                var targetView = target != null ? target.GetComponent<IBattleTargetView>() : null;
                if (targetView != null)
                {
                    // The offset is chosen once per link, so one missile keeps aiming at the same
                    // point on its target.
                    _randTargetVec = new Vector2(UnityEngine.Random.Range(-0.25f, 0.25f) * targetView.GetTargetWidth(),
                                                 UnityEngine.Random.Range(-0.25f, 0.25f) * targetView.GetTargetHeight());
                }
            }

            var attacker = _entity.hasBattleAttackerInfo ? _entityLinkerComp.ObjLookup.GetGameObject(_entity.battleAttackerInfo.Eid) : null;
            _parentBattleUnitView = attacker != null ? attacker.GetComponent<BattleUnitView>() : null;
            // Falls back to the standard shot bone when the entity names no custom start bone.
            _throwBoneName = _entity.hasBattleAttackCustomStartBone
                ? _entity.battleAttackCustomStartBone.BoneName
                : UnitBodyBoneFollowerComp.BONE_SHOT_EFF;

            if (_entity.hasBattleAttackCustomStartPos)
            {
                _startPosType = StartPosType.CustomPos;
                transform.localPosition = FENVOLIA.Helper.Extensions.ToUnityVector(_entity.battleAttackCustomStartPos.Value);
            }
            else
            {
                _startPosType = StartPosType.Unit;
            }

            // Must come last: SwitchState reads _startPosType, _parentBattleUnitView and
            // _throwBoneName set above.
            SwitchState(MissileState.Lifted);
        }

        /// <summary>
        /// The state is not reset here because SetEntity always switches to Lifted.
        /// </summary>
        public void Reset()
        {
            _entityLinkerComp.BtlMgrCtx.btlMgrListenerUIEntity?.RemoveBtlMgrAnyPausedListener(this);
            _entityLinkerComp.BtlMgrCtx.btlMgrListenerUIEntity?.RemoveBtlMgrAnyUnpausedListener(this);
            _startPosType = StartPosType.Unit;
            _entity = null;
            _entityLinkerComp.UnLink();
            _targetEid = 0;
            _randTargetVec = Vector2.zero;
            _lastTargetPos = Vector2.zero;
        }

        public void OnDestroyEntity(IEntity entity)
        {
            EntityDestroyedEvent.Invoke(this, new EntityDestroyedEventArgs {GameObject = gameObject});
        }
    }
}
