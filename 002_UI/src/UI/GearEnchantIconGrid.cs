/*
 * A grid of MC item icons for the imbue screen. Init turns item ids into item values that carry
 * current inventory counts and passes them to the base grid, and each created icon reports clicks
 * through FuncOnClickIcon with its id and index. The grid keeps one checked index and one inactive
 * item id, and UpdateIcon sets both marks of a slot from that state.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using UI.Icons;
using Entitas.Unity;
using GameEnums;
using GameData.JsonObject;
using FF.Types;
using FF.Types.Valu;
using ButtonComponents;

namespace UI
{
	namespace IconGrids
	{
		public class GearEnchantIconGrid : ValuIconGrid
		{
			/// <summary>
			/// Must be set before icons are clicked; each click passes the item id and that icon's
			/// index.
			/// </summary>
			public Action<string, int> FuncOnClickIcon { get; set; }
			protected List<string> _listMonsterItemIDs = new List<string>();

			/// <summary>
			/// Index of the single checked icon, or -1 for none; Init resets it.
			/// </summary>
			protected int _checkMCItemIndex = -1;

            /// <summary>
            /// Item id that shows the inactive mark; null means none does.
            /// </summary>
            protected string _inactiveMCItemID = null;

			public void Init(List<string> listMonsterItemIDs)
			{
				_listMonsterItemIDs = listMonsterItemIDs;
				_checkMCItemIndex = -1;

				int itemCount = 0;
				string strItemID = null;
				ValuObj valuObj = null;
				// Each id becomes an item value with its current inventory count, kept in list
				// order, so grid index i matches _listMonsterItemIDs[i].
				List<ValuObj> listValuObjs = new List<ValuObj>( listMonsterItemIDs.Count );
				for( int i = 0; i < listMonsterItemIDs.Count; ++i )
				{
					strItemID = listMonsterItemIDs[i];
					itemCount = Contexts.World.GetInvenItemCount( strItemID );
					valuObj = ValuObj.CreateValuITM( strItemID, itemCount );
					listValuObjs.Add( valuObj );
				}

				Init( listValuObjs );
			}

			protected override Icon CreateIcon(int index, Transform newParent)
			{
				ValuObj valuObj = ValuObjs[index];

				Icon icon = IconPool.Instance.Get(valuObj, newParent);
				icon.TouchPanel.SetActive( true );
				icon.PointerClickEvent.AddListener( delegate(UnityEngine.EventSystems.PointerEventData eventData)
				{
                    // index and valuObj are captured per icon, so each icon reports its own slot.
                    FuncOnClickIcon.Invoke( valuObj.ITM.itemID, index );
				});

				return icon;
			}

			public void SetIconCheckMark(int index, bool bIsActive)
			{
				// Negative indexes, such as -1 for no pick, are ignored. Setting true moves the
				// checked index. Setting false clears it only if it matches, so unchecking an old
				// icon doesn't drop a newer one.
				if( index < 0 )
				{
					return;
				}
				if( bIsActive )
				{
					_checkMCItemIndex = index;
				}
				else if( _checkMCItemIndex == index )
				{
					_checkMCItemIndex = -1;
				}
				
				if (_iconSlots.ContainsKey(index))
				{
                    ( _iconSlots[index].Icon as ItemIcon ).SetActiveSelectedMark( bIsActive );
				}
			}

			public void SetIconInactiveMark(int index, bool bIsActive)
			{
				if( index < 0 )
				{
					return;
				}
				
				if (_iconSlots.ContainsKey(index))
				{
					( _iconSlots[index].Icon as ItemIcon ).SetActiveInactiveMark( bIsActive );
				}
			}

			public void SetIconInactiveMark(string mcItemID, bool bIsActive)
			{
                // ItemID로 인덱스를 찾음.
                int foundIndex = ValuObjs.FindIndex( ( FF.Types.Valu.ValuObj item ) =>
                                        {
                                            return item.ITM.itemID == mcItemID;
                                        } );
                
                if( foundIndex < 0 )
				{
					return;
				}
				
				if (_iconSlots.ContainsKey(foundIndex))
				{
					( _iconSlots[foundIndex].Icon as ItemIcon ).SetActiveInactiveMark( bIsActive );
				}
			}

			protected override void UpdateIcon(int index)
			{
				ItemIcon mcItemIcon = _iconSlots[index].Icon as ItemIcon;
				string mcItemID = _listMonsterItemIDs[index];
                
                mcItemIcon.SetActiveSelectedMark(_checkMCItemIndex == index);
                mcItemIcon.SetActiveInactiveMark(_inactiveMCItemID == mcItemID);
			}

            public void SetInactiveMCItemID(string mcItemID)
            {
                _inactiveMCItemID = mcItemID;

                // Refreshes the marks on every existing slot, so the old inactive icon loses its
                // mark and the new one gains it.
                foreach ( int iconIndex in _iconSlots.Keys )
                {
                    UpdateIcon( iconIndex );
                }
            }
		}
	}
}
