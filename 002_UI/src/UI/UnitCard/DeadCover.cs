/*
 * Shows the "Panel" child while the assigned unit's deck HP is zero and hides it otherwise.
 * SetBattleName must be called before a unit is set, because every lookup goes through the battle
 * context of that name. OnSetUnitEntityEvent moves the HP listener to the new unit and applies the
 * current HP at once. After that, each HP change of any deck unit arrives here and is filtered by
 * world entity ID.
 */
using System;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.Serialization;

namespace UI.UnitCard
{
	public class DeadCover : MonoBehaviour, IBattleDeckAnyUnitHPListener
	{
		private WorldEntity _entity;

		private GameObject _panel;

		private string _battleName;
		
		public void SetBattleName(string battleName)
		{
			_battleName = battleName;
		}
		
		private void OnDestroy()
		{
			// There is nothing to unregister when no battle was named or the battle has no UI
			// listener entity.
			if (String.IsNullOrEmpty(_battleName) || !Contexts.Battle(_battleName).isBattleListenerUI)
				return;
			
			if (Contexts.Battle(_battleName).battleListenerUIEntity.hasBattleDeckAnyUnitHPListener)
				Contexts.Battle(_battleName).battleListenerUIEntity.RemoveBattleDeckAnyUnitHPListener(this);
		}
		
		
		public void OnSetUnitEntityEvent(WorldEntity worldEntity)
		{
			if (_entity != null && Contexts.Battle(_battleName).battleListenerUIEntity.hasBattleDeckAnyUnitHPListener)
			{
				Contexts.Battle(_battleName).battleListenerUIEntity.RemoveBattleDeckAnyUnitHPListener(this);
			}
			
			_entity = worldEntity;
			if (_entity != null)
			{
				Contexts.Battle(_battleName).battleListenerUIEntity.AddBattleDeckAnyUnitHPListener(this);

				var battleDeckUnitE = Contexts.Battle(_battleName).GetEntityWithBattleDeckUnit(_entity.id.Value);
				// _panel comes from Awake and may not exist, hence the null-conditional calls.
				_panel?.SetActive(battleDeckUnitE.battleDeckUnitHP.Value == 0);
			}
			else
			{
				// With no unit assigned, the cover is always hidden.
				_panel?.SetActive(false);	
			}
		}

		private void Awake()
		{
			_panel = gameObject.FindDeepChild("Panel");
		}

		public void OnBattleDeckAnyUnitHP(BattleEntity entity, ObscuredLong Value)
		{
			if (_entity == null || entity.battleDeckUnit.WorldEid != _entity.id.Value)
				return;
			
			_panel?.SetActive(Value == 0);
		}
	}
}
