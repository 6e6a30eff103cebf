/*
 * Runs the village hub screen. It maps each building enum to its animator and its tappable
 * Building child, then on tap opens the building, starts its unlock or explains the lock,
 * depending on world state. Opening a menu-based building hides this canvas and the scroll canvas
 * through ShowVillageScroll(false), and the opened screen brings them back through its close hook
 * or the delegate it is given. Building animators are recomputed whenever hero UI level or main
 * dungeon zone changes. _curBuilding is set only by the library and guild panels and decides
 * Android back and back-sound behavior.
 */
using System;
using System.Collections.Generic;
using Controllers;
using FF;
using FF.Events;
using UI.AlchemistHouse;
using UI.VillageLibrary;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;

namespace UI.Village
{
	public class VillageUI : MonoBehaviour, IWorldHeroGrowthAnyUILevelListener, IWorldMainDungeonAnyZoneListener, IAndroidBackButtonControl
	{
		[Serializable]
		public class BuildingSet
		{
			public GameObject Building;
			public GameObject LockObject;
			public GameObject LockPanel;
			public GameObject NameText;
			public GameObject BadgeDot;
			public GameObject TutorialText;
		}

		private const string BACK_SFX_ID = "UI_BACK";

		public BuildingSet VillageLibraryBuildingSet;
		public BuildingSet MuseumBuildingSet;
		public BuildingSet AlchemistHouseBuildingSet;
		public BuildingSet BoutiqueBuildingSet;
		public BuildingSet TempleBuildingSet;
		public BuildingSet BlacksmithBuildingSet;
		public BuildingSet PubBuildingSet;
		public BuildingSet OfficeBuildingSet;

		/// <summary>
		/// NULL_VAL means no in-place building panel is open; only ShowVillageLibrary and ShowGuild
		/// set other values.
		/// </summary>
		private GameEnums.VillageBuildings _curBuilding = GameEnums.VillageBuildings.NULL_VAL;

		/// <summary>
		/// Its Canvas is switched together with this object's Canvas in ShowVillageScroll.
		/// </summary>
		private GameObject _goVillageScroll;

		public RectTransform Viewport;

		public GameObject Content;

		private VillageLibrary.VillageLibrary _villageLibrary;
		private AlchemistHouse.AlchemistHouse _guildHouse;

		/// <summary>
		/// Filled in Start; UpdateBuildingAnim and the unlock branch index it directly, so any
		/// non-NULL_VAL enum value without an entry throws KeyNotFoundException.
		/// </summary>
		private Dictionary< GameEnums.VillageBuildings, Animator > _dicBuildingAnimators = new Dictionary< GameEnums.VillageBuildings, Animator >();
		
		private UIContentsUnlockHelper s_kUnlockHelper;	
		
		public Animator marketAnimator;
		public Animator villageLibraryAnimator;
		public Animator templeAnimator;
		public Animator stationAnimator;
		public Animator galleryAnimator;
		public Animator embassyAnimator;
		public Animator guildAnimator;
		public Animator officeAnimator;

		public event EventHandler ShowEntryBattleButtonPressed;
		private void Awake()
		{
			// Looked up once here so ShowVillageScroll does not search the hierarchy on every
			// call.
			_goVillageScroll = gameObject.FindDeepChild("VillageScrollVertical");
			s_kUnlockHelper = UIContentsUnlockHelper.Instance;			
		}

