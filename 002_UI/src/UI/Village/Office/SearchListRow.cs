/*
 * Drives one row of the search list for a single search main ID. It reads that search's slot from
 * the world, shows the region title and icon, and fires the Animator trigger that matches the slot
 * state. Update keeps the countdown and gauge running while the row is Dispatched, and calls
 * Refresh when the time runs out. Buttons first raise the search refresh event so a day rollover
 * can reset every row before they act. While enabled, the row listens for button refresh events so
 * dispatch and reward calls elsewhere can refresh it and play the shine.
 */
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using FF;
using FF.Events;
using FF.Res;
using static FF.Res.Office.Search;
using GameData;
using GameData.JsonObject;
using FENVOLIA.Helper;
using UI.Asset;
using UI.ButtonComponents;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Utilities;
using Text = UnityEngine.UI.Text;

namespace UI.Village.Office
{
    public class SearchListRow : MonoBehaviour, IOfficeSearchButtonRefreshEventHandler
    {
        public Animator Animator;

        public LocalizedText SearchTitle;

        public Animator TimerGauge;
        public Text RemainTime;

        public Transform RegionIconSlot;

        private ObjectFromSPA _regionIcon;
        private GameEnums.Region _region = GameEnums.Region.ALL;

        public Animator FX_DispatchStart;

        /// <summary>
        /// Last state applied by AnimationState; the tab panel reads it to decide which bundle
        /// buttons to light.
        /// </summary>
        private ESearchAnimState _state = ESearchAnimState.None;
        private bool _initialized = false;

        private Slot _slot = null;
        private string _searchMainID = null;

        public void Refresh()
        {
            var beforeState = _state;

            var state = Contexts.World.GetOfficeSearchSlotState(_searchMainID);
            Init(_searchMainID, (ESearchAnimState)state);

            // A shine plays when the row moves from a state other than None or Dispatch into
            // Dispatch, for example Reward returning to Dispatch after collection. A first Init
            // from None gets no effect.
            if (beforeState != ESearchAnimState.None && beforeState != ESearchAnimState.Dispatch)
            {
                RunFXAnimation(_state == ESearchAnimState.Dispatch);
            }
        }

        public void Init(string searchMainID, ESearchAnimState state)
        {
            // Returns any earlier region icon to the pool, so repeated Init calls through Refresh
            // do not stack icons.
            CleanUp();

            _searchMainID = searchMainID;

            var searchMain = Contexts.GameData.Get<SearchMain>(_searchMainID);
            _slot = Contexts.World.GetOfficeSearchSlot(_searchMainID);

            _region = searchMain.Region;
            var region = Contexts.GameData.Get<Synergy>(searchMain.Region.ToString());
            // The title comes from the Synergy entry keyed by the region's enum name and is left
            // blank when no entry exists.
            SearchTitle.SetText(region != null ? region.NameTextID : string.Empty);

            // 아이콘 연결.
            _regionIcon = SPAPool.GetUI("ui_villageoffice", $"RankingRegionIcon/RegionIcon_{searchMain.Region}", RegionIconSlot,
                false);
            _regionIcon?.gameObject.SetActive(true);

            AnimationState(state);

            // Lets the tab panel recompute its bundle buttons from this row's new state.
            GameInst.EventManager.TriggerEvent<IOfficeSearchBundleButtonRefreshEventHandler>((handler, data) => handler.OnBundleButtonRefreshEvent());

            _initialized = true;
        }

        private void Update()
        {
            UpdateTimer();
        }

        private void UpdateTimer()
        {
            if (_slot == null)
            {
                return;
            }
            
            // Example: beginTime 1000, finishTime 1600 and GameTime 1300 give 300 remaining and a
            // gauge of 0.5.
            if (_state == ESearchAnimState.Dispatched)
            {
                var endTime = _slot.finishTime - Contexts.Start.GameTime;
                var nowTime = Contexts.Start.GameTime - _slot.beginTime;
                var allTime = (_slot.finishTime - _slot.beginTime);
                
                RemainTime.text = TextFormatter.FormatTimeString(endTime, TextFormatter.TimeFormat.EE);
                TimerGauge.SetFloat("Gauge", (float)nowTime/(float)allTime);

                // Once the time is up, Refresh re-reads the slot state from the world.
                if (endTime <= 0)
                {
                    Refresh();
                }

            }
            else if (_state == ESearchAnimState.Reward)
            {
                RemainTime.text = Contexts.Meta.TextService.Get("GOT_REWARD");
                TimerGauge.SetFloat("Gauge", 1f);
            }
        }

