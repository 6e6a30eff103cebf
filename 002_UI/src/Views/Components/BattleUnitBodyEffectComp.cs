/*
 * Tracks visual effects on a battle unit's body, keyed by effect ID, taking their objects from a
 * per-battle pool set by PreparePool and returning them to it when cleared. Initialize must run
 * before bone-following effects or BodyWidth and BodyHeight are used, since it fetches the bone
 * follower and bounding box components. Each frame Update moves bone-following effects onto their
 * bone and counts down TIME_DURATION effects by the battle delta time. Other clear types end on
 * stun end, on destruction of a referenced entity, or by an explicit clear. Battle pause and
 * unpause events freeze and resume the particles, animators and Spine animations of every tracked
 * effect.
 */
using System.Collections.Generic;
using System;
using static FF.EntityView.BattleView;
using UnityEngine;
using System.Linq;
using Entitas;
using Spine.Unity;
using Views.Cache;

namespace Views.Components
{
    public class BattleUnitBodyEffectComp : BattleViewBase
    {
        private GameObject _effCont;
        private GameObjectCacheBase _effObjCache;
        /// <summary>
        /// Per-effect record; entityID holds the referenced entity's creation index, or -1 when
        /// there is none, and is only compared for REFERENCED_ENTITY_DESTROYED effects.
        /// </summary>
        private class Effect
        {
            public string prefabPath;
            public readonly GameObject effObj;
            public UnitEffectArtInfo effArtInfo;
            public BodyEffectClearType bodyEffectClearType;
            public float timeLeft;
            public int entityID;

            public Effect(string prefabPath, GameObject effObj, UnitEffectArtInfo effArtInfo, BodyEffectClearType bodyEffectClearType = BodyEffectClearType.TIME_DURATION, float timeLeft = 5.0f, int entityID = -1)
            {
                this.prefabPath = prefabPath;
                this.effObj = effObj;
                this.effArtInfo = effArtInfo;
                this.bodyEffectClearType = bodyEffectClearType;
                this.timeLeft = timeLeft;
                this.entityID = entityID;
            }
        }

        /// <summary>
        /// Keyed by effect ID, so at most one effect exists per ID; AddEffect clears any earlier
        /// effect under the same key before storing a new one.
        /// </summary>
        private Dictionary<string, Effect> _effects = new Dictionary<string, Effect>();

        private BoundingBoxFollowerComp _boundingBoxFollower;
        private UnitBodyBoneFollowerComp _boneFollowerComp;

        private void Awake()
        {
            // Effects are parented to this child when it exists, otherwise to this object itself.
            _effCont = this.FindDeepChild("bodyEffCont");
        }
        public void Initialize()
        {
            _boundingBoxFollower = GetComponent<BoundingBoxFollowerComp>();
            
            _boneFollowerComp = GetComponent<UnitBodyBoneFollowerComp>();
        }

        /// <summary>
        /// The battle name is kept so Reset can unregister from the same battle manager's pause and
        /// unpause listeners.
        /// </summary>
        public override void InitializeBattleView(string battleName)
        {
			_battleName = battleName;
			Contexts.BattleManager(battleName).btlMgrListenerUIEntity.AddBtlMgrAnyPausedListener(this);
			Contexts.BattleManager(battleName).btlMgrListenerUIEntity.AddBtlMgrAnyUnpausedListener(this);
		}
		public void Reset()
		{
			// Without a stored battle name nothing was registered, so there is nothing to remove;
			// clearing the name afterwards makes a second Reset do nothing.
			if (string.IsNullOrEmpty(_battleName))
				return;
			Contexts.BattleManager(_battleName).btlMgrListenerUIEntity?.RemoveBtlMgrAnyPausedListener(this);
			Contexts.BattleManager(_battleName).btlMgrListenerUIEntity?.RemoveBtlMgrAnyUnpausedListener(this);
			_battleName = null;
		}
        
        
        public void PreparePool(string battleName)
        {
	        // The cache is only replaced when a pool controller exists.
	        var popCon = FF.GameInst.GOPC;
	        if (popCon != null)
	        {
		        _effObjCache = popCon.GetPool(battleName, GameObjectPoolController.Pool.BodyEffect);
	        }
        }

