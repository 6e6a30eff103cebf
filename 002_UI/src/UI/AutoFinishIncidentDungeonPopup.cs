using FENVOLIA.Backend;
using FF;
using FF.GameOpera.JsonObject;
using UnityEngine.Events;

namespace UI
{
    /// <summary>
    /// Quick clear of an incident dungeon ("tdIncident/autoFinish" for the open instance). A
    /// successful clear shows the rewards and raises AutoFinishedEvent; an instance that is no
    /// longer open (CONTOPEN_INVALID) raises ExpiredEvent. The lobby closes the popup on either.
    /// </summary>
    public class AutoFinishIncidentDungeonPopup : T2MenuUI
    {
        public UnityEvent AutoFinishedEvent = new UnityEvent();
        public UnityEvent ExpiredEvent = new UnityEvent();

        private ContOpenFeat _feat;
        private string _instID;
        private string _openID;

        public void Init(ContOpenFeat feat, string instID, string openID)
        {
            _feat = feat;
            _instID = instID;
            _openID = openID;
        }

        public void OnClickAutoFinishButton()
        {
            UIOpener.OpenLoadingUI("tdIncident/autoFinish");
            var param = new FF.Param.TDIncidentAutoFinish() { openID = _openID };
            Contexts.Start.Server.CallSeqNoAPI("tdIncident/autoFinish", param, OnAutoFinishResp);
        }

        public void OnClickCancelButton()
        {
            Close();
        }

        private void OnAutoFinishResp(L3FuncRes l3FuncRes)
        {
            UIOpener.CloseLoadingUI("tdIncident/autoFinish");
            if (l3FuncRes.IsOK())
            {
                var res = FuncHelper.FuncResFromL3Res<FF.Res.TDIncidentAutoFinish>(l3FuncRes);
                Contexts.World.ApplyChanges(res);
                UIOpener.OpenCommonValuPopupUI(res.addValuResults);
                AutoFinishedEvent.Invoke();
            }
            else if (l3FuncRes.fec == "CONTOPEN_INVALID")
            {
                ExpiredEvent.Invoke();
            }
        }
    }
}
