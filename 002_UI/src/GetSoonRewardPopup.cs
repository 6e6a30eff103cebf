/*
 * Drives a popup for claiming stacked idle rewards early. Initialize caches the start context and
 * server, then passes Setup as the callback to UpdateIdleBattleRewardInfo. Setup reads the stacked
 * time, the free and paid claim counts and the diamond cost from the world context, and paints the
 * labels. ButtonActive then uses the freeCount and buyCount that Setup stored to show exactly one
 * of the three claim buttons. A successful server reply applies the changes, reruns Setup and
 * opens the reward popup, while Update rewrites the remaining-time label every frame.
 */
using DG.Tweening;
using FF;
using FENVOLIA.Backend;
using UI.ButtonComponents;
using UnityEngine;
using UnityEngine.UI;

public partial class GetSoonRewardPopup : UI.T2MenuUI
{
    [SerializeField] private BaseButton m_kFreeTakeButton = null;
    [SerializeField] private BaseButton m_kBuyTakeButton = null;
    [SerializeField] private BaseButton m_kNoTakeButton = null;

    [SerializeField] public Text m_kGetTimeText = null;
    [SerializeField] public Text m_kGetTimeHourText = null;
    [SerializeField] public Text m_LastTimeText = null;
    [SerializeField] public Text m_kBuyCountText = null;
    [SerializeField] public Text m_kFreeCountText = null;

    [SerializeField] public Text m_kUseDaimondText = null;

    /// <summary>
    /// Shortage colour, used for a count of zero and for a diamond cost above the player's
    /// holdings; _white marks the normal state.
    /// </summary>
    Color _red = new Color32(0xFF, 0x68, 0x4B, 0xFF);
    Color _white = new Color32(0xDB, 0xD9, 0xD3, 0xFF);

    // 구입 가능 횟수
    private int buyCount;
    private int freeCount;

    private StartContext s_kStartContext = null;
    private FF.Backend.FFGameServerBase s_kServer = null;

    public void Initialize()
    {
        s_kStartContext = Contexts.Start;
        s_kServer = s_kStartContext.Server;
        UpdateIdleBattleRewardInfo(() => Setup());
    }

    void Setup()
    {
        double gettime = Contexts.World.worldIdleStackIdleRewardTime.Value;

        // 포인트가 없을때는 0시간 0분 0초로 찍어준다.
        int hour = (int)System.Math.Floor(gettime / 3600);
        // Only whole hours are shown, with minutes and seconds fixed at zero: 5400 gives hour 1
        // and the label 01:00:00.
        m_kGetTimeHourText.text = string.Format("{0:D2}:{1:D2}:{2:D2}", hour, 0, 0);

        // 포인트가 없을때는 0분으로 표시한다.
        int minute = (int)System.Math.Floor(gettime / 60);
        // This is the total number of minutes, not the remainder after the hours, so the same 5400
        // shows 90 here.
        m_kGetTimeText.text = string.Format("快速获取{0}分钟的挂机收益", minute);

        // 무료 횟수 처리
        freeCount = Contexts.World.worldIdleStackFreeCount.Value;
        if (freeCount > 0)
        {
            m_LastTimeText.text = string.Format("{0:D2}:{1:D2}:{2:D2}", 0, 0, 0);

            m_kFreeCountText.color = _white;
            m_kFreeCountText.text = freeCount.ToString();
        }
        else
        {            
            m_kFreeCountText.color = _red;
            m_kFreeCountText.text = "0";
        }


        // 유료 구매 횟수 처리
        buyCount = Contexts.World.worldIdleStackBuyCount.Value;
        if (buyCount > 0)
        {            
            m_kBuyCountText.color = _white;
            m_kBuyCountText.text = buyCount.ToString();
        }
        else
        {            
            m_kBuyCountText.color = _red;
            m_kBuyCountText.text = "0";
        }

        // 다이아몬드 관련
        var diamondNum = Contexts.World.GetValuBoardCurrencyAmount(GameEnums.EValuBoardCurrencyType.DIAMOND);
        // Red when the held diamonds are below the cost, for example 40 held against a cost of 50;
        // equal amounts count as enough.
        m_kUseDaimondText.color = diamondNum < Contexts.World.worldIdleStackDiamondNum.Value ? _red : _white;
        m_kUseDaimondText.text = Contexts.World.worldIdleStackDiamondNum.Value.ToString();

        ButtonActive();
    }

    public void ButtonActive()
    {
        // 무료 횟수가 남아 있는경우
        m_kFreeTakeButton.gameObject.SetActive(freeCount > 0);
        // The three conditions exclude each other and together cover every case, so exactly one
        // button is visible: free whenever freeCount > 0, otherwise buy if buyCount > 0, otherwise
        // the no-take button.
        m_kBuyTakeButton.gameObject.SetActive(buyCount > 0 && !(freeCount > 0));
        m_kNoTakeButton.gameObject.SetActive(buyCount <= 0 && !(freeCount > 0));
    }

    void Update()
    {
        // Recomputed every frame from the open region's end time minus the game's start time, and
        // formatted as the remaining-time label, which replaces whatever Setup wrote there.
        string lastTimeText = Utilities.TextFormatter.FormatTimeStringByInGame(s_kStartContext.GetGDGachaRegionOpenForNow().edT - s_kStartContext.startGameTime.Value);

        m_LastTimeText.text = lastTimeText;
        
    }

    public void OnClickCloseButton()
    {
        Close();
    }
    
    public override void OnAndroidBackButton()
    {
        OnClickCloseButton();
    }    

    protected override void OnDestroy()
    {
        base.OnDestroy();

        m_kFreeTakeButton = null;
        m_kBuyTakeButton = null;
        m_kNoTakeButton = null;

        m_kGetTimeText = null;
        m_LastTimeText = null;
        m_kBuyCountText = null;
        m_kFreeCountText = null;


        m_kGetTimeHourText = null;

        s_kStartContext = null;
        s_kServer = null;
    }

    #region ========== 네트워크 ========== 

    private void OnUpdateIdleBattleRewardInfo(L3FuncRes l3FuncRes)
    {
        // Only an OK result is handled; any other result leaves the popup as it was.
        if (l3FuncRes.IsOK())
        {
            FF.Res.FieldGetFreeIdleStackInfo funcResGetIdleRewardInfo = FuncHelper.FuncResFromL3Res<FF.Res.FieldGetFreeIdleStackInfo>(l3FuncRes);

            // The stack update is applied before the general changes, and Setup runs only after
            // both, so the labels and buttons read the updated world values.
            Contexts.World.ApplyQuickStackUpdate(funcResGetIdleRewardInfo.getFreeIdleStack);
            Contexts.World.ApplyChanges(funcResGetIdleRewardInfo);
            Setup();

            UIOpener.OpenCommonValuPopupUI(funcResGetIdleRewardInfo.getFreeIdleStack.addValuResults);
        }
    }

    #endregion
}
