/*
 * Test menu panel that holds the buttons TestMainSceneController wires up, plus a snapshot panel.
 * OnEnable finds the version-info text fields by child name and subscribes three snapshot
 * handlers; OnDisable removes the same three. When a snapshot loads, the panel closes and
 * GoToTitle's click is invoked, which the controller turns into a change to "LoadingScene".
 */
using FFScene;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TestMainSceneUI : MonoBehaviour
{
    public Button SnapshotButton;
    public GameObject SnapshotUI;

    LocalizedText _version;
    LocalizedText _dataRev;
    LocalizedText _operaRev;
    LocalizedText _planName;
    LocalizedText _serverURL;

    public Button StartGame;
    public Button GoToTitle;
    public Button TestScene1;

    void OnEnable()
    {
        // versions
        GameObject go = this.FindDeepChild("VersionInfo");
        // Each field is found by name at VersionInfo, then <Name>Info, then Value.
        _version = go.FindDeepChild("BuildInfo").FindDeepChild("Value").GetComponent<LocalizedText>();
        _dataRev = go.FindDeepChild("DataInfo").FindDeepChild("Value").GetComponent<LocalizedText>();
        _operaRev = go.FindDeepChild("OperaInfo").FindDeepChild("Value").GetComponent<LocalizedText>();
        _planName = go.FindDeepChild("PlanInfo").FindDeepChild("Value").GetComponent<LocalizedText>();
        _serverURL = go.FindDeepChild("ServerInfo").FindDeepChild("Value").GetComponent<LocalizedText>();

        // Listeners are added on enable and removed on disable, so enabling the panel again does
        // not add duplicates.
        SnapshotButton.onClick.AddListener(OnSnapshotButton);
        this.SnapshotUI.GetComponent<SnapshotUI>().CloseButton.OnClick.AddListener(OnSnapshotCloseButton);
        this.SnapshotUI.GetComponent<SnapshotUI>().SnapshotLoaded.AddListener(OnSnapshotLoaded);
    }

    void OnDisable()
    {
        SnapshotButton.onClick.RemoveListener(OnSnapshotButton);
        this.SnapshotUI.GetComponent<SnapshotUI>().CloseButton.OnClick.RemoveListener(OnSnapshotCloseButton);
        this.SnapshotUI.GetComponent<SnapshotUI>().SnapshotLoaded.RemoveListener(OnSnapshotLoaded);
    }

    public void OnSnapshotButton()
    {
        this.SnapshotUI.SetActive(true);
    }

    public void OnSnapshotCloseButton()
    {
        this.SnapshotUI.SetActive(false);
    }


    public void OnSnapshotLoaded()
    {
        this.SnapshotUI.SetActive(false);
        // Invoke runs the button's listeners just as a press would, including the controller's
        // _sceneFinished guard.
        GoToTitle.onClick.Invoke();
    }
}
