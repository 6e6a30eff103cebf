/*
 * Extends BattleEntity with typed accessors for a run of battle components, each tied to one fixed
 * component index: a getter and has-check over GetComponent and HasComponent, plus Add, Replace
 * and Remove methods. Add and Replace obtain an instance through CreateComponent, fill every field
 * from the arguments, and only then pass it to AddComponent or ReplaceComponent, so the component
 * is complete before Entitas signals the change. Fieldless components are exposed as bool
 * properties that add or remove the component only when the value changes. Listener list
 * components get extra overloads that add or remove a single listener and write the same list back
 * through Replace.
 */
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;

public sealed partial class BattleEntity
{
	/// <summary>
	/// ReplaceComponent in Entitas adds the component when index 248 is empty and swaps it when
	/// occupied, so this call works in either state.
	/// </summary>
	public void ReplaceBattleNonTargetAttackEffectType(GameEnums.EffectTarget newValue)
	{
		var index = 248;
		// CreateComponent can return a recycled instance from the pool for this index, so every
		// field has to be assigned here rather than left to its default.
		var component = (Battle.NonTargetAttackEffectTypeComponent)CreateComponent(index, typeof(Battle.NonTargetAttackEffectTypeComponent));
		component.Value = newValue;
		ReplaceComponent(index, component);
	}

	public void RemoveBattleNonTargetAttackEffectType()
	{
		// Entitas RemoveComponent throws when the entity lacks the component, so callers are
		// expected to know index 248 is present.
		RemoveComponent(248);
	}

	/// <summary>
	/// Reading an absent component throws in Entitas instead of returning null, so check
	/// hasBattleObjectLookupService before using this getter.
	/// </summary>
	public Battle.ObjectLookupServiceComponent battleObjectLookupService { get { return (Battle.ObjectLookupServiceComponent)GetComponent(249); } }
	public bool hasBattleObjectLookupService { get { return HasComponent(249); } }

	/// <summary>
	/// Use this only when the entity does not yet have the component; a second Add on index 249
	/// throws in Entitas, while ReplaceBattleObjectLookupService overwrites safely in both states.
	/// </summary>
	public void AddBattleObjectLookupService(EntityObjectLookup newInstance)
	{
		var index = 249;
		var component = (Battle.ObjectLookupServiceComponent)CreateComponent(index, typeof(Battle.ObjectLookupServiceComponent));
		component.Instance = newInstance;
		AddComponent(index, component);
	}

	public void ReplaceBattleObjectLookupService(EntityObjectLookup newInstance)
	{
		var index = 249;
		var component = (Battle.ObjectLookupServiceComponent)CreateComponent(index, typeof(Battle.ObjectLookupServiceComponent));
		component.Instance = newInstance;
		ReplaceComponent(index, component);
	}

	public void RemoveBattleObjectLookupService()
	{
		RemoveComponent(249);
	}

	/// <summary>
	/// The getter, the has-check and all three mutators for OwnerUnitEID use index 250; changing
	/// the index in one place but not the others would read and write different slots.
	/// </summary>
	public Battle.OwnerUnitEIDComponent battleOwnerUnitEID { get { return (Battle.OwnerUnitEIDComponent)GetComponent(250); } }
	public bool hasBattleOwnerUnitEID { get { return HasComponent(250); } }

	public void AddBattleOwnerUnitEID(int newValue)
	{
		var index = 250;
		var component = (Battle.OwnerUnitEIDComponent)CreateComponent(index, typeof(Battle.OwnerUnitEIDComponent));
		component.Value = newValue;
		AddComponent(index, component);
	}

	public void ReplaceBattleOwnerUnitEID(int newValue)
	{
		var index = 250;
		var component = (Battle.OwnerUnitEIDComponent)CreateComponent(index, typeof(Battle.OwnerUnitEIDComponent));
		component.Value = newValue;
		ReplaceComponent(index, component);
	}

	public void RemoveBattleOwnerUnitEID()
	{
		RemoveComponent(250);
	}

