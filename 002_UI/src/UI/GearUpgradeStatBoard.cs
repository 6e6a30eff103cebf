/*
 * Shows a gear's stats at its current upgrade step, together with a preview for a target step.
 * Initialize stores the gear entity ID and the service handles, so it must run before either
 * update method. Each passive effect ID in the gear's data fills the ability row at the same
 * index. GetPassiveEffectStatInfo builds each row's title, value format and value.
 */
using FF;
using System.Collections.Generic;
using UI.CollectBook;
using UnityEngine;

namespace UI
{
	public class GearUpgradeStatBoard : UnityEngine.MonoBehaviour
	{
		[SerializeField]
		GearReinforceLevelRow m_kLevelRow = null;
		[SerializeField]
		List<GearReinforceAbilityRow> m_listAbilityRow = null;

		int m_nGearEntityID = 0;
		WorldContext s_kWorldContext = null;
		Meta.GameDataService s_kGameDataService = null;

		public void Initialize(int nGearEntityID)
		{
			m_nGearEntityID = nGearEntityID;
			s_kWorldContext = Contexts.World;
			s_kGameDataService = Contexts.GameData;

			m_kLevelRow.Initialize();

			for (int i = 0; i < m_listAbilityRow.Count; i++)
			{
				m_listAbilityRow[i].Initialize();
			}
		}

		public void UpdateGearOriginStat()
		{
			var entity = ContextsExtensions.GetEntityWithId(s_kWorldContext, m_nGearEntityID);
			int nOwnUpgradeStep = entity.worldGearUpgrade.Value;
			var gearInfo = entity.worldGDGear.GDGear;
			var ownEffectList = gearInfo.effectIDs;

			UIStatInfo statInfo = null;
			for (int i = 0; i < ownEffectList.Count; i++)
			{
				statInfo = GetPassiveEffectStatInfo(gearInfo, ownEffectList[i], nOwnUpgradeStep);
				// Rows are matched to effects by index, so the row list needs at least as many
				// entries as the gear has effect IDs.
				m_listAbilityRow[i].UpdateOriginStatInfo(statInfo.StatTitleTextID, statInfo.StatValueFormat, statInfo.StatValue);
			}

			m_kLevelRow.SetOriginLevelInfo(nOwnUpgradeStep);
		}

		public void UpdatePreviewGearStat(int nUpgradeStep, int nTargetUpgradeStep, int nSelectedMatGearCount, ESelectedColdGearState eState = ESelectedColdGearState.NONE)
		{
			var gearInfo = ContextsExtensions.GetEntityWithId(s_kWorldContext, m_nGearEntityID).worldGDGear.GDGear;
			var ownEffectList = gearInfo.effectIDs;

			// The preview level and every preview stat are hidden instead of computed in two
			// cases: when no material gear is selected, and when going from step 0 to target 1.
			if (nSelectedMatGearCount == 0)
			{
				m_kLevelRow.SetInActivePreviewLevel();

				for (int i = 0; i < m_listAbilityRow.Count; i++)
				{
					m_listAbilityRow[i].DisalbePreviewStatInfo();
				}

				return;
			}

			if (nUpgradeStep == 0 && nTargetUpgradeStep == 1)
			{
				m_kLevelRow.SetInActivePreviewLevel();

				for (int i = 0; i < m_listAbilityRow.Count; i++)
				{
					m_listAbilityRow[i].DisalbePreviewStatInfo();
				}

				return;
			}

			UIStatInfo statInfo = null;
			for (int i = 0; i < ownEffectList.Count; i++)
			{
				// The preview is computed at the target step minus one. For example, a target of 3
				// shows stats at upgrade 2.
				statInfo = GetPassiveEffectStatInfo(gearInfo, ownEffectList[i], nTargetUpgradeStep - 1, eState);
				m_listAbilityRow[i].UpdatePreviewStatInfo(statInfo.StatValueFormat, statInfo.StatValue);
			}

			m_kLevelRow.SetPreviewLevelInfo(nTargetUpgradeStep - 1, eState);
		}

		UIStatInfo GetPassiveEffectStatInfo(GameData.JsonObject.Gear kGearInfo, string strEffectID, int nUpgrade, ESelectedColdGearState eState = ESelectedColdGearState.NONE)
		{
			GameData.JsonObject.PassiveEffect_STAT passiveEffect_Info = null;
			UIStatInfo statInfo = new UIStatInfo();

			if (eState == ESelectedColdGearState.PREVIEW_MAX_UPGRADE_STEP)
			{
				// In the max-step preview state the level is raised by one, which undoes the
				// caller's minus one. For example, a target of 3 becomes 2 and then 3 again.
				nUpgrade += 1;
			}

			passiveEffect_Info = s_kGameDataService.GameData.GetPE(strEffectID) as GameData.JsonObject.PassiveEffect_STAT;

			// The effect's stat and apply-type strings are parsed into enums by name to pick the
			// value format; a name missing from the enum makes Enum.Parse throw.
			statInfo.StatValueFormat = LocalizedText.GetGearStatValuFormatText((GameEnums.StatTypeEnum)System.Enum.Parse(typeof(GameEnums.StatTypeEnum), passiveEffect_Info.stat_s), (GameEnums.StatApplyTypeEnum)System.Enum.Parse(typeof(GameEnums.StatApplyTypeEnum), passiveEffect_Info.applyType_s));

			statInfo.StatValue = s_kGameDataService.GetGearPassiveEffectStatValue(kGearInfo, strEffectID, nUpgrade);
			statInfo.StatTitleTextID = passiveEffect_Info.GetEffectTextHead();
			return statInfo;
		}

		private void OnDestroy()
		{
		}
	}
}
