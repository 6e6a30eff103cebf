/*
 * Defeat screen for the abyss battle. On creation it plays the lose sound and shows the button
 * panel after a delay. Home, which the Android back button and background clicks also reach, acts
 * only while the battle manager is in the defeat state. It schedules the move to the result phase,
 * opens the loading screen and raises the dungeon-finished event. Retry instead adds a restart
 * request entity to the battle manager context and closes the menu.
 */
using System.Collections;
using BtlMgr;
using BtlMgr.Proxy;
using FF;
using UnityEngine;
using UnityEngine.EventSystems;


namespace UI.Field
{
	public sealed class AbyssBattleDefeatResult : T2MenuUI
	{
		public GameObject buttonPanel;
		public GameObject defeatImgOrg;
		public GameObject defeatImgChina;

		protected void Awake()
		{
			if (defeatImgOrg && defeatImgChina)
			{
				bool active = Contexts.Meta.LocalConfigService.LocalConfig.feature.publish.tordenix;
				active = true;
				defeatImgOrg.SetActive(!active);
				defeatImgChina.SetActive(active);
			}

			Controllers.AudioController.PlaySFX("UI_LOSE", false);
			StartCoroutine(AnimationFinished());
		}

		IEnumerator AnimationFinished()
		{
			// WaitForSecondsRealtime ignores Time.timeScale, so the buttons still appear after two
			// seconds even if game time is paused or slowed.
			yield return new WaitForSecondsRealtime(2f);
			buttonPanel.SetActive(true);
		}

		public void OnHomeButtonClicked()
		{
			var battleManager = Contexts.BattleManager("AbyssBattle");

			var state = battleManager.btlMgrStateEntity;
			if (!state.isBtlMgrStateDefeat) return;

			// Moves from defeat to the result start (the teardown, whose defeat exit reports the
			// loss) after 1.5 seconds, before the loading screen and finish event.
			state.ReplaceBtlMgrStateTransition(GameEnums.BattleState.DEFEAT, GameEnums.BattleState.DEFEAT_RESULT_START, 1.5f);

			UIOpener.OpenLoadingUI("Room/AbyssBattleDefeatResult");
			GameInst.EventManager.TriggerEvent<IDungeonFinishedEventHandler>((handler, data) =>
			{
				handler.OnDungeonFinishedEvent("AbyssBattle");
			});
		}

		public void OnRetryButtonClicked()
		{
			var battleManager = Contexts.BattleManager("AbyssBattle");
			var entity = battleManager.CreateEntity();
			entity.ReplaceBtlMgrProxyRestart(new RestartReason(RestartReason.ReasonT.Restart));
			Close();
		}

		public override void OnAndroidBackButton()
		{
			OnHomeButtonClicked();
		}

		public override void OnBackgroundClickedEvent(object sender, System.EventArgs args)
		{
			OnHomeButtonClicked();
		}
	}
}
