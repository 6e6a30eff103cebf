/*
 * Shows one gear entity as a test row with its id and name, its upgrade level with points toward
 * the next level, and its enchant item id, plus buttons that send upgrade, enchant and full-growth
 * cheat requests to the backend. SetupGear binds the row to a gear guid and registers it as the
 * upgrade and enchant-id listener on that entity, so when a backend reply replaces those
 * components the callbacks redraw the texts. Each request opens a loading UI under its function
 * name, and the reply closes it before checking the result.
 */
using System.Collections.Generic;
using Entitas;
using FF;
using FF.Res;
using GameData;
using GameData.JsonObject;
using GameEnums;
using FENVOLIA.Backend;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Text = UnityEngine.UI.Text;

namespace UI.ContTest
{
	public class ContTestInvenTeamGear : MonoBehaviour, IWorldGearUpgradeListener, IWorldGearMCItemIDListener
	{
		/// <summary>
		/// Empty until SetupGear runs; the update methods and every button handler look the gear up
		/// by this guid on each use rather than holding the entity.
		/// </summary>
		string _gearGuid;
		public string GearGuid { get => _gearGuid; }
		public Text GearName;
		public Text Upgrade;
		public Text EnchantEffID;
		public AnimationButton UpgradeButton;
		public AnimationButton EnchantButton;
		public AnimationButton CheatFullButton;

		WorldEntity _worldAnyEventListenerE;

		/// <summary>
		/// Returns null before SetupGear, so the button handlers can return early on a row that is
		/// not bound to a gear.
		/// </summary>
		WorldEntity GetGearEntity()
		{
			if (string.IsNullOrEmpty(_gearGuid))
				return null;
			return Contexts.World.GetEntityWithWorldGearGuid(_gearGuid);
		}

		void Start()
		{
			_worldAnyEventListenerE = Contexts.World.CreateEntity();
		}

		/// <summary>
		/// Removes this row from the gear entity's listener lists so later upgrade or enchant-id
		/// changes do not call back into a destroyed object; if no gear was bound, GetGearEntity
		/// gives null and nothing is removed.
		/// </summary>
		void OnDestroy()
		{
			_worldAnyEventListenerE?.Destroy();
			_worldAnyEventListenerE = null;

			var gearE = GetGearEntity();
			gearE?.RemoveWorldGearUpgradeListener(this);
			gearE?.RemoveWorldGearMCItemIDListener(this);
		}

		/// <summary>
		/// Listeners are added on enable and removed on disable in matching pairs, so toggling the
		/// row never stacks duplicate click handlers.
		/// </summary>
		void OnEnable()
		{
			UpgradeButton.OnClick.AddListener(OnGearUpgradeButtonPressed);
			EnchantButton.OnClick.AddListener(OnGearEnchantButtonPressed);
			CheatFullButton.OnClick.AddListener(OnUnitCheatFullButtonPressed);
		}

		void OnDisable()
		{
			UpgradeButton.OnClick.RemoveListener(OnGearUpgradeButtonPressed);
			EnchantButton.OnClick.RemoveListener(OnGearEnchantButtonPressed);
			CheatFullButton.OnClick.RemoveListener(OnUnitCheatFullButtonPressed);
		}

		/// <summary>
		/// Binds only once: a second call with any guid is ignored once a non-empty guid is stored.
		/// An entity must exist for the guid, since its listeners and gear data are used without a
		/// null check.
		/// </summary>
		public void SetupGear(string gearGuid)
		{
			if (!string.IsNullOrEmpty(_gearGuid))
				return;

			_gearGuid = gearGuid;
			var gearE = Contexts.World.GetEntityWithWorldGearGuid(gearGuid);
			gearE.AddWorldGearUpgradeListener(this);
			gearE.AddWorldGearMCItemIDListener(this);
			var gear = gearE.worldGDGear.GDGear;
			GearName.text = gear.id + " - " + Meta.GameDataService.GetGearName(gear);
			
			UpdateUpgradeText();
			UpdateEnchantStatus();
		}

		void UpdateUpgradeText()
		{
			var gearE = GetGearEntity();
			var gear = gearE.worldGDGear.GDGear;
			// Looks up the points needed to reach the next level for this grade; if no requirement
			// row exists, the target shows 0. Example: level 3 with 40 points and a 100-point
			// requirement for level 4 displays "+3 ( 40 / 100 )".
			var gearRarityPointReq = (Contexts.GameData.GetGearUpgradePointReq(gear.grade, gearE.worldGearUpgrade.Value + 1))?.point ?? 0;
			Upgrade.text = $"+{gearE.worldGearUpgrade.Value} ( {gearE.worldGearPoint.Value} / {gearRarityPointReq} )";
		}

		void UpdateEnchantStatus()
		{
			var mcItemID = GetGearEntity().worldGearMCItemID.Value;
			// An empty enchant id hides the label entirely instead of showing blank text.
			if (string.IsNullOrEmpty(mcItemID))
			{
				EnchantEffID.gameObject.SetActive(false);
				return;
			}
			EnchantEffID.gameObject.SetActive(true);
			EnchantEffID.text = mcItemID;
		}