		// Use this for initialization
		void Start()
		{
			// The map must be complete before UpdateAllBuildingAnims below, which reads an entry
			// for every enum value except NULL_VAL.
			_dicBuildingAnimators[ GameEnums.VillageBuildings.market ] = marketAnimator;
			_dicBuildingAnimators[ GameEnums.VillageBuildings.village_library ] = villageLibraryAnimator;
			_dicBuildingAnimators[ GameEnums.VillageBuildings.hall ] = templeAnimator;
			_dicBuildingAnimators[ GameEnums.VillageBuildings.station ] = stationAnimator;
			_dicBuildingAnimators[ GameEnums.VillageBuildings.concert ] = galleryAnimator;
			_dicBuildingAnimators[ GameEnums.VillageBuildings.embassy ] = embassyAnimator;
			_dicBuildingAnimators[ GameEnums.VillageBuildings.guild ] = guildAnimator;
			_dicBuildingAnimators[ GameEnums.VillageBuildings.office ] = officeAnimator;

			// Each building button routes to HandleVillageButton with its enum; these child paths
			// must match the scene hierarchy.
			gameObject.FindDeepChild("Market/Building").GetComponent< Button >().onClick.AddListener(() =>
			{
				HandleVillageButton( GameEnums.VillageBuildings.market );
			});
			gameObject.FindDeepChild("VillageLibrary/Building").GetComponent< Button >().onClick.AddListener(() =>
			{
				HandleVillageButton( GameEnums.VillageBuildings.village_library );
			});
			gameObject.FindDeepChild("Temple/Building").GetComponent< Button >().onClick.AddListener(() =>
			{
				HandleVillageButton( GameEnums.VillageBuildings.hall );
			});
			gameObject.FindDeepChild("Station/Building").GetComponent< Button >().onClick.AddListener(() =>
			{
				HandleVillageButton( GameEnums.VillageBuildings.station );
			});
			gameObject.FindDeepChild("Gallery/Building").GetComponent< Button >().onClick.AddListener(() =>
			{
				HandleVillageButton( GameEnums.VillageBuildings.concert );
			});
			gameObject.FindDeepChild("Embassy/Building").GetComponent< Button >().onClick.AddListener(() =>
			{
				HandleVillageButton( GameEnums.VillageBuildings.embassy );
			});
			gameObject.FindDeepChild("Guild/Building").GetComponent< Button >().onClick.AddListener(() =>
			{
				HandleVillageButton( GameEnums.VillageBuildings.guild );
			});
			gameObject.FindDeepChild("Office/Building").GetComponent< Button >().onClick.AddListener(() =>
			{
				HandleVillageButton( GameEnums.VillageBuildings.office );
			});
			
			// Sets the starting lock, ready or open trigger on each building before change
			// listening begins.
			UpdateAllBuildingAnims();

			// Registered here and removed in OnDestroy; both callbacks rerun
			// UpdateAllBuildingAnims.
			Contexts.World.worldListenerUIEntity.AddWorldHeroGrowthAnyUILevelListener( this );
			Contexts.World.worldListenerUIEntity.AddWorldMainDungeonAnyZoneListener(this);
		}

		private void OnDestroy()
		{
			Contexts.World.worldListenerUIEntity.RemoveWorldHeroGrowthAnyUILevelListener( this, true );
			Contexts.World.worldListenerUIEntity.RemoveWorldMainDungeonAnyZoneListener(this, true);
		}

		/// <summary>
		/// Picks one trigger from world state: "open" if the building is open, else "ready" if it
		/// can be opened now, else "lock". For example, a station that is openable but not yet open
		/// gets "ready".
		/// </summary>
		private void UpdateBuildingAnim( GameEnums.VillageBuildings buildingType )
		{
			var playerContext = Contexts.World;		

			string animTriggerName = "lock";
			
			if ( playerContext.IsVillageBuildingOpen( buildingType.ToString() ) )
			{
				animTriggerName = "open";
			}
			else if (Contexts.World.IsVillageBuildingOpenable( buildingType.ToString()))
			{
				animTriggerName = "ready";
			}

			_dicBuildingAnimators[ buildingType ].SetTrigger( animTriggerName );
		}

