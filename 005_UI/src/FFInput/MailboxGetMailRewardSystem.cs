using System.Collections.Generic;
using Entitas;

namespace FFInput {
    /// <summary>
    /// Claims the reward of one personal mail. The reply, good or not, is posted as a
    /// "message/rcvMsg" server response, which the mailbox handles.
    /// </summary>
    public class MailboxGetMailRewardSystem : ReactiveSystem<InputEntity> {
        public MailboxGetMailRewardSystem(Contexts contexts) : base(contexts.input) {
        }

        protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context) {
            return context.CreateCollector(InputMatcher.FFInputMailboxGetMailReward);
        }

        protected override bool Filter(InputEntity entity) {
            return entity.hasFFInputMailboxGetMailReward;
        }

        protected override void Execute(List<InputEntity> entities) {
            foreach (var e in entities) {
                Contexts.World.CallMessageRcvMsgMailTo1(e.fFInputMailboxGetMailReward.MsgGUID,
                    funcRes => Contexts.World.CreateEntity().AddWorldProxyServerResp("message/rcvMsg", funcRes),
                    fec => Contexts.World.CreateEntity().AddWorldProxyServerResp("message/rcvMsg", new FF.Res.MsgRcv { fec = fec }));
            }
        }
    }
}
