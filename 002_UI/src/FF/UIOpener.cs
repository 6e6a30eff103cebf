/*
 * Static entry point through which game code opens UI. Most methods forward unchanged to the
 * OpenUIService held in a static field, so SetOpenUIService must run before any of them; until
 * then the field is null and a forwarding call throws a NullReferenceException. A few methods add
 * work of their own. The no-callback OpenMenuUI overloads supply an empty callback, and
 * OpenTipsPopupUI opens a fixed prefab and sets it up. ShowNoticeAndClosePopup goes straight to
 * the system popup singleton, and CloseLoadingUI broadcasts an event instead of calling the
 * service. FailedResponseExtensions builds a stock error box on top of this class.
 */
using Unit = GameData.JsonObject.Unit;
using FF;
using FF.Types;
using FF.Types.Valu;
using GameData;
using GameData.JsonObject;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UI.TextExplain;
using UI.Market;
using Controllers;
using FF.Res;
using Sound;
using UI.Village.Market;

namespace FF
{
    public static class UIOpener
    {
        /// <summary>
        /// This field is replaced on each SetOpenUIService call, and later calls use whichever
        /// service was set last.
        /// </summary>
        static OpenUIService openUIService;
        
        public static void SetOpenUIService(OpenUIService openUIService)
        {
            UIOpener.openUIService = openUIService;
        }
        
        /// <summary>
        /// Passes an empty lambda so the service receives a non-null callback; the opened
        /// GameObject is then ignored.
        /// </summary>
        public static void OpenMenuUI(string prefabPath)
        {
            openUIService.OpenMenuUI(prefabPath, (GameObject go) => { });
        }

        public static void OpenMenuUI(string assetBundleName, string prefabPath)
        {
            openUIService.OpenMenuUI(assetBundleName, prefabPath, (GameObject go) => { });
        }

        public static void OpenMenuUI(string assetBundleName, string prefabPath, System.Action<GameObject> callback)
        {
            openUIService.OpenMenuUI(assetBundleName, prefabPath, callback);
        }
        public static void OpenMenuUI(string prefabPath, System.Action<GameObject> callback)
        {
            openUIService.OpenMenuUI(prefabPath, callback);
        }

        /// <summary>
        /// Each message box overload maps one-to-one onto the service overload with the same
        /// parameter list, so the service still sees which of title, listener, openSfxClipID and
        /// callback were given.
        /// </summary>
        public static void OpenMessageBox(string title, string message, int buttonFlag, UnityAction listener, string openSfxClipID, System.Action<GameObject> callback)
        {
            openUIService.OpenMessageBox(title, message, buttonFlag, listener, openSfxClipID, callback);
        }

        public static void OpenMessageBox(string message, int buttonFlag, UnityAction listener, string openSfxClipID, System.Action<GameObject> callback)
        {
            openUIService.OpenMessageBox(message, buttonFlag, listener, openSfxClipID, callback);
        }

        public static void OpenMessageBox(string message, int buttonFlag)
        {
            openUIService.OpenMessageBox(message, buttonFlag);
        }

        public static void OpenMessageBox(string message, int buttonFlag, UnityAction listener)
        {
            openUIService.OpenMessageBox(message, buttonFlag, listener);
        }

        public static void OpenMessageBox(string message, int buttonFlag, UnityAction listener, System.Action<GameObject> callback)
        {
            openUIService.OpenMessageBox(message, buttonFlag, listener, callback);
        }
        
        public static void OpenMessageBox(string message, int buttonFlag, UnityAction listener, string openSfxClipID)
        {
            openUIService.OpenMessageBox(message, buttonFlag, listener, openSfxClipID);
        }

        public static void OpenMessageBox(string title, string message, int buttonFlag)
        {
            openUIService.OpenMessageBox(title, message, buttonFlag);
        }

        public static void OpenMessageBox(string title, string message, int buttonFlag, UnityAction listener)
        {
            openUIService.OpenMessageBox(title, message, buttonFlag, listener);
        }

        public static void OpenMessageBox(string title, string message, int buttonFlag, UnityAction listener, System.Action<GameObject> callback)
        {
            openUIService.OpenMessageBox(title, message, buttonFlag, listener, callback);
        }

        public static void OpenMessageBox(string message, int buttonFlag, System.Action<GameObject> callback)
        {
            openUIService.OpenMessageBox(message, buttonFlag, callback);
        }

        public static void OpenMessageBox(string title, string message, int buttonFlag, System.Action<GameObject> callback)
        {
            openUIService.OpenMessageBox(title, message, buttonFlag, callback);
        }

