/*
 * Opens the game's menus, message boxes, reward popups, toasts, tooltips and loading screens on
 * top of a shared menu stack. Most popups follow one path: load a prefab from an asset bundle,
 * create an instance, add it to the menu stack, let the caller's callback configure it, then
 * destroy the object when its menu component raises CloseEvent. The many overloads fill in
 * defaults, such as the "ui" bundle, an empty title, a no-op listener or callback, or a default
 * open sound, and pass the work on to a few full versions. Toasts, tooltips and the loading panel
 * are handed to the injected components. Reward, unlock and shortage toasts first pick their text
 * ID from game data or world state.
 */
using Unit = GameData.JsonObject.Unit;
using System;
using System.Collections.Generic;
using System.Linq;
using FF.Types.Valu;
using GameData.JsonObject;
using UI.Tooltip;
using UnityEngine;
using UI;
using Meta;
using GameEnums;
using FF.Res;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UI.Event;
using UI.AttendanceEventWindowComponents;
using UI.Inventory;
using UI.DungeonCommon;
using Controllers;

namespace FF
{
    public class M1OpenUIService : OpenUIService
    {
        /// <summary>
        /// Used only by OpenMenuUI and OpenMessageBox; the other loaders in this class go through
        /// Contexts.Meta.AssetService instead.
        /// </summary>
        private readonly IUnityAssetService _assetService;
        private readonly UIStack _menuUIStack;
        private readonly ToastMessage _toastMessage;
        private readonly TooltipManager _tooltipManager;
        private readonly LoadingUIPanel _loadingUIPanel;

        public M1OpenUIService(IUnityAssetService assetService, UIStack menuUIStack, ToastMessage toastMessage, TooltipManager tooltipManager, LoadingUIPanel loadingUIPanel
        )
        {
            _assetService = assetService;
            _menuUIStack = menuUIStack;
            _toastMessage = toastMessage;
            _tooltipManager = tooltipManager;
            _loadingUIPanel = loadingUIPanel;
        }

        /// <summary>
        /// Convenience for prefabs that need no setup after creation: pushes with a callback that
        /// does nothing.
        /// </summary>
        private void PushMenu(GameObject gameObject)
        {
            pushMenu(gameObject, (go) => { });
        }

        /// <summary>
        /// Adds the object to the menu stack and runs the caller's setup callback before
        /// subscribing to CloseEvent, so the callback sees a live instance. The instance must carry
        /// a T2MenuUI component for the subscription; on close the whole GameObject is destroyed.
        /// No opening animation is played here, unlike OpenMenuUI.
        /// </summary>
        private void pushMenu(GameObject gameObject, Action<GameObject> callback)
        {
            _menuUIStack.Add(gameObject);
            callback(gameObject);

            gameObject.GetComponent<T2MenuUI>().CloseEvent += (sender, args) => { UnityEngine.Object.Destroy(gameObject); };
        }

        /// <summary>
        /// Shorthand that loads the prefab from the "ui" asset bundle.
        /// </summary>
        public override void OpenMenuUI(string prefabPath, Action<GameObject> callback)
        {
            OpenMenuUI("ui", prefabPath, callback);
        }
        
        /// <summary>
        /// Loads the prefab from the named bundle, creates it, adds it to the stack and lets the
        /// callback configure it. Only after that does it start the MenuUI opening animation and
        /// hook CloseEvent to destroy the object, so the popup is fully set up before it animates
        /// in.
        /// </summary>
        public override void OpenMenuUI(string assetBundleName, string prefabPath, Action<GameObject> callback)
        {
            PrefabAsset prefabAsset = _assetService.LoadAssetPrefab(assetBundleName, prefabPath);

            var gameObject = prefabAsset.CreateInst();
            _menuUIStack.Add(gameObject);

            callback(gameObject);

            MenuUI menuUI = gameObject.GetComponent<MenuUI>();
            menuUI.PlayOpeningAnimation();
            menuUI.CloseEvent += (sender, args) => { UnityEngine.Object.Destroy(gameObject); };
        }

