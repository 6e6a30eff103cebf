/*
 * Shows and times a buff effect and a debuff effect found under the ccEffCont child. Initialize
 * measures the body from the bounding-box follower, then places and scales each effect from its
 * UnitEffectArtInfo anchor. ShowBuffEff and ShowDebuffEff switch an effect on and extend its
 * timer. Update counts those timers down and hides each effect when its timer runs out.
 * InitializeBattleView registers for battle-manager pause events, which freeze or resume the
 * effects' particles, Animators and Spine animations. Reset hides everything and unregisters those
 * listeners.
 */
using System;
using System.Collections.Generic;
using Spine.Unity;
using UnityEngine;
using Views.Components;

namespace Views.Battle
{
    public class BattleUnitBuffDebuffEffectComp : BattleViewBase
    {
        private GameObject _buffEff;
        private GameObject _debuffEff;

        private BoundingBoxFollowerComp _boundingBoxFollower;

        /// <summary>
        /// Seconds of display left. At zero or less, Update does not count that effect down.
        /// </summary>
        private float _buffDuration;
        private float _debuffDuration;

        private const float HUMAN_M_BODY_WIDTH = 0.56f;
        private const float HUMAN_M_BODY_HEIGHT = 1.02f;

        private float _bodyWidth;
        private float _bodyHeight;

        #region IMonobehavior implementation

        private void Awake()
        {
            GameObject effContainer = this.gameObject.FindDeepChild("ccEffCont");
            _buffEff = effContainer.FindDeepChild("buff");
            _debuffEff = effContainer.FindDeepChild("debuff");
        }

        #endregion

        #region IComponentVisitor implementation

        public void Initialize()
        {
            _boundingBoxFollower = GetComponent<BoundingBoxFollowerComp>();

            // Without a follower, the effects are neither placed nor scaled.
            if (_boundingBoxFollower == null)
            {
                return;
            }

            // Abs keeps the measured size positive even if the local-space extents come out
            // negative.
            _bodyWidth = Math.Abs(_boundingBoxFollower.GetBoundingBoxExtentsInLS(BoundingBoxFollowerComp.BOX_BOUND).x * 2);
            _bodyHeight = Math.Abs(_boundingBoxFollower.GetBoundingBoxExtentsInLS(BoundingBoxFollowerComp.BOX_BOUND).y * 2);

            SetTransform(_buffEff);
            SetTransform(_debuffEff);
        }

        public override void InitializeBattleView(string battleName)
        {
            // Stores the battle name so Reset can reach the same listener entity later.
            _battleName = battleName;
            Contexts.BattleManager(battleName).btlMgrListenerUIEntity.AddBtlMgrAnyPausedListener(this);
            Contexts.BattleManager(battleName).btlMgrListenerUIEntity.AddBtlMgrAnyUnpausedListener(this);
        }

        public void Reset()
        {
            _buffDuration = 0;
            _debuffDuration = 0;

            _buffEff.SetActive(false);
            _debuffEff.SetActive(false);

            // If InitializeBattleView never ran, or Reset already ran once, this stops after
            // hiding the effects.
            if (string.IsNullOrEmpty(_battleName)) return;

            Contexts.BattleManager(_battleName).btlMgrListenerUIEntity
                ?.RemoveBtlMgrAnyPausedListener(this, true);

            Contexts.BattleManager(_battleName).btlMgrListenerUIEntity
                ?.RemoveBtlMgrAnyUnpausedListener(this, true);

            // Clearing the name makes a later Reset skip unregistering.
            _battleName = null;
        }

        #endregion

