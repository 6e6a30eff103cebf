/*
 * Shows one owned unit in the test team list and offers two server cheats for it. One sets the
 * level to the number typed in a shared input text; the other fully grows the unit with a level-up
 * and added gear. SetupUnit must run first to give the unit guid and the input text. Each
 * request's callback rereads the unit's name and level from the world.
 */
using UnityEngine;
using UnityEngine.UI;
using Text = UnityEngine.UI.Text;

namespace UI.ContTest
{
	/// <summary>
	/// Test row of one owned unit: its name and level, a button that sets the level typed in the
	/// team window's input ("unit/cheat_setLevel") and one that grows it fully
	/// ("unit/cheat_fullGrowth").
	/// </summary>
	public class ContTestInvenTeamUnit : MonoBehaviour
	{
		string _unitGuid;
		/// <summary>
		/// Shared input field text of the team window, read each time the set-level button is
		/// pressed.
		/// </summary>
		Text _inputValueText;

		public string UnitGuid { get => _unitGuid; }
		public Text UnitName;
		public Text UnitLevel;
		public AnimationButton SetLevelButton;
		public AnimationButton CheatFullButton;

		public void SetupUnit(string unitGuid, Text inputValueText)
		{
			_unitGuid = unitGuid;
			_inputValueText = inputValueText;
			UpdateTexts();
		}

		void OnEnable()
		{
			// Listeners are added on enable and removed on disable, so reenabling the row never
			// registers a button twice.
			SetLevelButton.OnClick.AddListener(OnSetLevelButtonPressed);
			CheatFullButton.OnClick.AddListener(OnCheatFullButtonPressed);
		}

		void OnDisable()
		{
			SetLevelButton.OnClick.RemoveListener(OnSetLevelButtonPressed);
			CheatFullButton.OnClick.RemoveListener(OnCheatFullButtonPressed);
		}

		void UpdateTexts()
		{
			var unitE = Contexts.World.GetEntityWithWorldUnitGuid(_unitGuid);
			// A unit missing from the world leaves the previous texts as they were.
			if (unitE == null)
				return;
			UnitName.text = $"{unitE.worldGDUnit.GDUnit.id_s} ({_unitGuid})";
			UnitLevel.text = $"Lv {unitE.worldUnitFollowLevel.Value}";
		}

		void OnSetLevelButtonPressed()
		{
			int newLv;
			// Text that is not an integer shows a toast and sends nothing; any integer, including
			// 0 or a negative one, is sent as it is.
			if (!int.TryParse(_inputValueText.text, out newLv))
			{
				FF.UIOpener.OpenToastMessage($"Not a level: {_inputValueText.text}");
				return;
			}

			// The callback ignores the result and just rereads the unit, so the shown level
			// follows the world.
			ContTestRequest.Send("unit/cheat_setLevel", new FF.Param.UnitCheatSetLevel() { unitGuid = _unitGuid, newLv = newLv }, res => UpdateTexts());
		}

		void OnCheatFullButtonPressed()
		{
			// Full growth is always requested with both the level-up and added gear.
			var param = new FF.Param.UnitCheatFullGrowth() { unitGuid = _unitGuid, levelUp = true, addGear = true };
			ContTestRequest.Send("unit/cheat_fullGrowth", param, res => UpdateTexts());
		}
	}
}
