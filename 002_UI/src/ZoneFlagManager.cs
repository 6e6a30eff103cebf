/*
 * Runs a row of zone flags centred on the current zone and the clear sequence between zones.
 * `ExecuteZoneChange` checks whether the area advanced. If it did, all flags are refreshed and the
 * finish callback runs at once. Otherwise a staged sequence runs through
 * `m_eZoneClearAnimationState`: the centre flag plays CLEAR, and its animation event calls
 * `OnFinishClearAnimation`. `Update` then refreshes the flags and starts the map move. The move's
 * animation event plays the battle animation and invokes the finish callback.
 */
using GameData.JsonObject;
using UI.MainLobby;
using UnityEngine;
using static UI.MainLobby.ProgressMapDataHelper;

public class ZoneFlagManager : MonoBehaviour
{
    [SerializeField] private System.Collections.Generic.List<UIZoneFlag> m_listZoneFlags = null;
    [SerializeField] private Animator m_kZoneMoveAnimator = null;
    [SerializeField] private GameObject m_kMistObject = null;

    private ProgressMapDataHelper m_kMapDataHelper = null;
    private RectTransform m_kRectTransform = null;

    private int m_nZoneFlagsCount = 0;
    private int m_nSideZoneCount = 0;
    /// <summary>
    /// The centre is count / 2: 5 flags give index 2, and 4 flags also give index 2.
    /// </summary>
    private int m_nCenterZoneFlagIndex = 0;

    /// <summary>
    /// Set by `UpdateZoneFlagInfos`; `ExecuteZoneChange` compares the now-playing area against it.
    /// </summary>
    private int m_nCurrentArea = 0;

    private EZoneClearAnimationState m_eZoneClearAnimationState;

    private System.Action m_funcOnFinishAnimation = null;

    public void Initialize(ProgressMapDataHelper kMapDataHelper, System.Action funcOnFinishAnimation)
    {
        m_kMapDataHelper = kMapDataHelper;
        m_funcOnFinishAnimation = funcOnFinishAnimation;

        m_nZoneFlagsCount = m_listZoneFlags.Count;
        m_nSideZoneCount = m_nZoneFlagsCount / 2;
        m_nCenterZoneFlagIndex = m_nSideZoneCount;

        m_kRectTransform = gameObject.GetComponent<RectTransform>();

        for (int nCount = 0; nCount < m_nZoneFlagsCount; ++nCount)
        {
            m_listZoneFlags[nCount].Initialize(OnFinishClearAnimation);
        }
    }

    public void SetZoneFlags()
    {
        UpdateZoneFlagInfos();
        UpdateMistObject();
        m_listZoneFlags[m_nCenterZoneFlagIndex].PlayAnimation(EZoneFlagAnimationType.IDLE_BATTLE);
    }

    public EZoneClearState ExecuteZoneChange()
    {
        var nNowPlayingArea = m_kMapDataHelper.GetNowPlayingArea();

        // Only a higher area counts as an area clear; the same or a lower area is handled as an
        // order clear.
        var kZoneChangeType = nNowPlayingArea > m_nCurrentArea
            ? EZoneClearState.AREA_CLEAR
            : EZoneClearState.ORDER_CLEAR;

        switch (kZoneChangeType)
        {
            case EZoneClearState.ORDER_CLEAR:
                m_eZoneClearAnimationState = EZoneClearAnimationState.STEP_1_START_ZONE_CLEAR_ANIMATION;
                m_listZoneFlags[m_nCenterZoneFlagIndex].PlayAnimation(EZoneFlagAnimationType.CLEAR);
                UpdateMistObject();
                break;

            case EZoneClearState.AREA_CLEAR:
                // An area clear skips every animation stage and finishes immediately.
                SetZoneFlags();
                m_funcOnFinishAnimation?.Invoke();
                break;

            default:
                break;
        }

        return kZoneChangeType;
    }

    public void OnFinishClearAnimation()
    {
        // Only the state changes here; `Update` acts on it on the next frame.
        m_eZoneClearAnimationState = EZoneClearAnimationState.STEP_2_READY_MOVE_MAP_ANIMATION;
        m_listZoneFlags[m_nCenterZoneFlagIndex].PlayAnimation(EZoneFlagAnimationType.IDLE);
    }

