/*
 * Shows the rewards from a list of add results as icons, warns once when a reward would push an
 * item, gear or relic stack past its limit, and reveals the icons one by one after the opening
 * animation. SetAddValuResults stores the results, picks one of three grids by reward count and
 * hides its slots. OnOpenAnimationFinishedEvent then starts the reveal coroutine on that same
 * grid. A touch runs ProcessFinish, which opens the gacha follow-up when there is one, posts an
 * end input event and closes. VIP point rewards chain level-up popups after close, one level per
 * popup.
 */
using UI.ButtonComponents;
using FF;
using FF.Events;
using FF.Types;
using FF.Types.Valu;
using GameData.JsonObject;
using GameEnums;
using FENVOLIA.Backend;
using Sirenix.OdinInspector;
using Sirenix.Utilities;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UI.IconGrids;
using UI.IconSlots;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Text = UnityEngine.UI.Text;
using Random = UnityEngine.Random;
using FF.Res;
using Relic = GameData.JsonObject.Relic;
using Gear = GameData.JsonObject.Gear;

namespace UI
{
    public class CommonValuPopup : T2MenuUI
    {
        public Text TitleText;
        public GameObject DescTextPanel;
        public Text DescText;

        public GameObject ScrollableValuIconGridPanel;
        public ValuIconGrid ScrollableValuIconGrid;

        public GameObject M1ValuIconGridPanel;
        public ValuIconGrid M1ValuIconGrid;

        public GameObject M2ValuIconGridPanel;
        public ValuIconGrid M2ValuIconGrid;

        /// <summary>
        /// Set by SetAddValuResults and read by GetIconGrid, so that call has to come before the
        /// reveal starts, or this is still null.
        /// </summary>
        private List<AddValuResult> _addValuResults;
        /// <summary>
        /// Holds one entry for each reward flagged FromGacha, with its gacha results. ProcessFinish
        /// opens the gacha UI only when this is non-empty.
        /// </summary>
        private List<AddValuResultByGacha>[] _addValusByGachaArray;
        /// <summary>
        /// Compared with "HERO_LV_UP" in ProcessFinish to choose which end event is posted.
        /// </summary>
        private string _openerTag;

        /// <summary>
        /// Delay in real-time seconds between revealing successive icon slots.
        /// WaitForSecondsRealtime ignores Time.timeScale, so the reveal keeps the same pace when
        /// the game is paused or slowed.
        /// </summary>
        public float OptainAnimationGap;


        /// <summary>
        /// Only raises the flag. The flag drops again in OnOpenAnimationFinishedEvent, which also
        /// starts the icon reveal.
        /// </summary>
        public override void PlayOpeningAnimation()
        {
            IsPlayingOpeningAnimation = true;
        }

        public void OnOpenAnimationFinishedEvent()
        {
            IsPlayingOpeningAnimation = false;
            StartCoroutine(PlayObtainAnimationsAsync());
        }


        /// <summary>
        /// Uses the same thresholds as SetAddValuResults, so it returns the grid that was
        /// initialized: 4 rewards give M1, 7 give M2 and 12 give the scrollable grid. If the two
        /// sets of thresholds differed, the reveal would run over the slots of a hidden grid.
        /// </summary>
        private ValuIconGrid GetIconGrid()
        {
            List<ValuObj> iconValuObjs = _addValuResults.Select(result => result.FinalValuObj).ToList();
            if (iconValuObjs.Count <= 5)
            {
                return M1ValuIconGrid;
            }
            else if (iconValuObjs.Count > 5 && iconValuObjs.Count <= 10)
            {
                return M2ValuIconGrid;
            }
            else
            {
                return ScrollableValuIconGrid;
            }
        }
        /// <summary>
        /// The slots were deactivated in SetAddValuResults. Each is switched back on and its
        /// Animator gets the Play trigger, with OptainAnimationGap between slots. Every slot must
        /// be a MonoBehaviour that carries an Animator, because the cast result and the component
        /// are used directly.
        /// </summary>
        private IEnumerator PlayObtainAnimationsAsync()
        {
            var iconSlots = GetIconGrid().GetIconSlots().Select((item) => item.Value).ToArray();
            foreach (var iconSlot in iconSlots)
            {
                var item = iconSlot as MonoBehaviour;
                item.gameObject.SetActive(true);
                item.GetComponent<Animator>().SetTrigger("Play");
                yield return new WaitForSecondsRealtime(OptainAnimationGap);
            }
        }

        protected override void Start()
        {
            base.Start();
            Controllers.AudioController.PlaySFX("UI_COMMON_REWARD_POPUP", false);
            // Posts the Entered event. ProcessFinish posts the matching Ended event when the popup
            // is dismissed by touch.
            Contexts.Input.CreateEntity().AddFFInputUIEventCommonValuPopup(FFInput.UIEvent.CommonValuPopupComponent.EventT.Entered);
        }

