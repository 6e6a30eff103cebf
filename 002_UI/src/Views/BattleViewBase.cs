/*
 * Base for battle views that freezes and resumes their visual effects along with their battle's
 * pause state. InitializeBattleView must run first: it records the battle name and caches the
 * particle systems, animators and Spine animations under this object, including inactive ones. The
 * pause and unpause listeners then act on those cached arrays, and before initialization they do
 * nothing.
 */
using Spine.Unity;
using CodeStage.AntiCheat.ObscuredTypes;
using Battle;
using static Battle.LogicService;
using UnityEngine;

namespace Views
{
    public class BattleViewBase : MonoBehaviour,
        IBtlMgrAnyPausedListener,
        IBtlMgrAnyUnpausedListener
    {
        protected string _battleName;
        protected ParticleSystem[] _particleSystems;
        protected Animator[] _animators;
        protected SkeletonAnimation[] _skeletonAnimations;

        public virtual void InitializeBattleView(string battleName)
        {
            _battleName = battleName;

            _particleSystems = GetComponentsInChildren<ParticleSystem>(true);
            _animators = GetComponentsInChildren<Animator>(true);
            _skeletonAnimations = GetComponentsInChildren<SkeletonAnimation>(true);
        }

        /// <summary>
        /// Returns the frame delta while the battle runs and 0 while its manager is paused, so
        /// time-based motion in subclasses stops with the battle.
        /// </summary>
        protected virtual float GetBattleDeltaTime()
        {
            float deltaTime = Time.deltaTime;
            if (!Contexts.BattleManager(_battleName).isBtlMgrPaused)
            {
                return deltaTime;
            }

            return 0f;
        }

        public virtual void OnBtlMgrAnyPaused(BattleManagerEntity entity)
        {
            if (_particleSystems != null)
            {
                foreach (var particleSystem in _particleSystems)
                {
                    // Skips particle systems that have been destroyed since caching.
                    if ((bool)particleSystem)
                    {
                        particleSystem.Pause();
                    }
                }
            }

            if (_animators != null)
            {
                foreach (var animator in _animators)
                {
                    animator.speed = 0.0f;
                }
            }

            if (_skeletonAnimations != null)
            {
                foreach (var skeletonAnim in _skeletonAnimations)
                {
                    skeletonAnim.timeScale = 0.0f;
                }
            }
        }

        /// <summary>
        /// Animator speed and Spine time scale are set back to 1, not to whatever they were before
        /// the pause; only particles that are actually paused are played again.
        /// </summary>
        public virtual void OnBtlMgrAnyUnpaused(BattleManagerEntity entity)
        {
            if (_particleSystems != null)
            {
                foreach (var particleSystem in _particleSystems)
                {
                    if (particleSystem && particleSystem.isPaused)
                        particleSystem.Play();
                }
            }

            if (_animators != null)
            {
                foreach (var animator in _animators)
                {
                    animator.speed = 1.0f;
                }
            }

            if (_skeletonAnimations != null)
            {
                foreach (var skeletonAnim in _skeletonAnimations)
                {
                    skeletonAnim.timeScale = 1.0f;
                }
            }
        }
    }
}
