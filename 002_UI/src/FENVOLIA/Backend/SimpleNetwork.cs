using System;
using System.Collections;
using System.Collections.Generic;
using FF.Types.Valu;

namespace FENVOLIA.Backend
{
    // Sends a session command whose parameters are given as key/value pairs instead of a FuncParam
    // class. The loading UI is held under the command name until the answer comes; the callback
    // closes it on an OK answer, any other answer closes it here. The command goes out at the end of the frame, after the caller has added its pairs.
    public class SimpleNetwork
    {
        private static SimpleNetwork s_kInstance;

        public static SimpleNetwork GetInstance()
        {
            return s_kInstance ?? (s_kInstance = new SimpleNetwork());
        }

        public KVRequest LockEncryptTrans(string strCmd, Action<L3FuncRes> cbGood)
        {
            FF.UIOpener.OpenLoadingUI(strCmd);
            var kReq = new KVRequest();
            Contexts.Start.Server.StartCoroutine(SendAtEndOfFrame(strCmd, kReq, cbGood));
            return kReq;
        }

        private IEnumerator SendAtEndOfFrame(string strCmd, KVRequest kReq, Action<L3FuncRes> cbGood)
        {
            yield return new UnityEngine.WaitForEndOfFrame();
            Contexts.Start.Server.CallSeqNoAPI(strCmd, kReq, l3FuncRes =>
            {
                cbGood(l3FuncRes);
                if (!l3FuncRes.IsOK()) FF.UIOpener.CloseLoadingUI(strCmd);
            }, strJsError => FF.UIOpener.CloseLoadingUI(strCmd));
        }

        // The pairs, written as the command's prmFunc JSON object.
        public class KVRequest : FuncParam, IReadOnlyDictionary<string, object>
        {
            private readonly Dictionary<string, object> m_dicPD = new Dictionary<string, object>();

            public KVRequest AddPD(ValuKVPair kPair)
            {
                m_dicPD[kPair.Key] = kPair.VA.Value;
                return this;
            }

            public object this[string key] => m_dicPD[key];
            public IEnumerable<string> Keys => m_dicPD.Keys;
            public IEnumerable<object> Values => m_dicPD.Values;
            public int Count => m_dicPD.Count;
            public bool ContainsKey(string key) => m_dicPD.ContainsKey(key);
            public bool TryGetValue(string key, out object value) => m_dicPD.TryGetValue(key, out value);
            public IEnumerator<KeyValuePair<string, object>> GetEnumerator() => m_dicPD.GetEnumerator();
            IEnumerator IEnumerable.GetEnumerator() => m_dicPD.GetEnumerator();
        }
    }
}
