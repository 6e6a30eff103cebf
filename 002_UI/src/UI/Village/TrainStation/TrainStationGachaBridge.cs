/*
 * Runs a gacha recruit for a train station button. The caller first loads the menu, run, cost and
 * schedule with UpdateGachaInfos, then asks CheckPossibleStartGacha, and calls TryOpenRecruitPopup
 * only on POSSILBE_GACHA. That method applies a short cooldown and may show a confirm popup;
 * ExecuteRecruit then sends a ShopGacha request built from the stored fields. On an OK response
 * the changes are applied to the world and logged. A coroutine on the supplied MonoBehaviour then
 * either plays the arriving train and opens the result screen, or hands the results to the
 * per-call callback. Update must be called every frame for the cooldown to expire.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UI.Village.TrainStation;
using FF;
using static FF.GameInst;
using Utilities;
using FF.Param;
using FF.Res;
using FF.GameLog.LogData.gacha;
using FF.Types.Valu;
using GameData.JsonObject;
using FENVOLIA.Backend;
using UnityEngine;
using ContOpenInst = FF.GameOpera.JsonObject.ContOpenInst;
using ShopGachaV4 = FF.Param.ShopGachaV4;

namespace UI.Village.TrainStation
{
    public class TrainStationGachaBridge
    {
        /// <summary>
        /// MAX marks that no train is loaded; CheckPossibleStartGacha returns NONE and
        /// CreateParamFunc returns null for it.
        /// </summary>
        GameEnums.ETrainType m_eTrainType = GameEnums.ETrainType.MAX;

        ETrainStationGachaButtonType m_eButtonType;

        ContOpenInst           m_kContOpenInst;
        GachaMenu              m_kGachaMenu;
        GachaRun               m_kGachaRun;
        ValuObj                m_kCostValuObj;
        /// <summary>
        /// -1 means no cost step is loaded; UpdateGachaInfos or UpdateGachaCostInfo set the real
        /// one.
        /// </summary>
        int                    m_nCostNo = -1;
        /// <summary>
        /// Callback from Initialize, passed on to the result screen; ClearInfos keeps it and only
        /// Destroy drops it.
        /// </summary>
        Action<List<AddValuResult>> m_funcOnFinishRecurit;
        /// <summary>
        /// Per-request callback set by TryOpenRecruitPopup, called with the results when the train
        /// animation is skipped.
        /// </summary>
        Action<List<AddValuResult>> m_funcOnResponseFinishGacha;

        /// <summary>
        /// Host used to run PlayAnimationAsync as a coroutine.
        /// </summary>
        MonoBehaviour          monoBehaviour;
        TrainStationAnimator   m_kTrainStationAnimator;

        /// <summary>
        /// Seconds during which TryOpenRecruitPopup ignores further attempts after one is accepted.
        /// </summary>
        float OPEN_RECRUIT_POPUP_COOLTIME = 0.5f;
        float _remainOpenRecruitPopupCoolTime = 0.0f;
        
        /// <summary>
        /// Must run before any recruit, since ExecuteRecruit and the animation path use the host
        /// and animator stored here.
        /// </summary>
        public void Initialize(MonoBehaviour monoBehaviour, TrainStationAnimator trainStationAnimator,
            Action<List<AddValuResult>> funcOnFinishRecruit)
        {
            this.monoBehaviour = monoBehaviour;
            m_kTrainStationAnimator = trainStationAnimator;
            m_funcOnFinishRecurit = funcOnFinishRecruit;
        }

        /// <summary>
        /// Copies the state of the clicked button; every later check and the request parameters
        /// read these fields, so this must come before CheckPossibleStartGacha.
        /// </summary>
        public void UpdateGachaInfos(GameEnums.ETrainType eTrainType, ETrainStationGachaButtonType eButtonType, ContOpenInst kContOpenInst, GachaMenu kGachaMenu, GachaRun kGachaRun, ValuObj kCostValuObj, int nCostNo)
        {
            m_eTrainType = eTrainType;
            m_eButtonType = eButtonType;
            m_kContOpenInst = kContOpenInst;
            m_kGachaMenu = kGachaMenu;
            m_kGachaRun = kGachaRun;
            m_kCostValuObj = kCostValuObj;
            m_nCostNo = nCostNo;
        }

        /// <summary>
        /// Re-reads the cost number for the stored run from world state and caches its cost value;
        /// with no run loaded it returns null and leaves the old cost untouched.
        /// </summary>
        public ValuObj UpdateGachaCostInfo()
        {
            if (m_kGachaRun == null) return null;

            m_nCostNo = Contexts.World.GetCurrentCostNoForGacha(m_kGachaRun);
            
            m_kCostValuObj = m_kGachaRun.GetCostValu(m_nCostNo);

            return m_kCostValuObj;
        }

        /// <summary>
        /// Chooses the check by train type. Normal and seasonal trains need only the cost; any
        /// other type, including MAX, gets NONE, which the button does not treat as startable.
        /// </summary>
        public ETrainGachaOpenState CheckPossibleStartGacha()
        {
            ETrainGachaOpenState eRet = ETrainGachaOpenState.NONE;
            
            switch (m_eTrainType)
            {
                case GameEnums.ETrainType.NORMAL_TRAIN:
                case GameEnums.ETrainType.BASIC_SEASONAL:
                    eRet = HasConsumable();
                    break;
                case GameEnums.ETrainType.REGION_TRAIN:
                    eRet = CheckPossibleStartGachaByRegionTrain();
                    break;
                case GameEnums.ETrainType.PICKUP_TRAIN:
                    eRet = CheckPossibleStartGachaByPickupTrain();
                    break;
            }

            return eRet;
        }

        /// <summary>
        /// Checks run in order and stop at the first failure, so at most one toast appears. The
        /// expiry check reads m_kContOpenInst, so it relies on the schedule check having passed
        /// first.
        /// </summary>
        private ETrainGachaOpenState CheckPossibleStartGachaByRegionTrain()
        {
            var eRet = HasConsumable();
            if (eRet == ETrainGachaOpenState.POSSILBE_GACHA)
            {
                eRet = HasContOpenInst();
            }
            if (eRet == ETrainGachaOpenState.POSSILBE_GACHA)
            {
                eRet = IsExpireTime();
            }
            return eRet;
        }

        /// <summary>
        /// True while the cooldown from the last accepted attempt is still running.
        /// </summary>
        internal bool IsBusy()
        {
            return _remainOpenRecruitPopupCoolTime > 0.0f;
        }

        /// <summary>
        /// Same chain as the region train, plus a final check that a pickup unit is selected.
        /// </summary>
        private ETrainGachaOpenState CheckPossibleStartGachaByPickupTrain()
        {
            var eRet = HasConsumable();
            if (eRet == ETrainGachaOpenState.POSSILBE_GACHA)
            {
                eRet = HasContOpenInst();
            }
            if (eRet == ETrainGachaOpenState.POSSILBE_GACHA)
            {
                eRet = IsExpireTime();
            }
            if (eRet == ETrainGachaOpenState.POSSILBE_GACHA)
            {
                eRet = IsSelectUnit();
            }
           return eRet;
        }

        /// <summary>
        /// Returns LACK_OF_CURRUNCY and shows a toast when the world cannot pay the stored cost. If
        /// the cash shop is unlocked and the cost is paid diamonds, a message box also offers a
        /// link to the shop jewel tab.
        /// </summary>
        private ETrainGachaOpenState HasConsumable()
        {
            ETrainGachaOpenState eRet = ETrainGachaOpenState.POSSILBE_GACHA;
            if (!Contexts.World.HasConsumable(m_kCostValuObj))
            {
                eRet = ETrainGachaOpenState.LACK_OF_CURRUNCY;

                // The toast text depends on the train type; seasonal trains get no toast here.
                OpenTosatMessageByHasConsumable();

                if (Contexts.World.IsUnlocked("cashshop_open") &&
                    m_kCostValuObj.Category == Category.CRN &&
                    m_kCostValuObj.CRN.Type == CrnType.paiddia)
                {
                    UIOpener.OpenMessageBox(
                        "POPUP_LACK_DIA_TITLE"
                        , "POPUP_LACK_DIA_DESC"
                        , MsgPopup.ButtonFlag.OK
                        , () =>
                        {
                            UITempNavigator.Shortcut_ShopJewelTab();
                        }
                        , (go) =>
                        {
                            MsgPopup msgPopup = go.GetComponent<MsgPopup>();
                            // Relabels the OK button as the shop link once the popup object
                            // exists.
                            msgPopup.SetButtonText(MsgPopup.ButtonFlag.OK, "INAPPSHOP_BTN_HOTLINK");
                        });
                }
            }
            return eRet;
        }

        private ETrainGachaOpenState HasContOpenInst()
        {
            ETrainGachaOpenState eRet = ETrainGachaOpenState.POSSILBE_GACHA;
            // A null schedule means the train has no open instance to recruit from.
            if (m_kContOpenInst == null)
            {
                eRet = ETrainGachaOpenState.HAS_NO_SCHEDULE;
                UIOpener.OpenToastMessage("일정 없음.");
            }

            return eRet;
        }

        private ETrainGachaOpenState IsExpireTime()
        {
            ETrainGachaOpenState eRet = ETrainGachaOpenState.POSSILBE_GACHA;

            // The train counts as expired when the game's start time is past the schedule's end
            // time.
            if (Contexts.Start.startGameTime.Value > m_kContOpenInst.edT)
            {
                eRet = ETrainGachaOpenState.EXPIRE_TIME;
                UIOpener.OpenToastMessage("TOASTMSG_INFO_UPDATE_TIME");
            }

            return eRet;
        }

        private ETrainGachaOpenState IsSelectUnit()
        {
            ETrainGachaOpenState eRet = ETrainGachaOpenState.POSSILBE_GACHA;

            // A null or empty id means no valid pickup unit is chosen for this menu.
            var selectedUnitID = Contexts.World.GetPickupGachaUnitIDValid(m_kGachaMenu);
            if (string.IsNullOrEmpty(selectedUnitID))
            {
                eRet = ETrainGachaOpenState.NO_SELECT_UNIT;
                UIOpener.OpenToastMessage("TOASTMSG_GACHA_PICK_UP_NO_SELECT");
            }

            return eRet;
        }

        /// <summary>
        /// Counts the cooldown down with unscaled time, so it still runs when the time scale is
        /// zero, and clamps it at zero. Example: after a click sets 0.5, at 60 frames per second
        /// IsBusy turns false after about 30 frames.
        /// </summary>
        public void Update()
        {
            if (_remainOpenRecruitPopupCoolTime > 0.0f)
            {
                _remainOpenRecruitPopupCoolTime -= UnityEngine.Time.unscaledDeltaTime;
                if (_remainOpenRecruitPopupCoolTime <= 0.0f)
                {
                    _remainOpenRecruitPopupCoolTime = 0.0f;
                }
            }
        }

        /// <summary>
        /// Drops the call while the cooldown runs. Otherwise it starts a new 0.5 second cooldown
        /// before any popup or request, so a double tap sends one request.
        /// </summary>
        public void TryOpenRecruitPopup(ETrainStationGachaButtonType eButtonType, bool bIsPlayTrainAnimation, Action<List<AddValuResult>> funcOnResponseFinishGacha)
        {
            if (_remainOpenRecruitPopupCoolTime > 0.0f)
            {
                return;
            }
            _remainOpenRecruitPopupCoolTime = OPEN_RECRUIT_POPUP_COOLTIME;

            m_funcOnResponseFinishGacha = funcOnResponseFinishGacha;

            // This user setting skips confirmation entirely.
            if (Contexts.World.GetUserConfigBoolValue("ucfg#b#no_gacha_recruit_confirm_popup"))
            {
                ExecuteRecruit(bIsPlayTrainAnimation);
            }
            else
            {
                // Only currency costs get the confirm popup; item costs recruit at once. The popup
                // receives ExecuteRecruit and calls it on confirm.
                if (m_kCostValuObj.Category == Category.CRN)
                {
                    UIOpener.OpenMenuUI("ui_villagestation", "VillageStationrecruitPopup",
                        (go) =>
                        {
                            go.GetComponent<TrainStationRecruitPopup>().Initialize(eButtonType,
                                ExecuteRecruit, m_kCostValuObj, bIsPlayTrainAnimation);
                        });
                }
                else
                {
                    ExecuteRecruit(bIsPlayTrainAnimation);
                }
            }
        }

        /// <summary>
        /// True when the slot limit entry exists and its expand count is still below maxExpand;
        /// false for an unknown id.
        /// </summary>
        private bool CheckUnitSlotExpand(string slotLimitId)
        {
            SlotLimit slotLimit = Contexts.GameData.Get<SlotLimit>(slotLimitId);
            if (slotLimit != null)
            {
                int expandCount = Contexts.World.GetSlotLimitEntity(slotLimitId).worldHeroSlotExpandCount.Value;
                int maxExpand = slotLimit.maxExpand;
                return expandCount < maxExpand;
            }

            return false;
        }

        /// <summary>
        /// True when owned units already fill or exceed the current unit slot limit, e.g. 100 units
        /// with a limit of 100.
        /// </summary>
        private bool CheckHasOverSlotLimit()
        {
            int unitSlotCount = Contexts.WorldUnitHelperService.GetPlayerUnits().count;
            int currentUnitSlotLimit = Contexts.World.GetHeroSlotLimitCurr("SLOT_UNIT");
            if (currentUnitSlotLimit <= unitSlotCount)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Waits one frame after ExecuteRecruit's response handler returns, then closes the loading
        /// UI and continues.
        /// </summary>
        private IEnumerator PlayAnimationAsync(bool bIsPlayTrainAnimation, List<AddValuResult> addValuResults)
        {
            yield return null;

            UIOpener.CloseLoadingUI("gacha/gachaV4");

            if (bIsPlayTrainAnimation)
            {
                PlayGachaAnimationScreen(addValuResults);
            }
            else
            {
                m_funcOnResponseFinishGacha(addValuResults);
            }
        }

        /// <summary>
        /// Starts the arriving train animation and opens the result screen when it finishes. The
        /// finish handler removes itself first, so a later arrival does not open a second screen.
        /// The close handler likewise unsubscribes itself and returns the platform to empty.
        /// </summary>
        private void PlayGachaAnimationScreen(List<AddValuResult> listValuResults)
        {
            m_kTrainStationAnimator.SetState(TrainStationAnimatorState.ArrivingTrain, m_eTrainType);
            m_kTrainStationAnimator.ArrivingTrainAnimationFinishedEvent.AddListener(OpenGachaScreen);

            void OpenGachaScreen()
            {
                m_kTrainStationAnimator.ArrivingTrainAnimationFinishedEvent.RemoveListener(OpenGachaScreen);

                UIOpener.OpenMenuUI("ui_villagestation", "TrainStation/TrainStationGacha", (go) =>
                {
                    var gachaScreen = go.GetComponent<TrainStationGachaAnimationScreen>();
                    gachaScreen.Initialize(this, m_eTrainType, m_eButtonType, listValuResults, m_funcOnFinishRecurit);
                    EventHandler<CloseEventArgs> onClose = null;
                    onClose = (sender, args) =>
                    {
                        gachaScreen.CloseEvent -= onClose;
                        m_kTrainStationAnimator.SetState(TrainStationAnimatorState.EmptyPlatform, m_eTrainType, true);
                    };
                    gachaScreen.CloseEvent += onClose;
                });
            }
        }

        /// <summary>
        /// Builds the request from the stored menu, run and cost number. Region and pickup trains
        /// also send the schedule's open id, each in its own field. Returns null for any other
        /// train type.
        /// </summary>
        private ShopGachaV4 CreateParamFunc()
        {
            ShopGachaV4 prmFunc = null;
            switch (m_eTrainType)
            {
                case GameEnums.ETrainType.NORMAL_TRAIN:
                case GameEnums.ETrainType.BASIC_SEASONAL:
                    prmFunc = new ShopGachaV4
                    {
                        menuID = m_kGachaMenu.id,
                        pickCount = m_kGachaRun.pickCount,
                        costNo = m_nCostNo,
                    };
                    break;
                case GameEnums.ETrainType.REGION_TRAIN:
                    prmFunc = new ShopGachaV4
                    {
                        menuID = m_kGachaMenu.id,
                        pickCount = m_kGachaRun.pickCount,
                        costNo = m_nCostNo,
                        regionOpenID = m_kContOpenInst.openID
                    };
                    break;
                case GameEnums.ETrainType.PICKUP_TRAIN:
                    prmFunc = new ShopGachaV4
                    {
                        menuID = m_kGachaMenu.id,
                        pickCount = m_kGachaRun.pickCount,
                        costNo = m_nCostNo,
                        pickupOpenID = m_kContOpenInst.openID
                    };
                    break;
            }

            return prmFunc;
        }

        /// <summary>
        /// Shows the loading UI, then sends the request. Only an OK response is acted on. World
        /// changes are applied before logging and before the result coroutine starts, so later
        /// reads see the new state.
        /// </summary>
        void ExecuteRecruit(bool bIsPlayTrainAnimation)
        {
            UIOpener.OpenLoadingUI("gacha/gachaV4");

            var prmFunc = CreateParamFunc();
            Contexts.FuncService.ShopGacha(prmFunc,
                delegate(L3FuncRes l3FuncRes)
                {
                    FF.Res.ShopGachaV4 funcRes1 = FuncHelper.FuncResFromL3Res<FF.Res.ShopGachaV4>(l3FuncRes);
                    if (funcRes1.IsOK)
                    {
                        Contexts.World.ApplyChanges((FuncResBase)funcRes1);
                        if (m_eTrainType == GameEnums.ETrainType.PICKUP_TRAIN)
                        {
                            // Pickup trains log pickup data and all others log summon data, both
                            // with the cost number that was sent.
                            FF.GameLog.GameLog.Log(new pickup_data(m_kGachaRun, prmFunc.costNo, funcRes1.addValuResults));
                        }
                        else
                        {
                            FF.GameLog.GameLog.Log(new summon_data(m_kGachaRun, prmFunc.costNo, funcRes1.addValuResults));
                        }
                        UIOpener.CloseLoadingUI("gacha/gachaV4");

                        monoBehaviour.StartCoroutine(PlayAnimationAsync(bIsPlayTrainAnimation, funcRes1.addValuResults));

                        // When some results were mailed instead of granted, every result's unit id
                        // is collected. This assumes every entry in the list is a UNT value.
                        if (funcRes1.addValuResults.HasMailSent(Category.UNT))
                        {
                            List<string> recvIDs = new List<string>();
                            foreach (AddValuResult addValuResult in funcRes1.addValuResults)
                            {
                                recvIDs.Add(addValuResult.valuObj.UNT.unitID);
                            }

                            // Hands the collected unit ids to the over-max recruit handler.
                            GachaOverMaxRecruit.Instance.Execute(recvIDs);
                        }
                    }
                });
        }

        void OpenTosatMessageByHasConsumable()
        {
            switch (m_eTrainType)
            {
                case GameEnums.ETrainType.NORMAL_TRAIN:
                    UIOpener.OpenToastMessage("TOASTMSG_NOT_ENOUGH_FREE_GACHA_PASS");
                    break;
                case GameEnums.ETrainType.REGION_TRAIN:
                case GameEnums.ETrainType.PICKUP_TRAIN:
                    UIOpener.OpenToastMessage("TOASTMSG_NOT_ENOUGH_GACHA_PASS");
                    break;
            }
        }

        /// <summary>
        /// Resets the per-button state between uses but keeps the host, animator and finish
        /// callback from Initialize.
        /// </summary>
        public void ClearInfos()
        {
            m_eTrainType = GameEnums.ETrainType.MAX;
            m_eButtonType = ETrainStationGachaButtonType.NONE;
            
            m_kContOpenInst = null;
            m_kGachaMenu = null;
            m_kGachaRun = null;
            m_kCostValuObj = null;
            m_nCostNo = -1;

            m_funcOnResponseFinishGacha = null;
        }

        /// <summary>
        /// Unlike ClearInfos, this also drops the finish callback, but it leaves the button type
        /// and the host references set.
        /// </summary>
        public void Destroy()
        {
            this.m_eTrainType = GameEnums.ETrainType.MAX;

            this.m_kContOpenInst  = null;
            this.m_kGachaMenu     = null;
            this.m_kGachaRun      = null;
            this.m_kCostValuObj   = null;
            this.m_nCostNo        = -1;
            this.m_funcOnFinishRecurit = null;
            this.m_funcOnResponseFinishGacha = null;
        }
    }
}
