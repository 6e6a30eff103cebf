/*
 * Hosts the train station menu. Initialize shows the normal train and builds an
 * ETrainType-to-TrainBase map from GachaTrainType data. Every train shares the same one and ten
 * gacha buttons and one TrainStationGachaBridge. A train tab click hides all trains, shows the
 * chosen one and refreshes the lost-coin panel. When the bridge finishes a recruit it calls
 * FinishRecruit, which refreshes tickets and buttons. m_listTrains must be ordered so that an
 * ETrainType's integer value is its index, because InitializeTrains and OnWorldInvenAnyItemCount
 * index it that way.
 */
using System.Collections.Generic;
using UnityEngine;
using GameData.JsonObject;
using GameEnums;
using FF.Res;
using FF.Types.Valu;
using Events;

namespace UI.Village.TrainStation
{
	public class TrainStation : T1MenuUI, IWorldInvenAnyItemCountListener
	{
		[SerializeField]
		private List<TrainBase> m_listTrains;

		[SerializeField]
		private GameObject m_kButtonPanelObject;
		[SerializeField]
		private TrainStationGachaButton m_kGetOneButton;
		[SerializeField]
		private TrainStationGachaButton m_kGetTenButton;
		[SerializeField]
		private TrainButtonListBoard m_kTrainBoard;
		[SerializeField]
		private TrainStationLostCoinPanel m_kLostCoin;

		[SerializeField]
		private TrainStationAnimator m_kTrainStationAnimator;
		
		/// <summary>
		/// Handles gacha runs for both buttons. Update drives it every frame, and it reports back
		/// through FinishRecruit.
		/// </summary>
		private TrainStationGachaBridge m_kGachaBridge = new TrainStationGachaBridge();
		private Dictionary<ETrainType,TrainBase> m_dicTrains;
		/// <summary>
		/// Index into m_listTrains and key into m_dicTrains for the train currently shown.
		/// </summary>
		private ETrainType m_eCurrentTrainType = ETrainType.NONE;

		public UnityEngine.GameObject MainTab;
		public UnityEngine.GameObject ExpressTab;

		public UI.ButtonComponents.BaseToggle MainTabToggle;

		private void Awake()
		{
			// Inventory count changes call OnWorldInvenAnyItemCount; the listener is removed again
			// in OnDestroy.
			Contexts.World.worldListenerUIEntity.AddWorldInvenAnyItemCountListener(this);
		}
		
		protected override void Start()
		{
			base.Start();
			
			MainTabToggle.SetToggleStateWithoutNotify(UI.BaseAnimationToggleComponents.ToggleState.Selected);
		}
		
		public void OnMainTabToggleStateChangedEvent(UI.BaseAnimationToggleComponents.ToggleState toggleState)
		{
			if (toggleState != UI.BaseAnimationToggleComponents.ToggleState.Selected) return;
			
			MainTab.SetActive(true);
			ExpressTab.SetActive(false);
		}
		
		public void OnExpressTabToggleStateChangedEvent(UI.BaseAnimationToggleComponents.ToggleState toggleState)
		{
			if (toggleState != UI.BaseAnimationToggleComponents.ToggleState.Selected) return;

			OnChangeExpressTab();
		}
		
		public void OnChangeExpressTab()
		{
			var unlockKey = "station_express_open";
			// The express tab opens only when "station_express_open" is unlocked; otherwise a
			// toast names the unlock requirement and the tabs stay as they are.
			if (Contexts.World.IsUnlocked(unlockKey))
			{
				MainTab.SetActive(false);
				ExpressTab.SetActive(true);
				return;
			}

			FF.UIOpener.OpenRequireUnlockToastMessage(unlockKey);
		}
		
		public void Initialize(System.Action<bool> funcOnClose)
		{
			// Needs at least four trains in the list; only the one at index 1 starts visible.
			m_listTrains[0].gameObject.SetActive(false);
			m_listTrains[1].gameObject.SetActive(true);
			m_listTrains[2].gameObject.SetActive(false);
			m_listTrains[3].gameObject.SetActive(false);
			
			m_dicTrains = new Dictionary<ETrainType, TrainBase>(m_listTrains.Count);
			
			m_eCurrentTrainType = ETrainType.NORMAL_TRAIN;

			// The bridge must be initialized before InitializeGachaButtons, which hands it to both
			// buttons.
			m_kGachaBridge.Initialize(UIBattle.Instance, m_kTrainStationAnimator, FinishRecruit);
			m_kLostCoin.Initialize();

			SetOnCloseCallBack(funcOnClose);
			
			InitializeGachaButtons();
			InitializeTrains();
			
			// Requires game data with a GachaTrainType whose id parses to NORMAL_TRAIN; without it
			// the dictionary lookup throws.
			GachaMenu gachaMenu = m_dicTrains[m_eCurrentTrainType].GetGachaMenu();
			
			m_dicTrains[m_eCurrentTrainType].UpdateTrainInfo();
			m_kLostCoin.UpdateLostCoinInfo(gachaMenu);
			
			m_kTrainBoard.m_funcTrainChangedEvent.AddListener(OnClickTrainTab);
			
			Contexts.World.TurnOffAlert("a#gacha#item_avail");
		}

		public TrainButtonListBoard GetTrainBoard()
		{
			return m_kTrainBoard;
		}

