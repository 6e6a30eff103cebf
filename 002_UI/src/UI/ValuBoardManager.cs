using System.Collections.Generic;
using FF;
using FF.Types;
using GameData.JsonObject;
using GameEnums;
using UI.EffectLayer;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Vault = FF.Res.Vault;

namespace UI
{
    /// <summary>
    /// Top currency board: shows the chosen currencies, plays earning effects, gates touches and
    /// opens the jewel tab of the shop.
    /// </summary>
    public class ValuBoardManager : MonoBehaviour, IValuBoardEventHandler, ITakeIdleRewardUIEffectHandler
    {
        [SerializeField]
        private BoardAccountInfo m_kBoardAccountInfo;
        [SerializeField]
        private BoardAnyValutInfo m_kBaordAnyValutInfo;

        /// <summary>
        /// 계정 경험치 슬롯안에 들어갈 오브젝트
        /// </summary>
        public GameObject AccountIconSlot;
        public GameObject GoldIconSlot; 
        /// <summary>
        /// BattleBoard관점 Crystal 로그인보상박스안에 들어갈 오브젝트
        /// </summary>
        public GameObject DiamondIconSlot;   //BattleBoard관점 Crystal 로그인보상박스안에 들어갈 오브젝트

        /// <summary>
        /// 골드 획득 이펙트 Animator
        /// </summary>
        public Animator GoldEarningEffectAnimator;
        /// <summary>
        /// 골드 획득 텍스트
        /// </summary>
        public LocalizedText goldEarningText;         
        public Animator AccountXpEarningEffectAnimator;

        /// <summary>
        /// ▼ Animator component
        /// </summary>
        public Animator crystalEarningEffect;   //보석 획득 이펙트 Animator
        public LocalizedText crystalEarningText;          //보석 획득 텍스트

        public GameObject JewelShopTouchPanel;  // 우측 상단 보석 샵 오픈 버튼
        
        //----- ModalWindow 관련 터치 패널들
        /// <summary>
        /// 1. 스탬프 모달 창 (보석, 계정 경험치)
        /// 2. 소모비용 지불창 (모든 재화 중 가진 재 화만 보여줌)
        /// 3. 출석체크 모달 창
        /// 4. 현재 펫. 장착된 팻이 아니고 현재 화면에 보여지는 팻
        /// 5. 패기 전체 수령 창(장착된 팻 기준)
        /// 6. 몬스터 도감 (보석, 계정 경험치)
        /// 7. 장비 개별 수령 모달 창 (보석, 계정 경험치)
        /// 8. 패킷 모달 정보.
        /// 9. 상점 우측 상단 보유 재화 모달 창 (보석)
        /// 10. 추가
        /// 11. 업적 보상 받기
        /// </summary>
        [SerializeField]
        public List<GameObject> CurrencyInfoTouchPanels;

        /// <summary>
        /// Listening is tied to enable and disable, so a hidden board receives no board or
        /// idle-reward events.
        /// </summary>
        private void OnEnable()
        {
            GameInst.EventManager.StartListening<IValuBoardEventHandler>(gameObject);
            GameInst.EventManager.StartListening<ITakeIdleRewardUIEffectHandler>(gameObject);
            
            m_kBoardAccountInfo.ExecuteOnEnable();
        }

        private void OnDisable()
        {
            GameInst.EventManager.StopListening<IValuBoardEventHandler>(gameObject);
            GameInst.EventManager.StopListening<ITakeIdleRewardUIEffectHandler>(gameObject);

            m_kBoardAccountInfo.ExecuteOnDisable();
        }

        /// <summary>
        /// Currency board setup runs before account info setup.
        /// </summary>
        private void Start()
        {
            
            m_kBaordAnyValutInfo.ExecuteStart();
            m_kBoardAccountInfo.ExecuteStart();
        }

        /// <summary>
        /// EnableTouch and DisableTouch toggle the same three targets in opposite directions; keep
        /// them symmetric.
        /// </summary>
        public void EnableTouch()
        {
            m_kBoardAccountInfo.SetDisabledTouch(false);
            m_kBoardAccountInfo.SetTouchPanelByLevelUpRewardButton(true);
            JewelShopTouchPanel.SetActive(true);
        }

