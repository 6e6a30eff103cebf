/*
 * Gives WorldEntity typed accessors for a run of Entitas components: UI total stats, party-info
 * update requests, unit levels, power and ascend or gear availability values, two tag flags, and
 * observer lists. Each component kind is bound to one fixed integer index, and its getter,
 * has-check, Add, Replace and Remove all call the Entitas Entity methods with that same index. Add
 * and Replace build the instance with CreateComponent, fill its fields, and only then hand it to
 * AddComponent or ReplaceComponent, so subscribers see a fully set component. Listener components
 * hold a list of observer interfaces; the single-observer Add and Remove overloads edit that list
 * and re-replace the component so the change is published.
 */
using System;
using System.Collections.Generic;
using Entitas;
using CodeStage.AntiCheat.ObscuredTypes;

public sealed partial class WorldEntity : Entity, IIdEntity
{
	/// <summary>
	/// ReplaceComponent adds the component when the entity lacks index 277 and swaps it when
	/// present, so callers need no presence check before using Replace.
	/// </summary>
	public void ReplaceWorldUIStatTotalIgnoreDef(ObscuredFloat newValue) {
		var index = 277;
		// CreateComponent may hand back a recycled instance from this index's pool, so every field
		// must be assigned here before the component is attached, or stale data from an earlier
		// use would leak through.
		var component = (World.UIStat.TotalIgnoreDefComponent)CreateComponent(index, typeof(World.UIStat.TotalIgnoreDefComponent));
		component.Value = newValue;
		ReplaceComponent(index, component);
	}
	/// <summary>
	/// Entitas fails when removing an index the entity does not have, so callers should confirm the
	/// component is present before calling this.
	/// </summary>
	public void RemoveWorldUIStatTotalIgnoreDef() {
		RemoveComponent(277);
	}
	/// <summary>
	/// The observer list for the total-ignore-def value sits under its own index, 497, apart from
	/// the value at 277; all accessors for it must use the same number.
	/// </summary>
	public WorldUIStatTotalIgnoreDefListenerComponent worldUIStatTotalIgnoreDefListener { get { return (WorldUIStatTotalIgnoreDefListenerComponent)GetComponent(497); } }
	public bool hasWorldUIStatTotalIgnoreDefListener { get { return HasComponent(497); } }

	/// <summary>
	/// Stores the given list by reference; AddComponent fails if index 497 is already present, so
	/// use Replace or the single-observer overload when a list may already exist.
	/// </summary>
	public void AddWorldUIStatTotalIgnoreDefListener(List<IWorldUIStatTotalIgnoreDefListener> newValue) {
		var index = 497;
		var component = (WorldUIStatTotalIgnoreDefListenerComponent)CreateComponent(index, typeof(WorldUIStatTotalIgnoreDefListenerComponent));
		component.value = newValue;
		AddComponent(index, component);
	}

	public void ReplaceWorldUIStatTotalIgnoreDefListener(List<IWorldUIStatTotalIgnoreDefListener> newValue) {
		var index = 497;
		var component = (WorldUIStatTotalIgnoreDefListenerComponent)CreateComponent(index, typeof(WorldUIStatTotalIgnoreDefListenerComponent));
		component.value = newValue;
		ReplaceComponent(index, component);
	}

	public void RemoveWorldUIStatTotalIgnoreDefListener() {
		RemoveComponent(497);
	}

	/// <summary>
	/// Reuses the list held by the current listener component when there is one, so earlier
	/// observers are kept; with none, it starts an empty list. The observer is appended with no
	/// duplicate check, so adding the same observer twice stores it twice. Replace then wraps that
	/// list in a fresh component so the entity records the change.
	/// </summary>
	public void AddWorldUIStatTotalIgnoreDefListener(IWorldUIStatTotalIgnoreDefListener value) {
		var list = hasWorldUIStatTotalIgnoreDefListener
					   ? worldUIStatTotalIgnoreDefListener.value
					   : new List<IWorldUIStatTotalIgnoreDefListener>();
		list.Add(value);
		ReplaceWorldUIStatTotalIgnoreDefListener(list);
	}

