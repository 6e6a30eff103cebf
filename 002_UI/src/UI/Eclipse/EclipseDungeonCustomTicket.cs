/*
 * Picker panel for custom Eclipse tickets. Init binds each serialized slot to the custom item of
 * one grade, and Reset refreshes counts, grayscale and the selection marker against the inventory.
 * A slot tap reports the chosen item ID through the stored callback. Init must run first, because
 * Reset and taps read the ItemID and ItemIcon that it fills in.
 */
using FF;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Eclipse
{
    public class EclipseDungeonCustomTicket : MonoBehaviour
    {
        [Serializable]
        public class EclipseCustomTicket
        {
            public Image            ItemIcon;
            public Transform        IconSlot;
            public Text             Count;
            public GameObject       Select;
            public GameObject       TouchPanel;

            public string           ItemID;
        }

        public List<EclipseCustomTicket>    EclipseCustomTicketList;
        public Material                     GrayScale;

        UnityEngine.Events.UnityAction<string> _onSelectCustomTicketMethod;

        public void Init( UnityEngine.Events.UnityAction<string> onSelectCustomTicketMethod )
        {
            _onSelectCustomTicketMethod = onSelectCustomTicketMethod;

            // Grades that have a custom item are sorted highest first, and slot i takes entry i,
            // so there must be at least as many such grades as there are slots.
            List<GameData.JsonObject.RoomEclipse> customTicketItemList = Contexts.GameData.GetList<GameData.JsonObject.RoomEclipse>()
                .Where( e => e.CustomItem != null )
                .OrderByDescending( e => e.GradeName ).ToList();

            int i = 0;
            foreach (var t in EclipseCustomTicketList)
            {
                GameData.JsonObject.Item item = customTicketItemList[ i++ ].CustomItem;
                t.ItemID = item.id;

                var icon = GameInst.GameObjectCacheBase.GetGameObjectCache( Utilities.ContentID.Common )
                    .Get( "ui_itemthumbnail", item.ThumbnailPath );

                // Parenting with worldPositionStays false keeps the thumbnail's local layout
                // inside the slot, and its Image replaces the slot's ItemIcon so that Reset tints
                // the thumbnail actually shown.
                icon.transform.SetParent( t.IconSlot, false );
                t.ItemIcon = icon.GetComponent<Image>();
            }

            gameObject.SetActive( false );
        }

        public void Reset( string selectCustomTicketID )
        {
            foreach( var t in EclipseCustomTicketList )
            {
                string itemID = t.ItemID;

                int count = Contexts.World.GetInvenItemCount( itemID );
                // An owned ticket shows its count with the normal material; with none, the count
                // is blank and the icon turns grayscale.
                if( 0 < count )
                {
                    t.Count.text                = string.Format( "{0}", count );
                    t.ItemIcon.material         = null;
                }
                else
                {
                    t.Count.text                = string.Empty;
                    t.ItemIcon.material         = GrayScale;
                }

                if( itemID == selectCustomTicketID )
                {
                    t.Select.SetActive( true );
                }
                else
                {
                    t.Select.SetActive( false );
                }
            }
        }

        public void OnClickSelectCustomTicketButton( int index )
        {
            if( null != _onSelectCustomTicketMethod )
            {
                string itemID = EclipseCustomTicketList[ index ].ItemID;

                int count = Contexts.World.GetInvenItemCount( itemID );
                // Tapping a slot with zero stock passes nothing to the callback, but the panel
                // still closes below.
                if( 0 < count )
                {
                    _onSelectCustomTicketMethod.Invoke( itemID );
                }
            }

            gameObject.SetActive( false );
        }

        void OnDestroy()
        {
            _onSelectCustomTicketMethod     = null;
            EclipseCustomTicketList         = null;
        }
    }
}
