using System.Collections.Generic;
using Entitas;
using FENVOLIA.Backend;

namespace FFInput {
    /// <summary>
    /// Claims a finished achievement's next reward; the reply, good or not, is posted as an "asmt/finishAchieve"
    /// server response, which the mission screens handle.
    /// </summary>
    public class AchieveFinishSystem : ReactiveSystem<InputEntity> {
        public AchieveFinishSystem(Contexts contexts) : base(contexts.input) {
        }

        protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context) {
            return context.CreateCollector(InputMatcher.FFInputAchieveFinish);
        }

        protected override bool Filter(InputEntity entity) {
            return entity.hasFFInputAchieveFinish;
        }

        protected override void Execute(List<InputEntity> entities) {
            foreach (var e in entities) {
                const string apiCmd = "asmt/finishAchieve";
                // the group's next reward, named as the receive-all names each ("{groupID}_{rewardNo}")
                var achiCompE = Contexts.World.GetAchieveCompleteEntity(e.fFInputAchieveFinish.groupID);
                var rewardNo = achiCompE.worldAchieveLastRewardNo.Value + 1;
                var param = new FF.Param.AsmtFinishAchieve { asmtID = $"{e.fFInputAchieveFinish.groupID}_{rewardNo}" };
                Contexts.Start.Server.CallSeqNoAPI(apiCmd, param, l3FuncRes => {
                    var funcRes = FuncHelper.FuncResFromL3Res<FF.Res.AsmtFinishAchieve>(l3FuncRes);
                    if (funcRes.IsOK) {
                        Contexts.World.ApplyChanges(funcRes);
                        // the claim point moves to the next reward, whose state the row shows as AchieveUpdateSystem sets it
                        achiCompE.ReplaceWorldAchieveLastRewardNo(rewardNo);
                        Contexts.World.UpdateAchievementState(achiCompE);
                    }
                    Contexts.World.CreateEntity().AddWorldProxyServerResp(apiCmd, funcRes);
                });
            }
        }
    }
}
