using FF;

namespace UI.ContTest
{
    /// <summary>
    /// Snapshot list and save: "snapshot/listSnapshot" is answered in OnListSnapshotRes;
    /// "snapshot/saveSnapshot" saves the account under the typed name and then refreshes the list.
    /// </summary>
    public partial class ContTestSnapshot
    {
        private void ListSnapshot()
        {
            BeginRefresh();
            Contexts.Start.Server.CallSeqNoAPI("snapshot/listSnapshot", new FF.Param.SnapshotListSnapshot(), OnListSnapshotRes);
        }

        private void OnSaveButtonPressed()
        {
            if (_refreshing) return;

            string ssname = SnapshotNameInputField.text;
            if (string.IsNullOrEmpty(ssname))
            {
                SystemPopup.Instance.Open("Snapshot", "Enter a snapshot name.", MsgPopup.ButtonFlag.OK, null, false);
                return;
            }

            ContTestRequest.Send("snapshot/saveSnapshot", new FF.Param.SnapshotSaveSnapshot() { ssname = ssname }, res =>
            {
                if (!this) return;
                ListSnapshot();
            });
        }
    }
}