        #region CommonUI

        public override void OpenMessageBox(string title, string message, int buttonFlag, UnityAction listener,
            string openSfxClipID, Action<GameObject> callback)
        {
            // The sound is played before anything loads, so it still plays if the prefab setup
            // that follows throws.
            AudioController.PlaySFX(openSfxClipID);
            // Title and message arrive as text IDs and are turned into display text here; callers
            // should not pass text that is already translated.
            title = Contexts.Meta.TextService.Get(title);
            message = Contexts.Meta.TextService.Get(message);

            PrefabAsset prefabAsset = _assetService.LoadAssetPrefabUI("Common/Popup");
            GameObject gameObject = prefabAsset.CreateInst();
            MsgPopup msgPopup = gameObject.GetComponent<MsgPopup>();
            msgPopup.SetTitleText(title);
            msgPopup.SetMessageText(message);
            msgPopup.SetButton(buttonFlag);
            // Every button kind closes the popup. This close handler is registered before the
            // caller's listener.
            msgPopup.AddButtonOnClickListener(MsgPopup.ButtonFlag.OK | MsgPopup.ButtonFlag.Yes | MsgPopup.ButtonFlag.No | MsgPopup.ButtonFlag.Cancel | MsgPopup.ButtonFlag.Purchase, msgPopup.Close);
            // Only the confirming buttons (OK, Yes, Purchase) run the caller's listener; No and
            // Cancel just close.
            msgPopup.AddButtonOnClickListener(MsgPopup.ButtonFlag.OK | MsgPopup.ButtonFlag.Yes | MsgPopup.ButtonFlag.Purchase, listener);

            // Goes through pushMenu, so the message box is destroyed on close and gets no opening
            // animation.
            pushMenu(gameObject, callback);
        }

        public override void OpenMessageBox(string message, int buttonFlag, UnityAction listener,
            string openSfxClipID, Action<GameObject> callback)
        {
            // Routes to the full version with an empty title and the given sound.
            OpenMessageBox(string.Empty, message, buttonFlag, listener, openSfxClipID, callback);
        }
        
        public override void OpenMessageBox(string message, int buttonFlag)
        {
            // Chain: this overload goes through the listener overload and then to the title
            // overload, which supplies the default sound.
            OpenMessageBox(message, buttonFlag, () => { });
        }

        public override void OpenMessageBox(string message, int buttonFlag, UnityAction listener)
        {
            OpenMessageBox(string.Empty, message, buttonFlag, listener, go => { });
        }

        public override void OpenMessageBox(string message, int buttonFlag, UnityAction listener, Action<GameObject> callback)
        {
            OpenMessageBox(string.Empty, message, buttonFlag, listener, callback);
        }

        public override void OpenMessageBox(string message, int buttonFlag, UnityAction listener, string openSfxClipID)
        {
            // Unlike most overloads, this keeps the caller's sound ID and skips the default one.
            OpenMessageBox(string.Empty, message, buttonFlag, listener, openSfxClipID, go => { });
        }

        public override void OpenMessageBox(string title, string message, int buttonFlag)
        {
            OpenMessageBox(title, message, buttonFlag, () => { });
        }

        public override void OpenMessageBox(string title, string message, int buttonFlag, UnityAction listener)
        {
            OpenMessageBox(title, message, buttonFlag, listener, go => { });
        }

        public override void OpenMessageBox(string title, string message, int buttonFlag, UnityAction listener, Action<GameObject> callback)
        {
            // The default open sound for every overload that does not name one is
            // "UI_MESSAGE_POPUP".
            OpenMessageBox(title, message, buttonFlag, listener, "UI_MESSAGE_POPUP", callback);
        }

        public override void OpenMessageBox(string message, int buttonFlag, Action<GameObject> callback)
        {
            OpenMessageBox(message, buttonFlag, () => { }, callback);
        }

