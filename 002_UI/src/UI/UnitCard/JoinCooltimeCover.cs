/*
 * Covers a deck unit card with a mask whose fill follows the battle's global join cooltime, and
 * plays a glow when that cooltime runs out. SetUnitEntity registers for global cooltime changes
 * and sets the starting fill. Each change then goes through UpdateUI, which acts only when the
 * battle value differs from the stored _joinCooltime. ForceSetMaxJoinCooltime arms a one-shot flag
 * that makes the next SetUnitEntity start from the full deck join cooltime instead of the current
 * timer.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

namespace UI.UnitCard
{
	public class JoinCooltimeCover : MonoBehaviour, IBattleDeckAnyUserTimerGlobalJoinCooltimeListener
	{
		public GameObject MaskPanel;

		public Image MaskImage;

		public GameObject GlowEffect;

		public Animator GlowAnimator;
		
		private WorldEntity _entity;

		private string _battleName;
		
		/// <summary>
		/// The last cooltime shown; it is compared with the battle value to detect changes and the
		/// crossing to zero.
		/// </summary>
		private float _joinCooltime = 0;

		private bool _forceSetMaxCooltime = false;

		/// <summary>
		/// The fill runs from this floor at full cooltime up to 1.0 when done: fill = (1 -
		/// remaining / max) * 0.6 + 0.4.
		/// </summary>
		private const float MIN_FILL_AMOUNT = 0.4f;
		
		public void SetBattleName(string battleName)
		{
			_battleName = battleName;
		}
		
		private void OnDestroy()
		{
			if (String.IsNullOrEmpty(_battleName) || !Contexts.Battle(_battleName).isBattleListenerUI)
				return;
			
			if (Contexts.Battle(_battleName).battleListenerUIEntity.hasBattleDeckAnyUserTimerGlobalJoinCooltimeListener)
				Contexts.Battle(_battleName).battleListenerUIEntity.RemoveBattleDeckAnyUserTimerGlobalJoinCooltimeListener(this);
		}
		
		
		public void SetUnitEntity(WorldEntity worldEntity)
		{
			if (_entity != null)
			{
				Contexts.Battle(_battleName).battleListenerUIEntity.RemoveBattleDeckAnyUserTimerGlobalJoinCooltimeListener(this);
			}
			
			_entity = worldEntity;
			if (_entity != null)
			{
				Contexts.Battle(_battleName).battleListenerUIEntity.AddBattleDeckAnyUserTimerGlobalJoinCooltimeListener(this);
				
				var battleDeckUnitE = Contexts.Battle(_battleName).GetEntityWithBattleDeckUnit(_entity.id.Value);
				if (battleDeckUnitE.battleDeckUnit.WorldEid == _entity.id.Value)
				{
					// In the forced case, the mask shows the floor fill as if the whole cooltime
					// remained.
					if (_forceSetMaxCooltime)
					{
						_joinCooltime = Contexts.Battle(_battleName).LogicService.GetDeckJoinCooltime();
						MaskImage.fillAmount = MIN_FILL_AMOUNT;
					}
					else
					{
						// By default there is no cooltime and the mask is full; only a unit
						// flagged isBattleDeckOutField takes the battle's timer.
						_joinCooltime = 0f;
						MaskImage.fillAmount = 1f;
						
						if (battleDeckUnitE.isBattleDeckOutField)
						{
							_joinCooltime = Contexts.Battle(_battleName).battleDeckUserTimerGlobalJoinCooltime.Value;
							// Example: 5 left of 10 gives (1 - 0.5) * 0.6 + 0.4 = 0.7, and a
							// negative timer counts as 0, which gives 1.0.
							MaskImage.fillAmount = (1f - Math.Max(_joinCooltime, 0f) / Contexts.Battle(_battleName).battleDeckUserMaxGlobalJoinCooltime.Value) * 0.6f + MIN_FILL_AMOUNT;	
						}
					}
				}

				// The flag is used up here. Skipping UpdateUI keeps the forced value from being
				// overwritten at once by the battle's current timer.
				if (_forceSetMaxCooltime)
				{
					_forceSetMaxCooltime = false;
				}
				else
				{
					UpdateUI();
				}
			}
			
			// The mask is shown whenever a unit is assigned and hidden for null.
			MaskPanel.SetActive(_entity != null);
		}
		/// <summary>
		/// The value argument is ignored because UpdateUI reads the battle timer again.
		/// </summary>
		public void OnBattleDeckAnyUserTimerGlobalJoinCooltime(BattleEntity entity, ObscuredFloat value)
		{
			UpdateUI();
		}

		public void OnBattleDeckAnyTimerJoinCooltime(BattleEntity deckUnitE, ObscuredFloat Value)
		{
		}

		public void UpdateUI()
		{
			ObscuredFloat cooltime = Contexts.Battle(_battleName).battleDeckUserTimerGlobalJoinCooltime.Value;
			if (_joinCooltime != (float)cooltime)
			{
				// The glow plays only on the change from a positive value to zero or below, not on
				// every later update at zero.
				if (_joinCooltime > 0f && (float)cooltime <= 0f)
				{
					SetAnimationState("glow");
				}
				_joinCooltime = cooltime;
				MaskImage.fillAmount = (1f - Math.Max(_joinCooltime, 0f) / Contexts.Battle(_battleName).battleDeckUserMaxGlobalJoinCooltime.Value) * 0.6f + MIN_FILL_AMOUNT;
			}
		}

		public void SetAnimationState(string aniName)
		{
			GlowEffect.SetActive(true);
			// Pending triggers are cleared so only aniName fires.
			foreach (var parameter in GlowAnimator.parameters)
			{
				GlowAnimator.ResetTrigger(parameter.name);	
			}
			GlowAnimator.SetTrigger(aniName);
		}

		public void OnGlowAnimationFinishedEvent() { GlowEffect.SetActive(false); }
		public void ForceSetMaxJoinCooltime() { _forceSetMaxCooltime = true; }
		/// <summary>
		/// True once the stored cooltime is zero or negative.
		/// </summary>
		public bool IsJoinAvail() { return _joinCooltime <= 0; }
	}
}
