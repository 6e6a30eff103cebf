/*
 * Serializable condition and mission-objective records. Each record renders itself as a compact
 * string made of the left variable, the operator and the typed right value.
 */
using System;
using System.Linq;
using System.Text;
using UnityEngine;

namespace FF.Types.WorldState
{
    [Serializable]
    public class Cond 
    {
        public string lv;   // left var
        public string op;   // relop string
        public string rvT;  // right var type id, [b|i|s]
        
        public long   rvInt;
        public bool   rvBool;
        public string rvString;

        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append(lv);
            sb.Append(op);
            // rvT picks which of the three value fields is printed. For example, lv "hp", op ">=",
            // rvT "i" and rvInt 5 give "hp>=5". Booleans print as True or False, and an unknown
            // rvT prints no right value.
            switch (rvT)
            {
                case "i":
                    sb.Append(rvInt);
                    break;
                case "b":
                    sb.Append(rvBool);
                    break;
                case "s":
                    sb.Append(rvString);
                    break;
            }

            return sb.ToString();
        }
    }

    [Serializable]
    public class MissionObj
    {
        public string t;
        public Cond cond;

        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("[").Append(t).Append("]");
            // A null cond appends nothing, leaving just the bracketed t.
            sb.Append(cond);
            return sb.ToString();
        }
    }
}
