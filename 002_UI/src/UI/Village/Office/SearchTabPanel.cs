/*
 * Builds the office search tab with one pooled SearchListRow per SearchMain entry. It also holds
 * bundle dispatch and bundle receive buttons and a SearchTimer counting down to the next day. The
 * bundle buttons are lit from the rows' animation states and are recomputed whenever a row raises
 * the bundle button refresh event. Rows and the batch popup reach SearchRefreshEvent through the
 * search refresh event. It asks the timer whether the day changed, and if so resets the timer,
 * refreshes every row and updates the buttons.
 */
using System.Collections.Generic;
using ButtonComponents;
using CodeStage.AntiCheat.ObscuredTypes;
using FF;
using FF.Events;
using FF.Res;
using GameData;
using GameData.JsonObject;
using UI.Asset;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DarkableButtonComponents = global::ButtonComponents.DarkableButtonComponents;

namespace UI.Village.Office
{
    public class SearchTabPanel : MonoBehaviour, IOfficeSearchRefreshEventHandler, IOfficeSearchBundleButtonRefreshEventHandler
    {
        public Transform Content;

        public RectTransform ViewPort;
        
        public GameObject BundleButtons;
        
        public ButtonComponents.DarkableButton BtnBundleDispatch;
        public ButtonComponents.DarkableButton BtnBundleReceive;
        
        public GameObject FX_BtnPressNoti;
        
        public SearchTimer SearchTimer;

        private List<ObjectFromSPA> searchListRows;

        void Start()
        {
            CleanUp();
            
            // Listening starts before the rows are built because each row's Init raises the bundle
            // button refresh event; the call after the loop then covers the complete list.
            GameInst.EventManager.StartListening<IOfficeSearchRefreshEventHandler>(gameObject);
            GameInst.EventManager.StartListening<IOfficeSearchBundleButtonRefreshEventHandler>(gameObject);

            foreach (var searchMain in Contexts.GameData.GetList<SearchMain>())
            {
                var obj = SPAPool.GetUI("ui_villageoffice", $"SearchListRow", Content, false);
                obj.gameObject.SetActive(true);

                var item = obj.GetComponent<SearchListRow>();
                
                var state = Contexts.World.GetOfficeSearchSlotState(searchMain.id);
                item.Init(searchMain.id, (ESearchAnimState)state);
                
                searchListRows.Add(obj);
            }

            UpdateBundleButtons();
            
            SearchTimer.Initialized();
        }

        public void UpdateBundleButtons()
        {
            // Without this unlock the bundle area stays hidden and the viewport keeps its inactive
            // size.
            if (Contexts.World.IsUnlocked("office_search_bundle_open"))
            {
                // True when any row is ready to dispatch (Dispatch state), not when a row is
                // already dispatched.
                var dispatched = GetSearchListRowsAnimationState(ESearchAnimState.Dispatch);
                var reward = GetSearchListRowsAnimationState(ESearchAnimState.Reward);
                
                SettingViewport(dispatched || reward);

                BtnBundleDispatch.SetButtonState(dispatched ? DarkableButtonComponents.ButtonState.Lit : DarkableButtonComponents.ButtonState.Dark);
                BtnBundleReceive.SetButtonState(reward ? DarkableButtonComponents.ButtonState.Lit : DarkableButtonComponents.ButtonState.Dark);
                
                FX_BtnPressNoti.SetActive(reward);
            }
            else
            {
                SettingViewport(false);
            }
        }

        private void SettingViewport(bool active)
        {
            // The active values raise the viewport's bottom edge from -73.75 to 8.13, about 81.9
            // units, while BundleButtons is shown.
            ViewPort.offsetMax = active ?  new Vector2(0,-9.433746f) : new Vector2(0,-9.45269f);
            ViewPort.offsetMin = active ?  new Vector2(0,8.134796f) : new Vector2(0,-73.74731f);
            
            BundleButtons.SetActive(active);
        }

        void OnDestroy()
        {
            GameInst.EventManager.StopListening<IOfficeSearchRefreshEventHandler>(gameObject);
            GameInst.EventManager.StopListening<IOfficeSearchBundleButtonRefreshEventHandler>(gameObject);
            
            CleanUp();
        }