	/// <summary>
	/// Value is a plain int; the listener list for this component lives in its own component at
	/// index 632, not inside this one.
	/// </summary>
	public Battle.ParentUnitDOPEEidComponent battleParentUnitDOPEEid { get { return (Battle.ParentUnitDOPEEidComponent)GetComponent(251); } }
	public bool hasBattleParentUnitDOPEEid { get { return HasComponent(251); } }

	public void AddBattleParentUnitDOPEEid(int newValue)
	{
		var index = 251;
		var component = (Battle.ParentUnitDOPEEidComponent)CreateComponent(index, typeof(Battle.ParentUnitDOPEEidComponent));
		component.Value = newValue;
		AddComponent(index, component);
	}

	public void ReplaceBattleParentUnitDOPEEid(int newValue)
	{
		var index = 251;
		var component = (Battle.ParentUnitDOPEEidComponent)CreateComponent(index, typeof(Battle.ParentUnitDOPEEidComponent));
		component.Value = newValue;
		ReplaceComponent(index, component);
	}

	public void RemoveBattleParentUnitDOPEEid()
	{
		RemoveComponent(251);
	}

	/// <summary>
	/// Holds the IBattleParentUnitDOPEEidListener list; check hasBattleParentUnitDOPEEidListener
	/// before reading it.
	/// </summary>
	public BattleParentUnitDOPEEidListenerComponent battleParentUnitDOPEEidListener { get { return (BattleParentUnitDOPEEidListenerComponent)GetComponent(632); } }
	public bool hasBattleParentUnitDOPEEidListener { get { return HasComponent(632); } }

	/// <summary>
	/// The caller's list is stored by reference, not copied, so later edits to that list change the
	/// component's contents without any Add or Replace event.
	/// </summary>
	public void AddBattleParentUnitDOPEEidListener(List<IBattleParentUnitDOPEEidListener> newValue)
	{
		var index = 632;
		var component = (BattleParentUnitDOPEEidListenerComponent)CreateComponent(index, typeof(BattleParentUnitDOPEEidListenerComponent));
		component.value = newValue;
		AddComponent(index, component);
	}

	public void ReplaceBattleParentUnitDOPEEidListener(List<IBattleParentUnitDOPEEidListener> newValue)
	{
		var index = 632;
		var component = (BattleParentUnitDOPEEidListenerComponent)CreateComponent(index, typeof(BattleParentUnitDOPEEidListenerComponent));
		component.value = newValue;
		ReplaceComponent(index, component);
	}

	public void RemoveBattleParentUnitDOPEEidListener()
	{
		RemoveComponent(632);
	}

	/// <summary>
	/// Appends one listener: it reuses the stored list when the component exists, otherwise starts
	/// a new list, then calls Replace, which adds the component the first time and re-signals it
	/// afterwards. Nothing checks for duplicates, so adding the same listener twice stores it
	/// twice.
	/// </summary>
	public void AddBattleParentUnitDOPEEidListener(IBattleParentUnitDOPEEidListener value)
	{
		var listeners = hasBattleParentUnitDOPEEidListener
			? battleParentUnitDOPEEidListener.value
			: new List<IBattleParentUnitDOPEEidListener>();
		listeners.Add(value);
		ReplaceBattleParentUnitDOPEEidListener(listeners);
	}

	/// <summary>
	/// Reads battleParentUnitDOPEEidListener directly, so the listener component must already
	/// exist. List.Remove drops only the first matching entry and changes nothing when the listener
	/// is absent. Example: with the list holding just A and the default flag, removing A leaves
	/// Count 0 and the component is removed; with removeComponentWhenEmpty false, the empty list is
	/// written back through Replace.
	/// </summary>
	public void RemoveBattleParentUnitDOPEEidListener(IBattleParentUnitDOPEEidListener value, bool removeComponentWhenEmpty = true)
	{
		var listeners = battleParentUnitDOPEEidListener.value;
		listeners.Remove(value);
		if (removeComponentWhenEmpty && listeners.Count == 0)
		{
			RemoveBattleParentUnitDOPEEidListener();
		}
		else
		{
			ReplaceBattleParentUnitDOPEEidListener(listeners);
		}
	}

