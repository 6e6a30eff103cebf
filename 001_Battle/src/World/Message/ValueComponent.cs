/*
 * Keeps a received message on a World entity, found by GUID, and exposes it through IMessage.
 * ReplaceFromMessage localizes the title and body arguments in place, formats them into the
 * localized title and body, parses the type, then replaces the entity's message component with the
 * results. The IMessage getters only read these stored fields: the language code is ignored and
 * the image and link URLs are always null.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using GameData.JsonObject;
using FF;
using FF.Res;
using FF.Types.Valu;
using System;
using System.Collections.Generic;
using System.Linq;

namespace World.Message
{

    [World]
    public class GUIDComponent : IComponent
    {
        [PrimaryEntityIndex]
        public string Value;
    }

    [World]
    public class ValueComponent : IComponent, IMessage
    {
        public MsgType Type;
        public string FromIcon;
        public string FromType;
        public string FromID;
        public string ToRcvGameUserID;

        public List<ValuObj> ContValuables;
        public string ContTitle;
        public string ContBody;

        public double StartT;
        public double ExpireT;
        public bool NoRcvAll;

        /// <summary>
        /// Needs message.cont and both argument lists to be non-null; the source message's argument
        /// lists are overwritten with their localized text.
        /// </summary>
        public static void ReplaceFromMessage(WorldEntity e, FF.Res.Message message)
        {
            var localizationService = Contexts.Meta.TextService;
            for (int i = 0; i < message.cont.titleArgs.Count; i++)
            {
                message.cont.titleArgs[i] = localizationService.Get(message.cont.titleArgs[i]);
            }
            for (int i = 0; i < message.cont.bodyArgs.Count; i++)
            {
                message.cont.bodyArgs[i] = localizationService.Get(message.cont.bodyArgs[i]);
            }
            var title = localizationService.Get(message.cont.title);
            var body = localizationService.Get(message.cont.body);

            try
            {
                // If formatting throws, for example a title with a {1} placeholder but one
                // argument, the exception is swallowed and localized text stays unformatted; a
                // title failure also skips formatting the body.
                title = string.Format(title, message.cont.titleArgs.ToArray());
                body = string.Format(body, message.cont.bodyArgs.ToArray());
            }
            catch (Exception)
            {
                //Safe for debug
            }

            // The type string must parse to a MsgType; otherwise NotImplementedException is thrown
            // and the entity is left unchanged.
            if (Enum.TryParse(message.type, out MsgType msgType))
            {
                e.ReplaceWorldMessageValue(
                    msgType,
                    message.from.icon, message.from.type, message.from.id, message.to.rcvGameUserID,
                    message.cont.valuables, title, body,
                    message.startT, message.expireT,
                    message.noRcvAll
                );
                return;
            }

            throw new NotImplementedException("MsgType " + message.type);
        }

        public string GetMessageFromType()
        {
            return FromType;
        }

        public string GetMessageTitle(string langCode)
        {
            return ContTitle;
        }

        public string GetMessageBody(string langCode)
        {
            return ContBody;
        }

        public string GetMessageImageURL(string langCode)
        {
            return null;
        }

        public string GetMessageLinkURL(string langCode)
        {
            return null;
        }

        /// <summary>
        /// False for a null or empty list.
        /// </summary>
        public bool HasMessageValu()
        {
            return ContValuables != null && ContValuables.Count > 0;
        }

        public IEnumerable<ValuObj> GetMessageValus()
        {
            return ContValuables;
        }

        public bool IsMessageNoRcvAll()
        {
            return NoRcvAll;
        }
    }
}
