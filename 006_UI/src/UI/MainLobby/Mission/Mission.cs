/*
 * Runs the mission screen. Init refreshes the world's content-open assignment instances and
 * resyncs the daily and weekly quest points with the server. It then builds the daily, weekly,
 * achievement and great-achievement row managers and opens the daily tab. ShowTab keeps one row
 * manager visible and shows the remaining-time panel only on quest tabs. Listeners registered in
 * Start and removed in OnDestroy rebuild the quest rows when quest instances change, and turn
 * claim replies into reward popups only between Init and CleanUp.
 */
using System.Collections.Generic;
using FENVOLIA.Backend;
using FF;
using FF.Param;
using FF.GameOpera.JsonObject;
using GameData;
using Utilities;
using GameData.JsonObject;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UI.MainLobby.Mission
{
    public partial class Mission : T1MenuUI, IWorldProxyAnyServerRespListener, IWorldQuestAnyInstsListener
    {
        /// <summary>
        /// Shared countdown panel; ShowTab re-initializes it with "daily" or "weekly" and hides it
        /// on the achievement tabs.
        /// </summary>
        [SerializeField] QuestRemainTimePanel QuestRemainTimePanel;
        [SerializeField] LocalizedText SubTitleText;
        [SerializeField] QuestRowManager DailyQuestRowManager;
        [SerializeField] QuestRowManager WeeklyQuestRowManager;
        [SerializeField] AchievementRowManager AchievementRowManager;
        //각별한공적
        [SerializeField] AchievementRowManager GreatAchievementRowManager;
        [SerializeField] QuestPointRewardOverviewTooltip QuestPointRewardOverviewTooltip;
        [SerializeField] AnimationButton BackButton;
        public GameObject GuideButton;
        public GameObject TUTO_ABOUT_PUB_SECOND_PHASE_HelpText;

        /// <summary>
        /// True between Init and CleanUp; OnWorldProxyAnyServerResp drops replies while it is
        /// false.
        /// </summary>
        private bool _isInitialized = false;

        protected override void Start()
        {
            base.Start();

            // Registration happens in Start and removal in OnDestroy, so the screen receives
            // server replies and quest instance changes for its whole life, including before Init
            // and after CleanUp.
            Contexts.World.worldListenerUIEntity.AddWorldProxyAnyServerRespListener(this);
            Contexts.World.worldListenerUIEntity.AddWorldQuestAnyInstsListener(this);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            Contexts.World.worldListenerUIEntity.RemoveWorldProxyAnyServerRespListener(this);
            Contexts.World.worldListenerUIEntity.RemoveWorldQuestAnyInstsListener(this);
        }

        public void Init()
        {
            _isInitialized = true;

            Contexts.World.RefreshCOAsmtV2Insts();

            RefreshQuestPoint();

            // The strings "daily" and "weekly" are the same keys RefreshQuestPoint and
            // QuestRemainTimePanel use to pick the open schedule and the quest point entity.
            DailyQuestRowManager.Init("daily");
            WeeklyQuestRowManager.Init("weekly");
            AchievementRowManager.Init(GameEnums.AsmtType.achieve);
            GreatAchievementRowManager.Init(GameEnums.AsmtType.GREAT_ACHIEVEMENT);
            
            // Every Init starts on the daily tab, whatever tab was shown before CleanUp.
            ShowTab(EMissionTabType.DAILY_QUEST);
        }

        /// <summary>
        /// For each of daily and weekly, compares the stored quest point's openID with the first
        /// currently open AsmtV2 instance of that type. When they differ, it calls
        /// asmt/refreshQuestV2 for the instance's openID; with no open instance, or matching IDs,
        /// nothing is sent. A failed reply changes nothing.
        /// </summary>
        private void RefreshQuestPoint()
        {
            var qpTypes = new List<string> { "daily", "weekly" };
            foreach (var type in qpTypes) {
                double gameTime = Contexts.Start.startGameTime.Value;

                var instsOfCOAsmt =
                    Contexts.Start.GetOpenInstsForCmTypeID(null, ContOpenFeat.AsmtV2, gameTime, type);

                // Only the first open instance is used when several are open.
                if (instsOfCOAsmt.Count >= 1) {
                    ContOpenInst coInst = instsOfCOAsmt[0];

                    var qpE = Contexts.World.GetCOQuestPointEntity(type);
                    var qp = qpE.worldContOpenQuestPoint.Value;

                    if (qp.openID != coInst.openID) {
                        //추가 네트워킹 없이 바로 요청 날리기.
                        var param = new AsmtRefreshQuestV2 {
                            openID = coInst.openID
                        };
                        Contexts.Start.Server.CallSeqNoAPI<AsmtRefreshQuestV2>
                        (
                            "asmt/refreshQuestV2",
                            param,
                            (l3FuncRes) =>
                            {
                                var res = FuncHelper.FuncResFromL3Res<FF.Res.AsmtRefreshQuestV2>(l3FuncRes);
                                if (res.IsOK) {
                                    Contexts.World.ApplyChanges(res);

                                    // The quest point is replaced only when the server reports
                                    // refreshed; otherwise only the applied changes take effect.
                                    if (res.refreshed) {
                                        var resQP = res.questPoint;
                                        qpE.ReplaceWorldContOpenQuestPoint(resQP);
                                    }
                                }
                            }
                        );
                    }
                }
            }
        }

        /// <summary>
        /// Clears the flag so later claim replies are ignored, and tears down all four row
        /// managers; the listeners stay registered until OnDestroy.
        /// </summary>
        public void CleanUp()
        {
            _isInitialized = false;

            DailyQuestRowManager.CleanUp();
            WeeklyQuestRowManager.CleanUp();
            AchievementRowManager.CleanUp();
            GreatAchievementRowManager.CleanUp();
        }

        public void OnClickDailyQuestTabButton()
        {
            ShowTab(EMissionTabType.DAILY_QUEST);
        }

        public void OnClickWeeklyQuestTabButton()
        {
            ShowTab(EMissionTabType.WEEKLY_QUEST);
        }

        public void OnClickAchievementTabButton()
        {
            ShowTab(EMissionTabType.ACHIEVEMENT);
        }
        
        public void OnClickGreatAchievementTabButton()
        {
            ShowTab(EMissionTabType.GREAT_ACHIEVEMENT);
        }

        /// <summary>
        /// Each case sets the subtitle key, activates one row manager and deactivates the other
        /// three. Quest tabs re-initialize the remaining-time panel with the tab's type so its
        /// countdown follows the selected schedule; achievement tabs hide it. A tab value with no
        /// case changes nothing.
        /// </summary>
        private void ShowTab(EMissionTabType tabType)
        {
            switch (tabType)
            {
                case EMissionTabType.DAILY_QUEST:
                    {
                        SubTitleText.SetText("MISSION_DAILY_TITLE");

                        QuestRemainTimePanel.gameObject.SetActive(true);
                        // CleanUp before Init resets the stored type before the new one is set and
                        // drawn.
                        QuestRemainTimePanel.CleanUp();
                        QuestRemainTimePanel.Init("daily");
                        DailyQuestRowManager.gameObject.SetActive(true);
                        WeeklyQuestRowManager.gameObject.SetActive(false);
                        AchievementRowManager.gameObject.SetActive(false);
                        GreatAchievementRowManager.gameObject.SetActive(false);
                    }
                    break;
                case EMissionTabType.WEEKLY_QUEST:
                    {
                        SubTitleText.SetText("MISSION_WEEKLY_TITLE");

                        QuestRemainTimePanel.gameObject.SetActive(true);
                        QuestRemainTimePanel.CleanUp();
                        QuestRemainTimePanel.Init("weekly");
                        DailyQuestRowManager.gameObject.SetActive(false);
                        WeeklyQuestRowManager.gameObject.SetActive(true);
                        AchievementRowManager.gameObject.SetActive(false);
                        GreatAchievementRowManager.gameObject.SetActive(false);
                    }
                    break;
                case EMissionTabType.ACHIEVEMENT:
                    {
                        SubTitleText.SetText("MISSION_ACHIEVEMENT_TITLE");

                        QuestRemainTimePanel.gameObject.SetActive(false);
                        DailyQuestRowManager.gameObject.SetActive(false);
                        WeeklyQuestRowManager.gameObject.SetActive(false);
                        GreatAchievementRowManager.gameObject.SetActive(false);
                        AchievementRowManager.gameObject.SetActive(true);
                    }
                    break;
                case EMissionTabType.GREAT_ACHIEVEMENT:
                {
                    SubTitleText.SetText("MISSION_FEAT_TITLE");

                    QuestRemainTimePanel.gameObject.SetActive(false);
                    DailyQuestRowManager.gameObject.SetActive(false);
                    WeeklyQuestRowManager.gameObject.SetActive(false);
                    AchievementRowManager.gameObject.SetActive(false);
                    GreatAchievementRowManager.gameObject.SetActive(true);
                }
                break;
            }
        }

        /// <summary>
        /// Any change to open quest instances rebuilds the daily and weekly rows, CleanUp before
        /// Init; achievement rows are left as they are, and the arguments are not read.
        /// </summary>
        public void OnWorldQuestAnyInsts(WorldEntity entity, double gameTime, List<ContOpenInst> coInstsArr, Dictionary<string, ContOpenInst> coInstsDic)
        {
            DailyQuestRowManager.CleanUp();
            WeeklyQuestRowManager.CleanUp();

            DailyQuestRowManager.Init("daily");
            WeeklyQuestRowManager.Init("weekly");
        }

        /// <summary>
        /// A quest, achievement or quest point reward claimed on this screen opens "FINISH_ASMT"
        /// loading; its reply closes it and shows the rewards. A screen not initialized ignores
        /// replies.
        /// </summary>
        public void OnWorldProxyAnyServerResp(WorldEntity entity, string apiCmd, FuncResBase resp)
        {
            if (!_isInitialized)
                return;

            List<FF.Res.AddValuResult> addValuResults;
            // Only the three claim reply types carry rewards for this screen; any other reply
            // returns without touching the loading UI.
            switch (resp)
            {
                case FF.Res.AsmtFinishQuestV2 res: addValuResults = res.addValuResults; break;
                case FF.Res.AsmtFinishAchieve res: addValuResults = res.addValuResults; break;
                case FF.Res.AsmtTakeQuestRewardV2 res: addValuResults = res.addValuResults; break;
                default: return;
            }

            // The loading UI is closed for failed replies too; the popup opens only on success.
            UIOpener.CloseLoadingUI("FINISH_ASMT");
            if (resp.IsOK)
                UIOpener.OpenCommonValuPopupUI(addValuResults);
        }

        public void OnClickBackButton()
        {
            Close();
        }

        // Android
        public override void OnAndroidBackButton()
        {
            OnClickBackButton();
        }
    }
}