	/// <summary>
	/// Unlike OwnerUnitEID's plain int, this Value is an ObscuredInt, so the Add and Replace
	/// methods take that type.
	/// </summary>
	public Battle.PeneAttackAttachedUnitEidComponent battlePeneAttackAttachedUnitEid { get { return (Battle.PeneAttackAttachedUnitEidComponent)GetComponent(252); } }
	public bool hasBattlePeneAttackAttachedUnitEid { get { return HasComponent(252); } }

	public void AddBattlePeneAttackAttachedUnitEid(ObscuredInt newValue)
	{
		var index = 252;
		var component = (Battle.PeneAttackAttachedUnitEidComponent)CreateComponent(index, typeof(Battle.PeneAttackAttachedUnitEidComponent));
		component.Value = newValue;
		AddComponent(index, component);
	}

	public void ReplaceBattlePeneAttackAttachedUnitEid(ObscuredInt newValue)
	{
		var index = 252;
		var component = (Battle.PeneAttackAttachedUnitEidComponent)CreateComponent(index, typeof(Battle.PeneAttackAttachedUnitEidComponent));
		component.Value = newValue;
		ReplaceComponent(index, component);
	}

	public void RemoveBattlePeneAttackAttachedUnitEid()
	{
		RemoveComponent(252);
	}

	public Battle.PeneAttackDistanceComponent battlePeneAttackDistance { get { return (Battle.PeneAttackDistanceComponent)GetComponent(253); } }
	public bool hasBattlePeneAttackDistance { get { return HasComponent(253); } }

	/// <summary>
	/// The three ObscuredFloat arguments are positional, StartXPos, then Distance, then Speed;
	/// swapping two of them still compiles, so callers must keep this order.
	/// </summary>
	public void AddBattlePeneAttackDistance(ObscuredFloat newStartXPos, ObscuredFloat newDistance, ObscuredFloat newSpeed)
	{
		var index = 253;
		var component = (Battle.PeneAttackDistanceComponent)CreateComponent(index, typeof(Battle.PeneAttackDistanceComponent));
		component.StartXPos = newStartXPos;
		component.Distance = newDistance;
		component.Speed = newSpeed;
		AddComponent(index, component);
	}

	/// <summary>
	/// Rewrites all three fields at once; to change only Speed, pass the current StartXPos and
	/// Distance back in.
	/// </summary>
	public void ReplaceBattlePeneAttackDistance(ObscuredFloat newStartXPos, ObscuredFloat newDistance, ObscuredFloat newSpeed)
	{
		var index = 253;
		var component = (Battle.PeneAttackDistanceComponent)CreateComponent(index, typeof(Battle.PeneAttackDistanceComponent));
		component.StartXPos = newStartXPos;
		component.Distance = newDistance;
		component.Speed = newSpeed;
		ReplaceComponent(index, component);
	}

	public void RemoveBattlePeneAttackDistance()
	{
		RemoveComponent(253);
	}

	public Battle.PenetrationAttackComponent battlePenetrationAttack { get { return (Battle.PenetrationAttackComponent)GetComponent(254); } }
	public bool hasBattlePenetrationAttack { get { return HasComponent(254); } }

	/// <summary>
	/// The HashSet is stored by reference, so inserting eids into
	/// battlePenetrationAttack.HitUnitEIDs later changes the component in place without a Replace
	/// and without a replace event.
	/// </summary>
	public void AddBattlePenetrationAttack(HashSet<int> newHitUnitEIDs)
	{
		var index = 254;
		var component = (Battle.PenetrationAttackComponent)CreateComponent(index, typeof(Battle.PenetrationAttackComponent));
		component.HitUnitEIDs = newHitUnitEIDs;
		AddComponent(index, component);
	}

	public void ReplaceBattlePenetrationAttack(HashSet<int> newHitUnitEIDs)
	{
		var index = 254;
		var component = (Battle.PenetrationAttackComponent)CreateComponent(index, typeof(Battle.PenetrationAttackComponent));
		component.HitUnitEIDs = newHitUnitEIDs;
		ReplaceComponent(index, component);
	}

	public void RemoveBattlePenetrationAttack()
	{
		RemoveComponent(254);
	}

	public Battle.PenetrationAttackExcludeUnitEidsComponent battlePenetrationAttackExcludeUnitEids { get { return (Battle.PenetrationAttackExcludeUnitEidsComponent)GetComponent(255); } }
	public bool hasBattlePenetrationAttackExcludeUnitEids { get { return HasComponent(255); } }

