/*
 * Five guide steps lead the player from collecting the idle reward to leveling up a unit.
 * Readiness comes from two world play counters, not from recorded step completion. Steps 1 and 2
 * run while "idlereward#take" is zero, and steps 3 to 5 run once it is above zero and while
 * "unit#levelup" is still zero. Within each phase, the visible UI decides which step applies.
 * Every step only shows a pointer, found by searching components or named children, and hides it
 * again.
 */
using UI;

namespace FF.Guide.TakeIdleAndLevelUp
{
    public class Step01_OpenIdleDrop : GuideStep
    {
        internal override bool IsStepReady()
        {
            if (!ViewCtx.GetBattleUI().IsAnyBaseCoveringUIOpen() &&
                Contexts.World.GetWSPlayCount("idlereward#take") == 0)
            {
                return true;
            }
        
            return false;
        }

        //가이드 시작지점
        protected override void ShowGuide()
        {
            // The chained searches assume MainLobby and ProgressMapManager both exist under
            // UIRoot. If either is missing, the chain throws before ShowPointer runs.
            var idleDrop = UIRoot.GetComponentInChildren<UI.MainLobby.MainLobby>().GetComponentInChildren<UI.MainLobby.ProgressMapManager>()
                .FindDeepChild("ChestBox");
            ShowPointer(idleDrop);
        }

        //가이드 끝지점
        protected override void HideGuide()
        {
            HidePointer();
        }
    }

    public class Step02_TakeIdleReward : GuideStep
    {        
        internal override bool IsStepReady()
        {
            // Taking the reward lifts the counter above zero, so this step stops being ready even
            // if the popup is still open.
            return Contexts.World.GetWSPlayCount("idlereward#take") == 0
                   && ViewCtx.GetBattleUI().IsWindowOfTypeVisible<UIIdleBattleRewardPopup>();
        }
        
        //가이드 시작지점
        protected override void ShowGuide()
        {
            var popup = UIRoot.GetComponentInChildren<UIIdleBattleRewardPopup>();
            // The target is the child named by this path beneath the popup found above.
            ShowPointer(popup.FindDeepChild("Main/DarkableButton"));
        }

        //가이드 끝지점
        protected override void HideGuide()
        {
            HidePointer();
        }
    }
    
    public class Step03_SelectTab : GuideStep
    {
        internal override bool IsStepReady()
        {
            if (Contexts.World.GetWSPlayCount("idlereward#take") > 0
                && Contexts.World.GetWSPlayCount("unit#levelup") == 0
                && !ViewCtx.GetBattleUI().IsAnyBaseCoveringUIOpen()
                && ViewCtx.GetBattleUI().GetMainTabIndexSeleced() != ui.MainTabIndex.Manage)
            {
                return true;
            }
            return false;
        }

        //가이드 시작지점
        protected override void ShowGuide()
        {
            var selectTab = UIRoot.GetComponentInChildren<ui.MainTabToggleBar>().FindDeepChild("Manage");
            
            ShowPointer(selectTab);
        }

        //가이드 끝지점
        protected override void HideGuide()
        {
            HidePointer();
        }
    }

    public class Step04_SelectCard : GuideStep
    {
        internal override bool IsStepReady()
        {
            if (Contexts.World.GetWSPlayCount("idlereward#take") > 0
                && Contexts.World.GetWSPlayCount("unit#levelup") == 0
                && !ViewCtx.GetBattleUI().IsAnyBaseCoveringUIOpen()
                && ViewCtx.GetBattleUI().GetMainTabIndexSeleced() == ui.MainTabIndex.Manage)
            {
                return true;
            }
            
            return false;
        }

        //가이드 시작지점
        protected override void ShowGuide()
        {
            var unitinven = UIRoot.GetComponentInChildren<UI.Boutique.BoutiqueInventory>();
            // GetComponentInChildren returns the first UnitCard in the inventory's hierarchy, so
            // the pointer lands on whichever card comes first.
            var uniticon = unitinven.GetComponentInChildren<UI.UnitCard.UnitCard>();
            ShowPointer(uniticon.gameObject); 
        }

        //가이드 끝지점
        protected override void HideGuide()
        {
            HidePointer();
        }
    }

    public class Step05_PressLevelUpButton : GuideStep
    {
        internal override bool IsStepReady()
        {
            if (Contexts.World.GetWSPlayCount("idlereward#take") > 0
                && Contexts.World.GetWSPlayCount("unit#levelup") == 0
                && ViewCtx.GetBattleUI().IsWindowOfTypeVisible<UI.Unit.UnitDetailInfo>())
            {
                return true;
            }
            return false;

        }

        //가이드 시작지점
        protected override void ShowGuide()
        {
            var levelUpButton = UIRoot.GetComponentInChildren<UI.Unit.UnitDetailInfo>()
                .FindDeepChild("LevelUpButton");
            ShowPointer(levelUpButton);
        }

        //가이드 끝지점
        protected override void HideGuide()
        {
            HidePointer();
        }
    }
}