	/// <summary>
	/// Requires the listener component to exist, since its getter is read with no has-check.
	/// List.Remove drops only the first match and does nothing when the observer is absent.
	/// Example: list [A, B], remove A leaves [B] and the component is replaced; removing B next
	/// leaves [] and, with the default flag, the whole component at 497 is removed. Passing false
	/// keeps an empty listener component attached.
	/// </summary>
	public void RemoveWorldUIStatTotalIgnoreDefListener(IWorldUIStatTotalIgnoreDefListener value, bool removeComponentWhenEmpty = true) {
		var list = worldUIStatTotalIgnoreDefListener.value;
		list.Remove(value);
		if (removeComponentWhenEmpty && list.Count == 0) {
			RemoveWorldUIStatTotalIgnoreDefListener();
		} else {
			ReplaceWorldUIStatTotalIgnoreDefListener(list);
		}
	}

	/// <summary>
	/// GetComponent fails on an entity without index 278, so gate reads on hasWorldUIStatTotalPene.
	/// </summary>
	public World.UIStat.TotalPeneComponent worldUIStatTotalPene { get { return (World.UIStat.TotalPeneComponent)GetComponent(278); } }
	public bool hasWorldUIStatTotalPene { get { return HasComponent(278); } }

	/// <summary>
	/// AddComponent fails if index 278 is already present, unlike ReplaceWorldUIStatTotalPene,
	/// which adds or swaps.
	/// </summary>
	public void AddWorldUIStatTotalPene(ObscuredFloat newValue) {
		var index = 278;
		var component = (World.UIStat.TotalPeneComponent)CreateComponent(index, typeof(World.UIStat.TotalPeneComponent));
		component.Value = newValue;
		AddComponent(index, component);
	}

	public void ReplaceWorldUIStatTotalPene(ObscuredFloat newValue) {
		var index = 278;
		var component = (World.UIStat.TotalPeneComponent)CreateComponent(index, typeof(World.UIStat.TotalPeneComponent));
		component.Value = newValue;
		ReplaceComponent(index, component);
	}

	public void RemoveWorldUIStatTotalPene() {
		RemoveComponent(278);
	}
	/// <summary>
	/// Observer list for TotalPene at index 498, managed with the same append-and-replace pattern
	/// as the other listener lists.
	/// </summary>
	public WorldUIStatTotalPeneListenerComponent worldUIStatTotalPeneListener { get { return (WorldUIStatTotalPeneListenerComponent)GetComponent(498); } }
	public bool hasWorldUIStatTotalPeneListener { get { return HasComponent(498); } }

	public void AddWorldUIStatTotalPeneListener(List<IWorldUIStatTotalPeneListener> newValue) {
		var index = 498;
		var component = (WorldUIStatTotalPeneListenerComponent)CreateComponent(index, typeof(WorldUIStatTotalPeneListenerComponent));
		component.value = newValue;
		AddComponent(index, component);
	}

	public void ReplaceWorldUIStatTotalPeneListener(List<IWorldUIStatTotalPeneListener> newValue) {
		var index = 498;
		var component = (WorldUIStatTotalPeneListenerComponent)CreateComponent(index, typeof(WorldUIStatTotalPeneListenerComponent));
		component.value = newValue;
		ReplaceComponent(index, component);
	}

	public void RemoveWorldUIStatTotalPeneListener() {
		RemoveComponent(498);
	}

	/// <summary>
	/// A missing listener component starts a new list; an existing one is extended in place and
	/// then republished through Replace.
	/// </summary>
	public void AddWorldUIStatTotalPeneListener(IWorldUIStatTotalPeneListener value) {
		var list = hasWorldUIStatTotalPeneListener
					   ? worldUIStatTotalPeneListener.value
					   : new List<IWorldUIStatTotalPeneListener>();
		list.Add(value);
		ReplaceWorldUIStatTotalPeneListener(list);
	}

	/// <summary>
	/// The component at 498 must exist before this call; an emptied list removes the component
	/// unless removeComponentWhenEmpty is false.
	/// </summary>
	public void RemoveWorldUIStatTotalPeneListener(IWorldUIStatTotalPeneListener value, bool removeComponentWhenEmpty = true) {
		var list = worldUIStatTotalPeneListener.value;
		list.Remove(value);
		if (removeComponentWhenEmpty && list.Count == 0) {
			RemoveWorldUIStatTotalPeneListener();
		} else {
			ReplaceWorldUIStatTotalPeneListener(list);
		}
	}
	/// <summary>
	/// Reads the TotalRes value at index 279; check hasWorldUIStatTotalRes first, since reading an
	/// absent index fails.
	/// </summary>
	public World.UIStat.TotalResComponent worldUIStatTotalRes { get { return (World.UIStat.TotalResComponent)GetComponent(279); } }
	public bool hasWorldUIStatTotalRes { get { return HasComponent(279); } }

