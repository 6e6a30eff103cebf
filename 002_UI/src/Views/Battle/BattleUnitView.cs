/*
 * Presents one battle unit. Initialize gathers the body's components. SetEntity then links the
 * view to a BattleEntity and subscribes it to that entity's state, combat, animation, fear, glow,
 * hit and move-speed events. Reset removes those subscriptions so the object can take another
 * entity. Incoming events become animator parameters (moving, running, and triggers such as
 * appear, die, attack and skill) and an animator speed taken from the entity's speed rates.
 * Targeting queries answer from the bounding box and the transform.
 */
using System;
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using FF.EntitasBase.ViewInterface;
using UnityEngine;
using Views.ActiveSkill;
using Views.Components;
using Views.Effect;
using static FF.EntityView.BattleView;

namespace Views.Battle
{
    /// <summary>
    /// View of a battle unit: links to its entity, drives the body animator from the unit's state
    /// and animation commands, and puts skin effects on its body. Unit types with their own
    /// effects derive from it (BattleUnitView + unit type ID).
    /// </summary>
    public class BattleUnitView : BattleTargetableView, IEntityView, IBattleUnitView, IBattleTargetView,
        IBattleUnitStateTransitionListener, IBattleUnitCombatStateTransitionListener,
        IBattleEventUnitAnimCommandListener, IBattleEventUnitFearListener, IBattleUnitStatusFearRemovedListener,
        IBattleEventGlowListener, IBattleEventUnitHitEffectListener, IBattleUnitMoveSpeedRateListener, ISpeedListener
    {
        /// <summary>
        /// Set by SetEntity and nulled by Reset; while it is null the speed helpers fall back to
        /// rate 1.
        /// </summary>
        protected BattleEntity _entity;
        protected EntityLinkerComp _entityLinkerComp;
        protected FaceDirComp _faceDirComp;
        protected BattleUnitBodyEffectComp _bodyEffectComp;
        protected UnitSpineEventHandler _unitSpineEventHandler;
        /// <summary>
        /// One animator is shared by every handler; most state handlers set its parameters only
        /// when a controller is assigned.
        /// </summary>
        protected Animator bodyAnimator;
        protected string _assetBundleName;
        protected string _bodyPrefabPath;
        private UnitBodyBoneFollowerComp _boneFollowerComp;
        /// <summary>
        /// Starts empty, so glow events before Initialize find no shader.
        /// </summary>
        private TintShader[] _tintShaders = new TintShader[0];
        /// <summary>
        /// Created on the first ToggleDebugAggroLine call and kept as a child afterwards.
        /// </summary>
        private GameObject _debugAggroLine;

        public UnitBodyBoneFollowerComp BoneFollowerComp { get { return _boneFollowerComp; } }

        /// <summary>
        /// Raised from the entity's destroy hook, carrying this view's game object.
        /// </summary>
        public event EventHandler<EntityDestroyedEventArgs> EntityDestroyedEvent;

        /// <summary>
        /// Called once when the pool creates the unit object: gathers the components of the body
        /// prefab and registers the spine event handlers.
        /// </summary>
        public void Initialize(string assetBundleName, string bodyPrefabPath)
        {
            _assetBundleName = assetBundleName;
            _bodyPrefabPath = bodyPrefabPath;
            _entityLinkerComp = GetComponent<EntityLinkerComp>() ?? gameObject.AddComponent<EntityLinkerComp>();
            _faceDirComp = GetComponent<FaceDirComp>() ?? gameObject.AddComponent<FaceDirComp>();
            _boundingBoxFollowerComp = GetComponent<BoundingBoxFollowerComp>() ?? gameObject.AddComponent<BoundingBoxFollowerComp>();
            _boneFollowerComp = GetComponent<UnitBodyBoneFollowerComp>() ?? gameObject.AddComponent<UnitBodyBoneFollowerComp>();
            _boneFollowerComp.Initialize();
            _bodyEffectComp = GetComponent<BattleUnitBodyEffectComp>() ?? gameObject.AddComponent<BattleUnitBodyEffectComp>();
            _bodyEffectComp.Initialize();
            // The search includes inactive children; an Animator is added to this object only if
            // none is found.
            bodyAnimator = GetComponentInChildren<Animator>(true) ?? gameObject.AddComponent<Animator>();
            // Collected once, inactive children included; every glow event tints all of them.
            _tintShaders = GetComponentsInChildren<TintShader>(true);
            _unitSpineEventHandler = GetComponentInChildren<UnitSpineEventHandler>(true);
            if (_unitSpineEventHandler != null)
            {
                // The handler is emptied first, so it holds only the events that
                // SetUnitSpineEventHandlers registers.
                _unitSpineEventHandler.ResetAllEventHandlers();
                SetUnitSpineEventHandlers(_unitSpineEventHandler);
            }
        }

        /// <summary>
        /// Must follow Initialize, since it uses the components gathered there. The entity's
        /// context name prepares this view and the body effect pool for that battle, and every
        /// listener added here is removed again in Reset.
        /// </summary>
        public virtual void SetEntity(IEntity entity)
        {
            _entity = (BattleEntity)entity;
            _entityLinkerComp.Link(entity);
            var battleName = _entity.contextInfo.name;
            InitializeBattleView(battleName);
            _bodyEffectComp.InitializeBattleView(battleName);
            _bodyEffectComp.PreparePool(battleName);
            // Without a face-direction component, the direction from the previous use stays.
            if (_entity.hasBattleFaceDir)
                _faceDirComp.FaceDir = _entity.battleFaceDir.Value;

            _entity.AddBattleUnitStateTransitionListener(this);
            _entity.AddBattleUnitCombatStateTransitionListener(this);
            _entity.AddBattleEventUnitAnimCommandListener(this);
            _entity.AddBattleEventUnitFearListener(this);
            _entity.AddBattleUnitStatusFearRemovedListener(this);
            _entity.AddBattleEventGlowListener(this);
            _entity.AddBattleEventUnitHitEffectListener(this);
            _entity.AddBattleUnitMoveSpeedRateListener(this);
            _entity.OnDestroyEntity += OnDestroyEntity;
        }

        /// <summary>
        /// With no entity linked, only the body effects are cleared and reset. The destroy hook is
        /// removed first, so a later destroy of the old entity no longer raises
        /// EntityDestroyedEvent from this view.
        /// </summary>
        public virtual void Reset()
        {
            if (_entity != null)
            {
                _entity.OnDestroyEntity -= OnDestroyEntity;
                // Entitas removes a destroyed entity's components (these listeners too) before it tells the view
                if (_entity.isEnabled)
                {
                    _entity.RemoveBattleUnitStateTransitionListener(this);
                    _entity.RemoveBattleUnitCombatStateTransitionListener(this);
                    _entity.RemoveBattleEventUnitAnimCommandListener(this);
                    _entity.RemoveBattleEventUnitFearListener(this);
                    _entity.RemoveBattleUnitStatusFearRemovedListener(this);
                    _entity.RemoveBattleEventGlowListener(this);
                    _entity.RemoveBattleEventUnitHitEffectListener(this);
                    _entity.RemoveBattleUnitMoveSpeedRateListener(this);
                }
                _entityLinkerComp.UnLink();
            }
            _bodyEffectComp.ClearEffects();
            _bodyEffectComp.Reset();
            // Nulled last, since the steps above still go through _entity.
            _entity = null;
        }

        private void OnDestroyEntity(IEntity entity)
        {
            EntityDestroyedEvent?.Invoke(this, new EntityDestroyedEventArgs { GameObject = gameObject });
        }

        /// <summary>
        /// The base registers the events every unit shares; unit views add their own after calling it.
        /// </summary>
        protected virtual void SetUnitSpineEventHandlers(UnitSpineEventHandler unitSpineEventHandler)
        {
            // The die spine event clears all body effects; the Dead state handler clears them as
            // well.
            unitSpineEventHandler.AddEventHandler(GameEnums.UnitSpineEvent.SE_Die, () => _bodyEffectComp.ClearEffects());
        }

        /// <summary>
        /// The effect ID that this unit's skin uses for the given action key.
        /// </summary>
        protected string GetUnitSkinViewEffectForAction(string actionKey)
        {
            // Needs a linked entity with battleGDUnit. The table is chosen by the unit's
            // PrefabGroup and searched by ViewID and actionKey.
            var gdUnit = _entity.battleGDUnit.GDUnit;
            return SkinViewEffectSO.GetStatic(gdUnit.PrefabGroup).GetEffectIDForSkin(gdUnit.ViewID, actionKey);
        }

        /// <summary>
        /// Puts an effect on the body; referencedEntity ties it to an entity for
        /// REFERENCED_ENTITY_DESTROYED.
        /// </summary>
        public void AddBodyEffect(string prefabPath, string effID, BodyEffectClearType clearType = BodyEffectClearType.TIME_DURATION,
            BattleEntity referencedEntity = null, float duration = 5f)
        {
            // The component takes the ID before the path, the reverse of this method's order.
            _bodyEffectComp.AddEffect(effID, prefabPath, clearType, referencedEntity, duration);
        }

        public void ShowHitEffect(global::Battle.UnitHitEffectType hitEffectType, string hitEffectPrefabID)
        {
            // UnitPos puts the effect at the unit's feet; any other type adds the box centre, e.g.
            // local position (2, 0) and centre (0, 1.2) give (2, 1.2). The effect is spawned under
            // the unit's parent, not under the unit, and uses the unit's face direction.
            Vector3 pos = transform.localPosition;
            if (hitEffectType != global::Battle.UnitHitEffectType.UnitPos)
                pos = (Vector3)GetTargetCenter() + transform.localPosition;
            BattleEffectController.ShowSimpleEffect(transform.parent, pos, _faceDirComp.FaceDir, hitEffectPrefabID, _battleName);
        }

        public void ToggleDebugAggroLine()
        {
            if (_debugAggroLine == null)
            {
                _debugAggroLine = new GameObject("debugAggroLine");
                _debugAggroLine.transform.SetParent(transform);
                _debugAggroLine.SetActive(false);
            }
            // The first call creates the object inactive, so this flip turns it on; each later
            // call flips it again.
            _debugAggroLine.SetActive(!_debugAggroLine.activeSelf);
        }

        public static void GlowDamage(TintShader tintShader, bool isCritical, global::Battle.Event.GlowColor glowColor)
        {
            if (tintShader == null)
                return;
            // FireRed glows red and every other colour glows white; a critical hit passes 1 as the
            // first value and any other hit 0.6, while the remaining values are the same for both.
            Color color = glowColor == global::Battle.Event.GlowColor.FireRed ? Color.red : Color.white;
            tintShader.GlowTint(isCritical ? 1f : 0.6f, 0.05f, 0.05f, 0.15f, tintShader.TintColorOrg, color);
        }

        public Vector2 GetUnitBonePositionInField(string boneName)
        {
            return _boneFollowerComp.GetBonePositionInField(boneName);
        }

        public Vector2 GetTargetLoc(Vector2 targetAnchor)
        {
            // Extents are half sizes, so doubling gives the full box; the anchor scales that size
            // into an offset from the box centre, e.g. extents (0.5, 1) and anchor (0.5, 0.5) give
            // offset (0.5, 1).
            Vector2 extents = _boundingBoxFollowerComp.GetBoundingBoxExtentsInWS(BoundingBoxFollowerComp.BOX_BOUND) * 2;
            return _boundingBoxFollowerComp.GetBoundingBoxCenterInLS(BoundingBoxFollowerComp.BOX_BOUND,
                new Vector2(targetAnchor.x * extents.x, targetAnchor.y * extents.y));
        }

        public Vector2 GetTargetCenter()
        {
            return _boundingBoxFollowerComp.GetBoundingBoxCenterInLS(BoundingBoxFollowerComp.BOX_BOUND, Vector2.zero);
        }

        public Vector2 GetTargetFootPos()
        {
            // The foot and ground positions are both the transform's local position.
            return transform.localPosition;
        }

        public Vector2 GetTargetGroundPos()
        {
            return transform.localPosition;
        }

        public float GetTargetHeight()
        {
            // Full height, twice the box's half extent; GetTargetWidth does the same on x.
            return _boundingBoxFollowerComp.GetBoundingBoxExtentsInWS(BoundingBoxFollowerComp.BOX_BOUND).y * 2;
        }

        public float GetTargetWidth()
        {
            return _boundingBoxFollowerComp.GetBoundingBoxExtentsInWS(BoundingBoxFollowerComp.BOX_BOUND).x * 2;
        }

        public bool IsTargetActive()
        {
            // Turns false once the object or this component is inactive; FollowMissileView stops
            // taking the unit's centre then.
            return isActiveAndEnabled;
        }

        public void OnBattleUnitStateTransition(BattleEntity entity, GameEnums.UnitState transitFrom, GameEnums.UnitState transitTo)
        {
            // Only these four target states act; moving into any other state changes nothing.
            switch (transitTo)
            {
                case GameEnums.UnitState.Appear: OnBattleUnitStateAppear(entity); break;
                case GameEnums.UnitState.Dead: OnBattleUnitStateDead(entity); break;
                case GameEnums.UnitState.Retreat: OnBattleUnitStateRetreat(entity); break;
                case GameEnums.UnitState.Victory: OnBattleUnitStateVictory(entity); break;
            }
        }

        public virtual void OnBattleUnitStateAppear(BattleEntity entity)
        {
            if (bodyAnimator.runtimeAnimatorController != null)
                bodyAnimator.SetTrigger("appear");
        }

        public virtual void OnBattleUnitStateDead(BattleEntity entity)
        {
            // Effects are cleared before the die trigger, so nothing stays on a dying body.
            _bodyEffectComp.ClearEffects();
            if (bodyAnimator.runtimeAnimatorController != null)
            {
                bodyAnimator.SetBool("moving", false);
                bodyAnimator.SetTrigger("die");
            }
        }

        public virtual void OnBattleUnitStateRetreat(BattleEntity entity)
        {
            if (bodyAnimator.runtimeAnimatorController != null)
            {
                // A retreating unit plays the running move at its move speed rate.
                bodyAnimator.SetBool("moving", true);
                bodyAnimator.SetBool("running", true);
            }
            ApplyMoveMotionSpeed();
        }

        public virtual void OnBattleUnitStateVictory(BattleEntity entity)
        {
            // Body effects are extended before the victory trigger fires.
            _bodyEffectComp.ExtendAllEffectsDurationForVictoryState();
            if (bodyAnimator.runtimeAnimatorController != null)
            {
                bodyAnimator.SetBool("moving", false);
                bodyAnimator.SetTrigger("victory");
            }
        }

        public void OnBattleUnitCombatStateTransition(BattleEntity entity, GameEnums.UnitCombatState transitFrom, GameEnums.UnitCombatState transitTo)
        {
            // Only these three combat states act; any others are ignored.
            switch (transitTo)
            {
                case GameEnums.UnitCombatState.Move: OnBattleUnitCombatStateToMove(entity); break;
                case GameEnums.UnitCombatState.Attack: OnBattleUnitCombatStateToAttack(entity); break;
                case GameEnums.UnitCombatState.Disabled: OnBattleUnitCombatStateToDisabled(entity); break;
            }
        }

        public virtual void OnBattleUnitCombatStateToMove(BattleEntity entity)
        {
            if (bodyAnimator.runtimeAnimatorController != null)
            {
                bodyAnimator.SetBool("moving", true);
                // A feared unit moves without the running flag.
                bodyAnimator.SetBool("running", !_entityLinkerComp.BtlCtx.LogicService.IsBtlUnitCCFear(_entity));
            }
            ApplyMoveMotionSpeed();
        }

        public virtual void OnBattleUnitCombatStateToAttack(BattleEntity entity)
        {
            if (bodyAnimator.runtimeAnimatorController != null)
                bodyAnimator.SetBool("moving", false);
        }

        public virtual void OnBattleUnitCombatStateToDisabled(BattleEntity entity)
        {
            if (bodyAnimator.runtimeAnimatorController != null)
            {
                bodyAnimator.SetBool("moving", false);
                bodyAnimator.SetBool("running", false);
            }
        }

        public virtual void OnBattleEventUnitAnimCommand(BattleEntity unitE, GameEnums.UnitAnimCommand battleAction)
        {
            // Any other command is ignored.
            switch (battleAction)
            {
                case GameEnums.UnitAnimCommand.BeginAttack: OnUBABeginAttack(unitE); break;
                case GameEnums.UnitAnimCommand.BeginSkill: OnUBASkillTriggered(unitE); break;
                case GameEnums.UnitAnimCommand.CancelAttack: bodyAnimator.SetTrigger("cancel_attack"); break;
            }
        }

        protected virtual void OnUBABeginAttack(BattleEntity unitE)
        {
            ValidateBeginAttackMotionState(unitE);
            // The moving flags are cleared first, then the attack trigger fires and the attack
            // speed rate replaces the animator speed.
            bodyAnimator.SetTrigger("attack");
            ApplyAtkMotionSpeed();
        }

        protected virtual void OnUBASkillTriggered(BattleEntity unitE, int skillIdx = 0)
        {
            // skill_idx is set before the trigger so that the index is already in place when the
            // trigger fires; the BeginSkill command always passes 0 here.
            bodyAnimator.SetInteger("skill_idx", skillIdx);
            bodyAnimator.SetTrigger("skill");
            ApplySkillMotionSpeed();
        }

        /// <summary>
        /// An attack starts from standing: a unit still shown moving is stopped first.
        /// </summary>
        protected void ValidateBeginAttackMotionState(BattleEntity unitE)
        {
            bodyAnimator.SetBool("moving", false);
            bodyAnimator.SetBool("running", false);
        }

        public virtual void OnBattleEventUnitFear(BattleEntity entity)
        {
            // Fear sets only moving; running is decided in the move handler, which checks fear.
            if (bodyAnimator.runtimeAnimatorController != null)
                bodyAnimator.SetBool("moving", true);
        }

        public virtual void OnBattleUnitStatusFearRemoved(BattleEntity entity)
        {
            // Puts the move speed rate back on the animator once fear ends.
            ApplyMoveMotionSpeed();
        }

        public void OnBattleUnitMoveSpeedRate(BattleEntity entity, ObscuredFloat value)
        {
            OnSpeed(entity, value);
        }

        public virtual void OnSpeed(BattleEntity entity, ObscuredFloat value)
        {
            // A rate of exactly 0 stops the move animation; the animator speed is then read from
            // the entity's component, not from value.
            if ((float)value == 0)
                bodyAnimator.SetBool("moving", false);
            ApplyMoveMotionSpeed();
        }

        public void OnBattleEventGlow(BattleEntity entity, global::Battle.Event.GlowColor damageColor, bool isCritical)
        {
            foreach (var tintShader in _tintShaders)
                GlowDamage(tintShader, isCritical, damageColor);
        }

        public void OnBattleEventUnitHitEffect(BattleEntity entity, bool isCritical, global::Battle.UnitHitEffectType hitEffectType, string hitEffectPrefabID)
        {
            ShowHitEffect(hitEffectType, hitEffectPrefabID);
        }

        /// <summary>
        /// The three speed helpers write the same animator speed, so the last call wins: with move
        /// rate 1.5 and attack rate 0.8, starting an attack runs the animator at 0.8 until a
        /// move-related event sets 1.5 again. A missing entity or component gives 1.
        /// </summary>
        protected void ApplyMoveMotionSpeed()
        {
            bodyAnimator.speed = _entity != null && _entity.hasBattleUnitMoveSpeedRate ? (float)_entity.battleUnitMoveSpeedRate.Value : 1f;
        }

        protected void ApplyAtkMotionSpeed()
        {
            bodyAnimator.speed = _entity != null && _entity.hasBattleUnitAtkSpeedRate ? (float)_entity.battleUnitAtkSpeedRate.Value : 1f;
        }

        protected void ApplySkillMotionSpeed()
        {
            bodyAnimator.speed = _entity != null && _entity.hasBattleUnitSkillSpeedRate ? (float)_entity.battleUnitSkillSpeedRate.Value : 1f;
        }
    }
}
