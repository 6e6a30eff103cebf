/*
 * Displays one unit as a selectable card and turns raw mouse polling into click, hold and drag
 * events. A card is bound in one of three ways: SetUnitEntity subscribes to the entity's change
 * notifications, SetBaseUnitEntity binds without subscribing, and SetUnitData uses plain unit data
 * with no entity. Each binding pushes the unit to the child display components, then refreshes the
 * rarity background, lock panel, transcend stars and faction icon. Entity notifications route back
 * into UpdateLockPanel, UpdateBadgeDot or a full rebind. CleanUp must run before the card is
 * reused or destroyed so that listeners and the pooled faction icon are released.
 */
using GameData;
using GameData.JsonObject;
using System;
using UI.Badge;
using UI.Party;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UI.Asset;

namespace UI.UnitCard
{
  using Unit = GameData.JsonObject.Unit;
  [DisallowMultipleComponent]	
  public class UnitCard : Selectable, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler, IWorldConfLockedListener, IWorldGDUnitListener, IWorldUnitGearPartGABetterAvailListener, IWorldUnitGearPartGBBetterAvailListener, IWorldUnitGearPartGCBetterAvailListener, IWorldInvenAnyItemCountListener, IWorldUnitFollowLevelListener, IWorldUnitUpperPassiveSkillLevelUpAvailListener, IWorldConfNewAddedListener
  {
		/// <summary>
		/// Id of the bound world entity, or -1 when unbound; set by both entity setters and reset
		/// to -1 by CleanUp.
		/// </summary>
		private int _unitEid = -1;
		/// <summary>
		/// Unit definition read by the rarity, faction and star updates; it comes from the entity
		/// or from SetUnitData.
		/// </summary>
		private Unit _unitData = null;
		/// <summary>
		/// Unscaled seconds the pointer has been held since OnPointerDown; Update compares it with
		/// HoldTime.
		/// </summary>
		private float _holdTime = 0;
		private bool _isSelectedGameObject = false;
		/// <summary>
		/// While true, Update sends DragEvent every frame and skips the threshold and hold checks;
		/// on release it suppresses ClickEvent.
		/// </summary>
		private bool _isDragging = false;
		/// <summary>
		/// Screen position from Input.mousePosition at pointer down, the same source Update reads,
		/// so the drag and click distances compare like with like.
		/// </summary>
		private Vector3 _pointerDownPosition = Vector3.zero;

		public Image Image;
		/// <summary>
		/// Per-axis pixel distance from the press point that starts a drag; a negative component
		/// disables that axis.
		/// </summary>
		public Vector2 Threshold;
		/// <summary>
		/// Seconds the pointer must be held to fire HoldEvent; zero or less disables hold, and then
		/// every short release counts as a click.
		/// </summary>
		public float HoldTime;
		public UnitThumbnail UnitThumbnail;
  public bool IsActivePowerPanel
  {
      get { return _isActivePowerPanel; }
      // Keeps the serialized flag and the PowerPanel active state in step.
      set {
              _isActivePowerPanel = value;
              PowerPanel.SetActive(value);
              }
  }

		public UnitCardFrameColorSetter UnitCardFrameColorSetter;
		public GameObject RarityBackgroundPanel;
		public UnitLevel UnitLevel;

		private RegionIcon _regionIcon = null;
		public Transform RegionIconPanel;

		private GameObject _skillIcon = null;
		public Transform SkillIconPanel;

		/// <summary>
		/// Gate for UpdateBadgeDot; Awake clears it, so the dot stays hidden until
		/// SetEnableBadgeDot(true).
		/// </summary>
		private bool _isBadgeDotEnabled;

		public UnitSkinNameText UnitSkinNameText;

		public UnitShortNameText UnitShortNameText;
  public UnitSpecialtyIcon UnitSpecialtyIcon;

		public GameObject PowerPanel;
		public GameObject LockPanel;
		public GameObject NewPanel;
		/// <summary>
		/// Instance created by SetRarityBackground; it is destroyed only after a replacement prefab
		/// loads, so a failed load keeps the old background.
		/// </summary>
		protected GameObject _rarityBackground;
		public BadgeDot BadgeDot;

		protected override void Start()
		{
			base.Start();

			// Reapplies the inspector value through the setter so PowerPanel matches it on the
			// first frame.
			IsActivePowerPanel = _isActivePowerPanel;
			_isSelectedGameObject = false;
			_isDragging = false;
		}

