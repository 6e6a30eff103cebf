/*
 * Gauge that shows the inventory count of the item named by itemID. It reads the count on Init and
 * OnEnable, and updates it through a world inventory listener while enabled.
 */
using static FF.GameInst;
using FF.Events;
using UnityEngine;
using UnityEngine.UI;
using Sirenix.OdinInspector;

namespace UI {
    public class ItemGauge : CountGauge, IWorldInvenAnyItemCountListener {

		public string itemID;

		public override void Init(long value) {
			base.Init(value);
			
			_curTokens = Contexts.World.GetInvenItemCount(itemID);
			UpdateGauge();
		}
		
		void OnEnable() {
			Contexts.World.worldListenerVaultCurrencyEntity.AddWorldInvenAnyItemCountListener(this);
			
			if (!string.IsNullOrEmpty(itemID)) {
				var entity = Contexts.World.GetItemEntity(itemID);
				_curTokens = entity.worldInvenItemCount.Value;
				UpdateGauge();
			}
		}
		void OnDisable() {
			Contexts.World.worldListenerVaultCurrencyEntity.RemoveWorldInvenAnyItemCountListener(this);
		}

		public void OnWorldInvenAnyItemCount(WorldEntity entity, int value) {
			// The listener fires for every item, so only changes to this gauge's itemID are
			// applied.
			if (entity.worldInvenItemID.Value == itemID) {
				_curTokens = value;
				UpdateGauge();
			}
		}
    }
}