        /// <summary>
        /// Opens a one-button notice in the system popup; clickClose runs when it is clicked closed.
        /// </summary>
        public static UI.MsgPopup ShowNoticeAndClosePopup(string header, string content, UnityAction clickClose)
        {
            // Bypasses openUIService: the system popup singleton is opened directly with a single
            // OK button and clickClose as its listener.
            var systemPopup = UI.SystemPopup.Instance;
            systemPopup.Open(header, content, UI.MsgPopup.ButtonFlag.OK, clickClose);
            // Takes the last child of PopupBase as the popup just opened, which holds only while
            // Open appends its popup as the final child. GetComponent returns null if that child
            // has no MsgPopup.
            return systemPopup.PopupBase.GetChild(systemPopup.PopupBase.childCount - 1).GetComponent<UI.MsgPopup>();
        }

        public static void OpenContTestUI(string menuID)
        {
            openUIService.OpenContTestUI(menuID);
        }

        public static void OpenContTestUI(string menuID, System.Action<GameObject> callback)
        {
            openUIService.OpenContTestUI(menuID, callback);
        }
        
        /// <summary>
        /// These four forms cover the combinations of title and callback, each passed straight to
        /// the matching service overload.
        /// </summary>
        public static void OpenCommonValuPopupUI(List<AddValuResult> addValuResults)
        {
            openUIService.OpenCommonValuPopupUI(addValuResults);
        }

        public static void OpenCommonValuPopupUI(List<AddValuResult> addValuResults, System.Action<GameObject> callback)
        {
            openUIService.OpenCommonValuPopupUI(addValuResults, callback);
        }

        public static void OpenCommonValuPopupUI(string title, List<AddValuResult> addValuResults)
        {
            openUIService.OpenCommonValuPopupUI(title, addValuResults);
        }

        public static void OpenCommonValuPopupUI(string title, List<AddValuResult> addValuResults, System.Action<GameObject> callback)
        {
            openUIService.OpenCommonValuPopupUI(title, addValuResults, callback);
        }

        public static void OpenGuidePopup(string guideID, UnityAction callback)
        {
            openUIService.OpenGuidePopup(guideID, callback);
        }
        

        public static void OpenUnitDetailInfo(System.Action<GameObject> callback)
        {
            openUIService.OpenUnitDetailInfo(callback);
        }

        public static void OpenMailDetailInfoPopup(System.Action<GameObject> callback)
        {
            openUIService.OpenMailDetailInfoPopup(callback);
        }

        /// <summary>
        /// values arrives as a params array and is passed on as that same array, so
        /// OpenToastMessage("ID") hands the service an empty array.
        /// </summary>
        public static void OpenToastMessage(string textOrTextID, params object[] values)
        {
            openUIService.OpenToastMessage(textOrTextID, values);
        }

        public static void OpenToastMessageForSlotFullMailSent(List<AddValuResult> avrs)
        {
            openUIService.OpenToastMessageForSlotFullMailSent(avrs);
        }
        
        public static void OpenRequireUnlockToastMessage(string unlockID, int skipCount)
        {
            openUIService.OpenRequireUnlockToastMessage(unlockID, skipCount);
        }

        public static void OpenRequireUnlockToastMessage(string unlockID)
        {
            openUIService.OpenRequireUnlockToastMessage(unlockID);
        }

        /// <summary>
        /// valuObjs is forwarded as one array, so several ValuObj can be passed in a single call.
        /// </summary>
        public static void OpenValuNotEnoughToastMessage(params ValuObj[] valuObjs)
        {
            openUIService.OpenValuNotEnoughToastMessage(valuObjs);
        }

        /// <summary>
        /// Loads the PopupTextExplain prefab from the ui_explain bundle and sets up its
        /// UITextExplain component with id. Init runs inside the callback because the callback is
        /// where the opened GameObject is handed over.
        /// </summary>
        public static void OpenTipsPopupUI(string id)
        {
            openUIService.OpenMenuUI("ui_explain", "PopupTextExplain", (GameObject go) =>
            {
                var component = go.GetComponent<UITextExplain>();
                component.Init(id);
            });
        }

        /// <summary>
        /// The vecInputPosition tooltips are placed by a Vector2 input position.
        /// </summary>
        public static void OpenTextTooltip(Vector2 vecInputPosition, string strTitleTextID, string strDescTextID)
        {
            openUIService.OpenTextTooltip(vecInputPosition, strTitleTextID, strDescTextID);
        }

