/*
 * Serializable container of CustomData entries, each pairing an integer id with a ValuObj value.
 */
using System;
using System.Collections.Generic;

namespace FF.Res
{
    [Serializable]
    public class CustomDatas
    {
        public List<CustomData> CustomDataList;

        public class CustomData
        {
            public int id;
            public FF.Types.Valu.ValuObj valus;
        }

    }
}
