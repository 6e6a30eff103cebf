/*
 * Shows the icon, the level and the lock state of a unit's upper passive skill. Init stores the
 * unit ID and level, looks up the unit's upper passive skill at that level to load its concept
 * icon, and sets the level label. SetLocked, SetUnlocked and SetUnlockable each turn on exactly
 * one of the lock, unlockable and level panels and turn off the other two.
 */
using FF;
using GameData;
using GameData.JsonObject;
using Meta;
using UnityEngine;

namespace UI.Unit
{
	public class UnitDetailInfoUpperPassiveSkillIconPanel : MonoBehaviour
	{
		public GameObject SkillIconPanel;
		private GameObject _skillIcon;

		public GameObject SkillLevelPanel;
		public LocalizedText SkillLevelText;

		public GameObject LockPanel;
		public GameObject UnlockablePanel;

		public GameObject BadgeDot;

		private string _unitID;
		private int _level;
		
		public void Init(string unitID, int level)
		{
			_unitID = unitID;
			_level = level;
			
			UpdateSkillIcon();
			UpdateSkillLevelText();
		}

		private void UpdateSkillLevelText()
		{
			if (_level > 0)
			{
				SkillLevelText.SetText("UNIT_DETAIL_INFO_PASSIVE_SKILL_LEVEL_FORMAT", _level);
			}
			else
			{
				SkillLevelText.SetText(string.Empty);
			}
		}

		private void UpdateSkillIcon()
		{
			UnsetSkillIcon();
			GameData.JsonObject.Unit unit = Contexts.GameData.GetUnit(_unitID);
			// A level of 0 or below still loads the level 1 skill's icon, while the level label is
			// left empty.
			var upperSkill = Contexts.GameData.GetUpperPassiveSkillV3((string)unit.upperPassiveSkillID_s, _level > 0 ? _level : 1);
			var concept = Contexts.GameData.Get<UnitPassiveSkillConcept>(upperSkill.conceptID);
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

		public void CleanUp()
		{
			UnsetSkillIcon();
			// CleanUp leaves the lock, unlockable and level panels in whatever state they were in.
			SkillLevelText.SetText(string.Empty);
		}
		
		public void SetLocked()
		{
			LockPanel.SetActive(true);
			UnlockablePanel.SetActive(false);
			SkillLevelPanel.SetActive(false);
		}

		public void SetUnlocked()
		{
			LockPanel.SetActive(false);
			UnlockablePanel.SetActive(false);
			SkillLevelPanel.SetActive(true);
		}

		public void SetUnlockable()
		{
			LockPanel.SetActive(false);
			UnlockablePanel.SetActive(true);
			SkillLevelPanel.SetActive(false);
		}
	} // class UnitDetailInfoUpperPassiveSkillIconPanel
}
