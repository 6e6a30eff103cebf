using FENVOLIA.Backend;
using FF;
using FF.Res;
using UnityEngine.EventSystems;

namespace UI.Activity
{
    /// <summary>
    /// Click on a points milestone icon: a reached, unclaimed milestone is claimed with
    /// "activity/receiveNewRepresentative" for its task id (the request the day rows answer in
    /// WorkSheetItem.OnReceiveResponse); any other click shows the reward's info tooltip.
    /// </summary>
    public partial class WorkSheetUI
    {
        public void OnClick(int index, PointerEventData eventData, GameData.JsonObject.Act1002 act)
        {
            if (HasReceiveId(act.id) || act.mission.cond.rvInt > cur_Integral)
            {
                UIOpener.OpenInfoTooltipOrPopup(eventData, act.rewardValus[0]);
                return;
            }

            var param = new FF.Param.ReceiveNewRepresentative() { taskId = act.id };
            Contexts.Start.Server.CallSeqNoAPI("activity/receiveNewRepresentative", param, l3FuncRes =>
            {
                if (!l3FuncRes.IsOK())
                {
                    return;
                }

                var res = FuncHelper.FuncResFromL3Res<ReceiveNewRepresentative>(l3FuncRes);
                Contexts.World.ApplyChanges(res);
                foreach (var id in res.receive)
                {
                    AddReceiveId(id);
                    Contexts.World.worldActivityReceive.Values[1002].Add(id);
                    Contexts.World.ReplaceWorldActivityReceive(Contexts.World.worldActivityReceive.Values);
                }
                top_over[index].SetActive(true);
                top_get[index].SetActive(false);
                UIOpener.OpenCommonValuPopupUI(res.addValuResults);
                UpdateBtnState();
            });
        }
    }
}
