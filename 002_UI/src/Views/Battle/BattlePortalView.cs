/*
 * Displays a battle portal entity. SetEntity wires cached view components and event handlers to
 * the entity, and registers this object for portal-state, glow, hit-effect and sound events. Start
 * gathers the Animators under this object and gives each one a TintShader. The glow handler later
 * passes that TintShader to BattleUnitView.GlowDamage, and the death transition fires "break" on
 * the same Animators. Target queries read the inherited bounding-box follower, which SetEntity
 * assigns. When the entity is destroyed, EntityDestroyedEvent is raised with this GameObject.
 */
using UnityEngine;
using Entitas.Unity;
using Views.Components;
using FENVOLIA.Helper;
using System;
using Battle;
using Controllers;

namespace Views.Battle
{
    public class BattlePortalView : BattleTargetableView, IEntityView, IBattleTargetView, IBattlePortalStateTransitionListener, IBattleEventGlowListener, IBattleEventUnitHitEffectListener, IBattleEventUnitSoundEffectListener
    {
        protected EntityLinkerComp _entityLinkerComp;
        protected FaceDirComp _faceDirComp;
        protected VisibleComp _visibleComp;
        protected HealthPointComp _healthPointComp;

        protected PositionEventHandler _positionEventHandler;
        protected FaceDirEventHandler _faceDirEventHandler;
        protected Views.Refactor.VisibleEventHandler _visibleEventHandler;
        protected HealthPointEventHandler _healthPointEventHandler;

        /// <summary>
        /// Filled in Start. The glow and death handlers loop over this array, so they depend on
        /// Start having run first.
        /// </summary>
        private Animator[] _bodyAnimators;
        private BattleSceneController _battleSceneController;

        public event EventHandler<EntityDestroyedEventArgs> EntityDestroyedEvent;

        /// <summary>
        /// SetEntity calls this first, because the linker and every event handler it uses are null
        /// until this runs.
        /// </summary>
        private void CacheComponents()
        {
            this._entityLinkerComp = GetComponent<EntityLinkerComp>();
            this._faceDirComp = GetComponent<FaceDirComp>();
            this._visibleComp = GetComponent<VisibleComp>();
            this._healthPointComp = GetComponent<HealthPointComp>();

            this._positionEventHandler = GetComponent<PositionEventHandler>();
            this._faceDirEventHandler = GetComponent<FaceDirEventHandler>();
            this._visibleEventHandler = GetComponent<Views.Refactor.VisibleEventHandler>();
            this._healthPointEventHandler = GetComponent<HealthPointEventHandler>();
        }

        void Start()
        {
            this._battleSceneController = GameObject.Find("BattleSceneController").GetComponent<BattleSceneController>();
            this._bodyAnimators = GetComponentsInChildren<Animator>();
            foreach(Animator aAnimator in this._bodyAnimators)
            {
                // Each Animator's GameObject gets its own TintShader, so OnBattleEventGlow can
                // fetch one per animator with GetComponent.
                aAnimator.gameObject.AddComponent<TintShader>();
            }
        }

        public void Dispose()
        {
        }

        public Vector2 GetTargetLoc(Vector2 targetAnchor)
        {
            // Extents are half-sizes, so doubling gives the full width and height, and the anchor
            // is a fraction of that size. Example: a size of (1, 2) and an anchor of (0, 0.5) give
            // an offset of (0, 1) from the box center.
            Vector2 vBoundingBoxExtentsInWS = _boundingBoxFollowerComp.GetBoundingBoxExtentsInWS(BoundingBoxFollowerComp.BOX_BOUND) * 2;
            Vector2 vTargetOffsetFromCenter = new Vector2()
            {
                x = targetAnchor.x * vBoundingBoxExtentsInWS.x,
                y = targetAnchor.y * vBoundingBoxExtentsInWS.y,
            };

            return _boundingBoxFollowerComp.GetBoundingBoxCenterInLS(BoundingBoxFollowerComp.BOX_BOUND, vTargetOffsetFromCenter);
        }

        public Vector2 GetTargetCenter()
        {
            return _boundingBoxFollowerComp.GetBoundingBoxCenterInLS(BoundingBoxFollowerComp.BOX_BOUND, Vector2.zero);
        }

        public Vector2 GetTargetFootPos()
        {
            // A zero anchor gives a zero offset, so this returns the same point as
            // GetTargetCenter.
            return GetTargetLoc(Vector2.zero);
        }

        public Vector2 GetTargetGroundPos()
        {
            // Reads the transform's parent-relative position rather than the bounding box.
            return transform.localPosition;
        }

