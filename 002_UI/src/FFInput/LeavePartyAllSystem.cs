/*
 * Reacts to input entities that ask to take a unit out of all its parties by sending each unit
 * guid as "party/leaveAll" through the server's seqNo queue. Only an OK reply changes the world,
 * but the server response entity is posted either way, so listeners also hear of refusals.
 */
using System.Collections.Generic;
using Entitas;
using FENVOLIA.Backend;
using FF;

namespace FFInput {
    /// <summary>
    /// Takes a unit out of every party it is in; the reply is applied to the world and posted as a
    /// "party/leaveAll" server response.
    /// </summary>
    public class LeavePartyAllSystem : ReactiveSystem<InputEntity> {
        public LeavePartyAllSystem(Contexts contexts) : base(contexts.input) {
        }

        protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context) {
            return context.CreateCollector(InputMatcher.FFInputLeavePartyAll);
        }

        /// <summary>
        /// Drops entities whose request component was removed after it was collected.
        /// </summary>
        protected override bool Filter(InputEntity entity) {
            return entity.hasFFInputLeavePartyAll;
        }

        protected override void Execute(List<InputEntity> entities) {
            // Each collected entity sends its own command, so two requests for one unit send it
            // twice.
            foreach (var e in entities) {
                const string apiCmd = "party/leaveAll";
                var param = new FF.Param.LeavePartyAll { unitGuid = e.fFInputLeavePartyAll.UnitGuid };
                Contexts.Start.Server.CallSeqNoAPI(apiCmd, param, l3FuncRes => {
                    var funcRes = FuncHelper.FuncResFromL3Res<FuncResBase>(l3FuncRes);
                    if (l3FuncRes.IsOK()) {
                        Contexts.World.ApplyChanges(funcRes);
                    }
                    // The decoded result is posted even when the reply is not OK.
                    Contexts.World.CreateEntity().AddWorldProxyServerResp(apiCmd, funcRes);
                });
            }
        }
    }
}
