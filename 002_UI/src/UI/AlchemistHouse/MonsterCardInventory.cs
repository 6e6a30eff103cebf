/*
 * Lists the owned monster cards in a slot grid. Game data items are filtered to the monster card
 * category with a positive inventory count. They are sorted by the sort menu's current type and
 * order, and their ids go to the grid. The component listens for inventory count changes between
 * Awake and OnDestroy. Start, count changes and sort menu events rebuild the grid; Start and count
 * changes also toggle the empty notice. Clicking a card opens its detail menu and clears its
 * new-added mark.
 */
using System.Collections.Generic;
using System.Linq;
using UI.Boutique;
using UnityEngine;
using UnityEngine.UI;

namespace UI.AlchemistHouse
{
	public class MonsterCardInventory : MonoBehaviour, IWorldInvenAnyItemCountListener
	{
		public UI.Boutique.SortMenu SortMenu;
		public MonsterCardSlotGrid SlotGrid;

		public GameObject EmptyMonsterCardInventoryAlarmPanel;

		public GameObject ALCHEMIST_HOUSE_FORTH_PHASE_HelpText;

		/// <summary>
		/// Any item's count change rebuilds the whole list, because a card can appear or disappear
		/// when its count crosses zero.
		/// </summary>
		public void OnWorldInvenAnyItemCount(WorldEntity entity, int value)
		{
			UpdateSlotGrid();
			UpdateEmptyMonsterCardInventoryAlarmText();
		}

		private void Awake()
		{
			// This is paired with the removal in OnDestroy; without it, the listener entity would
			// keep calling a destroyed component.
			Contexts.World.worldListenerUIEntity.AddWorldInvenAnyItemCountListener(this);
		}

		private void OnDestroy()
		{
			Contexts.World.worldListenerUIEntity.RemoveWorldInvenAnyItemCountListener(this);
		}

		private void Start()
		{
			UpdateSlotGrid();
			UpdateEmptyMonsterCardInventoryAlarmText();
		}

		private void UpdateSlotGrid()
		{
			List<GameData.JsonObject.Item> monsterItem = GetAllMonsterItem();
			
			// There is no default case, so any other sort type keeps the game data order.
			switch (SortMenu.SortType)
			{
                case SortType.AcquireTime:
                    // Descending puts newer cards first. With dates 100 and 200, x is older, so
                    // the comparer returns 1 and x goes after y. Equal dates fall back to the name
                    // in the same direction.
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
                // Grade names compare as strings, but the sign is flipped against the name
                // tie-break. In ascending order, grade "B" sorts before "A", while names within
                // one grade still go A to Z.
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

		private List<string> GetAllMonsterID()
		{
			return GetAllMonsterItem().Select(item => item.id).ToList();
		}

		private List<GameData.JsonObject.Item> GetAllMonsterItem()
		{
			// Only cards actually held count; a card whose count drops to zero leaves both the
			// grid and the empty check.
			return Contexts.GameData.GetList<GameData.JsonObject.Item>().Where(item => item.Category == GameEnums.ItemCategory.CardMonster && Contexts.World.GetInvenItemCount(item.id) > 0).ToList();
		}
		
		private void UpdateEmptyMonsterCardInventoryAlarmText()
		{
			List<string> monsterCardIDList = GetAllMonsterID();
			EmptyMonsterCardInventoryAlarmPanel.gameObject.SetActive(monsterCardIDList.Count == 0);
		}
		
		public void OnSortTypeChangedEvent(UI.Boutique.SortType sortType)
		{
			UpdateSlotGrid();
		}
		
		public void OnSortOrderTypeChangedEvent(UI.Boutique.SortOrderType sortOrderType)
		{
			UpdateSlotGrid();
		}
		
		public void OnClickMonsterCard(MonsterCard card)
		{
			FF.UIOpener.OpenMenuUI(
				"AlchemistHouse/MonsterCardDetailInfo",
				(GameObject go) =>
				{
					// The menu receives only the id and reads the owned count itself during its
					// Init.
					go.GetComponent<MonsterCardDetailInfo>().Init(card.GetMonsterID());
				});
				
			// The new mark is cleared right after the detail menu is requested.
			Contexts.World.UnsetNewAddedForInvenItem(card.GetMonsterID());
		}
	}
}
