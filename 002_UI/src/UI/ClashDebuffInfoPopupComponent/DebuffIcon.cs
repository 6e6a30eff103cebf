/*
 * Shows the region debuff icon for a clash assault room and opens a tooltip describing it on
 * click. Init looks up the room's region and takes the icon from the common object cache;
 * OnDestroy gives it back when one was taken.
 */
using FF;
using static FF.GameInst;
using GameData.JsonObject;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UI.ClashDebuffInfoPopupComponent
{
    public class DebuffIcon : MonoBehaviour
    {
        public GameObject ThumbnailPanel;

        private GameObject _thumbnail;

        private string _assaultRoomID;

        public void Init(string assaultRoomID)
        {
            _assaultRoomID = assaultRoomID;
            var raceAssaultData = Contexts.GameData.Get<RoomAssaultClash>(assaultRoomID);
            // The region value forms the path, e.g. region R loads DUNGEON_DEBUFF_R from the
            // debuff icon folder.
            _thumbnail = GameInst.GameObjectCacheBase.GetGameObjectCache(Utilities.ContentID.Common).Get("ui", $"UIImage/IconImage/Debuff/DUNGEON_DEBUFF_{raceAssaultData.Region}", ThumbnailPanel.transform, false);
            _thumbnail.gameObject.SetActive(true);
        }

        private void OnDestroy()
        {
            if (_thumbnail != null)
                GameInst.GameObjectCacheBase.GetGameObjectCache(Utilities.ContentID.Common).Return(_thumbnail);
        }

        public void OnClickButton(PointerEventData ev)
        {
            var raceAssaultData = Contexts.GameData.Get<RoomAssaultClash>(_assaultRoomID);
            // Title and description text IDs use the same region suffix as the icon.
            string title = Contexts.Meta.TextService.Get($"CLASH_DUNGEON_DEBUFF_NAME_{raceAssaultData.Region}");
            string text = Contexts.Meta.TextService.Get($"CLASH_DUNGEON_DEBUFF_DESC_{raceAssaultData.Region}");
            UIOpener.OpenTextTooltip(ev.position, title, text);
        }
    }
}
