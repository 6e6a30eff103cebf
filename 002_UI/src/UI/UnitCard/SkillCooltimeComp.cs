/*
 * Feeds a skill cooltime display, the ISkillCooltimeUI given in Setup, with the remaining and
 * total cooltime of one unit. While the unit has a battle unit entity in combat, Update polls that
 * entity's active skill cooltime and final cooldown stat every frame. While it is a deck unit,
 * deck timer events supply the remaining time. The total comes from the UI stat entity or the
 * battle unit's final stat, and is reloaded when the battle manager reports ready. Setup must run
 * before a unit is set, and OnSetUIStatEntityEvent reads _entity, so OnSetUnitEntityEvent has to
 * run before it.
 */
using UnityEngine;
using System;
using CodeStage.AntiCheat.ObscuredTypes;

namespace UI.UnitCard
{
	public class SkillCooltimeComp : MonoBehaviour, IBattleDeckAnyTimerSkillCooltimeListener, IBtlMgrAnyStateReadyListener
	{
		private WorldEntity _entity;

		private WorldEntity _uiStatEntity;
		
		private string _battleName;

		/// <summary>
		/// The total sent to the display as the second value; it is reloaded from stats each time
		/// the remaining time reaches zero.
		/// </summary>
		private float _skillCooltime = 0;

		/// <summary>
		/// The remaining time, clamped to zero or more and reset whenever either entity changes.
		/// </summary>
		private float _remainSkillCooltime = 0;

		private ISkillCooltimeUI _iSkillCooltimeUI;

		public void Setup(string battleName, ISkillCooltimeUI iSkillCooltimeUI)
		{
			_battleName = battleName;
			_iSkillCooltimeUI = iSkillCooltimeUI;
		}
		
		private void OnDestroy()
		{
			if (String.IsNullOrEmpty(_battleName) || !Contexts.Battle(_battleName).isBattleListenerUI)
				return;
			
			RemoveListeners();
		}

		private void RemoveListeners()
		{
			if (Contexts.Battle(_battleName).battleListenerUIEntity.hasBattleDeckAnyTimerSkillCooltimeListener)
				Contexts.Battle(_battleName).battleListenerUIEntity.RemoveBattleDeckAnyTimerSkillCooltimeListener(this);
			if (Contexts.BattleManager(_battleName).btlMgrListenerUIEntity.hasBtlMgrAnyStateReadyListener)
				Contexts.BattleManager(_battleName).btlMgrListenerUIEntity.RemoveBtlMgrAnyStateReadyListener(this);
		}
		

		public void OnSetUnitEntityEvent(WorldEntity worldEntity)
		{
			_remainSkillCooltime = 0f;

			if (_entity != null)
			{
				RemoveListeners();
			}
			
			_entity = worldEntity;
			if(_entity != null)
			{
				Contexts.Battle(_battleName).battleListenerUIEntity.AddBattleDeckAnyTimerSkillCooltimeListener(this);
				Contexts.BattleManager(_battleName).btlMgrListenerUIEntity.AddBtlMgrAnyStateReadyListener(this);

				InitializeUI();
			}
		}


		public void OnSetUIStatEntityEvent(WorldEntity uiStatEntity)
		{
			_remainSkillCooltime = 0f;
			_uiStatEntity = uiStatEntity;
			
			if (_uiStatEntity != null)
			{
				_skillCooltime = _uiStatEntity.worldUIStatCooltime.Value;

				// A unit with a battle unit entity uses its active skill cooltime. Otherwise a
				// living deck unit shows its deck timer if it has one, and a deck unit at 0 HP
				// leaves the display as it is.
				var battleUnitE = Contexts.Battle(_battleName).GetEntityWithBattleUnitWorldEid(_entity.id.Value);
				if (battleUnitE == null)
				{
					var battleDeckUnitE = Contexts.Battle(_battleName).GetEntityWithBattleDeckUnit(_entity.id.Value);
					if (battleDeckUnitE.battleDeckUnitHP.Value > 0)
					{
						if (battleDeckUnitE.hasBattleDeckTimerSkillCooltime)
						{
							UpdateUI(battleDeckUnitE.battleDeckTimerSkillCooltime.Value);
						}
					}	
				}
				else
				{
					UpdateUI(battleUnitE.battleActiveSkillCooltime.Value);
				}
			}
		}

		private void InitializeUI()
		{
			if (_entity == null)
				return;
			
			var battleDeckUnitE = Contexts.Battle(_battleName).GetEntityWithBattleDeckUnit(_entity.id.Value);
			if (battleDeckUnitE == null)
				return;
			
			
			// Resets the display to 1 of 1 before any deck timer is applied.
			_iSkillCooltimeUI.UpdateUI(1, 1);
			
			if (battleDeckUnitE.isBattleDeckOutField)
			{
				if (_uiStatEntity != null)
				{
					// A deck unit without a timer is treated as having 0 remaining.
					UpdateUI(battleDeckUnitE.hasBattleDeckTimerSkillCooltime ? (float)battleDeckUnitE.battleDeckTimerSkillCooltime.Value : 0f);
				}
			}
		}

		private void UpdateUI(float cooltime)
		{
			float _cooltime = Math.Max(0f, cooltime);
			
			_remainSkillCooltime = _cooltime;
			_iSkillCooltimeUI.UpdateUI(_remainSkillCooltime, _skillCooltime);
			
			
			// When the cooltime is done, reloads the total from the battle unit's final stat if a
			// battle unit entity exists, and from the UI stat otherwise, so the next cycle shows
			// the current value.
			if (_remainSkillCooltime <= 0f)
			{
				var battleUnitE = Contexts.Battle(_battleName).GetEntityWithBattleUnitWorldEid(_entity.id.Value);
				if (battleUnitE != null)
				{
					_skillCooltime = battleUnitE.battleFinalStatCooltime.Value;
				}
				else
				{
					_skillCooltime = _uiStatEntity.worldUIStatCooltime.Value;	
				}
			}
		}

		private void Update()
		{
			if (_entity == null)
				return;
			
			// Only battle units in combat are polled here; deck units are updated by the timer
			// event instead.
			var cur_entity = Contexts.Battle(_battleName).GetEntityWithBattleUnitWorldEid(_entity.id.Value);
			if (cur_entity != null)
			{
				if (Contexts.Battle(_battleName).LogicService.IsBtlUnitInCombat(cur_entity))
				{
					if (_skillCooltime != (float)cur_entity.battleFinalStatCooltime.Value)
					{
						_skillCooltime = cur_entity.battleFinalStatCooltime.Value;
					}
					
					UpdateUI(cur_entity.battleActiveSkillCooltime.Value);
				}
			}
		}

		public void OnBattleDeckAnyTimerSkillCooltime(BattleEntity entity, ObscuredFloat value)
		{
			if (_entity == null)
				return;
			
			if (entity.battleDeckUnit.WorldEid != _entity.id.Value)
				return;
			
			// A deck unit at 0 HP shows remaining equal to the total, for example 8 of 8, instead
			// of the timer value.
			UpdateUI(entity.battleDeckUnitHP.Value == 0 ? _skillCooltime : (float)value);
		}

		public void OnBtlMgrAnyStateReady(BattleManagerEntity entity)
		{
			// Only the total is reloaded here, and the remaining time stays as it was.
			if (_uiStatEntity != null)
			{
				_skillCooltime = _uiStatEntity.worldUIStatCooltime.Value;	
			}
		}
	}
}
