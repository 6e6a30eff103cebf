/*
 * Shows one achievement group as a list row: title, mission text, progress count, gauge, state
 * animation and reward icons, all read from the group's world entity and the game data. Init fills
 * every part, then registers the row as a listener on that entity's assessment state and on
 * main-dungeon zone changes. Those callbacks and OnEnable refresh the row later, and
 * OnWorldAchieveAsmtState also raises AsmtStateChangedEvent for the owning list. The displayed
 * step is looked up as "{groupID}_{lastRewardNo + 1}", falling back to the last claimed step when
 * no next one exists. CleanUp undoes the registration, returns pooled icons and resets the row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Entitas;
using FF;
using FF.Events;
using UI.Icons;
using GameData.JsonObject;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Text = UnityEngine.UI.Text;
using Utilities;

namespace UI.MainLobby.Mission
{
    public class AchievementRow : MonoBehaviour, IWorldAchieveAsmtStateListener, IWorldMainDungeonAnyZoneListener
    {
        [SerializeField] private LocalizedText TitleText;
        [SerializeField] private LocalizedText MissionText;
        [SerializeField] private LocalizedText StateCountText;
        [SerializeField] private Animator StateAnimator;
        [SerializeField] private Text RewardCountText;

        [SerializeField] private List<GameObject> m_listIconSlotObjects;
        [SerializeField] private List<RectTransform> m_listIconBases;

        [SerializeField] private Animator m_kProgressBarAnimator;

        /// <summary>
        /// True only in the doing or done state with a gauge ratio above zero; the list manager
        /// uses it to order doing rows.
        /// </summary>
        public bool doingAchieve;
        
        private bool _isInitialized;

        public ContentLocker ContentLocker;

        /// <summary>
        /// Copied from the group's game data in UpdateSortOrder, and left unchanged when the group
        /// is not found.
        /// </summary>
        public int sortOrder;
        /// <summary>
        /// Id of the tracked world entity, -1 until Init. Methods look the entity up by this id
        /// each time instead of holding it.
        /// </summary>
        private int _achiCompEID = -1;

        private List<Icon> m_listRewardIcons;

        public event EventHandler AsmtStateChangedEvent;
        public GameEnums.AsmtState CurrAsmtState { get; private set; }

        private void OnEnable()
        {
            // A row that is disabled and re-enabled re-reads its state here, but only after Init
            // has supplied an entity id.
            if (!_isInitialized) 
                return;
            
            var achiCompE = Contexts.World.GetEntityWithId(_achiCompEID);
            UpdateAchieveState(achiCompE);
        }

        /// <summary>
        /// Everything is drawn before the listeners are registered, so the first callback finds a
        /// filled row.
        /// </summary>
        public void Init(WorldEntity achiCompE)
        {
            _isInitialized = true;
            _achiCompEID = achiCompE.id.Value;
            
            m_listRewardIcons = new List<Icon>();
            
            UpdateAchieveTitle(achiCompE);
            UpdateAchieveState(achiCompE);
            UpdateRewardIconPanel(achiCompE);
            UpdateContentLocker(achiCompE);
            UpdateSortOrder(achiCompE);
            
            achiCompE.AddWorldAchieveAsmtStateListener(this);
            
            Contexts.World.worldListenerUIEntity.AddWorldMainDungeonAnyZoneListener(this);
        }

        private void UpdateSortOrder(WorldEntity achiCompE)
        {
            var achieveGroup = Contexts.GameData.Get<AsmtAchieveGroup>(achiCompE.worldAchieveGroupID.Value);
            if (achieveGroup == null)
                return;
            
            sortOrder = achieveGroup.sortOrder;
        }

        private void UpdateContentLocker(WorldEntity achiCompE)
        {
            var achieveGroup = Contexts.GameData.Get<AsmtAchieveGroup>(achiCompE.worldAchieveGroupID.Value);
            if (achieveGroup == null || achieveGroup.reqUnlockIDs == null)
                return;

            if (ContentLocker == null)
                return;

            // Only the first required unlock ID is used; an empty list yields the element type's
            // default.
            var unlockID = achieveGroup.reqUnlockIDs.FirstOrDefault();
            ContentLocker.UnlockID = unlockID;
        }

        /// <summary>
        /// Listeners and icons are released only if Init ran; the fields below are reset either
        /// way.
        /// </summary>
        public void CleanUp()
        {
            if (_isInitialized)
            {
                var achiCompE = Contexts.World.GetEntityWithId(_achiCompEID);
                achiCompE.RemoveWorldAchieveAsmtStateListener(this, true);
                
                Contexts.World.worldListenerUIEntity.RemoveWorldMainDungeonAnyZoneListener(this, true);
                
                ClearRewardIcons();
            }

            _isInitialized = false;
            _achiCompEID = -1;
            CurrAsmtState = GameEnums.AsmtState.Nxt;
            // Replacing the event with a no-op handler detaches every subscriber, such as the list
            // manager, and keeps the unchecked invocation in OnWorldAchieveAsmtState from meeting
            // null.
            AsmtStateChangedEvent = null;
            AsmtStateChangedEvent += (sender, args) => { };
        }

        private void UpdateRewardIconPanel(WorldEntity achiCompE)
        {
            var achiGroupID = achiCompE.worldAchieveGroupID.Value;
            // Next step to show. With group A and last reward 2 this looks up A_3, and if there is
            // no A_3 (every step claimed) it falls back to A_2.
            var achiLastRewardNo = achiCompE.worldAchieveLastRewardNo.Value + 1;
            var achieveData = Contexts.GameData.Get<Asmt>($"{achiGroupID}_{achiLastRewardNo}");
            if (achieveData == null)
            {
                achieveData = Contexts.GameData.Get<Asmt>($"{achiGroupID}_{achiLastRewardNo - 1}");
            }
          
            // Pooled icons from the previous draw go back first, and every slot is hidden so that
            // slots beyond the new reward count stay empty.
            ClearRewardIcons();
            
            for (int i = 0; i < m_listIconSlotObjects.Count; i++)
            {
                m_listIconSlotObjects[i].SetActive(false);
            }
            
            // Reward i goes into slot i and base i, so the reward count must not exceed either
            // serialized list.
            for (int i = 0; i < achieveData.rewValus.Count; i++)
            {
                // A fresh local on each iteration, so each click handler opens the tooltip for its
                // own reward.
                var valu = achieveData.rewValus[i];

                var iconObject        = m_listIconSlotObjects[i];
                var iconBase = m_listIconBases[i];
                
                var icon = IconPool.Instance.Get(valu, iconBase, false);

                // Zeroed so the pooled icon sits at its base's anchor, whatever position it had
                // before.
                icon.GetComponent<RectTransform>().anchoredPosition3D = Vector3.zero;
                
                iconObject.SetActive(true);
                icon.gameObject.SetActive(true);
                
                icon.TouchPanel.SetActive(true);

                
                icon.PointerClickEvent.AddListener((PointerEventData kPointerEventData) =>
                {
                    UIOpener.OpenInfoTooltipOrPopup(kPointerEventData, valu);
                });
                
                m_listRewardIcons.Add(icon);
            }
            
        }
        

        private void UpdateRewardCountText(WorldEntity achiCompE)
        {
            var achiGroupID = achiCompE.worldAchieveGroupID.Value;
            var achiLastRewardNo = achiCompE.worldAchieveLastRewardNo.Value + 1;
            // Reads only the first reward of the next step, with no fallback. A CRN reward shows
            // its amount truncated to int, an ITM reward its count, and anything else shows 0.
            var valu = Contexts.GameData.Get<Asmt>($"{achiGroupID}_{achiLastRewardNo}").rewValus[0];

            int rewardCount = 0;
            
            if (valu.category == "CRN")
            {
                rewardCount = (int)valu.CRN.amount;
            }
            else if (valu.category == "ITM")
            {
                rewardCount = valu.ITM.count;
            }

            RewardCountText.text = $"{rewardCount}";
        }

        private void UpdateAchieveTitle(WorldEntity achiCompE)
        {
            var achieveGroupID = achiCompE.worldAchieveGroupID.Value;
            var achieveGroup = Contexts.GameData.Get<AsmtAchieveGroup>(achieveGroupID);
            TitleText.SetText(Contexts.Meta.TextService.Get(achieveGroup.titleTextID));
        }

        private void UpdateAchieveState(WorldEntity achiCompE)
        {            
            var achiAsmtState = achiCompE.worldAchieveAsmtState;
            
            // Mission text is set for these four states and left as it was for any other state.
            if (achiAsmtState.AsmtState == GameEnums.AsmtState.doing 
                || achiAsmtState.AsmtState == GameEnums.AsmtState.done
                || achiAsmtState.AsmtState == GameEnums.AsmtState.finish
                || achiAsmtState.AsmtState == GameEnums.AsmtState.locked)
            {
                var achiGroupID = achiCompE.worldAchieveGroupID.Value;
                var achiLastRewardNo = achiCompE.worldAchieveLastRewardNo.Value + 1 ;
                var achieveData = Contexts.GameData.Get<Asmt>($"{achiGroupID}_{achiLastRewardNo}");
                
                if (achieveData == null)
                {
                    achieveData = Contexts.GameData.Get<Asmt>($"{achiGroupID}_{achiLastRewardNo - 1}");
                }
                
                MissionText.SetText(Contexts.Start.GetAsmtDescText(achieveData));
            }
            
            // A count such as 1,234/5,000 is shown only in the doing or done state.
            if (achiAsmtState != null 
                && (achiAsmtState.AsmtState == GameEnums.AsmtState.doing || 
                    achiAsmtState.AsmtState == GameEnums.AsmtState.done)
                )
            {
                StateCountText.gameObject.SetActive(true);
                StateCountText.SetText(
                    FFInteger.FormattedStr(achiAsmtState.CurrCnt, FFInteger.FormatType.Comma) + 
                    "/" + 
                    FFInteger.FormattedStr(achiAsmtState.MaxCnt,  FFInteger.FormatType.Comma)
                );
            }
            else
            {
                StateCountText.gameObject.SetActive(false);
            }
            
            // ------------------------ AchieveState

            CurrAsmtState = achiAsmtState != null ? achiAsmtState.AsmtState : GameEnums.AsmtState.Nxt;
            
            // Every trigger is cleared first, so a trigger set for an earlier state cannot fire
            // alongside the new one.
            foreach (var p in StateAnimator.parameters)
            {
                if (p.type == AnimatorControllerParameterType.Trigger)
                {
                    StateAnimator.ResetTrigger(p.name);
                }
            }
            
            if (achiAsmtState != null)
            {
                switch (achiAsmtState.AsmtState)
                {
                    case GameEnums.AsmtState.Nxt:
                        break;
                    case GameEnums.AsmtState.doing :
                        StateAnimator.SetTrigger("ongoing");
                        break;
                    case GameEnums.AsmtState.done :
                        StateAnimator.SetTrigger("clear");
                        break;
                    case GameEnums.AsmtState.finish :
                        StateAnimator.SetTrigger("finished");
                        break;
                    case GameEnums.AsmtState.locked :
                        StateAnimator.SetTrigger("lock");
                        break;
                    default :
                        break;
                }
            }

            if (achiAsmtState != null)
            {
                if (achiAsmtState.AsmtState == GameEnums.AsmtState.doing  ||
                    achiAsmtState.AsmtState == GameEnums.AsmtState.done)
                {
                    // For example, 3 of 10 gives 0.3. With MaxCnt 0, float division gives NaN for
                    // 0/0 (doingAchieve false) and infinity otherwise (true).
                    float ratioValue = (float)achiAsmtState.CurrCnt / (float)achiAsmtState.MaxCnt;
                    m_kProgressBarAnimator.SetFloat("Gauge", ratioValue);

                    if (ratioValue > 0.0f)
                    {
                        doingAchieve = true;
                    }
                    else
                    {
                        doingAchieve = false;
                    }
                }
                else
                {
                    m_kProgressBarAnimator.SetFloat("Gauge", 0.0f);
                    doingAchieve = false;
                }
            }
            else
            {
                m_kProgressBarAnimator.SetFloat("Gauge", 0.0f);
                doingAchieve = false;
            }
            
        }
        
        public void OnClickReceiveRewardButton()
        {
            GetReward();
        }

        private void GetReward()
        {
            UIOpener.OpenLoadingUI("FINISH_ASMT");

            // An id of 0 or below, including -1 before Init, sends nothing, though the loading UI
            // is still opened.
            if (_achiCompEID > 0)
            {
                var achiCompE = Contexts.World.GetEntityWithId(_achiCompEID);
                // The claim is requested by creating an input entity that carries only the group
                // ID.
                Contexts.Input.CreateEntity().AddFFInputAchieveFinish(achiCompE.worldAchieveGroupID.Value);
            }
        }

        public void OnClickShortCutButton()
        {
            var achiCompE = Contexts.World.GetEntityWithId(_achiCompEID);
            var achiGroupID = achiCompE.worldAchieveGroupID.Value;
            var achiLastRewardNo = achiCompE.worldAchieveLastRewardNo.Value + 1;
            // Navigates to the next step's mission destination, with no fallback to the last step.
            var achieveData = Contexts.GameData.Get<Asmt>($"{achiGroupID}_{achiLastRewardNo}");
                
            GameInst.EventManager.TriggerEvent<IExecuteUINavigatorEvent>((handler, data) =>
                handler.OnExecuteUINavatorEvent(achieveData.Mission.misGoto)
            );
        }
        
        // -------------------------------------------------------------------
         
        public void OnWorldAchieveAsmtState(
            WorldEntity achiCompE, GameEnums.AsmtState AsmtState, long CurrCnt, long MaxCnt
        )
        {
            // The parameters are not used; the state is re-read from the entity's component.
            var achiAsmtState = achiCompE.worldAchieveAsmtState;
            
            UpdateAchieveState(achiCompE);

            // Reward icons are redrawn only for these states; other states keep the current icons.
            if (achiAsmtState.AsmtState == GameEnums.AsmtState.doing ||
                achiAsmtState.AsmtState == GameEnums.AsmtState.done   || 
                achiAsmtState.AsmtState == GameEnums.AsmtState.finish)
            {
                UpdateRewardIconPanel(achiCompE);
            }
            
            // Raised after the row is redrawn, so a listener reading CurrAsmtState sees the new
            // state.
            AsmtStateChangedEvent(this, EventArgs.Empty);
        }

        // -------------------------------------------------------------------
        
        public void OnWorldMainDungeonAnyZone(WorldEntity entity, int zone)
        {
            // Any zone change redraws only the state part. An id of 0 or below, or a missing
            // entity, is skipped.
            if (_achiCompEID > 0)
            {
                var achiCompE = Contexts.World.GetEntityWithId(_achiCompEID);

                if (achiCompE != null)
                {
                    UpdateAchieveState(achiCompE);
                }
            }
        }

        // -------------------------------------------------------------------

        void ClearRewardIcons()
        {
            if (m_listRewardIcons == null || m_listRewardIcons.Count == 0)
            {
                return;
            }

            for (int i = 0; i < m_listRewardIcons.Count; i++)
            {
                var icon = m_listRewardIcons[i];
                // The slot is nulled before the icon is returned, so the list never holds an icon
                // the pool may hand out again.
                m_listRewardIcons[i] = null;
				
                GameObjectPool<string, Icon>.Return(icon);
            }
            
            m_listRewardIcons.Clear();
        }

        void OnDestroy()
        {
            // Icons go back to the pool before the serialized references are dropped.
            ClearRewardIcons();
            m_listRewardIcons = null;
            
            m_listIconSlotObjects.Clear();
            m_listIconSlotObjects = null;
            
            m_listIconBases.Clear();
            m_listIconBases = null;
            
            MissionText        = null;
            StateCountText     = null;
            RewardCountText    = null;
            StateAnimator      = null;
            _isInitialized     = false;
            _achiCompEID = -1;
        }
    }
}
