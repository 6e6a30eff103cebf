/*
 * Test window for saving, deleting and loading account snapshots by name. Enabling it starts a
 * refresh that empties the list and requests it again. The reply handler fills the list and clears
 * the refresh flag, and delete and load are ignored until then. Selecting a row copies its name
 * into the input field, and delete and load act on the selected row's name after a yes/no
 * confirmation.
 */
using System.Collections.Generic;
using FF;
using FF.Res;
using FENVOLIA.Backend;
using UnityEngine;
using UnityEngine.UI;

namespace UI.ContTest
{
    public partial class ContTestSnapshot : ContTestWindowBase
    {
        public AnimationButton SaveButton;
        public AnimationButton DeleteButton;
        public AnimationButton LoadButton;
        public InputField SnapshotNameInputField;
        public Text SnapshotNameInputText;
        public GameObject SnapshotInsts;
        public GameObject SnapshotEmpty;
        public GameObject SnapshotLoading;

        /// <summary>
        /// Rows currently shown; the reply handler appends to this list, and BeginRefresh clears it
        /// together with the row objects.
        /// </summary>
        private List<SnapshotInstUI> _snapshots = new List<SnapshotInstUI>();
        /// <summary>
        /// True from BeginRefresh until a list reply arrives.
        /// </summary>
        private bool _refreshing;

        public SnapshotInstUI GetSelectedSnapshot()
        {
            // Returns the first selected row, or null when none is selected.
            return _snapshots.Find(e => e.IsSelected());
        }
        protected void OnEnable()
        {
            // Listeners are added here and removed in OnDisable, so re-enabling the window does
            // not register them twice.
            SaveButton.OnClick.AddListener(OnSaveButtonPressed);
            DeleteButton.OnClick.AddListener(OnDeleteButtonPressed);
            LoadButton.OnClick.AddListener(OnLoadButtonPressed);

            // BeginRefresh runs before ListSnapshot so the old rows are gone before the reply adds
            // new ones.
            BeginRefresh();
            ListSnapshot();
        }

        protected void OnDisable()
        {
            SaveButton.OnClick.RemoveListener(OnSaveButtonPressed);
            DeleteButton.OnClick.RemoveListener(OnDeleteButtonPressed);
            LoadButton.OnClick.RemoveListener(OnLoadButtonPressed);
        }

        private void BeginRefresh()
        {
            _refreshing = true;
            _snapshots.Clear();
            SnapshotInsts.DestroyAllChildren();
            SnapshotEmpty.SetActive(false);
            SnapshotLoading.SetActive(true);
        }

        private void OnInstTouched(SnapshotInstUI instUI)
        {
            // Only one row stays selected: the touched row is selected and all others are cleared.
            foreach (var inst in _snapshots)
            {
                if (inst == instUI)
                {
                    inst.SetSelected(true);
                    SnapshotNameInputField.text = inst.NameText.text;
                }
                else
                {
                    inst.SetSelected(false);
                }
            }
        }

        private void OnDeleteButtonPressed()
        {
            if (_refreshing) return;

            var selectedSnapshot = GetSelectedSnapshot();
            if (selectedSnapshot == null)
            {
                SystemPopup.Instance.Open("Snapshot", $"Select snapshot to delete.",
                    MsgPopup.ButtonFlag.OK, null, false);
                return;
            }

            // The name is captured now, so the confirmation acts on this name even if the
            // selection changes afterwards.
            string ssname = selectedSnapshot.NameText.text;
            
            SystemPopup.Instance.Open("Snapshot", $"Are you sure to delete {ssname}?",
                MsgPopup.ButtonFlag.Yes | MsgPopup.ButtonFlag.No,
                () =>
                {
                    // Runs only when the user confirms with Yes.
                    Contexts.World.CallAccountDeleteSnapshot(ssname, (l3FuncRes) =>
                    {
                        if (!this) return;
                        FuncResBase r = FuncHelper.FuncResFromL3Res<FuncResBase>(l3FuncRes);
                        // Only an invalid-name failure gets its own message; other failures show
                        // nothing.
                        if (!r.IsOK && r.fec == "INVALID_SNAPSHOT_NAME")
                        {
                            SystemPopup.Instance.Open("Snapshot", $"ERROR: Invalid snapshot name: {ssname}",
                                MsgPopup.ButtonFlag.OK, null, false);
                        }

                        // The list is requested again after any reply.
                        ListSnapshot();
                    });
                });
        }

        private void OnLoadButtonPressed()
        {
            if (_refreshing) return;
            
            var selectedSnapshot = GetSelectedSnapshot();
            if (selectedSnapshot == null)
            {
                SystemPopup.Instance.Open("Snapshot", $"Select snapshot to load.",
                    MsgPopup.ButtonFlag.OK, null, false);
                return;
            }

            string ssname = selectedSnapshot.NameText.text;
            
            SystemPopup.Instance.Open("Snapshot", $"Load {ssname}?",
                MsgPopup.ButtonFlag.Yes | MsgPopup.ButtonFlag.No,
                () =>
                {
                    Contexts.World.CallAccountLoadSnapshot(ssname, (l3FuncRes) =>
                    {
                        FuncResBase r = FuncHelper.FuncResFromL3Res<FuncResBase>(l3FuncRes);
                        if (r.IsOK)
                        {
                            // A successful load logs the game out.
                            UIBattle.Instance.LogoutGame();
                        }
                        else if (r.fec == "INVALID_SNAPSHOT_NAME")
                        {
                            SystemPopup.Instance.Open("Snapshot", $"ERROR: Invalid snapshot name: {ssname}",
                                MsgPopup.ButtonFlag.OK, null, false);
                        }
                    });
                });
        }
    }
}
