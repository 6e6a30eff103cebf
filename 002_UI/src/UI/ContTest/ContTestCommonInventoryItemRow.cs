using UnityEngine;
using UnityEngine.UI;
using GameEnums;
using FF.Types.Valu;

namespace UI.ContTest
{
	public partial class ContTestCommonInventoryItemRow : MonoBehaviour, IWorldInvenAnyItemCountListener, IWorldConfNewAddedListener
	{
		/// <summary>
		/// Set by SetItem; the count and new-flag handlers rely on it being non-null.
		/// </summary>
		private GameData.JsonObject.Item _dItem;
		public GameData.JsonObject.Item Item { get { return _dItem; } }

		public Text ItemID;
		public Text ItemName;
		public Text ItemCount;
		public Text ItemNew;
		public AnimationButton Sell1Button;
		public AnimationButton SellAllButton;
		public AnimationButton UnitPieceUseButton;
		public AnimationButton GachaPieceUseButton;
		public AnimationButton GachaTicketUseButton;
		public AnimationButton StageDropUseButton;
		public AnimationButton ValuBoxUseButton;
		public AnimationButton SelectableUseButton;
		public AnimationButton UnNewButton;

		private WorldEntity _itemCountListenerE;

		/// <summary>
		/// One inventory row. SetItem binds a game-data item, shows only the use buttons matching
		/// its category, enables selling only when it has a sell price and subscribes to that item
		/// entity's new-flag changes. A separate entity created here receives count changes for
		/// every item, and the handler keeps only those for this row's item. Button handlers are
		/// added here and removed in OnDestroy.
		/// </summary>
		public void Start()
		{
			_itemCountListenerE = Contexts.World.CreateEntity();
			_itemCountListenerE.AddWorldInvenAnyItemCountListener(this);

			Sell1Button.OnClick.AddListener(OnSell1ButtonPressed);
			SellAllButton.OnClick.AddListener(OnSellAllButtonPressed);
			UnitPieceUseButton.OnClick.AddListener(OnUnitPieceUseButtonPressed);
			GachaPieceUseButton.OnClick.AddListener(OnGachaPieceUseButtonPressed);
			GachaTicketUseButton.OnClick.AddListener(OnGachaTicketUseButtonPressed);
			StageDropUseButton.OnClick.AddListener(OnStageDropUseButtonPressed);
			ValuBoxUseButton.OnClick.AddListener(OnValuBoxUseButtonPressed);
			SelectableUseButton.OnClick.AddListener(OnSelectableUseButtonPressed);
			UnNewButton.OnClick.AddListener(OnUnNewButtonPressed);
		}

		public void OnDestroy()
		{
			// Only rows that went through SetItem have subscribed to the item entity's new flag.
			if(_dItem != null)
				Contexts.World.GetItemEntity(_dItem.id).RemoveWorldConfNewAddedListener(this);

			_itemCountListenerE?.RemoveWorldInvenAnyItemCountListener(this);
			_itemCountListenerE?.Destroy();
			_itemCountListenerE = null;

			Sell1Button.OnClick.RemoveListener(OnSell1ButtonPressed);
			SellAllButton.OnClick.RemoveListener(OnSellAllButtonPressed);
			UnitPieceUseButton.OnClick.RemoveListener(OnUnitPieceUseButtonPressed);
			GachaPieceUseButton.OnClick.RemoveListener(OnGachaPieceUseButtonPressed);
			GachaTicketUseButton.OnClick.RemoveListener(OnGachaTicketUseButtonPressed);
			StageDropUseButton.OnClick.RemoveListener(OnStageDropUseButtonPressed);
			ValuBoxUseButton.OnClick.RemoveListener(OnValuBoxUseButtonPressed);
			SelectableUseButton.OnClick.RemoveListener(OnSelectableUseButtonPressed);
			UnNewButton.OnClick.RemoveListener(OnUnNewButtonPressed);
		}

		public void SetItem(GameData.JsonObject.Item dItem)
		{
			_dItem = dItem;

			ItemID.text = dItem.id;
			ItemName.text = dItem.NameText;

			// Selling is enabled only for a positive sell price; an item with price 0 keeps both
			// sell buttons disabled.
			Sell1Button.Interactable = dItem.sellPriceAmt > 0;
			SellAllButton.Interactable = dItem.sellPriceAmt > 0;

			UnitPieceUseButton.gameObject.SetActive(dItem.Category == ItemCategory.unitpiece);
			GachaPieceUseButton.gameObject.SetActive(dItem.Category == ItemCategory.gachapiece);
			GachaTicketUseButton.gameObject.SetActive(dItem.Category == ItemCategory.gachaticket);
			// The stage-drop button covers both stagedrop and SEA_DROP items.
			StageDropUseButton.gameObject.SetActive(dItem.Category == ItemCategory.stagedrop || dItem.Category == ItemCategory.SEA_DROP);
			ValuBoxUseButton.gameObject.SetActive(dItem.Category == ItemCategory.valubox);
			SelectableUseButton.gameObject.SetActive(dItem.Category == ItemCategory.selectable);

			// Removed again in OnDestroy by looking up the entity with the same id.
			Contexts.World.GetItemEntity(dItem.id).AddWorldConfNewAddedListener(this);

			UpdateItemStatus();
		}

		private void UpdateItemStatus()
		{
			WorldEntity itemE = Contexts.World.GetItemEntity(_dItem.id);

			ItemCount.text = itemE.worldInvenItemCount.Value.ToString();

			// The new flag drives both the indicator and whether UnNew can be pressed.
			ItemNew.gameObject.SetActive(itemE.worldConfNewAdded.Value);
			UnNewButton.Interactable = itemE.worldConfNewAdded.Value;
		}

		private void OnSell1ButtonPressed()
		{
			SellItem(1);
		}

		private void OnSellAllButtonPressed()
		{
			// Sells the count the entity holds at click time, not the count last shown.
			int count = Contexts.World.GetItemEntity(_dItem.id).worldInvenItemCount.Value;
			SellItem(count);
		}

		private void OnPotOpenCost1ButtonPressed()
		{
			OpenPot(1, 1);
		}

		private void OnPotOpenCost2ButtonPressed()
		{
			OpenPot(1, 2);
		}

		// IWorldInvenAnyItemCountListener

		public void OnWorldInvenAnyItemCount(WorldEntity entity, int value)
		{
			// Count events can arrive before SetItem has bound an item.
			if (_dItem == null) { return; }
			// The listener receives count changes for every item, so this filters to this row's
			// id.
			if (entity.worldInvenItemID.Value == _dItem.id)
			{
				UpdateItemStatus();
			}
		}

		// IWorldConfNewAddedListener

		public void OnWorldConfNewAdded(WorldEntity entity, bool value)
		{
			// 이 경우는 끌 때 Unnew에 의해 생길 수 있음.
			UpdateItemStatus();
		}
	}
}
