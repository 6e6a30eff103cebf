/*
 * Shows one equipped relic slot keyed by a relic instance guid. SetRelic stores the guid, and the
 * icon and description board then get the relic's game-data id from the world entity found by that
 * guid. A null or empty guid hides the icon and shows the board's empty state. Holding the icon
 * opens a popup that is initialised with the same game-data id.
 */
using FF;
using FF.Types;
using GameData.JsonObject;
using UI.Icons;
using UnityEngine;
using UnityEngine.EventSystems;

namespace UI.SetRelicPopupComponent
{
    public class RelicSlot : MonoBehaviour
    {
        public RelicIcon RelicIcon;
        public RelicDescBoard RelicDescBoard;
        
        protected string _relicGuid;
        
        
        public void SetRelicPart(GameEnums.RelicPart part)
        {
            RelicDescBoard.SetRelicPart(part);
        }


        public void SetRelic(string relicGuid)
        {
            _relicGuid = relicGuid;
            
            UpdateRelicIcon();
            UpdateRelicDescBoard();
        }

        
        protected void UpdateRelicDescBoard()
        {
            if (string.IsNullOrEmpty(_relicGuid))
            {
                RelicDescBoard.SetRelic(string.Empty);
                return;
            }

            // A non-empty guid must match an existing entity; the board receives the relic's
            // game-data id, not the guid.
            var entity = Contexts.World.GetEntityWithWorldRelicGuid(_relicGuid);
            RelicDescBoard.SetRelic(entity.worldGDRelic.Value.id_s);
        }


        /// <summary>
        /// The icon is cleaned up before it is re-initialised or hidden, so state from the previous
        /// relic is released first; the IsInitialized check skips cleanup for an icon that was
        /// never set up.
        /// </summary>
        protected void UpdateRelicIcon()
        {
            if(RelicIcon.IsInitialized)
            {
                RelicIcon.CleanUp();
            }

            if (string.IsNullOrEmpty(_relicGuid))
            {
                RelicIcon.gameObject.SetActive(false);
                return;
            }
            
            RelicIcon.gameObject.SetActive(true);
            var relicGD = Contexts.World.GetEntityWithWorldRelicGuid(_relicGuid).worldGDRelic.Value;
            RelicIcon.Init(relicGD.id_s);
        }


        public void OnRelicIconHoldEvent(PointerEventData eventData)
        {
            UIOpener.OpenMenuUI("ui_villageconcert", "ConcertScoreDetailPopup", go => {
                var com = go.GetComponent<RelicDetailInfoPopup>();
                // The entity is looked up when the popup finishes opening, using the guid stored
                // at that time.
                var entity = Contexts.World.GetEntityWithWorldRelicGuid(_relicGuid);
                com.Init(entity.worldGDRelic.Value.id_s);
            });
        }
        
        
        protected void OnDestroy()
        {
            // Uses the same IsInitialized check as UpdateRelicIcon, so an icon that was never set
            // up is not cleaned up.
            if(RelicIcon.IsInitialized)
            {
                RelicIcon.CleanUp();
            }
        }
    }
}