	public void AddWorldUIStatTotalRes(ObscuredFloat newValue) {
		var index = 279;
		var component = (World.UIStat.TotalResComponent)CreateComponent(index, typeof(World.UIStat.TotalResComponent));
		component.Value = newValue;
		AddComponent(index, component);
	}

	public void ReplaceWorldUIStatTotalRes(ObscuredFloat newValue) {
		var index = 279;
		var component = (World.UIStat.TotalResComponent)CreateComponent(index, typeof(World.UIStat.TotalResComponent));
		component.Value = newValue;
		ReplaceComponent(index, component);
	}

	public void RemoveWorldUIStatTotalRes() {
		RemoveComponent(279);
	}
	/// <summary>
	/// Observer list for TotalRes at index 499.
	/// </summary>
	public WorldUIStatTotalResListenerComponent worldUIStatTotalResListener { get { return (WorldUIStatTotalResListenerComponent)GetComponent(499); } }
	public bool hasWorldUIStatTotalResListener { get { return HasComponent(499); } }

	public void AddWorldUIStatTotalResListener(List<IWorldUIStatTotalResListener> newValue) {
		var index = 499;
		var component = (WorldUIStatTotalResListenerComponent)CreateComponent(index, typeof(WorldUIStatTotalResListenerComponent));
		component.value = newValue;
		AddComponent(index, component);
	}

	public void ReplaceWorldUIStatTotalResListener(List<IWorldUIStatTotalResListener> newValue) {
		var index = 499;
		var component = (WorldUIStatTotalResListenerComponent)CreateComponent(index, typeof(WorldUIStatTotalResListenerComponent));
		component.value = newValue;
		ReplaceComponent(index, component);
	}

	public void RemoveWorldUIStatTotalResListener() {
		RemoveComponent(499);
	}

	/// <summary>
	/// Appends without a duplicate check, then replaces so the entity sees the updated list.
	/// </summary>
	public void AddWorldUIStatTotalResListener(IWorldUIStatTotalResListener value) {
		var list = hasWorldUIStatTotalResListener
					   ? worldUIStatTotalResListener.value
					   : new List<IWorldUIStatTotalResListener>();
		list.Add(value);
		ReplaceWorldUIStatTotalResListener(list);
	}

	/// <summary>
	/// Fails if no listener component is present; removing the last observer drops index 499 by
	/// default.
	/// </summary>
	public void RemoveWorldUIStatTotalResListener(IWorldUIStatTotalResListener value, bool removeComponentWhenEmpty = true) {
		var list = worldUIStatTotalResListener.value;
		list.Remove(value);
		if (removeComponentWhenEmpty && list.Count == 0) {
			RemoveWorldUIStatTotalResListener();
		} else {
			ReplaceWorldUIStatTotalResListener(list);
		}
	}
	/// <summary>
	/// Holds two fields, PartyID and ExcludeDefaultParty, which both the Add and Replace forms set
	/// together.
	/// </summary>
	public World.UIStat.UpdatePartyInfoComponent worldUIStatUpdatePartyInfo { get { return (World.UIStat.UpdatePartyInfoComponent)GetComponent(280); } }
	public bool hasWorldUIStatUpdatePartyInfo { get { return HasComponent(280); } }

	public void AddWorldUIStatUpdatePartyInfo(string newPartyID, bool newExcludeDefaultParty) {
		var index = 280;
		var component = (World.UIStat.UpdatePartyInfoComponent)CreateComponent(index, typeof(World.UIStat.UpdatePartyInfoComponent));
		component.PartyID = newPartyID;
		component.ExcludeDefaultParty = newExcludeDefaultParty;
		AddComponent(index, component);
	}

	/// <summary>
	/// Both arguments are required, so changing one field means passing the current value of the
	/// other; PartyID is stored as given, null included.
	/// </summary>
	public void ReplaceWorldUIStatUpdatePartyInfo(string newPartyID, bool newExcludeDefaultParty) {
		var index = 280;
		var component = (World.UIStat.UpdatePartyInfoComponent)CreateComponent(index, typeof(World.UIStat.UpdatePartyInfoComponent));
		component.PartyID = newPartyID;
		component.ExcludeDefaultParty = newExcludeDefaultParty;
		ReplaceComponent(index, component);
	}

