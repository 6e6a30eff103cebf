using UnityEngine;
using UnityEngine.UI;
using Text = UnityEngine.UI.Text;

namespace UI.ContTest
{
	/// <summary>
	/// Test row of one abyss level: its level, room, power and limit power, and a button that
	/// makes this the last cleared level ("infidgn/cheat_setLastLevel").
	/// </summary>
	public class ContTestBattleAbyssLevel : MonoBehaviour
	{
		int _abyssNo;
		GameData.JsonObject.RoomLevel _roomLevel;

		public Text LevelText;
		public AnimationButton SetLastLevelButton;

		public void InitAbyssLevel(int abyssNo, GameData.JsonObject.RoomLevel roomLevel)
		{
			_abyssNo = abyssNo;
			_roomLevel = roomLevel;
			LevelText.text = $"[{abyssNo}] Lv {roomLevel.level} - {roomLevel.roomID} (power {roomLevel.power}" +
			                 (roomLevel.IsLimitPower ? $", limit {roomLevel.limitPower})" : ")");
		}

		void OnEnable()
		{
			SetLastLevelButton.OnClick.AddListener(OnSetLastLevelButtonPressed);
		}

		void OnDisable()
		{
			SetLastLevelButton.OnClick.RemoveListener(OnSetLastLevelButtonPressed);
		}

		void OnSetLastLevelButtonPressed()
		{
			var param = new FF.Param.InfiDgnCheatSetLastLevel() { abyssNo = _abyssNo, lastLevel = _roomLevel.level };
			ContTestRequest.Send("infidgn/cheat_setLastLevel", param,
				res => FF.UIOpener.OpenToastMessage($"[TEST] abyss {_abyssNo} last level = {_roomLevel.level}"));
		}
	}
}
