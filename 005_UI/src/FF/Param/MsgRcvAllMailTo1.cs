/*
 * Serializable FuncParam payload that carries a list of message GUID strings.
 */
using System;
using System.Collections.Generic;
using FENVOLIA.Backend;

namespace FF.Param
{
    [Serializable]
    public class MsgRcvAllMailTo1 : FuncParam
    {
        public List<string> msgGUIDs;
    }
}
