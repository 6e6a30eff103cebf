/*
 * Pause popup for the battle named in Init, which defaults to "MainBattle". Give up adds an input
 * entity to the shared input context. Restart adds a restart request to that battle's manager
 * context. Continue and the Android back button only close the popup.
 */
using FF;
using UnityEngine;
using UnityEngine.EventSystems;



namespace UI.Field
{
	public class EntryBattlePausePopup : T2MenuUI
	{
		public GameObject RestartBtn;
		string _battleName = "MainBattle";
		
		/// <summary>
		/// Hiding the restart button is one-way: a later Init with false does not show it again.
		/// </summary>
		public void Init(string battleName, bool hideRestartBtn)
		{
			if (hideRestartBtn)
			{
				RestartBtn.SetActive(false);
			}

			_battleName = battleName;
		}

		public void OnGiveUpButtonPressed()
		{
			// press giveup button
			var constx = Contexts.sharedInstance.input;
			var entity = constx.CreateEntity();
			entity.AddFFInputEntryBattleGiveUp(_battleName);

			Close();
		}

		public void OnRestartButtonPressed()
		{
			// press restart button
			var constx = Contexts.BattleManager(_battleName);
			var entity = constx.CreateEntity();
			entity.ReplaceBtlMgrProxyRestart(new BtlMgr.Proxy.RestartReason(BtlMgr.Proxy.RestartReason.ReasonT.Restart));
			Close();
		}

		public void OnContinueButtonPressed()
		{
			// press continue button
			Close();
		}

		public override void OnAndroidBackButton()
		{
			OnContinueButtonPressed();
		}
	}
}
