/*
 * Shows the debuff icon for an assault room's region and, on click, a tooltip with that region's
 * debuff name and description. Init must run first, because it stores the room ID that the click
 * handler reads.
 */
using FF;
using UnityEngine;
using UnityEngine.EventSystems;
using Utilities;

namespace UI.AssaultDebuffInfoPopupComponent
{
    public class DebuffIcon : MonoBehaviour
    {
        public GameObject ThumbnailPanel;

        private GameObject _thumbnail;
        private string _assaultRoomID;

        public void Init(string assaultRoomID)
        {
            _assaultRoomID = assaultRoomID;
            GameData.JsonObject.RoomAssaultClash gdRoom = Contexts.GameData.Get<GameData.JsonObject.RoomAssaultClash>(assaultRoomID);

            // The image comes from the common object cache by region, so region 3 gives
            // "UIImage/IconImage/Debuff/DUNGEON_DEBUFF_3". OnDestroy returns it to the same cache.
            _thumbnail = GameInst.GameObjectCacheBase.GetGameObjectCache(ContentID.Common).Get("ui",
                string.Format("UIImage/IconImage/Debuff/DUNGEON_DEBUFF_{0}", gdRoom.Region), ThumbnailPanel.transform, false);
            _thumbnail.gameObject.SetActive(true);
        }

        private void OnDestroy()
        {
            if (_thumbnail != null)
                GameInst.GameObjectCacheBase.GetGameObjectCache(ContentID.Common).Return(_thumbnail);
        }

        public void OnClickButton(PointerEventData ev)
        {
            GameData.JsonObject.RoomAssaultClash gdRoom = Contexts.GameData.Get<GameData.JsonObject.RoomAssaultClash>(_assaultRoomID);

            // The text keys use the same region suffix as the image path.
            string debuffName = Contexts.Meta.TextService.Get(string.Format("ASSAULT_DUNGEON_DEBUFF_NAME_{0}", gdRoom.Region));
            string debuffDesc = Contexts.Meta.TextService.Get(string.Format("ASSAULT_DUNGEON_DEBUFF_DESC_{0}", gdRoom.Region));

            UIOpener.OpenTextTooltip(ev.position, debuffName, debuffDesc);
        }
    }
}