	/// <summary>
	/// The stored List can hold the same eid more than once, unlike the HashSet used by
	/// PenetrationAttack and PersevereTriggeredWorldUnitEids.
	/// </summary>
	public void AddBattlePenetrationAttackExcludeUnitEids(List<int> newList)
	{
		var index = 255;
		var component = (Battle.PenetrationAttackExcludeUnitEidsComponent)CreateComponent(index, typeof(Battle.PenetrationAttackExcludeUnitEidsComponent));
		component.List = newList;
		AddComponent(index, component);
	}

	public void ReplaceBattlePenetrationAttackExcludeUnitEids(List<int> newList)
	{
		var index = 255;
		var component = (Battle.PenetrationAttackExcludeUnitEidsComponent)CreateComponent(index, typeof(Battle.PenetrationAttackExcludeUnitEidsComponent));
		component.List = newList;
		ReplaceComponent(index, component);
	}

	public void RemoveBattlePenetrationAttackExcludeUnitEids()
	{
		RemoveComponent(255);
	}

	public Battle.PenetrationAttackOnlyForUnitEidsComponent battlePenetrationAttackOnlyForUnitEids { get { return (Battle.PenetrationAttackOnlyForUnitEidsComponent)GetComponent(256); } }
	public bool hasBattlePenetrationAttackOnlyForUnitEids { get { return HasComponent(256); } }

	/// <summary>
	/// Same List&lt;int&gt; shape as the exclude list but at index 256, so the two lists are
	/// independent components and an entity can carry both.
	/// </summary>
	public void AddBattlePenetrationAttackOnlyForUnitEids(List<int> newList)
	{
		var index = 256;
		var component = (Battle.PenetrationAttackOnlyForUnitEidsComponent)CreateComponent(index, typeof(Battle.PenetrationAttackOnlyForUnitEidsComponent));
		component.List = newList;
		AddComponent(index, component);
	}

	public void ReplaceBattlePenetrationAttackOnlyForUnitEids(List<int> newList)
	{
		var index = 256;
		var component = (Battle.PenetrationAttackOnlyForUnitEidsComponent)CreateComponent(index, typeof(Battle.PenetrationAttackOnlyForUnitEidsComponent));
		component.List = newList;
		ReplaceComponent(index, component);
	}

	public void RemoveBattlePenetrationAttackOnlyForUnitEids()
	{
		RemoveComponent(256);
	}

	/// <summary>
	/// The component type here is Battle.PersevereTriggeredWorldUnitEids, whose name has no
	/// Component suffix, but it is accessed the same way as the others.
	/// </summary>
	public Battle.PersevereTriggeredWorldUnitEids battlePersevereTriggeredWorldUnitEids { get { return (Battle.PersevereTriggeredWorldUnitEids)GetComponent(257); } }
	public bool hasBattlePersevereTriggeredWorldUnitEids { get { return HasComponent(257); } }

	/// <summary>
	/// As with the other set-valued components, the HashSet is assigned by reference, and later
	/// edits to it raise no event.
	/// </summary>
	public void AddBattlePersevereTriggeredWorldUnitEids(HashSet<int> newEids)
	{
		var index = 257;
		var component = (Battle.PersevereTriggeredWorldUnitEids)CreateComponent(index, typeof(Battle.PersevereTriggeredWorldUnitEids));
		component.Eids = newEids;
		AddComponent(index, component);
	}

	public void ReplaceBattlePersevereTriggeredWorldUnitEids(HashSet<int> newEids)
	{
		var index = 257;
		var component = (Battle.PersevereTriggeredWorldUnitEids)CreateComponent(index, typeof(Battle.PersevereTriggeredWorldUnitEids));
		component.Eids = newEids;
		ReplaceComponent(index, component);
	}

	public void RemoveBattlePersevereTriggeredWorldUnitEids()
	{
		RemoveComponent(257);
	}

