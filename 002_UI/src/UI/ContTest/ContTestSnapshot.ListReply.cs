/*
 * Handles the reply to the snapshot list request. It builds one selectable row per snapshot and
 * shows the empty marker when there are none. It then ends the refresh state so delete and load
 * are accepted again.
 */
using System;
using System.Linq;
using FF;
using FF.Res;
using FENVOLIA.Backend;

namespace UI.ContTest
{
    public partial class ContTestSnapshot
    {
        private void OnListSnapshotRes(L3FuncRes l3FuncRes)
        {
            // The window may be destroyed before the reply arrives; Unity's destroyed-object check
            // makes this false in that case.
            if (!this) return;
            SnapshotListSnapshot res = FuncHelper.FuncResFromL3Res<SnapshotListSnapshot>(l3FuncRes);

            if (res.IsOK)
            {
                // Rows are built in reverse of the order the reply lists them.
                foreach (var cliInfo in res.snapshots.AsEnumerable().Reverse())
                {
                    // createDate is seconds since the Unix epoch. ToLocalTime treats this
                    // unspecified-kind value as UTC, so 0 becomes 1970-01-01 00:00:00 shifted to
                    // the local zone.
                    DateTime date = new DateTime(1970, 1, 1);
                    date = date.AddSeconds(cliInfo.createDate);
                    date = date.ToLocalTime();

                    string dateString = date.ToString("yyMMdd HH:mm:ss");

                    var ui = Contexts.Meta.AssetService.LoadAssetPrefabUI("Common/SnapshotInst")
                        .CreateInst(SnapshotInsts.transform)
                        .GetComponent<SnapshotInstUI>();

                    ui.Init(cliInfo.name ,dateString);
                    ui.SnapshotInstSelected.AddListener(OnInstTouched);
                    _snapshots.Add(ui);
                }

                SnapshotEmpty.SetActive(res.snapshots.Count == 0);
            }

            // Runs whether or not the request succeeded, so a failed list still clears the loading
            // state.
            SnapshotLoading.SetActive(false);
            _refreshing = false;
        }
    }
}