        /// <summary>
        /// The unitEid tooltips take a Vector2 pivot and a Vector3 position instead.
        /// </summary>
        public static void OpenPassiveTooltip(int unitEid, string passiveSkillID, Vector2 pivot, Vector3 position)
        {
            openUIService.OpenPassiveTooltip(unitEid, passiveSkillID, pivot, position);
        }

        public static void OpenRoleTooltip(int unitEid, Vector2 pivot, Vector3 position)
        {
            openUIService.OpenRoleTooltip(unitEid, pivot, position);
        }

        public static void OpenRegionTooltip(int unitEid, Vector2 pivot, Vector3 position)
        {
            openUIService.OpenRegionTooltip(unitEid, pivot, position);
        }

        public static void OpenSkillTooltip(int unitEid, Vector2 pivot, Vector3 position)
        {
            openUIService.OpenSkillTooltip(unitEid, pivot, position);
        }

        public static void OpenTextTooltipByUnit(Vector2 vecInputPosition, Unit dUnit)
        {
            openUIService.OpenTextTooltipByUnit(vecInputPosition, dUnit);
        }

        public static void OpenTextTooltipByMonster(Vector2 vecInputPosition, Unit dUnitMon)
        {
            openUIService.OpenTextTooltipByMonster(vecInputPosition, dUnitMon);
        }

        public static void OpenZoneRewardTooltip(Vector2 vecInputPosition, EZoneFlagOrder eZoneOrder)
        {
            openUIService.OpenZoneRewardTooltip(vecInputPosition, eZoneOrder);
        }

        public static void OpenQuestRewardTooltip(Vector2 vecInputPosition, string strPointRewardID)
        {
            openUIService.OpenQuestRewardTooltip(vecInputPosition, strPointRewardID);
        }

        /// <summary>
        /// requestID must match the later CloseLoadingUI call for the same overlay.
        /// </summary>
        public static void OpenLoadingUI(string requestID, bool fullcover)
        {
            openUIService.OpenLoadingUI(requestID, fullcover);
        }

        public static void OpenLoadingUI(string requestID)
        {
            openUIService.OpenLoadingUI(requestID);
        }

        /// <summary>
        /// Closing does not go through openUIService: it is sent as an event, so any
        /// ICloseLoadingUIEventHandler reached by GameInst.EventManager can act on requestID.
        /// </summary>
        public static void CloseLoadingUI(string requestID)
        {
            // The delegate hands requestID to the handler it is given and ignores the
            // BaseEventData argument.
            GameInst.EventManager.TriggerEvent<ICloseLoadingUIEventHandler>(
                delegate(ICloseLoadingUIEventHandler handler, BaseEventData data)
                {
                    handler.CloseLoadingUI(requestID);
                });
        }

        /// <summary>
        /// Forwards the pointer event and the ValuObj; the service chooses between tooltip and
        /// popup.
        /// </summary>
        public static void OpenInfoTooltipOrPopup(PointerEventData eventData, ValuObj valuObj)
        {
            openUIService.OpenInfoTooltipOrPopup(eventData, valuObj);
        }

        public static void OpenMagicEnchantInfoPopup(ValuObj valuObj)
        {
            openUIService.OpenMagicEnchantInfoPopup(valuObj);
        }

        public static void OpenTextTooltip(PointerEventData eventData, ValuObj valuObj)
        {
            openUIService.OpenTextTooltip(eventData, valuObj);
        }

        public static void OpenNewbieEventWindow()
        {
            openUIService.OpenNewbieEventWindow();
        }

        public static void OpenAttendanceEventWindow()
        {
            openUIService.OpenAttendanceEventWindow();
        }

        public static void OpenFreshmanRepresentEventWindow()
        {
            openUIService.OpenFreshmanRepresentEventWindow();
        }

        public static void OpenConnAccountEventWindow(System.Action<GameObject> callback)
        {
            openUIService.OpenConnAccountEventWindow(callback);
        }

        public static void OpenFirstPaymentEventWindow()
        {
            openUIService.OpenFirstPaymentEventWindow();
        }
    }

    /// <summary>
    /// Extension methods that let any MonoBehaviour window answer a failed response through
    /// UIOpener.
    /// </summary>
    public static class FailedResponseExtensions
    {
        /// <summary>
        /// The common answer of a window to a failed L3 response: the client error notice.
        /// </summary>
        public static void ProcessFailedResponseL3(this MonoBehaviour window)
        {
            // Uses the three-argument overload, so no listener or callback is attached to the
            // error box.
            UIOpener.OpenMessageBox("CLIERR_POPUP_TITLE", "CLIERR_POPUP_MSG_FATAL", UI.MsgPopup.ButtonFlag.OK);
        }
    }
}
