/*
 * Wraps log data objects in serializable parameter holders. BaseParam creates its data of the
 * given type, calls FillStaticValues on it and records the concrete class name in name. GetData
 * hands the data back through the non-generic base, so callers can treat every parameter type
 * alike. The result classes form a chain in which each level adds fields.
 */
using System;
using FF.GameLog.LogData;

namespace FF.GameLog {
    [Serializable]
    public abstract class BaseParamBase {
        public string name;

        public abstract BaseData GetData();
    }

    [Serializable]
    public class BaseParam<LOG_DATA_T> : BaseParamBase where LOG_DATA_T : BaseData, new() {
        public LOG_DATA_T data;

        public BaseParam() {
            name = this.GetType().Name;
            data = new LOG_DATA_T();
            data.FillStaticValues();
        }

        public override BaseData GetData() { return data; }
    }

    [Serializable]
    public class L1CmdResLog {
        public string cec;
        public string em;
    }

    [Serializable]
    public class L2ApiResLog : L1CmdResLog {
        public string aec;
    }

    [Serializable]
    public class L3FuncResLog : L2ApiResLog {
        public L3FuncRes funcRes;
        [Serializable]
        public class L3FuncRes {
            public string fec;
            public string validateErrorMsg;

            /// <summary>
            /// Only the exact, case-sensitive string "OK" counts as success; null or any other
            /// value gives false.
            /// </summary>
            public bool IsOK { get { return fec == "OK"; } }
        }

    }
}
