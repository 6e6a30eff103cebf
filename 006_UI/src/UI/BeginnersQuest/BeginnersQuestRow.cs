/*
 * Drives one beginners-quest mission row. It binds to an achievement-assignment entity, shows the
 * mission text, progress, reward icon and reward count, and lets the player claim the reward
 * through the server. Init looks up the DailyEventAsmt entry, stores the entity's id, draws the
 * row and registers both listeners. CleanUp removes the listeners and resets the row so it can be
 * bound again. Each listener callback recomputes the shown state from the entity and raises
 * AsmtStateChangedEvent so an owner can react.
 */
using System;
using FF.Param;
using GameData.JsonObject;
using FENVOLIA.Backend;
using World.Achieve;
using UnityEngine;
using UnityEngine.UI;
using Text = UnityEngine.UI.Text;

namespace UI.BeginnersQuest
{
    public class BeginnersQuestRow : MonoBehaviour, IWorldAchieveAsmtStateListener, IWorldEventMgrAnyEventAchieveAsmtFinishedListener
    {
        private bool _isInitialized;
        private int _achiCompEID = -1;
        
        public LocalizedText MissionText;
        public LocalizedText StateCountText;
        public Animator StateAnimator;
        private GameObject _rewardIcon;
        public GameObject RewardIconPanel;
        public Text RewardCountText;
        /// <summary>
        /// Raised after each listener callback refreshes the row. CleanUp drops every subscriber,
        /// so an owner has to subscribe again after the row is rebound.
        /// </summary>
        public event EventHandler AsmtStateChangedEvent;

        /// <summary>
        /// Set by UpdateBeginnersQuestState: finish when the entity's finished flag is set,
        /// otherwise the entity's assignment state, or none when the entity has no state component.
        /// </summary>
        public GameEnums.AsmtState CurrAsmtState { get; private set; }
        private string _dailyEventAsmtID;

        /// <summary>
        /// Redraws the state after reactivation so the animator shows the current state. Before
        /// Init there is no entity id to read, so nothing is done.
        /// </summary>
        private void OnEnable()
        {
            if (_isInitialized)
            {
                UpdateBeginnersQuestState();
            }
        }

        /// <summary>
        /// Expects dailyEventAsmtID to match an entry in the DailyEventAsmt list, and that entry's
        /// asmtID to have an achievement entity. The row keeps only the entity's id and looks the
        /// entity up again later.
        /// </summary>
        public void Init(string dailyEventAsmtID)
        {
            _isInitialized = true;
            _dailyEventAsmtID = dailyEventAsmtID;
            var dailyEventAsmt = Contexts.GameData.GetList<DailyEventAsmt>().Find(item => item.id.Equals(_dailyEventAsmtID));
            var achiCompE = Contexts.World.GetEventAchieveAsmtEntity(dailyEventAsmt.asmtID);
            _achiCompEID = achiCompE.id.Value;
            
            UpdateBeginnersQuestState();
            UpdateRewardIconPanel();
            UpdateRewardCountText();
            achiCompE.AddWorldAchieveAsmtStateListener(this);
            achiCompE.AddWorldEventMgrAnyEventAchieveAsmtFinishedListener(this);
        }

        /// <summary>
        /// Removes both listeners, zeroes the progress parameter and destroys the reward icon, but
        /// only for a bound row. The field reset below runs in every case, so a second call only
        /// repeats that reset.
        /// </summary>
        public void CleanUp()
        {
            if (_isInitialized)
            {
                var achiCompE = Contexts.World.GetEntityWithId(_achiCompEID);
                achiCompE.RemoveWorldAchieveAsmtStateListener(this);
                achiCompE.RemoveWorldEventMgrAnyEventAchieveAsmtFinishedListener(this);

                StateAnimator.SetFloat("progress", 0f);

                ClearRewardIconPanel();
            }

            _isInitialized = false;
            _achiCompEID = -1;
            _dailyEventAsmtID = string.Empty;
            CurrAsmtState = GameEnums.AsmtState.none;
            
            // 이벤트 구독취소 했을 때 NRE 막기용
            AsmtStateChangedEvent = null;
            // With one empty handler in place, the callbacks' Invoke always has a delegate to
            // call. The assignment above has already dropped all earlier subscribers.
            AsmtStateChangedEvent += (sender, args) => { };
        }

