/*
 * Victory result for Nightmare battles. It shows the next button only while another stage in the
 * same group can be played. After finishing, it tells listeners whether the player chose to go on.
 * A background click acts as the home button.
 */
using DG.Tweening;
using FF;
using FF.Events;
using UI;
using UnityEngine.EventSystems;

namespace UI.Nightmare
{
	public sealed class NightmareBattleVictoryResult : BattleVictoryResultBase
	{
		protected override void Awake()
		{
			base.Awake();
			int nextStage = Contexts.World.GetNightmareNextStage();
			int count = Contexts.GetConstant<int>("NIGHTMARE_ROOM_COUNT_PER_GROUP");
			// Hidden past the max playable stage or at the first stage of a new group: with 5
			// rooms per group, next stage 6 gives 6 % 5 == 1, so hidden, while next stage 7 within
			// the max shows it.
			if (nextStage > Contexts.World.GetNightmareMaxPlayStage() || nextStage % count == 1)
			{
				nextButton.SetActive(false);
			}
			else
			{
				nextButton.SetActive(true);
			}
			_battleName = "NightmareBattle";
		}

		protected override void FinishVictoryResult(bool gotoNext)
		{
			base.FinishVictoryResult(gotoNext);
			// The gotoNext choice is broadcast only after the base class has finished its own
			// handling.
			GameInst.EventManager.TriggerEvent<INightmareBattleClearEventHandler>(
				delegate(INightmareBattleClearEventHandler handler, BaseEventData data)
				{
					handler.OnClearBattleWithGotoNext(gotoNext);
				}
			);
		}

		public override void OnBackgroundClickedEvent(object sender, System.EventArgs args)
		{
			OnHomeButtonClicked();
		}
	}
}