	/// <summary>
	/// Flag property over index 258: the getter is just HasComponent. The setter acts only when the
	/// value differs, so setting true twice never reaches AddComponent twice and setting false on
	/// an absent flag never reaches RemoveComponent, either of which would throw in Entitas.
	/// </summary>
	public bool isBattlePortal
	{
		get { return HasComponent(258); }
		set
		{
			if (value != isBattlePortal)
			{
				var index = 258;
				if (value)
				{
					// Takes a pooled instance when the pool for index 258 holds one, otherwise
					// uses battlePortalComponent; PortalComponent has no fields, so any instance
					// carries the same information.
					var componentPool = GetComponentPool(index);
					IComponent component = componentPool.Count > 0
						? componentPool.Pop()
						: battlePortalComponent;
					AddComponent(index, component);
				}
				else
				{
					RemoveComponent(index);
				}
			}
		}
	}

	/// <summary>
	/// Combat, at 259, and Dead, at 260, are separate flags; setting one leaves the other
	/// untouched, so an entity can have both, either or neither.
	/// </summary>
	public bool isBattlePortalStateCombat
	{
		get { return HasComponent(259); }
		set
		{
			if (value != isBattlePortalStateCombat)
			{
				var index = 259;
				if (value)
				{
					// Same pool-or-battlePortalStateCombatComponent choice as the portal flag;
					// CombatComponent has no fields.
					var componentPool = GetComponentPool(index);
					IComponent component = componentPool.Count > 0
						? componentPool.Pop()
						: battlePortalStateCombatComponent;
					AddComponent(index, component);
				}
				else
				{
					RemoveComponent(index);
				}
			}
		}
	}

	public bool isBattlePortalStateDead
	{
		get { return HasComponent(260); }
		set
		{
			if (value != isBattlePortalStateDead)
			{
				var index = 260;
				if (value)
				{
					// Dead follows the same pattern with its own pool at index 260 and
					// battlePortalStateDeadComponent as the fallback.
					var componentPool = GetComponentPool(index);
					IComponent component = componentPool.Count > 0
						? componentPool.Pop()
						: battlePortalStateDeadComponent;
					AddComponent(index, component);
				}
				else
				{
					RemoveComponent(index);
				}
			}
		}
	}

	public Battle.PortalState.TransitionComponent battlePortalStateTransition { get { return (Battle.PortalState.TransitionComponent)GetComponent(261); } }
	public bool hasBattlePortalStateTransition { get { return HasComponent(261); } }

	/// <summary>
	/// Both arguments are GameEnums.PortalState, so swapping them compiles; TransitFrom comes first
	/// and TransitTo second.
	/// </summary>
	public void AddBattlePortalStateTransition(GameEnums.PortalState newTransitFrom, GameEnums.PortalState newTransitTo)
	{
		var index = 261;
		var component = (Battle.PortalState.TransitionComponent)CreateComponent(index, typeof(Battle.PortalState.TransitionComponent));
		component.TransitFrom = newTransitFrom;
		component.TransitTo = newTransitTo;
		AddComponent(index, component);
	}

	public void ReplaceBattlePortalStateTransition(GameEnums.PortalState newTransitFrom, GameEnums.PortalState newTransitTo)
	{
		var index = 261;
		var component = (Battle.PortalState.TransitionComponent)CreateComponent(index, typeof(Battle.PortalState.TransitionComponent));
		component.TransitFrom = newTransitFrom;
		component.TransitTo = newTransitTo;
		ReplaceComponent(index, component);
	}

	public void RemoveBattlePortalStateTransition()
	{
		RemoveComponent(261);
	}

	/// <summary>
	/// The transition listener list is a separate component at index 633 holding
	/// IBattlePortalStateTransitionListener entries.
	/// </summary>
	public BattlePortalStateTransitionListenerComponent battlePortalStateTransitionListener { get { return (BattlePortalStateTransitionListenerComponent)GetComponent(633); } }
	public bool hasBattlePortalStateTransitionListener { get { return HasComponent(633); } }

	public void AddBattlePortalStateTransitionListener(List<IBattlePortalStateTransitionListener> newValue)
	{
		var index = 633;
		var component = (BattlePortalStateTransitionListenerComponent)CreateComponent(index, typeof(BattlePortalStateTransitionListenerComponent));
		component.value = newValue;
		AddComponent(index, component);
	}

