/*
 * Shows the embassy level-milestone popup. Initialize starts the Play animation, sums every
 * region's development level, writes the sum to the total text and hands it to each
 * EmbassyLevelEffect entry. State records the last requested animation so that OnEnable can send
 * it again after the object is re-enabled. OnFinish switches the animation to Idle.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using CodeStage.AntiCheat.ObscuredTypes;

namespace UI
{
	public class EmbassyLevelEffectPopup : T2MenuUI
	{
        public Animator Animator; 
        public Text TotalDevelopmentLevelText;

        public List<EmbassyLevelEffect> EmbassyLevelEffectList;

        private EmbassyLevelEffectState State;

        private bool _initialized = false;

        public void Initialize()
        {
            SetAnimationtate(EmbassyLevelEffectState.Play);

            // 모든 대륙의 기여 레벨의 합
            int level = UpdateTotalDevelopmentLevelText();

            EmbassyLevelEffectList.ForEach(effect =>
            {
                effect.Initialize(level);
            });

            _initialized = true;
        }

        public void SetAnimationtate(EmbassyLevelEffectState state, bool bForce = false)
        {
            // A repeated request for the current state is ignored unless bForce is set, so a
            // running animation is not restarted.
            if (State == state && !bForce)
            {
                return;
            }

            State = state;

            foreach (var parameter in Animator.parameters)
            {
                Animator.ResetTrigger(parameter.name);
            }

            switch (State)
            {
                case EmbassyLevelEffectState.Idle:
                    Animator.SetTrigger("Idle");
                    break;
                case EmbassyLevelEffectState.Play:
                    Animator.SetTrigger("Play");
                    break;
            }
        }

        protected void OnEnable()
        {
            // Before Initialize has run, no animation has been requested yet, so nothing is
            // replayed.
            if(!_initialized)
            {
                return;
            }

            if (Animator != null)
            {
                // This call is forced because State already equals the stored value, and the check
                // in SetAnimationtate would otherwise skip the trigger.
                SetAnimationtate(State, bForce: true);
            }
        }

        /// <summary>
        ///  return : 모든 대륙의 기여 레벨의 합
        /// </summary>
        public int UpdateTotalDevelopmentLevelText()
        {
            int totalLevel = 0;
            foreach (var v in Enum.GetValues(typeof(GameEnums.Region)))
            {
                WorldEntity entity = Contexts.World.GetEmbassyRegionEntity((GameEnums.Region)v);

                // Regions with no embassy entity add nothing to the sum.
                if (entity != null)
                {
                    totalLevel += entity.worldEmbassyRegionGrowth.Level;
                }
            }

            TotalDevelopmentLevelText.text = $"{totalLevel}";

            return totalLevel;
        }

        public void OnFinish()
        {
            SetAnimationtate(EmbassyLevelEffectState.Idle);
        }

        public override void OnAndroidBackButton()
        {
            Close();
        }
    }

}