        private void ClearRewardIconPanel()
        {
            if (_rewardIcon == null)
            {
                return;
            }

            Destroy(_rewardIcon);
            _rewardIcon = null;
        }

        /// <summary>
        /// Shows an icon for the first reward of the entity's Asmt only. The old icon is cleared
        /// first, so the panel stays empty when no case below creates one or the prefab fails to
        /// load.
        /// </summary>
        private void UpdateRewardIconPanel()
        {
            var achiCompE = Contexts.World.GetEntityWithId(_achiCompEID);

            // Asmts_Event 데이터에서 리워드 아이콘을 로드한다.
            var valuObj = Contexts.GameData.Get<Asmt>(achiCompE.worldEventMgrEventAchieveAsmtID.Value).rewValus[0];

            // Memo : Set Icon by reward type
            ClearRewardIconPanel();

            switch (valuObj.Category)
            {
                case FF.Types.Valu.Category.CRN:
                    // Currency icons are looked up by currency type, for example type X loads
                    // UIImage/ValuIcons/X from the ui bundle.
                    var resImagePath = "UIImage/ValuIcons/";
                    var resCurrency = Contexts.Meta.AssetService.LoadAssetPrefab("ui", resImagePath + valuObj.CRN.type);

                    if (resCurrency != null)
                    {
                        _rewardIcon = resCurrency.CreateInst(RewardIconPanel.transform, false);
                    }
                    
                    break;
                case FF.Types.Valu.Category.ITM:
                    ///////////////////
                    // 아이템 타입 예외처리
                    
                    // PieceItem은 리전각인조각 동일이미지 사용
                    if (Contexts.GameData.IsRegionPieceItem(valuObj))
                    {
                        // Region-piece items share their region's icon, chosen by the item's
                        // rpRegionID rather than by the item's own id.
                        var item = Contexts.GameData.GetItem(valuObj.ITM.itemID);
                        var resRegionPieceImagePath = "UIImage/RegionPieceIcons/";
                        var resRegionPiece = Contexts.Meta.AssetService.LoadAssetPrefab("ui", resRegionPieceImagePath + item.rpRegionID);

                        if (resRegionPiece != null)
                        {
                            _rewardIcon = resRegionPiece.CreateInst(RewardIconPanel.transform, false);
                        }
                        
                        break;
                    }

                    // Material and monster items get no icon; the panel was already cleared, so
                    // leaving here keeps it empty.
                    if (Contexts.GameData.IsMaterialItem(valuObj))
                    {
                        break;
                    }

                    if (Contexts.GameData.IsMonsterItem(valuObj))
                    {
                        break;
                    }

                    /////////////////////
                    // 아이템 타입 그대로 사용
                    // Gear(0), Material(1), Food(2), Recipe(3), Potion(4), 
                    // Valuable(5), Exchange(6), Portal(7), ConsumableEffect(8), ReopenCoupon(9), Growth(10), Summon(11), 
                    // SelectChest(12), FixedChest(13), RandomChest(14)
                    if (Contexts.GameData.IsItemOfCat(valuObj, GameEnums.ItemCategory.Potion)
                        || Contexts.GameData.IsItemOfCat(valuObj, GameEnums.ItemCategory.ConsumableEffect)
                        || Contexts.GameData.IsItemOfCat(valuObj, GameEnums.ItemCategory.ReopenCoupon)
                        || Contexts.GameData.IsItemOfCat(valuObj, GameEnums.ItemCategory.Growth)
                        || Contexts.GameData.IsItemOfCat(valuObj, GameEnums.ItemCategory.Summon)
                        || Contexts.GameData.IsItemOfCat(valuObj, GameEnums.ItemCategory.selectable)
                        || Contexts.GameData.IsItemOfCat(valuObj, GameEnums.ItemCategory.FixedChest)
                        || Contexts.GameData.IsItemOfCat(valuObj, GameEnums.ItemCategory.RandomChest)
                    )
                    {
                        // 2023.01.16 - 도메인 변경사항 반영
                        var item = Contexts.GameData.Get<Item>(valuObj.ITM.itemID);
                        // Only the categories listed above get an inventory icon, looked up by
                        // item id. Any other item category leaves the panel empty.
                        var resImage = "UIImage/InventoryIcons/" + item.id;
                        var resIconItem = Contexts.Meta.AssetService.LoadAssetPrefab("ui", resImage);
                        
                        if (resIconItem != null)
                        {
                            _rewardIcon = resIconItem.CreateInst(RewardIconPanel.transform, false);
                        }
                    }

                    break;
            }
        }