	public void ReplaceBattlePortalStateTransitionListener(List<IBattlePortalStateTransitionListener> newValue)
	{
		var index = 633;
		var component = (BattlePortalStateTransitionListenerComponent)CreateComponent(index, typeof(BattlePortalStateTransitionListenerComponent));
		component.value = newValue;
		ReplaceComponent(index, component);
	}

	public void RemoveBattlePortalStateTransitionListener()
	{
		RemoveComponent(633);
	}

	/// <summary>
	/// Same pattern as the ParentUnitDOPEEid helper: reuse or create the list, append without a
	/// duplicate check, then Replace to add or re-signal the component.
	/// </summary>
	public void AddBattlePortalStateTransitionListener(IBattlePortalStateTransitionListener value)
	{
		var listeners = hasBattlePortalStateTransitionListener
			? battlePortalStateTransitionListener.value
			: new List<IBattlePortalStateTransitionListener>();
		listeners.Add(value);
		ReplaceBattlePortalStateTransitionListener(listeners);
	}

	/// <summary>
	/// Requires the listener component at 633 to be present; an empty list either removes it or,
	/// with removeComponentWhenEmpty false, is written back empty.
	/// </summary>
	public void RemoveBattlePortalStateTransitionListener(IBattlePortalStateTransitionListener value, bool removeComponentWhenEmpty = true)
	{
		var listeners = battlePortalStateTransitionListener.value;
		listeners.Remove(value);
		if (removeComponentWhenEmpty && listeners.Count == 0)
		{
			RemoveBattlePortalStateTransitionListener();
		}
		else
		{
			ReplaceBattlePortalStateTransitionListener(listeners);
		}
	}

	public Battle.ProtectorInstComponent battleProtectorInst { get { return (Battle.ProtectorInstComponent)GetComponent(262); } }
	public bool hasBattleProtectorInst { get { return HasComponent(262); } }

	/// <summary>
	/// OwnerEID is a plain int while MaxProtectCount and Duration are obscured types; the three
	/// values are positional and all set before AddComponent.
	/// </summary>
	public void AddBattleProtectorInst(int newOwnerEID, ObscuredInt newMaxProtectCount, ObscuredFloat newDuration)
	{
		var index = 262;
		var component = (Battle.ProtectorInstComponent)CreateComponent(index, typeof(Battle.ProtectorInstComponent));
		component.OwnerEID = newOwnerEID;
		component.MaxProtectCount = newMaxProtectCount;
		component.Duration = newDuration;
		AddComponent(index, component);
	}

	public void ReplaceBattleProtectorInst(int newOwnerEID, ObscuredInt newMaxProtectCount, ObscuredFloat newDuration)
	{
		var index = 262;
		var component = (Battle.ProtectorInstComponent)CreateComponent(index, typeof(Battle.ProtectorInstComponent));
		component.OwnerEID = newOwnerEID;
		component.MaxProtectCount = newMaxProtectCount;
		component.Duration = newDuration;
		ReplaceComponent(index, component);
	}

	public void RemoveBattleProtectorInst()
	{
		RemoveComponent(262);
	}

	public Battle.Proxy.AddHealBonusPctComponent battleProxyAddHealBonusPct { get { return (Battle.Proxy.AddHealBonusPctComponent)GetComponent(263); } }
	public bool hasBattleProxyAddHealBonusPct { get { return HasComponent(263); } }

	/// <summary>
	/// TargetUnitEid comes first, then BonusPct as an ObscuredFloat; a plain float argument
	/// converts to ObscuredFloat implicitly through the library's operator.
	/// </summary>
	public void AddBattleProxyAddHealBonusPct(int newTargetUnitEid, ObscuredFloat newBonusPct)
	{
		var index = 263;
		var component = (Battle.Proxy.AddHealBonusPctComponent)CreateComponent(index, typeof(Battle.Proxy.AddHealBonusPctComponent));
		component.TargetUnitEid = newTargetUnitEid;
		component.BonusPct = newBonusPct;
		AddComponent(index, component);
	}

