/*
 * One flag on the progress map. `SetStageFlagInfo` stores the area and a 1-based order number and
 * plays cleared or idle relative to the zone being played. It hides the flag when the order is
 * negative and loads the region's flag prefab when the region changes. `PlayAnimation` maps an
 * enum to an animator trigger and remembers the last one. `OnEnable` re-fires the last trigger so
 * a re-enabled flag returns to the same pose. The end of the clear animation reports back through
 * an animation event.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIZoneFlag : MonoBehaviour
{
    [SerializeField] private Text m_kStageNumberText = null;
    [SerializeField] private Animator m_kAnimator = null;
    [SerializeField] private GameObject m_kFlagParentObject = null;
    [SerializeField] private GameObject m_kShadowObject = null;
    [SerializeField] private GameObject m_kStageNumberObject = null;

    private int m_nAreaNumber = 0;
    private int m_nOrderNumber = 0;

    private System.Action m_funcOnFinishClearAnimation = null;

    /// <summary>
    /// Stays NONE until `SetStageFlagInfo` first runs, and `OnEnable` replays nothing before then.
    /// </summary>
    private EZoneFlagActiveState m_eActiveState = EZoneFlagActiveState.NONE;
    private EZoneFlagAnimationType m_eLastTriggeredAnimType = EZoneFlagAnimationType.NONE;

    public GameObject FlagSlot;

    private string _flagID;

    private GameObject _flag;

    public Vector3 Position
    {
        get
        {
            return m_kFlagParentObject.transform.position;
        }
    }

    public void Initialize(System.Action funcOnFinishClearAnimation)
    {
        m_funcOnFinishClearAnimation = funcOnFinishClearAnimation;
    }

    private void OnEnable()
    {
        if(m_eActiveState == EZoneFlagActiveState.NONE)
        {
            return;
        }

        switch(m_eLastTriggeredAnimType)
        {
            case EZoneFlagAnimationType.IDLE:
                PlayAnimation(EZoneFlagAnimationType.IDLE);
                break;

            // A flag re-enabled during or after CLEAR comes back in the battle pose, so the clear
            // animation and its finish callback are not replayed.
            case EZoneFlagAnimationType.CLEAR:
            case EZoneFlagAnimationType.IDLE_BATTLE:
                PlayAnimation(EZoneFlagAnimationType.IDLE_BATTLE);
                break;

            case EZoneFlagAnimationType.CLEARED:
                PlayAnimation(EZoneFlagAnimationType.CLEARED);
                break;
        }
    }

    // 지역별로 지역정보를 입력하고 해당 지역에 따른 Idle,Cleared 애니메이션을 출력시켜준다.
    public void SetStageFlagInfo(int nAreaNumber, int nOrderNumber, int nNowPlayingOrder)
    {
        m_nAreaNumber = nAreaNumber;
        // Stored 1-based for display: area 3 with order 0 is shown as "3-1".
        m_nOrderNumber = nOrderNumber + 1;
        m_eActiveState = EZoneFlagActiveState.SET_FINISH;

        // A negative order hides the flag parts, but the area's flag prefab is still loaded below.
        if(nOrderNumber < 0)
        {
            SetVisible(false);
        }
        else
        {
            // 현재 순서 번호와 도전중인 순서를 비교해서 클리어 상태를 보여줌
            SetFlagAnimation(nOrderNumber, nNowPlayingOrder);

            SetVisible(true);

            SetAreaOrederNumberText();
        }

        var fieldArea = Contexts.GameData.Get<GameData.JsonObject.FieldArea>(nAreaNumber);
        var flagID = $"PMF_{fieldArea.Region}";
        // The prefab is replaced only when the region changes, so refreshes within one region keep
        // the existing instance.
        if (_flagID != flagID)
        {
            _flagID = flagID;
            Destroy(_flag);
            var flagAsset = Contexts.Meta.AssetService.LoadAssetPrefab("ui", $"MainScreen/MainLobby/ProgressMapFlags/{_flagID}");
            _flag = flagAsset.CreateInst(FlagSlot.transform);
        }
    }

    private void SetFlagAnimation(int nOrderNumber, int nNowPlayingOrder)
    {
        // An equal order triggers nothing here; the manager plays the battle animation on its
        // center flag itself.
        if (nOrderNumber < nNowPlayingOrder)
        {
            PlayAnimation(EZoneFlagAnimationType.CLEARED);
        }
        else if (nOrderNumber > nNowPlayingOrder)
        {
            PlayAnimation(EZoneFlagAnimationType.IDLE);
        }
    }

    public void PlayAnimation(EZoneFlagAnimationType eType)
    {
        string strAnimName = string.Empty;

        switch (eType)
        {
            case EZoneFlagAnimationType.IDLE:
                strAnimName = "Idle";
                break;

            case EZoneFlagAnimationType.CLEAR:
                strAnimName = "Clear";
                break;

            case EZoneFlagAnimationType.CLEARED:
                strAnimName = "Cleared";
                break;

            case EZoneFlagAnimationType.IDLE_BATTLE:
                strAnimName = "IdleBattle";
                break;

            // Unknown types return early, so the last trigger is not overwritten.
            default:
                return;
        }

        m_eLastTriggeredAnimType = eType;
        m_kAnimator.SetTrigger(strAnimName);
    }

    public void SetAeraOrderNumberText(int nAreaNumber, int nOrderNumber)
    {
        m_nAreaNumber = nAreaNumber;
        m_nOrderNumber = nOrderNumber + 1;

        SetAreaOrederNumberText();
    }

    private void SetAreaOrederNumberText()
    {
        m_kStageNumberText.text = m_nAreaNumber + "-" + m_nOrderNumber;
    }

    // Animation event
    private void OnFinishClearAnimtaion()
    {
        // Called by an animation event; `Initialize` must have supplied the callback first.
        m_funcOnFinishClearAnimation();
    }

    private void SetVisible(bool bIsVisible)
    {
        m_kFlagParentObject.SetActive(bIsVisible);
        m_kShadowObject.SetActive(bIsVisible);
        m_kStageNumberObject.SetActive(bIsVisible);
    }

    private void OnDestroy()
    {
        m_kStageNumberText = null;
        m_kAnimator = null;
        m_funcOnFinishClearAnimation = null;
    }
}
