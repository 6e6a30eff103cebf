/*
 * Runs the region gacha train panel. Initialize caches the region gacha instance that is open now,
 * its GachaMenu and this train type's menu list. It also seeds
 * Contexts.World.RegionTrainGachaSelectedRegion when that is empty. UpdateTrainInfo and
 * OnFinishSelectRegion then redraw the region label, the pooled icon and background, and the one
 * and ten gacha buttons from that cached state. When the open instance no longer matches, an
 * IRegionTrainUpdatecoInstEventHandler event asks listeners to rebuild through UpdatecoInst.
 * Update redraws the remaining time every frame until it reaches zero.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using System.Linq;
using UI.Asset;
using UI.Village.TrainStation;
using GameEnums;
using GameData.JsonObject;
using Utilities;
using Events;

namespace UI.Village.TrainStation
{
	public class TrainRegion : TrainBase,IRegionTrainUpdatecoInstEventHandler
	{
		[SerializeField]
		LocalizedText m_kNowSelectRegionText;
		
		[SerializeField]
		Transform m_kRegionIconSlot;
		
		ObjectFromSPA _regionIcon;

		[SerializeField]
		Transform m_kRegionBackgroundSlot;
		
		ObjectFromSPA _regionBackground;

		[SerializeField]
		UnityEngine.UI.Text m_kRemainTimeText;

		/// <summary>
		/// Copy of the train type's menus; UpdateNowOpenRegionGachaMenu searches it by region when
		/// the selection changes.
		/// </summary>
		private List<GachaMenu> m_listRegionGachaMenus;

		/// <summary>
		/// Cached open instance; openID and oContOpen.cmTypeID are compared against a fresh lookup
		/// to detect that the open period moved on.
		/// </summary>
		private FF.GameOpera.JsonObject.ContOpenInst m_kNowOpenRegionInst;
		private GachaMenu m_kNowOpenRegionGachaMenu;

		/// <summary>
		/// Stays false until UpdateNowOpenRegion runs, so Update does nothing before Initialize.
		/// </summary>
		private bool m_bIsUpdateRemainTime = false;

		private void Start()
		{
			// Registers this object for the rebuild event that UpdateNowOpenRegionGachaMenu and
			// OnClickRegionChangeButton trigger.
			FF.GameInst.EventManager.StartListening<IRegionTrainUpdatecoInstEventHandler>(gameObject);
		}

		public override void Initialize(ETrainType eTrainType, GachaTrainType kTrainTypeData, TrainStationGachaButton kButtonOne, TrainStationGachaButton kButtonTen)
		{
			base.Initialize(eTrainType,kTrainTypeData, kButtonOne, kButtonTen);
			
			SetDescriptionImageText("RegionTrainDescImageText");
			UpdateNowOpenRegion();
		}
		
		private void UpdateNowOpenRegion()
		{
			// The cached instance and menu must be set here before any Update* method runs, since
			// all of them read them.
			m_kNowOpenRegionInst = Contexts.Start.GetGDGachaRegionOpenForNow();
			m_kNowOpenRegionGachaMenu = Contexts.GameData.Get<GachaMenu>(m_kNowOpenRegionInst.oContOpen.cmTypeID);
			
			m_listRegionGachaMenus = m_kGachaTrainTypeData.Menus.ToList();
			
			m_bIsUpdateRemainTime = true;

			// The selection is seeded only when empty, so a region chosen earlier in the session
			// survives re-initialization.
			if (string.IsNullOrEmpty(Contexts.World.RegionTrainGachaSelectedRegion))
			{
				string strRegion = Contexts.GameData.GetList<GachaMenu>()
					.Where(item => item.id == Contexts.World.worldGachaRegionOpen.LastSelMenuID)
					.Select(item => item.region).FirstOrDefault();
				
				// If LastSelMenuID matches no GachaMenu, FirstOrDefault yields null and the open
				// menu's region is used instead.
				Contexts.World.RegionTrainGachaSelectedRegion = string.IsNullOrEmpty(strRegion) ? m_kNowOpenRegionGachaMenu.region : strRegion;
			}
		}

		public override void UpdateTrainInfo()
		{
			UpdateNowOpenRegionGachaMenu();
			UpdateHasTicketCountInfo();
			SetNowSelectedRegionText();
			SetNowSelectedRegionIcon();
			UpdateRegionBackground();
			UpdateGachaButtons();
		}

		public override void UpdateHasTicketCountInfo()
		{
			Contexts.World.GetInvenItemCount(m_kNowOpenRegionGachaMenu.RunOne.Cost1Valu.ITM.itemID);
		}

		private void SetNowSelectedRegionText()
		{
			
			// For example, a selected region "X" gives the key "UNIT_REGION_X".
			string key = "UNIT_REGION_" + Contexts.World.RegionTrainGachaSelectedRegion; 
			m_kNowSelectRegionText.SetText(key);

		}
		
		private void SetNowSelectedRegionIcon()
		{
			// The previous pooled icon is returned before a new one is taken, so repeated
			// refreshes do not stack icons in the slot.
			if (_regionIcon != null)
			{
				SPAPool.Return(ref _regionIcon);
			}

			var spriteName = "UNIT_REGION_ICON_" + Contexts.World.RegionTrainGachaSelectedRegion;

			_regionIcon = SPAPool.GetUI("ui_villagestation", $"TrainStation/{spriteName}", m_kRegionIconSlot, false);
			_regionIcon.gameObject.SetActive(true);
		}
		
		void UpdateRegionBackground()
		{
			if (_regionBackground != null)
			{
				SPAPool.Return(ref _regionBackground);
			}

			// The background path is built from the selected region; for region "X" it is
			// "RegionTrainBg/RegionTrainBg_X".
			_regionBackground = SPAPool.GetUI("ui_villagestation", $"RegionTrainBg/RegionTrainBg_{Contexts.World.RegionTrainGachaSelectedRegion}", m_kRegionBackgroundSlot, false);
			_regionBackground.gameObject.SetActive(true);
		}

		protected override void UpdateGachaButtons()
		{
			// Both buttons get the same menu and instance and differ only in the run (RunOne or
			// RunTen).
			m_kGetOneButton.UpdateGachaButton(m_eTrainType,m_kNowOpenRegionGachaMenu, m_kNowOpenRegionGachaMenu.RunOne, m_kNowOpenRegionInst);
			m_kGetTenButton.UpdateGachaButton(m_eTrainType,m_kNowOpenRegionGachaMenu, m_kNowOpenRegionGachaMenu.RunTen, m_kNowOpenRegionInst);
		}


		public void OnClickRegionChangeButton()
		{
			var nowInst = Contexts.Start.GetGDGachaRegionOpenForNow();
			// If the open period rotated since the instance was cached, the popup is not opened. A
			// toast is shown and listeners are told to rebuild instead.
			if (m_kNowOpenRegionInst.openID != nowInst.openID)
			{
				FF.UIOpener.OpenToastMessage("TOASTMSG_INFO_UPDATE_TIME");
				
				FF.GameInst.EventManager.TriggerEvent<IRegionTrainUpdatecoInstEventHandler>(delegate(IRegionTrainUpdatecoInstEventHandler handler, BaseEventData data) { handler.UpdatecoInst(); });

				return;
			}
			
			// Brings the cached menu up to date so the popup receives the menu for the current
			// selection.
			UpdateNowOpenRegionGachaMenu();
			FF.UIOpener.OpenMenuUI("ui_villagestation", "RegionChangePopup", go =>
			{
				go.GetComponent<TrainRegionChangePopup>().Initialize(m_kNowOpenRegionInst, m_kNowOpenRegionGachaMenu, m_listRegionGachaMenus,
					Contexts.World.RegionTrainGachaSelectedRegion, OnFinishSelectRegion);
			});
		}

		/// <summary>
		/// Callback from TrainRegionChangePopup. It stores the chosen region and redraws everything
		/// except the remaining-time text, which Update handles.
		/// </summary>
		void OnFinishSelectRegion(string strSelectedRegion)
		{
			Contexts.World.RegionTrainGachaSelectedRegion = strSelectedRegion;
			UpdateNowOpenRegionGachaMenu();
			
			SetNowSelectedRegionText();
			SetNowSelectedRegionIcon();
			UpdateRegionBackground();
			UpdateHasTicketCountInfo();
			UpdateGachaButtons();
		}

		private void UpdateNowOpenRegionGachaMenu()
		{
			var nowInst = Contexts.Start.GetGDGachaRegionOpenForNow();

			// A different cmTypeID means the open menu changed. UpdatecoInst reloads the cache and
			// then notifies other listeners.
			if (m_kNowOpenRegionInst.oContOpen.cmTypeID != nowInst.oContOpen.cmTypeID)
			{
				UpdatecoInst();
				FF.GameInst.EventManager.TriggerEvent<IRegionTrainUpdatecoInstEventHandler>(delegate(IRegionTrainUpdatecoInstEventHandler handler, BaseEventData data) { handler.UpdatecoInst(); });

			}
			
			// Swaps the cached menu only when the selection differs from the cached menu's region;
			// it takes the menu from m_listRegionGachaMenus with that region.
			if (!string.IsNullOrEmpty(Contexts.World.RegionTrainGachaSelectedRegion) 
			    && Contexts.World.RegionTrainGachaSelectedRegion != m_kNowOpenRegionGachaMenu.region)
			{
				m_kNowOpenRegionInst = nowInst;
				m_kNowOpenRegionGachaMenu = m_listRegionGachaMenus.Find(kGachaMenu => kGachaMenu.region == Contexts.World.RegionTrainGachaSelectedRegion);
				Contexts.World.RegionTrainGachaSelectedRegion = m_kNowOpenRegionGachaMenu.region;
			}
		}

		private void Update()
		{
			if (!m_bIsUpdateRemainTime)
			{
				return;
			}
			
			UpdateRemainTimeText();
		}

		void UpdateRemainTimeText()
		{
			// Remaining time is edT minus the current game time, clamped at zero. For example, edT
			// 1000 and time 940 show 60, while time 1010 shows 0.
			var strTime = Utilities.TextFormatter.FormatTimeStringByInGame(
				System.Math.Max(0, m_kNowOpenRegionInst.edT - Contexts.Start.startGameTime.Value));
			m_kRemainTimeText.text = strTime;
			// Once the time is used up, per-frame updates stop until UpdateNowOpenRegion sets the
			// flag again.
			if (m_kNowOpenRegionInst.edT - Contexts.Start.startGameTime.Value <= 0)
			{
				m_bIsUpdateRemainTime = false;
			}
		}
		/// <summary>
		/// Handler for the rebuild event. After reloading, it forces the selection to the now-open
		/// menu's region, replacing any region the user picked.
		/// </summary>
		public void UpdatecoInst()
		{
			UpdateNowOpenRegion();
			UpdateTrainInfo();

			var nowInst = Contexts.Start.GetGDGachaRegionOpenForNow();
			var nowGachaMenu = Contexts.GameData.Get<GachaMenu>(nowInst.oContOpen.cmTypeID);
			OnFinishSelectRegion(nowGachaMenu.region);
		}

		public override GachaMenu GetGachaMenu()
		{
			return m_kNowOpenRegionGachaMenu;
		}


		/// <summary>
		/// Pooled objects go back to SPAPool before the references are cleared, and the event
		/// listener is removed.
		/// </summary>
		protected override void OnDestroy()
		{
			base.OnDestroy();
			
			if (_regionIcon != null)
			{
				SPAPool.Return(ref _regionIcon);
			}
			if (_regionBackground != null)
			{
				SPAPool.Return(ref _regionBackground);
			}

			m_kNowSelectRegionText = null;

			m_kRegionIconSlot = null;
			_regionIcon = null;

			_regionBackground = null;

			m_kRemainTimeText = null;

			m_listRegionGachaMenus?.Clear();
			m_listRegionGachaMenus = null;
			m_kNowOpenRegionInst = null;
			m_kNowOpenRegionGachaMenu = null;

			m_bIsUpdateRemainTime = false;
			
			FF.GameInst.EventManager.StopListening<IRegionTrainUpdatecoInstEventHandler>(gameObject);
		}
		
		private void OnEnable()
		{
			// While this panel is enabled, the value board shows the free gacha pass and gold.
			FF.GameInst.EventManager.TriggerEvent<IValuBoardEventHandler>(delegate(IValuBoardEventHandler handler, BaseEventData data) 
			{
				handler.ShowValu(new List<EValuBoardCurrencyType>()
				{
					EValuBoardCurrencyType.GACHA_PASS_FREE,
					EValuBoardCurrencyType.GOLD,
				});
			});
		}
	}
}