        public override void OpenMessageBox(string title, string message, int buttonFlag, Action<GameObject> callback)
        {
            OpenMessageBox(title, message, buttonFlag, () => { }, callback);
        }

        public override void OpenContTestUI(string menuID)
        {
            OpenContTestUI(menuID, (go) => { });
        }

        /// <summary>
        /// Works only in test builds and does nothing otherwise, so the callback is not called in
        /// release builds.
        /// </summary>
        public override void OpenContTestUI(string menuID, Action<GameObject> callback)
        {
            if (!Build.IsTestBuild)
                return;

            // A null menuID becomes an empty path rather than an exception.
            PrefabAsset prefabAsset = Contexts.Meta.AssetService.LoadAssetPrefab("ui_conttest", menuID ?? "");
            // When the prefab is missing, only a warning is logged and the callback is never
            // called.
            if (prefabAsset == null)
            {
                UnityEngine.Debug.LogWarning($"failed to load ContTest/{menuID}");
                return;
            }

            var gameObject = prefabAsset.CreateInst();
            pushMenu(gameObject, callback);
        }
        
        /// <summary>
        /// AddValu 이후에 보상 팝업을 연다.
        /// 이 함수를 사용하면 중복된 코드를 작성할 필요가 없다.
        /// </summary>
        /// <param name="addValuResults">AddValu 결과물</param>
        public override void OpenCommonValuPopupUI(List<AddValuResult> addValuResults)
        {
            OpenCommonValuPopupUI(addValuResults, string.Empty);
        }

        /// <summary>
        /// This overload passes an empty description and an empty opener tag.
        /// </summary>
        public override void OpenCommonValuPopupUI(List<AddValuResult> addValuResults, Action<GameObject> callback)
        {
            OpenCommonValuPopupUI(addValuResults, string.Empty, string.Empty, callback);
        }
        
        public override void OpenCommonValuPopupUI(List<AddValuResult> addValuResults, string desc)
        {
            OpenCommonValuPopupUI(addValuResults, desc, string.Empty, (go) => {});
        }

        public override void OpenCommonValuPopupUI(List<AddValuResult> addValuResults, string desc, string openerTag, Action<GameObject> callback)
        {
            // Works on a copy, so removing area-pass entries below leaves the caller's list
            // untouched.
            var filteredResults = new List<AddValuResult>(addValuResults);
            // Reward results for either area-pass item are left out of the reward popup: if any are
            // removed, the unlock toast is shown, and the popup still opens when other rewards
            // remain in the list.
            if (filteredResults.RemoveAll(
                    e => e.valuObj != null && e.valuObj.IsValid && e.valuObj.Category == Types.Valu.Category.ITM &&
                         (e.valuObj.ITM.itemID.Equals("ITEM_AREA_PASS") || e.valuObj.ITM.itemID.Equals("ITEM_AREA_PASS2"))
                ) > 0)
            {
                // 이어패스 해금 토스트 메시지 표시
                OpenToastMessage("SHOP_AREA_PASS_UNLOCKED");
                // If area passes were the only rewards, the toast is the only feedback and no
                // popup opens. For example, [area pass] shows the toast and calls callback(null),
                // while [area pass, gold] shows the toast and still opens a popup holding gold.
                if (!filteredResults.Any())
                {
                    callback(null);

                    return;
                }
            }

            // An empty input list opens nothing and shows no toast. Callers of every overload must
            // accept a null GameObject in their callback.
            if (!filteredResults.Any())
            {
                callback(null);

                return;
            }

            // 슬롯 부족으로 우편함으로 전달된 항목 확인 여부에 대한 토스트 메시지
            OpenToastMessageForSlotFullMailSent(filteredResults);
            // The slot-full toast above is shown before the popup is created, so it appears
            // alongside the popup rather than after it closes.
            var go = Contexts.Meta.AssetService.LoadAssetPrefabUI("Common/CommonScrollPopup").CreateInst();
            CommonValuPopup popup = go.GetComponent<CommonValuPopup>();

            // The opener tag goes to the popup along with the filtered results; the description is
            // set on the next line.
            popup.SetAddValuResults(filteredResults, openerTag);
            popup.SetDesc(desc);
            pushMenu(go, callback);
        }

