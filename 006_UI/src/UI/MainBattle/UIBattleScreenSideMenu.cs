/*
 * Runs the side menu of the battle screen. Awake maps each menu type except NONE to the child
 * object named by that type's description and records the children's anchored positions. It then
 * caches services, subscribes to zone and daily-event listeners and to idle-reward UI effects, and
 * shows or hides itself by the SIDE_MENU unlock. While the menu is still locked, each zone change
 * checks the unlock again. Button handlers play sounds and open menus through UIOpener; most first
 * check an unlock and show a toast when it is locked. OnDestroy clears the references and
 * unsubscribes.
 */
using System;
using FF;
using FF.Backend;
using GameEnums;
using FF.Param;
using FF.Res;
using FENVOLIA.Backend;
using Meta;
using UI.Event;
using UnityEngine;
using System.Collections.Generic;
using Controllers;
using UI.BeginnersQuest;
using UI.EffectLayer;
using UI.Inventory;
using UI.MainLobby.Mission;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Utilities;

namespace UI.MainBattle
{
	[RequireComponent(typeof(UIBattleScreenSideMenuMovement))]
	public class UIBattleScreenSideMenu :
		MonoBehaviour,
		IWorldEventMgrAnyDailyEventTodayListener,
		IWorldMainDungeonAnyZoneListener,
		ITakeIdleRewardUIEffectHandler
	{
		private const string LOG_EVENT_CATEGORY_ID = "beginner tutorial";
		private const string LOG_EVENT_ITEM_ID = "beginner_tutorial_visit";
		private const string PATH_PREFAB_PUB_MENU = "Pub";
		private const string PATH_PREFAB_BEGINNERS_QUEST = "BeginnerWelcomeQuest";
		private const string PATH_PREFAB_EVENT_ENTRY_POPUP = "Event";
		private const string PATH_PREFAB_INVENTORY = "Inventory";
		/// <summary>
		/// One id is used both for the daily event entity and for the DailyEventType game data in
		/// UpdateSideMenuButton.
		/// </summary>
		private const string EVENT_ID_BEGGUNERS_QUEST = "NEWBIE";

		/// <summary>
		/// Keyed by the int value of each menu type; UpdateSideMenuButton can remove entries.
		/// </summary>
		private Dictionary<int, GameObject>	m_dicSideMenus = new Dictionary<int, GameObject>();
		/// <summary>
		/// Positions are stored in the dictionary's order at Awake, and later that order is used to
		/// repack the menus that remain.
		/// </summary>
		private List<Vector2>					m_listSideMenuAnchoredPositions = new List<Vector2>();

		/// <summary>
		/// Result of the last SIDE_MENU unlock check. While it is false, zone changes check again;
		/// OnDestroy removes the zone listener only when it is false.
		/// </summary>
		private bool m_bIsUnlocked = false;

		private Meta.IUnityAssetService		s_kAssetService;
		private global::UIBattle			s_kUIBattle;
		private UIContentsUnlockHelper		s_kUnlockHelper;

		[SerializeField] private GameObject	m_kBadgePanelObject;

		[SerializeField] private GameObject	m_kBeginnerQuestLockPanel;
		[SerializeField] private GameObject	m_kBeginnerQuestBadgeParentObject;
		[SerializeField] private Text		m_kBeginnerQuestText;

		[SerializeField] private GameObject	m_kEventLockPanel;
		[SerializeField] private GameObject	m_kEventBadgeParentObject;
		[SerializeField] private Text		m_kEventText;

		[SerializeField] private Color		m_kLockTextColor;
		[SerializeField] private Color		m_kUnLockTextColor;

		[SerializeField] private Animator m_kInventoryAnimator;

		private void Awake()
		{
			// Runs before the services are cached; UpdateVisiblSideMenu comes last in Awake
			// because it uses s_kUnlockHelper.
			Initialize();

			s_kAssetService = Contexts.Meta.AssetService;
			s_kUIBattle = global::UIBattle.Instance;
			s_kUnlockHelper = UIContentsUnlockHelper.Instance;

			Contexts.World.worldListenerUIEntity.AddWorldMainDungeonAnyZoneListener(this);
			Contexts.World.worldListenerUIEntity.AddWorldEventMgrAnyDailyEventTodayListener(this);
			
			FF.GameInst.EventManager.StartListening<ITakeIdleRewardUIEffectHandler>(gameObject);
			
			UpdateVisiblSideMenu();
		}

		private void Initialize()
		{
			GameObject kExpandButtonObject = null;

			FindUIComponent(ref kExpandButtonObject);
		}

		private void FindUIComponent (ref GameObject kExpandButtonObject)
		{
			string strMenuString = string.Empty;
			GameObject kMenuObject = null;
			RectTransform kMenuSizeDeltaRectTransform = null;

			// Each menu type except NONE must have a deep child named by its description; the
			// lookup result is stored as it is.
			foreach (EBattleScreenSideMenuType e in Enum.GetValues(typeof(EBattleScreenSideMenuType)))
			{
				if (e == EBattleScreenSideMenuType.NONE) continue;

				strMenuString = e.ToDescription();
				kMenuObject = gameObject.FindDeepChild(strMenuString);

				m_dicSideMenus.Add ((int)e, kMenuObject);
			}

			// The PUB entry must exist and have a RectTransform, because its size delta is read
			// next.
			m_dicSideMenus.TryGetValue ((int)EBattleScreenSideMenuType.PUB, out kMenuObject);
			RectTransform kEventMenuSizeDeltaRectTransform = kMenuObject.GetComponent<RectTransform>();

			kExpandButtonObject = gameObject.FindDeepChild("ExpandButton");
			Vector2 vEventSizeDelta = kEventMenuSizeDeltaRectTransform.sizeDelta;

			UpdateBadgeActive ();

			// The positions list is filled in the same order as the dictionary enumerates, so
			// index i holds the position of the i-th menu.
			foreach (KeyValuePair<int, GameObject> kValuePair in m_dicSideMenus)
			{
				RectTransform kSideMenuRectTransform = kValuePair.Value.GetComponent<RectTransform>();
				m_listSideMenuAnchoredPositions.Add (kSideMenuRectTransform.anchoredPosition);
			}
		}

		private void OnClickExpandButton()
		{
			AudioController.PlaySFX ("UI_TOUCH");
		}

		public void OnClickInventoryButton()
		{
			AudioController.PlaySFX("UI_BLACKSMITH_MERGE_POPUP");
			OpenInventory();
		}

		public void OnClickRecordButton()
		{
			AudioController.PlaySFX("UI_POPUP");

			// There are two gates: "score_open" here, then BEGINNERS_QUEST inside
			// OpenBeginnersQueestPopup, which returns without a toast if that one is locked.
			if (Contexts.World.IsUnlocked("score_open"))
				OpenBeginnersQueestPopup();
			else
				UIOpener.OpenRequireUnlockToastMessage("score_open");
		}

		// 사이드 메뉴를 클릭하면 해당 메뉴를 연다.
		private void OnClickMenu (EBattleScreenSideMenuType eType)
		{
			// Types other than PUB and INVENTORY open nothing, and PlaySFX is called with the
			// empty code.
			string clickSfxCode = string.Empty;

			switch (eType)
			{
				case EBattleScreenSideMenuType.PUB:
					clickSfxCode = "UI_PUB";
					OpenMission();
					break;

				case EBattleScreenSideMenuType.INVENTORY:
					clickSfxCode = "UI_BLACKSMITH_MERGE_POPUP";
					OpenInventory();
					break;
			}

			AudioController.PlaySFX(clickSfxCode);
		}

		public void OnClickEventLockMark()
		{
			s_kUnlockHelper.TryShowToastMessageByLockContent(UnlockContentsType.EVENT);
		}

		public void OnClickBeginnersQuestLockMark()
		{
			s_kUnlockHelper.TryShowToastMessageByLockContent(UnlockContentsType.BEGINNERS_QUEST);
		}

		/// <summary>
		/// Returns silently when BEGINNERS_QUEST is locked; the analytics event is logged only
		/// after the menu open is requested.
		/// </summary>
		public void OpenBeginnersQueestPopup()
		{
			if (!s_kUnlockHelper.IsUnlockedContent(UnlockContentsType.BEGINNERS_QUEST))
				return;

			UIOpener.OpenMenuUI(
				"ui_pub",
				PATH_PREFAB_BEGINNERS_QUEST,
				go => {
					go.GetComponent<BeginnersQuest.BeginnersQuest>().Init();
                })
            ;

			Controllers.SDKHelper.Instance.LogEvent(LOG_EVENT_CATEGORY_ID, LOG_EVENT_ITEM_ID, true);
		}

		public void OpenEventEntryPopup()
		{
			if (!s_kUnlockHelper.IsUnlockedContent(UnlockContentsType.EVENT))
				return;

			UIOpener.OpenMenuUI(
				"ui_event",
				PATH_PREFAB_EVENT_ENTRY_POPUP,
				go => {
					go.GetComponent<UIEventEntryMenu>().Initialize();				
				}
            );
		}

		private void OnFinishMenuMovement()
		{
			UpdateBadgeActive();
		}

		private void UpdateBadgeActive()
		{
		}

		/// <summary>
		/// Shows the menu while expireDay minus the current day count is zero or more. With
		/// expireDay 7, day 7 shows it and day 8 hides it. When hidden, the menu moves to the last
		/// sibling and leaves the dictionary, and the menus that remain take the recorded positions
		/// in order, which closes the gap. Later calls for that type return at the ContainsKey
		/// check.
		/// </summary>
		private void UpdateSideMenuButton(EBattleScreenSideMenuType eMenuType)
		{
			if (m_dicSideMenus.ContainsKey((int)eMenuType) == false)
				return;

			var e = Contexts.World.GetDailyEventEntity(EVENT_ID_BEGGUNERS_QUEST);
			var dayCount = e.worldEventMgrDailyEventToday.Value;

			var gdEvent = Contexts.GameData.Get<GameData.JsonObject.DailyEventType>(EVENT_ID_BEGGUNERS_QUEST);
			var expireDay = gdEvent.expireDay;

			int cnt = 0;
			if (expireDay - dayCount >= 0)
			{
				m_dicSideMenus[(int)eMenuType].SetActive(true);
			}
			else
			{
				m_dicSideMenus[(int)eMenuType].SetActive(false);
				GameObject deactiveGameObject = m_dicSideMenus[(int)eMenuType];

				RectTransform deactiveGameObjectrRectTransform = deactiveGameObject.GetComponent<RectTransform>();
				deactiveGameObjectrRectTransform.SetAsLastSibling();

				m_dicSideMenus.Remove((int)eMenuType);

				foreach (KeyValuePair<int, GameObject> kValuePair in m_dicSideMenus)
				{
					// cnt starts at 0, so with one entry removed the last recorded position is
					// left unused.
					kValuePair.Value.GetComponent<RectTransform>().anchoredPosition = m_listSideMenuAnchoredPositions[cnt];
					cnt++;
				}		
			}
		}

		private void SetActiveBadge(bool bIsActive)
		{
			m_kBadgePanelObject.SetActive(bIsActive);
		}

		public void OnWorldEventMgrAnyDailyEventToday(WorldEntity entity, int value)
		{
		}

		public void OnWorldMainDungeonAnyZone(WorldEntity entity, int zone)
		{
			if (m_bIsUnlocked == false)
				UpdateVisiblSideMenu();
		}

		/// <summary>
		/// Sets the object active and m_bIsUnlocked together from the SIDE_MENU unlock.
		/// </summary>
		private void UpdateVisiblSideMenu()
		{

			if (s_kUnlockHelper.IsUnlockedContent(UnlockContentsType.SIDE_MENU))
			{
				gameObject.SetActive(true);
				m_bIsUnlocked = true;
			}
			else
			{
				gameObject.SetActive(false);
				m_bIsUnlocked = false;
			}
		}

		/// <summary>
		/// Only the inventory target plays the reward animation; other targets are ignored.
		/// </summary>
		public void TriggerIdleRewardEarnEffect(TakeIdleRewardCtrl.TargetLoc target)
		{
			if (target == TakeIdleRewardCtrl.TargetLoc.Inven)
			{
				m_kInventoryAnimator.SetTrigger("GetReward");
			}
		}

		private void OnDestroy()
		{
			s_kAssetService = null;
			s_kUIBattle = null;
			s_kUnlockHelper = null;

			m_dicSideMenus.Clear();
			m_dicSideMenus = null;

			m_kBadgePanelObject = null;

			Contexts.World.worldListenerUIEntity.RemoveWorldEventMgrAnyDailyEventTodayListener(this);

			// The zone listener is removed only while the menu is still locked.
			if (m_bIsUnlocked == false)
				Contexts.World.worldListenerUIEntity.RemoveWorldMainDungeonAnyZoneListener(this);
			
			FF.GameInst.EventManager.StopListening<ITakeIdleRewardUIEffectHandler>(gameObject);
		}

		public void OpenMission()
		{		
			AudioController.PlaySFX("UI_PUB");
			
			UIOpener.OpenMenuUI(
				"ui_pub",
				PATH_PREFAB_PUB_MENU,
				go => {
					var ui = go.GetComponent<Mission>();
					ui.Init();

					// The Mission instance is cleaned up when it raises CloseEvent.
					ui.CloseEvent += (sender, args) =>
						ui.CleanUp();
                })
            ;
		}

		public void OpenInventory()
		{
			UIOpener.OpenMenuUI(
				"ui_inven",
				PATH_PREFAB_INVENTORY,
				go => {
                    go.GetComponent<UIInventroy>().Initialize();
                })
            ;
		}

		public void OnClickMissionButton()
		{
			if (Contexts.World.IsUnlocked("mission_open"))
				OpenMission();
			else
				UIOpener.OpenRequireUnlockToastMessage("mission_open");
		}

		public void OnClickOpenFriendMenuButton()
		{
			if (Contexts.World.IsUnlocked("friend_open"))
			{
				// The loading UI stays open until the friend query replies; the callback closes it
				// and opens the friend menu without reading res.
				UIOpener.OpenLoadingUI("QueryFriends");
				Contexts.World.SendFriendQueryFriends(res =>
				{
					UIOpener.CloseLoadingUI("QueryFriends");
					
					// Open common friend menu
					UIOpener.OpenMenuUI(
						"ui_friend",
						"Friend");
				});
			}
			else
			{
				UIOpener.OpenRequireUnlockToastMessage("friend_open");
			}
		}
	}
}