	public void RemoveWorldUIStatUpdatePartyInfo() {
		RemoveComponent(280);
	}
	public World.Unit.ActiveSkillCurrentIDComponent worldUnitActiveSkillCurrentID { get { return (World.Unit.ActiveSkillCurrentIDComponent)GetComponent(281); } }
	public bool hasWorldUnitActiveSkillCurrentID { get { return HasComponent(281); } }

	/// <summary>
	/// The IDs list is assigned by reference; later edits to the caller's list change the component
	/// contents without passing through ReplaceComponent.
	/// </summary>
	public void AddWorldUnitActiveSkillCurrentID(List<string> newIDs) {
		var index = 281;
		var component = (World.Unit.ActiveSkillCurrentIDComponent)CreateComponent(index, typeof(World.Unit.ActiveSkillCurrentIDComponent));
		component.IDs = newIDs;
		AddComponent(index, component);
	}

	/// <summary>
	/// Swapping in a new list through Replace is the path that goes through ReplaceComponent;
	/// mutating the held list does not.
	/// </summary>
	public void ReplaceWorldUnitActiveSkillCurrentID(List<string> newIDs) {
		var index = 281;
		var component = (World.Unit.ActiveSkillCurrentIDComponent)CreateComponent(index, typeof(World.Unit.ActiveSkillCurrentIDComponent));
		component.IDs = newIDs;
		ReplaceComponent(index, component);
	}

	public void RemoveWorldUnitActiveSkillCurrentID() {
		RemoveComponent(281);
	}
	/// <summary>
	/// Observer list at index 500, handled with the same append-and-replace pattern.
	/// </summary>
	public WorldUnitAnyAscendAvailListenerComponent worldUnitAnyAscendAvailListener { get { return (WorldUnitAnyAscendAvailListenerComponent)GetComponent(500); } }
	public bool hasWorldUnitAnyAscendAvailListener { get { return HasComponent(500); } }

	public void AddWorldUnitAnyAscendAvailListener(List<IWorldUnitAnyAscendAvailListener> newValue) {
		var index = 500;
		var component = (WorldUnitAnyAscendAvailListenerComponent)CreateComponent(index, typeof(WorldUnitAnyAscendAvailListenerComponent));
		component.value = newValue;
		AddComponent(index, component);
	}

	public void ReplaceWorldUnitAnyAscendAvailListener(List<IWorldUnitAnyAscendAvailListener> newValue) {
		var index = 500;
		var component = (WorldUnitAnyAscendAvailListenerComponent)CreateComponent(index, typeof(WorldUnitAnyAscendAvailListenerComponent));
		component.value = newValue;
		ReplaceComponent(index, component);
	}

	public void RemoveWorldUnitAnyAscendAvailListener() {
		RemoveComponent(500);
	}

	/// <summary>
	/// An absent component at 500 starts a fresh list; otherwise the existing list is extended and
	/// republished.
	/// </summary>
	public void AddWorldUnitAnyAscendAvailListener(IWorldUnitAnyAscendAvailListener value) {
		var list = hasWorldUnitAnyAscendAvailListener
					   ? worldUnitAnyAscendAvailListener.value
					   : new List<IWorldUnitAnyAscendAvailListener>();
		list.Add(value);
		ReplaceWorldUnitAnyAscendAvailListener(list);
	}

	/// <summary>
	/// The component at 500 must exist; an emptied list removes it unless the flag is false.
	/// </summary>
	public void RemoveWorldUnitAnyAscendAvailListener(IWorldUnitAnyAscendAvailListener value, bool removeComponentWhenEmpty = true) {
		var list = worldUnitAnyAscendAvailListener.value;
		list.Remove(value);
		if (removeComponentWhenEmpty && list.Count == 0) {
			RemoveWorldUnitAnyAscendAvailListener();
		} else {
			ReplaceWorldUnitAnyAscendAvailListener(list);
		}
	}
	/// <summary>
	/// Observer list at index 501.
	/// </summary>
	public WorldUnitAnyGuidListenerComponent worldUnitAnyGuidListener { get { return (WorldUnitAnyGuidListenerComponent)GetComponent(501); } }
	public bool hasWorldUnitAnyGuidListener { get { return HasComponent(501); } }

