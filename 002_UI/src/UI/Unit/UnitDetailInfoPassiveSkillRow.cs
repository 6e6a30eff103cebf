/*
 * Displays one passive skill entry with its icon, a level label and a lock state. Init loads the
 * PassiveSkill_V3 record and its concept to choose the icon under UIImage/UnitPsvSkillIcon. The
 * level is written either from the record's own skillLv_s or from a level the caller passes in.
 * SetLocked and SetUnlocked switch the lock panel and the level panel as a pair, and CleanUp
 * clears the icon, the text and the click subscribers.
 */
using FF;
using GameData;
using GameData.JsonObject;
using Meta;
using UnityEngine;
using System;

namespace UI.Unit
{
	public class UnitDetailInfoPassiveSkillRow : MonoBehaviour
	{
		public string PassiveSkillID { get; private set; }

		public GameObject SkillIconPanel;
		private GameObject _skillIcon;

		public GameObject SkillLevelPanel;
		public LocalizedText SkillLevelText;

		public GameObject LockPanel;
		
		public event EventHandler ClickEvent;

		public void OnClickEvent()
		{
			ClickEvent(this, EventArgs.Empty);
		}

		public void CleanUp()
		{
			UnsetSkillIcon();
			SkillLevelText.SetText(string.Empty);
			ClickEvent = null;
			// An empty handler stays subscribed so that OnClickEvent, which invokes the event
			// without a null check, has a target after cleanup.
			ClickEvent += delegate (object sender, EventArgs args) { };
		}
		
		public void SetLocked()
		{
			LockPanel.SetActive(true);
			SkillLevelPanel.SetActive(false);
		}

		public void SetUnlocked()
		{
			LockPanel.SetActive(false);
			SkillLevelPanel.SetActive(true);
		}

		public void Init(string passiveSkillID)
		{
			PassiveSkillID = passiveSkillID;
			UpdateSkillIcon();
			UpdateSkillLevelText();
		}

		/// <summary>
		/// This overload shows the given level instead of the record's skillLv_s (for example, 5
		/// shows level 5), but the icon still comes from passiveSkillID.
		/// </summary>
		public void Init(string passiveSkillID, int nMaxLevel)
		{
			PassiveSkillID = passiveSkillID;
			UpdateSkillIcon();
			UpdateSkillLevelText(nMaxLevel);
		}

		private void UpdateSkillLevelText()
		{
			var skill = Contexts.GameData.Get<PassiveSkill_V3>(PassiveSkillID);
			SkillLevelText.SetText("UNIT_DETAIL_INFO_PASSIVE_SKILL_LEVEL_FORMAT", skill.skillLv_s);
		}
		
		private void UpdateSkillIcon()
		{
			UnsetSkillIcon();
			var skill = Contexts.GameData.Get<PassiveSkill_V3>(PassiveSkillID);
			var concept = Contexts.GameData.Get<UnitPassiveSkillConcept>(skill.conceptID);
			
			var asset = Contexts.Meta.AssetService.LoadAssetPrefab("ui", $"UIImage/UnitPsvSkillIcon/{concept.iconPath}");
			if (asset != null)
			{
				_skillIcon = asset.CreateInst(SkillIconPanel.transform);
			}
		}
		
		private void UnsetSkillIcon()
		{
			if (_skillIcon == null) return;
			Destroy(_skillIcon);
			_skillIcon = null;
		}

		private void UpdateSkillLevelText(int nMaxLevel)
		{
			SkillLevelText.SetText("UNIT_DETAIL_INFO_PASSIVE_SKILL_LEVEL_FORMAT", nMaxLevel);
		}
	}
}