        private void SetTransform(GameObject effObj)
        {
            UnitEffectArtInfo uArt = effObj.GetComponent<UnitEffectArtInfo>();

            Vector2 vExtents = _boundingBoxFollower.GetBoundingBoxExtentsInLS(BoundingBoxFollowerComp.BOX_BOUND) * 2;
            // The anchor is a fraction of the full body size, used as a local position. Example:
            // anchor (0, 0.5) on a body 1 wide and 2 tall puts the effect at (0, 1).
            Vector2 center = new Vector2
            {
                x = uArt.Anchor.x * vExtents.x,
                y = uArt.Anchor.y * vExtents.y,
            };
            effObj.transform.localPosition = center;

            // Width is divided by the width constant and height by the height constant, and the
            // smaller ratio wins. A body of 0.56 wide and 1.02 tall gives min(1, 1) = 1.
            float scale = Math.Min(_bodyWidth / HUMAN_M_BODY_WIDTH, _bodyHeight / HUMAN_M_BODY_HEIGHT);

            // The scale multiplies the current localScale rather than replacing it, so each
            // Initialize call compounds it. Example: a body 1.12 wide and 1.53 tall gives min(2,
            // 1.5) = 1.5.
            var scaleXYZ = effObj.transform.localScale;
            scaleXYZ.x *= scale;
            scaleXYZ.y *= scale;
            scaleXYZ.z *= scale;
            effObj.transform.localScale = scaleXYZ;
        }

        public void ShowBuffEff(float duration)
        {
            _buffEff.SetActive(true);

            // Keeps the longer of the remaining time and the new request: with 2 s left, a 1 s
            // request keeps 2 s. If no timer is running, a duration of zero or less shows the
            // effect with nothing to hide it until HideBuffEff or Reset.
            if (duration > _buffDuration)
                _buffDuration = duration;
        }

        public void ShowDebuffEff(float duration)
        {
            _debuffEff.SetActive(true);

            if (duration > _debuffDuration)
                _debuffDuration = duration;
        }

        public void HideAllEff()
        {
            HideBuffEff();
            HideDebuffEff();
        }

        /// <summary>
        /// Hiding does not clear the timer, so a later ShowBuffEff with a shorter duration still
        /// keeps whatever time is left.
        /// </summary>
        public void HideBuffEff()
        {
            _buffEff.SetActive(false);
        }

        public void HideDebuffEff()
        {
            _debuffEff.SetActive(false);
        }

        private void Update()
        {
            if (_buffDuration > 0)
            {
                // Timers run on the base class's battle delta time rather than Unity's frame time.
                _buffDuration -= GetBattleDeltaTime();
                if (_buffDuration <= 0)
                {
                    _buffEff.SetActive(false);
                }
            }

            if (_debuffDuration > 0)
            {
                _debuffDuration -= GetBattleDeltaTime();
                if (_debuffDuration <= 0)
                {
                    _debuffEff.SetActive(false);
                }
            }
        }

        // ======================= Battle Manager Events =================== //

        public override void OnBtlMgrAnyPaused(BattleManagerEntity entity)
        {
            // Pausing covers three animation systems: particles are paused, and Animator speed and
            // Spine timeScale are set to zero.
            List<GameObject> effList = new List<GameObject> {_buffEff, _debuffEff};

            foreach (var eff in effList)
            {
                var particleSysList = eff.GetComponentsInChildren<ParticleSystem>();
                foreach (var ps in particleSysList)
                {
                    if (ps)
                    {
                        ps.Pause();
                    }
                }

                var animatorsList = eff.GetComponentsInChildren<Animator>();
                foreach (var ani in animatorsList)
                {
                    ani.speed = 0f;
                }

                var spineAnimationsList =eff.GetComponentsInChildren<SkeletonAnimation>();
                foreach (var ani in spineAnimationsList)
                {
                    ani.timeScale = 0f;
                }
            }
        }

        public override void OnBtlMgrAnyUnpaused(BattleManagerEntity entity)
        {
            List<GameObject> effList = new List<GameObject> {_buffEff, _debuffEff};

            foreach (var eff in effList)
            {
                var particleSysList = eff.GetComponentsInChildren<ParticleSystem>();
                foreach (var ps in particleSysList)
                {
                    // Only particle systems that are paused get restarted, so ones that had
                    // already stopped are not replayed.
                    if (ps && ps.isPaused)
                    {
                        ps.Play();
                    }
                }

                var animatorsList = eff.GetComponentsInChildren<Animator>();
                foreach (var ani in animatorsList)
                {
                    // Speed and timeScale go back to 1, not to whatever value they had before the
                    // pause.
                    ani.speed = 1f;
                }

                var spineAnimationsList = eff.GetComponentsInChildren<SkeletonAnimation>();
                foreach (var ani in spineAnimationsList)
                {
                    ani.timeScale = 1;
                }
            }
        }
    }
}