		/// <summary>
		/// Three outcomes. An open building plays the touch sound, an insert sound (concert stops
		/// it instead) and opens its screen, and some also log a visit. An openable building queues
		/// an open request and plays "unlock". Any other building shows a toast with its unlock
		/// requirement.
		/// </summary>
		public void HandleVillageButton( GameEnums.VillageBuildings buildingType )
		{
			var playerCtx = Contexts.World;

			if (playerCtx.IsVillageBuildingOpen( buildingType.ToString() ))
			{
				switch ( buildingType )
				{
					case GameEnums.VillageBuildings.market:
						AudioController.PlaySFX("UI_TOUCH");
						AudioController.PlayInsertSFX("INSERT_MAREKET");
						ShowMarket( true );

						SDKHelper.Instance.LogEvent("market", "market_visit", false);
						break;
					
					case GameEnums.VillageBuildings.village_library: // 도서관
						AudioController.PlaySFX("UI_TOUCH");
						AudioController.PlayInsertSFX("UI_LIBRARY");
						ShowVillageLibrary( true );

						SDKHelper.Instance.LogEvent("library", "library_visit", false);
						break;
					
					case GameEnums.VillageBuildings.hall: // 회관
						AudioController.PlaySFX("UI_TOUCH");
						AudioController.PlayInsertSFX("INSERT_HALL");
						ShowTemple( true );
						break;
					
					case GameEnums.VillageBuildings.station: // 역
						AudioController.PlaySFX("UI_TOUCH");
						AudioController.PlayInsertSFX("INSERT_STATION");
						ShowTrainStation( true );
						break;
					
					case GameEnums.VillageBuildings.concert: // 미술관
						AudioController.PlaySFX("UI_TOUCH");
						AudioController.StopNowPlayingInsertSFX();
						ShowMuseum( true );

						SDKHelper.Instance.LogEvent("museum", "museum_visit", false);
						break;
					
					case GameEnums.VillageBuildings.embassy: // 대사관
						AudioController.PlaySFX("UI_TOUCH");
						AudioController.PlayInsertSFX("INSERT_EMBASSY");
						ShowEmbassy( true );
						break;
					
					case GameEnums.VillageBuildings.guild: // 연금술사 길드
						AudioController.PlaySFX("UI_TOUCH");
						AudioController.PlayInsertSFX("UI_LIBRARY");
						ShowGuild(true);

						SDKHelper.Instance.LogEvent("alchemy", "alchemy_visit", false);
						break;
					
					case GameEnums.VillageBuildings.office: //시청
						AudioController.PlaySFX("UI_TOUCH");
						AudioController.PlayInsertSFX("UI_LIBRARY");
						ShowOffice(true);

						SDKHelper.Instance.LogEvent("office", "office_visit", false);
						break;
						
					default:
						// Any enum value with no case above throws here if the world reports it
						// open.
						throw new ArgumentOutOfRangeException("buildingType", buildingType, null);
				}
			}
			else if ( Contexts.World.IsVillageBuildingOpenable( buildingType.ToString() ) )
			{
				// The open request is recorded as an input entity rather than applied here, while
				// the animator shows "unlock" at once.
				var inputEntity = Contexts.Input.CreateEntity();

				inputEntity.AddFFInputOpenVillageBuilding(buildingType.ToString());
				_dicBuildingAnimators[ buildingType ].SetTrigger( "unlock" );
				AudioController.PlaySFX("UI_BUILD_COMPLETED");
			}
			else
			{
				s_kUnlockHelper.ShowRequireUnlockToastMessageByVillageType( buildingType );
			}
		}

		/// <summary>
		/// Only the library and guild panels are hidden by this, since the menu-based Show methods
		/// return at once on false; it ends with no current building.
		/// </summary>
		public void HideAllBuildingUIs()
		{
			ShowMarket( false );
			ShowVillageLibrary( false );
			ShowTemple( false );
			ShowTrainStation( false );
			ShowMuseum( false );
			ShowEmbassy( false );
			ShowGuild( false );
			ShowOffice( false );
		
			_curBuilding = GameEnums.VillageBuildings.NULL_VAL;
		}

		/// <summary>
		/// Switches this Canvas and the scroll Canvas together. Showing also asks value-board
		/// handlers to display gold and ruby, stops any insert sound and restores the village BGM.
		/// </summary>
		private void ShowVillageScroll( bool show )
		{
			Canvas.ForceUpdateCanvases();

			GetComponent< Canvas >().enabled = show;
			_goVillageScroll.GetComponent< Canvas >().enabled = show;

			if ( show )
			{
				GameInst.EventManager.TriggerEvent< IValuBoardEventHandler >((handler, data)=>handler.ShowValu(new List< GameEnums.EValuBoardCurrencyType >{GameEnums.EValuBoardCurrencyType.GOLD, GameEnums.EValuBoardCurrencyType.Ruby}));
				Controllers.AudioController.StopNowPlayingInsertSFX();
				Sound.BGMPlayer.Instance.PlayBGM("bgm", EDefaultBGMType.VILLAGE);
			}
		}

