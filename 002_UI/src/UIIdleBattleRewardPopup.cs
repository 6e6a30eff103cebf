/*
 * Popup that shows idle battle rewards and collects them. `Initialize` caches contexts, starts the
 * elapsed-time display and writes per-minute rates. It then refreshes the reward info with `Setup`
 * as the follow-up. `Setup` sets the take button and shows either the empty message or a grid
 * built from the world's stacked reward entities plus stacked hero exp. `OnResponseTakeIdleStack`
 * applies the server result, logs it and closes the popup. It then queues the reward drop effects
 * and resets all idle stack state in the world context.
 */
using DarkableButtonComponents = global::ButtonComponents.DarkableButtonComponents;
using ButtonComponents;
using Entitas;
using FF;
using FF.Backend;
using static FF.GameInst;
using FF.GameLog;
using FF.GameLog.LogData.valu;
using FF.Res;
using FF.Types.Valu;
using FENVOLIA.Backend;
using System.Collections.Generic;
using UI;
using UI.ButtonComponents;
using UI.IconGrids;
using UI.MainLobby;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Views.Config;

public partial class UIIdleBattleRewardPopup : T2MenuUI
{
    public Text Gold;
    public Text Crystal;
    public Text Essence;

    [SerializeField] private DarkableButton m_kRewardTakeButton = null;

    [SerializeField] private GameObject m_kEmptyMessageObject = null;
    [SerializeField] private GameObject m_kRewardListContentsObject = null;
    [SerializeField] private ValuIconGrid m_kStackedRewardInfoValuIconGrid = null;

    private const string API_COMMAND_FIELD_UPDATE_IDLE_STACK = "field/updateIdleStack";
    private const string API_COMMAND_FIELD_TAKE_IDLE_STACK = "field/takeIdleStack";
    
    private UIBattle s_kUIBattle = null;
    private StartContext s_kStartContext = null;
    private FFGameServerBase s_kServer = null;

    private bool m_bHasIdleBattleReward = false;

    private ProgressMapDataHelper m_kMapDataHelper = null;

    /// <summary>
    /// Kept for the take response, where it selects the image counts of the drop effect.
    /// </summary>
    private int m_nIdleStackRewardStep = 0;
    private bool m_bIsClickGetRewardButton = false;

    [SerializeField] private UIIdleBattleElapsedTimeInfo m_kIdleBattleElapsedTimeInfo = null;

    public void Initialize(ProgressMapDataHelper kMapDataHelper, int nIdleStackRewardStep)
    {
        s_kUIBattle = UIBattle.Instance;
        s_kStartContext = Contexts.Start;
        s_kServer = s_kStartContext.Server;

        m_nIdleStackRewardStep = nIdleStackRewardStep;

        m_kMapDataHelper = kMapDataHelper;

        m_kIdleBattleElapsedTimeInfo.Initialize(m_kMapDataHelper, OnUpdateChestBox);
        m_kIdleBattleElapsedTimeInfo.StartAddedIdleBattleElapsedTime();

        // 초보자 지원 보상 금액 참조를 위한 변수
        double dRewardAmountAffectValue = m_kMapDataHelper.GetRewardAmountAffectValue();

        int nZone = m_kMapDataHelper.GetCurrZoneInfo().zone;
        // Each rate is the zone's drop per clear time scaled by the beginner support value, then
        // truncated; 12.7 × 1.5 = 19.05 becomes 19.
        long nGoldRewardAmountPerMinute = (long)(Contexts.World.GetIdleRewardDropCrnPerClearTime(CrnType.gold, nZone, true) * dRewardAmountAffectValue);
        long nCrystalRewardAmountPerMinute = (long)(Contexts.World.GetIdleRewardDropCrnPerClearTime(CrnType.crystal, nZone, true) * dRewardAmountAffectValue);
        long nEssenceRewardAmountPerMinute = (long)(Contexts.World.GetIdleRewardDropCrnPerClearTime(CrnType.essence, nZone, true) * dRewardAmountAffectValue);

        // "K" is appended as text; the value itself is not divided by 1000.
        Gold.text = string.Format("+ {0}K/m", nGoldRewardAmountPerMinute.ToString());
        Crystal.text = string.Format("+ {0}K/m", nCrystalRewardAmountPerMinute.ToString());
        Essence.text = string.Format("+ {0}K/m", nEssenceRewardAmountPerMinute.ToString());

        UpdateIdleBattleRewardInfo(Setup);
    }