		public void SetUnitEntity(WorldEntity unitEntity)
		{
			// Marks the binding as subscribed, so CleanUp will remove the listeners added below.
			_isBaseUnitEntity = false;

			//기존 listen 제거
			if (_unitEid >= 0)
			{
				// The previous entity may already be gone or disabled, in which case its listeners
				// are not touched.
				var worldEntity = Contexts.World.GetEntityWithId(_unitEid);
				if (worldEntity != null && worldEntity.isEnabled)
				{
					worldEntity.RemoveWorldConfLockedListener(this);
					worldEntity.RemoveWorldGDUnitListener(this);
					worldEntity.RemoveWorldUnitFollowLevelListener(this);
					worldEntity.RemoveWorldUnitGearPartGABetterAvailListener(this);
					worldEntity.RemoveWorldUnitGearPartGBBetterAvailListener(this);
					worldEntity.RemoveWorldUnitGearPartGCBetterAvailListener(this);
					worldEntity.RemoveWorldUnitUpperPassiveSkillLevelUpAvailListener(this);
					worldEntity.RemoveWorldConfNewAddedListener(this);
				}
			}

			// Subscribes to each per-unit change this card reacts to; each callback later reads
			// the entity again by _unitEid.
			_unitEid = unitEntity.id.Value;
			unitEntity.AddWorldConfLockedListener(this);
			unitEntity.AddWorldGDUnitListener(this);
			unitEntity.AddWorldUnitFollowLevelListener(this);
			unitEntity.AddWorldUnitGearPartGABetterAvailListener(this);
			unitEntity.AddWorldUnitGearPartGBBetterAvailListener(this);
			unitEntity.AddWorldUnitGearPartGCBetterAvailListener(this);
			unitEntity.AddWorldUnitUpperPassiveSkillLevelUpAvailListener(this);
			unitEntity.AddWorldConfNewAddedListener(this);

			//gDUnit을 가진 entity가 변경 될 일은 없음. 따라서 OnWorldGDUnit이벤트를 두어 분리하지 않음.
			OnSetUnitEntity(unitEntity);
		}

		private bool _isBaseUnitEntity;

		/// <summary>
		/// Binds for display only: no listeners are added, and the flag makes CleanUp skip listener
		/// removal.
		/// </summary>
		public void SetBaseUnitEntity(WorldEntity unitEntity)
		{
			_isBaseUnitEntity = true;
			_unitEid = unitEntity .id.Value;
			OnSetUnitEntity(unitEntity);
		}

		protected override void Awake()
		{
			base.Awake();
			_isBadgeDotEnabled = false;
			if (BadgeDot != null)
			{
				BadgeDot.SetManualOn(false);
			}
			// The inventory listener is global rather than per unit, so any item count change
			// re-evaluates the badge dot; it lives from Awake to OnDestroy.
			Contexts.World.worldListenerUIEntity.AddWorldInvenAnyItemCountListener(this);
		}

		protected override void OnDestroy()
		{
			CleanUp();
			// CleanUp releases the per-unit listeners and the pooled icon; the global inventory
			// listener is removed separately.
			Contexts.World.worldListenerUIEntity.RemoveWorldInvenAnyItemCountListener(this);
		}

		/// <summary>
		/// Resets the bound id to -1 and returns the faction icon to its pool. The per-unit
		/// listeners are removed here.
		/// </summary>
		public void CleanUp()
		{
			if(_unitEid >= 0)
			{
				var worldEntity = Contexts.World.GetEntityWithId(_unitEid);
				if (worldEntity != null && worldEntity.isEnabled)
				{
					if (!_isBaseUnitEntity)
					{
						worldEntity.RemoveWorldConfLockedListener(this);
						worldEntity.RemoveWorldGDUnitListener(this);
						worldEntity.RemoveWorldUnitFollowLevelListener(this);
						worldEntity.RemoveWorldUnitGearPartGABetterAvailListener(this);
						worldEntity.RemoveWorldUnitGearPartGBBetterAvailListener(this);
						worldEntity.RemoveWorldUnitGearPartGCBetterAvailListener(this);
						worldEntity.RemoveWorldUnitUpperPassiveSkillLevelUpAvailListener(this);
						worldEntity.RemoveWorldConfNewAddedListener(this);
					}
				}

				// Reset even when the entity was not found, so later lookups treat the card as
				// unbound.
				_unitEid = -1;
			}

			// The faction icon is pooled, so it is handed back rather than destroyed.
			SPAPool.Return(ref _factionIcon);
		}

