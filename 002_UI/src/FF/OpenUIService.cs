/*
 * Declares the UI-opening operations that the static UIOpener forwards to. A concrete subclass is
 * handed to UIOpener.SetOpenUIService, and UIOpener's forwarding methods then call it. The members
 * cover menus loaded from a prefab (optionally from a named asset bundle), message boxes, popups
 * for AddValuResult lists, toasts, tooltips, loading overlays and event windows. Many overloads
 * differ only in which of title, button listener, open-sound clip ID and GameObject callback they
 * take, so a non-abstract subclass must implement each one. Callers use the callback's GameObject
 * to fetch and set up the opened UI's components.
 */
using Unit = GameData.JsonObject.Unit;
using System;
using System.Collections.Generic;
using FF.Res;
using FF.Types.Valu;
using GameData.JsonObject;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace FF
{
    public abstract class OpenUIService
    {
        /// <summary>
        /// UIOpener's single-argument OpenMenuUI passes an empty lambda here, so implementations
        /// get a non-null callback through that path.
        /// </summary>
        public abstract void OpenMenuUI(string prefabPath, Action<GameObject> callback);

        /// <summary>
        /// Takes an asset bundle name and a prefab inside it, as in the pairs
        /// "ui_market"/"MarketTab_02" and "ui_explain"/"PopupTextExplain". Callers call
        /// GetComponent on the GameObject given to the callback.
        /// </summary>
        public abstract void OpenMenuUI(string assetBundleName, string prefabPath, Action<GameObject> callback);

        /// <summary>
        /// This is the widest message box form; the overloads below drop title, listener,
        /// openSfxClipID or callback. FailedResponseExtensions passes text IDs as title and message
        /// and UI.MsgPopup.ButtonFlag.OK as buttonFlag.
        /// </summary>
        public abstract void OpenMessageBox(string title, string message, int buttonFlag, UnityAction listener, string openSfxClipID, Action<GameObject> callback);

        public abstract void OpenMessageBox(string message, int buttonFlag, UnityAction listener, string openSfxClipID, Action<GameObject> callback);

        public abstract void OpenMessageBox(string message, int buttonFlag, UnityAction listener, Action<GameObject> callback);

        public abstract void OpenMessageBox(string message, int buttonFlag, UnityAction listener, string openSfxClipID);

        public abstract void OpenMessageBox(string message, int buttonFlag, UnityAction listener);

        public abstract void OpenMessageBox(string title, string message, int buttonFlag);

        public abstract void OpenMessageBox(string message, int buttonFlag);

        public abstract void OpenMessageBox(string title, string message, int buttonFlag, UnityAction listener);

        public abstract void OpenMessageBox(string title, string message, int buttonFlag, UnityAction listener, Action<GameObject> callback);

        public abstract void OpenMessageBox(string message, int buttonFlag, Action<GameObject> callback);

        public abstract void OpenMessageBox(string title, string message, int buttonFlag, Action<GameObject> callback);

        public abstract void OpenContTestUI(string menuID);

        public abstract void OpenContTestUI(string menuID, Action<GameObject> callback);

        /// <summary>
        /// The popup overloads for AddValuResult lists add title, desc, openerTag and callback in
        /// the combinations listed here.
        /// </summary>
        public abstract void OpenCommonValuPopupUI(List<AddValuResult> addValuResults);

        public abstract void OpenCommonValuPopupUI(List<AddValuResult> addValuResults, Action<GameObject> callback);

        public abstract void OpenCommonValuPopupUI(List<AddValuResult> addValuResults, string desc);

        public abstract void OpenCommonValuPopupUI(List<AddValuResult> addValuResults, string desc, string openerTag, Action<GameObject> callback);

        public abstract void OpenCommonValuPopupUI(string title, List<AddValuResult> addValuResults);

        public abstract void OpenCommonValuPopupUI(string title, List<AddValuResult> addValuResults, Action<GameObject> callback);

        public abstract void OpenCommonValuPopupUI(string title, List<AddValuResult> addValuResults, string desc);

        public abstract void OpenCommonValuPopupUI(string title, List<AddValuResult> addValuResults, string desc, string openerTag, Action<GameObject> callback);

        public abstract void OpenGuidePopup(string guideID, UnityAction callback);

        public abstract void OpenUnitDetailInfo(Action<GameObject> callback);

        public abstract void OpenMailDetailInfoPopup(Action<GameObject> callback);

        /// <summary>
        /// RequestFriendProcedure passes TOASTMSG_ IDs with no values, and UIOpener hands values on
        /// unchanged.
        /// </summary>
        public abstract void OpenToastMessage(string textOrTextID, params object[] values);

        public abstract void OpenToastMessageForSlotFullMailSent(List<AddValuResult> avrs);

        public abstract void OpenRequireUnlockToastMessage(string unlockID, int skipCount);

        public abstract void OpenRequireUnlockToastMessage(string unlockID);

        public abstract void OpenValuNotEnoughToastMessage(params ValuObj[] valuObjs);

        public abstract void OpenTextTooltip(Vector2 vecInputPosition, string strTitleTextID, string strDescTextID);

        public abstract void OpenPassiveTooltip(int unitEid, string passiveSkillID, Vector2 pivot, Vector3 position);

        public abstract void OpenRoleTooltip(int unitEid, Vector2 pivot, Vector3 position);

        public abstract void OpenRegionTooltip(int unitEid, Vector2 pivot, Vector3 position);

        public abstract void OpenSkillTooltip(int unitEid, Vector2 pivot, Vector3 position);

        public abstract void OpenTextTooltipByUnit(Vector2 vecInputPosition, Unit dUnit);

        public abstract void OpenTextTooltipByMonster(Vector2 vecInputPosition, Unit dUnitMon);

        public abstract void OpenZoneRewardTooltip(Vector2 vecInputPosition, EZoneFlagOrder eZoneOrder);

        public abstract void OpenQuestRewardTooltip(Vector2 vecInputPosition, string strPointRewardID);

        /// <summary>
        /// Takes the pointer event itself rather than a position, as does the OpenTextTooltip
        /// overload further down.
        /// </summary>
        public abstract void OpenInfoTooltipOrPopup(PointerEventData eventData, ValuObj valuObj);

        public abstract void OpenMagicEnchantInfoPopup(ValuObj valuObj);

        public abstract void OpenTextTooltip(PointerEventData eventData, ValuObj valuObj);

        /// <summary>
        /// requestID keys the overlay: UIOpener.CloseLoadingUI broadcasts the same ID to close it.
        /// RequestFriendProcedure uses "RequestFriend" for both calls.
        /// </summary>
        public abstract void OpenLoadingUI(string requestID, bool fullcover);

        public abstract void OpenLoadingUI(string requestID);

        /// <summary>
        /// The event windows take no arguments, except OpenConnAccountEventWindow, which hands back
        /// the opened GameObject.
        /// </summary>
        public abstract void OpenNewbieEventWindow();

        public abstract void OpenAttendanceEventWindow();

        public abstract void OpenFreshmanRepresentEventWindow();

        public abstract void OpenConnAccountEventWindow(Action<GameObject> callback);

        public abstract void OpenFirstPaymentEventWindow();
    }
}