    private void OnUpdateChestBox(double dIdleBattleStackedTime)
    {
       
    }

    private void Setup()
    {
        m_bHasIdleBattleReward = m_kMapDataHelper.HasIdleBattleReward();

        SetRewardTakeButton(m_bHasIdleBattleReward);
        SetStakedRewardInfo(m_bHasIdleBattleReward);
    }

    private void SetRewardTakeButton(bool bHasReward)
    {
        if(bHasReward == true)
        {
            // Dark marks the button as having nothing to collect.
            m_kRewardTakeButton.SetButtonState(DarkableButtonComponents.ButtonState.Normal, false);
        }
        else
        {
            m_kRewardTakeButton.SetButtonState(DarkableButtonComponents.ButtonState.Dark, false);
        }
    }

    private void SetStakedRewardInfo(bool bHasReward)
    {
        // The empty message is set before the early return, so a popup without rewards still shows
        // it.
        SetEmptyRewardMessage(bHasReward);

        if(bHasReward == false)
        {
            return;
        }

        List<ValuObj> kStackedRewardList = GetCurrenctStackedRewardList();

        m_kStackedRewardInfoValuIconGrid.Init(kStackedRewardList);
    }

    private List<ValuObj> GetCurrenctStackedRewardList()
    {
        var kWorldEntities = Contexts.World.GetGroup(WorldMatcher.WorldIdleStackValu).GetEntities();

        var kStackRewardValuList = new List<ValuObj>();
        
        // Hero Exp는 따로 처리 해준다. 따로 빼준이유는 Valu에 들어있지않기 때문이다. 
        ValuObj kStackedValuObj = null;
        // Hero exp comes first in the list, and only when positive; the stacked value is cast to
        // int.
        if (Contexts.World.worldIdleStackHeroExp.Value > 0)
        {
            kStackedValuObj = ValuObj.CreateValuHXP((int)Contexts.World.worldIdleStackHeroExp.Value);
            kStackRewardValuList.Add(kStackedValuObj);
        }
        
        foreach (var worldEntity in kWorldEntities)
        {
            kStackedValuObj = worldEntity.worldIdleStackValu.Value;
            kStackRewardValuList.Add(kStackedValuObj);
        }

        return kStackRewardValuList;
    }

    private void SetEmptyRewardMessage(bool bHasReward)
    {
        m_kRewardListContentsObject.SetActive(bHasReward);
        m_kEmptyMessageObject.SetActive(bHasReward == false);
    }

    // 닫기 버튼 클릭 이벤트.
    public void OnClickCloseButton()
    {
        // The icon grid is cleaned up before the popup closes.
        m_kStackedRewardInfoValuIconGrid.CleanUp();

        Close();
    }

    // 뒤로가기 버튼 터치 이벤트
    public override void OnAndroidBackButton()
    {
        OnClickCloseButton();
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();

        // `OnDestroy` cleans the grid again if it still exists, then drops every cached reference.
        if(m_kStackedRewardInfoValuIconGrid)
        {
            m_kStackedRewardInfoValuIconGrid.CleanUp(); //Coroutine 때문에 이런 처리가
        }
        
        m_kRewardTakeButton = null;
        m_kEmptyMessageObject = null;
        m_kRewardListContentsObject = null;
        s_kUIBattle = null;
        s_kStartContext = null;
        s_kServer = null;
        m_kMapDataHelper = null;
        m_bHasIdleBattleReward = false;
        m_kStackedRewardInfoValuIconGrid = null;
    }