        public void DisableTouch()
        {
            m_kBoardAccountInfo.SetDisabledTouch(true);
            m_kBoardAccountInfo.SetTouchPanelByLevelUpRewardButton(false);
            JewelShopTouchPanel.SetActive(false);
        }

        void IValuBoardEventHandler.SetMailboxBadgeUpdateDisabled(bool disabled)
        {
        }
        
        public void ShowValu(List<EValuBoardCurrencyType> listValuTypes)
        {
            OnShowValuEvent(listValuTypes);
        }

        /// <summary>
        /// String-keyed variant of the typed overload below; both hide the gold and crystal effects
        /// when that currency is not on the board.
        /// </summary>
        public void OnShowValuEvent(List<string> valuTypes)
        {
            m_kBaordAnyValutInfo.ShowCommonValuBoard(valuTypes);
            // 이 보드에 골드가 없는경우 이펙트 제거(컴포넌트) 아님. 프리팹 Leave 해줘야함
            if (!m_kBaordAnyValutInfo.IsActiveGoldBoard())
            {
                // Only the animator is hidden here; the prefab itself stays in place.
                GoldEarningEffectAnimator.SetTrigger("hide");
            }
            if (!m_kBaordAnyValutInfo.IsActiveCrystalBoard())
            {
                crystalEarningEffect.SetTrigger("hide");
            }
        }

        private void OnShowValuEvent(List<EValuBoardCurrencyType> listValueTypes)
        {
            m_kBaordAnyValutInfo.ShowCommonValuBoard(listValueTypes);
            
            // 이 보드에 골드가 없는경우 이펙트 제거(컴포넌트) 아님. 프리팹 Leave 해줘야함
            if (!m_kBaordAnyValutInfo.IsActiveGoldBoard())
            {
                GoldEarningEffectAnimator.SetTrigger("hide");
            }
            if (!m_kBaordAnyValutInfo.IsActiveCrystalBoard())
            {
                crystalEarningEffect.SetTrigger("hide");
            }
        }

        /// <summary>
        /// A Crystal target plays the account XP animator, not crystalEarningEffect.
        /// </summary>
        public void TriggerIdleRewardEarnEffect(TakeIdleRewardCtrl.TargetLoc target)
        {
            if (target == TakeIdleRewardCtrl.TargetLoc.ValuGold)
                GoldEarningEffectAnimator.SetTrigger("show");

            if (target == TakeIdleRewardCtrl.TargetLoc.Crystal)
            {

                AccountXpEarningEffectAnimator.SetTrigger("Play");
            }
        }
        
        
        
        public List<EValuBoardCurrencyType> GetShowingValuTypes()
        {
            return m_kBaordAnyValutInfo.GetShowingValuTypes();
        }

        /// <summary>
        /// A locked shop only shows the unlock toast. An open Market is switched to its jewel
        /// sub-tab in place, and otherwise the jewel tab is reached by navigation.
        /// </summary>
        public void OnClickJewelShopButton()
        {
            if (!Contexts.World.IsUnlocked("cashshop_open"))
            {
                UIOpener.OpenRequireUnlockToastMessage("cashshop_open");
            }
            else if (UIBattle.Instance.IsWindowOfTypeVisible<Market.Market>())
            {
                var uiMarket = UIBattle.Instance.IsWindowOfTypeObject<Market.Market>();
                // The visibility check can pass while the typed lookup still returns null, so the
                // result is checked before use.
                if (uiMarket != null)
                    uiMarket.Initialized(Market.Market.MainTabType.Ordinary, Market.Market.SubTabType.Jewel);
            }
            // 화면에 Shop이 보이지 않는경우
            else
            {
                #region <Navigation>

                FF.UITempNavigator.Shortcut_ShopJewelTab();
                
                #endregion
            }
        }

        private void OnDestroy()
        {
        }

        /// <summary>
        /// Applies to every modal currency panel in the list at once; a null list entry would
        /// throw.
        /// </summary>
        public void EnableTouchInModal()
        {
            CurrencyInfoTouchPanels.ForEach(touch => touch.SetActive(true)
            );
        }

        public void DisableTouchInModal()
        {
            CurrencyInfoTouchPanels.ForEach(touch => touch.SetActive(false)
            );
        }
    }
}
