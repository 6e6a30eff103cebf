/*
 * World-context chat entries. Each entity is indexed by a GUID and carries one ChatMsgInChannel.
 * Any listeners hear only about GUID changes, because the message component has no event.
 */
using Entitas;
using FENVOLIA.Backend.Chat.TcpFormat.Message;
using Entitas.CodeGeneration.Attributes;

namespace World.Chat
{
    [World]
    [Event(EventTarget.Any)]
    public class GuidComponent : IComponent
    {
        [PrimaryEntityIndex]
        public string Value;
    }
    
    [World]
    public class MessageComponent : IComponent
    {
        public ChatMsgInChannel Value;
    }
}
