/*
 * Moves a homing projectile for one battle entity. SetEntity links it and reads target, attacker,
 * start bone and start position from the entity's components, then places the missile and hides
 * it. The fire event shows it. After that, Update steps it toward the target each frame until it
 * arrives and writes the arrival back to the entity. The result event then draws the hit effect
 * and plays the hit sound, and Reset detaches the object so it can be reused.
 */
using System;
using CodeStage.AntiCheat.ObscuredTypes;
using Controllers;
using Entitas;
using FENVOLIA.Helper;
using UnityEngine;
using Views.Components;
using Views.Effect;

namespace Views.Battle.Missiles
{
    /// <summary>
    /// Missile that chases its target: held at the attacker's throw bone until fired, then flies
    /// at its art's move speed toward the target's centre (its last known position once the
    /// target is gone) and reports the hit on its follow-fire attack when it arrives.
    /// </summary>
    public class FollowMissileView : BattleViewBase, IBattleMissileView, IBattleFiredMissileListener, IBattleMissileResultListener
    {
        /// <summary>
        /// Used when there is no art info or its MoveSpeed is 0 or below; it is in field units per
        /// second of battle delta time.
        /// </summary>
        private const float DEFAULT_MOVE_SPEED = 6f;

        protected BattleEntity _entity;
        protected EntityLinkerComp _entityLinkerComp;
        protected FaceDirComp _faceDirComp;
        protected VisibleComp _visibleComp;

        private MissileArtInfo _missileArtInfo;
        private MissileSoundInfo _missileSoundInfo;
        private BattleUnitView _parentBattleUnitView;
        private string _throwBoneName;
        private string _effectPath;
        /// <summary>
        /// 0 when the entity had no target info.
        /// </summary>
        private int _targetEid;
        /// <summary>
        /// Updated on every frame that the target is live, so a lost target still leaves a point to
        /// fly to.
        /// </summary>
        private Vector2 _lastTargetPos;
        /// <summary>
        /// Update does nothing until the missile is fired, and nothing after it arrives.
        /// </summary>
        private bool _fired;
        private bool _arrived;

        public event EventHandler<EntityDestroyedEventArgs> EntityDestroyedEvent;

        private void Awake()
        {
            _entityLinkerComp = GetComponent<EntityLinkerComp>() ?? gameObject.AddComponent<EntityLinkerComp>();
            _faceDirComp = GetComponent<FaceDirComp>() ?? gameObject.AddComponent<FaceDirComp>();
            _visibleComp = GetComponent<VisibleComp>() ?? gameObject.AddComponent<VisibleComp>();
            // Searched only among active children, so it may be null; every use checks for that.
            _missileArtInfo = GetComponentInChildren<MissileArtInfo>();
            _missileSoundInfo = GetComponentInChildren<MissileSoundInfo>();
        }

        public Vector2 GetMissileTargetAnchor()
        {
            return _missileArtInfo != null ? _missileArtInfo.TargetAnchor : Vector2.zero;
        }

        public float GetMissileSpinSpeed()
        {
            return _missileArtInfo != null ? _missileArtInfo.SpinSpeed : 0f;
        }

        public void UpdateMissileAngle(Vector2 vDir)
        {
            if (_missileArtInfo == null || !_missileArtInfo.ApplyAngle)
            {
                return;
            }

            // The angle is measured from the art's base direction: left when the face direction is
            // the default, right otherwise.
            var baseMissileVec = _faceDirComp.IsDefaultDir ? Vector2.left : Vector2.right;
            transform.localRotation = Quaternion.Euler(0f, 0f, baseMissileVec.AngleTo(vDir));
        }

        public void SetEffectPath(string path)
        {
            _effectPath = path;
        }

