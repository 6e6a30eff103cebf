/*
 * Lists the combined passive effects an embassy region gets from its skills. For every skill, the
 * effect rows and bonus-effect rows up to the current skill level are grouped by index, and the
 * last row of each group is kept. The gathered effects are merged by PassiveEffect.MergeEffects,
 * and one row prefab is added per merged entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Text = UnityEngine.UI.Text;
using GameData.JsonObject;
using UI.EmbassyInfoPopupComponent;

namespace UI
{
	public class EmbassyInfoPopup : T2MenuUI
	{
		public Text TitleText;

        GameEnums.Region _region = GameEnums.Region.Starlight;

		public GameObject EffectListPanel;
		public GameObject pfEffectRow;
		public GameObject NoEffectTextPanel;

		public void Init(GameEnums.Region region)
		{
			this._region = region;

			TitleText.text = Contexts.Meta.TextService.Get("EMBASSY_EFFECT", Contexts.Meta.TextService.Get($"UNIT_REGION_{_region}"));

			WorldEntity worldRegionEntity = Contexts.World.GetEmbassyRegionEntity(this._region);
			int regionLevel = worldRegionEntity.worldEmbassyRegionGrowth.Level;

			List<PassiveEffect> passiveEffects = new List<PassiveEffect>();
			foreach (var val in Enum.GetValues(typeof(GameEnums.EmbassySkill)))
			{
				GameEnums.EmbassySkill skill = (GameEnums.EmbassySkill)val;

				WorldEntity worldSkillEntity = Contexts.World.GetEmbassySkillEntity(_region, skill);
				int skillLevel = worldSkillEntity.worldEmbassySkillLevel.Value;

				List<EmbassyRegionSkillEffect> embassyRegionSkillEffectList = Contexts.Meta.GD.GetList<EmbassyRegionSkillEffect>().Where(item => item.region.Equals(_region.ToString()) && item.skill.Equals(skill.ToString()) && item.level <= skillLevel).ToList();

				// For each index this keeps the last matching row in data order. Rows above the
				// skill level were already filtered out by the Where clause.
				foreach (var item in embassyRegionSkillEffectList.GroupBy(item => item.index))
				{
					passiveEffects.Add(item.LastOrDefault().Effect);
				}

				List<EmbassyRegionSkillBonusEffect> embassyRegionSkillBonusEffectList = Contexts.GameData.GetList<EmbassyRegionSkillBonusEffect>().Where(item => item.region.Equals(_region.ToString()) && item.skill.Equals(skill.ToString()) && item.level <= skillLevel).ToList();

				foreach (var item in embassyRegionSkillBonusEffectList.GroupBy(item => item.index))
				{
					passiveEffects.Add(item.LastOrDefault().Effect);
				}
			}

			var list = PassiveEffect.MergeEffects(passiveEffects);

			foreach (var pair in list)
			{
				// Passing false for worldPositionStays keeps the prefab's local layout under the
				// panel.
				EffectRow effectRow = UnityEngine.Object.Instantiate(pfEffectRow, EffectListPanel.transform, false).GetComponent<EffectRow>();
				effectRow.NameText.text = pair.Item1.GetEffectTextHead();
				effectRow.ValueText.text = GameData.JsonObject.PassiveEffect.GetValueSignFormatted(pair.Item1.GetFormatTextForMajorKey(), pair.Item2);
			}

			// The empty-state panel shows only when merging produced no entries.
			NoEffectTextPanel.SetActive(list.Count <= 0);
		}

		public override void OnAndroidBackButton()
		{
		    Close();
		}
	}

}
