/*
 * Drives one or two gauge bars from the assigned unit's deck HP and max HP in a named battle.
 * OnSetUnitEntityEvent registers for HP and max HP changes of any deck unit and draws the current
 * values. The callbacks then filter by the unit's world entity ID and redraw, pairing the changed
 * value with the entity's other stored value. SetBattleName has to come first because every lookup
 * goes through that battle's context.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Math = System.Math;
using Utilities;
using UnityEngine.Serialization;

namespace UI.UnitCard
{
	public class HPGauge : MonoBehaviour, IBattleDeckAnyUnitHPListener, IBattleDeckAnyUnitMaxHPListener
	{
		public GaugeBar gaugeBar;

		public AnimatingGaugeBar animatingGaugeBar;

		/// <summary>
		/// Rates at or below this value switch the gauge to lowHPColor when useLowColor is set.
		/// </summary>
		private const float LOW_HP_RATE = 0.3f;
		public bool useLowColor = false;
		public Color normalHPColor;
		public Color lowHPColor;
		
		private WorldEntity _entity;

		private string _battleName;
		
		public void SetBattleName(string battleName)
		{
			_battleName = battleName;
		}
		
		private void OnDestroy()
		{
			if (string.IsNullOrEmpty(_battleName) || !Contexts.Battle(_battleName).isBattleListenerUI)
				return;
			
			if (Contexts.Battle(_battleName).battleListenerUIEntity.hasBattleDeckAnyUnitHPListener)
			{
				Contexts.Battle(_battleName).battleListenerUIEntity.RemoveBattleDeckAnyUnitHPListener(this);
				Contexts.Battle(_battleName).battleListenerUIEntity.RemoveBattleDeckAnyUnitMaxHPListener(this);
			}
		}
		
		
		public void OnSetUnitEntityEvent(WorldEntity worldEntity)
		{
			// Leaves the previous unit's HP and max HP listeners before registering again for the
			// new unit.
			if (_entity != null && Contexts.Battle(_battleName).battleListenerUIEntity.hasBattleDeckAnyUnitHPListener)
			{
				Contexts.Battle(_battleName).battleListenerUIEntity.RemoveBattleDeckAnyUnitHPListener(this);
				Contexts.Battle(_battleName).battleListenerUIEntity.RemoveBattleDeckAnyUnitMaxHPListener(this);
			}
			
			_entity = worldEntity;
			if (_entity != null)
			{
				
				Contexts.Battle(_battleName).battleListenerUIEntity.AddBattleDeckAnyUnitHPListener(this);
				Contexts.Battle(_battleName).battleListenerUIEntity.AddBattleDeckAnyUnitMaxHPListener(this);

				var battleDeckUnitE = Contexts.Battle(_battleName).GetEntityWithBattleDeckUnit(_entity.id.Value);
				this.SetGaugeBar(battleDeckUnitE.battleDeckUnitHP.Value, battleDeckUnitE.battleDeckUnitMaxHP.Value);
			}
		}

		public void OnBattleDeckAnyUnitHP(BattleEntity entity, ObscuredLong Value)
		{
			if (_entity == null || entity.battleDeckUnit.WorldEid != _entity.id.Value)
				return;

			// On an HP change, the new value is paired with the entity's current max HP.
			SetGaugeBar(Value, entity.battleDeckUnitMaxHP.Value);
		}

		public void OnBattleDeckAnyUnitMaxHP(BattleEntity entity, ObscuredLong Value)
		{
			if (entity.battleDeckUnit.WorldEid != _entity.id.Value)
				return;

			SetGaugeBar(entity.battleDeckUnitHP.Value, Value);
		}
		
		private void SetGaugeBar(long curHP, long maxHP)
		{
			float rate = (float)FFInteger.Rate(curHP, maxHP);
			// Either bar may be unassigned, and both get the same rate.
			gaugeBar?.SetRate(rate);
			animatingGaugeBar?.SetRate(rate);
			
			// With useLowColor on, a rate of 0.3 or less picks lowHPColor: 0.25 turns low and 0.31
			// stays normal.
			if (useLowColor)
				gaugeBar.SetColor(rate <= LOW_HP_RATE ? lowHPColor : normalHPColor);
		}
	}
}
