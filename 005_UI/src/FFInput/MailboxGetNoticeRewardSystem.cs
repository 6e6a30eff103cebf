using System.Collections.Generic;
using Entitas;
using FENVOLIA.Backend;

namespace FFInput {
    /// <summary>
    /// Claims the reward of one notice mail of the game opera that goHash names. The reply, good
    /// or not, is posted as a "message/rcvMsg" server response, which the mailbox handles.
    /// </summary>
    public class MailboxGetNoticeRewardSystem : ReactiveSystem<InputEntity> {
        public MailboxGetNoticeRewardSystem(Contexts contexts) : base(contexts.input) {
        }

        protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context) {
            return context.CreateCollector(InputMatcher.FFInputMailboxGetNoticeReward);
        }

        protected override bool Filter(InputEntity entity) {
            return entity.hasFFInputMailboxGetNoticeReward;
        }

        protected override void Execute(List<InputEntity> entities) {
            foreach (var e in entities) {
                string msgGUID = e.fFInputMailboxGetNoticeReward.MsgGUID;
                // Stamped before the request, as for personal mail, so the mail no longer counts
                // as one to receive.
                Contexts.World.GetMsgStateEntity(msgGUID).SetMsgStateRcvT(Contexts.Start.startGameTime.Value);
                var para = new FF.Param.MsgRcv {
                    msgType = World.Message.MsgType.mailnoti.ToString(),
                    msgGUID = msgGUID,
                    goHashMTA = e.fFInputMailboxGetNoticeReward.goHash
                };
                Contexts.Start.Server.CallSeqNoAPI("message/rcvMsg", para, l3FuncRes => {
                    var funcRes = FuncHelper.FuncResFromL3Res<FF.Res.MsgRcv>(l3FuncRes);
                    if (funcRes.IsOK)
                        Contexts.World.ApplyChanges(funcRes);
                    Contexts.World.CreateEntity().AddWorldProxyServerResp("message/rcvMsg", funcRes);
                });
            }
        }
    }
}
