/*
 * Marked obsolete: it keeps a card grid reference, and Init takes a reward ID but changes nothing.
 */
using System;
using GameData;
using FF;
using UnityEngine;
using UnityEngine.UI;
using Utilities;

namespace UI.MainLobby.Mission {
	[Obsolete]
	public class QuestPointRewardOverviewTooltip : MonoBehaviour {
		public ValuCardGrid ValuCardGrid;

		public void Init (string pointRewardID) {
		}
	}
}
