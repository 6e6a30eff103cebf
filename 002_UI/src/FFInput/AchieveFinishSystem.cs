using System.Collections.Generic;
using Entitas;
using FENVOLIA.Backend;

namespace FFInput {
    /// <summary>
    /// Claims a finished achievement; the reply, good or not, is posted as an "asmt/finishAchieve"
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
                var param = new FF.Param.AsmtFinishAchieve { asmtID = e.fFInputAchieveFinish.groupID };
                Contexts.Start.Server.CallSeqNoAPI(apiCmd, param, l3FuncRes => {
                    var funcRes = FuncHelper.FuncResFromL3Res<FF.Res.AsmtFinishAchieve>(l3FuncRes);
                    if (funcRes.IsOK) {
                        Contexts.World.ApplyChanges(funcRes);
                    }
                    Contexts.World.CreateEntity().AddWorldProxyServerResp(apiCmd, funcRes);
                });
            }
        }
    }
}
