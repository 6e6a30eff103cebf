/*
 * Turns input entities into server calls: InputSystems groups the input-handling reactive systems
 * into one Entitas feature. Each reactive system collects input entities that carry its own
 * component. It stores request values in fields, then sends one sequenced API call per entity. Its
 * response callback updates the world context and posts the reply as a new world entity with a
 * proxy-server-response component. The callbacks read the fields that Execute last set, so the two
 * methods share state.
 */
using Entitas;
using FENVOLIA.Backend;
using FF.Res;
using FF;
using FF.GameOpera;

namespace FFInput
{
    public sealed class InputSystems : Feature 
    {

        /// <summary>
        /// Entitas runs systems in the order they are added, so every handler here runs before
        /// InputCleanupSystems, which is added last.
        /// </summary>
        public InputSystems(Contexts contexts) 
        {
            Add(new UnitLevelCommitSystem(contexts));
            Add(new LeavePartyAllSystem(contexts));
            Add(new ArenaBattleStartSystem(contexts));
            Add(new EntryBattleGiveUpSystem(contexts));
            Add(new ShopBuyVaryPriceSystem(contexts));
            Add(new BattleRetreatSystem(contexts));
            Add(new BattleJoinSystem(contexts));
            Add(new BattleSwapSystem(contexts));
            Add(new MailboxGetMailRewardSystem(contexts));
            Add(new MailboxGetNoticeRewardSystem(contexts));
            Add(new QuestFinishSystem(contexts));
            Add(new AchieveFinishSystem(contexts));
            Add(new OpenGachaBoxSystem(contexts));
            Add(new ShopBuyPrdCrnSystem(contexts));
            Add(new OpenVillageBuildingSystem(contexts));
            Add(new StoryFinishedSystem(contexts));
            Add(new MainBattleDefeatConfirmSystem(contexts));
            Add(new MainBattleResumeSystem(contexts));
            Add(new PreloadUnitFinishedSystem(contexts));
            Add(new UIEventHandlingSystem(contexts));
            Add(new FFInput.TestMain.ResetAccInfoSystem(contexts));
            Add(new InputCleanupSystems(contexts));
        }
    }


    public class ArenaBattleStartSystem : ReactiveSystem<InputEntity> {

        public ArenaBattleStartSystem(Contexts contexts) : base(contexts.input) { }

        protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context) {
            return context.CreateCollector(InputMatcher.FFInputArenaBattleStart);
        }

        protected override bool Filter(InputEntity entity) {
            return entity.hasFFInputArenaBattleStart;
        }

        /// <summary>
        /// The collector has already matched the component, so Filter only drops entities that lost
        /// it before this run.
        /// </summary>
        protected override void Execute(System.Collections.Generic.List<InputEntity> entities) {
            foreach (var e in entities) {
                // These fields are read later by onResArenaBattleStart. With several entities in
                // one batch, the callback sees the values written for the last one.
                this.apiCmd = "arena/startBattle";
                this.openID = e.fFInputArenaBattleStart.openID;
                this.othPlGaUID = e.fFInputArenaBattleStart.opponentGameUID;
                var param = new FF.Param.ArenaBattleStart { goHash = e.fFInputArenaBattleStart.goHash, openID = this.openID, othPlGaUID = this.othPlGaUID };
                Contexts.Start.Server.CallSeqNoAPI(this.apiCmd, param, onResArenaBattleStart);
            }
        }


        #region inner on Response delegate function