        /// <summary>
        /// Shows the amount of the same first reward. Currency amounts are cast to int, item
        /// rewards show their count, and any other category shows 0.
        /// </summary>
        private void UpdateRewardCountText()
        {
            var achiCompE = Contexts.World.GetEntityWithId(_achiCompEID);
            var count = 0;
            var valuObj = Contexts.GameData.Get<Asmt>(achiCompE.worldEventMgrEventAchieveAsmtID.Value).rewValus[0];

            switch (valuObj.category)
            {
                case "CRN":
                    count = (int)valuObj.CRN.amount;
                    break;
                case "ITM":
                    count = valuObj.ITM.count;
                    break;
            }

            RewardCountText.text = $"{count}";
        }

        /// <summary>
        /// Recomputes CurrAsmtState, then redraws the mission text, animator and count. The
        /// finished flag wins over the assignment state, so a claimed reward shows finished even if
        /// the state still says done.
        /// </summary>
        private void UpdateBeginnersQuestState()
        {
            var achiCompE = Contexts.World.GetEntityWithId(_achiCompEID);
            
            var state = achiCompE.worldAchieveAsmtState;
            var currData = Contexts.GameData.Get<Asmt>(achiCompE.worldEventMgrEventAchieveAsmtID.Value);

            MissionText.SetText(Contexts.Start.GetWSCondText(currData.Mission));

            CurrAsmtState = GameEnums.AsmtState.none;

            if (achiCompE.worldEventMgrEventAchieveAsmtFinished.Value == true)
            {
                CurrAsmtState = GameEnums.AsmtState.finish;
            }
            else if (state != null)
            {
                CurrAsmtState = state.AsmtState;
            }

            // All three triggers are reset before one is set, so only the trigger for the new
            // state is pending. For none, no trigger is set.
            StateAnimator.ResetTrigger("ongoing");
            StateAnimator.ResetTrigger("clear");
            StateAnimator.ResetTrigger("finished");

            switch (CurrAsmtState)
            {
                case GameEnums.AsmtState.doing:
                    StateAnimator.SetTrigger("ongoing");
                    break;
                case GameEnums.AsmtState.done:
                    StateAnimator.SetTrigger("clear");
                    break;
                case GameEnums.AsmtState.finish:
                    StateAnimator.SetTrigger("finished");
                    break;
            }

            // Only doing and done come from the state component, so state is non-null here. For
            // example, CurrCnt 3 and MaxCnt 5 show 3/5 and set progress to 0.6.
            if (CurrAsmtState == GameEnums.AsmtState.doing || CurrAsmtState == GameEnums.AsmtState.done)
            {
                StateCountText.gameObject.SetActive(true);
                StateCountText.SetText($"{state.CurrCnt}/{state.MaxCnt}");
                StateAnimator.SetFloat("progress", (float)state.CurrCnt / state.MaxCnt);
            }
            else
            {
                StateCountText.gameObject.SetActive(false);
                StateAnimator.SetFloat("progress", 0f);
            }
        }

