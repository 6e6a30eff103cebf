/*
 * Drives the battle result banner through an Animator: the play methods set the victory or defeat
 * triggers and raise IsPlayingAnimation. The public hooks OnAnimationFinishedEvent and
 * OnBattleRewardOrbCreationEvent clear that flag and raise CreateRewardOrbEvent. The caller sets
 * the gold and crystal panels and their texts directly.
 */
using System;
using Controllers;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Party
{
	public class BattleResultAnimator : MonoBehaviour
	{
		public event EventHandler CreateRewardOrbEvent;

		public void Awake()
		{
			// The event is reset and given an empty handler, which cannot be removed from outside.
			// This means CreateRewardOrbEvent is never null when OnBattleRewardOrbCreationEvent
			// invokes it.
			this.CreateRewardOrbEvent = null;
			this.CreateRewardOrbEvent += delegate(object sender, EventArgs args)
			{
			};
			bool tordenix = Contexts.Meta.LocalConfigService.LocalConfig.feature.publish.tordenix;
			tordenix = true;
			// The titles are switched only when all four objects are assigned, and each Org title
			// gets the opposite state of its China counterpart.
			if (this.VictoryTitleOrg && this.VictoryTitleChina && this.DefeatTitleOrg && this.DefeatTitleChina)
			{
				this.VictoryTitleOrg.SetActive(!tordenix);
				this.VictoryTitleChina.SetActive(tordenix);
				this.DefeatTitleOrg.SetActive(!tordenix);
				this.DefeatTitleChina.SetActive(tordenix);
			}
		}

		public void SetActiveGoldTextPanel(bool value)
		{
			this.GoldTextPanel.SetActive(value);
		}

		public void SetActiveCrystalTextPanel(bool value)
		{
			this.CrystalTextPanel.SetActive(value);
		}

		public void SetGoldText(long value)
		{
			this.GoldText.text = string.Format("{0}", value);
		}

		public void SetCrystalText(long value)
		{
			this.CrystalText.text = string.Format("{0}", value);
		}

		public void PlayVictoryAnimation(bool isRewardExist)
		{
			this.Animator.SetTrigger("victory");
			this.Animator.SetBool("reward", isRewardExist);
			// This stays true until OnAnimationFinishedEvent is called, so callers can poll it to
			// wait for the banner to finish.
			this.IsPlayingAnimation = true;
		}

		public void PlayDefeatAnimation()
		{
			this.Animator.SetTrigger("defeat");
			this.IsPlayingAnimation = true;
		}

		public void OnAnimationFinishedEvent()
		{
			this.IsPlayingAnimation = false;
		}

		/// <summary>
		/// Subscribers are notified first, then the pickup sound plays.
		/// </summary>
		public void OnBattleRewardOrbCreationEvent()
		{
			this.CreateRewardOrbEvent(this, EventArgs.Empty);
			this.PlayRewardOrbEventSfx();
		}

		private void PlayRewardOrbEventSfx()
		{
			AudioController.PlaySFX("CMN_AETHER_GET", false);
		}

		public bool IsPlayingAnimation;

		public GameObject GoldTextPanel;

		public Text GoldText;

		public GameObject CrystalTextPanel;

		public Text CrystalText;

		public Animator Animator;

		public GameObject VictoryTitleOrg;

		public GameObject VictoryTitleChina;

		public GameObject DefeatTitleOrg;

		public GameObject DefeatTitleChina;

		public Transform RewardOrbCreationPosition;
	}
}
