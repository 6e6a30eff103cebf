/*
 * Holds the four main screen tabs. Init loads each tab prefab, creates it under this transform,
 * takes its MainTab component, calls Initialize, and logs elapsed realtime after most of them.
 * Each toggle handler then enables one tab's canvas and disables the others; the league handler
 * disables all four. The handlers need Init to have run, because the tab properties are null
 * before it.
 */
using UnityEngine;
using GameEnums;
using static FF.GameInst;
using ui;
using UI.WorldMap;
using FF.GameOpera.JsonObject;

namespace UI {
	public class MainTabPanel : MonoBehaviour {

		public MainTab VillageTab { get; protected set; }
		public MainTab ManageTab { get; protected set; }
		public MainTab MainTab { get; protected set; }
		public MainTab ExpeditionTab { get; protected set; }
		
		internal void Init() {
			var prefab = Contexts.Meta.AssetService.LoadAssetPrefabUI("MainScreen/Village/VillageTab");

			// Tabs are created in the order village, boutique, main lobby, world map, and each
			// later tab comes later in the sibling order.
			var villageTabRoom = prefab.CreateInst(transform, false);
			VillageTab = villageTabRoom.GetComponent<MainTab>();
			VillageTab.Initialize();
			Debug.Log(string.Format("TIMECHECK: <UIBattle Awake() AfterLoading VillageTab> {0}s", Time.realtimeSinceStartup));

			var boutiqeUIPrefab = Contexts.Meta.AssetService.LoadAssetPrefabUI("MainScreen/Boutique/BoutiqueInven");
			var boutiqueInven = boutiqeUIPrefab.CreateInst(transform, false);
			ManageTab = boutiqueInven.GetComponent<MainTab>();
			ManageTab.Initialize();
			Debug.Log(string.Format("TIMECHECK: <UIBattle Awake() AfterLoading UnitListTab> {0}s", Time.realtimeSinceStartup));

			prefab = Contexts.Meta.AssetService.LoadAssetPrefabUI("MainScreen/MainLobby/MainLobby");
			var mainLobbyTab = prefab.CreateInst(transform, false);
			MainTab = mainLobbyTab.GetComponent<MainTab>();
			MainTab.Initialize();

			prefab = Contexts.Meta.AssetService.LoadAssetPrefab("ui", "MainScreen/WorldMap/NewWorldMap");
			var worldMapTab = prefab.CreateInst(transform, false);
			ExpeditionTab = worldMapTab.GetComponent<MainTab>();
			ExpeditionTab.Initialize();
			Debug.Log(string.Format("TIMECHECK: <UIBattle Awake() AfterLoading ExpeditionTab> {0}s", Time.realtimeSinceStartup));
		}

		public void OnVillageToggleSelectedEvent(object sender, System.EventArgs args) {
			VillageTab.EnableTab(true);
			ManageTab.EnableTab(false);
			MainTab.EnableTab(false);
			ExpeditionTab.EnableTab(false);
		}

		public void OnManageToggleSelectedEvent(object sender, System.EventArgs args) {
			VillageTab.EnableTab(false);
			ManageTab.EnableTab(true);
			MainTab.EnableTab(false);
			ExpeditionTab.EnableTab(false);
			// The slot count text is refreshed only when the manage tab has a BoutiqueInventory;
			// otherwise the call is skipped.
			ManageTab.GetComponent<Boutique.BoutiqueInventory>()?.UpdateSlotCountText();
		}

		public void OnMainToggleSelectedEvent(object sender, System.EventArgs args) {
			VillageTab.EnableTab(false);
			ManageTab.EnableTab(false);
			MainTab.EnableTab(true);
			ExpeditionTab.EnableTab((false));
		}

		public void OnWorldToggleSelectedEvent(object sender, System.EventArgs args) {
			VillageTab.EnableTab(false);
			ManageTab.EnableTab(false);
			MainTab.EnableTab(false);
			ExpeditionTab.EnableTab(true);

			// When the expedition tab has a NewWorldMap, its zones, dungeon tooltip, landmarks and
			// field friends are reset each time the tab is selected, with the tooltip set using
			// false and NONE.
			var newWorldMap = ExpeditionTab.GetComponent<NewWorldMap>();
			newWorldMap?.ZoneResetting();
			newWorldMap?.DungeonEnterTooltip.SettungDungeonTooltip(false, EExpectaionType.NONE);
			newWorldMap?.ResettingLandMark();
			newWorldMap?.ResettingFieldAreaFriend();
		}

		/// <summary>
		/// None of the four tabs stays enabled for the league toggle.
		/// </summary>
		public void OnLeagueToggleSelectedEvent(object sender, System.EventArgs args) {
			VillageTab.EnableTab(false);
			ManageTab.EnableTab(false);
			MainTab.EnableTab(false);
			ExpeditionTab.EnableTab((false));
		}
	}
}