        /// <summary>
        /// Stops at the first matching row and returns false for an empty list.
        /// </summary>
        private bool GetSearchListRowsAnimationState(ESearchAnimState state)
        {
            var result = false;
            
            foreach (var row in searchListRows)
            {
                var animState = row.GetComponent<SearchListRow>().GetAnimationState();

                if (animState == state)
                {
                    result = true;
                    break;
                }
            }

            return result;
        }

        private List<string> GetSearchListRowsMainIDs(ESearchAnimState state)
        {
            List<string> result = new List<string>();

            foreach (var row in searchListRows)
            {
                var item = row.GetComponent<SearchListRow>();
                var animState = item.GetAnimationState();

                if (animState ==state)
                {
                    result.Add(item.GetMainID());
                }
            }

            return result;
        }
        
        /// <summary>
        /// Same as the overload called with ESearchAnimState.Dispatch; the IDs come in row order,
        /// which is GameData list order.
        /// </summary>
        private List<string> GetSearchListRowsMainIDs()
        {
            List<string> result = new List<string>();

            foreach (var row in searchListRows)
            {
                var item = row.GetComponent<SearchListRow>();
                var animState = item.GetAnimationState();

                if (animState == ESearchAnimState.Dispatch)
                {
                    result.Add(item.GetMainID());
                }
            }

            return result;
        }

        public void CleanUp()
        {
            ClearSearchListRows();
        }

        private void ClearSearchListRows()
        {
            if (searchListRows != null)
            {
                searchListRows.ForEach(row =>
                {
                    SPAPool.Return(ref row);
                });
            }

            searchListRows = new List<ObjectFromSPA>();
        }

        public void OnClickBundleDispatchButton()
        {
            // After a rollover the rows were just refreshed, so the click is dropped and the
            // player acts again on the new state.
            if (SearchRefreshEvent())
            {
                return;
            }

            if (!GetSearchListRowsAnimationState(ESearchAnimState.Dispatch))
            {
                UIOpener.OpenToastMessage("Office_SYS_String_21");
                return;
            }

            UIOpener.OpenMenuUI("ui_villageoffice", "SearchBatchDispatchPopup", go =>
            {
                var batch = go.GetComponent<SearchBatchDispatchPopup>();
                // IDs are gathered inside the open callback, so they reflect the row states at the
                // moment the popup opens.
                var mainIDs = GetSearchListRowsMainIDs();
                
                batch.Init(mainIDs);
            });
        }

        public void OnClickBundleReceiveButton()
        {
	        // Any rollover refresh happens first; the result is ignored and the checks below use
	        // the refreshed states.
	        SearchRefreshEvent();
	        
            if (!GetSearchListRowsAnimationState(ESearchAnimState.Reward))
            {
                UIOpener.OpenToastMessage("Office_SYS_String_13");
                return;
            }

            var mainIDs = GetSearchListRowsMainIDs(ESearchAnimState.Reward);

            // Finishes every Reward row in one call, then refreshes all rows without a shine and
            // shows the combined rewards.
            Contexts.World.CallOfficeFinishSearch(mainIDs, (res) =>
            {
                GameInst.EventManager.TriggerEvent<IOfficeSearchButtonRefreshEventHandler>((handler, data) => handler.OnButtonRefreshEvent(null));

                UIOpener.OpenCommonValuPopupUI(res.addValuResults);
            });
        }

        public void OnBundleButtonRefreshEvent()
        {
            UpdateBundleButtons();
        }

        /// <summary>
        /// Returns true only when the day changed since the timer was last Initialized.
        /// </summary>
        public bool SearchRefreshEvent()
        {
            var result = SearchTimer.CheckRefreshEvent();
            
            if (result)
            {
                SearchTimer.Initialized();
                
                foreach (var row in searchListRows)
                {
                    row.GetComponent<SearchListRow>().Refresh();
                }

                UpdateBundleButtons();
            }
            
            return result;
        }
    }
}
