/*
 * Lobby popup that starts an Eclipse dungeon battle using moonstones, an optional custom ticket
 * that picks the grade, and an optional auto-clear ticket. Init builds pooled icons for the
 * moonstone and clear-ticket slots and sets the enter button's state from the inventory. Choosing
 * a custom ticket updates _selectCustomTicketID and the difficulty label. OnClickEnterButton
 * validates the grade and items, calls the server, and on success starts the battle and keeps the
 * response. When the idle battle's teardown event arrives, ProceedToBattle closes the popup, opens
 * the battle UI and loads the battle resources.
 */
using System.Collections;
using System.Linq;
using static Battle.LogicService;
using FF;
using FF.Res;
using FF.Types.Valu;
using FENVOLIA.Backend;
using ButtonComponents;
using GameData.JsonObject;
using GameEnums;
using Entitas;
using System;
using System.Collections.Generic;
using Sound;
using UI.Asset;
using UI.ButtonComponents;
using UI.IconGrids;
using UI.IconSlotGrids;
using UI.Icons;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Text = UnityEngine.UI.Text;
using Utilities;

namespace UI.Eclipse {
    public class EclipseDungeonPopup : T1MenuUI, IBtlMgrEventAnyIdleBattleTeardownedListener {
        public LocalizedText EclipseDifficulty;
        public MonsterIconGrid MonsterIconGrid;
        public ValuIconGrid ValuIconGrid;
        
        public Transform CustomSlot;
        Icon CustomIcon;
        public GameObject EmptyCustomTicket;
        public Transform MoonstoneSlot;
        public CostPanel MoonstoneCount;
        Icon MoonstoneIcon;
        public Transform ClearTicketSlot;
        Icon ClearTicketIcon;
        public Text ConsumeCount;
        public Text HaveCount;
        public EclipseDungeonCustomTicket EclipseDungeonCustomTicket;
        
        public LocalizedText LvText;
        public DarkableButton EnterButton;

        /// <summary>
        /// Set from the server's start response. A non-null value means a battle was started from
        /// this popup, and further enter presses are then refused.
        /// </summary>
        protected BattleSpawn _btlSpawn;
        protected bool IsBattleStarted => _btlSpawn != null;
        GradeName _startedGrade;
        /// <summary>
        /// Whether the auto-clear ticket is toggled on. It is sent with the start call.
        /// </summary>
        bool _clearTicketUse;
        int _selectedSeason;
        TDEclipseStart _resStartBattle;
        /// <summary>
        /// Empty means no custom ticket is selected, which makes GetEclipseGrade use EclipseBase.
        /// </summary>
        string _selectCustomTicketID;


        protected override void Start() => Init();
        void Init() {
            // Called with an empty ID first so the selection starts cleared, the empty-ticket
            // placeholder shows, and the difficulty label is set for the base grade.
            onSelectCustomTicketMethod(string.Empty);
            var keySourceItem = Contexts.GetConstant<string>("ECLIPSE_MOON_STONE_ID");
            var keySourceItemReqCount = Contexts.GetConstant<int>("ECLIPSE_MOON_STONE_COUNT");
            var keySourceItemValu = ValuObj.CreateValuITM(keySourceItem, keySourceItemReqCount);
            // The cost panel shows the required moonstone count, so the icon's own count text is
            // hidden. The cast assumes the pool returns an ItemIcon for an item value.
            MoonstoneIcon = CreateIcon(keySourceItemValu, MoonstoneSlot, MoonstoneCount);
            MoonstoneIcon.PointerClickEvent.AddListener(value => {
                UIOpener.OpenInfoTooltipOrPopup(value, keySourceItemValu);
            });
            ((ItemIcon)MoonstoneIcon).SetCountTextHidden(true);
            
            string keyItemClearTicket = Contexts.GetConstant<string>("ECLIPSE_AUTO_CLEAR_ITEM_ID");
            var keyItemClearTicketValu = ValuObj.CreateValuITM(keyItemClearTicket, 1);
            ClearTicketIcon = CreateIcon(keyItemClearTicketValu, ClearTicketSlot);
            // Clicking the clear-ticket icon flips the current toggle.
            ClearTicketIcon.PointerClickEvent.AddListener(value => OnClickClearTicketButton(!_clearTicketUse));
            
            var consumeItemCount = GetClearTicketConsumeCount();
            ConsumeCount.text = $"{consumeItemCount}";
            var haveCount = Contexts.World.GetInvenItemCount(keyItemClearTicket);
            HaveCount.text = $"{haveCount}";

            LvText.SetText("ECLIPSE_LOBBY_LEVEL", 50);
            var moonStoneCount = Contexts.World.GetInvenItemCount(keySourceItem);
            // Enter is dimmed, and the moonstone icon gets its inactive mark, when the inventory
            // holds fewer moonstones than required, e.g. 3 required and 2 held.
            EnterButton.SetButtonState(keySourceItemReqCount <= moonStoneCount ? global::ButtonComponents.DarkableButtonComponents.ButtonState.Normal 
                : global::ButtonComponents.DarkableButtonComponents.ButtonState.Disable);
            MoonstoneIcon.SetActiveInactiveMark(keySourceItemReqCount > moonStoneCount);
            
            // The auto-clear ticket starts off, which also shows its inactive mark.
            OnClickClearTicketButton(false);
            
            // The ticket picker reports each choice back through onSelectCustomTicketMethod.
            this.EclipseDungeonCustomTicket.Init(onSelectCustomTicketMethod);
            
            _btlSpawn = null;
        }
        