		private void UpdateFactionIcon()
		{
			SPAPool.Return(ref _factionIcon);
			
			// Relies on enum order: grades before Transcend0 get no faction icon, and the one
			// returned above stays released.
			if (_unitData.GradeName < GameEnums.GradeName.Transcend0)
			{
				return;
			}

			// The path is built from the faction value, e.g. a faction X loads
			// Images/FactionIcons/X_Small under FactionIconSlot.
			_factionIcon = SPAPool.GetUI($"Images/FactionIcons/{_unitData.Faction}_Small", FactionIconSlot.transform);
			if (_factionIcon != null)
			{
				_factionIcon.gameObject.SetActive(true);
			}
		}

		//세팅과 관련된 함수들은 Update를 돌릴 필요 없이 다 한번에 한다.
		private void OnSetUnitEntity(WorldEntity unitEntity)
		{
			UnitThumbnail.OnSetUnitEntityEvent(unitEntity);
			UnitCardFrameColorSetter.OnSetUnitEntityEvent(unitEntity);
			UnitLevel.OnSetUnitEntityEvent(unitEntity);
			SetRegionIcon(unitEntity.worldGDUnit.GDUnit);
            SetSkillIcon(unitEntity.worldGDUnit.GDUnit);
			UnitSkinNameText.OnSetUnitEntityEvent(unitEntity);
			UnitShortNameText.OnSetUnitEntityEvent(unitEntity);
			UnitSpecialtyIcon.OnSetUnitEntityEvent(unitEntity);
			// Must be set before the Update calls below, which read _unitData rather than the
			// entity.
			_unitData = unitEntity.worldGDUnit.GDUnit;
			UpdateRarityBackgroundPanel();
			UpdateLockPanel();
			UpdateBadgeDot();
			UpdateTranscendStars();
			UpdateFactionIcon();
		}

		public void SetRegionIcon(Unit gdUnit)
		{
			SetRegionIcon(gdUnit.region_s);
		}

		public void SetRegionIcon(string region)
		{
			//메인 캐릭터는 region을 변경할 수 있음.
			if (_regionIcon != null)
				UnityEngine.Object.Destroy(_regionIcon.gameObject);
			// Replaces any previous icon; when the prefab for the region does not load, no new
			// icon is created.
			var prefabAsset = Contexts.Meta.AssetService.LoadAssetPrefabUI ($"Common/RegionIcon/{region}");
			if (prefabAsset != null)
			{
				var go = prefabAsset.CreateInst(RegionIconPanel);
				_regionIcon = go.GetComponent<RegionIcon>();
			}
		}

		public void SetRegionIconNone()
		{
			if (_regionIcon != null)
				UnityEngine.Object.Destroy(_regionIcon.gameObject);
			// Shows the shared NONE placeholder prefab in the region slot.
			var prefabAsset = Contexts.Meta.AssetService.LoadAssetPrefabUI($"Common/RelicSetIcon/NONE");
			if (prefabAsset != null)
			{
				var go = prefabAsset.CreateInst(RegionIconPanel);
				_regionIcon = go.GetComponent<RegionIcon>();
			}

		}

		public void SetSkillIcon(Unit gdUnit)
		{
			if (_skillIcon != null)
				UnityEngine.Object.Destroy(_skillIcon);

			// The icon path comes from the concept of the unit's default active skill, loaded from
			// the "ui" bundle.
			var prefabAsset = Contexts.Meta.AssetService.LoadAssetPrefab("ui", $"UIImage/UnitSkillIcons/" + (gdUnit.GetDefaultActiveSkill().GetConcept()).iconPath);
			if (prefabAsset != null)
			{
				_skillIcon = prefabAsset.CreateInst(SkillIconPanel.transform);
			}
		}

		public void SetSkillIconNone()
		{
			if (_skillIcon != null)
				UnityEngine.Object.Destroy(_skillIcon);

			var prefabAsset = Contexts.Meta.AssetService.LoadAssetPrefabUI($"Common/RelicSetIcon/NONE");
			if (prefabAsset != null)
			{
				_skillIcon = prefabAsset.CreateInst(SkillIconPanel.transform);
			}
		}

