using FF;
using UI;
using FENVOLIA.Backend;

/// <summary>
/// The list and save requests of the snapshot window: "snapshot/listSnapshot" rebuilds the rows
/// (GetSnapshotResult), "snapshot/saveSnapshot" saves under the name typed in and then lists again.
/// </summary>
public partial class SnapshotUI
{
    private void ListSnapshot()
    {
        BeginRefresh();
        Contexts.Start.Server.CallSeqNoAPI("snapshot/listSnapshot", new FF.Param.SnapshotListSnapshot(), GetSnapshotResult);
    }

    private void OnSaveButtonPressed()
    {
        if (_refreshing)
            return;

        string ssname = SnapshotNameInputField.text;
        if (string.IsNullOrEmpty(ssname))
        {
            SystemPopup.Instance.Open("Snapshot", "Enter a snapshot name.", MsgPopup.ButtonFlag.OK, null, false);
            return;
        }

        Contexts.Start.Server.CallSeqNoAPI("snapshot/saveSnapshot", new FF.Param.SnapshotSaveSnapshot() { ssname = ssname }, (l3FuncRes) =>
        {
            var r = FuncHelper.FuncResFromL3Res<FF.FuncResBase>(l3FuncRes);
            if (!r.IsOK && r.fec == "INVALID_SNAPSHOT_NAME")
            {
                SystemPopup.Instance.Open("Snapshot", "ERROR: Invalid snapshot name: " + ssname, MsgPopup.ButtonFlag.OK, null, false);
            }

            ListSnapshot();
        });
    }
}