        /// <summary>
        /// Choosing the ticket that is already selected, or passing an empty ID, clears the
        /// selection. For example, with "A" selected, choosing "A" again resets to empty and to the
        /// base grade. The old icon goes back to the pool first on both paths.
        /// </summary>
        void onSelectCustomTicketMethod(string itemID) {
            if (CustomIcon != null) {
                GameObjectPool<string, Icon>.Return(CustomIcon);
                CustomIcon = null;
            }

            if (string.IsNullOrEmpty(itemID) || _selectCustomTicketID == itemID) {
                _selectCustomTicketID = string.Empty;
                EmptyCustomTicket.SetActive(true);
                OnChangedEclipseDifficulty();
                return;
            }
            
            _selectCustomTicketID = itemID;
            // This runs after the ID is stored because the difficulty label reads
            // _selectCustomTicketID.
            OnChangedEclipseDifficulty();
            var val = ValuObj.CreateValuITM(itemID, 1);
            CustomIcon = CreateIcon(val, CustomSlot);
            // Clicking the chosen ticket's icon toggles the picker panel open or closed.
            CustomIcon.PointerClickEvent.AddListener(value => {
                if(EclipseDungeonCustomTicket.gameObject.activeInHierarchy) 
                    EclipseDungeonCustomTicket.gameObject.SetActive(false);
                else 
                    OnClickEmptyCustomTicketButton();
            });
            EmptyCustomTicket.SetActive(false);
        }
        
        public void OnClickEmptyCustomTicketButton() {
            EclipseDungeonCustomTicket.gameObject.SetActive(true);
            EclipseDungeonCustomTicket.Reset(_selectCustomTicketID);
        }
        
        /// <summary>
        /// Takes an icon from the pool and parents it to the slot with zero local position and unit
        /// scale. Moving it to the first sibling makes it draw beneath the slot's other children.
        /// When a cost panel is given, the panel also shows the value's cost.
        /// </summary>
        static Icon CreateIcon(ValuObj valuObj, Transform slot, CostPanel costPanel = null) {
            var icon = IconPool.Instance.Get(valuObj, null, false);
            icon.transform.SetParent(slot);
            icon.transform.localPosition = Vector2.zero;
            icon.transform.localScale = Vector2.one;
            icon.transform.SetAsFirstSibling();
            if (costPanel != null)
                costPanel.SetCostValu(valuObj);
            return icon;
        }            

        public override void OnAndroidBackButton() {
            if (EclipseDungeonCustomTicket.gameObject.activeInHierarchy) EclipseDungeonCustomTicket.gameObject.SetActive(false);
            else Close();
        }

