/*
 * Concrete loading overlay with a light panel and a heavy, full-cover panel, each counted by
 * request ID. Opening adds the ID to that panel's list and shows the panel; closing removes the
 * ID, and the panel hides once its list is empty. Both lists are created in Start, so calls must
 * come after Start has run.
 */
using System.Collections.Generic;
using UnityEngine;
using static FF.GameInst;
using Sirenix.OdinInspector;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace UI {
    public class M1LoadingUIPanel : LoadingUIPanel, ICloseLoadingUIEventHandler {

        public GameObject HeavyLoadingUI;
        public GameObject LightLoadingUI;
        List<string> _heavyLoadingUIRequestIDs;
        List<string> _lightLoadingUIRequestIDs;

        public void Start() {

            _heavyLoadingUIRequestIDs = new List<string>();
            _lightLoadingUIRequestIDs = new List<string>();

            FF.GameInst.EventManager.StartListening<ICloseLoadingUIEventHandler>(gameObject);
        }

        void OnDestroy() {
            FF.GameInst.EventManager.StopListening<ICloseLoadingUIEventHandler>(gameObject);
        }

        public override void CloseLoadingUI(string requestID) {
            // An ID present in both lists is removed from both, so one close clears a request
            // opened as both light and heavy. Closing an unknown ID does nothing.
            if (_lightLoadingUIRequestIDs.Contains(requestID)) {
                _lightLoadingUIRequestIDs.Remove(requestID);
                if (_lightLoadingUIRequestIDs.Count == 0) {
                    LightLoadingUI.SetActive(false);
                }
            }

            if (_heavyLoadingUIRequestIDs.Contains(requestID)) {
                _heavyLoadingUIRequestIDs.Remove(requestID);
                if (_heavyLoadingUIRequestIDs.Count == 0) {
                    HeavyLoadingUI.SetActive(false);
                }
            }
    
        }
    
        public override void OpenLoadingUI(string requestID, bool fullcover) {
            
            // This marker ID is rejected with NotImplementedException before any state changes.
            if (requestID == "_NOT_DEFINED_") {
                throw new System.NotImplementedException("calling from deprecated implementation?");
            }

            if(!fullcover) {
                // A repeated open with the same ID is ignored, so one close clears it. For
                // example, opening "a" twice and then closing "a" hides the light panel.
                if(!_lightLoadingUIRequestIDs.Contains(requestID)) {
                    LightLoadingUI.SetActive(true);
                    _lightLoadingUIRequestIDs.Add(requestID);
                }

            } else {
                if (!_heavyLoadingUIRequestIDs.Contains(requestID)) {
                    HeavyLoadingUI.SetActive(true);
                    _heavyLoadingUIRequestIDs.Add(requestID);
                }
            }
        }

        /// <summary>
        /// The one-argument form opens the light panel.
        /// </summary>
        public override void OpenLoadingUI(string requestID) {
            OpenLoadingUI(requestID, false);
        }

        public override bool IsOpenedLoadingUIExists() {
            return _lightLoadingUIRequestIDs.Count > 0 || _heavyLoadingUIRequestIDs.Count > 0;
        }

        public override bool IsOpenedLoadingUIExists(string requestID) {
            return _lightLoadingUIRequestIDs.Contains(requestID) || _heavyLoadingUIRequestIDs.Contains(requestID);
        }

    }
}