        /// <summary>
        /// Valu Popup
        /// </summary>
        /// <param name="title"></param>
        /// <param name="addValuResults"></param>
        public override void OpenCommonValuPopupUI(string title, List<AddValuResult> addValuResults)
        {
            OpenCommonValuPopupUI(title, addValuResults, string.Empty);
        }

        public override void OpenCommonValuPopupUI(string title, List<AddValuResult> addValuResults, string desc)
        {
            OpenCommonValuPopupUI(title, addValuResults, desc, string.Empty, (go) => {});
        }

        public override void OpenCommonValuPopupUI(string title, List<AddValuResult> addValuResults, string desc, string openerTag, Action<GameObject> callback)
        {
            // Wraps the callback so the title is set only when a popup was really created, then
            // forwards the same value, null included, to the caller.
            OpenCommonValuPopupUI(addValuResults, desc, openerTag, (go) => {
                if (go != null)
                    go.GetComponent<CommonValuPopup>().SetTitleText(title);
                callback(go);
            });
        }

        public override void OpenCommonValuPopupUI(string title, List<AddValuResult> addValuResults, Action<GameObject> callback)
        {
            OpenCommonValuPopupUI(title, addValuResults, string.Empty, string.Empty, callback);
        }

        #endregion

        /// <summary>
        /// The callback runs when the guide closes, not when it opens. If the guide ID has no
        /// prefab, a warning is logged and the callback is never run.
        /// </summary>
        public override void OpenGuidePopup(string guideID, UnityAction callback)
        {
            // Guide prefabs are looked up by ID under the "Guide/" folder of the UI assets.
            string prefabPath = $"Guide/{guideID}";

            PrefabAsset prefabAsset = Contexts.Meta.AssetService.LoadAssetPrefabUI(prefabPath);
            if (prefabAsset == null)
            {
                UnityEngine.Debug.LogWarning($"Invalid guide id used. Guide id : {guideID}");
                return;
            }

            var gameObject = prefabAsset.CreateInst();
            MsgPopup popup = gameObject.GetComponent<MsgPopup>();
            // Guides show only an OK button, and pressing it closes the popup.
            popup.SetButton(MsgPopup.ButtonFlag.OK);
            popup.AddButtonOnClickListener(MsgPopup.ButtonFlag.OK, () => popup.Close());
            // This handler is subscribed before PushMenu adds the destroy handler, so the callback
            // is registered ahead of destruction.
            popup.CloseEvent += (sender, args) => { callback(); };

            PushMenu(gameObject);
        }

        /// <summary>
        /// Plays the character popup sound, then opens the detail view from its own bundle with the
        /// opening animation.
        /// </summary>
        public override void OpenUnitDetailInfo(Action<GameObject> callback)
        {
            AudioController.PlaySFX("UI_CHARACTER_POPUP");
            OpenMenuUI("ui_unitdetailinfo", "UnitDetailInfo", callback);
        }

        /// <summary>
        /// Uses pushMenu, so the mail detail gets the caller's setup but no opening animation.
        /// </summary>
        public override void OpenMailDetailInfoPopup(Action<GameObject> callback)
        {
            var gameObject = Contexts.Meta.AssetService.LoadAssetPrefab("ui_mailbox", "MailDetailInfo").CreateInst();

            pushMenu(gameObject, callback);
        }

        /// <summary>
        /// The argument may be a text ID or literal text; the values are handed to the toast
        /// component unchanged.
        /// </summary>
        public override void OpenToastMessage(string textOrTextID, params object[] values)
        {
            _toastMessage.Show(textOrTextID, values);
        }