		/// <summary>
		/// False does nothing; once UIOpener opens the concert screen, its CloseEvent brings the
		/// village back.
		/// </summary>
		public void ShowMuseum( bool value )
		{
			if ( !value ) return;
			
			UIOpener.OpenMenuUI( "ui_villageconcert", "Concert", ( go ) =>
			{
				ConcertHall concertHall = go.GetComponent< ConcertHall >();
				concertHall.CloseEvent += (sender, args) => ShowVillageScroll( true );

				ShowVillageScroll( false );
			});
		}

		/// <summary>
		/// The station gets ShowVillageScroll both through Initialize and through CloseEvent, and
		/// its BGM starts after the village is hidden.
		/// </summary>
		public void ShowTrainStation( bool value )
		{
			if ( !value ) return;

			UIOpener.OpenMenuUI( "ui_villagestation", "VillageStation", ( go ) =>
			{
				UI.Village.TrainStation.TrainStation trainStation = go.GetComponent< UI.Village.TrainStation.TrainStation >();
				trainStation.Initialize(ShowVillageScroll);
				trainStation.CloseEvent += ( sender, args ) => ShowVillageScroll( true );
				ShowVillageScroll( false );
				
				Sound.BGMPlayer.Instance.PlayBGM("bgm", EDefaultBGMType.VILLAGE_TRAIN_STATION);
			});
		}

		public void ShowMarket( bool value )
		{
			if ( !value ) return;

			UIOpener.OpenMenuUI( "ui_villagemarket", "VillageMarket", ( go ) =>
			{
				// Unlike the other menus, only the delegate passed to Initialize links the market
				// back to ShowVillageScroll here.
				UI.Village.Market.VillageMarket trainStation = go.GetComponent< UI.Village.Market.VillageMarket >();
				trainStation.Initialize( ShowVillageScroll );

				ShowVillageScroll( false );
				
				Controllers.AudioController.PlaySFX("UI_PUB");
				Sound.BGMPlayer.Instance.PlayBGM("bgm", EDefaultBGMType.VILLAGE_MARKET);
			});
		}

		/// <summary>
		/// The library prefab is created on the first show and reused after that. Calling with
		/// false hides it, shows the village and clears _curBuilding; before the library exists,
		/// false only shows the village.
		/// </summary>
		public void ShowVillageLibrary( bool value )
		{
			if ( _villageLibrary == null && value )
			{
				var prefabAsset = Contexts.Meta.AssetService.LoadAssetPrefabUI("VillageLibrary/VillageLibrary");
				_villageLibrary = prefabAsset.CreateInst(transform, false).GetComponent<VillageLibrary.VillageLibrary>();
				
				// The library's back event goes through ShowVillageLibrary(false) so the village
				// canvases and _curBuilding are restored together.
				_villageLibrary.BackEvent.AddListener(()=>
				{
					ShowVillageLibrary( false );
				});
			}

			if(_villageLibrary != null)
				_villageLibrary.Show( value );
			ShowVillageScroll( !value );

			_curBuilding = value ? GameEnums.VillageBuildings.village_library : GameEnums.VillageBuildings.NULL_VAL;
		}

		/// <summary>
		/// Same lazy pattern as the library: created on the first show and hidden on false, and the
		/// back button routes to ShowGuild(false).
		/// </summary>
		public void ShowGuild( bool value )
		{
			if ( _guildHouse == null && value )
			{
				var prefabAsset = Contexts.Meta.AssetService.LoadAssetPrefabUI("AlchemistHouse/AlchemistHouse");
				_guildHouse = prefabAsset.CreateInst(transform, false).GetComponent<AlchemistHouse.AlchemistHouse>();
				_guildHouse.BackButton.OnClick.AddListener
				(
					() => ShowGuild(false)
				);
			}

			if(_guildHouse != null)
				_guildHouse.Show( value );
			ShowVillageScroll( !value );

			_curBuilding = value ? GameEnums.VillageBuildings.guild : GameEnums.VillageBuildings.NULL_VAL;
		}