        public void OnClickReceiveRewardButton()
        {
            ReceiveReward();
        }

        /// <summary>
        /// Claims this row's reward. It returns with no message if the DailyEvent already lists the
        /// id in deaIDsDone, if the finished flag is set, or if the assignment state is not done.
        /// Only after all three checks pass does it call event/finishDailyEvent.
        /// </summary>
        private void ReceiveReward()
        {
            var achiCompE = Contexts.World.GetEntityWithId(_achiCompEID);
            var dailyEventAsmt = Contexts.GameData.GetList<DailyEventAsmt>().Find(item => item.id.Equals(_dailyEventAsmtID));
            var eventId = dailyEventAsmt.eventID;
            var asmtID = dailyEventAsmt.asmtID;
            var dailyEventAsmtID = dailyEventAsmt.id;
            var achievementEntity = Contexts.World.GetEventAchieveAsmtEntity(asmtID);
            var dailyEventEntity = Contexts.World.GetDailyEventEntity(eventId);

            // 보상을 받았는지 체크
            if (dailyEventEntity.worldEventMgrDailyEvent.Value.deaIDsDone != null &&
                dailyEventEntity.worldEventMgrDailyEvent.Value.deaIDsDone.Contains(dailyEventAsmtID))
            {
                // 이미 완료된 이벤트입니다.
                return;
            }

            if (achievementEntity.worldEventMgrEventAchieveAsmtFinished.Value)
            {
                // 이미 완료된 이벤트입니다.
                return;
            }
            
            // 미션완료했는지 체크
            if (achievementEntity.worldAchieveAsmtState.AsmtState != GameEnums.AsmtState.done)
            {
                // 조건이 맞지 않습니다.
                return;
            }
            
            // The loading UI is keyed by the endpoint name. The callback closes it with the same
            // key before reading the result, so it closes on failure too.
            FF.UIOpener.OpenLoadingUI("event/finishDailyEvent");
            // 보상을 Request합니다.
            var param = new EventFinishDailyEvent()
            {
                deaID = dailyEventAsmtID
            };
            Contexts.Start.Server.CallSeqNoAPI<EventFinishDailyEvent>("event/finishDailyEvent", param, l3FuncRes =>
            {
                FF.UIOpener.CloseLoadingUI("event/finishDailyEvent");
                // 미션보상 완료 
                var result = l3FuncRes.FuncResFromL3Res<FF.Res.EventFinishDailyEvent>();
                if (result.IsOK)
                {
                    // Applies the server changes, stores the returned DailyEvent with its updated
                    // done list, and sets the finished flag, so the first two guards above turn
                    // away a second claim.
                    Contexts.World.ApplyChanges(result);
                    dailyEventEntity.ReplaceWorldEventMgrDailyEvent(result.dailyEvent);
                    achievementEntity.ReplaceWorldEventMgrEventAchieveAsmtFinished(true);
                    
                    // 보상은 자동으로 지급됐고 획득하였음을 알려준다.
                    FF.UIOpener.OpenCommonValuPopupUI(result.addValuResults);
                }
            }, null);
        }
        
        /// <summary>
        /// The passed state and counts are ignored; the row reads them again from its entity and
        /// then notifies the owner.
        /// </summary>
        public void OnWorldAchieveAsmtState(WorldEntity achiCompE, GameEnums.AsmtState AsmtState, long CurrCnt, long MaxCnt)
        {
            UpdateBeginnersQuestState();
            AsmtStateChangedEvent.Invoke(this, EventArgs.Empty);
        }

        public void OnWorldEventMgrAnyEventAchieveAsmtFinished(WorldEntity entity, bool value)
        {
            UpdateBeginnersQuestState();
            AsmtStateChangedEvent.Invoke(this, EventArgs.Empty);
        }
    }
}