        public float BodyWidth
        {
            get
            {
                // The absolute x extent is doubled, so an extent of -0.3 gives a width of 0.6.
                return Math.Abs(_boundingBoxFollower.GetBoundingBoxExtentsInLS(BoundingBoxFollowerComp.BOX_BOUND).x) * 2;
            }
        }

        public float BodyHeight
        {
            get { return Math.Abs(_boundingBoxFollower.GetBoundingBoxExtentsInLS(BoundingBoxFollowerComp.BOX_BOUND).y) * 2; }
        }
        
        private const float HUMAN_M_BODY_WIDTH = 0.56f;
        private const float HUMAN_M_BODY_HEIGHT = 1.02f;


        /// <summary>
        /// Adds 999 to the remaining time of every TIME_DURATION effect, so 2.5 left becomes
        /// 1001.5; effects with other clear types are untouched.
        /// </summary>
        public void ExtendAllEffectsDurationForVictoryState()
        {
	        foreach (var id in _effects.Keys.ToList())
	        {
		        var effect = _effects[id];
		        if (effect.bodyEffectClearType == BodyEffectClearType.TIME_DURATION)
		        {
			        effect.timeLeft += 999f;
		        }
	        }
        }

        /// <summary>
        /// Takes the effect object from the pool and tracks it under effID; an effect already
        /// under that ID is returned to the pool first. A referenced entity ties the effect to it
        /// for REFERENCED_ENTITY_DESTROYED.
        /// </summary>
        public BattleBodyEffectView AddEffect(string effID, string prefabPath, BodyEffectClearType clearType = BodyEffectClearType.TIME_DURATION,
	        BattleEntity referencedEntity = null, float duration = 5f)
        {
	        // An empty path or ID returns null without touching the pool or existing effects.
	        if (string.IsNullOrEmpty(prefabPath) || string.IsNullOrEmpty(effID))
		        return null;
	        ClearEffect(effID);
	        // The asset bundle name is looked up from the prefab path, which is also the key used
	        // when the object is returned to the pool.
	        var effObj = _effObjCache.Get(Contexts.Meta.ViewConstantService.GetABNameByPrefabID(prefabPath), prefabPath);
	        effObj.transform.SetParent(_effCont != null ? _effCont.transform : transform, false);
	        // A reused object starts at the container origin; bone-following effects are then
	        // placed on their bone below.
	        effObj.transform.localPosition = Vector3.zero;
	        // Prefabs without art info get a default one added, so every tracked effect has an
	        // artType for Update to check.
	        var artInfo = effObj.GetComponent<UnitEffectArtInfo>() ?? effObj.AddComponent<UnitEffectArtInfo>();
	        _effects[effID] = new Effect(prefabPath, effObj, artInfo, clearType, duration,
		        referencedEntity != null ? referencedEntity.creationIndex : -1);
	        if (artInfo.artType == UnitEffectArtInfo.ArtType.BONE_FOLLOW)
		        SetPositionByBone(effObj, artInfo.BoneName);
	        var effectView = effObj.GetComponent<BattleBodyEffectView>() ?? effObj.AddComponent<BattleBodyEffectView>();
	        effectView.EffID = effID;
	        effectView.PrefabPath = prefabPath;
	        return effectView;
        }

        /// <summary>
        /// Unknown or empty IDs are ignored; otherwise the object goes back to the pool under its
        /// prefab path and the record is dropped.
        /// </summary>
        public void ClearEffect(string effID)
        {
	        if (string.IsNullOrEmpty(effID))
		        return;
	        if (!_effects.ContainsKey(effID))
	        {
		        return;
	        }

	        var effect = _effects[effID];

	        _effObjCache.Return(effect.prefabPath, effect.effObj);
	        _effects.Remove(effID);
        }

