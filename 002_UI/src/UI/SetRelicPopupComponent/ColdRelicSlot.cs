/*
 * Shows one cold relic slot. SetColdRelic stores a cold relic id and then refreshes the icon and
 * the description board from it; a null or empty id hides the icon and puts the board into its
 * empty state. Holding the icon opens a popup that is initialised with the relic id parsed out of
 * the stored id.
 */
using FF;
using FF.Types;
using GameData.JsonObject;
using UI.Icons;
using UnityEngine;
using UnityEngine.EventSystems;

namespace UI.SetRelicPopupComponent
{
    public class ColdRelicSlot : MonoBehaviour
    {
        public ColdRelicIcon ColdRelicIcon;
        public RelicDescBoard RelicDescBoard;
        

        /// <summary>
        /// Null or empty means the slot holds nothing.
        /// </summary>
        protected string _coldRelicID; 
        
        
        public void SetRelicPart(GameEnums.RelicPart part)
        {
            RelicDescBoard.SetRelicPart(part);
        }


        public void SetColdRelic(string coldRelicID)
        {
            _coldRelicID = coldRelicID;
            UpdateColdRelicIcon();
            UpdateRelicDescBoard();
        }


        protected void UpdateRelicDescBoard()
        {
            if (string.IsNullOrEmpty(_coldRelicID))
            {
                RelicDescBoard.SetRelic(string.Empty);
                return;
            }

            // The board works with plain relic ids, so the relic id is parsed out of the cold
            // relic id.
            var coldRelicID = ColdRelicID.ParseColdRelicID(_coldRelicID);
            RelicDescBoard.SetRelic(coldRelicID.relicID);
        }
        

        protected void UpdateColdRelicIcon()
        {
            if (string.IsNullOrEmpty(_coldRelicID))
            {
                ColdRelicIcon.gameObject.SetActive(false);
                return;
            }

            var entity = Contexts.World.GetEntityWithWorldDepotColdRelicID(_coldRelicID);
            ColdRelicIcon.gameObject.SetActive(true);
            ColdRelicIcon.SetColdRelic(ColdRelicID.ParseColdRelicID(_coldRelicID), 1);
        }


        public void OnRelicIconHoldEvent(PointerEventData eventData)
        {
            UIOpener.OpenMenuUI("ui_villageconcert", "ConcertScoreDetailPopup", go => {
                // The stored id is read when the popup finishes opening, so it reflects whatever
                // id the slot holds at that moment.
                var coldRelicID = (ColdRelicID)_coldRelicID;
                var com = go.GetComponent<RelicDetailInfoPopup>();
                com.Init(coldRelicID.relicID);
            });
        }


        /// <summary>
        /// Releases the icon's resources when the slot is destroyed.
        /// </summary>
        protected void OnDestroy()
        {
            ColdRelicIcon.CleanUp();
        }
    }
}