        /// <summary>
        /// At most one toast is shown. When both units and items went to the mailbox because slots
        /// were full, the combined message takes priority over the two single ones.
        /// </summary>
        public override void OpenToastMessageForSlotFullMailSent(List<AddValuResult> avrs)
        {
            string slotFull = "slotFull";

            if (avrs.HasMailSent(Types.Valu.Category.UNT, slotFull) &&
                avrs.HasMailSent(Types.Valu.Category.ITM, slotFull))
                OpenToastMessage("TOASTMSG_UNIT_AND_ITEM_FULL");

            else if (avrs.HasMailSent(Types.Valu.Category.UNT, slotFull))
                OpenToastMessage("TOASTMSG_UNIT_SLOT_FULL");

            else if (avrs.HasMailSent(Types.Valu.Category.ITM, slotFull))
                OpenToastMessage("TOASTMSG_ITEM_STACK_FULL");
        }

        /// <summary>
        /// A positive skipCount asks the world for the unlock zone that many steps ahead. Otherwise
        /// the target unlock conditions are checked and a combined message is used when they are of
        /// mixed kinds.
        /// </summary>
        public override void OpenRequireUnlockToastMessage(string unlockID, int skipCount)
        {
            UnlockBase dUnlockData;
            if (skipCount > 0)
            {
                dUnlockData = Contexts.World.GetUnlockZoneForNextCount(unlockID, skipCount);
            }
            else
            {
                // Each distinct runtime type of unlock condition is counted once. Only the first
                // StageUnlock provides area and wave, and only the first VipLevel provides level.
                var UnlockDatas = Contexts.World.GetTargetUnlocks(unlockID);
                List<string> lstName = new List<string>();

                var area = 0;
                var wave = 0;
                var level = 0;

                foreach (UnlockBase uBase in UnlockDatas)
                {
                    var name = uBase.GetType().Name;

                    // Later conditions of a type already seen are skipped, so their values never
                    // overwrite the first ones.
                    if (!lstName.Contains(name))
                    {
                        if (uBase is StageUnlock stageUnlock)
                        {
                            area = stageUnlock.Area;
                            wave = stageUnlock.Wave;
                        }
                        else if (uBase is VipLevel vipLevel)
                        {
                            level = vipLevel.Level;
                        }

                        lstName.Add(name);
                    }
                }

                // Two or more distinct condition types produce the combined stage-or-VIP message.
                // Any of area, wave or level whose type was not among them stays 0 in the
                // arguments.
                if (lstName.Count > 1)
                {
                    OpenToastMessage("LOCKED_BY_ZONE_STAGE_OR_VIP_LEVEL", area, wave, level);
                    return;
                }

                // With one condition type, or none, the message comes from the single unlock zone
                // for this ID.
                dUnlockData = Contexts.World.GetUnlockZoneFor(unlockID);
            }

            // A null here, from either path, falls back to the generic "contents not open" toast.
            if (dUnlockData == null)
            {
                OpenToastMessage("TOASTMSG_CONTENTS_NOT_OPEN");
                return;
            }

            var textID = dUnlockData.GetLockAlertMessage();
            OpenToastMessage(textID);
        }

        public override void OpenRequireUnlockToastMessage(string unlockID)
        {
            OpenRequireUnlockToastMessage(unlockID, 0);
        }

