/*
 * Fills the passive skill tooltip for one unit entity and one skill. Init must run first, because
 * every update reads the stored entity ID and skill ID. It fills the current level section, then
 * the next level section, then the lock panel. The owned level comes from comparing the unit's
 * follow level with each skill level's open level, and 0 means the skill is not owned. When the
 * skill is not owned, level 1 is shown in the inactive color as a preview and the next level is 2.
 */
using System;
using System.Linq;
using FF;
using Entitas;
using GameData.JsonObject;
using UnityEngine;
using UnityEngine.UI;
using System.Text;

namespace UI.Unit
{
	public class UnitDetailInfoPassiveSkillTooltip : PassiveSkillTooltip
	{
		private int _unitEid;
		protected string _passiveSkillID;

		public void Init(int unitEid, string passiveSkillID)
		{
			_unitEid = unitEid;
			_passiveSkillID = passiveSkillID;
			
			UpdateSkillIconPanel();
			UpdateSkillNameText();
			UpdateSkillLevelText();
			UpdateSkillLevelDescText();
			
			UpdateNextSkillLevelDescPanel();
			UpdateNextSkillLevelText();
			UpdateNextSkillLevelDescText();
			
			UpdateLockedPanel();
		}

		private void UpdateLockedPanel()
		{
			// The tooltip is locked whenever GetSkillLevel finds no reached open level and returns
			// 0.
			LockedPanel.SetActive(GetSkillLevel() <= 0);
		}

		public void UpdateSkillIconPanel()
		{
			// Destroys the previous icon so that repeated calls do not stack icons under
			// IconPanel.
			if(_icon != null)
				Destroy(_icon);
				
			var skill = Contexts.GameData.Get<PassiveSkill_V3>(_passiveSkillID);
			var concept = Contexts.GameData.Get<GameData.JsonObject.UnitPassiveSkillConcept>(skill.conceptID);
			
			var asset = Contexts.Meta.AssetService.LoadAssetPrefab("ui", $"UIImage/UnitPsvSkillIcon/{concept.iconPath}");
			if (asset != null)
			{
				_icon = asset.CreateInst(IconPanel.transform);
			}
		}
		
		public virtual void UpdateSkillNameText()
		{
			PassiveSkill_V3 skill = Contexts.GameData.Get<PassiveSkill_V3>(_passiveSkillID);
			UnitPassiveSkillConcept psvSkillConcept = Contexts.GameData.Get<UnitPassiveSkillConcept>(skill.conceptID);
			NameText.text = Contexts.Meta.TextService.Get(psvSkillConcept.NameTextID);
		}

		private void UpdateSkillLevelText()
		{
			var level = GetSkillLevel();
			if (level > 0)
			{
				// When the skill is owned, the level label uses ActiveColor, and a max-level line
				// is added once the level reaches the skill number's max level.
				string text = $"<color=#{ColorUtility.ToHtmlStringRGBA(ActiveColor)}>{Contexts.Meta.TextService.Get("UNIT_DETAIL_INFO_PASSIVE_SKILL_LEVEL_FORMAT", level)}</color>";
					
				if (IsSkillLevelMax(level))
				{
					text += "\n" + Contexts.Meta.TextService.Get("PASSIVE_SKILL_MAX_LEVEL_FORMAT");
				}
				
				LevelText.text = text;
			}
			else
			{
				// When the skill is not owned, level 1 is shown in InactiveColor as a preview.
				LevelText.text = $"<color=#{ColorUtility.ToHtmlStringRGBA(InactiveColor)}>{Contexts.Meta.TextService.Get("UNIT_DETAIL_INFO_PASSIVE_SKILL_LEVEL_FORMAT", 1)}</color>";
			}
		}

		/// <summary>
		/// Finds the unit's V3 entry that has the same skill number as _passiveSkillID at the
		/// requested level. It returns null when the unit has no such entry, which
		/// IsValidSkillLevel relies on.
		/// </summary>
		private PassiveSkill_V3 GetSkill(int level)
		{
			WorldEntity worldEntity = Contexts.World.GetEntityWithId(_unitEid);
			var gdUnitID = worldEntity.worldGDUnit.GDUnit.id_s;
			var gdPassiveSkill = Contexts.GameData.Get<PassiveSkill_V3>(_passiveSkillID);
			var gdUnitPassiveSkillList = Contexts.GameData.GetV3PassiveSkillsByUnit(gdUnitID);
			return gdUnitPassiveSkillList.FirstOrDefault(gdPsvSkill => gdPsvSkill.skillNo_s == gdPassiveSkill.skillNo_s && gdPsvSkill.skillLv_s == level);
		}