    public Vector3 GetNextChallangeZoneFlagPosition()
    {
        return m_listZoneFlags[m_nCenterZoneFlagIndex].Position;
    }

    private void Update()
    {
        // Runs once per clear, because the state moves to step 3 afterwards.
        if (m_eZoneClearAnimationState != EZoneClearAnimationState.STEP_2_READY_MOVE_MAP_ANIMATION)
        {
            return;
        }

        UpdateZoneFlagInfos();
        MoveProgressMap();

        m_eZoneClearAnimationState = EZoneClearAnimationState.STEP_3_START_MOVE_MAP_ANIMTAION;
    }

    private void MoveProgressMap()
    {
        // The map's x is reset to a fixed position before the move animation starts.
        m_kRectTransform.anchoredPosition = new Vector2(144.0f, m_kRectTransform.anchoredPosition.y);
        m_kZoneMoveAnimator.SetTrigger("Move");
    }

    // Animation Event에서 호출됨
    private void OnMoveFinishProgressMap()
    {
        m_listZoneFlags[m_nCenterZoneFlagIndex].PlayAnimation(EZoneFlagAnimationType.IDLE_BATTLE);

        m_eZoneClearAnimationState = EZoneClearAnimationState.STEP_4_FINISH_ALL_ANIMATION;

        m_funcOnFinishAnimation?.Invoke();
    }

    private void UpdateZoneFlagInfos(bool bIsOnlyZoneNumberUpdate = false)
    {
        FieldZoneV2 kZone = m_kMapDataHelper.GetCurrZoneInfo();

        int nAreaNo = kZone.AreaNo;
        int nNowPlayingOrderNumber = kZone.order;

        // One order number per flag, in the same order as `m_listZoneFlags`.
        var nZoneOrderNumberList = m_kMapDataHelper.GetOrderNumberList(m_nZoneFlagsCount);

        int nCurrentOrderNumber = 0;
        UIZoneFlag kStageFlagObj = null;

        m_nCurrentArea = nAreaNo;
        for (int nCount = 0; nCount < m_nZoneFlagsCount; ++nCount)
        {
            kStageFlagObj = m_listZoneFlags[nCount];
            nCurrentOrderNumber = nZoneOrderNumberList[nCount];

            // 지역별로 order번호 UI만 보여줄때.
            if(bIsOnlyZoneNumberUpdate == true)
            {
                // The text-only path leaves each flag's animation and visibility unchanged.
                kStageFlagObj.SetAeraOrderNumberText(nAreaNo, nCurrentOrderNumber);
                continue;
            }

            kStageFlagObj.SetStageFlagInfo(nAreaNo, nCurrentOrderNumber, nNowPlayingOrderNumber);
        }
    }

    private void UpdateMistObject()
    {
        bool bIsNearLastZone = m_kMapDataHelper.IsNearLastZone();

        m_kMistObject.SetActive(bIsNearLastZone);
    }

    // OnEnable에서 재설정이 필요한 이유는 타이틀에서 팝업을 다시 그리는 경우 이 스크립트는 그대로 살아있는 상태로 남는데
    // 타이틀 팝업을 만들때 깃발을 보정해서 출력시켜주지 않으면 이상한 위치에 출력되어 버리기 때문에 해당 OnEnable를 통해서 보정할 수 있도록 추가했다.
    private void OnEnable()
    {
        // Only a sequence interrupted at steps 1 to 3 is reset; a finished or unstarted state is
        // left alone.
        if (m_eZoneClearAnimationState == EZoneClearAnimationState.STEP_0_NONE
            || m_eZoneClearAnimationState == EZoneClearAnimationState.STEP_4_FINISH_ALL_ANIMATION)
        {
            return;
        }

        // NONE is not step 2, so `Update` won't resume the interrupted move.
        m_eZoneClearAnimationState = EZoneClearAnimationState.NONE;
        m_kZoneMoveAnimator.SetTrigger("Idle");

        // Refreshes only the flag numbers, so no flag animations are triggered on re-enable.
        UpdateZoneFlagInfos(bIsOnlyZoneNumberUpdate: true);
    }

    private void OnDestroy()
    {
        m_listZoneFlags.Clear();
        m_listZoneFlags = null;
        m_kZoneMoveAnimator = null;
        m_kMistObject = null;
        m_kMapDataHelper = null;
    }
}