        /// <summary>
        /// Builds one toast with a line per object by joining keys of the form NOT_ENOUGH_ plus an
        /// upper-cased type. For example, a CRN whose type is "gem" followed by an item whose
        /// category is "ticket" gives the texts of NOT_ENOUGH_GEM and NOT_ENOUGH_TICKET joined by a
        /// newline.
        /// </summary>
        public override void OpenValuNotEnoughToastMessage(params ValuObj[] valuObjs)
        {
            string strText = string.Empty;

            for (int i = 0; i < valuObjs.Length; ++i)
            {
                ValuObj valuObj = valuObjs[i];
                Types.Valu.Category iValuCategory = valuObj.Category;

                switch (iValuCategory)
                {
                    case Types.Valu.Category.CRN:
                        // For currencies, the key comes from the currency type.
                        strText += Contexts.Meta.TextService.Get($"NOT_ENOUGH_{valuObj.CRN.type.ToUpper()}");
                        break;

                    case Types.Valu.Category.ITM:
                        GameData.JsonObject.Item dItemData = Contexts.Meta.GD.Get<GameData.JsonObject.Item>(valuObj.ITM.itemID);
                        // For items, the key comes from the item's game-data category, not from
                        // the item ID.
                        strText += Contexts.Meta.TextService.Get($"NOT_ENOUGH_{dItemData.category.ToUpper()}");
                        break;
                }

                // The separator is added for every entry except the last, including entries of
                // other categories that add no text.
                if (i < valuObjs.Length - 1)
                    strText += "\n";
            }

            OpenToastMessage(strText);
        }

        public override void OpenTextTooltip(UnityEngine.Vector2 vecInputPosition, string strTitleTextID, string strDescTextID)
        {
            _tooltipManager.ShowTextTooltip(vecInputPosition, strTitleTextID, strDescTextID);
        }

        public override void OpenPassiveTooltip(int unitEid, string passiveSkillID, Vector2 pivot, Vector3 position)
        {
            _tooltipManager.OpenPassiveSkillTooltip(unitEid, passiveSkillID, pivot, position);
        }
        public override void OpenRoleTooltip(int unitEid, Vector2 pivot, Vector3 position)
        {
            _tooltipManager.OpenRoleTooltip(unitEid, pivot, position);
        }

        public override void OpenRegionTooltip(int unitEid, Vector2 pivot, Vector3 position)
        {
            _tooltipManager.OpenRegionTooltip(unitEid, pivot, position);
        }

        public override void OpenSkillTooltip(int unitEid, Vector2 pivot, Vector3 position)
        {
            _tooltipManager.OpenSkillTooltip(unitEid, pivot, position);
        }

        public override void OpenTextTooltipByUnit(UnityEngine.Vector2 vecInputPosition, Unit dUnit)
        {
            // The title is built by joining the family name and skin name with " - " and passed in
            // the title slot; the description comes from the unit data.
            string strTitleTextID = dUnit.FamilyName + " - " + dUnit.SkinName;
            string strDescTextID = dUnit.DescText;

            _tooltipManager.ShowTextTooltip(vecInputPosition, strTitleTextID, strDescTextID);
        }

        public override void OpenTextTooltipByMonster(Vector2 vecInputPosition, Unit dUnitMon)
        {
            // Monsters use only the skin name as the title.
            _tooltipManager.ShowTextTooltip(vecInputPosition, dUnitMon.SkinName, dUnitMon.DescText);
        }

        public override void OpenZoneRewardTooltip(Vector2 vecInputPosition, EZoneFlagOrder eZoneOrder)
        {
            _tooltipManager.ShowZoneRewardTooltip(vecInputPosition, eZoneOrder);
        }

        public override void OpenQuestRewardTooltip(Vector2 vecInputPosition, string strPointRewardID)
        {
            _tooltipManager.ShowMissionQuestRewardTooltip(vecInputPosition, strPointRewardID);
        }

        public override void OpenLoadingUI(string requestID, bool fullcover)
        {
            _loadingUIPanel.OpenLoadingUI(requestID, fullcover);
        }

        public override void OpenLoadingUI(string requestID)
        {
            _loadingUIPanel.OpenLoadingUI(requestID);
        }

        #region Inventory

