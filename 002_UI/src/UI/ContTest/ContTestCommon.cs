/*
 * Shared pieces for test windows: a parameter bag, a UnityEvent that carries it, and a button
 * adapter that forwards an AnimationButton click together with its bag. An inventory window
 * rebuilds its item rows when any item ID or count changes or an item entity leaves the group. It
 * registers those listeners on a world entity it creates in Start, removes them in OnDestroy, and
 * SetItems chooses the category filter.
 */
using UnityEngine;
using UnityEngine.UI;
using Entitas;
using System.Linq;
using System.Collections.Generic;
using GameEnums;

namespace UI.ContTest
{
	[System.Serializable]
	public class ContTestButtonParams
	{
		/// <summary>
		/// Free-form string and int arguments that a ContTestButton passes to its OnClick handlers.
		/// </summary>
		public Dictionary<string, string> Strs = new Dictionary<string, string>();
		public Dictionary<string, int> Ints = new Dictionary<string, int>();
	}

	[System.Serializable]
	public class ContTestButtonEvent : UnityEngine.Events.UnityEvent<ContTestButtonParams>
	{
		// No More
	}

	public class ContTestButton : MonoBehaviour
	{
		public ContTestButtonParams Params = new ContTestButtonParams();
		public ContTestButtonEvent OnClick = new ContTestButtonEvent();

		private AnimationButton _button;

		void Awake()
		{
			_button = GetComponent<AnimationButton>();
			// The lambda reads Params at click time, so a Params assigned after Awake (as AddItem
			// does) is the one sent; requires an AnimationButton on the same GameObject.
			_button.OnClick.AddListener(() => { OnClick?.Invoke(Params); });
		}
	}

	public class ContTestCommonInventory : ContTestWindowBase, IWorldInvenAnyItemIDListener, IWorldInvenAnyItemCountListener
	{
		public GameObject ItemRows;

		private WorldEntity _addListenerE;
		private IGroup<WorldEntity> _itemGroupE;

		protected override void Start()
		{
			base.Start();

			// A dedicated entity holds the "any" listener components and is destroyed in
			// OnDestroy.
			_addListenerE = Contexts.World.CreateEntity();
			_addListenerE.AddWorldInvenAnyItemIDListener(this);
			_addListenerE.AddWorldInvenAnyItemCountListener(this);

			// Group removal covers entities losing WorldInvenItemID, which the ID and count
			// listeners do not report.
			_itemGroupE = Contexts.World.GetGroup(WorldMatcher.WorldInvenItemID);
			_itemGroupE.OnEntityRemoved += OnItemEntityRemoved;
		}

		public void SetItems(ItemCategory itemCat)
		{
			// NULL_VAL (the default) means no category filter, so all items with a nonzero count
			// are listed.
			_itemCat = itemCat;

			UpdateItemRows();
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();

			_addListenerE?.RemoveWorldInvenAnyItemIDListener(this);
			_addListenerE?.RemoveWorldInvenAnyItemCountListener(this);
			_addListenerE?.Destroy();
			_addListenerE = null;

			_itemGroupE.OnEntityRemoved -= OnItemEntityRemoved;
			_itemGroupE = null;
		}

		private void UpdateItemRows()
		{
			// Snapshots and detaches the current rows, so reused rows are re-attached in entity
			// order and anything left over is destroyed.
			List<Transform> oldRows = ItemRows.transform.Cast<Transform>().ToList();
			ItemRows.transform.DetachChildren();

			foreach (WorldEntity itemE in Contexts.World.GetGroup(WorldMatcher.WorldInvenItemID).GetEntities())
			{
				// A zero-count item gets no row, so an existing row for it is destroyed below.
				if (itemE.worldInvenItemCount.Value == 0) { continue; } // 수량 0. 무시

				string itemID = itemE.worldInvenItemID.Value;
				GameData.JsonObject.Item item = Contexts.GameData.GetItem(itemID);
				if (_itemCat != ItemCategory.NULL_VAL && _itemCat != item.Category) { continue; } // 카테고리 일치 X. 무시.

				// Rows are matched by the Item id that SetItem stored on them.
				Transform row = oldRows.Find((tf) => tf.GetComponent<ContTestCommonInventoryItemRow>().Item.id == itemID);
				if (row == null)
				{
					GameObject rowGo = Contexts.Meta.AssetService.LoadAssetPrefab("ui_conttest", "Common/InventoryItem").CreateInst(ItemRows.transform, false);
					rowGo.GetComponent<ContTestCommonInventoryItemRow>().SetItem(item);
				}
				else
				{
					// SetParent appends the row at the end, so row order follows the group's
					// entity order.
					row.SetParent(ItemRows.transform);
					oldRows.Remove(row);
				}
			}

			// 남은거 없애기
			foreach (Transform delTf in oldRows)
			{
				Destroy(delTf.gameObject);
			}
		}

		private void OnItemEntityRemoved(Entitas.IGroup<WorldEntity> group, WorldEntity entity, int index, Entitas.IComponent component)
		{
			UpdateItemRows();
		}

		// IWorldInvenAnyItemIDListener

		public void OnWorldInvenAnyItemID(WorldEntity entity, string value)
		{
			UpdateItemRows();
		}

		public void OnWorldInvenAnyItemCount(WorldEntity entity, int value)
		{
			UpdateItemRows();
		}

		private ItemCategory _itemCat = ItemCategory.NULL_VAL;
	}
}
