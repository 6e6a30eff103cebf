/*
 * Read, receive and delete timestamps of a message, where zero means the step has not happened.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace World.MsgMgr
{
    [World]
    public class MsgStateComponent : IComponent
    {
        public double ReadTime;//系统信使不记录(T.在后台时)
        public double RcvTime;
        public double DelTime;

        /// <summary>
        /// True once received or deleted; reading alone does not count.
        /// </summary>
        public bool UserActioned
        {
            get { return (RcvTime != 0f || DelTime != 0f); }
        }
        /// <summary>
        /// True once read or deleted.
        /// </summary>
        public bool UserActionedEmptyValu {
            get { return (ReadTime != 0f || DelTime != 0f); }
        }
    }

}
