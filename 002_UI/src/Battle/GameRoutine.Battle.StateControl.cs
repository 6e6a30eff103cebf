/*
 * Runs a per-entity state machine for battle units and their DOPE sub units using Entitas systems.
 * Some code places a transition component holding a From and a To state on an entity. The OnEnter
 * systems react to the To state and the OnExit systems react to the From state, mostly by setting
 * or clearing flag components. The Execute systems scan the groups that carry those flags every
 * frame and may start new transitions. The cleanup systems remove the unit-state transition at the
 * end of each frame, so each transition is seen for a single frame. DOPE sub units mirror their
 * parent, which they look up through battleParentUnitDOPEEid. The manager context, looked up by
 * battle name, holds shared state such as the per-team entered-unit counts.
 */
using System.Collections.Generic;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;

namespace Battle {
	//Unit Dead state
	public class UnitStateDeadTransitionOnExitSystem: ReactiveSystem<BattleEntity>{
			
		/// <param name="battleContext">Battle context.</param>
		public UnitStateDeadTransitionOnExitSystem(BattleContext battleContext) : base (battleContext){
		}
			
		/// <summary>
		/// On trigger of the system, create a collector
		/// </summary>
		protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context) {
			// Entitas collectors created from a matcher fire on add and on replace, so every state
			// change of any kind queues the entity here once; Filter then keeps only changes that
			// leave Dead.
			return context.CreateCollector(BattleMatcher.BattleUnitStateTransition);
		}

		/// <summary>
		/// Will only process the entity if the filter is true.
		/// </summary>
		protected override bool Filter(BattleEntity entity) {
			// The has-check comes first because an entity can still be collected after losing its
			// transition component, and reading battleUnitStateTransition without the component
			// throws.
			return entity.hasBattleUnitStateTransition &&
			       entity.battleUnitStateTransition.TransitFrom == GameEnums.UnitState.Dead && 
			       entity.isBattleUnit;
		}