		public void SetRegionIconEffectGrade(int effectGrade)
		{
			// Unity's object truth test also treats a destroyed icon as absent.
			if (_regionIcon)
			{
				_regionIcon.SetEffectGrade(effectGrade);
			}
		}

		public WorldEntity GetUnitEntity()
		{
			return Contexts.World.GetEntityWithId(_unitEid);
		}

		//Entity 없이 pure한 gdUnit으로 셋팅할 수 있도록
		public void SetUnitData(Unit gdUnit)
		{
			// Entity-free display: no listeners are added, the badge dot is not refreshed, and
			// _unitEid is left unchanged.
			_unitData = gdUnit;
			OnSetUnitData();
		}

		private void OnSetUnitData()
		{
			UnitThumbnail.OnSetUnitDataEvent(_unitData);
			UnitCardFrameColorSetter.OnSetUnitDataEvent(_unitData);
			// Without an entity there is no follow level, so the text is fixed at level 1.
			UnitLevel.SetLevelText(1);
			SetRegionIcon(_unitData);
			SetSkillIcon(_unitData);
			UnitSkinNameText.OnSetUnitDataEvent(_unitData);
			UnitShortNameText.OnSetUnitDataEvent(_unitData);
			UnitSpecialtyIcon.OnSetUnitDataEvent(_unitData);
			UpdateRarityBackgroundPanel();
			UpdateLockPanel();
			UpdateTranscendStars();
			UpdateFactionIcon();
		}

		public Unit GetUnitData()
		{
			return _unitData;
		}

		public void SetUIStatEntity(WorldEntity unitStatEntity)
		{
			OnSetUIStatEntity(unitStatEntity);
		}

		public void SetNewMark(bool show)
		{
			NewPanel.SetActive(show);
		}

		private void OnSetUIStatEntity(WorldEntity unitStatEntity)
		{
		}

		#region Controll
		public void OnPointerClick(PointerEventData eventData)
		{
		}

		public override void OnPointerDown(PointerEventData eventData)
		{
			base.OnPointerDown(eventData);
			_isSelectedGameObject = true;
			// The hold timer restarts on every press.
			_pointerDownPosition = Input.mousePosition;
			_holdTime = 0;

			PointerDownEvent.Invoke(this);
		}

		public override void OnPointerUp(PointerEventData eventData)
		{
			base.OnPointerUp(eventData);
		}
	
		/// <summary>
		/// Polls the mouse each frame while this card is the EventSystem's selected object,
		/// deriving drag, hold and click from the press position and elapsed time.
		/// </summary>
		public void Update()
		{
			//pointerDown이 눌린 상황
			if(Input.GetMouseButton(0) && EventSystem.current.currentSelectedGameObject == gameObject)
			{
				//BeginDrag/EndDrag
				if (_isDragging)
				{
					DragEvent.Invoke(this, Input.mousePosition);
				}
				else
				{
					// Example: Threshold (10, -1) ignores vertical movement and starts a drag once
					// the pointer is more than 10 px away horizontally.
					if ((Threshold.y >= 0 && Math.Abs(Input.mousePosition.y - _pointerDownPosition.y) > Threshold.y)
						|| (Threshold.x >= 0 && Math.Abs(Input.mousePosition.x - _pointerDownPosition.x) > Threshold.x))
					{
						TriggerBeginDragEvent(Input.mousePosition);
					}

					//Hold
					float ori_holdTime = _holdTime;
					_holdTime += Time.unscaledDeltaTime;

					// Fires exactly once, on the frame the running time first crosses HoldTime;
					// e.g. with HoldTime 0.5, frames at 0.48 and then 0.51 trigger it on the
					// second.
					if (HoldTime > 0 && ori_holdTime < HoldTime && _holdTime >= HoldTime)
					{
						 HoldEvent.Invoke(this, Input.mousePosition);
					}
				}
			}

			//Pointer Up
			if((Input.GetMouseButtonUp(0) && EventSystem.current.currentSelectedGameObject == gameObject) 
				|| _isSelectedGameObject && EventSystem.current.currentSelectedGameObject != gameObject)
			{ 	
				_isSelectedGameObject = false;
				var isDragging = _isDragging;

				if (isDragging)
				{
					_isDragging = false;
					EndDragEvent.Invoke(this);
				}

				PointerUpEvent.Invoke(this);
								
				// Screen.dpi is 0 when the platform cannot report it, so 96 is used in its place.
				var screenDpi = Screen.dpi == 0 ? 96 : Screen.dpi; // default dpi : 96 

				//Click
				if (!isDragging 
				&& (Math.Abs(Input.mousePosition.y - _pointerDownPosition.y) / screenDpi < 0.1f)
				&& (Math.Abs(Input.mousePosition.x - _pointerDownPosition.x) / screenDpi < 0.1f))
				{
					// A press held past HoldTime has already produced HoldEvent, so it yields no
					// click.
					if ((HoldTime > 0 && _holdTime < HoldTime)
						|| HoldTime <= 0)
					{
						ClickEvent.Invoke(this);
					}
				}
			}
		}

