/*
 * Reads and updates message state for the mailbox UI. RequestReadMail records the current game
 * time as the read time on the message's state entity. It then calls message/readMsg and applies
 * the server's changes to the world when the answer arrives. IsReadOrRecievedReward defines done
 * as read for mail without rewards and as received for mail with them.
 */
using FF;
using FF.Backend;
using FF.Param;
using FENVOLIA.Backend;
using World.Message;

namespace UI.Mailbox
{
    public class MailMessageDataHelper
    {
        public MailMessageDataHelper()
        {
        }

        public void Initialize()
        {

        }

        public void RequestReadMail(string msgGUID, MsgType eMessageType)
        {
			FF.Backend.FFGameServerBase	server = Contexts.Start.Server;

			// An already-read message returns here, so reopening it sends no further read call.
			if (Contexts.World.GetMsgStateEntity(msgGUID).IsMsgStateRead() == true)
			{
				return;
			}

            // Recorded locally at once, before the server call and its callback.
            Contexts.World.GetMsgStateEntity(msgGUID).SetMsgStateReadT(Contexts.Start.startGameTime.Value);

            var param = new MsgRead
            {
                msgType = eMessageType.ToString(),
                msgGUID = msgGUID,
                goHashMTA = Contexts.Start.GameOperaHashForNow
            };

			server.CallSeqNoAPI("message/readMsg", param, (L3FuncRes l3FuncRes) =>
            {
                FuncResBase resultObj =
                    FuncHelper.FuncResFromL3Res<FuncResBase>(l3FuncRes);

                Contexts.World.ApplyChanges(resultObj);
            });
        }

        public bool HasMessageValu(IMessage kMessageState)
        {
            return kMessageState.HasMessageValu();
        }

        public bool IsReadOrRecievedReward(WorldEntity kMessageStateEntity, IMessage kMessageState)
        {
            bool hasValu = kMessageState.HasMessageValu();
            bool isRead = kMessageStateEntity.IsMsgStateRead();
            

            if (hasValu == false)
            {
                return isRead;
            }

            return kMessageStateEntity.IsMsgStateReceived();
        }

        public void Destroy()
        {
        }
    }
}