        string openID;
        string othPlGaUID;
        string apiCmd;
        /// <summary>
        /// Both a success and the "CONTOPEN_INVALID" failure code take the full path: apply
        /// changes, mark "ArenaBattle" as the entry battle, and store the arena info. Any other
        /// failure only closes the "StartArenaBattle" loading UI and posts no response entity.
        /// </summary>
        void onResArenaBattleStart(L3FuncRes l3FuncRes)
        {
            if (l3FuncRes.IsOK() || l3FuncRes.fec == "CONTOPEN_INVALID")
            {
                ArenaBattleStart arenaBattleStart = FENVOLIA.Backend.FuncHelper.FuncResFromL3Res<ArenaBattleStart>(l3FuncRes);
                Contexts.World.ApplyChanges(arenaBattleStart);
                Contexts.World.ReplaceWorldEntryBattleStatus("ArenaBattle", arenaBattleStart.startedBattleID);
                Contexts.BattleManager("ArenaBattle").ReplaceBtlMgrArenaInfo(arenaBattleStart.startedBattleID, this.openID, this.othPlGaUID);
                // The world entity is created last, after the world and battle manager hold the
                // new battle ID, so anything reacting to it sees the updated state.
                Contexts.World.CreateEntity().AddWorldProxyServerResp(this.apiCmd, arenaBattleStart);
            }
            else
            {
                UIOpener.CloseLoadingUI("StartArenaBattle");
            }
        }
        #endregion

    }

    public class QuestFinishSystem : ReactiveSystem<InputEntity> {

        public QuestFinishSystem(Contexts contexts) : base(contexts.input) { }

        protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context) {
            return context.CreateCollector(InputMatcher.FFInputQuestFinish);
        }

        protected override bool Filter(InputEntity entity) {
            return entity.hasFFInputQuestFinish;
        }

        protected override void Execute(System.Collections.Generic.List<InputEntity> entities) {
            foreach (var e in entities) {
                this.apiCmd = "asmt/finishQuestV2";
                // The quest instance is looked up now, because the callback needs its content type
                // ID to find the quest definition.
                this.coInst = Contexts.World.worldQuestInsts.coInstsDic[e.fFInputQuestFinish.openID];
                var param = new FF.Param.AsmtFinishQuestV2 { openID = e.fFInputQuestFinish.openID };
                Contexts.Start.Server.CallSeqNoAPI(this.apiCmd, param, onResAsmtFinishQuestV2);
            }
        }


        #region inner on Response delegate function

        FF.GameOpera.JsonObject.ContOpenInst coInst;
        string apiCmd;
        void onResAsmtFinishQuestV2(L3FuncRes l3FuncRes)
        {
            // The reply is parsed before the status check, so a failed reply is still posted as a
            // response entity at the end.
            AsmtFinishQuestV2 asmtFinishQuestV2 = FENVOLIA.Backend.FuncHelper.FuncResFromL3Res<AsmtFinishQuestV2>(l3FuncRes);
            if (asmtFinishQuestV2.IsOK)
            {
                Contexts.World.ApplyChanges(asmtFinishQuestV2);

                // The quest definition is fetched through the instance saved in Execute, keyed by
                // its content type ID.
                GameData.JsonObject.Asmt asmt = Contexts.GameData.Get<GameData.JsonObject.Asmt>(this.coInst.oContOpen.cmTypeID);
                if (asmt.Type == GameEnums.AsmtType.Daily)
                {
                    if(asmt.tab == "daily" || asmt.tab == "weekly")
                    {
                        // the tab's quest point is the answer's (as the tab's receive-all takes its answer's)
                        Contexts.World.GetCOQuestPointEntity(asmt.tab).ReplaceWorldContOpenQuestPoint(asmtFinishQuestV2.questPoint);
                        // The index is zero-based and negative when the quest is not in the tab's
                        // list. For example, index 0 on the "weekly" tab logs event
                        // "weekly_quest_1" under "pub weekly".
                        int iQuest = Contexts.World.GetIndexOfCOInstQuestListForTab(this.coInst.openID, GameEnums.AsmtType.Daily, asmt.tab);
                        if(iQuest >= 0)
                        {
                            Controllers.SDKHelper.Instance.LogEvent("pub " + asmt.tab, $"{asmt.tab}_quest_{iQuest + 1}");
                        }
                    }
                }
                // The reward log is written for every successful finish, whatever the quest type
                // or tab.
                FF.GameLog.GameLog.Log(new FF.GameLog.LogData.quest.quest_reward(asmt, asmtFinishQuestV2.addValuResults));
            }
            // Runs for failed replies too, so listeners get every answer to "asmt/finishQuestV2".
            Contexts.World.CreateEntity().AddWorldProxyServerResp(this.apiCmd, asmtFinishQuestV2);
        }
        #endregion

    }
}
