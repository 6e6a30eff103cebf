/*
 * Confirmation popup shown before a recruit: it states how many draws will run and what they cost.
 * On confirm it closes and passes the stored train-animation flag to the caller's callback. A
 * "don't show today" toggle, if on at confirm time, stores a per-day user config flag.
 */
using System;
using FF;
using FF.Types.Valu;
using UI.ButtonComponents;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Village.TrainStation
{
    public class TrainStationRecruitPopup : T2MenuUI
    {
        [SerializeField] private LocalizedText m_kDescriptionText;
        [SerializeField] private CostBoard     CostBoard;

                         private Action<bool>  m_funcOnClickRecruitButton;

                         private bool          m_bIsCheckNotShowToday;

                         private GameData.JsonObject.GachaMenu m_kGachaMenu;
                         private bool m_bIsPlayTrainAnimation;

        public void Initialize(ETrainStationGachaButtonType eType, Action<bool> funcOnClickRecruitButton, ValuObj kValuObj, bool bIsPlayTrainAnimation)
        {
            this.m_funcOnClickRecruitButton = funcOnClickRecruitButton;
            this.m_bIsPlayTrainAnimation = bIsPlayTrainAnimation;

            // The one-time button gives 1; any other button type gives 10.
            int nTryCount = eType == ETrainStationGachaButtonType.GACHA_ONE_TIME ? 1 : 10;

            this.SetDescriptionText("POPUP_RECRUIT_DESC", nTryCount);
            this.SetPriceIconImage(kValuObj);
        }

        private void SetDescriptionText(string strTextID, int nTryCount)
        {
            m_kDescriptionText.SetText(strTextID, nTryCount);
        }

        private void SetPriceIconImage(ValuObj kValuObj)
        {
            // Currency costs pass their type and count, and item costs pass the whole valu. Any
            // other category leaves the cost board unchanged.
            switch(kValuObj.Category)
            {
                case Category.CRN:
                    this.CostBoard.SetCost(kValuObj.CRN.Type, kValuObj.GetCount());
                    break;
                
                case Category.ITM:
                    this.CostBoard.SetCostValu(kValuObj);
                    break;
            }
        }

        public void OnClickCheckNotShowTodayButton()
        {
            // Each press flips the flag, so two presses restore it.
            this.m_bIsCheckNotShowToday = !this.m_bIsCheckNotShowToday;
        }

        public void OnClickStartRecruitButton()
        {
            if (this.m_bIsCheckNotShowToday)
            {
                // Written only on confirm, so checking the box and then closing saves nothing.
                Contexts.World.SetUserConfigBoolForToday("ucfg#b#no_gacha_recruit_confirm_popup", true);
            }

            // Closes before invoking, so the callback runs after this popup has begun closing.
            this.Close();
            this.m_funcOnClickRecruitButton.Invoke(this.m_bIsPlayTrainAnimation);
        }

        public void OnClickCloseButton()
        {
            this.Close();
        }

        public override void OnAndroidBackButton()
        {
            this.OnClickCloseButton();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            this.m_kDescriptionText = null;
            this.m_funcOnClickRecruitButton = null;
            this.CostBoard = null;
            this.m_bIsCheckNotShowToday = false;
        }
    }
}
