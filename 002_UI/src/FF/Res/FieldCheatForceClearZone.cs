/*
 * Serializable FuncResBase response carrying one int field, nextZone.
 */
using System;

namespace FF.Res
{    
     [Serializable]
    public class FieldCheatForceClearZone : FuncResBase
    {
        public int nextZone;
    }
}