		[SerializeField]
		public UnitCardPointerDownEvent PointerDownEvent;
		[SerializeField]
		public UnitCardPointerUpEvent PointerUpEvent;
		[SerializeField]
		public UnitCardClickEvent ClickEvent;
		[SerializeField]
		public UnitCardHoldEvent HoldEvent;
		[SerializeField]
		public UnitCardBeginDragEvent BeginDragEvent;
		[SerializeField]
		public UnitCardDragEvent DragEvent;
		[SerializeField]
		public UnitCardEndDragEvent EndDragEvent;
		#endregion

		/// <summary>
		/// Public so callers can start a drag themselves; from then on Update sends DragEvent and,
		/// on release, EndDragEvent.
		/// </summary>
		public void TriggerBeginDragEvent(Vector3 position)
		{
			BeginDragEvent.Invoke(this, position);
			_isDragging = true;
		}

		protected void UpdateRarityBackgroundPanel()
		{
			SetRarityBackground(_unitData.GradeName);
		}
		public void SetRarityBackground(GameEnums.GradeName gradeName)
		{
			var prefabStringAddress = $"GradeBackground/{gradeName}";
			// Prefab address uses the grade name, e.g. GradeBackground/Transcend2 in the
			// "ui_unitcard" bundle.
			var prefabAsset = Contexts.Meta.AssetService.LoadAssetPrefab("ui_unitcard", prefabStringAddress);
			if (prefabAsset == null)
				return;
			if (_rarityBackground != null)
				Destroy(_rarityBackground);
			_rarityBackground = prefabAsset.CreateInst(RarityBackgroundPanel.transform);
		}

		public void UpdateLockPanel()
		{
			if (_unitEid == 0)
				return;
			var unitEntity = Contexts.World.GetEntityWithId(_unitEid);

			if (unitEntity == null)
				return;
			// Entities without the locked component leave LockPanel in its current state.
			if (!unitEntity.hasWorldConfLocked)
				return;

			LockPanel.SetActive(unitEntity.worldConfLocked.Value);
		}

		[SerializeField]
		private bool _isActivePowerPanel = true;

		#region ESEvent
		public void OnWorldConfLocked(WorldEntity entity, bool value)
		{
			UpdateLockPanel();
		}
		public void OnWorldGDUnit(WorldEntity entity, Unit gDUnit)
		{
			OnSetUnitEntity(entity);
			// 최초부터 UpdateTranscendStars()를 호출하면 여러 문제가 있기 때문에 OnSetUnitEntity() 호출부터 수행한다
			UpdateTranscendStars();
		}
		public void OnWorldUnitGearPartGABetterAvail(WorldEntity entity, bool value)
		{
			UpdateBadgeDot();
		}
		public void OnWorldUnitGearPartGBBetterAvail(WorldEntity entity, bool value)
		{
			UpdateBadgeDot();
		}
		public void OnWorldUnitGearPartGCBetterAvail(WorldEntity entity, bool value)
		{
			UpdateBadgeDot();
		}
		public void OnWorldInvenAnyItemCount(WorldEntity entity, int value)
		{
			UpdateBadgeDot();
		}

