/*
 * A popup for selling monster cards. It shows the same filtered and sorted grid as the inventory
 * view. Clicking a card toggles its id in a selection list, which drives the sell button's enabled
 * state, the total price text and the grid's select marks. Init must run before any click, since
 * it creates that list, and it also draws the starting state. It listens for inventory count
 * changes from Awake to OnDestroy.
 */
using System.Collections.Generic;
using System.Linq;
using UI.Boutique;
using UnityEngine;
using UnityEngine.UI;

namespace UI.AlchemistHouse
{
	public class MonsterCardSellPopup : T2MenuUI, IWorldInvenAnyItemCountListener
	{
		public UI.Boutique.SortMenu SortMenu;
		public MonsterCardSlotGrid SlotGrid;

		public GameObject EmptyMonsterCardInventoryAlarmPanel;

		public AnimationButton SellButton;

		public Text SellPriceText;

		/// <summary>
		/// Each id appears at most once, because a click removes an id that is already present
		/// instead of adding it again.
		/// </summary>
		protected List<string> _selectedMonsterCardIDList;
		
		protected void Awake()
		{
			Contexts.World.worldListenerUIEntity.AddWorldInvenAnyItemCountListener(this);
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();
			Contexts.World.worldListenerUIEntity.RemoveWorldInvenAnyItemCountListener(this);
		}
		
		public void Init()
		{
			_selectedMonsterCardIDList = new List<string>();
			UpdateSlotGrid();
			UpdateSellButton();
			UpdateSellPriceText();
			UpdateEmptyMonsterCardInventoryAlarmText();
		}

		private List<GameData.JsonObject.Item> GetAllMonsterItem()
		{
			return Contexts.GameData.GetList<GameData.JsonObject.Item>().Where(item => item.Category == GameEnums.ItemCategory.CardMonster && Contexts.World.GetInvenItemCount(item.id) > 0).ToList();
		}
		
		private List<string> GetAllMonsterID()
		{
			return GetAllMonsterItem().Select(item => item.id).ToList();
		}

		/// <summary>
		/// Uses the same comparers as the inventory view. The rebuild keeps the selection list,
		/// which is passed to the grid separately.
		/// </summary>
		private void UpdateSlotGrid()
		{
			List<GameData.JsonObject.Item> monsterItem = GetAllMonsterItem();
			
			switch (SortMenu.SortType)
			{
                case SortType.AcquireTime:
                    monsterItem.Sort((x, y) =>
                    {
                        WorldEntity xItemEnt = Contexts.World.GetItemEntity(x.id);
                        WorldEntity yItemEnt = Contexts.World.GetItemEntity(y.id);
                        double xLastAddDate = xItemEnt.worldLastAddDate.Value;
                        double yLastAddDate = yItemEnt.worldLastAddDate.Value;
                        if (xLastAddDate < yLastAddDate)
                        {
                            if (SortMenu.SortOrderType != SortOrderType.Ascending)
                            {
                                return 1;
                            }
                            return -1;
                        }

                        if (xLastAddDate > yLastAddDate)
                        {
                            if (SortMenu.SortOrderType != SortOrderType.Ascending)
                            {
                                return -1;
                            }
                            return 1;
                        }

                        string xName = x.NameText;
                        string yName = y.NameText;
                        return xName.CompareTo(yName) * (SortMenu.SortOrderType == SortOrderType.Ascending ? 1 : -1);
                    });
                    break;
                case SortType.Name:
                    monsterItem.Sort((x, y) =>
                    {
                        string xName = x.NameText;
                        string yName = y.NameText;
                        return xName.CompareTo(yName) * (SortMenu.SortOrderType == SortOrderType.Ascending ? 1 : -1);
                    });
                    break;
                case SortType.Class:
                    monsterItem.Sort((x, y) =>
                    {
                        int xGrade = x.GradeName.CompareTo(y.GradeName);
                        if (xGrade == 0)
                        {
                            string xName = x.NameText;
                            string yName = y.NameText;
                            return xName.CompareTo(yName) * (SortMenu.SortOrderType == SortOrderType.Ascending ? 1 : -1);
                        }
                        return xGrade * (SortMenu.SortOrderType == SortOrderType.Ascending ? -1 : 1);
                    });
					break;
			}
			
			SlotGrid.SetAllMonsterID(monsterItem.Select(item => item.id).ToList());
		}
		
