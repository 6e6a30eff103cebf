/*
 * Manages the list of saved snapshots. OnEnable wires the buttons, clears the rows, shows the
 * loading marker and calls ListSnapshot. GetSnapshotResult builds one SnapshotInstUI row per
 * returned snapshot. Touching a row selects only that row and copies its name into the input
 * field. Delete and Load ask for confirmation, call the Account context, show an error popup for
 * INVALID_SNAPSHOT_NAME, and a successful load raises SnapshotLoaded. _refreshing blocks delete
 * and load while the list is being rebuilt.
 */
using Res = FF.Res;
using UnityEngine;
using UI;
using UnityEngine.UI;
using UnityEngine.Events;
using System.Collections.Generic;
using System.Linq;
using FF;
using FENVOLIA.Backend;
using FENVOLIA.Unity;

public partial class SnapshotUI : MonoBehaviour 
{
    public AnimationButton CloseButton;
    public AnimationButton SaveButton;
    public AnimationButton DeleteButton;
    public AnimationButton LoadButton;
    public InputField SnapshotNameInputField;
    public Text SnapshotNameInputText;
    public GameObject SnapshotInsts;
    public GameObject SnapshotEmpty;
    public GameObject SnapshotLoading;

    private List<SnapshotInstUI> _snapshots = new List<SnapshotInstUI>();
	private bool _refreshing = false;
    public UnityEvent SnapshotLoaded;

	private void GetSnapshotResult(L3FuncRes l3FuncRes)
    {
        var r = FuncHelper.FuncResFromL3Res<Res.SnapshotListSnapshot>(l3FuncRes);

        if (r.IsOK)
        {
            // Rows are made in reverse order of the response, so the last entry becomes the first
            // child.
            foreach(var snapshot in r.snapshots.Reverse<Res.SnapshotListSnapshot.CliInfo>())
            {
                var ssName = snapshot.name;

                // createDate is in seconds since 1970-01-01. The Unspecified kind is treated as
                // UTC by ToLocalTime. Example: 86400 becomes 1970-01-02 00:00:00, shown at UTC+0
                // as "700102 00:00:00".
                System.DateTime dt = new System.DateTime(1970, 1, 1);
                dt = dt.AddSeconds(snapshot.createDate);
                dt = dt.ToLocalTime();
                string formattedDate = dt.ToString("yyMMdd HH:mm:ss");

                GameObject ssui = Contexts.Meta.AssetService.LoadAssetPrefabUI("Common/SnapshotInst").CreateInst(SnapshotInsts.transform, false);
                var snapshotInstUI = ssui.GetComponent<SnapshotInstUI>();
                snapshotInstUI.Init(ssName, formattedDate);
                snapshotInstUI.SnapshotInstSelected.AddListener(OnInstTouched);
                _snapshots.Add(snapshotInstUI);
            }

            // The empty marker is updated only on success. On failure it stays hidden, but the
            // loading marker and _refreshing are still cleared below.
            SnapshotEmpty.SetActive(r.snapshots.Count == 0);
        }

        SnapshotLoading.SetActive(false);
        _refreshing = false;
    }

    public SnapshotInstUI GetSelectedSnapshot()
    {
        // Returns the first selected row, or null when none is selected.
        return _snapshots.Find(e => e.IsSelected());
    }

	private void BeginRefresh()
	{
        _refreshing = true;

        // The list and the child rows are cleared together, so _snapshots always matches what is
        // shown.
        _snapshots.Clear();
        UI.GameObjectEx.DestroyAllChildren(SnapshotInsts);

        SnapshotEmpty.SetActive(false);
        SnapshotLoading.SetActive(true);
    }
	
	private void OnEnable()
	{
        SaveButton.OnClick.AddListener(OnSaveButtonPressed);
        DeleteButton.OnClick.AddListener(OnDeleteButtonPressed);
        LoadButton.OnClick.AddListener(OnLoadButtonPressed);

        BeginRefresh();
        ListSnapshot();
	}

	private void OnDisable()
	{
        SaveButton.OnClick.RemoveListener(OnSaveButtonPressed);
        DeleteButton.OnClick.RemoveListener(OnDeleteButtonPressed);
        LoadButton.OnClick.RemoveListener(OnLoadButtonPressed);
    }

    private void OnInstTouched(SnapshotInstUI instUI)
    {
        foreach(var ss in _snapshots)
        {
            if (ss == instUI)
            {
                ss.SetSelected(true);
                SnapshotNameInputField.text = ss.NameText.text;
            }
            else
            {
                ss.SetSelected(false);
            }
        }
    }

    private void OnDeleteButtonPressed()
    {
        if (_refreshing)
            return;

        var ss = GetSelectedSnapshot();
        if (ss == null)
        {
            SystemPopup.Instance.Open("Snapshot", "Select snapshot to delete.", MsgPopup.ButtonFlag.OK, null, false);
            return;
        }

        string ssname = ss.NameText.text;
        // The name is captured before the popup, so the callback uses it even if the selection
        // changes in between.
        SystemPopup.Instance.Open("Snapshot", "Are you sure to delete " + ssname + "?", MsgPopup.ButtonFlag.Yes | MsgPopup.ButtonFlag.No,
        () => {
            Contexts.Account.DeleteSnapshot(ssname, (l3FuncRes) =>
            {
                var r = FuncHelper.FuncResFromL3Res<FF.FuncResBase>(l3FuncRes);
                if (!r.IsOK)
                {
                    if (r.fec == "INVALID_SNAPSHOT_NAME")
                    {
                        SystemPopup.Instance.Open("Snapshot", "ERROR: Invalid snapshot name: " + ssname, MsgPopup.ButtonFlag.OK, null, false);
                    }
                }

                // The list is requested again whether or not the delete succeeded. Error codes
                // other than INVALID_SNAPSHOT_NAME show nothing.
                ListSnapshot();
            });
        }, false);
    }

    private void OnLoadButtonPressed()
    {
        if (_refreshing)
            return;

        var ss = GetSelectedSnapshot();
        if (ss == null)
        {
            SystemPopup.Instance.Open("Snapshot", "Select snapshot to load.", MsgPopup.ButtonFlag.OK, null, false);
            return;
        }

        string ssname = ss.NameText.text;
        SystemPopup.Instance.Open("Snapshot", "Load " + ssname + "?", MsgPopup.ButtonFlag.Yes | MsgPopup.ButtonFlag.No,
        () => 
        {
            Contexts.Account.LoadSnapshot(ssname, (l3FuncRes) =>
            {
                var r = FuncHelper.FuncResFromL3Res<FF.FuncResBase>(l3FuncRes);
                if (r.IsOK)
                {
                    // Only a successful load raises the event; failures end in at most the error
                    // popup.
                    SnapshotLoaded.Invoke();
                }
                else
                {
                    if (r.fec == "INVALID_SNAPSHOT_NAME")
                    {
                        SystemPopup.Instance.Open("Snapshot", "ERROR: Invalid snapshot name: " + ssname, MsgPopup.ButtonFlag.OK, null, false);
                    }
                }
            });
        }, false);
    }

	// Use this for initialization
	void Start ()
    {
    }
}