	public void AddWorldUnitAnyGuidListener(List<IWorldUnitAnyGuidListener> newValue) {
		var index = 501;
		var component = (WorldUnitAnyGuidListenerComponent)CreateComponent(index, typeof(WorldUnitAnyGuidListenerComponent));
		component.value = newValue;
		AddComponent(index, component);
	}

	public void ReplaceWorldUnitAnyGuidListener(List<IWorldUnitAnyGuidListener> newValue) {
		var index = 501;
		var component = (WorldUnitAnyGuidListenerComponent)CreateComponent(index, typeof(WorldUnitAnyGuidListenerComponent));
		component.value = newValue;
		ReplaceComponent(index, component);
	}

	public void RemoveWorldUnitAnyGuidListener() {
		RemoveComponent(501);
	}

	/// <summary>
	/// Appends without checking for duplicates, then replaces to publish the list.
	/// </summary>
	public void AddWorldUnitAnyGuidListener(IWorldUnitAnyGuidListener value) {
		var list = hasWorldUnitAnyGuidListener
					   ? worldUnitAnyGuidListener.value
					   : new List<IWorldUnitAnyGuidListener>();
		list.Add(value);
		ReplaceWorldUnitAnyGuidListener(list);
	}

	/// <summary>
	/// Requires index 501 present; List.Remove only drops the first matching observer.
	/// </summary>
	public void RemoveWorldUnitAnyGuidListener(IWorldUnitAnyGuidListener value, bool removeComponentWhenEmpty = true) {
		var list = worldUnitAnyGuidListener.value;
		list.Remove(value);
		if (removeComponentWhenEmpty && list.Count == 0) {
			RemoveWorldUnitAnyGuidListener();
		} else {
			ReplaceWorldUnitAnyGuidListener(list);
		}
	}
	/// <summary>
	/// Reads index 282, which holds two independent flags, Dirty and Avail.
	/// </summary>
	public World.Unit.AscendAvailComponent worldUnitAscendAvail { get { return (World.Unit.AscendAvailComponent)GetComponent(282); } }
	public bool hasWorldUnitAscendAvail { get { return HasComponent(282); } }

	/// <summary>
	/// Both flags are set at once; AddComponent fails if index 282 is already present.
	/// </summary>
	public void AddWorldUnitAscendAvail(bool newDirty, bool newAvail) {
		var index = 282;
		var component = (World.Unit.AscendAvailComponent)CreateComponent(index, typeof(World.Unit.AscendAvailComponent));
		component.Dirty = newDirty;
		component.Avail = newAvail;
		AddComponent(index, component);
	}

	/// <summary>
	/// Both flags are overwritten, so to clear only Dirty pass the current Avail back in, for
	/// example ReplaceWorldUnitAscendAvail(false, worldUnitAscendAvail.Avail), which reads the old
	/// value before the swap.
	/// </summary>
	public void ReplaceWorldUnitAscendAvail(bool newDirty, bool newAvail) {
		var index = 282;
		var component = (World.Unit.AscendAvailComponent)CreateComponent(index, typeof(World.Unit.AscendAvailComponent));
		component.Dirty = newDirty;
		component.Avail = newAvail;
		ReplaceComponent(index, component);
	}

	public void RemoveWorldUnitAscendAvail() {
		RemoveComponent(282);
	}
	/// <summary>
	/// Observer list for AscendAvail at index 502.
	/// </summary>
	public WorldUnitAscendAvailListenerComponent worldUnitAscendAvailListener { get { return (WorldUnitAscendAvailListenerComponent)GetComponent(502); } }
	public bool hasWorldUnitAscendAvailListener { get { return HasComponent(502); } }

	public void AddWorldUnitAscendAvailListener(List<IWorldUnitAscendAvailListener> newValue) {
		var index = 502;
		var component = (WorldUnitAscendAvailListenerComponent)CreateComponent(index, typeof(WorldUnitAscendAvailListenerComponent));
		component.value = newValue;
		AddComponent(index, component);
	}

	public void ReplaceWorldUnitAscendAvailListener(List<IWorldUnitAscendAvailListener> newValue) {
		var index = 502;
		var component = (WorldUnitAscendAvailListenerComponent)CreateComponent(index, typeof(WorldUnitAscendAvailListenerComponent));
		component.value = newValue;
		ReplaceComponent(index, component);
	}