        /// <summary>
        /// Chooses what to show when an inventory entry is inspected. Relics and relic scores open
        /// detail popups. Items open a choice popup, a random-reward preview or a text tooltip
        /// depending on their category, and every other category gets a plain text tooltip.
        /// </summary>
        public override void OpenInfoTooltipOrPopup(PointerEventData eventData, ValuObj valuObj)
        {
            switch (valuObj.Category)
            {
                case Types.Valu.Category.RLC:
                {
                    OpenGearDetailInfoPopup(valuObj);
                }
                break;

                case Types.Valu.Category.RELICSCORE:
                {
                    OpenScoreDetailInfoPopup(valuObj);
                }
                break;

                case Types.Valu.Category.ITM:
                {
                    var dItemData = Contexts.GameData.Get<GameData.JsonObject.Item>(valuObj.ITM.itemID);
                    // The description amount is read for every item, but only the plain-tooltip
                    // branch below uses it.
                    long lDesc0Amount = dItemData.GetNumberForDesc0();

                    // Selectable items open the pick-one reward box instead of a tooltip.
                    if (dItemData.Category == ItemCategory.selectable)
                    {
                        OpenMultipleSelectRewardPopup(valuObj);
                    }
                    else if (dItemData.Category == ItemCategory.RandomReward)
                    {
                        // Random-reward items preview their candidate list in the dungeon
                        // random-reward popup from the battle bundle.
                        var listValuObjs = dItemData.RDBGCObjCandis;
                        OpenMenuUI("ui_battle", "DungeonRandomRewardPopup", (go) =>
                        {
                            go.GetComponent<DungeonRandomRewardPopup>().Initialized(dItemData.NameText, listValuObjs);
                        });
                    }
                    else
                    {
                        // Any other item category shows a text tooltip whose description may
                        // include the amount.
                        OpenTextTooltip(eventData, valuObj, lDesc0Amount);
                    }
                }
                break;

                default:
                {
                    // Passes -1, so the description is shown without an amount argument.
                    OpenTextTooltip(eventData, valuObj);
                }
                break;
            }

        }

        /// <summary>
        /// Opens the gear detail popup in VALU_OBJ mode with the valu object passed through
        /// unchanged.
        /// </summary>
        public void OpenGearDetailInfoPopup(ValuObj valuObj)
        {
            OpenMenuUI("ui_gear", "GearDetailInfoPopup", (go) =>
            {
                var popup = go.GetComponent<UI.GearDetailInfoPopup.UIGearDetailInfoPopup>();
                popup.Initialize(UI.GearDetailInfoPopup.EGearDetailInfoType.VALU_OBJ, -1, -1, valuObj);
            });
        }

        /// <summary>
        /// Initialised from the relic part's typeID even though it is reached from the RELICSCORE
        /// category. The sell panel is hidden because this view only inspects.
        /// </summary>
        public void OpenScoreDetailInfoPopup(ValuObj valuObj)
        {
            OpenMenuUI("ui_villageconcert", "ConcertScoreDetailPopup", (go) =>
            {
                var popup = go.GetComponent<RelicDetailInfoPopup>();
                popup.Init(valuObj.RLC.typeID);
                popup.SellButtonPanel.SetActive(false);
            });
        }

        /// <summary>
        /// Opens the unavailable-item popup with the item's name, description and sub-category
        /// text. The final argument is false here and true in OpenMultipleSelectRewardPopup.
        /// </summary>
        public override void OpenMagicEnchantInfoPopup(ValuObj valuObj)
        {
            OpenMenuUI("ui_inven", "InventoryUnavailablePopup", (go) =>
            {
                var popup = go.GetComponent<UIInventoryItemInfoPopup>();
                Item item = Contexts.GameData.GetItem(valuObj.ITM.itemID);

                popup.Initialize(valuObj, item.NameText, item.DescText, item.SubCatTextID, false);
            });
        }

        /// <summary>
        /// Opens the singular multiple-choice reward box, filled from the item's game data.
        /// </summary>
        public void OpenMultipleSelectRewardPopup(ValuObj valuObj)
        {
            OpenMenuUI("ui_inven", "MultipleChoiceRewardBoxSingular", (go) =>
            {
                var popup = go.GetComponent<UIInventoryPopup>();
                Item item = Contexts.GameData.Get<Item>(valuObj.ITM.itemID);

                popup.Initialize(valuObj, item.NameText, item.DescText, item.SubCatTextID, true);
            });
        }

