/*
 * Represents one chat protocol frame as a channel, a command and optional message text, written as
 * channel/command or channel/command:message. Outgoing frames are encoded as UTF-8 behind a
 * two-byte length, and incoming bytes or text are split back into their parts by Parse.
 */
using System;
using System.Text;

namespace FENVOLIA.Backend.Chat.TcpFormat
{
    public class Payload
    {
        /// <summary>
        /// Channel name used for commands that belong to no channel, such as login and join.
        /// </summary>
        public const string NullChannel = "_";

        public string Channel { get; protected set; }
        public string Command { get; protected set; }
        public string Message { get; protected set; }

        public T_MSG GetMessage<T_MSG>()
        {
            return UnityEngine.JsonUtility.FromJson<T_MSG>(Message);
        }

        public Payload(string channel, string command, string message = null)
        {
            Channel = channel;
            Command = command;
            Message = message;
        }

        public Payload(string channel, string command, Message.Base message)
        {
            Channel = channel;
            Command = command;
            Message = UnityEngine.JsonUtility.ToJson(message);
        }

        public override string ToString()
        {
            var result = Channel + '/' + Command;
            if (!string.IsNullOrEmpty(Message))
            {
                result += ':' + Message;
            }

            return result;
        }

        /// <summary>
        /// The layout is a 2-byte length from BitConverter, in host byte order, followed by the
        /// UTF-8 text. For "_/join:lobby" that is 12 bytes of text, so the array has 14 bytes and
        /// starts with 12, 0 on a little-endian host. Lengths above 65535 wrap in the ushort cast.
        /// </summary>
        public byte[] ToBytesLengPrefixed()
        {
            var payload = ToString();
            var payloadBytes = Encoding.UTF8.GetBytes(payload);
            var payloadLengthBytes = BitConverter.GetBytes((ushort) payloadBytes.Length);
            var result = new byte[2 + payloadBytes.Length];
            Array.Copy(payloadLengthBytes, result, payloadLengthBytes.Length);
            Array.Copy(payloadBytes, 0, result, 2, payloadBytes.Length);
            return result;
        }

        /// <summary>
        /// Decodes only the prefixed number of bytes after the first two, so any trailing bytes are
        /// ignored.
        /// </summary>
        public static Payload FromBytesLengthPrefixed(byte[] bytes)
        {
            var len = BitConverter.ToUInt16(bytes, 0);
            return Parse(Encoding.UTF8.GetString(bytes, 2, len));
        }

        /// <summary>
        /// The channel is everything before the first slash and must not be empty. The rest is
        /// split at its first colon, so the message may itself contain colons. For "_/login-ack"
        /// there is no colon and Message stays null. "room/" returns null, while an empty command
        /// or a blank message throws.
        /// </summary>
        public static Payload Parse(string payload)
        {
            if (string.IsNullOrWhiteSpace(payload))
                throw new ArgumentNullException($"{typeof(Payload)}.Parse: payload empty");

            var slashPos = payload.IndexOf('/');
            if (slashPos <= 0)
                throw new ArgumentNullException($"{typeof(Payload)}.Parse: payload[{payload}] has no Channel");

            var channel = payload.Substring(0, slashPos);
            var cmdAndMsg = payload.Substring(slashPos + 1);

            if (cmdAndMsg.Length < 1)
                return null;

            var colonPos = cmdAndMsg.IndexOf(':');
            if (colonPos == -1)
            {
                return new Payload(channel, cmdAndMsg);
            }

            if (colonPos == 0)
                throw new ArgumentNullException($"{typeof(Payload)}.Parse: Command empty in payload[{payload}]");

            var cmd = cmdAndMsg.Substring(0, colonPos);
            var msg = cmdAndMsg.Substring(colonPos + 1);
            if (string.IsNullOrWhiteSpace(msg))
                throw new ArgumentNullException($"{typeof(Payload)}.Parse: Message empty in payload[{payload}]");


            return new Payload(channel, cmd, msg);
        }
    }
}