	public void RemoveWorldUnitAscendAvailListener() {
		RemoveComponent(502);
	}

	/// <summary>
	/// Keeps existing observers when the component exists, otherwise starts a new list; then
	/// replaces to publish.
	/// </summary>
	public void AddWorldUnitAscendAvailListener(IWorldUnitAscendAvailListener value) {
		var list = hasWorldUnitAscendAvailListener
					   ? worldUnitAscendAvailListener.value
					   : new List<IWorldUnitAscendAvailListener>();
		list.Add(value);
		ReplaceWorldUnitAscendAvailListener(list);
	}

	/// <summary>
	/// Fails if index 502 is absent; an emptied list removes the component by default.
	/// </summary>
	public void RemoveWorldUnitAscendAvailListener(IWorldUnitAscendAvailListener value, bool removeComponentWhenEmpty = true) {
		var list = worldUnitAscendAvailListener.value;
		list.Remove(value);
		if (removeComponentWhenEmpty && list.Count == 0) {
			RemoveWorldUnitAscendAvailListener();
		} else {
			ReplaceWorldUnitAscendAvailListener(list);
		}
	}
	/// <summary>
	/// BodyLevel is an ObscuredInt at index 283; gate reads on hasWorldUnitBodyLevel.
	/// </summary>
	public World.Unit.BodyLevelComponent worldUnitBodyLevel { get { return (World.Unit.BodyLevelComponent)GetComponent(283); } }
	public bool hasWorldUnitBodyLevel { get { return HasComponent(283); } }

	/// <summary>
	/// AddComponent fails if index 283 is already present; use Replace to overwrite.
	/// </summary>
	public void AddWorldUnitBodyLevel(ObscuredInt newValue) {
		var index = 283;
		var component = (World.Unit.BodyLevelComponent)CreateComponent(index, typeof(World.Unit.BodyLevelComponent));
		component.Value = newValue;
		AddComponent(index, component);
	}

	public void ReplaceWorldUnitBodyLevel(ObscuredInt newValue) {
		var index = 283;
		var component = (World.Unit.BodyLevelComponent)CreateComponent(index, typeof(World.Unit.BodyLevelComponent));
		component.Value = newValue;
		ReplaceComponent(index, component);
	}

	public void RemoveWorldUnitBodyLevel() {
		RemoveComponent(283);
	}

	/// <summary>
	/// Tag flag with no data: setting true adds a component at index 305, false removes it. The
	/// value != isWorldUnit guard turns setting the current state into a no-op, which avoids
	/// Entitas failing on adding an existing index or removing an absent one.
	/// </summary>
	public bool isWorldUnit {
		get { return HasComponent(305); }
		set {
			if (value != isWorldUnit) {
				var index = 305;
				if (value) {
					// Takes a pooled instance when the pool has one, otherwise uses the
					// worldUnitComponent instance.
					var componentPool = GetComponentPool(index);
					var component = (componentPool.Count > 0)
							? componentPool.Pop()
							: worldUnitComponent;

					AddComponent(index, component);
				} else {
					RemoveComponent(index);
				}
			}
		}
	}
	/// <summary>
	/// Data is a two-level lookup: a string key, then a GameEnums.Faction, reaching a pair of ints.
	/// </summary>
	public World.Unit.DefaultPowerBaseUnits worldUnitDefaultPowerBaseUnits { get { return (World.Unit.DefaultPowerBaseUnits)GetComponent(284); } }
	public bool hasWorldUnitDefaultPowerBaseUnits { get { return HasComponent(284); } }

	/// <summary>
	/// The outer dictionary is stored by reference; AddComponent fails if index 284 is already
	/// present.
	/// </summary>
	public void AddWorldUnitDefaultPowerBaseUnits(Dictionary<string, Dictionary<GameEnums.Faction, Tuple<int, int>>> newData) {
		var index = 284;
		var component = (World.Unit.DefaultPowerBaseUnits)CreateComponent(index, typeof(World.Unit.DefaultPowerBaseUnits));
		component.Data = newData;
		AddComponent(index, component);
	}