		protected override void Execute(List<BattleEntity> entities) {
			foreach (var e in entities) {
				// Only the Dead flag is cleared; nothing else set on entering Dead is undone here.
				e.isBattleUnitStateDead = false;
			}
		}

	}

	/// <summary>
	/// When a DOPE sub unit's transition targets Dead, this starts its dead-delay timer, stops it
	/// through the logic service and sets the Dead flag; SubUnitDOPEStateDeadTransitionOnExitSystem
	/// below clears that flag again.
	/// </summary>
	public class SubUnitDOPEStateDeadTransitionOnEnterSystem: ReactiveSystem<BattleEntity>{
			
		BattleContext _battleContext;
		BattleManagerContext _battleManagerContext;
			
		/// <param name="battleContext">Battle context.</param>
		public SubUnitDOPEStateDeadTransitionOnEnterSystem(BattleContext battleContext) : base (battleContext){
			_battleContext = battleContext;
			// The manager context is looked up by this battle's name, so each battle instance
			// works with its own manager state.
			_battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);
		}
			
		/// <summary>
		/// On trigger of the system, create a collector
		/// </summary>
		protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context) {
			return context.CreateCollector(BattleMatcher.BattleUnitStateTransition);
		}

		/// <summary>
		/// Will only process the entity if the filter is true.
		/// </summary>
		protected override bool Filter(BattleEntity entity) {
			return entity.hasBattleUnitStateTransition &&
			       entity.battleUnitStateTransition.TransitTo == GameEnums.UnitState.Dead && 
			       entity.isBattleSubUnitDOPE;
		}

		protected override void Execute(List<BattleEntity> entities) {
			foreach (var e in entities) {

				// This uses Add, not Replace, so Entitas throws if the entity still carries a
				// dead-delay timer. An entity must not enter Dead twice before that timer is
				// removed. The delay starts at 3.
				e.AddBattleTimerUnitDeadDelay(3f);
					
				_battleContext.LogicService.StopUnit(e);

				// The flag is set last, after the stop call, so the entity joins any Dead-flag
				// group only once it has been halted.
				e.isBattleUnitStateDead = true;
			}
		}

	}
		
	//Unit Dead state
	public class SubUnitDOPEStateDeadTransitionOnExitSystem: ReactiveSystem<BattleEntity>{
			
		/// <param name="battleContext">Battle context.</param>
		public SubUnitDOPEStateDeadTransitionOnExitSystem(BattleContext battleContext) : base (battleContext){
		}
			
		/// <summary>
		/// On trigger of the system, create a collector
		/// </summary>
		protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context) {
			return context.CreateCollector(BattleMatcher.BattleUnitStateTransition);
		}

		/// <summary>
		/// Will only process the entity if the filter is true.
		/// </summary>
		protected override bool Filter(BattleEntity entity) {
			return entity.hasBattleUnitStateTransition &&
			       entity.battleUnitStateTransition.TransitFrom == GameEnums.UnitState.Dead && 
			       entity.isBattleSubUnitDOPE;
		}

		protected override void Execute(List<BattleEntity> entities) {
			foreach (var e in entities) {
				// This mirrors UnitStateDeadTransitionOnExitSystem for DOPE sub units; only the
				// flag is cleared.
				e.isBattleUnitStateDead = false;
			}
		}

	}

	//Unit Init State
	public class UnitStateInitSystem : ReactiveSystem<BattleEntity>{
			
		private BattleContext _battleContext;
			
		public UnitStateInitSystem(BattleContext battleContext) : base(battleContext) {
			_battleContext = battleContext;
		}
		/// <summary>
		/// Only a Visible value of true passes, so hiding a unit (Visible set to false) never
		/// starts Init.
		/// </summary>
		protected override bool Filter(BattleEntity entity) {
			return entity.isBattleUnit &&
			       entity.hasVisible &&
			       entity.visible.Value;
		}

		protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context) {
			// Because replacing Visible also triggers, setting a visible unit to Visible true
			// again restarts the Init to Enter transition each time.
			return context.CreateCollector(BattleMatcher.Visible);
		}

		protected override void Execute(List<BattleEntity> entities) {
			foreach (var e in entities) {
				// With From set to Init, the Init exit system clears the Init flag in the same
				// frame. Replace is used so that any transition already pending this frame is
				// overwritten rather than causing a throw.
				e.ReplaceBattleUnitStateTransition(GameEnums.UnitState.Init, GameEnums.UnitState.Enter);
			}
		}
			
	}
		
	//Unit Init State
	public class SubUnitDOPEStateInitSystem : ReactiveSystem<BattleEntity>{
						
		/// <summary>
		/// Unlike its siblings, this takes any IContext&lt;BattleEntity&gt;, because it needs no
		/// BattleContext members of its own.
		/// </summary>
		public SubUnitDOPEStateInitSystem(IContext<BattleEntity> context) : base(context) {
		}
		protected override bool Filter(BattleEntity entity) {
			return entity.isBattleSubUnitDOPE &&
			       entity.hasVisible &&
			       entity.visible.Value;
		}

		protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context) {
			return context.CreateCollector(BattleMatcher.Visible);
		}

		protected override void Execute(List<BattleEntity> entities) {
			foreach (var e in entities) {
				// This has the same Init to Enter transition as for battle units, so DOPE sub
				// units pass through the DOPE Init exit system.
				e.ReplaceBattleUnitStateTransition(GameEnums.UnitState.Init, GameEnums.UnitState.Enter);
			}
		}
			
	}
		
	/// <summary>
	/// This sets the Init flag for battle units whose transition targets Init.
	/// UnitStateInitTransitionOnExitSystem is its counterpart and clears the flag when a transition
	/// leaves Init.
	/// </summary>
	public class UnitStateInitTransitionOnEnterSystem: ReactiveSystem<BattleEntity> {
		public UnitStateInitTransitionOnEnterSystem(BattleContext battleContext) : base (battleContext) { }

		protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context) {
			return context.CreateCollector(BattleMatcher.BattleUnitStateTransition);
		}

		protected override bool Filter(BattleEntity entity) {
			return entity.hasBattleUnitStateTransition &&
			       entity.battleUnitStateTransition.TransitTo == GameEnums.UnitState.Init &&
			       entity.isBattleUnit;
		}

		protected override void Execute(List<BattleEntity> entities) {
			foreach (var e in entities) {
				// The flag stays set until a transition whose From is Init is processed.
				e.isBattleUnitStateInit = true;
			}
		}
	}	

	public class UnitStateInitTransitionOnExitSystem: ReactiveSystem<BattleEntity>{
			
		/// <param name="battleContext">Battle context.</param>
		public UnitStateInitTransitionOnExitSystem(BattleContext battleContext) : base (battleContext){
		}
			
		/// <summary>
		/// On trigger of the system, create a collector
		/// </summary>
		protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context) {
			return context.CreateCollector(BattleMatcher.BattleUnitStateTransition);
		}

		/// <summary>
		/// Will only process the entity if the filter is true.
		/// </summary>
		protected override bool Filter(BattleEntity entity) {
			return entity.hasBattleUnitStateTransition &&
			       entity.battleUnitStateTransition.TransitFrom == GameEnums.UnitState.Init && 
			       entity.isBattleUnit;
		}

		protected override void Execute(List<BattleEntity> entities) {
			foreach (var e in entities) {
				// This clears the flag set by UnitStateInitTransitionOnEnterSystem, for example
				// when UnitStateInitSystem moves a unit from Init to Enter.
				e.isBattleUnitStateInit = false;
			}
		}

	}	
		
	/// <summary>
	/// This is the DOPE counterpart of UnitStateInitTransitionOnEnterSystem. It sets the same Init
	/// flag, filtered on isBattleSubUnitDOPE instead of isBattleUnit.
	/// </summary>
	public class SubUnitDOPEStateInitTransitionOnEnterSystem: ReactiveSystem<BattleEntity> {
		public SubUnitDOPEStateInitTransitionOnEnterSystem(BattleContext battleContext) : base (battleContext) { }

		protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context) {
			return context.CreateCollector(BattleMatcher.BattleUnitStateTransition);
		}

		protected override bool Filter(BattleEntity entity) {
			return entity.hasBattleUnitStateTransition &&
			       entity.battleUnitStateTransition.TransitTo == GameEnums.UnitState.Init &&
			       entity.isBattleSubUnitDOPE;
		}

		protected override void Execute(List<BattleEntity> entities) {
			foreach (var e in entities) {
				e.isBattleUnitStateInit = true;
			}
		}
	}	

	public class SubUnitDOPEStateInitTransitionOnExitSystem: ReactiveSystem<BattleEntity>{
			
		/// <param name="battleContext">Battle context.</param>
		public SubUnitDOPEStateInitTransitionOnExitSystem(BattleContext battleContext) : base (battleContext){
		}
			
		/// <summary>
		/// On trigger of the system, create a collector
		/// </summary>
		protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context) {
			return context.CreateCollector(BattleMatcher.BattleUnitStateTransition);
		}

		/// <summary>
		/// Will only process the entity if the filter is true.
		/// </summary>
		protected override bool Filter(BattleEntity entity) {
			return entity.hasBattleUnitStateTransition &&
			       entity.battleUnitStateTransition.TransitFrom == GameEnums.UnitState.Init && 
			       entity.isBattleSubUnitDOPE;
		}

		protected override void Execute(List<BattleEntity> entities) {
			foreach (var e in entities) {
				// This clears the Init flag for DOPE sub units leaving Init.
				e.isBattleUnitStateInit = false;
			}
		}

	}	

		
	//Unit Retreat State
	public class UnitStateRetreatSystem : IExecuteSystem{
			
		/// <summary>
		/// The group is kept current by Entitas, so units enter it when their Retreat flag is set
		/// and leave it when the flag is cleared or the entity is destroyed.
		/// </summary>
		IGroup<BattleEntity> _units;
		private BattleContext _battleContext;
			
		public UnitStateRetreatSystem(BattleContext battleContext) {
			_battleContext = battleContext;
			_units = _battleContext.GetGroup(
				BattleMatcher.AllOf(
					BattleMatcher.BattleUnit,
					BattleMatcher.BattleUnitStateRetreat));
		}
		public void Execute() {

			// Once the battle context is flagged ready to deactivate, no retreating unit is
			// destroyed by this system.
			if (_battleContext.isReadyToDeactivate) return;

			// GetEntities() returns an array snapshot, so destroying an entity inside Process does
			// not disturb the loop.
			foreach (var e in _units.GetEntities()) {
				Process(e);
			}
				
		}
			
		void Process(BattleEntity e) {

			// Destruction waits until the retreat timer, started at 0.75 on entering Retreat,
			// reaches zero or below. For example, a value of 0.2 returns, and the check repeats on
			// the next frame.
			if (e.battleTimerUnitRetreatDelay.Value > 0f) return;

			// This destroys the unit through the logic service once the timer has run out. This
			// system does not clear the Retreat flag or touch the entered count; both are handled
			// on entering Retreat.
			_battleContext.LogicService.DestroyBattleUnit(e);
		}
			
	}
		
	//Unit DOPE Retreat State
	public class SubUnitDOPEStateRetreatSystem : IExecuteSystem{
		/// <summary>
		/// This group holds DOPE sub units flagged as retreating, kept separate from full battle
		/// units.
		/// </summary>
		IGroup<BattleEntity> _units;
		private BattleContext _battleContext;
			
		public SubUnitDOPEStateRetreatSystem(BattleContext battleContext) {
			_battleContext = battleContext;
			_units = _battleContext.GetGroup(
				BattleMatcher.AllOf(
					BattleMatcher.BattleSubUnitDOPE,
					BattleMatcher.BattleUnitStateRetreat));
		}
		public void Execute() {

			if (_battleContext.isReadyToDeactivate) return;

			foreach (var e in _units.GetEntities()) {
				Process(e);
			}
				
		}
			
		void Process(BattleEntity e) {

			// This uses the same timer rule as UnitStateRetreatSystem. A DOPE sub unit's retreat
			// timer is also started at 0.75 on entering Retreat.
			if (e.battleTimerUnitRetreatDelay.Value > 0f) return;

			_battleContext.LogicService.DestroyBattleUnit(e);
		}
			
	}
		
	/// <summary>
	/// On entering Retreat, this starts the retreat timer, cancels current actions, sends the unit
	/// back toward its own side at a fixed speed and removes it from its team's entered count.
	/// </summary>
	public class UnitStateRetreatTransitionOnEnterSystem: ReactiveSystem<BattleEntity>{
			
		Contexts _contexts;
		protected readonly BattleContext _battleContext;
		protected readonly BattleManagerContext _battleManagerContext;
		/// <summary>
		/// This is the speed magnitude; the sign is chosen per team below.
		/// </summary>
		const float RETREAT_SPEED = 6f;

		public UnitStateRetreatTransitionOnEnterSystem(BattleContext battleContext):base(battleContext) {
			_contexts = Contexts.sharedInstance;
				
			_battleContext = battleContext;
			_battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);
		}

		protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context) {
			return context.CreateCollector(BattleMatcher.BattleUnitStateTransition);
		}

		protected override bool Filter(BattleEntity entity) {
			return entity.hasBattleUnitStateTransition &&
			        entity.battleUnitStateTransition.TransitTo == GameEnums.UnitState.Retreat &&
			        entity.isBattleUnit;
		}

		protected override void Execute(List<BattleEntity> entities) {
			foreach (var e in entities) {

				// This uses Add, so Entitas throws if a retreat timer is already present. A unit
				// must not enter Retreat twice while the timer is still on it.
				e.AddBattleTimerUnitRetreatDelay(0.75f);

				//stop any actions done
				_battleContext.LogicService.ResetActions(e);
					
				// The sign depends on the team. A User-team unit gets -6 and faces Left, and any
				// other team gets +6 and faces Right.
				e.ReplaceSpeed(e.battleTeam.Value==GameEnums.TeamType.User? -RETREAT_SPEED : RETREAT_SPEED);
				e.ReplaceBattleFaceDir(e.battleTeam.Value==GameEnums.TeamType.User?
					GameEnums.DirX.Left : GameEnums.DirX.Right);

				// This edits the shared team-count dictionary in place. The team key must already
				// exist, or the indexer throws KeyNotFoundException. For example, a User count of
				// 3 becomes 2.
				var dict = _battleManagerContext.btlMgrUnitEnteredCount.Value;
				dict[e.battleTeam.Value] -= 1;
				// Replacing the component with the same dictionary still raises Entitas's replaced
				// event, so anything reacting to the entered count sees the decrement.
				_battleManagerContext.ReplaceBtlMgrUnitEnteredCount(dict);

				// This flag puts the unit into UnitStateRetreatSystem's group, which destroys it
				// once the timer expires.
				e.isBattleUnitStateRetreat = true;

			}
		}
	}	
		
	public class UnitStateRetreatTransitionOnExitSystem: ReactiveSystem<BattleEntity> {
		public UnitStateRetreatTransitionOnExitSystem(BattleContext battleContext) : base (battleContext) { }

		protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context) {
			return context.CreateCollector(BattleMatcher.BattleUnitStateTransition);
		}

		protected override bool Filter(BattleEntity entity) {
			
			return entity.hasBattleUnitStateTransition &&
			       entity.battleUnitStateTransition.TransitFrom == GameEnums.UnitState.Retreat &&
			       entity.isBattleUnit;
		}

		protected override void Execute(List<BattleEntity> entities) {
			foreach (var e in entities) {
				// This clears the Retreat flag, which takes the unit out of
				// UnitStateRetreatSystem's group before it is destroyed.
				e.isBattleUnitStateRetreat = false;
			}
		}
	}	
		
	/// <summary>
	/// This is the DOPE version of the Retreat enter system. Unlike the battle-unit version, it
	/// neither resets actions nor changes the team's entered count.
	/// </summary>
	public class SubUnitDOPEStateRetreatTransitionOnEnterSystem: ReactiveSystem<BattleEntity>{
			
		Contexts _contexts;
		protected readonly BattleContext _battleContext;
		protected readonly BattleManagerContext _battleManagerContext;
		const float RETREAT_SPEED = 6f;

		public SubUnitDOPEStateRetreatTransitionOnEnterSystem(BattleContext battleContext):base(battleContext) {
			_contexts = Contexts.sharedInstance;
				
			_battleContext = battleContext;
			_battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);
		}

		protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context) {
			return context.CreateCollector(BattleMatcher.BattleUnitStateTransition);
		}

		protected override bool Filter(BattleEntity entity) {
			return entity.hasBattleUnitStateTransition &&
			       entity.battleUnitStateTransition.TransitTo == GameEnums.UnitState.Retreat &&
			       entity.isBattleSubUnitDOPE;
		}

		protected override void Execute(List<BattleEntity> entities) {
			foreach (var e in entities) {

				// This uses Add, as in the battle-unit version, so a second entry into Retreat
				// while the timer remains throws.
				e.AddBattleTimerUnitRetreatDelay(0.75f);

				// The sign rule is the same as for battle units: the User team moves at -6 facing
				// Left, and every other team moves at +6 facing Right.
				e.ReplaceSpeed(e.battleTeam.Value==GameEnums.TeamType.User? -RETREAT_SPEED : RETREAT_SPEED);
				e.ReplaceBattleFaceDir(e.battleTeam.Value==GameEnums.TeamType.User?
					GameEnums.DirX.Left : GameEnums.DirX.Right);
					
				e.isBattleUnitStateRetreat = true;

			}
		}
	}
		
	public class SubUnitDOPEStateRetreatTransitionOnExitSystem: ReactiveSystem<BattleEntity> {
		public SubUnitDOPEStateRetreatTransitionOnExitSystem(BattleContext battleContext) : base (battleContext) { }

		protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context) {
			return context.CreateCollector(BattleMatcher.BattleUnitStateTransition);
		}

		protected override bool Filter(BattleEntity entity) {
				
			return entity.hasBattleUnitStateTransition &&
			       entity.battleUnitStateTransition.TransitFrom == GameEnums.UnitState.Retreat &&
			       entity.isBattleSubUnitDOPE;
		}

		protected override void Execute(List<BattleEntity> entities) {
			foreach (var e in entities) {
				// This clears the Retreat flag for DOPE sub units leaving Retreat.
				e.isBattleUnitStateRetreat = false;
			}
		}
	}	
		
		
	//Unit Slot Point Move Combat State
	public class UnitCombatStateSlotPointMoveSystem : IExecuteSystem {

		readonly BattleContext _battleContext;
		IGroup<BattleEntity> _moveStateUnits;
		/// <summary>
		/// This is the From state written into every transition this system starts.
		/// </summary>
		const GameEnums.UnitCombatState CUR_STATE = GameEnums.UnitCombatState.SlotPointMove;
		/// <summary>
		/// Reusing this list avoids a new allocation each frame. GetEntities(buffer) clears and
		/// refills it, so the loop walks a copy even when a transition changes group membership.
		/// </summary>
		readonly List<BattleEntity> _buffer = new List<BattleEntity>();
		
		public UnitCombatStateSlotPointMoveSystem(BattleContext battleContext) {
			_battleContext = battleContext;
			_moveStateUnits = _battleContext.GetGroup(
				BattleMatcher.AllOf(
					BattleMatcher.BattleUnit,
					BattleMatcher.BattleUnitCombatStateSlotPointMove));
		}
		public void Execute() {
			if (_battleContext.isReadyToDeactivate) return;

			// Units are processed only while the battle is not ready to deactivate.
			foreach (var e in _moveStateUnits.GetEntities(_buffer)) {
				Process(e);
			}
		}

		void Process(BattleEntity unitE) {

			//Disabled
			if (_battleContext.LogicService.IsBtlUnitDisabled(unitE)) {
				// Checks run in priority order: disabled comes first, then fear, then the move
				// threshold. A unit that is both disabled and feared goes to Disabled.
				unitE.ReplaceBattleUnitCombatStateTransition(CUR_STATE, GameEnums.UnitCombatState.Disabled);
				return;
			}
			
			//fear
			if (_battleContext.LogicService.IsBtlUnitCCFear(unitE)) {
				// A feared unit leaves SlotPointMove for Moving right away, without waiting for
				// the threshold.
				unitE.ReplaceBattleUnitCombatStateTransition(CUR_STATE, GameEnums.UnitCombatState.Moving);
				return;
			}
			
			//any unit is already in combat state attack
			var anyInAttack = _battleContext.GetGroup(BattleMatcher.BattleUnit).AsEnumerable()
				.Any(e => e.isBattleUnitCombatStateAttack);
			// anyInAttack is recomputed for every unit by scanning all BattleUnit entities. A
			// single attacking unit anywhere releases every waiting unit, even if the threshold is
			// not met. If neither condition holds, the unit stays in SlotPointMove and is checked
			// again next frame.
			if (_battleContext.LogicService.IsSlotPointMoveThresholdMet() || anyInAttack) {
				unitE.ReplaceBattleUnitCombatStateTransition(CUR_STATE, GameEnums.UnitCombatState.Moving);

				// For the battle named IncidentEssenceBattle only, User-team units whose final
				// attack range reaches the SLOT_POINT_RANGE constant still move to Moving but are
				// also marked move-forbidden.
				if (_battleContext.battleName.Value == "IncidentEssenceBattle" &&
				    unitE.battleTeam.Value == GameEnums.TeamType.User &&
				    unitE.battleFinalStatAtkRange.Value >= Contexts.GetConstant<float>("SLOT_POINT_RANGE")) {
					// DOPE sub units read this through IsBtlUnitMoveForbidden on their parent, as
					// in SubUnitDOPECombatStateSlotPointMoveSystem.
					unitE.isBattleUnitMoveForbidden = true;
					return;

				}

			}

		}
	}
	
	//Unit DOPE Slot Point Move Combat State
	public class SubUnitDOPECombatStateSlotPointMoveSystem : IExecuteSystem {

		readonly BattleContext _battleContext;
		IGroup<BattleEntity> _moveStateUnits;
		const GameEnums.UnitCombatState CUR_STATE = GameEnums.UnitCombatState.SlotPointMove;
		readonly List<BattleEntity> _buffer = new List<BattleEntity>();
		
		public SubUnitDOPECombatStateSlotPointMoveSystem(BattleContext battleContext) {
			_battleContext = battleContext;
			_moveStateUnits = _battleContext.GetGroup(
				BattleMatcher.AllOf(
					BattleMatcher.BattleSubUnitDOPE,
					BattleMatcher.BattleUnitCombatStateSlotPointMove));
		}
		public void Execute() {
			if (_battleContext.isReadyToDeactivate) return;

			foreach (var e in _moveStateUnits.GetEntities(_buffer)) {
				Process(e);
			}
		}

		void Process(BattleEntity unitE) {

			// A DOPE sub unit decides nothing by itself; it follows the parent unit found by the
			// stored id. If there is no such parent, for example after it was destroyed, the sub
			// unit stays in SlotPointMove.
			var parentUnitE = _battleContext.GetEntityWithId(unitE.battleParentUnitDOPEEid.Value);
			if (parentUnitE == null) return;

			// The sub unit acts only while the parent carries a combat transition whose From is
			// SlotPointMove. That is the case after UnitCombatStateSlotPointMoveSystem has moved
			// the parent out of SlotPointMove.
			if (!parentUnitE.hasBattleUnitCombatStateTransition ||
			    parentUnitE.battleUnitCombatStateTransition.TransitFrom != CUR_STATE) return;
			
			// The sub unit copies the parent's target state. For example, if the parent went from
			// SlotPointMove to Disabled, the sub unit goes from SlotPointMove to Disabled too.
			unitE.ReplaceBattleUnitCombatStateTransition(CUR_STATE,
				parentUnitE.battleUnitCombatStateTransition.TransitTo);
				
			// The move-forbidden flag is only set here, never cleared, so a sub unit inherits the
			// restriction from its parent but not its removal.
			if (_battleContext.LogicService.IsBtlUnitMoveForbidden(parentUnitE)) {
				unitE.isBattleUnitMoveForbidden = true;
			}

		}
	}
		
		
	//Unit Combat Slot Point Move Transition On Enter System
	public class UnitCombatStateSlotPointMoveTransitionOnEnterSystem : ReactiveSystem<BattleEntity> {
		
		/// <summary>
		/// This field is stored but not read by the methods shown in this class.
		/// </summary>
		readonly BattleContext _battleContext;
			
		public UnitCombatStateSlotPointMoveTransitionOnEnterSystem(BattleContext battleContext)
			: base (battleContext) {
				
			_battleContext = battleContext;
		}

		protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context) {
				// This reacts to combat-state transitions, which are separate from the unit-state
				// transitions handled by the systems above.
				return context.CreateCollector(BattleMatcher.BattleUnitCombatStateTransition);
		}

		protected override bool Filter(BattleEntity entity) {
			// This accepts both battle units and DOPE sub units. For a DOPE sub unit,
			// SubUnitDOPECombatStateSlotPointMoveTransitionOnEnterSystem sets the same flag again.
			return entity.hasBattleUnitCombatStateTransition &&
			       entity.battleUnitCombatStateTransition.TransitTo == GameEnums.UnitCombatState.SlotPointMove &&
			       (entity.isBattleUnit||entity.isBattleSubUnitDOPE);
		}

		protected override void Execute(List<BattleEntity> es) {
			foreach (var e in es) {
				// This flag adds the entity to the group that UnitCombatStateSlotPointMoveSystem
				// or SubUnitDOPECombatStateSlotPointMoveSystem polls, depending on the entity's
				// kind.
				e.isBattleUnitCombatStateSlotPointMove = true;
			}
		}
	}	
		
	//Unit Combat Slot Point Move Transition On Exit System
	public class UnitCombatStateSlotPointMoveTransitionOnExitSystem : ReactiveSystem<BattleEntity> {
			
		public UnitCombatStateSlotPointMoveTransitionOnExitSystem(BattleContext battleContext)
			: base (battleContext) { }

		protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context) {
				return context.CreateCollector(BattleMatcher.BattleUnitCombatStateTransition);
		}

		protected override bool Filter(BattleEntity entity) {
			return entity.hasBattleUnitCombatStateTransition &&
			       entity.battleUnitCombatStateTransition.TransitFrom == GameEnums.UnitCombatState.SlotPointMove &&
			       (entity.isBattleUnit||entity.isBattleSubUnitDOPE);
		}

		protected override void Execute(List<BattleEntity> es) {
			foreach (var e in es) {
				// Clearing the flag takes the entity out of those polling groups, so Process stops
				// running for it once it has left SlotPointMove.
				e.isBattleUnitCombatStateSlotPointMove = false;
			}
		}
	}
		
	//Unit DOPE Combat Slot Point Move Transition On Enter System
	public class SubUnitDOPECombatStateSlotPointMoveTransitionOnEnterSystem : ReactiveSystem<BattleEntity> {
		
		readonly BattleContext _battleContext;
			
		public SubUnitDOPECombatStateSlotPointMoveTransitionOnEnterSystem(BattleContext battleContext)
			: base (battleContext) {
				
			_battleContext = battleContext;
		}

		protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context) {
				return context.CreateCollector(BattleMatcher.BattleUnitCombatStateTransition);
		}

		protected override bool Filter(BattleEntity entity) {
			// Unlike the system above, this accepts DOPE sub units only.
			return entity.hasBattleUnitCombatStateTransition &&
			       entity.battleUnitCombatStateTransition.TransitTo == GameEnums.UnitCombatState.SlotPointMove &&
			       entity.isBattleSubUnitDOPE;
		}

		protected override void Execute(List<BattleEntity> es) {
			foreach (var e in es) {
				e.isBattleUnitCombatStateSlotPointMove = true;
			}
		}
	}	
		
	//Unit DOPE Combat Slot Point Move Transition On Exit System
	public class SubUnitDOPECombatStateSlotPointMoveTransitionOnExitSystem : ReactiveSystem<BattleEntity> {

		public SubUnitDOPECombatStateSlotPointMoveTransitionOnExitSystem(BattleContext battleContext)
			: base(battleContext) { }

		protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context) {
				return context.CreateCollector(BattleMatcher.BattleUnitCombatStateTransition);
		}

		protected override bool Filter(BattleEntity entity) {
			return entity.hasBattleUnitCombatStateTransition &&
			       entity.battleUnitCombatStateTransition.TransitFrom == GameEnums.UnitCombatState.SlotPointMove &&
			       entity.isBattleSubUnitDOPE;
		}

		protected override void Execute(List<BattleEntity> entities) {
			foreach (var e in entities) {
				// This clears the SlotPointMove flag for DOPE sub units leaving that combat state.
				e.isBattleUnitCombatStateSlotPointMove = false;
			}
		}
	}
		
	//Unit State Transition Cleanup System
	public class UnitStateTransitionCleanupSystem : ICleanupSystem {

		/// <summary>
		/// This group holds every battle unit that currently carries a unit-state transition.
		/// </summary>
		IGroup<BattleEntity> _units;

		public UnitStateTransitionCleanupSystem(BattleContext battleContext) {
			_units = battleContext.GetGroup(BattleMatcher.AllOf(
				BattleMatcher.BattleUnit,
				BattleMatcher.BattleUnitStateTransition));
		}

		public void Cleanup() {
			foreach (var e in _units.GetEntities()) {
				// This runs in Entitas's cleanup phase, after the reactive systems for the frame
				// have run. Each transition therefore lasts one frame, and the next Replace on the
				// entity acts as a fresh add.
				e.RemoveBattleUnitStateTransition();
			}
		}
	}
		
	//Unit State Transition Cleanup System
	public class SubUnitDOPEStateTransitionCleanupSystem : ICleanupSystem {

		IGroup<BattleEntity> _units;

		public SubUnitDOPEStateTransitionCleanupSystem(BattleContext battleContext) {
			_units = battleContext.GetGroup(BattleMatcher.AllOf(
				BattleMatcher.BattleSubUnitDOPE,
				BattleMatcher.BattleUnitStateTransition));
		}

		public void Cleanup() {
			foreach (var e in _units.GetEntities()) {
				// This does the same for DOPE sub units, so their transitions also last one frame.
				e.RemoveBattleUnitStateTransition();
			}
		}
	}
		
	//Unit Victory State
	public class UnitStateVictorySystem : IExecuteSystem{
			
		/// <summary>
		/// This group holds battle units flagged as in Victory; they are resumed into combat when
		/// the manager allows it.
		/// </summary>
		IGroup<BattleEntity> _units;
		BattleContext _battleContext;
		BattleManagerContext _battleManagerContext;
		readonly List<BattleEntity> _buffer = new List<BattleEntity>();

		public UnitStateVictorySystem(BattleContext battleContext) {
			_battleContext = battleContext;
			_battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);
			_units = _battleContext.GetGroup(
				BattleMatcher.AllOf(
					BattleMatcher.BattleUnit,
					BattleMatcher.BattleUnitStateVictory));
		}
		public void Execute() {
			if (_battleContext.isReadyToDeactivate) return;

			foreach (var e in _units.GetEntities(_buffer)) {
				Process(e);
			}
		}
			
		void Process(BattleEntity e) {

			// Units wait in Victory until the manager's state entity is flagged to continue. Until
			// then, nothing happens and the check repeats every frame.
			if (!_battleManagerContext.btlMgrStateEntity.isBtlMgrStateContinue) return;

			// This starts two transitions at once. The unit state goes from Victory to Combat, and
			// the combat state goes from None to Moving. The exit systems for Victory react to the
			// first transition.
			e.ReplaceBattleUnitStateTransition(GameEnums.UnitState.Victory, GameEnums.UnitState.Combat);
			// None is used as the From value, so no combat-state exit system for a real state
			// reacts to this transition.
			e.ReplaceBattleUnitCombatStateTransition(GameEnums.UnitCombatState.None, GameEnums.UnitCombatState.Moving);

		}
			
	}
		
	//Unit DOPE State Victory
	public class SubUnitDOPEStateVictorySystem : IExecuteSystem{
			
		IGroup<BattleEntity> _units;
		BattleContext _battleContext;
		BattleManagerContext _battleManagerContext;
		readonly List<BattleEntity> _buffer = new List<BattleEntity>();

		public SubUnitDOPEStateVictorySystem(BattleContext battleContext) {
			_battleContext = battleContext;
			_battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);
			_units = _battleContext.GetGroup(
				BattleMatcher.AllOf(
					BattleMatcher.BattleSubUnitDOPE,
					BattleMatcher.BattleUnitStateVictory));
		}
		public void Execute() {
			if (_battleContext.isReadyToDeactivate) return;

			foreach (var e in _units.GetEntities(_buffer)) {
				Process(e);
			}
		}
			
		void Process(BattleEntity e) {

			// A DOPE sub unit resumes only when its parent does. If the parent id points to no
			// entity, it stays in Victory.
			var parentUnitDOPE = _battleContext.GetEntityWithId(e.battleParentUnitDOPEEid.Value);
			if (parentUnitDOPE == null) {
				return;
			}

			// The parent's unit-state transition must leave Victory, as UnitStateVictorySystem's
			// Process sets it. The sub unit only follows while that transition is still present,
			// because the cleanup system removes it at the end of the frame.
			if (!parentUnitDOPE.hasBattleUnitStateTransition ||
			    parentUnitDOPE.battleUnitStateTransition.TransitFrom != GameEnums.UnitState.Victory) {
				return;
			}
			
			// This copies the parent's resume transitions, Victory to Combat and None to Moving,
			// so parent and sub unit enter combat together.
			e.ReplaceBattleUnitStateTransition(GameEnums.UnitState.Victory, GameEnums.UnitState.Combat);
			e.ReplaceBattleUnitCombatStateTransition(GameEnums.UnitCombatState.None, GameEnums.UnitCombatState.Moving);

		}
			
	}
}
