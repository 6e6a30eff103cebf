/*
 * Polls the chat connection for one message per Execute and creates a chat-message entity for it.
 * A message whose guid already has an entity is skipped. After creating the entity, it looks up
 * the sender's social user entity by user ID.
 */
using Entitas;
using FENVOLIA.Backend.Chat.TcpFormat.Message;

namespace World.Chat
{
    public class MessageReceiveSystem : IExecuteSystem
    {
        public MessageReceiveSystem() { }

        public void Execute()
        {
            // At most one message is taken per frame. A null result means nothing is queued.
            ChatMsgInChannel msg = Contexts.Start.Chat.ReceiveChatMessage();
            if (msg == null)
                return;
            if (Contexts.World.HasChatMessageEntity(msg.Message.guid))
            {
                return;
            }
            Contexts.World.CreateChatMessageEntity(msg);
            Contexts.World.GetSocialUserEntity(msg.Message.userID);
        }
    }
}