        /// <summary>
        /// A non-negative amount is passed as a format value to the tooltip text, so 5 yields
        /// Get(id, 5) and 0 is still passed. Any negative amount, like the -1 used by the overload
        /// below, means the text is fetched without one.
        /// </summary>
        public void OpenTextTooltip(PointerEventData eventData, ValuObj valuObj, long lDesc0Amount)
        {
            string strItemName = Contexts.Meta.TextService.Get(Contexts.GameData.GetValuNameText(valuObj));

            string strItemDesc;
            if (lDesc0Amount >= 0)
                strItemDesc = Contexts.Meta.TextService.Get(Contexts.GameData.GetValuTooltipTextID(valuObj), lDesc0Amount);
            else
                strItemDesc = Contexts.Meta.TextService.Get(Contexts.GameData.GetValuTooltipTextID(valuObj));

            // The tooltip is placed at the pointer position of the triggering event.
            OpenTextTooltip(eventData.position, strItemName, strItemDesc);
        }

        public override void OpenTextTooltip(PointerEventData eventData, ValuObj valuObj)
        {
            OpenTextTooltip(eventData, valuObj, -1);
        }
        #endregion

        #region Event

        /// <summary>
        /// Each event window looks up its board data by a fixed event ID, turns off that event's
        /// alert before opening, and opens the board's popupPrefab from the "ui_event" bundle.
        /// </summary>
        public override void OpenNewbieEventWindow()
        {
            string eventID = "NewbiePack";
            EventBoard dEventBoard = Contexts.World.GetEventBoardData(eventID);

            Contexts.World.TurnOffAlert("a#shop#crm#NewbiePack");

            OpenMenuUI("ui_event", dEventBoard.popupPrefab, (go) =>
            {
                NewbieEventWindow popup = go.GetComponent<NewbieEventWindow>();
                // The window is initialised with the same event ID that was used for the lookup.
                popup.Init(eventID);
            });
        }

        public override void OpenAttendanceEventWindow()
        {
            string eventID = "NEWONE";
            EventBoard dEventBoard = Contexts.World.GetEventBoardData(eventID);

            Contexts.World.TurnOffAlert("a#event#login#unlock");
            OpenMenuUI("ui_event", dEventBoard.popupPrefab, (go) =>
            {
                AttendanceEventWindow popup = go.GetComponent<AttendanceEventWindow>();
                popup.Init(eventID);
            });
        }

        public override void OpenFreshmanRepresentEventWindow()
        {
            string eventID = "nbachi";
            EventBoard dEventBoard = Contexts.World.GetEventBoardData(eventID);
            Contexts.World.TurnOffAlert("a#event#nbachi#unlock");

            // This window needs no initialisation after it is created.
            OpenMenuUI("ui_event", dEventBoard.popupPrefab, (go) => { });
        }

        /// <summary>
        /// Unlike the other event windows, the caller's callback does the setup, and the alert is
        /// turned off before the board lookup.
        /// </summary>
        public override void OpenConnAccountEventWindow(Action<GameObject> callback)
        {
            string eventID = "AccConn1";
            Contexts.World.TurnOffAlert("a#event#connacc#unlock");
            EventBoard dEventBoard = Contexts.World.GetEventBoardData(eventID);

            OpenMenuUI("ui_event", dEventBoard.popupPrefab, callback);
        }

        public override void OpenFirstPaymentEventWindow()
        {
            string eventID = "FIRST_BUY";
            EventBoard dEventBoard = Contexts.World.GetEventBoardData(eventID);
            Contexts.World.TurnOffAlert("a#event#iar#FIRST_BUY#unlock");

            // This one opens through UIOpener.OpenMenuUI rather than this instance's own
            // OpenMenuUI.
            UIOpener.OpenMenuUI("ui_event", dEventBoard.popupPrefab, (go) =>
                {
                   var popup = go.GetComponent<FirstPaymentEventPopup>();
                   popup.Init(eventID);
                });
        }

        #endregion
    }
}
