/*
 * Lets the player pick a profile portrait from those whose unit has a positive hero stat, preview
 * it, and send it to the server. Init builds the unlocked ID list, fills the grid and selects the
 * user's current portrait. Every selection, from Init or a grid click, goes through SetPortraitID,
 * which rebuilds the pooled preview icon, refreshes the skin and family name labels and moves the
 * grid highlight. The chosen ID stays in _portraitID until the select button either closes or
 * calls the server. Closing the popup cleans up the icon and the grid and returns the pooled
 * object.
 */
using UI.Asset;
using GameData.JsonObject;
using UI.Icons;
using System.Collections.Generic;
using System.Linq;
using System;
using UnityEngine;
using UnityEngine.UI;
using Text = UnityEngine.UI.Text;
using Entitas;
using UI.IconGrids;

namespace UI
{
    public class ChangeAccountIconPopup : T2MenuUI
    {
        /// <summary>
        /// The previewed portrait ID; it becomes the user's portrait only after the server call in
        /// OnClickSelectButton completes.
        /// </summary>
        private string _portraitID;

        public GameObject AccountIconSlot;
        /// <summary>
        /// Pooled preview object parented under AccountIconSlot; null when no icon is shown, and
        /// replaced on every selection.
        /// </summary>
        private ObjectFromSPA _accountIcon;
        public Text SkinNameText;
        public Text FamilyNameText;

        public AccountIconGrid AccountIconGrid;

        public override void OnAndroidBackButton()
        {
            if (UIBattle.Instance.IsAnyLoadingWindowOpened())
            {
                return;
            }
            Close();
        }

        public void Init()
        {
            var userE = Contexts.World.GetUserSelf();

            // A portrait counts as unlocked when the hero stat for its unit is above zero, so zero
            // or negative values leave it out; the IDs keep the order of the game data list.
            List<string> unlockIDs = Contexts.GameData.GetList<UserPortrait>().Where(item =>
            {
                long data = Contexts.World.GetHeroStatUnitGet(item.Unit.id);
                return (data > 0);
            }).Select(item => item.id).ToList();

            AccountIconGrid.Init(unlockIDs);
            // The user's stored portrait is selected first, so the preview and the grid highlight
            // start from what the user already has.
            string currentPortraitID = userE.worldUserPortrait.Value;
            SetPortraitID(currentPortraitID);

            // On close, the icon's own CleanUp runs, then the grid's, then the pooled object goes
            // back to SPAPool.
            CloseEvent += (object sender, CloseEventArgs args) =>
            {
                ClearAccountIcon();
                AccountIconGrid.CleanUp();
                SPAPool.Return(ref _accountIcon);
            };
        }

        private void ClearAccountIcon()
        {
            if (_accountIcon == null)
            {
                return;
            }

            // The AccountIcon component is cleaned up before its object is handed back to the
            // pool.
            var accountIcon = _accountIcon.GetComponent<AccountIcon>();
            accountIcon.CleanUp();

            SPAPool.Return(ref _accountIcon);
        }

        public void OnClickAccountIcon(int index)
        {
            // index is a position in the grid's PortraitIDs order; an index outside that range
            // makes ElementAt throw.
            string id = AccountIconGrid.PortraitIDs.ElementAt(index);
            SetPortraitID(id);
        }

        private void SetPortraitID(string portraitID)
        {
            _portraitID = portraitID;

            OnSetUnitID();
        }

        /// <summary>
        /// The icon and both labels are refreshed first; the grid then gets a one-item list, so
        /// exactly one portrait shows as selected.
        /// </summary>
        private void OnSetUnitID()
        {
            UpdateAccountIcon();

            UpdateSkinNameText();
            UpdateFamilyNameText();

            AccountIconGrid.SetSelectedPortraitIDs(new List<string> { _portraitID });
        }

        private void UpdateAccountIcon()
        {
            // The previous icon is released before a new one is taken, so the slot holds one icon
            // at a time.
            ClearAccountIcon();

            // 프로필 이미지를 교체
            _accountIcon = SPAPool.GetUI("ui_icon", "AccountIcon", AccountIconSlot.transform);
            var accountIcon = _accountIcon.GetComponent<AccountIcon>();
            _accountIcon.gameObject.SetActive(true);
            accountIcon.Init(_portraitID);
            accountIcon.TouchPanel.SetActive(false);
        }

        private void UpdateSkinNameText()
        {
            // A null or empty ID clears the label instead of looking it up in game data.
            if (string.IsNullOrEmpty(_portraitID))
            {
                SkinNameText.text = string.Empty;
                return;
            }
        
            var userPortrait = Contexts.GameData.Get<UserPortrait>(_portraitID);
            SkinNameText.text = Contexts.Meta.TextService.Get(userPortrait.Unit.SkinNameTextID);
        }

        private void UpdateFamilyNameText()
        {
            if (string.IsNullOrEmpty(_portraitID))
            {
                FamilyNameText.text = string.Empty;
                return;
            }

            var userPortrait = Contexts.GameData.Get<UserPortrait>(_portraitID);
            FamilyNameText.text = Contexts.Meta.TextService.Get(userPortrait.Unit.FamilyNameTextID);
        }

        public void OnClickSelectButton()
        {
            // 프로필 이미지를 변경한다.
            var userE = Contexts.World.GetUserSelf();
            // Picking the portrait already stored skips the server call and just closes; a null
            // _portraitID would throw on Equals here.
            if (_portraitID.Equals(userE.worldUserPortrait.Value))
            {
                Close();
                return;
            }

            var userPortrait = Contexts.GameData.Get<UserPortrait>(_portraitID);
            // The loading UI key must match the one closed in the callback; the popup closes only
            // after the server answers.
            FF.UIOpener.OpenLoadingUI("SetUserPortrait");
            Contexts.World.CallSetUserPortrait(userPortrait.id, () =>
            {
                FF.UIOpener.CloseLoadingUI("SetUserPortrait");
                Close();
            });
        }
    }
}
