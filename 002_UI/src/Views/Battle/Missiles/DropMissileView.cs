/*
 * Shows a missile that falls onto its target from above. SetEntity records the target, the
 * attacker's throw bone, how far that bone sits above the target (the shoot altitude) and the
 * pre-attack delay, then starts in the hidden Shooting state. Update counting the delay down to
 * zero, or OnBattleFiredMissile, switches it to the visible Dropping state; only the fire event
 * also gives CurvedProjectileComp its start point and timer. While Dropping, Update steers the
 * projectile toward the target's live centre or last known position and turns the missile toward
 * it.
 */
using System;
using Entitas;
using UnityEngine;
using Views.Components;
using Views.Effect;
using FENVOLIA.Helper;
using Meta;
using Controllers;
using Object = UnityEngine.Object;

namespace Views.Battle.Missiles
{
    [RequireComponent(typeof(EntityLinkerComp))]
    [RequireComponent(typeof(VisibleComp))]
    [RequireComponent(typeof(FaceDirComp))]
    [RequireComponent(typeof(CurvedProjectileComp))]
    public class DropMissileView : BattleViewBase, IBattleMissileView,
        IEntityView, IBattleFiredMissileListener, IBattleMissileResultListener
    {
        /// <summary>
        /// Shooting keeps the missile hidden; Dropping shows it and moves it along the curve.
        /// </summary>
        public enum MissileState
        {
            Shooting,
            Dropping
        }

        protected BattleEntity _entity;

        protected EntityLinkerComp _entityLinkerComp;

        protected FaceDirComp _faceDirComp;

        protected VisibleComp _visibleComp;

        protected CurvedProjectileComp _projectileComp;

        private MissileArtInfo _missileArtInfo;

        private MissileSoundInfo _missileSoundInfo;

        public event EventHandler<EntityDestroyedEventArgs> EntityDestroyedEvent;

        private int _targetEid;

        private Vector2 _lastTargetPos;

        /// <summary>
        /// Seconds of pre-attack delay left; at 0 or below Update does not count down.
        /// </summary>
        private float _shootingTimeLeft;

        /// <summary>
        /// Throw-bone height above the target, floored at 0: a bone at y 3 over a target at y 1
        /// gives 2, and a target above the bone gives 0.
        /// </summary>
        private float _shootAltitude;

        private BattleUnitView _parentBattleUnitView;

        private string _throwBoneName;

        private string _effectPath;

        private MissileState _state;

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

            // Loads the drop curve rather than the default missile curve.
            _projectileComp.Curve = Contexts.Meta.AssetService
                .GetStaticSO<SavedCurve>("so", "UnitInfo/missile_drop_default").Curve;
        }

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

        public void UpdateMissileAngle(Vector2 vDir)
        {
            if (_missileArtInfo == null || !_missileArtInfo.ApplyAngle)
            {
                return;
            }

            var baseMissileVec = _faceDirComp.IsDefaultDir ? Vector2.left : Vector2.right;
            transform.localRotation = Quaternion.Euler(0f, 0f, baseMissileVec.AngleTo(vDir));
        }

        public void SetEffectPath(string path)
        {
            _effectPath = path;
        }

        private void Update()
        {
            switch (_state)
            {
                case MissileState.Shooting:
                    // A zero delay never triggers the switch here, so Dropping then comes only
                    // from the fire event.
                    if (_shootingTimeLeft > 0)
                    {
                        _shootingTimeLeft -= GetBattleDeltaTime();
                        if (_shootingTimeLeft <= 0)
                        {
                            SwitchState(MissileState.Dropping);
                        }
                    }

                    break;
                case MissileState.Dropping:
                    // Same fallback as the curved missile, but aims at the exact centre with no
                    // random offset.
                    var targetPos = _lastTargetPos;
                    var target = _entityLinkerComp.ObjLookup.GetGameObject(_targetEid);
                    if (target != null)
                    {
                        var entity = _entityLinkerComp.BtlCtx.GetEntityWithId(_targetEid);
                        if (!entity.hasBattleUnitStatusBreakaway && !entity.hasBattleUnitStatusBanish)
                        {
                            var targetComp = target.GetComponent<IBattleTargetView>();
                            if (targetComp.IsTargetActive())
                            {
                                targetPos = targetComp.GetTargetCenter();
                            }
                        }
                    }

                    _projectileComp.UpdatePosition(targetPos, GetBattleDeltaTime());
                    // Skips the angle when the missile is already at the aim point, so no
                    // zero-length direction is used.
                    if (targetPos != transform.localPosition.ToVector2())
                    {
                        // Rotates this whole transform, since this view has no separate art child.
                        UpdateMissileAngle(targetPos - transform.localPosition.ToVector2());
                    }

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

            transform.localPosition = _parentBattleUnitView.BoneFollowerComp.GetBonePositionInField(_throwBoneName);
            transform.localRotation = _parentBattleUnitView.BoneFollowerComp.GetBoneRotation(_throwBoneName);
        }

        public void SwitchState(MissileState state)
        {
            switch (state)
            {
                case MissileState.Shooting:
                    _visibleComp.Visible = false;
                    break;
                case MissileState.Dropping:
                    // Starts the visible missile at the throw bone until the projectile moves it.
                    SetPosToThrowBone();
                    _visibleComp.Visible = true;
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(state), state, null);
            }

            _state = state;
        }