        /// <summary>
        /// The checks run in order: battle already started, no grade, too few moonstones, too few
        /// custom items. Each failure shows a toast and stops before any server call.
        /// </summary>
        public void OnClickEnterButton() {
            if (IsBattleStarted) {
                UIOpener.OpenToastMessage("[ContTest] 전투 이미 시작된 상태 (Finish 하세요)");
                return;
            }

            // With no ticket the grade is EclipseBase, so the NULL_VAL check only catches a ticket
            // whose matching room carries that grade.
            var grade = GetEclipseGrade(_selectCustomTicketID);

            if (grade == GradeName.NULL_VAL) {
                UIOpener.OpenToastMessage("[ContTest] 도전할 등급을 먼저 선택하세요.");
                return;
            }

            RoomEclipse eclipse = Contexts.GameData.Get<RoomEclipse>(grade.ToString());

            if (!Contexts.World.HasEclipseMoonStoneForPlay()) {
                UIOpener.OpenToastMessage($"[ContTest] 월석 부족 ({ Contexts.World.GetEclipseMoonStoneValu()})");
                return;
            }
            
            if (!Contexts.World.HasEclipseCustomItemForPlay(eclipse)) {
                UIOpener.OpenToastMessage($"[ContTest] 커스텀 재화 ({ eclipse.CustomItemValu }) 부족");
                return;
            }

            // The loading UI is keyed by this string and closed with the same key in both the
            // success and the failure callback.
            UIOpener.OpenLoadingUI("tdEclipse/startEclipse");
            Contexts.World.CallEclipseStart(
                grade,
                _clearTicketUse,
                res => {
                    UIOpener.CloseLoadingUI("tdEclipse/startEclipse");
                    UIOpener.OpenToastMessage("[ContTest] 전투 시작됨");

                    // Storing the spawn makes IsBattleStarted true, so later enter presses are
                    // refused.
                    _btlSpawn = res.btlSpawn;
                    _startedGrade = grade;
                    // Seeds the battle's random stream with the seed from the server response.
                    Contexts.Meta.RandomService.SetSeed("EclipseBattle", res.seed);
                    var gameBattle = "EclipseBattle";
                    BGMPlayer.Instance.PlayBGM("bgm", EDefaultBGMType.EXPEDITION_ECLIPSE);
                    Contexts.BattleManager(gameBattle).BattleStart( gameBattle, res, null, this);
                    // Kept for ProceedToBattle, which reads its auto-clear flag and resource IDs.
                    _resStartBattle = res;
                },
                fec => { // 컨텐츠 오픈 조건 미충족
                    UIOpener.CloseLoadingUI("tdEclipse/startEclipse");
                    // Only the content-not-open code shows a message and clears the menu stack.
                    // Any other failure code just closes the loading UI.
                    if (fec == "CONTOPEN_INVALID") {
                        UIOpener.OpenToastMessage("POPUP_DUNGEON_INFO_UPDATE");
                        GameInst.EventManager.TriggerEvent<IClearMenuUIStackEventHandler>(
                            (x, y) => x.ClearMenuUIStack()
                        );
                    }
                },
                -1
            );
        }

        /// <summary>
        /// If this popup is registered as the IdleBattle teardown listener, it removes itself so a
        /// later teardown doesn't start a second ProceedToBattle. It then continues the flow in a
        /// coroutine.
        /// </summary>
        public void OnBtlMgrEventAnyIdleBattleTeardowned(BattleManagerEntity entity) {
            if (Contexts.BattleManager("IdleBattle").isBtlMgrListenerUI && Contexts.BattleManager("IdleBattle").btlMgrListenerUIEntity.hasBtlMgrEventAnyIdleBattleTeardownedListener) {
                Contexts.BattleManager("IdleBattle").btlMgrListenerUIEntity.RemoveBtlMgrEventAnyIdleBattleTeardownedListener(this, true);
            }

            StartCoroutine(ProceedToBattle());
        }

