/*
 * Displays one mission quest row with its mission text, its first reward as an icon, a state
 * animation, and a progress counter and gauge. Init binds the row to a quest instance by open ID
 * and subscribes to that instance entity's state and count changes. Each change reruns
 * UpdateQuestState, which raises AsmtStateChangedEvent when the state changes, and
 * AsmtCountChangedEvent is raised after count updates so an owner can reorder rows. CleanUp must
 * run before a row is reused or destroyed, since it unsubscribes from the entity, empties both
 * events and returns the pooled icon. Claiming a reward sends a finish input for the open ID and
 * reports the row through a callback.
 */
using System;
using System.Linq;
using FENVOLIA.Backend;
using Entitas;
using FF;
using FF.Backend;
using FF.GameOpera.JsonObject;
using FF.Param;
using FF.Res;
using GameData.JsonObject;
using UI.Icons;
using GameEnums;
using UnityEngine;
using UnityEngine.UI;
using Utilities;
using World.ContOpen;
using Asmt = GameData.JsonObject.Asmt;

namespace UI.MainLobby.Mission
{
    public class QuestRow : MonoBehaviour, IWorldContOpenAsmtStateListener, IWorldContOpenAsmtCountListener
    {
        private bool _isInitialized = false;
        public LocalizedText MissionText;
        public LocalizedText StateCountText;
        public Animator StateAnimator;
        public GameObject IconSlot;
        private Icon _icon;

        [SerializeField] Animator m_kProgressBarAnimator;

        public event EventHandler AsmtStateChangedEvent;
        public event EventHandler AsmtCountChangedEvent;
        /// <summary>
        /// Holds the last state seen by UpdateQuestState, and is none when no state is set or after
        /// CleanUp.
        /// </summary>
        public AsmtState CurrAsmtState { get; private set; }
        /// <summary>
        /// Is true only while the quest is doing or done and its count is above zero, and the owner
        /// uses it to split doing rows into two groups.
        /// </summary>
        public bool doingQuest;
        public ContentLocker ContentLocker;
        private string _openID;
        private Action<QuestRow> m_funcOnReserveRewardEffectRow;
        
        void OnEnable()
        {
            // UpdateQuestState skips all work while the animator is inactive, so the state is read
            // again here when the row becomes visible.
            if (_isInitialized)
            {
                var e = Contexts.World.GetCOInstEntity(_openID);
                UpdateQuestState(e);
            }
        }

        public void Init(ContOpenInst coInst, Action<QuestRow> funcOnReserveRewardEffectRow)
        {
            _isInitialized = true;
            // Resetting the event drops handlers from an earlier binding, and the owner attaches
            // its own handlers after Init returns.
            AsmtStateChangedEvent = (sender, args) => { };

            _openID = coInst.openID;
            m_funcOnReserveRewardEffectRow = funcOnReserveRewardEffectRow;

            var dAsmt = Contexts.GameData.Get<Asmt>(coInst.oContOpen.cmTypeID);
            id = dAsmt.id;

            MissionText.SetText(Contexts.Start.GetWSCondText(dAsmt.Mission));
            UpdateIcon(dAsmt);
            UpdateContentLocker(dAsmt);

            var coInstE = Contexts.World.GetCOInstEntity(_openID);
            UpdateQuestState(coInstE);
            // The state is applied before subscribing so the row is already correct before the
            // first change arrives.
            coInstE.AddWorldContOpenAsmtStateListener(this);
            coInstE.AddWorldContOpenAsmtCountListener(this);
        }

        private void UpdateIcon(Asmt dAsmt)
        {
            // Any previous icon goes back to the pool before a new one is taken.
            if (_icon != null)
            {
                GameObjectPool<string, Icon>.Return(_icon);
                _icon = null;
            }
            

            var rewValuObj = dAsmt.rewValus.FirstOrDefault();
            if (rewValuObj != null)
            {
                _icon = IconPool.Instance.Get(rewValuObj, IconSlot.transform, false);
                _icon.GetComponent<RectTransform>().anchoredPosition3D = Vector3.zero;
                _icon.gameObject.SetActive(true);
                _icon.TouchPanel.SetActive(true);
                // The lambda captures this reward value, so a click opens the tooltip or popup for
                // that reward.
                _icon.PointerClickEvent.AddListener(eventData => { UIOpener.OpenInfoTooltipOrPopup(eventData, rewValuObj); });
            }
        }

        private void UpdateContentLocker(Asmt dAsmt)
        {
            if (dAsmt == null || dAsmt.reqUnlockIDs == null)
            {
                return;
            }

            // Only the first required unlock ID drives the content locker.
            var reqUnlockID = dAsmt.reqUnlockIDs.FirstOrDefault();
            ContentLocker.UnlockID = reqUnlockID;
        }