		void OnGearEnchantButtonPressed()
		{
			var gearE = GetGearEntity();
			if (gearE == null)
				return;
			var gearGuid = gearE.worldGearGuid.Value;

			// Only monster-card items the player holds at least one of are offered; with none, a
			// toast is shown and no picker opens.
			var dMonCards = new List<Item>();
			foreach (var monCard in Contexts.GameData.GetList<Item>().FindAll(e => e.Category == ItemCategory.CardMonster))
			{
				if (Contexts.World.GetInvenItemCount(monCard.id) > 0)
				{
					dMonCards.Add(monCard);
				}
			}
			if (dMonCards.Count == 0)
			{
				UIOpener.OpenToastMessage("No MOB(non-boss) monster cards to use.");
				return;
			}

			UIOpener.OpenContTestUI("Common/SinglePicker", go =>
			{
				var singlePicker = go.GetComponent<ContTestCommonSinglePicker>();
				foreach (var monCard in dMonCards)
				{
					// Each picker entry carries its card id in Strs under "itemID", which the pick
					// handler reads back to build the request.
					singlePicker.AddItem(monCard.id + " - " + monCard.NameText, new ContTestButtonParams {
						Strs = new Dictionary<string, string>
						{
							{ "itemID", monCard.id },
						}
					});
				}

				singlePicker.OnPickItem.AddListener(OnPickItem);

				void OnPickItem(ContTestButtonParams buttonParams)
				{
					var monCardID = buttonParams.Strs["itemID"];
					var commonParams = Contexts.Meta.NetCommonParams("gear/enchantGear");
					var workReq = new FF.Param.GearEnchantGear
					{
						gearGuid = gearGuid,
						itemID = monCardID,
					};
					// The reply closes the loading UI whether or not it succeeded. On success the
					// world changes are applied, and replacing the enchant id fires this row's
					// listener, which redraws the label; gearE is the entity captured when the
					// button was pressed.
					L2CBFunc callback = l3FuncRes =>
					{
						UIOpener.CloseLoadingUI("gear/enchantGear");
						var funcRes = FuncHelper.FuncResFromL3Res<GearEnchantGear>(l3FuncRes);
						if (funcRes.IsOK)
						{
							Contexts.World.ApplyChanges(funcRes);
							gearE.ReplaceWorldGearMCItemID(funcRes.mcItemID);
							UIOpener.OpenToastMessage("Enchanted " + funcRes.mcItemID);
						}
					};
					// The loading UI is opened before the request starts, keyed by the same name
					// the callback uses to close it.
					UIOpener.OpenLoadingUI("gear/enchantGear");
					Backend.Instance.StartFunc(commonParams, callback, workReq);
				}
			});
		}

		void OnUnitCheatFullButtonPressed()
		{
			var gearE = GetGearEntity();
			if (gearE == null)
				return;

			var commonParams = Contexts.Meta.NetCommonParams("gear/cheat_fullGrowth");
			var workReq = new FF.Param.GearCheatFullGrowth
			{
				gearGuid = _gearGuid,
			};
			// On success the upgrade level is replaced, and the enchant id only when the reply
			// carries a non-empty one, so an empty value keeps the current enchant.
			L2CBFunc callback = l3FuncRes =>
			{
				UIOpener.CloseLoadingUI("gear/cheat_fullGrowth");
				var funcRes = FuncHelper.FuncResFromL3Res<GearCheatFullGrowth>(l3FuncRes);
				if (funcRes.IsOK)
				{
					Contexts.World.ApplyChanges(funcRes);
					gearE.ReplaceWorldGearUpgrade(funcRes.newUpgrade);
					if (!string.IsNullOrEmpty(funcRes.newMCItemID))
					{
						gearE.ReplaceWorldGearMCItemID(funcRes.newMCItemID);
					}
				}
			};
			UIOpener.OpenLoadingUI("gear/cheat_fullGrowth");
			Backend.Instance.StartFunc(commonParams, callback, workReq);
		}

		void OnGearUpgradeButtonPressed()
		{
			var gearE = GetGearEntity();
			if (gearE == null)
				return;
			var gearGuid = gearE.worldGearGuid.Value;

			var commonParams = Contexts.Meta.NetCommonParams("gear/upgradeGearV2");
			var workReq = new FF.Param.GearUpgradeGearV2
			{
				gearGuid = gearGuid,
			};
			// On success a toast shows the new level and points, then both components are
			// replaced, which refreshes the upgrade text through the listener.
			L2CBFunc callback = l3FuncRes =>
			{
				UIOpener.CloseLoadingUI("gear/upgradeGearV2");
				var funcRes = FuncHelper.FuncResFromL3Res<GearUpgradeGearV2>(l3FuncRes);
				if (funcRes.IsOK)
				{
					Contexts.World.ApplyChanges(funcRes);
					UIOpener.OpenToastMessage($"NEW UPGRADE = {funcRes.newUpgrade}\nNEW POINT = {funcRes.newPoint}");
					gearE.ReplaceWorldGearUpgrade(funcRes.newUpgrade);
					gearE.ReplaceWorldGearPoint(funcRes.newPoint);
				}
			};
			UIOpener.OpenLoadingUI("gear/upgradeGearV2");
			Backend.Instance.StartFunc(commonParams, callback, workReq);
		}

		public void OnWorldGearUpgrade(WorldEntity entity, int value)
		{
			UpdateUpgradeText();
		}

		public void OnWorldGearMCItemID(WorldEntity entity, string value)
		{
			UpdateEnchantStatus();
		}
	}
}