	public void ReplaceBattleProxyAddHealBonusPct(int newTargetUnitEid, ObscuredFloat newBonusPct)
	{
		var index = 263;
		var component = (Battle.Proxy.AddHealBonusPctComponent)CreateComponent(index, typeof(Battle.Proxy.AddHealBonusPctComponent));
		component.TargetUnitEid = newTargetUnitEid;
		component.BonusPct = newBonusPct;
		ReplaceComponent(index, component);
	}

	public void RemoveBattleProxyAddHealBonusPct()
	{
		RemoveComponent(263);
	}

	/// <summary>
	/// Listener list at index 634 for IBattleProxyAnyJoinUnitListener, stored and edited the same
	/// way as the other listener lists here.
	/// </summary>
	public BattleProxyAnyJoinUnitListenerComponent battleProxyAnyJoinUnitListener { get { return (BattleProxyAnyJoinUnitListenerComponent)GetComponent(634); } }
	public bool hasBattleProxyAnyJoinUnitListener { get { return HasComponent(634); } }

	public void AddBattleProxyAnyJoinUnitListener(List<IBattleProxyAnyJoinUnitListener> newValue)
	{
		var index = 634;
		var component = (BattleProxyAnyJoinUnitListenerComponent)CreateComponent(index, typeof(BattleProxyAnyJoinUnitListenerComponent));
		component.value = newValue;
		AddComponent(index, component);
	}

	public void ReplaceBattleProxyAnyJoinUnitListener(List<IBattleProxyAnyJoinUnitListener> newValue)
	{
		var index = 634;
		var component = (BattleProxyAnyJoinUnitListenerComponent)CreateComponent(index, typeof(BattleProxyAnyJoinUnitListenerComponent));
		component.value = newValue;
		ReplaceComponent(index, component);
	}

	public void RemoveBattleProxyAnyJoinUnitListener()
	{
		RemoveComponent(634);
	}

	/// <summary>
	/// Appends without a duplicate check; Replace either creates the component on first use or
	/// re-signals it with the same list instance.
	/// </summary>
	public void AddBattleProxyAnyJoinUnitListener(IBattleProxyAnyJoinUnitListener value)
	{
		var listeners = hasBattleProxyAnyJoinUnitListener
			? battleProxyAnyJoinUnitListener.value
			: new List<IBattleProxyAnyJoinUnitListener>();
		listeners.Add(value);
		ReplaceBattleProxyAnyJoinUnitListener(listeners);
	}

	/// <summary>
	/// Needs the component at 634 to exist; removing the last listener drops the component unless
	/// removeComponentWhenEmpty is false.
	/// </summary>
	public void RemoveBattleProxyAnyJoinUnitListener(IBattleProxyAnyJoinUnitListener value, bool removeComponentWhenEmpty = true)
	{
		var listeners = battleProxyAnyJoinUnitListener.value;
		listeners.Remove(value);
		if (removeComponentWhenEmpty && listeners.Count == 0)
		{
			RemoveBattleProxyAnyJoinUnitListener();
		}
		else
		{
			ReplaceBattleProxyAnyJoinUnitListener(listeners);
		}
	}

	/// <summary>
	/// Listener list at index 635 for IBattleProxyAnySwapUnitListener, independent of the join
	/// listener list at 634.
	/// </summary>
	public BattleProxyAnySwapUnitListenerComponent battleProxyAnySwapUnitListener { get { return (BattleProxyAnySwapUnitListenerComponent)GetComponent(635); } }
	public bool hasBattleProxyAnySwapUnitListener { get { return HasComponent(635); } }

	public void AddBattleProxyAnySwapUnitListener(List<IBattleProxyAnySwapUnitListener> newValue)
	{
		var index = 635;
		var component = (BattleProxyAnySwapUnitListenerComponent)CreateComponent(index, typeof(BattleProxyAnySwapUnitListenerComponent));
		component.value = newValue;
		AddComponent(index, component);
	}

	public void ReplaceBattleProxyAnySwapUnitListener(List<IBattleProxyAnySwapUnitListener> newValue)
	{
		var index = 635;
		var component = (BattleProxyAnySwapUnitListenerComponent)CreateComponent(index, typeof(BattleProxyAnySwapUnitListenerComponent));
		component.value = newValue;
		ReplaceComponent(index, component);
	}

	public void RemoveBattleProxyAnySwapUnitListener()
	{
		RemoveComponent(635);
	}