        public void CleanUp()
        {
            if (_isInitialized)
            {
                var e = Contexts.World.GetCOInstEntity(_openID);
                e.RemoveWorldContOpenAsmtStateListener(this);
                e.RemoveWorldContOpenAsmtCountListener(this);
            }
            _isInitialized = false;

            _openID = string.Empty;
            CurrAsmtState = AsmtState.none;
            AsmtStateChangedEvent = (sender, args) => { };
            AsmtCountChangedEvent = (sender, args) => { };

            if (_icon != null)
            {
                GameObjectPool<string, Icon>.Return(_icon);
                _icon = null;
            }
        }

        public string id;
        private void UpdateQuestState(WorldEntity coInstE)
        {
            // With the animator missing or inactive nothing is updated, not even CurrAsmtState,
            // and OnEnable calls this method again later.
            if (StateAnimator == null || StateAnimator.isActiveAndEnabled == false)
            {
                return;
            }

            var asmtState = coInstE.hasWorldContOpenAsmtState ? coInstE.worldContOpenAsmtState : null;
            var asmtCount = coInstE.hasWorldContOpenAsmtCount ? coInstE.worldContOpenAsmtCount : null;

            var newAsmtState = asmtState?.AsmtState ?? AsmtState.none;
            if (CurrAsmtState != newAsmtState)
            {
                CurrAsmtState = newAsmtState;
                AsmtStateChangedEvent.Invoke(this, EventArgs.Empty);
            }

            Debug.Log(string.Format("open ID : {0} state : {1}", _openID, CurrAsmtState));

            // All triggers are reset first so that a trigger left pending from an earlier state
            // cannot fire alongside the new one.
            foreach (var parameter in StateAnimator.parameters)
            {
                if (parameter.type == AnimatorControllerParameterType.Trigger)
                {
                    StateAnimator.ResetTrigger(parameter.name);
                }
            }
            
            // A missing state component gives null and, like none, sets no trigger.
            switch (asmtState?.AsmtState)
            {
                case null:
                case AsmtState.none:
                    break;
                case AsmtState.locked:
                    StateAnimator.SetTrigger("lock");
                    break;
                case AsmtState.doing:
                    StateAnimator.SetTrigger("ongoing");
                    break;
                case AsmtState.done:
                    StateAnimator.SetTrigger("clear");
                    break;
                case AsmtState.finish:
                    StateAnimator.SetTrigger("finished");
                    break;
                default:
                    break;
            }

            if (asmtState != null && asmtCount != null)
            {
                if (asmtState.AsmtState == AsmtState.doing || asmtState.AsmtState == AsmtState.done)
                {
                    StateCountText.gameObject.SetActive(true);
                    StateCountText.SetText(string.Format("{0}/{1}", asmtCount.CurrCnt, asmtCount.MaxCnt));

                    // The gauge is the fraction done. For example, 3 of 10 gives 0.3 and marks the
                    // quest as in progress, while 0 of 10 gives 0 and leaves doingQuest false.
                    var fGauge = (float)asmtCount.CurrCnt / (float)asmtCount.MaxCnt;
                    m_kProgressBarAnimator.SetFloat("Gauge", fGauge);
                    if (fGauge > 0)
                    {
                        doingQuest = true;
                    }
                    else
                    {
                        doingQuest = false;
                    }
                    return;
                }
            }

            // Any other state, or a missing count, hides the counter and empties the gauge.
            StateCountText.gameObject.SetActive(false);
            m_kProgressBarAnimator.SetFloat("Gauge", 0);
            doingQuest = false;
        }

        public void OnClickGetRewardButton()
        {
            UIOpener.OpenLoadingUI("FINISH_ASMT");
            // The finish request and the callback both need a bound open ID, which is empty after
            // CleanUp.
            if (!string.IsNullOrEmpty(_openID))
            {
                Contexts.Input.CreateEntity().AddFFInputQuestFinish(_openID);
                m_funcOnReserveRewardEffectRow(this);
            }
        }
        
        public void OnClickShortCutButton()
        {
        }

        public void OnWorldContOpenAsmtState(WorldEntity coInstE, AsmtState asmtState)
        {
            UpdateQuestState(coInstE);
        }

        public void OnWorldContOpenAsmtCount(WorldEntity coInstE, long currCnt, long maxCnt)
        {
            UpdateQuestState(coInstE);
            // The count event is raised after the row has updated, so listeners see the new
            // CurrAsmtState and doingQuest values.
            AsmtCountChangedEvent.Invoke(this, EventArgs.Empty);
        }

        private void OnDestroy()
        {
            CleanUp();
        }
    }
}