	/// <summary>
	/// Replace swaps the entire nested dictionary; editing an inner entry in place does not pass
	/// through ReplaceComponent.
	/// </summary>
	public void ReplaceWorldUnitDefaultPowerBaseUnits(Dictionary<string, Dictionary<GameEnums.Faction, Tuple<int, int>>> newData) {
		var index = 284;
		var component = (World.Unit.DefaultPowerBaseUnits)CreateComponent(index, typeof(World.Unit.DefaultPowerBaseUnits));
		component.Data = newData;
		ReplaceComponent(index, component);
	}

	public void RemoveWorldUnitDefaultPowerBaseUnits() {
		RemoveComponent(284);
	}
	/// <summary>
	/// DefaultPower is a long at index 285.
	/// </summary>
	public World.Unit.DefaultPowerComponent worldUnitDefaultPower { get { return (World.Unit.DefaultPowerComponent)GetComponent(285); } }
	public bool hasWorldUnitDefaultPower { get { return HasComponent(285); } }

	/// <summary>
	/// Fails if index 285 is already present; ReplaceWorldUnitDefaultPower adds or overwrites.
	/// </summary>
	public void AddWorldUnitDefaultPower(long newValue) {
		var index = 285;
		var component = (World.Unit.DefaultPowerComponent)CreateComponent(index, typeof(World.Unit.DefaultPowerComponent));
		component.Value = newValue;
		AddComponent(index, component);
	}

	public void ReplaceWorldUnitDefaultPower(long newValue) {
		var index = 285;
		var component = (World.Unit.DefaultPowerComponent)CreateComponent(index, typeof(World.Unit.DefaultPowerComponent));
		component.Value = newValue;
		ReplaceComponent(index, component);
	}

	public void RemoveWorldUnitDefaultPower() {
		RemoveComponent(285);
	}

	/// <summary>
	/// Same tag pattern as isWorldUnit, on index 286: setting true twice adds only once, and
	/// setting false when absent does nothing.
	/// </summary>
	public bool isWorldUnitDefaultPowerUpdateDirty {
		get { return HasComponent(286); }
		set {
			if (value != isWorldUnitDefaultPowerUpdateDirty) {
				var index = 286;
				if (value) {
					// Reuses a pooled instance when one exists, otherwise falls back to
					// worldUnitDefaultPowerUpdateDirtyComponent.
					var componentPool = GetComponentPool(index);
					var component = (componentPool.Count > 0)
							? componentPool.Pop()
							: worldUnitDefaultPowerUpdateDirtyComponent;

					AddComponent(index, component);
				} else {
					RemoveComponent(index);
				}
			}
		}
	}
	/// <summary>
	/// FollowLevel is an ObscuredInt at index 287; check presence before reading.
	/// </summary>
	public World.Unit.FollowLevelComponent worldUnitFollowLevel { get { return (World.Unit.FollowLevelComponent)GetComponent(287); } }
	public bool hasWorldUnitFollowLevel { get { return HasComponent(287); } }

	/// <summary>
	/// AddComponent fails if index 287 is already present.
	/// </summary>
	public void AddWorldUnitFollowLevel(ObscuredInt newValue) {
		var index = 287;
		var component = (World.Unit.FollowLevelComponent)CreateComponent(index, typeof(World.Unit.FollowLevelComponent));
		component.Value = newValue;
		AddComponent(index, component);
	}

	public void ReplaceWorldUnitFollowLevel(ObscuredInt newValue) {
		var index = 287;
		var component = (World.Unit.FollowLevelComponent)CreateComponent(index, typeof(World.Unit.FollowLevelComponent));
		component.Value = newValue;
		ReplaceComponent(index, component);
	}

	public void RemoveWorldUnitFollowLevel() {
		RemoveComponent(287);
	}
	/// <summary>
	/// Observer list for FollowLevel at index 503.
	/// </summary>
	public WorldUnitFollowLevelListenerComponent worldUnitFollowLevelListener { get { return (WorldUnitFollowLevelListenerComponent)GetComponent(503); } }
	public bool hasWorldUnitFollowLevelListener { get { return HasComponent(503); } }

	public void AddWorldUnitFollowLevelListener(List<IWorldUnitFollowLevelListener> newValue) {
		var index = 503;
		var component = (WorldUnitFollowLevelListenerComponent)CreateComponent(index, typeof(WorldUnitFollowLevelListenerComponent));
		component.value = newValue;
		AddComponent(index, component);
	}

