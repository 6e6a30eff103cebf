/*
 * Shows one friend's marker on the world map. Initialize stores the user id, hides the marker
 * while zoomed and puts that user's portrait, fetched from the world context, into a pooled
 * account icon under IconSlot. The click handler opens a friend info popup for the same id. The
 * component holds at most one pooled icon at a time and hands it back to the pool in
 * CleanUpAccountIcon.
 */
using Events;
using FF;
using UI.Icons;
using UnityEngine;
using UnityEngine.UI;

namespace UI.WorldMap {
    public class FieldAreaFriend : MonoBehaviour {
        public Transform IconSlot;

        public string PlGaUID { get; protected set; }

        Icon _accountIcon;
        /// <summary>
        /// An empty id returns early, so the previous id, visibility and icon stay as they were.
        /// </summary>
        public void Initialize(string plGaUID, bool zoom) {
            if (string.IsNullOrEmpty(plGaUID))
                return;

            PlGaUID = plGaUID;

            ShowSelf(zoom);
            UpdateAccountIcon();
        }

        public void ShowSelf(bool zoom) {
            if (string.IsNullOrEmpty(PlGaUID)) {
                gameObject.SetActive(false);
                return;
            }

            // With an id set, the marker is shown only when not zoomed.
            gameObject.SetActive(!zoom);
        }

        public void OnClickFreindInfoButton() {
            if (string.IsNullOrEmpty(PlGaUID))
                return;

            UIOpener.OpenMenuUI("ui_friend", "FriendUserInfoPopup", (go) => {
                var popup = go.GetComponent<UserInfoPopup>();
                popup.UserInfoPopupAllButtonDeactive(PlGaUID);
            });
        }

        public void CleanUpAccountIcon() {
            if (_accountIcon == null)
                return;

            // The icon is detached from IconSlot before it goes back to the pool, so a pooled icon
            // is not left under this marker.
            _accountIcon.transform.SetParent(null, false);
            Utilities.GameObjectPool<string, Icon>.Return(_accountIcon);
            _accountIcon = null;
        }

        void UpdateAccountIcon() {
            // Any earlier icon is returned first, so calling Initialize again does not stack a
            // second icon. An empty portrait key leaves the slot empty.
            CleanUpAccountIcon();

            var iconKey = GetSocialUserEntity(PlGaUID).SocialPortrait;
            if (string.IsNullOrEmpty(iconKey))
                return;

            var icon = (AccountIcon)IconPool.Instance.Get("AccountIcon");
            icon.Init(iconKey);
            icon.transform.SetParent(IconSlot, false);
            _accountIcon = icon;
        }
        
        WorldEntity GetSocialUserEntity(string plGaUID) {
            return Contexts.World.GetSocialUserEntity(plGaUID);
        }
    }
}