        void OnEnable()
        {
            GameInst.EventManager.StartListening<IOfficeSearchButtonRefreshEventHandler>(gameObject);

            // Fires the stored state's trigger again so the Animator shows it after the row is
            // re-enabled; this is skipped before the first Init.
            if (_initialized)
            {
                AnimationState(_state);
            }
        }

        void OnDisable()
        {
            GameInst.EventManager.StopListening<IOfficeSearchButtonRefreshEventHandler>(gameObject);
        }

        private void AnimationState(ESearchAnimState state)
        {
            _state = state;
            // Every trigger is cleared first so one left over from an earlier call cannot fire.
            // The Animator needs a trigger named after each ESearchAnimState value.
            foreach (var param in Animator.parameters)
            {
                Animator.ResetTrigger(param.name);
            }
            
            Animator.SetTrigger(state.ToString());
        }

        void OnDestroy()
        {
            _state = ESearchAnimState.None;
            _initialized = false;
            _region = GameEnums.Region.ALL;

            _slot = null;
            
            CleanUp();
        }

        public void CleanUp()
        {
            CleanUpRegionIcon();
        }

        private void CleanUpRegionIcon()
        {
            if (_regionIcon != null)
            {
                SPAPool.Return(ref _regionIcon);
            }
        }

        public void OnClickRewardButton()
        {
            // Lets a pending day rollover refresh the rows first; the result is ignored, but the
            // state check below then sees the refreshed state.
            GameInst.EventManager.TriggerEvent<IOfficeSearchRefreshEventHandler>((handler, data) => handler.SearchRefreshEvent());

            if (GetAnimationState() != ESearchAnimState.Reward)
            {
                return;
            }
            Contexts.World.CallOfficeFinishSearch(new List<string> { _searchMainID }, (res) =>
            {
                // A null list refreshes every listening row without a shine, because FXAnimation
                // returns on null.
                GameInst.EventManager.TriggerEvent<IOfficeSearchButtonRefreshEventHandler>((handler, data) => handler.OnButtonRefreshEvent(null));

                UIOpener.OpenCommonValuPopupUI(res.addValuResults);
            });
        }

        public void OnClickDispatchButton()
        {
            GameInst.EventManager.TriggerEvent<IOfficeSearchRefreshEventHandler>((handler, data) =>
            {
                // True means the rows were just refreshed for a new day, so nothing opens and the
                // player clicks again.
                if (handler.SearchRefreshEvent())
                {
                    return;
                }
                OpenDispatch();
            });
        }

        private void OpenDispatch()
        {
            if (GetAnimationState() != ESearchAnimState.Dispatch)
            {
                return;
            }
            
            UIOpener.OpenMenuUI("ui_villageoffice", "SearchDispatchPopup", go =>
            {
                go.GetComponent<SearchDispatchPopup>().Init(_searchMainID);
            });
        }

        public ESearchAnimState GetAnimationState()
        {
            return _state;
        }

        public GameEnums.Region GetRegion()
        {
            return _region;
        }
        
        public string GetMainID()
        {
            return _searchMainID;
        }

        public void OnButtonRefreshEvent(List<string> mainIDs)
        {
            Refresh();
            FXAnimation(mainIDs);
        }
        
        /// <summary>
        /// The shine plays only for a row that is now Dispatched and whose ID is in the list sent
        /// after a batch dispatch.
        /// </summary>
        private void FXAnimation(List<string> mainIDs)
        {
            if (_state != ESearchAnimState.Dispatched)
            {
                return;
            }
            else if (mainIDs == null)
            {
                return;
            }
            else if (!mainIDs.Contains(_searchMainID))
            {
                return;
            }

            RunFXAnimation(true);
        }

        /// <summary>
        /// A false argument does nothing; otherwise old triggers are cleared before Shine fires.
        /// </summary>
        public void RunFXAnimation(bool run)
        {
            if (!run)
            {
                return;
            }

            FX_DispatchStart.gameObject.SetActive(true);
            foreach (var param in FX_DispatchStart.parameters)
            {
                FX_DispatchStart.ResetTrigger(param.name);
            }
            FX_DispatchStart.SetTrigger("Shine");
        }
    }
}