	    public void OnClickMonsterCard(MonsterCard card)
	    {
	        // A toggle: a second click on the same card removes it, and since ids are never
	        // duplicated, Remove clears it completely.
	        if (_selectedMonsterCardIDList.Exists(id => id == card.GetMonsterID()))
	        {
	            _selectedMonsterCardIDList.Remove(card.GetMonsterID());       	       
	        }
	        else
	        {
	            _selectedMonsterCardIDList.Add(card.GetMonsterID());
	        }
	            
	        // The button and price are recomputed from the updated list before the grid's marks
	        // are refreshed.
	        PlayClickMonsterCardSFX();
	        UpdateSellButton();
	        UpdateSellPriceText();
	        SlotGrid.SetAllSelectedMonsterID(_selectedMonsterCardIDList);
	    }

	    public override void OnAndroidBackButton()
	    {
	        Close();
	    }

        private void PlayClickMonsterCardSFX()
	    {
	        Controllers.AudioController.PlaySFX("UI_SELECT", false);
	    }

        private void UpdateSellButton()
	    {
	        // Selling with nothing picked is blocked here, not in OnClickSellButton.
	        SellButton.Interactable = _selectedMonsterCardIDList.Count > 0;
	    }
	    
	    private void UpdateEmptyMonsterCardInventoryAlarmText()
	    {
	        List<string> monsterCardIDList = GetAllMonsterID();
	        // The notice depends on owned cards, not on the selection.
	        EmptyMonsterCardInventoryAlarmPanel.gameObject.SetActive(monsterCardIDList.Count == 0);
	    }   

		private void UpdateSellPriceText()
		{
			SellPriceText.text = string.Format("{0}", GetSellPrice());
		}

		/// <summary>
		/// Each selected card sells its whole owned stack. With price 10 and count 3, plus price 5
		/// and count 2, the total is 30 + 10 = 40. An empty selection gives 0.
		/// </summary>
		private int GetSellPrice()
		{
			int sellPrice = 0;

			for (int i = 0; i < _selectedMonsterCardIDList.Count; ++i)
			{
				string itemId = _selectedMonsterCardIDList[i];
				// The count is read at call time, so the shown price follows inventory changes
				// only when this runs again.
				int monsterCnt = Contexts.World.GetInvenItemCount(itemId);
				GameData.JsonObject.Item monsterItem = Contexts.GameData.GetItem(itemId);

				sellPrice += monsterItem.sellPriceAmt * monsterCnt;
			}
			return sellPrice;
		}
		
		/// <summary>
		/// Sells each picked card's whole owned stack (inven/sellItems), as GetSellPrice prices them; the answer's
		/// count changes redraw the grid through OnWorldInvenAnyItemCount; the picks are emptied and redrawn as a card's click
		/// redraws them.
		/// </summary>
		public void OnClickSellButton()
		{
			// ToList copies the ids, so clearing the selection later does not change the sent
			// request. Counts are the full stacks owned at send time, which matches the shown
			// price.
			var param = new FF.Param.InvenSellItems
			{
				itemIDs = _selectedMonsterCardIDList.ToList(),
				counts = _selectedMonsterCardIDList.Select(Contexts.World.GetInvenItemCount).ToList()
			};
			// The loading UI is keyed by the same string and is closed first in the callback,
			// whether or not the call succeeded.
			FF.UIOpener.OpenLoadingUI("inven/sellItems");
			Contexts.Start.Server.CallSeqNoAPI("inven/sellItems", param, l3FuncRes =>
			{
				FF.UIOpener.CloseLoadingUI("inven/sellItems");
				var res = FENVOLIA.Backend.FuncHelper.FuncResFromL3Res<FF.Res.FuncResWithAddValuRes>(l3FuncRes);
				// On failure, the selection, price and marks stay as they were, so the player can
				// retry.
				if (!res.IsOK)
					return;
				// The selection is cleared only after the server's changes are applied.
				Contexts.World.ApplyChanges(res);
				_selectedMonsterCardIDList.Clear();
				UpdateSellButton();
				UpdateSellPriceText();
				SlotGrid.SetAllSelectedMonsterID(_selectedMonsterCardIDList);
			});
		}

		public void OnSortTypeChangedEvent(UI.Boutique.SortType sortType)
		{
			UpdateSlotGrid();
		}
		
		public void OnSortOrderTypeChangedEvent(UI.Boutique.SortOrderType sortOrderType)
		{
			UpdateSlotGrid();
		}

		/// <summary>
		/// Count changes rebuild the grid and the empty notice, but leave the selection and price
		/// untouched.
		/// </summary>
		public void OnWorldInvenAnyItemCount(WorldEntity entity, int value)
		{
			UpdateSlotGrid();
			UpdateEmptyMonsterCardInventoryAlarmText();
		}	
	}
}