    // 방치 보상 수령 응답 처리
    private void OnResponseTakeIdleStack(L3FuncRes l3FuncRes)
    {
        // On failure nothing is applied and the popup stays open.
        if (l3FuncRes.IsOK() == false)
        {
            return;
        }

        FieldTakeIdleStack kTakeIdleStack = FuncHelper.FuncResFromL3Res<FieldTakeIdleStack>(l3FuncRes);
        Contexts.World.ApplyChanges(kTakeIdleStack);
        GameLog.Log(new farming_reward(kTakeIdleStack.dropValus), false);

        // Unity's null check skips closing if the popup was already destroyed when the response
        // arrived. The steps below use only the int step field and global services.
        if (this)
        {
            OnClickCloseButton();
        }

        TakeIdleRewardEffectSO kEffectSO = TakeIdleRewardEffectSO.GetStatic();
        // The effect counts come from the reward step, not from the amounts actually dropped.
        TakeIdleRewardEffectSO.ImageAmountStep kImageAmountStep = kEffectSO.GetImageAmountStep(m_nIdleStackRewardStep);

        // These checks only test whether each currency is present with an amount.
        bool bHasGold = kTakeIdleStack.dropValus.Exists(kValu => kValu.IsCurrencyWithAmt(CrnType.gold));
        bool bHasCrystal = kTakeIdleStack.dropValus.Exists(kValu => kValu.IsCurrencyWithAmt(CrnType.crystal));
        bool bHasEssence = kTakeIdleStack.dropValus.Exists(kValu => kValu.IsCurrencyWithAmt(CrnType.essence));
        bool bHasHeroExp = kTakeIdleStack.heroExpAdded > 0;

        var imageValus = new List<ValuObj>();
        if (bHasGold)
        {
            imageValus.Add(ValuObj.CreateValuCRN(CrnType.gold, (long)kImageAmountStep.gold, false));
        }
        if (bHasCrystal)
        {
            imageValus.Add(ValuObj.CreateValuCRN(CrnType.crystal, (long)kImageAmountStep.crystal, false));
        }
        if (bHasEssence)
        {
            imageValus.Add(ValuObj.CreateValuCRN(CrnType.essence, (long)kImageAmountStep.essence, false));
        }
        if (bHasHeroExp)
        {
            imageValus.Add(ValuObj.CreateValuHXP(kImageAmountStep.heroExp));
        }

        // Each currency found gets one image-drop entry with the effect's count; hero exp is added
        // when `heroExpAdded` is positive.
        GameInst.EventManager.TriggerEvent<ITakeIdleRewardEventHandler>((handler, data) => handler.EnqueueIconImageDrops(imageValus, Vector3.zero));

        // A copy keeps `dropValus` intact; gold, crystal and essence are removed because they are
        // already shown as image drops, and everything else becomes an icon drop.
        var valusForIconDrop = new List<ValuObj>(kTakeIdleStack.dropValus);
        valusForIconDrop.RemoveAll(kValu => kValu.IsCurrencyWithAmt(CrnType.gold));
        valusForIconDrop.RemoveAll(kValu => kValu.IsCurrencyWithAmt(CrnType.crystal));
        valusForIconDrop.RemoveAll(kValu => kValu.IsCurrencyWithAmt(CrnType.essence));

        GameInst.EventManager.TriggerEvent<ITakeIdleRewardEventHandler>((handler, data) => handler.EnqueueValuIconDrops(valusForIconDrop));

        // Runs after `ApplyChanges`: the stack time, seconds, count and hero exp are reset so the
        // next popup starts from an empty stack.
        Contexts.World.ReplaceWorldIdleStackLastStackTime(kTakeIdleStack.idleLastStackTime);
        Contexts.World.ReplaceWorldIdleStackStackSeconds(0d);
        Contexts.World.ReplaceWorldIdleStackStackCount(0);
        Contexts.World.ReplaceWorldIdleStackHeroExp(0);

        // Destroying these entities empties the group that `GetCurrenctStackedRewardList` reads.
        foreach (var worldEntity in Contexts.World.GetGroup(WorldMatcher.WorldIdleStackValu).GetEntities())
        {
            worldEntity.Destroy();
        }

        // The hero exp gained here is added to the stacked hero exp counter.
        Contexts.World.AddHeroExpStacked(kTakeIdleStack.heroExpAdded);
        Controllers.AudioController.PlaySFX("UI_RECEIVE_REWARD_02", false);
    }
}