        public void SetEntity(IEntity entity)
        {
            _entity = (BattleEntity)entity;
            _entityLinkerComp.Link(entity);
            InitializeBattleView(_entity.contextInfo.name);
            // These pause listeners are removed again in Reset.
            _entityLinkerComp.BtlMgrCtx.btlMgrListenerUIEntity.AddBtlMgrAnyPausedListener(this);
            _entityLinkerComp.BtlMgrCtx.btlMgrListenerUIEntity.AddBtlMgrAnyUnpausedListener(this);
            _entity.AddBattleFiredMissileListener(this);
            _entity.AddBattleMissileResultListener(this);
            entity.OnDestroyEntity += OnDestroyEntity;

            if (_entity.hasBattleFaceDir)
            {
                _faceDirComp.FaceDir = _entity.battleFaceDir.Value;
            }

            _targetEid = _entity.hasBattleTargetInfo ? _entity.battleTargetInfo.Eid : 0;
            _lastTargetPos = _entity.hasBattleTargetInfo
                ? Extensions.ToUnityVector(_entity.battleTargetInfo.LastPosition)
                : transform.localPosition.ToVector2();
            var attacker = _entity.hasBattleAttackerInfo ? _entityLinkerComp.ObjLookup.GetGameObject(_entity.battleAttackerInfo.Eid) : null;
            _parentBattleUnitView = attacker != null ? attacker.GetComponent<BattleUnitView>() : null;
            _throwBoneName = _entity.hasBattleAttackCustomStartBone
                ? _entity.battleAttackCustomStartBone.BoneName
                : UnitBodyBoneFollowerComp.BONE_SHOT_EFF;

            // Start position order: the custom position first, else the attacker's throw bone,
            // else the object stays where it is.
            if (_entity.hasBattleAttackCustomStartPos)
            {
                SetPosition(Extensions.ToUnityVector(_entity.battleAttackCustomStartPos.Value));
            }
            else if (_parentBattleUnitView != null)
            {
                SetPosition(_parentBattleUnitView.BoneFollowerComp.GetBonePositionInField(_throwBoneName));
            }

            _fired = false;
            _arrived = false;
            // Hidden until OnBattleFiredMissile.
            _visibleComp.Visible = false;
        }

        public void OnBattleFiredMissile(BattleEntity entity)
        {
            _fired = true;
            _visibleComp.Visible = true;
        }

        private void Update()
        {
            if (!_fired || _arrived || _entity == null)
            {
                return;
            }

            var targetPos = _lastTargetPos;
            // The target's centre is used only while its view reports itself active.
            var target = _entityLinkerComp.ObjLookup.GetGameObject(_targetEid);
            if (target != null)
            {
                var targetView = target.GetComponent<IBattleTargetView>();
                if (targetView != null && targetView.IsTargetActive())
                {
                    targetPos = targetView.GetTargetCenter();
                    _lastTargetPos = targetPos;
                }
            }

            var position = transform.localPosition.ToVector2();
            var toTarget = targetPos - position;
            float speed = _missileArtInfo != null && _missileArtInfo.MoveSpeed > 0f ? _missileArtInfo.MoveSpeed : DEFAULT_MOVE_SPEED;
            // e.g. speed 6 and delta 0.05 give a step of 0.3: a target 1 away moves the missile
            // 0.3 and turns it, while a target 0.2 away makes it snap onto the target and arrive.
            float moveDist = speed * GetBattleDeltaTime();
            if (moveDist < toTarget.magnitude)
            {
                SetPosition(position + toTarget.normalized * moveDist);
                UpdateMissileAngle(toTarget);
                return;
            }

            SetPosition(targetPos);
            _arrived = true;
            // Written once, since _arrived stops any further updates.
            _entity.ReplaceBattleFollowFireAttack(true, targetPos);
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

            // A shield hit overrides both names, art-specific ones included.
            if (hasShield)
            {
                effName = "shield_damage_blue_001";
                effName_cri = "shield_damage_blue_001";
            }

            // The effect appears at the missile's position with direction 0, under the entity's
            // battle name.
            BattleEffectController.ShowSimpleEffect(transform.parent, transform.localPosition, 0,
                isCritical ? effName_cri : effName, origin: entity.contextInfo.name);
            if (_missileSoundInfo != null)
            {
                AudioController.PlaySFX(_entityLinkerComp.BtlCtx.battleName.Value,
                    isSkill ? _missileSoundInfo.GetHitBySkillSoundID() : _missileSoundInfo.GetHitSoundID());
            }
        }

        private void SetPosition(Vector2 pos)
        {
            // z follows y at the shared Y_TO_Z_RATE, computed for a point 0.1 lower; e.g. y 2
            // gives z 1.9 × Y_TO_Z_RATE.
            transform.localPosition = new Vector3(pos.x, pos.y, (pos.y - 0.1f) * CopyY2ZPositionComp.Y_TO_Z_RATE);
        }

        public void Reset()
        {
            // Runs while the linker still holds its link, since the listener entity is reached
            // through it; the ?. skips removal when there is no listener entity.
            _entityLinkerComp.BtlMgrCtx.btlMgrListenerUIEntity?.RemoveBtlMgrAnyPausedListener(this);
            _entityLinkerComp.BtlMgrCtx.btlMgrListenerUIEntity?.RemoveBtlMgrAnyUnpausedListener(this);
            _entity = null;
            _entityLinkerComp.UnLink();
            _targetEid = 0;
            _fired = false;
            _arrived = false;
        }

        public void OnDestroyEntity(IEntity entity)
        {
            // Carries this missile's game object to whoever handles the destroyed entity.
            EntityDestroyedEvent?.Invoke(this, new EntityDestroyedEventArgs { GameObject = gameObject });
        }
    }
}