	public void ReplaceWorldUnitFollowLevelListener(List<IWorldUnitFollowLevelListener> newValue) {
		var index = 503;
		var component = (WorldUnitFollowLevelListenerComponent)CreateComponent(index, typeof(WorldUnitFollowLevelListenerComponent));
		component.value = newValue;
		ReplaceComponent(index, component);
	}

	public void RemoveWorldUnitFollowLevelListener() {
		RemoveComponent(503);
	}

	/// <summary>
	/// Extends any existing list, or starts a new one, then replaces to publish the change.
	/// </summary>
	public void AddWorldUnitFollowLevelListener(IWorldUnitFollowLevelListener value) {
		var list = hasWorldUnitFollowLevelListener
					   ? worldUnitFollowLevelListener.value
					   : new List<IWorldUnitFollowLevelListener>();
		list.Add(value);
		ReplaceWorldUnitFollowLevelListener(list);
	}

	/// <summary>
	/// The component at 503 must exist; an emptied list removes it unless removeComponentWhenEmpty
	/// is false.
	/// </summary>
	public void RemoveWorldUnitFollowLevelListener(IWorldUnitFollowLevelListener value, bool removeComponentWhenEmpty = true) {
		var list = worldUnitFollowLevelListener.value;
		list.Remove(value);
		if (removeComponentWhenEmpty && list.Count == 0) {
			RemoveWorldUnitFollowLevelListener();
		} else {
			ReplaceWorldUnitFollowLevelListener(list);
		}
	}
	/// <summary>
	/// Single bool at index 288; reading it when absent fails.
	/// </summary>
	public World.Unit.GearPartGABetterAvailComponent worldUnitGearPartGABetterAvail { get { return (World.Unit.GearPartGABetterAvailComponent)GetComponent(288); } }
	public bool hasWorldUnitGearPartGABetterAvail { get { return HasComponent(288); } }

	/// <summary>
	/// AddComponent fails if index 288 is already present; Replace adds or overwrites.
	/// </summary>
	public void AddWorldUnitGearPartGABetterAvail(bool newValue) {
		var index = 288;
		var component = (World.Unit.GearPartGABetterAvailComponent)CreateComponent(index, typeof(World.Unit.GearPartGABetterAvailComponent));
		component.Value = newValue;
		AddComponent(index, component);
	}

	public void ReplaceWorldUnitGearPartGABetterAvail(bool newValue) {
		var index = 288;
		var component = (World.Unit.GearPartGABetterAvailComponent)CreateComponent(index, typeof(World.Unit.GearPartGABetterAvailComponent));
		component.Value = newValue;
		ReplaceComponent(index, component);
	}

	public void RemoveWorldUnitGearPartGABetterAvail() {
		RemoveComponent(288);
	}
	/// <summary>
	/// Observer list for GearPartGABetterAvail at index 504.
	/// </summary>
	public WorldUnitGearPartGABetterAvailListenerComponent worldUnitGearPartGABetterAvailListener { get { return (WorldUnitGearPartGABetterAvailListenerComponent)GetComponent(504); } }
	public bool hasWorldUnitGearPartGABetterAvailListener { get { return HasComponent(504); } }

	/// <summary>
	/// The list is stored by reference; AddComponent fails if index 504 already exists.
	/// </summary>
	public void AddWorldUnitGearPartGABetterAvailListener(List<IWorldUnitGearPartGABetterAvailListener> newValue) {
		var index = 504;
		var component = (WorldUnitGearPartGABetterAvailListenerComponent)CreateComponent(index, typeof(WorldUnitGearPartGABetterAvailListenerComponent));
		component.value = newValue;
		AddComponent(index, component);
	}

	/// <summary>
	/// Replace builds a new component around the given list and adds or swaps it at index 504.
	/// </summary>
	public void ReplaceWorldUnitGearPartGABetterAvailListener(List<IWorldUnitGearPartGABetterAvailListener> newValue) {
		var index = 504;
		var component = (WorldUnitGearPartGABetterAvailListenerComponent)CreateComponent(index, typeof(WorldUnitGearPartGABetterAvailListenerComponent));
		component.value = newValue;
		ReplaceComponent(index, component);
	}

	/// <summary>
	/// Drops the whole listener component at 504, however many observers it holds; fails if the
	/// index is absent.
	/// </summary>
	public void RemoveWorldUnitGearPartGABetterAvailListener() {
		RemoveComponent(504);
	}
}