		// 시청
		public void ShowOffice( bool value )
		{
			if ( !value ) return;

			// Like the concert screen, the office screen restores the village through its
			// CloseEvent.
			UIOpener.OpenMenuUI( "ui_villageoffice", "VillageOffice", ( go ) =>
			{
				Office.VillageOffice office = go.GetComponent< Office.VillageOffice >();
				office.CloseEvent += (sender, args) => ShowVillageScroll( true );

				ShowVillageScroll( false );
			});
		}

		// 회관
		public void ShowTemple( bool value )
		{
			if ( !value ) return;

			UIOpener.OpenMenuUI( "ui_villagehall", "Hall", ( go ) =>
			{
				// Same close pattern as the concert screen, plus the hall BGM once the village is
				// hidden.
				Hall rassetHall = go.GetComponent< Hall >();
				rassetHall.CloseEvent += (sender, args) => ShowVillageScroll( true );

				ShowVillageScroll( false );
				
				Sound.BGMPlayer.Instance.PlayBGM("bgm", EDefaultBGMType.VILLAGE_HALL);
			});
		}

		// 대사관
		public void ShowEmbassy( bool value )
		{
			if ( !value ) return;

			UIOpener.OpenMenuUI( "ui_villageembassy", "Embassy", ( go ) =>
			{
				// Same close pattern, plus the embassy BGM.
				Embassy embassy = go.GetComponent< Embassy >();
				embassy.CloseEvent += (sender, args) => ShowVillageScroll( true );

				ShowVillageScroll( false );
				
				Sound.BGMPlayer.Instance.PlayBGM("bgm", EDefaultBGMType.VILLAGE_EMBASSY);
			});
		}

		/// <summary>
		/// Either change can alter the open or openable state, so every building trigger is
		/// recomputed.
		/// </summary>
		public void OnWorldHeroGrowthAnyUILevel(WorldEntity entity, int value)
		{
			UpdateAllBuildingAnims();
		}
		
		public void OnWorldMainDungeonAnyZone(WorldEntity entity, int zone)
		{
			UpdateAllBuildingAnims();
		}

		private void UpdateAllBuildingAnims()
		{
			// Every enum value is visited; NULL_VAL has no animator, so it is skipped.
			foreach( GameEnums.VillageBuildings buildingType in System.Enum.GetValues(typeof(GameEnums.VillageBuildings)) )
			{
				if(buildingType == GameEnums.VillageBuildings.NULL_VAL)
					continue;

				UpdateBuildingAnim(buildingType);
			}
		}
		
		// 도서관 해금연출 끝났을때
		public void OnVillageLibraryUnlockAnimationFinishedEvent()
		{
		}

		public void OnAndroidBackButton()
		{
			// With the library open, the back key goes to the library; with no panel open it
			// toggles bottom menu tab 2; with the guild open it does nothing.
			switch (_curBuilding)
			{
				case GameEnums.VillageBuildings.village_library: //도서관
					_villageLibrary.OnAndroidBackButton();
					break;

				case GameEnums.VillageBuildings.NULL_VAL:
					GameInst.EventManager.TriggerEvent< IBottomMenuEventHandler >((handler, data) => handler.ToggleBottomMenuTab(2));
					break;
			}
		}

		public void OnEnableCanvasEvent()
		{
			// Puts the scrolling content back at its origin each time the canvas is enabled.
			Content.transform.localPosition = Vector3.zero;
		}
		
		public void PlayBackSFXFromVillageButtonClicked()
		{
			// Plays the back sound only while a library or guild panel is current.
			if (_curBuilding == GameEnums.VillageBuildings.NULL_VAL)
				return;
			
			Controllers.AudioController.PlaySFX(BACK_SFX_ID);
		}
	}

}