		/// <summary>
		/// Shows at most one badge: New takes priority over Alert, and when neither applies the dot
		/// is turned off. Bound entities that are disabled or marked for destruction are skipped.
		/// </summary>
		public void UpdateBadgeDot()
		{
			if (!_isBadgeDotEnabled)
				return;

			if (_unitEid <= 0)
			{
				return;
			}

			var unitEntity = Contexts.World.GetEntityWithId(_unitEid);

			if (unitEntity == null || !unitEntity.isEnabled)
			{
				return;
			}

			if (unitEntity.isWorldUnitWillBeDestroyed)
			{
				return;
			}

			var worldConfNewAdded = unitEntity.worldConfNewAdded.Value;
			// Example: follow level 1 with a better gear part gives no gear alert; at level 2 any
			// one of the three gear flags raises it.
			var followLevelButtonAlert = unitEntity.worldUnitFollowLevel.Value > 1
						&& (unitEntity.worldUnitGearPartGABetterAvail.Value
							|| unitEntity.worldUnitGearPartGBBetterAvail.Value
							|| unitEntity.worldUnitGearPartGCBetterAvail.Value);
			var passiveLevelButtonAlert = unitEntity.worldUnitUpperPassiveSkillLevelUpAvail.Value;

			if (worldConfNewAdded)
			{
				if (BadgeDot != null)
				{
					BadgeDot.SetViewType(ViewType.New);
					BadgeDot.SetManualOn(true);
				}				
			}
			else if (followLevelButtonAlert || passiveLevelButtonAlert)
			{
				if(BadgeDot != null)
				{
					BadgeDot.SetViewType(ViewType.Alert);
					BadgeDot.SetManualOn(true);
				}
			}
			else
			{
				if (BadgeDot != null)
				{
					BadgeDot.SetManualOn(false);
				}
			}
		}

		/// <summary>
		/// Re-evaluates at once; turning it off only stops future updates and leaves the dot in its
		/// last state.
		/// </summary>
		public void SetEnableBadgeDot(bool value)
		{
			_isBadgeDotEnabled = value;
			UpdateBadgeDot();
		}

		public void OnWorldUnitFollowLevel(WorldEntity entity, CodeStage.AntiCheat.ObscuredTypes.ObscuredInt value)
		{
			UpdateBadgeDot();
		}
		public void OnWorldUnitUpperPassiveSkillLevelUpAvail(WorldEntity entity, bool value)
		{
			UpdateBadgeDot();
		}
		public void OnWorldConfNewAdded(WorldEntity entity, bool value)
		{
			UpdateBadgeDot();
		}
		#endregion
		private void OnApplicationPause(bool pause)
		{
			// A drag that is still open when the application pauses is closed, so listeners
			// receive the matching end and pointer-up events.
			if (_isDragging)
			{
				_isDragging = false;
				EndDragEvent.Invoke(this);
				PointerUpEvent.Invoke(this);
			}
		}

		// 무기진화 별갯수 표시
		public GameObject FactionIconSlot;
		/// <summary>
		/// Star objects are reused; UpdateTranscendStars only toggles them on and off.
		/// </summary>
		public System.Collections.Generic.List<GameObject> TranscendStars;
		private void UpdateTranscendStars()
		{
			int enableStarCount = 0;
			Unit unitData;
			// An entity binding takes precedence over cached unit data; with neither, the stars
			// are left as they are.
			if (_unitEid > 0)
			{
                var unitEntity = Contexts.World.GetEntityWithId(_unitEid);
                unitData = unitEntity.worldGDUnit.GDUnit;
            }
			else if(_unitData != null)
			{
				unitData = _unitData;
			}
			else
			{
				return;
			}
			// Transcend1 to Transcend5 map to 1 to 5 stars and any other grade to none; e.g.
			// Transcend3 with five star objects activates the first three.
			switch (unitData.GradeName)
			{
				case GameEnums.GradeName.Transcend1:
					enableStarCount = 1;
					break;
				case GameEnums.GradeName.Transcend2:
					enableStarCount = 2;
					break;
				case GameEnums.GradeName.Transcend3:
					enableStarCount = 3;
					break;
				case GameEnums.GradeName.Transcend4:
					enableStarCount = 4;
					break;
				case GameEnums.GradeName.Transcend5:
					enableStarCount = 5;
					break;
				default:
					break;
			}


			//star Object doesn't have to destroy
			for (int i = 0; i < TranscendStars.Count; i++)
			{
				TranscendStars[i].SetActive(i < enableStarCount);
			}
		}

		/// <summary>
		/// Pooled icon from SPAPool; every replacement or cleanup returns it to the pool first.
		/// </summary>
		private ObjectFromSPA _factionIcon;


	}
}
