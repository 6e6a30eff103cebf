/*
 * Serializable FuncResBase response carrying one int field, newSlotExpand.
 */
using System;

namespace FF.Res
{
    [Serializable]
    public class HeroExpandSlotLimit : FuncResBase
    {
        public int newSlotExpand;
    }
}