		private void SetOnCloseCallBack(System.Action<bool> funcOnClose)
		{
			// The value types shown at Initialize are captured now and restored on close, after
			// trains such as TrainRegion have changed the board.
			var valuTypes = UIBattle.Instance.GetShowingValuTypes();
			CloseEvent += delegate(object sender, CloseEventArgs args)
			{
				FF.GameInst.EventManager.TriggerEvent<IValuBoardEventHandler>(delegate(IValuBoardEventHandler handler, UnityEngine.EventSystems.BaseEventData data) { handler.ShowValu(valuTypes); });

				funcOnClose(true);
			};
		}
		private void InitializeGachaButtons()
		{
			m_kGetOneButton.Initialize(ETrainStationGachaButtonType.GACHA_ONE_TIME, m_kGachaBridge);
			m_kGetTenButton.Initialize(ETrainStationGachaButtonType.GACHA_TEN_TIME, m_kGachaBridge);
		}

		private void InitializeTrains()
		{
			List<GachaTrainType> gachaTrainTypes = Contexts.GameData.GetList<GachaTrainType>();

			GachaTrainType gachaTrainType = null;
			TrainBase kTrain = null;
			var eTrainType = ETrainType.NONE;
			
			for (int i = 0; i < gachaTrainTypes.Count; i++)
			{
				gachaTrainType = gachaTrainTypes[i];

				// Ids must exactly match an ETrainType name, since IsDefined and Parse compare
				// case-sensitively. For example, "REGION_TRAIN" maps to ETrainType.REGION_TRAIN,
				// and unknown ids are skipped.
				if (!System.Enum.IsDefined(typeof(ETrainType), gachaTrainType.id))
				{
					continue;
				}

				eTrainType = (ETrainType)System.Enum.Parse(typeof(ETrainType), gachaTrainType.id);
				if (eTrainType == ETrainType.NONE)
				{
					continue;
				}

				// The enum's integer value is the list index. Two data rows with the same id make
				// Dictionary.Add throw.
				kTrain = m_listTrains[(int)eTrainType];
				kTrain.Initialize(eTrainType, gachaTrainType, m_kGetOneButton, m_kGetTenButton);
				m_dicTrains.Add(eTrainType, kTrain);
			}
		}
		
		private void OnClickTrainTab(ETrainType eTrainType)
		{
			TrainBase kTrain = m_dicTrains[eTrainType];
			GachaMenu gachaMenu = kTrain.GetGachaMenu();
			
			// Every train is hidden first, so only the clicked train is active afterwards.
			SetAllInactiveTrain();
			
			kTrain.UpdateTrainInfo();
			kTrain.SetActive(true);
			
			m_kLostCoin.UpdateLostCoinInfo(gachaMenu);
			m_eCurrentTrainType = eTrainType;
		}
		
		private void SetAllInactiveTrain()
		{
			foreach (var kPair in m_dicTrains)
			{
				kPair.Value.SetActive(false);
			}
		}
		
		private void FinishRecruit(List<AddValuResult> listBonusReward)
		{
			m_dicTrains[m_eCurrentTrainType].UpdateHasTicketCountInfo();

			// The region train gets a full UpdateTrainInfo, because its open menu can change after
			// a run. Other trains only refresh their buttons.
			if (m_eCurrentTrainType == ETrainType.REGION_TRAIN)
			{
				m_dicTrains[m_eCurrentTrainType].UpdateTrainInfo();	
			}
			else
			{
				m_kGetOneButton.UpdateButtonAfterRecuitFinish();
				m_kGetTenButton.UpdateButtonAfterRecuitFinish();
			}
			
			m_kGachaBridge.ClearInfos();

			// Support recruits leave the lost-coin text unchanged.
			if (m_eCurrentTrainType == ETrainType.Support)
			{
				return;
			}
			
			m_kLostCoin.SetLostCoinValuText(listBonusReward);
		}
		
		public void OnClickBackButton()
		{
			Close();
		}
		
		public override void OnAndroidBackButton()
		{
			// The Android back key is ignored while a train is arriving or stopped at the
			// platform.
			if (m_kTrainStationAnimator.GetState() == TrainStationAnimatorState.ArrivingTrain 
			    || m_kTrainStationAnimator.GetState() == TrainStationAnimatorState.TrainStopped)
			{
				return;
			}

			OnClickBackButton();
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();
			
			Contexts.World.worldListenerUIEntity.RemoveWorldInvenAnyItemCountListener(this, true);
			
			// Each train is manually destroyed before the list and dictionary are cleared.
			for (int i = 0; i < m_listTrains.Count; i++)
			{
				m_listTrains[i].ManualDestroy();
				m_listTrains[i] = null;
			}
			
			m_kGachaBridge.Destroy();
			m_kGachaBridge = null;
			
			m_listTrains.Clear();
			m_listTrains = null;
			
			m_dicTrains.Clear();
			m_dicTrains = null;

			m_kButtonPanelObject = null;
			m_kGetOneButton = null;
			m_kGetTenButton = null;
		}
		
		public void OnWorldInvenAnyItemCount(WorldEntity entity, int value)
		{
			// Indexes the list by the current type's value, not the dictionary.
			m_listTrains[(int)m_eCurrentTrainType].UpdateTrainInfo();
		}

		private void Update()
		{
			m_kGachaBridge.Update();
		}
	}
}
