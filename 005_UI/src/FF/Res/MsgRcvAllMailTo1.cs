using System;
using System.Collections.Generic;
using FF.Types.Valu;

namespace FF.Res
{
    /// <summary>
    /// Server result for claiming several mails in one request: the GUIDs received and the
    /// resulting value changes.
    /// </summary>
    [Serializable]
    public class MsgRcvAllMailTo1 : FuncResBase
    {
        // The messages recieved successfully and cleanly.
        public List<string> rcvdMsgs;

        public List<AddValuResult> addValuResults;
    }
}
