/*
 * Runs one pooled battle effect. SetEffect attaches the effect art under this object and caches
 * its Spine, particle and animator components. Show registers the view with the battle's pause,
 * unpause and state-ready listeners and starts a lifetime, and Reset removes those listeners and
 * clears state for reuse. Update counts an optional fade-out delay and the lifetime down with
 * battle delta time and raises LifeTimeFinishedEvent when the lifetime reaches zero. SetEffect has
 * to come before Show and Reset, which use the art and the cached components.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using DG.Tweening;
using System.Linq;
using Views.Components;
using Spine;
using Spine.Unity;
using Spine.Unity.Examples;

namespace Views.Effect
{
    [RequireComponent(typeof(FaceDirComp))]
    [RequireComponent(typeof(EntityLinkerComp))]
    [RequireComponent(typeof(PositionEventHandler))]
    [DisallowMultipleComponent]
    public class SimpleEffectView : BattleViewBase, IBtlMgrAnyStateReadyListener
    {
        protected FaceDirComp _faceDirComp;
        private float _lifeTime;                              // 剩餘時間為0時通知EffectManager回收效果
        private float _fadeOutStartDelay;
        private GameObject _effObject;
        private string _effectID;
        private Tween _tween;
        private EntityLinkerComp _entityLinkerComp;
        private PositionEventHandler _positionEventHandler;
        private Dictionary<string, BoneFollower> _dicBoneFollowers;
        /// <summary>
        /// Cleared by Reset when a linked entity is unlinked; while it is false,
        /// OnBtlMgrAnyStateReady ends the effect.
        /// </summary>
        private bool _entityLinked;

        public delegate void LifeTimeFinishedEventHandler(GameObject go);
        public event LifeTimeFinishedEventHandler LifeTimeFinishedEvent;

        void Awake()
        {
            _faceDirComp = GetComponent<FaceDirComp>();
            _entityLinkerComp = GetComponent<EntityLinkerComp>();
            _positionEventHandler = GetComponent<PositionEventHandler>();

            // An empty handler keeps the event non-null, so it can be raised without a null check
            // even when nothing has subscribed.
            LifeTimeFinishedEvent += delegate (GameObject gameObect) { };
        }

        /// <summary>
        /// Lets other code end the effect before its lifetime runs out.
        /// </summary>
        public void TriggerLifeTimeFinishedEvent()
        {
            LifeTimeFinishedEvent(gameObject);
        }

        public virtual void Reset()
        {
            BattleManagerContext l_BattleManagerCxt = Contexts.BattleManager(_battleName);
            // Listeners are removed only when present, so Reset does no harm on a view that was
            // never shown.
            if (l_BattleManagerCxt != null && l_BattleManagerCxt.isBtlMgrListenerUI)
            {
                if (l_BattleManagerCxt.btlMgrListenerUIEntity.hasBtlMgrAnyPausedListener)
                    l_BattleManagerCxt.btlMgrListenerUIEntity.RemoveBtlMgrAnyPausedListener(this);
                if (l_BattleManagerCxt.btlMgrListenerUIEntity.hasBtlMgrAnyUnpausedListener)
                    l_BattleManagerCxt.btlMgrListenerUIEntity?.RemoveBtlMgrAnyUnpausedListener(this);
                if (l_BattleManagerCxt.btlMgrListenerUIEntity.hasBtlMgrAnyStateReadyListener)
                    l_BattleManagerCxt.btlMgrListenerUIEntity?.RemoveBtlMgrAnyStateReadyListener(this);
            }

            // 參數歸零
            _lifeTime = 0;
            _fadeOutStartDelay = 0;

            // Killing the alpha tween stops a fade from the previous use from running on the
            // reused skeleton.
            if (_tween != null) _tween.Kill();
            transform.localScale = new Vector3(1f, 1f, 1f);

            // Unlinking happens only when an entity is linked, and it also clears the position
            // handler's entity.
            if (_entityLinkerComp.GetEntity() != null)
            {
                _entityLinkerComp.UnLink();
                _positionEventHandler.UnsetEntity();
                _entityLinked = false;
            }

            // Reset gosth 
            var gosth = _effObject.GetComponent<SkeletonGhost>();
            if (gosth != null)
                gosth.ghostingEnabled = true;
        }

        protected void SetFaceDir(GameEnums.DirX faceDir)
        {
            _faceDirComp.FaceDir = faceDir;
        }

        /// <summary>
        /// 設定特效
        /// </summary>
        /// <param name="effect">effect的gameObject</param>
        public void SetEffect(string effectID, GameObject effect)
        {
            _effectID = effectID;
            _effObject = effect;
            _effObject.transform.SetParent(transform);
            // These component lists cover the whole art hierarchy and are what the pause, unpause
            // and random-frame code iterates.
            _skeletonAnimations = _effObject.GetComponentsInChildren<SkeletonAnimation>();
            _particleSystems = _effObject.GetComponentsInChildren<ParticleSystem>();
            _animators = _effObject.GetComponentsInChildren<Animator>();

            if (_skeletonAnimations.Any())
            {
                _dicBoneFollowers = new Dictionary<string, BoneFollower>();
                // Bone followers come from this view's children and are keyed by GameObject name,
                // so two followers with the same name make Add throw. Without Spine animations,
                // the dictionary is not rebuilt.
                foreach (var beFollower in GetComponentsInChildren<BoneFollower>())
                {
                    _dicBoneFollowers.Add(beFollower.gameObject.name, beFollower);
                }
            }
        }

        //Return the position of the bone related to his parent
        public Vector2 GetBonePosition(string boneName)
        {
            if (_dicBoneFollowers.ContainsKey(boneName))
            {
                // Converts the bone's world position into the parent's local space; an unknown
                // bone name gives Vector2.zero.
                return (Vector2)transform.parent.InverseTransformPoint(_dicBoneFollowers[boneName].transform.position);
            }

            return Vector2.zero;
        }

        /// <summary>
        /// Starts the effect in a battle: listens to the battle's pause and ready events (Reset
        /// removes them), places it and runs its lifetime; a delay keeps the art hidden until it
        /// passes and is added to the lifetime.
        /// </summary>
        public void Show(string battleName, Vector2 localPosition, GameEnums.DirX faceDir, float scale, float lifeTime,
            bool startRandomFrame, bool layeredByYPos, float delay = 0f)
        {
            InitializeBattleView(battleName);
            var listenerUIEntity = Contexts.BattleManager(battleName).btlMgrListenerUIEntity;
            listenerUIEntity.AddBtlMgrAnyPausedListener(this);
            listenerUIEntity.AddBtlMgrAnyUnpausedListener(this);
            listenerUIEntity.AddBtlMgrAnyStateReadyListener(this);
            SetFaceDir(faceDir);
            SetLocalPosition(localPosition);
            transform.localScale = new Vector3(scale, scale, 1f);
            // The delay is added so the visible time stays the same: lifeTime 2 with delay 0.5
            // gives 2.5, with the art hidden for the first 0.5 seconds.
            SetLifeTime(lifeTime + delay);
            SetStartRandomFrame(startRandomFrame);
            SetLayerByYPos(layeredByYPos);
            if (delay > 0f && _effObject != null)
            {
                _effObject.SetActive(false);
                // Invoke runs on Unity's scaled clock, while the lifetime counts down with
                // GetBattleDeltaTime in Update.
                Invoke("ShowEffectObject", delay);
            }
        }

        void ShowEffectObject()
        {
            _effObject.SetActive(true);
        }

        protected void SetLifeTime(float lifeTime)
        {
            // When an entity-linked effect already has a running lifetime, it is cleared to 0.
            // Update counts only positive values, so such an effect ends through
            // EntityOnDestroyEntity, OnBtlMgrAnyStateReady or TriggerLifeTimeFinishedEvent instead
            // of by timer.
            if (_lifeTime > 0 && _entityLinkerComp.GetEntity() != null)
                lifeTime = 0;

            _lifeTime = lifeTime;
        }

        protected void SetLocalPosition(Vector2 position)
        {
            transform.localPosition = (Vector3)position;
        }

        protected void SetEntity(Entitas.IEntity entity)
        {
            _entityLinkerComp.SetEntity(entity, EntityLinkType.Destroy);
        }

        public void SetFadeout(float fadeOutStartTime)
        {
            if (_effObject == null)
            {
                return;
            }

            // 多久後需評退
            if (fadeOutStartTime > _lifeTime)
            {
                return;
            }

            _fadeOutStartDelay = fadeOutStartTime;
        }

        public void SetGhostingDisable(float ghostingDisableTime)
        {
            // Reset turns ghosting back on, so this disable lasts only for the current use.
            Invoke("DisableGhosting", ghostingDisableTime);
        }

        void DisableGhosting()
        {
            var gosth = _effObject.GetComponent<SkeletonGhost>();
            if (gosth != null)
                gosth.ghostingEnabled = false;
        }

        protected void SetStartRandomFrame(bool random)
        {
            if (random)
            {
                foreach (var skeletonAnimation in _skeletonAnimations)
                {
                    // Jumps track 0 to a random point between its start and its end; track 0 must
                    // have an entry.
                    skeletonAnimation.state.GetCurrent(0).TrackTime = skeletonAnimation.state.GetCurrent(0).AnimationEnd * UnityEngine.Random.Range(0, 1f);
                }
            }
        }

        protected void SetLayerByYPos(bool bLayeredByYPos)
        {
            if (!bLayeredByYPos) return;

            // The component is added at most once per GameObject.
            if (gameObject.GetComponent<CopyY2ZPositionComp>() == null)
            {
                gameObject.AddComponent<CopyY2ZPositionComp>();
            }
        }

        protected virtual void Update()
        {
            // 用淡出的時間播放動畫
            if (_fadeOutStartDelay > 0)
            {
                _fadeOutStartDelay -= GetBattleDeltaTime();

                if (_fadeOutStartDelay <= 0)
                {
                    // The fade uses the lifetime remaining at that moment, so alpha reaches 0 as
                    // the effect ends. For example, lifetime 3 with a fade start of 1 leaves a
                    // 2-second fade.
                    SkeletonRenderer skeletonRenderer = _effObject.GetComponent<SkeletonAnimation>();
                    if (skeletonRenderer != null)
                    {
                        Skeleton skeleton = skeletonRenderer.skeleton;
                        _tween = DOTween.To(() => skeleton.A, x => skeleton.A = x, 0, _lifeTime).SetTarget(skeleton);
                    }
                }
            }

            // The value is clamped to 0 and the event is raised once; the greater-than-zero guard
            // keeps it from firing again on later frames.
            if (_lifeTime > 0.0f)
            {
                _lifeTime -= GetBattleDeltaTime();
                if (_lifeTime <= 0f)
                {
                    _lifeTime = 0f;
                    LifeTimeFinishedEvent(gameObject);
                }
            }
        }

        void EntityOnDestroyEntity(Entitas.IEntity entity)
        {
            // Ends the effect at once, whatever lifetime remains.
            LifeTimeFinishedEvent(gameObject);
        }

        public override void OnBtlMgrAnyPaused(BattleManagerEntity entity)
        {
            foreach (var particle in _particleSystems)
            {
                // The Unity null check skips particle systems destroyed since SetEffect cached
                // them.
                if (particle)
                    particle.Pause();
            }

            foreach (var animator in _animators)
            {
                animator.speed = 0;
            }

            foreach (var spineAnimation in _skeletonAnimations)
            {
                spineAnimation.timeScale = 0;
            }
        }

        public override void OnBtlMgrAnyUnpaused(BattleManagerEntity entity)
        {
            foreach (var particle in _particleSystems)
            {
                if (particle)
                {
                    // Only paused systems are played again, so systems that had already stopped
                    // stay stopped.
                    if (particle.isPaused)
                        particle.Play();
                }
            }

            foreach (var animator in _animators)
            {
                // Speeds go back to 1, not to whatever value they had before the pause.
                animator.speed = 1;
            }

            foreach (var spineAnimation in _skeletonAnimations)
            {
                spineAnimation.timeScale = 1;
            }
        }

        public void OnBtlMgrAnyStateReady(BattleManagerEntity entity)
        {
            // When the battle reports its ready state, an effect not bound to an entity ends
            // immediately.
            if (_entityLinked == false)
            {
                LifeTimeFinishedEvent(gameObject);
            }
        }
    }
}
