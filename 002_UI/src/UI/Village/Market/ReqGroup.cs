using System;
using System.Collections.Generic;
using FENVOLIA.Backend;
using FF;

namespace UI.Village.Market
{
    /// <summary>
    /// A batch of game-server requests answered by one callback: AddReqToGroup queues
    /// "ctrl/func" calls with their parameters, Send sends them in order and hands every reply to
    /// the callback given at construction.
    /// </summary>
    public class ReqGroup
    {
        private readonly Action<L3FuncRes> _cbResponse;
        private readonly List<Action> _requests = new List<Action>();

        public ReqGroup(Action<L3FuncRes> cbResponse)
        {
            _cbResponse = cbResponse;
        }

        public void AddReqToGroup<T_FUNCPARAM>(string ctrl, string func, T_FUNCPARAM args) where T_FUNCPARAM : FuncParam
        {
            string cmd = $"{ctrl}/{func}";
            _requests.Add(() => Contexts.Start.Server.CallSeqNoAPI<T_FUNCPARAM>(cmd, args, l3FuncRes => _cbResponse?.Invoke(l3FuncRes)));
        }

        public void Send()
        {
            var requests = new List<Action>(_requests);
            _requests.Clear();
            requests.ForEach(request => request());
        }
    }
}