        private void Update()
        {
            // Iterating a copied key list lets ClearEffect remove entries during the loop without
            // breaking the enumeration.
            foreach (var id in _effects.Keys.ToList())
            {
                var effect = _effects[id];

                if (effect.effArtInfo.artType == UnitEffectArtInfo.ArtType.BONE_FOLLOW)
                {
                    SetPositionByBone(effect.effObj, effect.effArtInfo.BoneName);
                }
                if (effect.bodyEffectClearType == BodyEffectClearType.TIME_DURATION)
                {
	                // Only effects with time left are counted down; one reaching zero or below is
	                // cleared in the same frame, e.g. 0.01 left with a delta of 0.016 gives -0.006
	                // and removes it.
	                if (effect.timeLeft > 0f)
	                {
		                effect.timeLeft -= GetBattleDeltaTime();
		                if (effect.timeLeft <= 0f)
		                {
			                ClearEffect(id);
		                }
	                }
                }
            }
        }

        private void SetPositionByBone(GameObject effObj, string boneName)
        {
            
            // Copies the bone's position relative to this transform, plus its rotation and scale,
            // onto the effect's local transform.
            effObj.transform.localPosition = (Vector3)_boneFollowerComp.GetBonePositionIn(transform, boneName);
            effObj.transform.localRotation = _boneFollowerComp.GetBoneRotation(boneName);
            effObj.transform.localScale = _boneFollowerComp.GetBoneScale(boneName);
        }

        public void ClearEffects()
        {
            foreach (var id in _effects.Keys.ToList())
            {
                ClearEffect(id);    
            }
        }

        public void OnStunFinished()
        {
            foreach (var id in _effects.Keys.ToList())
            {
                if (_effects[id].bodyEffectClearType == BodyEffectClearType.STUN_END)
                {
                    ClearEffect(id);
                }
            }
        }

        /// <summary>
        /// Clears REFERENCED_ENTITY_DESTROYED effects whose stored creation index matches the
        /// destroyed entity; the cast throws if the entity is not a BattleEntity.
        /// </summary>
        private void EntityOnDestroyEntity(IEntity entity)
        {
            var battleEntity = (BattleEntity)entity;
            foreach (var id in _effects.Keys.ToList())
            {
                var effect = _effects[id];
                if (effect.bodyEffectClearType == BodyEffectClearType.REFERENCED_ENTITY_DESTROYED)
                {
                    if (effect.entityID == battleEntity.creationIndex)
                    {
	                    ClearEffect(id);
                    }
                }
            }
        }

        public override void OnBtlMgrAnyPaused(BattleManagerEntity entity)
        {
            PauseAllEffects();
        }

        /// <summary>
        /// Resumes only particle systems that are paused, and sets animator speed and Spine time
        /// scale to 1 whatever they were before the pause.
        /// </summary>
        public override void OnBtlMgrAnyUnpaused(BattleManagerEntity entity)
        {
            foreach (var eff in _effects)
            {
                var particles = eff.Value.effObj.GetComponentsInChildren<ParticleSystem>();
                foreach (var particle in particles)
                {
                    if (particle)
                    {
                        if( particle.isPaused )
                            particle.Play();
                    }
                }

                var animators = eff.Value.effObj.GetComponentsInChildren<Animator>();
                foreach (var animator in animators)
                {
                    animator.speed = 1f;
                }

                var skeletonAnimations = eff.Value.effObj.GetComponentsInChildren<SkeletonAnimation>();
                foreach (var skeletonAnim in skeletonAnimations)
                {
                    skeletonAnim.timeScale = 1f;
                }
            }
        }

        /// <summary>
        /// Pauses particles and zeroes animator speed and Spine time scale on currently tracked
        /// effects only; effects added afterwards are not paused.
        /// </summary>
        public void PauseAllEffects()
        {
            foreach (var eff in _effects)
            {
                var particles = eff.Value.effObj.GetComponentsInChildren<ParticleSystem>();
                foreach (var particle in particles)
                {
                    if (particle)
                    {
                        particle.Pause();
                    }
                }

                var animators = eff.Value.effObj.GetComponentsInChildren<Animator>();
                foreach (var animator in animators)
                {
                    animator.speed = 0f;
                }
                
                var skeletonAnimations = eff.Value.effObj.GetComponentsInChildren<SkeletonAnimation>();
                foreach (var skeletonAnim in skeletonAnimations)
                {
                    skeletonAnim.timeScale = 0f;
                }
            }
        }
    }
}