		/// <summary>
		/// Walks the unit's entries for this skill number in list order and stops at the first
		/// entry whose open level is reached and whose next entry is not yet reached, or which is
		/// the last one. The value returned is the skill level of the matched entry.
		/// </summary>
		private int GetSkillLevel()
		{
			WorldEntity worldEntity = Contexts.World.GetEntityWithId(_unitEid);
			var gdUnitID = worldEntity.worldGDUnit.GDUnit.id_s;
			var gdPassiveSkill = Contexts.GameData.Get<PassiveSkill_V3>(_passiveSkillID);
			var gdUnitPassiveSkillList = Contexts.GameData.GetV3PassiveSkillsByUnit(gdUnitID).Where(gdPsvSkill => gdPsvSkill.skillNo_s == gdPassiveSkill.skillNo_s).ToList();

			// Example: with open levels 1, 10 and 20 and a follow level of 12, entry 0 is skipped
			// because entry 1 is also reached. Entry 1 is returned because entry 2 is not reached.
			// With a follow level of 25, the last entry is returned.
			for (int i = 0; i < gdUnitPassiveSkillList.Count; ++i)
			{
				PassiveSkill_V3 gdPsvSkill = gdUnitPassiveSkillList[i];
				int gdPsvSkillOpenLv = Contexts.GameData.GetPassiveSkillV3OpenLv(gdPsvSkill.skillNo_s, gdPsvSkill.skillLv_s);
				if (worldEntity.worldUnitFollowLevel.Value >= gdPsvSkillOpenLv)
				{
					if (gdUnitPassiveSkillList.Count <= i + 1)
					{
						return gdPsvSkill.skillLv_s;
					}
					PassiveSkill_V3 gdPsvSkill2 = gdUnitPassiveSkillList[i + 1];
					int gdPsvSkillOpenLv2 = Contexts.GameData.GetPassiveSkillV3OpenLv(gdPsvSkill2.skillNo_s, gdPsvSkill2.skillLv_s);
					if (worldEntity.worldUnitFollowLevel.Value < gdPsvSkillOpenLv2)
					{
						return gdPsvSkill.skillLv_s;
					}
				}
			}
			
			return 0; // no active skill
		}

		private int GetNextSkillLevel()
		{
			int level = GetSkillLevel();
			// A level of 0 maps to 2, because level 1 is already the preview; otherwise the next
			// level is one above, so 3 gives 4.
			return level <= 0 ? 2 : level + 1;
		}

		private bool IsValidSkillLevel(int level)
		{
			return GetSkill(level) != null;
		}

		private bool IsSkillLevelMax(int level)
		{
			PassiveSkill_V3 gdPassiveSkill = Contexts.GameData.Get<PassiveSkill_V3>(_passiveSkillID);
			// Any level at or above the skill number's max level counts as max.
			return Contexts.GameData.GetPassiveSkillMaxLv(gdPassiveSkill.skillNo_s) <= level;
		}

		private void UpdateSkillLevelDescText()
		{
			int level = GetSkillLevel();
			bool bOwn = level > 0;
			
			string color = level > 0 ? ColorUtility.ToHtmlStringRGBA(ActiveColor) : ColorUtility.ToHtmlStringRGBA(InactiveColor);
			
			level = bOwn ? level : 1; // if don't own use lv1 as preview
			var skill = GetSkill(level); 
			
			StringBuilder sb = new StringBuilder();
			foreach (var effect in skill.Effects)
			{
				sb.AppendLine(effect.GetEffectTextFull(null));
			}

			// When the skill is not owned, the open level needed for the previewed level 1 is
			// appended.
			if (!bOwn)
			{
				WorldEntity worldEntity = Contexts.World.GetEntityWithId(_unitEid);
				var gdUnitID = worldEntity.worldGDUnit.GDUnit.id_s;
				var openLevel = Contexts.GameData.GetPassiveSkillV3OpenLv(skill.skillNo_s, skill.skillLv_s);
				sb.AppendLine(Contexts.Meta.TextService.Get("PASSIVE_SKILL_ROW_UNLOCK_LEVEL_FORMAT", openLevel) ?? "");
			}
			
			DescText.text = $"<color=#{color}>{sb}</color>";
		}

		private void UpdateNextSkillLevelDescPanel()
		{
			int level = GetSkillLevel();
			int nextlevel = level > 0 ? level + 1 : 2;
			
			// Shown only when the current level is below max and the unit has an entry for the
			// next level. The same two checks gate both next-level text updates, which otherwise
			// keep their earlier text.
			NextSkillLevelDescPanel.SetActive(!IsSkillLevelMax(level) && IsValidSkillLevel(nextlevel)) ;
		}

		private void UpdateNextSkillLevelText()
		{
			if (IsSkillLevelMax(GetSkillLevel())) return;
			var level = GetNextSkillLevel();
			if (!IsValidSkillLevel(level)) return;
			NextLevelText.text = Contexts.Meta.TextService.Get("UNIT_DETAIL_INFO_PASSIVE_SKILL_LEVEL_FORMAT", level) ?? "";
		}

		private void UpdateNextSkillLevelDescText()
		{
			if (IsSkillLevelMax(GetSkillLevel())) return;
			var level = GetNextSkillLevel();
			if (!IsValidSkillLevel(level)) return;
			var skill = GetSkill(level); 
			
			WorldEntity worldEntity = Contexts.World.GetEntityWithId(_unitEid);
			var gdUnitID = worldEntity.worldGDUnit.GDUnit.id_s;
			var openLevel = Contexts.GameData.GetPassiveSkillV3OpenLv(skill.skillNo_s, skill.skillLv_s);
			
			StringBuilder sb = new StringBuilder();
			foreach (var effect in skill.Effects)
			{
				sb.AppendLine(effect.GetEffectTextFull(null));
			}
			
			// Lists the next level's effect lines, then the open level needed to reach it, without
			// the color tag used for the current level.
			NextLevelDescText.text = $"{sb}{Contexts.Meta.TextService.Get("PASSIVE_SKILL_ROW_UNLOCK_LEVEL_FORMAT", openLevel) ?? ""}";
		}
	}
}
