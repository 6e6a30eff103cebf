/*
 * Cooldown displays for a unit card's active skill. SkillCooltimeCover and SkillGauge each add one
 * SkillCooltimeComp on first Setup, pass themselves to it as the ISkillCooltimeUI, and forward
 * unit and stat entity events to it; Setup must run before those events, because they dereference
 * that comp. SkillIconFrame tracks the cooldown itself. It polls the battle unit every frame while
 * that unit is in combat, listens for deck timer and battle-manager ready events, and switches a
 * highlight animator when the remaining time reaches zero. UnitActiveSkillIcon instantiates the
 * icon prefab of the default active skill.
 */
using Battle;
using GameData;
using GameData.JsonObject;
using Meta;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace UI.UnitCard
{
	using Unit = GameData.JsonObject.Unit;
	public class SkillCooltimeCover : MonoBehaviour, ISkillCooltimeUI
	{
		public GameObject MaskPanel;

		public Image MaskImage;

		private SkillCooltimeComp _skillCooltimeComp;

		public void Setup(string battleName)
		{
			// Repeated Setup calls keep the first comp and the battle name it was given.
			if (_skillCooltimeComp == null)
			{
				_skillCooltimeComp = base.gameObject.AddComponent<SkillCooltimeComp>();
				_skillCooltimeComp.Setup(battleName, this);
			}
		}

		public void OnSetUnitEntityEvent(WorldEntity worldEntity)
		{
			_skillCooltimeComp.OnSetUnitEntityEvent(worldEntity);
			// The mask panel is visible only while a unit is assigned.
			MaskPanel.SetActive((worldEntity != null));
		}

		public void OnSetUIStatEntityEvent(WorldEntity uiStatEntity)
		{
			_skillCooltimeComp.OnSetUIStatEntityEvent(uiStatEntity);
		}

		public void UpdateUI(float remainCooltime, float maxCooltime)
		{
			// Fill is the remaining fraction: remain 3 and max 10 give 0.3, so the cover shrinks
			// as the cooldown elapses.
			MaskImage.fillAmount = remainCooltime / maxCooltime;
		}
	}
	public class SkillGauge : MonoBehaviour, ISkillCooltimeUI
	{
		public GaugeBar gaugeBar;

		public Color gaugeColor;

		private SkillCooltimeComp _skillCooltimeComp;

		private WorldEntity _entity;

		private WorldEntity _uiStatEntity;

		public void Setup(string battleName)
		{
			if (_skillCooltimeComp == null)
			{
				_skillCooltimeComp = base.gameObject.AddComponent<SkillCooltimeComp>();
				_skillCooltimeComp.Setup(battleName, this);
			}
		}

		public void OnSetUnitEntityEvent(WorldEntity worldEntity)
		{
			_skillCooltimeComp.OnSetUnitEntityEvent(worldEntity);
		}

		public void OnSetUIStatEntityEvent(WorldEntity uiStatEntity)
		{
			_skillCooltimeComp.OnSetUIStatEntityEvent(uiStatEntity);
		}

		public void UpdateUI(float remainCooltime, float maxCooltime)
		{
			// This is the inverse of the cover: remain 3 and max 10 give (10-3)/10 = 0.7, so the
			// gauge fills as the cooldown runs down.
			float rate = (maxCooltime - remainCooltime) / maxCooltime;
			gaugeBar?.SetRate(rate);
		}
	}
	public class SkillIconFrame : MonoBehaviour, IBattleDeckAnyTimerSkillCooltimeListener, IBtlMgrAnyStateReadyListener
	{
		private WorldEntity _entity;

		private WorldEntity _uiStatEntity;

		private Animator _highlight;

		public GameObject Effect;

		public GameObject deckJoinTypeIcon;

		public GameObject deckJoinTypeIconOn;

		public GameObject deckJoinTypeIconOff;

		/// <summary>
		/// Full cooldown length, reloaded from stats whenever the skill becomes ready.
		/// </summary>
		private float _skillCooltime;

		/// <summary>
		/// Last clamped remaining time; UpdateUI compares it with the new value to detect the
		/// moment the cooldown hits zero.
		/// </summary>
		private float _remainSkillCooltime;

		private string _battleName;

		private bool _isSKillOn;

		/// <summary>
		/// 0 means the highlight is stopped and 1 means it is playing; UpdateState reads this
		/// value.
		/// </summary>
		private int _state;

		/// <summary>
		/// Set in Start, so an OnEnable that comes before the first Start skips UpdateState, and
		/// later re-enables refresh the animator.
		/// </summary>
		private bool _isInitialized;

		public bool IsSkillOn
		{
			get
			{
				return _isSKillOn;
			}
			protected set
			{
				_isSKillOn = value;
			}
		}

		private void Awake()
		{
			// Requires a descendant named "Highlight" that carries an Animator.
			_highlight = base.gameObject.FindDeepChild("Highlight").GetComponent<Animator>();
			_isSKillOn = false;
		}

		private void OnEnable()
		{
			if (!_isInitialized)
			{
				return;
			}
			UpdateState();
		}

		private void Start()
		{
			_isInitialized = true;
			InitializeUI();
		}

		/// <summary>
		/// Must be set before the entity events, because every Contexts lookup here is keyed by
		/// this name.
		/// </summary>
		public void SetBattleName(string battleName)
		{
			_battleName = battleName;
		}

		public void OnSetUnitEntityEvent(WorldEntity worldEntity)
		{
			// Resetting to zero stops a new unit from firing the ready effect because of the
			// previous unit's countdown.
			_remainSkillCooltime = 0f;
			if (_entity != null)
			{
				// Unsubscribe for the old unit before rebinding, so listeners are not registered
				// twice.
				RemoveListeners();
			}
			_entity = worldEntity;
			if (_entity != null)
			{
				Contexts.Battle(_battleName).battleListenerUIEntity.AddBattleDeckAnyTimerSkillCooltimeListener(this);
				Contexts.BattleManager(_battleName).btlMgrListenerUIEntity.AddBtlMgrAnyStateReadyListener(this);
				InitializeUI();
				UpdateState();
			}
		}

		private void OnDestroy()
		{
			RemoveListeners();
		}

		private void RemoveListeners()
		{
			// Nothing to remove when no battle name was set or the listener entity is gone.
			if (string.IsNullOrEmpty(_battleName) || Contexts.Battle(_battleName).battleListenerUIEntity == null)
			{
				return;
			}
			if (Contexts.Battle(_battleName).battleListenerUIEntity.hasBattleDeckAnyTimerSkillCooltimeListener)
			{
				Contexts.Battle(_battleName).battleListenerUIEntity.RemoveBattleDeckAnyTimerSkillCooltimeListener(this, true);
			}
			if (Contexts.BattleManager(_battleName).btlMgrListenerUIEntity.hasBtlMgrAnyStateReadyListener)
			{
				Contexts.BattleManager(_battleName).btlMgrListenerUIEntity.RemoveBtlMgrAnyStateReadyListener(this, true);
			}
		}

		public void OnSetUIStatEntityEvent(WorldEntity uiStatEntity)
		{
			_remainSkillCooltime = 0f;
			_uiStatEntity = uiStatEntity;
			if (_uiStatEntity == null)
			{
				return;
			}
			_skillCooltime = _uiStatEntity.worldUIStatCooltime.Value;
			// A unit on the field reads its active skill cooldown; otherwise the deck entry's
			// timer is used, but only while that unit is alive and has a timer.
			BattleEntity entityWithBattleUnitWorldEid = Contexts.Battle(_battleName).GetEntityWithBattleUnitWorldEid(_entity.id.Value);
			if (entityWithBattleUnitWorldEid == null)
			{
				BattleEntity entityWithBattleDeckUnit = Contexts.Battle(_battleName).GetEntityWithBattleDeckUnit(_entity.id.Value);
				if (entityWithBattleDeckUnit != null && (long)entityWithBattleDeckUnit.battleDeckUnitHP.Value > 0L && entityWithBattleDeckUnit.hasBattleDeckTimerSkillCooltime)
				{
					UpdateUI(entityWithBattleDeckUnit.battleDeckTimerSkillCooltime.Value);
				}
				else
				{
					// A dead deck unit, or one with no timer, is shown as not ready with no
					// effect.
					SetActivateEffect(value: false);
					_isSKillOn = false;
					SetState(0);
				}
			}
			else
			{
				UpdateUI(entityWithBattleUnitWorldEid.battleActiveSkillCooltime.Value);
			}
		}

		/// <summary>
		/// Polls only units that exist on the field and are in combat, and picks up changes to the
		/// final cooldown stat.
		/// </summary>
		private void Update()
		{
			if (_entity == null)
			{
				return;
			}
			BattleEntity entityWithBattleUnitWorldEid = Contexts.Battle(_battleName).GetEntityWithBattleUnitWorldEid(_entity.id.Value);
			if (entityWithBattleUnitWorldEid != null && Contexts.Battle(_battleName).LogicService.IsBtlUnitInCombat(entityWithBattleUnitWorldEid))
			{
				if (_skillCooltime != (float)entityWithBattleUnitWorldEid.battleFinalStatCooltime.Value)
				{
					_skillCooltime = entityWithBattleUnitWorldEid.battleFinalStatCooltime.Value;
				}
				UpdateUI(entityWithBattleUnitWorldEid.battleActiveSkillCooltime.Value);
			}
		}

		public void InitializeUI()
		{
			if (_entity == null)
			{
				return;
			}
			BattleEntity entityWithBattleDeckUnit = Contexts.Battle(_battleName).GetEntityWithBattleDeckUnit(_entity.id.Value);
			if (entityWithBattleDeckUnit == null)
			{
				return;
			}
			_isSKillOn = false;
			SetState(0);
			deckJoinTypeIcon.SetActive(value: false);
			// At init only bench units with a stat entity get a value; units on the field are
			// refreshed by Update.
			if (entityWithBattleDeckUnit.isBattleDeckOutField && _uiStatEntity != null)
			{
				UpdateUI(entityWithBattleDeckUnit.hasBattleDeckTimerSkillCooltime ? (float)entityWithBattleDeckUnit.battleDeckTimerSkillCooltime.Value : 0f);
			}
		}

		public void OnBattleDeckAnyTimerSkillCooltime(BattleEntity entity, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat Value)
		{
			// The event fires for every deck unit, so it is filtered by world id.
			if (_entity != null && entity.battleDeckUnit.WorldEid == _entity.id.Value)
			{
				// A deck unit with zero HP shows its full cooldown, so it stays not ready.
				UpdateUI(((long)entity.battleDeckUnitHP.Value == 0L) ? _skillCooltime : (float)Value);
			}
		}

		private void SetActivateEffect(bool value)
		{
			Effect.SetActive(value);
		}

		private void UpdateUI(float cooltime)
		{
			float remaining = Math.Max(0f, cooltime);
			// The effect fires only on the transition from a nonzero value to zero, not when the
			// value starts at zero.
			if (!_remainSkillCooltime.Equals(0f) && remaining.Equals(0f))
			{
				SetActivateEffect(value: true);
			}
			_remainSkillCooltime = remaining;
			// The state changes only when the value crosses zero, so the animator is not triggered
			// again every frame.
			if (!_isSKillOn && _remainSkillCooltime <= 0f)
			{
				_isSKillOn = true;
				SetState(1);
			}
			else if (_isSKillOn && _remainSkillCooltime > 0f)
			{
				_isSKillOn = false;
				SetState(0);
			}
			// Once ready, the next cycle's length comes from the final stat of the field unit, or
			// from the UI stat for a unit that is not on the field.
			if (_remainSkillCooltime <= 0f)
			{
				BattleEntity entityWithBattleUnitWorldEid = Contexts.Battle(_battleName).GetEntityWithBattleUnitWorldEid(_entity.id.Value);
				if (entityWithBattleUnitWorldEid != null)
				{
					_skillCooltime = entityWithBattleUnitWorldEid.battleFinalStatCooltime.Value;
				}
				else
				{
					_skillCooltime = _uiStatEntity.worldUIStatCooltime.Value;
				}
			}
		}

		public void OnBtlMgrAnyStateReady(BattleManagerEntity entity)
		{
			if (_uiStatEntity != null)
			{
				_skillCooltime = _uiStatEntity.worldUIStatCooltime.Value;
			}
		}

		private void SetState(int state)
		{
			_state = state;
			UpdateState();
		}

		private void UpdateState()
		{
			if (_entity == null)
			{
				return;
			}
			BattleEntity entityWithBattleDeckUnit = Contexts.Battle(_battleName).GetEntityWithBattleDeckUnit(_entity.id.Value);
			if (entityWithBattleDeckUnit == null)
			{
				return;
			}
			// Clearing both triggers keeps a pending trigger from firing after the new one.
			_highlight.ResetTrigger("Stop");
			_highlight.ResetTrigger("Play");
			switch (_state)
			{
			case 0:
				_highlight.SetTrigger("Stop");
				break;
			case 1:
				// The bench flag is set before Play so the animator can choose a variant for units
				// off the field.
				_highlight.SetBool("IsBenchMember", entityWithBattleDeckUnit.isBattleDeckOutField);
				_highlight.SetTrigger("Play");
				break;
			}
		}
	}
	[DisallowMultipleComponent]
	public class UnitActiveSkillIcon : MonoBehaviour
	{
		private GameObject _icon;

		public void OnSetUnitDataEvent(Unit gdUnit)
		{
			if (_icon != null)
			{
				// The previous icon is destroyed so that only one icon stays under this transform.
				UnityEngine.Object.Destroy(_icon);
			}
			SetSkillData(gdUnit.GetDefaultActiveSkill());
		}

		public void OnSetUnitEntityEvent(WorldEntity entity)
		{
			if (_icon != null)
			{
				UnityEngine.Object.Destroy(_icon);
			}
			if (entity == null)
			{
				return;
			}
			Unit gDUnit = entity.worldGDUnit.GDUnit;
			SetSkillData(gDUnit.GetDefaultActiveSkill());
		}

		private void SetSkillData(UnitActiveSkill gdSkill)
		{
			// The asset path is the skill concept's icon path under UIImage/UnitSkillIcons/; if
			// the load returns null, no icon is created.
			string path = "UIImage/UnitSkillIcons/" + gdSkill.GetConcept().iconPath;
			PrefabAsset prefabAsset = Contexts.Meta.AssetService.LoadAssetPrefab("ui", path);
			if (prefabAsset != null)
			{
				_icon = prefabAsset.CreateInst(base.transform, false);
			}
		}
	}
}
