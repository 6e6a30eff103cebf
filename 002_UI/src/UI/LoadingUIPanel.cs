/*
 * Abstract loading overlay keyed by request IDs. Callers open it per request, optionally
 * full-cover, close it with the same ID, and can ask whether any request or a given one is open.
 */
using UnityEngine;
using static FF.GameInst;
using Sirenix.OdinInspector;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace UI {
    public abstract class LoadingUIPanel : MonoBehaviour {

        public abstract void OpenLoadingUI(string requestID, bool fullcover); 
        public abstract void OpenLoadingUI(string requestID); 

        public abstract void CloseLoadingUI(string requestID); 

        public abstract bool IsOpenedLoadingUIExists(); 
        public abstract bool IsOpenedLoadingUIExists(string requestID); 
    }
}