        public float GetTargetHeight()
        {
            Vector2 vExtents = _boundingBoxFollowerComp.GetBoundingBoxExtentsInWS(BoundingBoxFollowerComp.BOX_BOUND) * 2;
            return vExtents.y;
        }

        public float GetTargetWidth()
        {
            Vector2 vExtents = _boundingBoxFollowerComp.GetBoundingBoxExtentsInWS(BoundingBoxFollowerComp.BOX_BOUND) * 2;
            return vExtents.x;
        }

        public bool IsTargetActive()
        {
            return this.isActiveAndEnabled;
        }

        public void OnBattlePortalStateTransition(BattleEntity entity, GameEnums.PortalState transitFrom, GameEnums.PortalState transitTo)
        {
            // Only a switch into Dead reacts; every other transition is ignored.
            if (transitTo == GameEnums.PortalState.Dead)
            {
                foreach (Animator aAnimator in this._bodyAnimators)
                {
                    aAnimator.SetTrigger("break");
                }
                AudioController.PlaySFX("CMN_CRYSTAL_DESTORY",false);
                var teamSide = entity.battleTeam.Value;
            }
        }

        public void OnBattleEventGlow(BattleEntity entity, global::Battle.Event.GlowColor DamageColor, bool IsCritical)
        {
            foreach (Animator aAnimator in this._bodyAnimators)
            {
                BattleUnitView.GlowDamage(aAnimator.GetComponent<TintShader>(), IsCritical, DamageColor);
            }
        }

        public void OnBattleEventUnitHitEffect(BattleEntity entity, bool IsCritical, global::Battle.UnitHitEffectType hitEffectType, string HitEffectPrefabID)
        {
            var offset = Vector3.zero;
            Vector2 v2Offset2;

            Vector2 vExt = _boundingBoxFollowerComp.GetBoundingBoxExtentsInWS(BoundingBoxFollowerComp.BOX_BOUND);
            // Puts the hit on the edge the portal faces: one half-width from center, scaled by a
            // random 0.9–1.1, and vertically within ±20% of the half-height. Example: half-extents
            // (0.5, 1), facing Left, with random values 1.0 and 0.1, give an offset of (-0.5,
            // 0.1).
            offset.x = ((_faceDirComp.FaceDir == GameEnums.DirX.Left) ? -1 : 1) * vExt.x * Utils.RandFloatIn(0.9f, 1.1f);
            offset.y = vExt.y * Utils.RandFloatIn(-0.2f, 0.2f);

            v2Offset2 = _boundingBoxFollowerComp.GetBoundingBoxCenterIn(this.transform, BoundingBoxFollowerComp.BOX_BOUND, offset);
            // The direction argument is the constant Left, so facing shows only through the offset
            // computed above.
            Effect.BattleEffectController.ShowSimpleEffect(this.transform, v2Offset2, GameEnums.DirX.Left, HitEffectPrefabID, entity.contextInfo.name, 1f , 5, false);
        }

        public void OnBattleEventUnitSoundEffect(BattleEntity entity, string soundID)
        {
            // Passes the battle name from the linked entity's context along with the sound ID.
            AudioController.PlaySFX(_entityLinkerComp.BtlCtx.battleName.Value, soundID);
        }

        public void SetEntity(Entitas.IEntity entity)
        {
            // CacheComponents must come first, because Link and the four SetEntity calls below use
            // references it fills.
            CacheComponents();
            _boundingBoxFollowerComp = GetComponent<BoundingBoxFollowerComp>();
            var battleEntity = (BattleEntity)entity;
            _entityLinkerComp.Link(entity);
            InitializeBattleView(battleEntity.contextInfo.name);
            _positionEventHandler.SetEntity(entity);
            _faceDirEventHandler.SetEntity(entity);
            _visibleEventHandler.SetEntity(entity);
            _healthPointEventHandler.SetEntity(entity);
            battleEntity.AddBattlePortalStateTransitionListener(this);
            battleEntity.AddBattleEventGlowListener(this);
            battleEntity.AddBattleEventUnitHitEffectListener(this);
            battleEntity.AddBattleEventUnitSoundEffectListener(this);
            // This subscription is what turns the entity's destruction into EntityDestroyedEvent.
            entity.OnDestroyEntity += EntityOnDestroyEntity;
        }

        public void Reset()
        {
            // Only unlinks the entity from the linker component.
            _entityLinkerComp.UnLink();
        }

        public void EntityOnDestroyEntity(Entitas.IEntity entity)
        {
            // Sends this view's GameObject, so subscribers know which object the destroyed entity
            // was using.
            this.EntityDestroyedEvent(this, new EntityDestroyedEventArgs() { GameObject = this.gameObject});
        }
    }
}