	/// <summary>
	/// Same reuse-or-create, append, then Replace sequence as the join listener helper.
	/// </summary>
	public void AddBattleProxyAnySwapUnitListener(IBattleProxyAnySwapUnitListener value)
	{
		var listeners = hasBattleProxyAnySwapUnitListener
			? battleProxyAnySwapUnitListener.value
			: new List<IBattleProxyAnySwapUnitListener>();
		listeners.Add(value);
		ReplaceBattleProxyAnySwapUnitListener(listeners);
	}

	/// <summary>
	/// Requires the component at 635; a listener that is not in the list leaves it unchanged, but
	/// Replace still runs unless the list is empty and the flag is true.
	/// </summary>
	public void RemoveBattleProxyAnySwapUnitListener(IBattleProxyAnySwapUnitListener value, bool removeComponentWhenEmpty = true)
	{
		var listeners = battleProxyAnySwapUnitListener.value;
		listeners.Remove(value);
		if (removeComponentWhenEmpty && listeners.Count == 0)
		{
			RemoveBattleProxyAnySwapUnitListener();
		}
		else
		{
			ReplaceBattleProxyAnySwapUnitListener(listeners);
		}
	}

	public Battle.Proxy.CCCastUnitEidComponent battleProxyCCCastUnitEid { get { return (Battle.Proxy.CCCastUnitEidComponent)GetComponent(264); } }
	public bool hasBattleProxyCCCastUnitEid { get { return HasComponent(264); } }

	/// <summary>
	/// Value is a plain int, stored at index 264 separately from the CC component at 265, so each
	/// can be added or removed on its own.
	/// </summary>
	public void AddBattleProxyCCCastUnitEid(int newValue)
	{
		var index = 264;
		var component = (Battle.Proxy.CCCastUnitEidComponent)CreateComponent(index, typeof(Battle.Proxy.CCCastUnitEidComponent));
		component.Value = newValue;
		AddComponent(index, component);
	}

	public void ReplaceBattleProxyCCCastUnitEid(int newValue)
	{
		var index = 264;
		var component = (Battle.Proxy.CCCastUnitEidComponent)CreateComponent(index, typeof(Battle.Proxy.CCCastUnitEidComponent));
		component.Value = newValue;
		ReplaceComponent(index, component);
	}

	public void RemoveBattleProxyCCCastUnitEid()
	{
		RemoveComponent(264);
	}

	public Battle.Proxy.CCComponent battleProxyCC { get { return (Battle.Proxy.CCComponent)GetComponent(265); } }
	public bool hasBattleProxyCC { get { return HasComponent(265); } }

	/// <summary>
	/// UnitEid, CCType and Duration are positional; the three values are written together, so
	/// Replace needs all of them even when only one changes.
	/// </summary>
	public void AddBattleProxyCC(int newUnitEid, GameEnums.CCType newCCType, ObscuredFloat newDuration)
	{
		var index = 265;
		var component = (Battle.Proxy.CCComponent)CreateComponent(index, typeof(Battle.Proxy.CCComponent));
		component.UnitEid = newUnitEid;
		component.CCType = newCCType;
		component.Duration = newDuration;
		AddComponent(index, component);
	}

	public void ReplaceBattleProxyCC(int newUnitEid, GameEnums.CCType newCCType, ObscuredFloat newDuration)
	{
		var index = 265;
		var component = (Battle.Proxy.CCComponent)CreateComponent(index, typeof(Battle.Proxy.CCComponent));
		component.UnitEid = newUnitEid;
		component.CCType = newCCType;
		component.Duration = newDuration;
		ReplaceComponent(index, component);
	}

	public void RemoveBattleProxyCC()
	{
		RemoveComponent(265);
	}

	/// <summary>
	/// Read access to the UnitData held at index 266; check hasBattleProxyCurseCastUnitData before
	/// reading, since an absent component throws.
	/// </summary>
	public Battle.Proxy.CurseCastUnitDataComponent battleProxyCurseCastUnitData { get { return (Battle.Proxy.CurseCastUnitDataComponent)GetComponent(266); } }
	public bool hasBattleProxyCurseCastUnitData { get { return HasComponent(266); } }
}