        protected void OnEnable()
        {
            // Registration follows the object's active state, so this popup receives these events
            // only while it is enabled.
            FF.GameInst.EventManager.StartListening<ICommonValuePopupEventHandler>(gameObject);
        }

        protected void OnDisable()
        {
            FF.GameInst.EventManager.StopListening<ICommonValuePopupEventHandler>(gameObject);
        }

        public override void Close()
        {
            base.Close();
            // The flag is cleared here and again in OnDestroy, so it is reset whether the popup is
            // closed normally or destroyed directly.
            PopupGiftEvent.Instance.IsPlayingUnitSynthAnim = false;
        }

        protected override void OnDestroy()
        {
            PopupGiftEvent.Instance.IsPlayingUnitSynthAnim = false;
            base.OnDestroy();
            // Unity's overloaded bool check skips grids that are unassigned or already destroyed.
            if (ScrollableValuIconGrid) ScrollableValuIconGrid.CleanUp();
            if (M1ValuIconGrid) M1ValuIconGrid.CleanUp();
            if (M2ValuIconGrid) M2ValuIconGrid.CleanUp();
        }

        // 터치 했을 때
        public void Touched()
        {
            ProcessFinish();
        }

        /// <summary>
        /// The gacha subset is gathered first, then the stack checks run. After that one grid is
        /// initialized and its slots are hidden for the reveal, and last the VIP close handling is
        /// attached.
        /// </summary>
        public void SetAddValuResults(List<AddValuResult> addValuResults, string openerTag)
        {
            // 뽑기 관련 처리
            _addValusByGachaArray = addValuResults.Where(addValuResult => (addValuResult.FromGacha)).Select(addValuResult => addValuResult.addedValusByGacha).ToArray();

            // 받은 데이터 보관
            _addValuResults = addValuResults;
            _openerTag = openerTag;

            // 보상 아이콘 표시
            var iconValuObjs = _addValuResults.Select(result => result.FinalValuObj).ToList();

            // NOTE: 스택 가득차서 얻지 못한 아이템 알림
            int gearMaxPileCount = Contexts.GetConstant<int>("GEAR_MAX_STACK_COUNT");
            // A gear or relic limit of zero or less skips that category's check. An item whose
            // maxCount is zero or less is skipped the same way.
            int relicMaxPileCount = Contexts.GetConstant<int>("RELIC_MAX_STACK_COUNT");
            bool hasOverMaxStackItem = false;
            bool hasOverMaxPileGear = false;
            bool hasOverMaxStackRelic = false;
            // Inside the switch, continue moves to the next reward while break only leaves the
            // switch. The loop therefore visits every reward, and the flags can only turn true.
            // Example: 95 of an item held, 10 received and maxCount 100 give 105 > 100, which sets
            // the item flag.
            foreach (var valuObj in iconValuObjs)
            {
                switch (valuObj.Category)
                {
                    case Category.ITM:
                        {
                            var item = Contexts.GameData.Get<Item>(valuObj.ITM.itemID);
                            if (item == null || item.maxCount <= 0)
                            {
                                continue;
                            }
                            if (Contexts.World.GetInvenItemCount(valuObj.ITM.itemID) + valuObj.ITM.count > item.maxCount)
                            {
                                hasOverMaxStackItem = true;
                                break;
                            }
                        }
                        break;

                    case Category.GER:
                        {
                            var gear = Contexts.GameData.Get<Gear>(valuObj.GER.gearID);
                            if (gear == null || gearMaxPileCount <= 0)
                            {
                                continue;
                            }
                            if (Contexts.World.GetColdGearCount(valuObj.GER.gearID) + valuObj.GER.count > gearMaxPileCount)
                            {
                                hasOverMaxPileGear = true;
                                break;
                            }
                        }
                        break;

                    case Category.RLC:
                        {
                            var relic = Contexts.GameData.Get<Relic>(valuObj.RLC.typeID);
                            if (relic == null || relicMaxPileCount <= 0)
                            {
                                continue;
                            }
                            // Each relic reward counts as exactly one against the limit.
                            if (Contexts.World.GetColdRelicCount(valuObj.RLC.typeID) + 1 > relicMaxPileCount)
                            {
                                hasOverMaxStackRelic = true;
                                break;
                            }
                        }
                        break;

                    default:
                        break;
                }
            }

            // One toast covers every overflowing reward, whatever its category.
            if (hasOverMaxStackItem || hasOverMaxPileGear || hasOverMaxStackRelic)
            {
                FF.UIOpener.OpenToastMessage("TOASTMSG_ITEM_STACK_FULL");
            }

            // 1개 ~ 5개까지우는 한줄로 보여주고,
            // 6개 ~ 10개까지는 2줄로 보여준다.
            // 그외에는 스크롤 아이콘
            if (iconValuObjs.Count <= 5)
            {
                M1ValuIconGridPanel.SetActive(true);
                M2ValuIconGridPanel.SetActive(false);
                ScrollableValuIconGridPanel.SetActive(false);
                M1ValuIconGrid.Init(iconValuObjs);
            }
            else if (iconValuObjs.Count > 5 && iconValuObjs.Count <= 10)
            {
                M1ValuIconGridPanel.SetActive(false);
                M2ValuIconGridPanel.SetActive(true);
                ScrollableValuIconGridPanel.SetActive(false);
                M2ValuIconGrid.Init(iconValuObjs);
            }
            else
            {
                M1ValuIconGridPanel.SetActive(false);
                M2ValuIconGridPanel.SetActive(false);
                ScrollableValuIconGridPanel.SetActive(true);
                ScrollableValuIconGrid.Init(iconValuObjs);
            }
            // Hidden here so that PlayObtainAnimationsAsync can switch them on one at a time.
            var iconSlots = GetIconGrid().GetIconSlots().Select((item) => item.Value).ToArray();
            foreach (var iconSlot in iconSlots)
            {
                {
                    var item = iconSlot as MonoBehaviour;
                    item.gameObject.SetActive(false);
                }
            }

            // One close handler is added if any reward is a VIP point item. It re-checks the
            // level, and opens nothing once AlreadyVIPLevel has caught up.
            foreach (var valuObj in iconValuObjs)
            {
                if (valuObj.Category == Category.ITM)
                {
                    if (Contexts.GameData.Get<Item>(valuObj.ITM.itemID).Category == ItemCategory.vippoint)
                    {
                        CloseEvent += (sender, args) =>
                        {
                            OnGenerateVIPLevelUpEffect();
                        };
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Takes a text ID and shows its localized string, unlike SetDesc, which shows the string
        /// as given.
        /// </summary>
        public void SetTitleText(String value)
        {
            TitleText.text = Contexts.Meta.TextService.Get(value);
        }

        public void SetDesc(string desc)
        {
            DescText.text = desc;
            // A null or empty description hides the whole panel.
            DescTextPanel.SetActive(!String.IsNullOrEmpty(desc));
        }

        /// <summary>
        /// Gacha results open in their own UI before this popup closes. Close runs last, so the end
        /// event is posted while the popup is still open.
        /// </summary>
        private void ProcessFinish()
        {
            // 裏がある場合だけ裏ポップアップ表示
            if (_addValusByGachaArray != null && _addValusByGachaArray.Any())
            {
                UIBattle.Instance.OpenGachaOpenUI(_addValusByGachaArray);
            }

            Contexts.Input.CreateEntity()
                .AddFFInputUIEventCommonValuPopup(_openerTag == "HERO_LV_UP" ? FFInput.UIEvent.CommonValuPopupComponent.EventT.EndedHeroLvUp : FFInput.UIEvent.CommonValuPopupComponent.EventT.EndedNormal);

            Close();
        }


        /// <summary>
        /// Bypasses ProcessFinish, so no gacha UI opens and no end input event is posted.
        /// NightmareSkipFinish is raised to its listeners instead.
        /// </summary>
        public override void OnAndroidBackButton()
        {
            Close();
            FF.GameInst.EventManager.TriggerEvent<INightmareSkipFinishEventHandler>((handler, data) => handler.NightmareSkipFinish());
        }

        /// <summary>
        /// Each call opens one level-up popup, and that popup's close handler stores the new level
        /// and calls this method again. Example: AlreadyVIPLevel 2 and shop level 4 give a popup
        /// for 2→3. Its close stores 3 and opens a popup for 3→4, whose close stores 4. Then 4 &lt;
        /// 4 fails and the chain stops.
        /// </summary>
        private void OnGenerateVIPLevelUpEffect()
        {
            int shopVIPLevel = Contexts.World.GetShopVipLevel();
            if (Contexts.World.AlreadyVIPLevel < shopVIPLevel)
            {
                UIOpener.OpenMenuUI("ui_market", "BlessingRewardPopup", (go) =>
                {
                    VipLevelUpPopup vipLevelUpPopup = go.GetComponent<VipLevelUpPopup>();

                    // Read inside the open callback, so the level used is the one current when the
                    // popup actually loads.
                    int before = Contexts.World.AlreadyVIPLevel;
                    int after = before + 1;

                    vipLevelUpPopup.Init(before, after);
                    vipLevelUpPopup.CloseEvent += (object sender, CloseEventArgs args) =>
                    {
                        Contexts.World.AlreadyVIPLevel = after;

                        OnGenerateVIPLevelUpEffect();
                    };
                });
            }
        }
    }
}
