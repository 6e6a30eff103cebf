/*
 * Opens a menu window for a newbie event board. On Start it sets the remaining-time panel from the
 * board end time, asks the server to refresh daily and weekly quest points whose open period
 * changed, initializes achievement rows of type nbachi, registers for every server response, and
 * shows the achievement tab. Among those responses it reacts only to achievement-finish results:
 * it closes the "FINISH_ASMT" loading UI and, on success, shows the rewards. CleanUp, called from
 * OnDestroy, removes the listener only if Init ran and then cleans up the achievement rows.
 */
using System.Collections.Generic;
using GameEnums;
using UnityEngine;

namespace UI
{
	public partial class FreshManRepresentWindow : T1MenuUI, IWorldProxyAnyServerRespListener
	{
		/// <summary>
		/// Must be set before Start, because Init reads it to get the board end time.
		/// </summary>
		public string EventID;

		[SerializeField]
		private MainLobby.Mission.QuestRemainTimePanel QuestRemainTimePanel;
		[SerializeField]
		private MainLobby.Mission.AchievementRowManager AchievementRowManager;

		public EventComponents.RemainTimeTextPanel RemainTimeTextPanel;

		/// <summary>
		/// Records that the listener was added, so CleanUp removes it only after Init.
		/// </summary>
		private bool _isInitialized;

		protected override void Start()
		{
			base.Start();
			Init();
		}

		public void Init()
		{
			_isInitialized = true;
			RemainTimeTextPanel.SetEndTime(Contexts.World.GetEventBoardEndTime(EventID));
			RefreshQuestPoint();
			AchievementRowManager.Init(AsmtType.nbachi);
			Contexts.World.worldListenerUIEntity.AddWorldProxyAnyServerRespListener(this);
			ShowTab();
		}

		public void CleanUp()
		{
			if (_isInitialized)
			{
				Contexts.World.worldListenerUIEntity.RemoveWorldProxyAnyServerRespListener(this, true);
			}
			_isInitialized = false;
			AchievementRowManager.CleanUp();
		}

		/// <summary>
		/// For "daily" and then "weekly", finds the quest point openings active at the game time.
		/// When the first of them has an openID different from the local quest point entity, it
		/// asks the server to refresh. Nothing is sent when there are no openings or the ids match.
		/// </summary>
		private void RefreshQuestPoint()
		{
            List<string> typeMainIDs = new List<string>();
            typeMainIDs.Add("daily");
            typeMainIDs.Add("weekly");
            foreach (string typeMainID in typeMainIDs)
            {
                double nowTimeInFe = Contexts.Start.startGameTime.Value;
                
                List<FF.GameOpera.JsonObject.ContOpenInst> listExpectedCoInst = Contexts.Start.GetOpenInstsForCmTypeID(null, FF.GameOpera.JsonObject.ContOpenFeat.QUEST_POINT, nowTimeInFe, typeMainID);
                // Only the first open instance in the list is compared.
                if (1 <= listExpectedCoInst.Count)
                {
                    FF.GameOpera.JsonObject.ContOpenInst expectedCoInst = listExpectedCoInst[0];

                    // qpE is captured by the reply callback, which replaces its quest point
                    // component.
                    WorldEntity qpE = Contexts.World.GetCOQuestPointEntity(typeMainID);
                    if (qpE.worldContOpenQuestPoint.Value.openID != expectedCoInst.openID)
                    {
                        FF.Param.AsmtRefreshQuestV2 param = new FF.Param.AsmtRefreshQuestV2()
                        {
                            openID = expectedCoInst.openID,
                        };

                        FENVOLIA.Backend.ApiServer<FF.Backend.FFGameParam> s = Contexts.Start.Server;
                        s.CallSeqNoAPI(
                            "asmt/refreshQuestV2",
                            param,
                            l3FuncRes => {

                                FF.Res.AsmtRefreshQuestV2 level3FuncRes = FENVOLIA.Backend.FuncHelper.FuncResFromL3Res<FF.Res.AsmtRefreshQuestV2>(l3FuncRes);
                                if (level3FuncRes.IsOK)
                                {
                                    Contexts.World.ApplyChanges(level3FuncRes);
                                    // ApplyChanges runs for any OK reply, but the component is
                                    // replaced only when the server reports refreshed.
                                    if (level3FuncRes.refreshed)
                                    {
                                        FF.Res.ContOpen.QuestPoint qp = level3FuncRes.questPoint;
                                        qpE.ReplaceWorldContOpenQuestPoint(qp);
                                    }
                                }
                            },
                            null
                        );
                    }
                }
            }
        }

		/// <summary>
		/// A newbie achievement claimed here opens "FINISH_ASMT" loading; its reply closes it and
		/// shows the rewards.
		/// </summary>
		public void OnWorldProxyAnyServerResp(WorldEntity entity, string apiCmd, FF.FuncResBase resp)
		{
			// The listener receives every server response; anything other than an
			// achievement-finish result is ignored.
			if (!(resp is FF.Res.AsmtFinishAchieve res))
				return;

			// The loading UI is closed whether or not the result is OK; the reward popup opens
			// only on success.
			FF.UIOpener.CloseLoadingUI("FINISH_ASMT");
			if (res.IsOK)
				FF.UIOpener.OpenCommonValuPopupUI(res.addValuResults);
		}

		/// <summary>
		/// The window shows achievement rows and keeps the quest remaining-time panel hidden.
		/// </summary>
		private void ShowTab()
		{
			QuestRemainTimePanel.gameObject.SetActive(false);
			AchievementRowManager.gameObject.SetActive(true);
		}

		public void OnClickBackButton()
		{
			Close();
		}

		/// <summary>
		/// The Android back button closes the window, the same as the back button.
		/// </summary>
		public override void OnAndroidBackButton()
		{
			OnClickBackButton();
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();
			CleanUp();
		}
	}
}
