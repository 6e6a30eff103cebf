/*
 * Drives the lobby progress map: the area title, the idle battle reward panel, the zone flags, the
 * chest box, the region background and the stage counter. Initialize must run before Start. It
 * wires one shared ProgressMapDataHelper into the reward panel, flag manager and chest box, and
 * registers for main field battle clear events. A clear updates the rewards and starts the zone
 * change animation. When the flag manager reports that animation finished, the background and
 * stage counter refresh, and, depending on auto-advance, the touch block lifts, popups appear or
 * the next idle battle starts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using GameData;
using GameData.JsonObject;
using Utilities;
using FF;
using FF.Events;
using Event = UI.Event;
using UI.MainLobby.NoticeBoard;
using Sequence = DG.Tweening.Sequence;
using Meta;

namespace UI.MainLobby
{
    public class ProgressMapManager : MonoBehaviour, IMainFieldBattleClearEventHandler, IAccountLevelUpCheckable
    {
        [SerializeField]
        private UIIdleBattleRewardAmountInfo m_kRewardAmountInfo;

        [SerializeField]
        private ZoneFlagManager m_kZoneFlagManager;

        [SerializeField]
        private UIProgressMapChestBox m_kChestBox;

        public LocalizedText StageCondition;

        private UIFieldTitleInfo m_kMapTitleInfo;

        /// <summary>
        /// One helper instance is shared by the reward panel, flag manager and chest box, so all
        /// three read the same zone and idle time data.
        /// </summary>
        private ProgressMapDataHelper m_kMapDataHelper = new ProgressMapDataHelper();

        /// <summary>
        /// Set from each battle clear's go-to-next flag and cleared by OnFinishAutoGoToNextState.
        /// It decides what happens after the clear animation ends.
        /// </summary>
        private bool m_bAutoGoToNext;

        private Action m_FuncOnClickStartIdleBattleButton;

        protected bool _isPlayingAnimation;

        public GameObject BackgroundSlot;

        public event EventHandler IsPlayingAnimationChangedEvent;
        /// <summary>
        /// The setter raises IsPlayingAnimationChangedEvent only when the value actually changes,
        /// so repeated sets to the same value raise nothing.
        /// </summary>
        public bool IsPlayingAnimation
        {
            get { return _isPlayingAnimation; }
            private set {
                if (_isPlayingAnimation != value)
                {
                    _isPlayingAnimation = value;
                    IsPlayingAnimationChangedEvent.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public bool IsAutoGoToNext
        {
            get { return m_bAutoGoToNext; }
        }

        public GameObject GetChestBoxObject
        {
            get { return m_kChestBox.gameObject; }
        }
        
        public void Initialize(UIFieldTitleInfo kTitleInfo, Action funcEnterIdleBattle)
        {
            IsPlayingAnimation = false;

            m_kMapTitleInfo = kTitleInfo;
            m_FuncOnClickStartIdleBattleButton = funcEnterIdleBattle;

            // Registration uses this GameObject, and OnDestroy stops listening with the same
            // object.
            GameInst.EventManager.StartListening<IMainFieldBattleClearEventHandler>(this.gameObject);

            m_kMapDataHelper.Initialize();

            // The reward panel pushes updated stacked time to OnUpdateChestBox, and the flag
            // manager calls OnFinishClearAnimation when its zone change animation ends.
            m_kRewardAmountInfo.Initialize(m_kMapDataHelper, OnUpdateChestBox);
            m_kZoneFlagManager.Initialize(m_kMapDataHelper, OnFinishClearAnimation);
            m_kChestBox.Initialize(m_kRewardAmountInfo.GetStackedTime);
        }
        
        private void OnEnable()
        {
            IsPlayingAnimation = false;
        }

        private void Start()
        {
            SetProgressMap();
        }

        private void Update()
        {
            // Polled every frame, so the chest box view follows stacked idle time even between
            // reward panel callbacks.
            m_kChestBox.UpdateChestBoxView(m_kMapDataHelper.GetIdleBattleStackedTime());
        }

        private void SetProgressMap()
        {
            string strAreaTitle = m_kMapDataHelper.GetCurrentAreaTitleText();
            m_kMapTitleInfo.SetTitleText(strAreaTitle);

            m_kRewardAmountInfo.UpdateRewardAmountPanel();
            m_kZoneFlagManager.SetZoneFlags();

            var zoneInfo = m_kMapDataHelper.GetCurrZoneInfo();
            // The background prefab name is built from the region; for example, region 3 gives
            // PMB_3.
            SetBackground(string.Format("PMB_{0}", zoneInfo.Area.Region));
            UpdateStageCondition();
        }

        public void OnClearMainFieldBattle(bool bGotoNext)
        {
            var eZoneClearState = EZoneClearState.NONE;
            string strAreaTitle = string.Empty;

            // Stored so that OnFinishClearAnimation, which the flag manager calls later, knows
            // whether to continue automatically.
            m_bAutoGoToNext = bGotoNext;

            m_kRewardAmountInfo.UpdateRewardAmountPanel();

            // Marked before the zone change starts, so account level-up checks are refused until
            // OnFinishClearAnimation clears it.
            IsPlayingAnimation = true;
            eZoneClearState = m_kZoneFlagManager.ExecuteZoneChange();
            // An area clear updates the title to the new area and lifts the touch block at once.
            // An order clear raises the block only when auto-advance is on. Any other state
            // changes neither the title nor the block.
            if (eZoneClearState == EZoneClearState.AREA_CLEAR)
            {
                strAreaTitle = m_kMapDataHelper.GetCurrentAreaTitleText();
                m_kMapTitleInfo.SetTitleText(strAreaTitle);

                GameInst.EventManager.TriggerEvent<IActivateTouchBlockCoverEventHandler>(
                    delegate (IActivateTouchBlockCoverEventHandler handler, BaseEventData data) { handler.OnActivateTouchBlockCoverEvent(false); });
            }
            else if (eZoneClearState == EZoneClearState.ORDER_CLEAR)
            {
                if (bGotoNext)
                {
                    GameInst.EventManager.TriggerEvent<IActivateTouchBlockCoverEventHandler>(
                        delegate (IActivateTouchBlockCoverEventHandler handler, BaseEventData data) { handler.OnActivateTouchBlockCoverEvent(true); });
                }
            }
        }

        private void OnFinishClearAnimation()
        {
            IsPlayingAnimation = false;

            var zoneInfo = m_kMapDataHelper.GetCurrZoneInfo();
            string backgroundID = string.Format("PMB_{0}", zoneInfo.Area.Region);
            // The background is reloaded only when the region changes, not after every zone.
            if (_backgroundID != backgroundID)
            {
                SetBackground(backgroundID);
            }

            int areaNo = zoneInfo.AreaNo;
            int order = zoneInfo.order;
            // Both unlock checks use the zone just reached, identified by its area number and
            // order.
            var isUnlockedStoreReview = Contexts.World.IsUnlockedAtZone("store_review", areaNo, order);
            var isUnlockedAccountNotLink = Contexts.World.IsUnlockedAtZone("account_not_link", areaNo, order);

            // Manual mode lifts the touch block, then shows every popup that applies: the store
            // review popup, and the account link popup when no account is connected. Both can
            // appear.
            if (m_bAutoGoToNext == false)
            {
                GameInst.EventManager.TriggerEvent<IActivateTouchBlockCoverEventHandler>(
                    delegate (IActivateTouchBlockCoverEventHandler handler, BaseEventData data) { handler.OnActivateTouchBlockCoverEvent(false); });

                if (isUnlockedStoreReview)
                {
                    ShowStoreReviewPopup();
                }

                if (isUnlockedAccountNotLink
                    && Contexts.Start.IsAccountAnyConnected() == false)
                {
                    ShowAccountLinkPopup();
                }
            }
            else
            {
                // Auto mode shows at most one popup, store review first, and lifts the touch block
                // only when it shows one. Otherwise, with order above 0, it starts the next idle
                // battle through the callback given to Initialize and leaves the block in place.
                // With order 0, nothing further runs.
                if (isUnlockedStoreReview)
                {
                    GameInst.EventManager.TriggerEvent<IActivateTouchBlockCoverEventHandler>(
                        delegate (IActivateTouchBlockCoverEventHandler handler, BaseEventData data) { handler.OnActivateTouchBlockCoverEvent(false); });

                    ShowStoreReviewPopup();
                }
                else if (isUnlockedAccountNotLink
                    && Contexts.Start.IsAccountAnyConnected() == false)
                {
                    GameInst.EventManager.TriggerEvent<IActivateTouchBlockCoverEventHandler>(
                        delegate (IActivateTouchBlockCoverEventHandler handler, BaseEventData data) { handler.OnActivateTouchBlockCoverEvent(false); });

                    ShowAccountLinkPopup();
                }
                else if (order > 0)
                {
                    m_FuncOnClickStartIdleBattleButton();
                }
            }
            
            UpdateStageCondition();
        }

        private void ShowAccountLinkPopup()
        {
        }

        private void ShowStoreReviewPopup()
        {
            UIOpener.OpenMenuUI("StoreReview/StoreReviewPopup");
        }

        private GameObject _background;
        private string _backgroundID;

        /// <summary>
        /// The previous instance is destroyed before loading, so one background stays under
        /// BackgroundSlot and _backgroundID tracks which one it is.
        /// </summary>
        private void SetBackground(string backgroundID)
        {
            _backgroundID = backgroundID;
            Destroy(_background);
            var asset = Contexts.Meta.AssetService.LoadAssetPrefab("ui", "MainScreen/MainLobby/ProgressMapBackgrounds/" + _backgroundID);
            _background = asset.CreateInst(BackgroundSlot.transform, false);
        }

        public void OnClickRewardBox()
        {
            UIOpener.OpenMenuUI("ui", @"MainScreen/MainLobby/AutoHuntingRewardPopup", delegate (GameObject go)
            {
                // The popup receives the shared data helper and the chest box's current step.
                go.GetComponent<UIIdleBattleRewardPopup>().Initialize(m_kMapDataHelper, m_kChestBox.CurrentStep);
            });
        }

        public Vector3 GetNextChanllangeZonePosition()
        {
            return m_kZoneFlagManager.GetNextChallangeZoneFlagPosition();
        }
        
        private void OnUpdateChestBox(double dIdleBattleStackedTime)
        {
            m_kChestBox.UpdateChestBoxView(dIdleBattleStackedTime);
        }

        public void OnFinishAutoGoToNextState()
        {
            m_bAutoGoToNext = false;
        }

        /// <summary>
        /// Allows an account level-up only when neither auto-advance nor the clear animation is in
        /// progress.
        /// </summary>
        public bool IsPossibleAccountLevelUp()
        {
            if (m_bAutoGoToNext) //자동 진행
            {
                return false;
            }

            if (_isPlayingAnimation)
            {
                return false;
            }
            
            return true;
        }
        
        private void OnDestroy()
        {
            // Stops listening with the same GameObject used in Initialize. The helper this manager
            // created is destroyed here.
            GameInst.EventManager.StopListening<IMainFieldBattleClearEventHandler>(this.gameObject);

            m_kRewardAmountInfo = null;
            m_kMapTitleInfo = null;
            m_kZoneFlagManager = null;
            m_kMapDataHelper.Destroy();
            m_kMapDataHelper = null;
            m_FuncOnClickStartIdleBattleButton = null;
        }
        
        private void UpdateStageCondition()
        {
            // 세이브 지역 가져오기
            int curZoneFormattedId = Contexts.World.worldMainDungeonZone.Zone;

            // 게임 데이터 해당 region 정보
            FieldZoneV2 currentZone = Contexts.GameData.Get<FieldZoneV2>(curZoneFormattedId);
            // Collects every zone in the current area, sorted by order, so the last one holds the
            // area's highest order.
            List<FieldZoneV2> zoneList = Contexts.GameData.GetList<FieldZoneV2>().Where(zone => zone.AreaNo == currentZone.AreaNo).OrderBy(zone => zone.order).ToList();
     
            // Orders are shown one-based. For example, order 4 in an area whose last order is 9
            // displays 5/10.
            int curOrder = currentZone.order + 1;
            int lastOrder = zoneList.Last().order + 1;
            
            StageCondition.text.text = $"{curOrder}/{lastOrder}";
        }
    }
}