        public void OnBattleFiredMissile(BattleEntity entity)
        {
            // Without an attacker view the fire event is ignored, so a missile already switched by
            // the delay keeps its state.
            if (_parentBattleUnitView == null)
            {
                return;
            }

            var throwPos = _parentBattleUnitView.BoneFollowerComp.GetBonePositionInField(_throwBoneName);
            // Lowers the start point by the shoot altitude, e.g. a bone at (4, 3) with altitude 2
            // gives (4, 1), the target's height; the altitude goes to the projectile as its second
            // argument.
            throwPos.y -= _shootAltitude;

            _projectileComp.SetInitialValue(throwPos, _shootAltitude, entity.timer.Value,
                GetMissileSpinSpeed() * ((_faceDirComp.FaceDir == GameEnums.DirX.Left) ? -1 : 1));
            SwitchState(MissileState.Dropping);
        }

        public void OnBattleMissileResult(BattleEntity entity, CodeStage.AntiCheat.ObscuredTypes.ObscuredBool IsCritical, CodeStage.AntiCheat.ObscuredTypes.ObscuredBool hasShield, CodeStage.AntiCheat.ObscuredTypes.ObscuredBool isSkill)
        {
            // Uses the same effect whether or not the hit is critical; only a shield changes it.
            var effName = "damage_001";
            if (_missileArtInfo != null && !string.IsNullOrEmpty(_missileArtInfo.AnyHitEff))
            {
                effName = _missileArtInfo.AnyHitEff;
            }

            if (hasShield)
            {
                effName = "shield_damage_blue_001";
            }

            BattleEffectController.ShowSimpleEffect(transform.parent, transform.localPosition, 0, effName,
                origin: entity.contextInfo.name);
            if (_missileSoundInfo != null)
            {
                AudioController.PlaySFX(_entityLinkerComp.BtlCtx.battleName.Value, isSkill ? _missileSoundInfo.GetHitBySkillSoundID() : _missileSoundInfo.GetHitSoundID());
            }
        }

        /// <summary>
        /// Links the missile entity: it is shot out of sight for the attack's pre-attack delay,
        /// then drops from the attacker's throw bone height onto its target.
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

            var attacker = _entity.hasBattleAttackerInfo ? _entityLinkerComp.ObjLookup.GetGameObject(_entity.battleAttackerInfo.Eid) : null;
            _parentBattleUnitView = attacker != null ? attacker.GetComponent<BattleUnitView>() : null;
            _throwBoneName = _entity.hasBattleAttackCustomStartBone
                ? _entity.battleAttackCustomStartBone.BoneName
                : UnitBodyBoneFollowerComp.BONE_SHOT_EFF;

            // Without target info the id is 0 and the last target position falls back to this
            // view's own position.
            _targetEid = _entity.hasBattleTargetInfo ? _entity.battleTargetInfo.Eid : 0;
            _lastTargetPos = _entity.hasBattleTargetInfo
                ? FENVOLIA.Helper.Extensions.ToUnityVector(_entity.battleTargetInfo.LastPosition)
                : transform.localPosition.ToVector2();
            // Must follow the lines above, since it needs both the attacker view and
            // _lastTargetPos.
            _shootAltitude = _parentBattleUnitView != null
                ? Mathf.Max(0f, _parentBattleUnitView.BoneFollowerComp.GetBonePositionInField(_throwBoneName).y - _lastTargetPos.y)
                : 0f;
            // No pre-attack delay component means 0, so Update never switches state by itself.
            _shootingTimeLeft = _entity.hasBattleTimerPreAtkDelay ? (float)_entity.battleTimerPreAtkDelay.Value : 0f;
            SwitchState(MissileState.Shooting);
        }

        public void Reset()
        {
            _entityLinkerComp.BtlMgrCtx.btlMgrListenerUIEntity?.RemoveBtlMgrAnyPausedListener(this);
            _entityLinkerComp.BtlMgrCtx.btlMgrListenerUIEntity?.RemoveBtlMgrAnyUnpausedListener(this);
            _entityLinkerComp.UnLink();
            // Only the countdown is cleared; SetEntity rewrites every other field on the next
            // link.
            _shootingTimeLeft = 0;
        }

        public void OnDestroyEntity(IEntity entity)
        {
            EntityDestroyedEvent.Invoke(this, new EntityDestroyedEventArgs {GameObject = gameObject});
        }
    }
}
