/*
 * Persistent UI root that survives scene loads. The first instance becomes Instance and is marked
 * DontDestroyOnLoad. Initialize runs once: it creates the system popup under this object and the
 * toast message under toastMessageBase, then moves toastMessageBase to the last sibling so toasts
 * draw over the other children. OpenToastMessage relies on Initialize having run, because
 * toastMessage is set there.
 */
using UnityEngine;
using UI;

public class GlobalUI : MonoBehaviour {

    public static GlobalUI Instance;

    private bool isInitialized = false;

    private void Awake()
    {
        // Any later instance leaves Instance unchanged and is not marked persistent.
        if(Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
            isInitialized = false;
        }
    }


    public void Initialize()
    {
        // The guard turns repeated calls into no-ops.
        if (isInitialized)
            return;
        isInitialized = true;

        var popup = Contexts.Meta.AssetService.LoadAssetPrefab("ui_new", "SceneUI/System/SystemPopup").CreateInst(transform, false);
        popup.GetComponent<SystemPopup>().Initialize();

        var toastPrefab = Contexts.Meta.AssetService.LoadAssetPrefab("ui_new", "SceneUI/ToastMessage");
        var toast = toastPrefab.CreateInst(toastMessageBase, false);
        toastMessage = toast.GetComponent<ToastMessage>();
        toastMessageBase.SetAsLastSibling();
    }

    public GameObject UIRoot;

    public Transform toastMessageBase;

    private ToastMessage toastMessage;
    public void OpenToastMessage(string textOrTextID, params object[] values)
    {
        // Plays the popup sound, then shows the text or text ID formatted with the given values.
        Controllers.AudioController.PlaySFX("UI_MESSAGE_POPUP", false);
        toastMessage.Show(textOrTextID, values);

    }
}