        IEnumerator ProceedToBattle() {
            // WaitForSecondsRealtime ignores Time.timeScale, so the delay runs out even while game
            // time is paused or scaled.
            yield return new WaitForSecondsRealtime(0.1f); // 배틀 리소스 '지연' 파괴 처리완료 대기

            Close(); // EclipseDungeonPopup

            // EclipseBattle로 흡수해야하는 데이터들 흡수
            var eclipseBattle = "Eclipse";
            // 전투 시작 공통 프로세스
            Contexts.World.ReplaceWorldUIStatUpdatePartyInfo(eclipseBattle, true);
            // Recalculates the user team's UI stats under the same "Eclipse" key used for the
            // party info above.
            Contexts.WorldUnitHelperService.CalcAndReplaceAllUIStatsInParty(eclipseBattle, GameEnums.TeamType.User);
            UIOpener.OpenMenuUI("ui_eclipse", "EclipseBattle");
            GameInst.EventManager.TriggerEvent<IBattleViewEventHandler>(
                (handler, data)
                    => handler.ShowBattleView("EclipseBattle", true));

            // The idle battle's pooled objects are cleared once the Eclipse battle view is shown.
            GameInst.GOPC.ClearAllPools("IdleBattle");

            // Copies the auto-clear flag from the server response into the EclipseBattle manager
            // before resources load.
            Contexts.BattleManager("EclipseBattle").isBtlMgrEclipseAutoClear = _resStartBattle.autoClear;
            BattleResourceIDHelper battleResourceIDHelper = BattleResourceIDHelper.Create("EclipseBattle", _resStartBattle);

            // Loads the unit and background resources named by the response. When loading
            // finishes, the callback raises the battle status change for EclipseBattle.
            GameInst.BattleResourceManager.PrepareBattleResources(
                battleResourceIDHelper.GetUnitIDs(), battleResourceIDHelper.GetBGIDs(),
                ()
                    => {
                    Contexts.World.CreateEntity().AddWorldBattleStatusChangedEvent("EclipseBattle", true);
                },
                true
            );
        }
    
        /// <summary>
        /// Cleans up both grids and returns every pooled icon this popup still holds.
        /// </summary>
        protected override void OnDestroy() {
            MonsterIconGrid.CleanUp();
            ValuIconGrid.CleanUp();
            if (CustomIcon != null) {
                GameObjectPool<string, Icon>.Return(CustomIcon);
                CustomIcon = null;
            }

            if (MoonstoneIcon != null) {
                GameObjectPool<string, Icon>.Return(MoonstoneIcon);
                MoonstoneIcon = null;
            }

            if (ClearTicketIcon != null) {
                GameObjectPool<string, Icon>.Return(ClearTicketIcon);
                ClearTicketIcon = null;
            }
        }
        
        /// <summary>
        /// As with the back button, a click outside first closes the ticket picker if it is open,
        /// and closes the popup only when the picker is already hidden.
        /// </summary>
        public override void OnBackgroundClickedEvent(object sender, EventArgs args) {
            if (EclipseDungeonCustomTicket.gameObject.activeInHierarchy) {
                EclipseDungeonCustomTicket.gameObject.SetActive(false);
                return;
            }
            Close();
        }

        /// <summary>
        /// Example: an empty ID gives EclipseBase, and an ID "X" gives the GradeName of the first
        /// RoomEclipse whose CustomItem id is "X".
        /// </summary>
        GradeName GetEclipseGrade(string itemID) {

            var result = GradeName.EclipseBase;
            if (!string.IsNullOrEmpty(itemID)) {
                result = Contexts.GameData.GetList<RoomEclipse>().Where(e => e.CustomItem != null && e.CustomItem.id == itemID).FirstOrDefault().GradeName;
            }
            return result;
        }

        /// <summary>
        /// The inactive mark shows while the ticket is not in use.
        /// </summary>
        void OnClickClearTicketButton(bool clearTicketUse){
            _clearTicketUse = clearTicketUse;
            ClearTicketIcon.SetActiveInactiveMark(!_clearTicketUse);
        }

        /// <summary>
        /// Fixed at one, matching the count of the clear-ticket value built in Init.
        /// </summary>
        int GetClearTicketConsumeCount(){
            return 1;
        }

        void OnChangedEclipseDifficulty() {
            var gradeName = GetEclipseGrade(_selectCustomTicketID);
            Color color = Contexts.Meta.GetGradeColorList().GetColorForGrade(gradeName);
            // ToHtmlStringRGBA returns eight hex digits without a '#', e.g. "FF0000FF" for opaque
            // red. The '#' is added here to form a rich-text color tag around the localized grade
            // name.
            EclipseDifficulty.SetText("ECLIPSE_LOBBY_DIFF", $"<color=#{ColorUtility.ToHtmlStringRGBA(color)}>{Contexts.Meta.TextService.Get(gradeName.ToTextID())}</color>");
        }
    }
}
