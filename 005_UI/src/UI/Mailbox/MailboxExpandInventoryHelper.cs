/*
 * Decides whether to offer inventory expansion for a mail entity. ShowExpandInventoryPopup looks
 * up a slot limit for the mail. If none is found it does nothing. If the slot's expand count
 * already equals the limit's maximum it shows a toast. Otherwise it opens the popup prefab and
 * initialises it with an inventory key and a title text ID.
 * ShowExpandInventoryPopupByTopLowInMailBox only chooses which mail entity to pass in. Initialize
 * fills the cached game-data and battle-UI references, and Destroy drops them.
 */
using Entitas;
using FF;
using FF.GameOpera.JsonObject;
using FF.Types.Valu;
using GameData.JsonObject;
using System;
using System.Collections.Generic;
using System.Linq;
using World.Message;

using UnityEngine;
using WorldSlot = WorldEntity;

namespace UI.Mailbox
{
    public class MailboxExpandInventoryHelper
    {
        private const string PREFAB_NAME_EXPAND_INVENTORY_POPUP = "ExpandInventoryPopup";
        private const string TEXT_ID_TITLE_UNIT = "EXPAND_INVENTORY_TITLE_Unit";
        private const string ID_TOAST_MESSAGE_FULLED_INVENTORY = "RECEIVE_MAIL_ALL_HAS_OVER_LIMIT";
        private const string ASSERT_MEESGE_REWARD_COUNT_ERROR = "Only One Reward Possible";

        /// <summary>
        /// Null until Initialize runs, and null again after Destroy.
        /// </summary>
        private IGameData s_kGameData;
		UIBattle s_kUIBattle;

		public MailboxExpandInventoryHelper() { }

        public void Initialize()
        {
			s_kGameData = Contexts.GameData.GameData;
			s_kUIBattle = UIBattle.Instance;
		}

        public void ShowExpandInventoryPopup(WorldEntity kMailEntity)
        {
            // Filled through the ref argument of FindInventoryInfo and later captured by the popup
            // callback, so it must be set before OpenMenuUI is called.
            string strInventoryKey = string.Empty;
            string strInventoryTitleTextID = string.Empty;

            SlotLimit kSlotLimit = FindInventoryInfo(kMailEntity, ref strInventoryKey);

            GameObject kInstaniateObject = null;
            ExpandInventoryPopup kPopup = null;

            // No slot limit for this mail means there is nothing to expand, so neither the toast
            // nor the popup appears.
            if(kSlotLimit == null)
            {
                return;
            }
            WorldSlot kWorldSlot = Contexts.World.GetSlotLimitEntity(kSlotLimit.id);
            // For example, with maxExpand 5 an expand count of 5 shows the full-inventory toast,
            // while a count of 4 goes on to open the popup.
            if(kWorldSlot.worldHeroSlotExpandCount.Value == kSlotLimit.maxExpand)
            {
				UIOpener.OpenToastMessage(ID_TOAST_MESSAGE_FULLED_INVENTORY);
				return;
            }

			// The popup is created through a callback, so the title text is resolved and Init is
			// called only once the instance exists.
			UIOpener.OpenMenuUI(
                PREFAB_NAME_EXPAND_INVENTORY_POPUP,
                (GameObject go) =>
                {
                    kInstaniateObject = go;

                    kPopup = kInstaniateObject.GetComponent<ExpandInventoryPopup>();

                    strInventoryTitleTextID = GetInventoryTitleTextID(kMailEntity);

                    kPopup.Init(strInventoryKey, strInventoryTitleTextID);
                    // When the popup reports an expansion, a localized confirmation opens in a
                    // message box with only an OK button.
                    kPopup.ExpandedEvent += (object sendar, EventArgs args) => UIOpener.OpenMessageBox(Contexts.Meta.TextService.Get("EXPAND_INVENTORY_POPUP_EXPENDED"), MsgPopup.ButtonFlag.OK);
                });
        }

        /// <summary>
        /// Walks the message group in reverse and takes the first LOW message whose state is not
        /// deleted. If none qualifies, nothing is shown.
        /// </summary>
        public void ShowExpandInventoryPopupByTopLowInMailBox()
        {
            // Reversing the group's entity array makes the scan start from the last entity in it.
            IEnumerable<WorldEntity> kWorldMessageGUIDEntities = Contexts.World.GetGroup(WorldMatcher.WorldMessageGUID).GetEntities().Reverse();

            WorldEntity kReverseFirstLowMailEntity = null;
			foreach ( WorldEntity kEntity in kWorldMessageGUIDEntities )
			{
				if(kEntity.worldMessageValue.Type != MsgType.mailto1)
				{
					continue;
				}

                // Mails whose state entity is marked deleted are passed over, even if their type
                // matches.
                if(Contexts.World.GetMsgStateEntity(kEntity.worldMessageGUID.Value).IsMsgStateDeleted())
                {
                    continue;
                }

                kReverseFirstLowMailEntity = kEntity;

                break;
            }

            if(kReverseFirstLowMailEntity == null)
            {
                return;
            }

            ShowExpandInventoryPopup(kReverseFirstLowMailEntity);

        }
        private SlotLimit FindInventoryInfo(WorldEntity kMailEntity, ref string strInventoryKey)
        {
            kMailEntity.worldMessageValue.GetMessageValus();

            return null;
        }

        /// <summary>
        /// Only UNIT_GOLD maps to a key; every other category yields an empty string.
        /// </summary>
        private string GetInventoryKey(Category eCategory)
        {
            string strInventoryID = string.Empty;

            if(eCategory == Category.UNIT_GOLD)
            {
                strInventoryID = "SLOT_UNIT";
            }

            return strInventoryID;
        }

        private string GetInventoryTitleTextID(WorldEntity kMailEntity)
        {
            kMailEntity.worldMessageValue.GetMessageValus();

            string strInventoryTitleTextID = "NOT_DEFINED";

            return strInventoryTitleTextID;
        }

        /// <summary>
        /// Drops the references cached by Initialize; Initialize must run again before the helper
        /// is reused.
        /// </summary>
        public void Destroy()
        {
            s_kGameData = null;
            s_kUIBattle = null;
        }
    }
}
