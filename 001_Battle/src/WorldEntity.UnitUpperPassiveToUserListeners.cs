/*
 * Gives a battle world entity typed accessors for a few unit components (passive skill level,
 * level-up availability, a destroy flag) and user components (account info, arena battle count,
 * chat channel number), plus listener lists for change events. Each value component gets a getter
 * or has-check that index the entity's component array through a WorldComponentsLookup constant,
 * and Add, Replace and Remove methods that build a component, fill it and hand it to the Entitas
 * entity. Each listener kind stores a plain List in its own component, and the single-listener Add
 * and Remove methods edit that list in place before calling Replace. Calling Replace again makes
 * the entity report the change.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;
using CodeStage.AntiCheat.ObscuredTypes;

public sealed partial class WorldEntity : Entitas.Entity, IIdEntity
{
	/// <summary>
	/// Takes an ObscuredInt from the CodeStage anti-cheat library, which keeps the number encoded
	/// in memory, so the level goes into the component without becoming a plain int. Entitas
	/// AddComponent throws if the entity already has this component, so for an entity whose state
	/// is unknown, use the Replace variant.
	/// </summary>
	public void AddWorldUnitUpperPassiveSkillLevel(ObscuredInt newValue) {
		var index = WorldComponentsLookup.WorldUnitUpperPassiveSkillLevel;
		// CreateComponent reuses a pooled instance for this index when one is free, so every field
		// must be assigned before the component is attached; a recycled instance can still hold an
		// old level until this line overwrites it.
		var component = (World.Unit.UpperPassiveSkillLevelComponent)CreateComponent(index, typeof(World.Unit.UpperPassiveSkillLevelComponent));
		component.Value = newValue;
		// Attaching the component is the step that updates group membership and fires the entity's
		// component-added event, which is why it comes after the value is set and not before.
		AddComponent(index, component);
	}

	/// <summary>
	/// Works whether or not the component is already present: Entitas ReplaceComponent adds it when
	/// missing and swaps it in when present, so this is the usual way to write a new level.
	/// </summary>
	public void ReplaceWorldUnitUpperPassiveSkillLevel(ObscuredInt newValue) {
		var index = WorldComponentsLookup.WorldUnitUpperPassiveSkillLevel;
		// A fresh or pooled instance is built even when the entity already has one, so the
		// previous instance is not edited in place while observers may still hold it.
		var component = (World.Unit.UpperPassiveSkillLevelComponent)CreateComponent(index, typeof(World.Unit.UpperPassiveSkillLevelComponent));
		component.Value = newValue;
		// When the component was present, Entitas raises a replaced event with the previous and
		// the new instance; when it was absent, this behaves like an add.
		ReplaceComponent(index, component);
	}

	/// <summary>
	/// Entitas RemoveComponent throws if the component is absent, so callers that are not sure
	/// should check for the component first.
	/// </summary>
	public void RemoveWorldUnitUpperPassiveSkillLevel() {
		RemoveComponent(WorldComponentsLookup.WorldUnitUpperPassiveSkillLevel);
	}

	/// <summary>
	/// The cast is unchecked beyond the runtime cast; GetComponent throws when the entity lacks
	/// this index, so read hasWorldUnitUpperPassiveSkillLevelListener before this property.
	/// </summary>
	public WorldUnitUpperPassiveSkillLevelListenerComponent worldUnitUpperPassiveSkillLevelListener { get { return (WorldUnitUpperPassiveSkillLevelListenerComponent)GetComponent(WorldComponentsLookup.WorldUnitUpperPassiveSkillLevelListener); } }
	/// <summary>
	/// The cheap guard for the getter above and for the single-listener Add below, which decides
	/// between reusing the stored list and making a new one.
	/// </summary>
	public bool hasWorldUnitUpperPassiveSkillLevelListener { get { return HasComponent(WorldComponentsLookup.WorldUnitUpperPassiveSkillLevelListener); } }

	/// <summary>
	/// Stores the given list by reference, so the caller and the component share one list; later
	/// edits through either side are visible to the other.
	/// </summary>
	public void AddWorldUnitUpperPassiveSkillLevelListener(System.Collections.Generic.List<IWorldUnitUpperPassiveSkillLevelListener> newValue) {
		var index = WorldComponentsLookup.WorldUnitUpperPassiveSkillLevelListener;
		var component = (WorldUnitUpperPassiveSkillLevelListenerComponent)CreateComponent(index, typeof(WorldUnitUpperPassiveSkillLevelListenerComponent));
		component.value = newValue;
		// Like the other Add methods, fails if a listener component is already attached; the
		// single-listener overload further down avoids that by always going through Replace.
		AddComponent(index, component);
	}

	/// <summary>
	/// Used by both single-listener methods below to publish a list they have just changed, even
	/// when it is the very same List object that was stored before.
	/// </summary>
	public void ReplaceWorldUnitUpperPassiveSkillLevelListener(System.Collections.Generic.List<IWorldUnitUpperPassiveSkillLevelListener> newValue) {
		var index = WorldComponentsLookup.WorldUnitUpperPassiveSkillLevelListener;
		var component = (WorldUnitUpperPassiveSkillLevelListenerComponent)CreateComponent(index, typeof(WorldUnitUpperPassiveSkillLevelListenerComponent));
		component.value = newValue;
		ReplaceComponent(index, component);
	}

	/// <summary>
	/// Drops the whole listener list at once, not one listener; after this the has-check returns
	/// false and the next single-listener Add starts a new list.
	/// </summary>
	public void RemoveWorldUnitUpperPassiveSkillLevelListener() {
		RemoveComponent(WorldComponentsLookup.WorldUnitUpperPassiveSkillLevelListener);
	}

	/// <summary>
	/// Adds one listener and keeps the component in step. Example: with no component, adding A
	/// makes a new list [A] and Replace attaches it; adding B then reuses that list, giving [A, B].
	/// </summary>
	public void AddWorldUnitUpperPassiveSkillLevelListener(IWorldUnitUpperPassiveSkillLevelListener value) {
		// Reuses the stored list so listeners that are already registered stay; the same listener
		// added twice appears twice, because List.Add does not check for duplicates.
		var listeners = hasWorldUnitUpperPassiveSkillLevelListener
			? worldUnitUpperPassiveSkillLevelListener.value
			: new System.Collections.Generic.List<IWorldUnitUpperPassiveSkillLevelListener>();
		// The list is changed before Replace, so any handler reacting to the replace event already
		// sees the new listener.
		listeners.Add(value);
		// Replace, not Add, is used because the component may or may not be present; Replace
		// covers both the first listener and later ones.
		ReplaceWorldUnitUpperPassiveSkillLevelListener(listeners);
	}

	/// <summary>
	/// Requires the listener component to be present, since the getter on the next line throws
	/// otherwise. With the default flag, removing the last listener removes the component; passing
	/// false leaves an attached component holding an empty list.
	/// </summary>
	public void RemoveWorldUnitUpperPassiveSkillLevelListener(IWorldUnitUpperPassiveSkillLevelListener value, bool removeComponentWhenEmpty = true) {
		// The list is taken by reference and changed in place; no copy is made.
		var listeners = worldUnitUpperPassiveSkillLevelListener.value;
		// List.Remove takes out only the first equal entry and does nothing if the listener is not
		// there, so an unknown listener leaves the count unchanged and the list is still published
		// by Replace.
		listeners.Remove(value);
		// Example: list [A], remove A, default flag: count becomes 0 and the component is removed.
		// Same list, flag false: the empty list stays attached and the next Add reuses it.
		if (removeComponentWhenEmpty && listeners.Count == 0) {
			RemoveWorldUnitUpperPassiveSkillLevelListener();
		} else {
			ReplaceWorldUnitUpperPassiveSkillLevelListener(listeners);
		}
	}

	/// <summary>
	/// Reads the level-up-available flag component; as with the other getters, check
	/// hasWorldUnitUpperPassiveSkillLevelUpAvail first because GetComponent throws when it is
	/// absent.
	/// </summary>
	public World.Unit.UpperPassiveSkillLevelUpAvailComponent worldUnitUpperPassiveSkillLevelUpAvail { get { return (World.Unit.UpperPassiveSkillLevelUpAvailComponent)GetComponent(WorldComponentsLookup.WorldUnitUpperPassiveSkillLevelUpAvail); } }
	public bool hasWorldUnitUpperPassiveSkillLevelUpAvail { get { return HasComponent(WorldComponentsLookup.WorldUnitUpperPassiveSkillLevelUpAvail); } }

	/// <summary>
	/// Holds a bool in a full component, not a flag component, so both true and false are stored
	/// values and the absence of the component is a third state distinct from false.
	/// </summary>
	public void AddWorldUnitUpperPassiveSkillLevelUpAvail(bool newValue) {
		var index = WorldComponentsLookup.WorldUnitUpperPassiveSkillLevelUpAvail;
		var component = (World.Unit.UpperPassiveSkillLevelUpAvailComponent)CreateComponent(index, typeof(World.Unit.UpperPassiveSkillLevelUpAvailComponent));
		component.Value = newValue;
		AddComponent(index, component);
	}

	/// <summary>
	/// Writing false through this method keeps the component attached with a false value; only the
	/// Remove method below makes the has-check return false.
	/// </summary>
	public void ReplaceWorldUnitUpperPassiveSkillLevelUpAvail(bool newValue) {
		var index = WorldComponentsLookup.WorldUnitUpperPassiveSkillLevelUpAvail;
		var component = (World.Unit.UpperPassiveSkillLevelUpAvailComponent)CreateComponent(index, typeof(World.Unit.UpperPassiveSkillLevelUpAvailComponent));
		component.Value = newValue;
		ReplaceComponent(index, component);
	}

	public void RemoveWorldUnitUpperPassiveSkillLevelUpAvail() {
		RemoveComponent(WorldComponentsLookup.WorldUnitUpperPassiveSkillLevelUpAvail);
	}

	/// <summary>
	/// Listener list for the level-up-available value; it follows the same reuse-and-replace rules
	/// as the skill-level listener list above.
	/// </summary>
	public WorldUnitUpperPassiveSkillLevelUpAvailListenerComponent worldUnitUpperPassiveSkillLevelUpAvailListener { get { return (WorldUnitUpperPassiveSkillLevelUpAvailListenerComponent)GetComponent(WorldComponentsLookup.WorldUnitUpperPassiveSkillLevelUpAvailListener); } }
	public bool hasWorldUnitUpperPassiveSkillLevelUpAvailListener { get { return HasComponent(WorldComponentsLookup.WorldUnitUpperPassiveSkillLevelUpAvailListener); } }

	public void AddWorldUnitUpperPassiveSkillLevelUpAvailListener(System.Collections.Generic.List<IWorldUnitUpperPassiveSkillLevelUpAvailListener> newValue) {
		var index = WorldComponentsLookup.WorldUnitUpperPassiveSkillLevelUpAvailListener;
		var component = (WorldUnitUpperPassiveSkillLevelUpAvailListenerComponent)CreateComponent(index, typeof(WorldUnitUpperPassiveSkillLevelUpAvailListenerComponent));
		component.value = newValue;
		AddComponent(index, component);
	}

	public void ReplaceWorldUnitUpperPassiveSkillLevelUpAvailListener(System.Collections.Generic.List<IWorldUnitUpperPassiveSkillLevelUpAvailListener> newValue) {
		var index = WorldComponentsLookup.WorldUnitUpperPassiveSkillLevelUpAvailListener;
		var component = (WorldUnitUpperPassiveSkillLevelUpAvailListenerComponent)CreateComponent(index, typeof(WorldUnitUpperPassiveSkillLevelUpAvailListenerComponent));
		component.value = newValue;
		ReplaceComponent(index, component);
	}

	public void RemoveWorldUnitUpperPassiveSkillLevelUpAvailListener() {
		RemoveComponent(WorldComponentsLookup.WorldUnitUpperPassiveSkillLevelUpAvailListener);
	}

	/// <summary>
	/// Same pattern as the skill-level listener Add: the existing list is reused, the new listener
	/// is appended, and Replace publishes the result, creating the component on the first call.
	/// </summary>
	public void AddWorldUnitUpperPassiveSkillLevelUpAvailListener(IWorldUnitUpperPassiveSkillLevelUpAvailListener value) {
		var listeners = hasWorldUnitUpperPassiveSkillLevelUpAvailListener
			? worldUnitUpperPassiveSkillLevelUpAvailListener.value
			: new System.Collections.Generic.List<IWorldUnitUpperPassiveSkillLevelUpAvailListener>();
		listeners.Add(value);
		ReplaceWorldUnitUpperPassiveSkillLevelUpAvailListener(listeners);
	}

	/// <summary>
	/// Throws through the getter if no listener component is attached; the flag decides whether an
	/// emptied list removes the component or stays attached.
	/// </summary>
	public void RemoveWorldUnitUpperPassiveSkillLevelUpAvailListener(IWorldUnitUpperPassiveSkillLevelUpAvailListener value, bool removeComponentWhenEmpty = true) {
		var listeners = worldUnitUpperPassiveSkillLevelUpAvailListener.value;
		listeners.Remove(value);
		// Removal of the component happens only when both the flag is set and nothing is left, so
		// a non-empty list is always published with Replace.
		if (removeComponentWhenEmpty && listeners.Count == 0) {
			RemoveWorldUnitUpperPassiveSkillLevelUpAvailListener();
		} else {
			ReplaceWorldUnitUpperPassiveSkillLevelUpAvailListener(listeners);
		}
	}

	/// <summary>
	/// A flag component: the flag is true exactly when a component exists at this index, and it
	/// carries no data of its own.
	/// </summary>
	public bool isWorldUnitWillBeDestroyed {
		get { return HasComponent(WorldComponentsLookup.WorldUnitWillBeDestroyed); }
		set {
			// The guard makes repeated sets cheap and keeps them from throwing, because Entitas
			// AddComponent throws on an existing component and RemoveComponent throws on a missing
			// one.
			if (value != isWorldUnitWillBeDestroyed) {
				var index = WorldComponentsLookup.WorldUnitWillBeDestroyed;
				if (value) {
					// Flag components keep no per-entity data, so an instance can be taken from
					// the pool for this index when one is free.
					var componentPool = GetComponentPool(index);
					// When the pool is empty, the worldUnitWillBeDestroyedComponent field supplies
					// the instance instead of allocating a new one.
					var component = componentPool.Count > 0
							? componentPool.Pop()
							: worldUnitWillBeDestroyedComponent;

					// Setting true attaches the component, which fires the added event and updates
					// groups that match this flag.
					AddComponent(index, component);
				} else {
					// Setting false detaches it; RemoveComponent is only reached when the flag was
					// true, so it cannot throw for a missing component here.
					RemoveComponent(index);
				}
			}
		}
	}

	/// <summary>
	/// Reads the account info component holding two strings; GetComponent throws if the entity has
	/// none, so test hasWorldUserAccountInfo first.
	/// </summary>
	public World.User.AccountInfoComponent worldUserAccountInfo { get { return (World.User.AccountInfoComponent)GetComponent(WorldComponentsLookup.WorldUserAccountInfo); } }
	public bool hasWorldUserAccountInfo { get { return HasComponent(WorldComponentsLookup.WorldUserAccountInfo); } }

	/// <summary>
	/// No checks are made on either string; null or empty IDs are stored exactly as given.
	/// </summary>
	public void AddWorldUserAccountInfo(string newAccountID, string newServerID) {
		var index = WorldComponentsLookup.WorldUserAccountInfo;
		var component = (World.User.AccountInfoComponent)CreateComponent(index, typeof(World.User.AccountInfoComponent));
		// Both fields are written before attaching because a pooled instance may still hold the
		// account and server of an earlier user.
		component.AccountID = newAccountID;
		component.ServerID = newServerID;
		AddComponent(index, component);
	}

	/// <summary>
	/// Both IDs are replaced together; there is no method to change only one, so callers pass the
	/// current value for the field they keep.
	/// </summary>
	public void ReplaceWorldUserAccountInfo(string newAccountID, string newServerID) {
		var index = WorldComponentsLookup.WorldUserAccountInfo;
		var component = (World.User.AccountInfoComponent)CreateComponent(index, typeof(World.User.AccountInfoComponent));
		component.AccountID = newAccountID;
		component.ServerID = newServerID;
		ReplaceComponent(index, component);
	}

	/// <summary>
	/// Throws if the entity has no account info component, like the other Remove methods.
	/// </summary>
	public void RemoveWorldUserAccountInfo() {
		RemoveComponent(WorldComponentsLookup.WorldUserAccountInfo);
	}

	/// <summary>
	/// Listener list for chat channel number changes; the Any in the name does not change how the
	/// list is stored, it is kept on this entity like the others.
	/// </summary>
	public WorldUserAnyChatChannerNoListenerComponent worldUserAnyChatChannerNoListener { get { return (WorldUserAnyChatChannerNoListenerComponent)GetComponent(WorldComponentsLookup.WorldUserAnyChatChannerNoListener); } }
	public bool hasWorldUserAnyChatChannerNoListener { get { return HasComponent(WorldComponentsLookup.WorldUserAnyChatChannerNoListener); } }

	public void AddWorldUserAnyChatChannerNoListener(System.Collections.Generic.List<IWorldUserAnyChatChannerNoListener> newValue) {
		var index = WorldComponentsLookup.WorldUserAnyChatChannerNoListener;
		var component = (WorldUserAnyChatChannerNoListenerComponent)CreateComponent(index, typeof(WorldUserAnyChatChannerNoListenerComponent));
		component.value = newValue;
		AddComponent(index, component);
	}

	public void ReplaceWorldUserAnyChatChannerNoListener(System.Collections.Generic.List<IWorldUserAnyChatChannerNoListener> newValue) {
		var index = WorldComponentsLookup.WorldUserAnyChatChannerNoListener;
		var component = (WorldUserAnyChatChannerNoListenerComponent)CreateComponent(index, typeof(WorldUserAnyChatChannerNoListenerComponent));
		component.value = newValue;
		ReplaceComponent(index, component);
	}

	public void RemoveWorldUserAnyChatChannerNoListener() {
		RemoveComponent(WorldComponentsLookup.WorldUserAnyChatChannerNoListener);
	}

	/// <summary>
	/// Appends to the existing chat-channel listener list or starts a new one, then publishes it
	/// with Replace.
	/// </summary>
	public void AddWorldUserAnyChatChannerNoListener(IWorldUserAnyChatChannerNoListener value) {
		var listeners = hasWorldUserAnyChatChannerNoListener
			? worldUserAnyChatChannerNoListener.value
			: new System.Collections.Generic.List<IWorldUserAnyChatChannerNoListener>();
		listeners.Add(value);
		ReplaceWorldUserAnyChatChannerNoListener(listeners);
	}

	/// <summary>
	/// Needs the chat-channel listener component to exist; removing an absent listener still
	/// publishes the unchanged list.
	/// </summary>
	public void RemoveWorldUserAnyChatChannerNoListener(IWorldUserAnyChatChannerNoListener value, bool removeComponentWhenEmpty = true) {
		var listeners = worldUserAnyChatChannerNoListener.value;
		listeners.Remove(value);
		if (removeComponentWhenEmpty && listeners.Count == 0) {
			RemoveWorldUserAnyChatChannerNoListener();
		} else {
			ReplaceWorldUserAnyChatChannerNoListener(listeners);
		}
	}

	/// <summary>
	/// Listener list for config bool value changes; same getter precondition as the other listener
	/// getters.
	/// </summary>
	public WorldUserAnyConfigBoolValueListenerComponent worldUserAnyConfigBoolValueListener { get { return (WorldUserAnyConfigBoolValueListenerComponent)GetComponent(WorldComponentsLookup.WorldUserAnyConfigBoolValueListener); } }
	public bool hasWorldUserAnyConfigBoolValueListener { get { return HasComponent(WorldComponentsLookup.WorldUserAnyConfigBoolValueListener); } }

	public void AddWorldUserAnyConfigBoolValueListener(System.Collections.Generic.List<IWorldUserAnyConfigBoolValueListener> newValue) {
		var index = WorldComponentsLookup.WorldUserAnyConfigBoolValueListener;
		var component = (WorldUserAnyConfigBoolValueListenerComponent)CreateComponent(index, typeof(WorldUserAnyConfigBoolValueListenerComponent));
		component.value = newValue;
		AddComponent(index, component);
	}

	public void ReplaceWorldUserAnyConfigBoolValueListener(System.Collections.Generic.List<IWorldUserAnyConfigBoolValueListener> newValue) {
		var index = WorldComponentsLookup.WorldUserAnyConfigBoolValueListener;
		var component = (WorldUserAnyConfigBoolValueListenerComponent)CreateComponent(index, typeof(WorldUserAnyConfigBoolValueListenerComponent));
		component.value = newValue;
		ReplaceComponent(index, component);
	}

	public void RemoveWorldUserAnyConfigBoolValueListener() {
		RemoveComponent(WorldComponentsLookup.WorldUserAnyConfigBoolValueListener);
	}

	/// <summary>
	/// Adds one config-bool listener; registering the same listener twice stores it twice, and one
	/// later remove takes out only one copy.
	/// </summary>
	public void AddWorldUserAnyConfigBoolValueListener(IWorldUserAnyConfigBoolValueListener value) {
		var listeners = hasWorldUserAnyConfigBoolValueListener
			? worldUserAnyConfigBoolValueListener.value
			: new System.Collections.Generic.List<IWorldUserAnyConfigBoolValueListener>();
		listeners.Add(value);
		ReplaceWorldUserAnyConfigBoolValueListener(listeners);
	}

	public void RemoveWorldUserAnyConfigBoolValueListener(IWorldUserAnyConfigBoolValueListener value, bool removeComponentWhenEmpty = true) {
		var listeners = worldUserAnyConfigBoolValueListener.value;
		listeners.Remove(value);
		if (removeComponentWhenEmpty && listeners.Count == 0) {
			RemoveWorldUserAnyConfigBoolValueListener();
		} else {
			ReplaceWorldUserAnyConfigBoolValueListener(listeners);
		}
	}

	/// <summary>
	/// Listener list for config-for-day changes, stored and read like the other listener components
	/// on this entity.
	/// </summary>
	public WorldUserAnyConfigForDayListenerComponent worldUserAnyConfigForDayListener { get { return (WorldUserAnyConfigForDayListenerComponent)GetComponent(WorldComponentsLookup.WorldUserAnyConfigForDayListener); } }
	public bool hasWorldUserAnyConfigForDayListener { get { return HasComponent(WorldComponentsLookup.WorldUserAnyConfigForDayListener); } }

	public void AddWorldUserAnyConfigForDayListener(System.Collections.Generic.List<IWorldUserAnyConfigForDayListener> newValue) {
		var index = WorldComponentsLookup.WorldUserAnyConfigForDayListener;
		var component = (WorldUserAnyConfigForDayListenerComponent)CreateComponent(index, typeof(WorldUserAnyConfigForDayListenerComponent));
		component.value = newValue;
		AddComponent(index, component);
	}

	public void ReplaceWorldUserAnyConfigForDayListener(System.Collections.Generic.List<IWorldUserAnyConfigForDayListener> newValue) {
		var index = WorldComponentsLookup.WorldUserAnyConfigForDayListener;
		var component = (WorldUserAnyConfigForDayListenerComponent)CreateComponent(index, typeof(WorldUserAnyConfigForDayListenerComponent));
		component.value = newValue;
		ReplaceComponent(index, component);
	}

	public void RemoveWorldUserAnyConfigForDayListener() {
		RemoveComponent(WorldComponentsLookup.WorldUserAnyConfigForDayListener);
	}

	/// <summary>
	/// Adds one config-for-day listener through the reuse-then-Replace path, so the first call
	/// creates the component.
	/// </summary>
	public void AddWorldUserAnyConfigForDayListener(IWorldUserAnyConfigForDayListener value) {
		var listeners = hasWorldUserAnyConfigForDayListener
			? worldUserAnyConfigForDayListener.value
			: new System.Collections.Generic.List<IWorldUserAnyConfigForDayListener>();
		listeners.Add(value);
		ReplaceWorldUserAnyConfigForDayListener(listeners);
	}

	public void RemoveWorldUserAnyConfigForDayListener(IWorldUserAnyConfigForDayListener value, bool removeComponentWhenEmpty = true) {
		var listeners = worldUserAnyConfigForDayListener.value;
		listeners.Remove(value);
		if (removeComponentWhenEmpty && listeners.Count == 0) {
			RemoveWorldUserAnyConfigForDayListener();
		} else {
			ReplaceWorldUserAnyConfigForDayListener(listeners);
		}
	}

	/// <summary>
	/// Listener list for config int value changes; check hasWorldUserAnyConfigIntValueListener
	/// before reading.
	/// </summary>
	public WorldUserAnyConfigIntValueListenerComponent worldUserAnyConfigIntValueListener { get { return (WorldUserAnyConfigIntValueListenerComponent)GetComponent(WorldComponentsLookup.WorldUserAnyConfigIntValueListener); } }
	public bool hasWorldUserAnyConfigIntValueListener { get { return HasComponent(WorldComponentsLookup.WorldUserAnyConfigIntValueListener); } }

	public void AddWorldUserAnyConfigIntValueListener(System.Collections.Generic.List<IWorldUserAnyConfigIntValueListener> newValue) {
		var index = WorldComponentsLookup.WorldUserAnyConfigIntValueListener;
		var component = (WorldUserAnyConfigIntValueListenerComponent)CreateComponent(index, typeof(WorldUserAnyConfigIntValueListenerComponent));
		component.value = newValue;
		AddComponent(index, component);
	}

	public void ReplaceWorldUserAnyConfigIntValueListener(System.Collections.Generic.List<IWorldUserAnyConfigIntValueListener> newValue) {
		var index = WorldComponentsLookup.WorldUserAnyConfigIntValueListener;
		var component = (WorldUserAnyConfigIntValueListenerComponent)CreateComponent(index, typeof(WorldUserAnyConfigIntValueListenerComponent));
		component.value = newValue;
		ReplaceComponent(index, component);
	}

	public void RemoveWorldUserAnyConfigIntValueListener() {
		RemoveComponent(WorldComponentsLookup.WorldUserAnyConfigIntValueListener);
	}

	/// <summary>
	/// Example: list [A]; adding B makes [A, B], and Replace raises a replaced event even though
	/// the List object is the same one.
	/// </summary>
	public void AddWorldUserAnyConfigIntValueListener(IWorldUserAnyConfigIntValueListener value) {
		var listeners = hasWorldUserAnyConfigIntValueListener
			? worldUserAnyConfigIntValueListener.value
			: new System.Collections.Generic.List<IWorldUserAnyConfigIntValueListener>();
		listeners.Add(value);
		ReplaceWorldUserAnyConfigIntValueListener(listeners);
	}

	public void RemoveWorldUserAnyConfigIntValueListener(IWorldUserAnyConfigIntValueListener value, bool removeComponentWhenEmpty = true) {
		var listeners = worldUserAnyConfigIntValueListener.value;
		listeners.Remove(value);
		if (removeComponentWhenEmpty && listeners.Count == 0) {
			RemoveWorldUserAnyConfigIntValueListener();
		} else {
			ReplaceWorldUserAnyConfigIntValueListener(listeners);
		}
	}

	/// <summary>
	/// Listener list for config string value changes, following the same layout as the other config
	/// listeners.
	/// </summary>
	public WorldUserAnyConfigStringValueListenerComponent worldUserAnyConfigStringValueListener { get { return (WorldUserAnyConfigStringValueListenerComponent)GetComponent(WorldComponentsLookup.WorldUserAnyConfigStringValueListener); } }
	public bool hasWorldUserAnyConfigStringValueListener { get { return HasComponent(WorldComponentsLookup.WorldUserAnyConfigStringValueListener); } }

	public void AddWorldUserAnyConfigStringValueListener(System.Collections.Generic.List<IWorldUserAnyConfigStringValueListener> newValue) {
		var index = WorldComponentsLookup.WorldUserAnyConfigStringValueListener;
		var component = (WorldUserAnyConfigStringValueListenerComponent)CreateComponent(index, typeof(WorldUserAnyConfigStringValueListenerComponent));
		component.value = newValue;
		AddComponent(index, component);
	}

	public void ReplaceWorldUserAnyConfigStringValueListener(System.Collections.Generic.List<IWorldUserAnyConfigStringValueListener> newValue) {
		var index = WorldComponentsLookup.WorldUserAnyConfigStringValueListener;
		var component = (WorldUserAnyConfigStringValueListenerComponent)CreateComponent(index, typeof(WorldUserAnyConfigStringValueListenerComponent));
		component.value = newValue;
		ReplaceComponent(index, component);
	}

	public void RemoveWorldUserAnyConfigStringValueListener() {
		RemoveComponent(WorldComponentsLookup.WorldUserAnyConfigStringValueListener);
	}

	/// <summary>
	/// Adds one config-string listener, creating the component on first use through Replace.
	/// </summary>
	public void AddWorldUserAnyConfigStringValueListener(IWorldUserAnyConfigStringValueListener value) {
		var listeners = hasWorldUserAnyConfigStringValueListener
			? worldUserAnyConfigStringValueListener.value
			: new System.Collections.Generic.List<IWorldUserAnyConfigStringValueListener>();
		listeners.Add(value);
		ReplaceWorldUserAnyConfigStringValueListener(listeners);
	}

	public void RemoveWorldUserAnyConfigStringValueListener(IWorldUserAnyConfigStringValueListener value, bool removeComponentWhenEmpty = true) {
		var listeners = worldUserAnyConfigStringValueListener.value;
		listeners.Remove(value);
		if (removeComponentWhenEmpty && listeners.Count == 0) {
			RemoveWorldUserAnyConfigStringValueListener();
		} else {
			ReplaceWorldUserAnyConfigStringValueListener(listeners);
		}
	}

	/// <summary>
	/// Listener list for greeting changes; GetComponent throws when it is absent.
	/// </summary>
	public WorldUserAnyGreetingListenerComponent worldUserAnyGreetingListener { get { return (WorldUserAnyGreetingListenerComponent)GetComponent(WorldComponentsLookup.WorldUserAnyGreetingListener); } }
	public bool hasWorldUserAnyGreetingListener { get { return HasComponent(WorldComponentsLookup.WorldUserAnyGreetingListener); } }

	public void AddWorldUserAnyGreetingListener(System.Collections.Generic.List<IWorldUserAnyGreetingListener> newValue) {
		var index = WorldComponentsLookup.WorldUserAnyGreetingListener;
		var component = (WorldUserAnyGreetingListenerComponent)CreateComponent(index, typeof(WorldUserAnyGreetingListenerComponent));
		component.value = newValue;
		AddComponent(index, component);
	}

	public void ReplaceWorldUserAnyGreetingListener(System.Collections.Generic.List<IWorldUserAnyGreetingListener> newValue) {
		var index = WorldComponentsLookup.WorldUserAnyGreetingListener;
		var component = (WorldUserAnyGreetingListenerComponent)CreateComponent(index, typeof(WorldUserAnyGreetingListenerComponent));
		component.value = newValue;
		ReplaceComponent(index, component);
	}

	public void RemoveWorldUserAnyGreetingListener() {
		RemoveComponent(WorldComponentsLookup.WorldUserAnyGreetingListener);
	}

	/// <summary>
	/// Adds one greeting listener to the shared list and republishes it.
	/// </summary>
	public void AddWorldUserAnyGreetingListener(IWorldUserAnyGreetingListener value) {
		var listeners = hasWorldUserAnyGreetingListener
			? worldUserAnyGreetingListener.value
			: new System.Collections.Generic.List<IWorldUserAnyGreetingListener>();
		listeners.Add(value);
		ReplaceWorldUserAnyGreetingListener(listeners);
	}

	public void RemoveWorldUserAnyGreetingListener(IWorldUserAnyGreetingListener value, bool removeComponentWhenEmpty = true) {
		var listeners = worldUserAnyGreetingListener.value;
		listeners.Remove(value);
		if (removeComponentWhenEmpty && listeners.Count == 0) {
			RemoveWorldUserAnyGreetingListener();
		} else {
			ReplaceWorldUserAnyGreetingListener(listeners);
		}
	}

	/// <summary>
	/// Listener list for nickname change count updates.
	/// </summary>
	public WorldUserAnyNickChangeCountListenerComponent worldUserAnyNickChangeCountListener { get { return (WorldUserAnyNickChangeCountListenerComponent)GetComponent(WorldComponentsLookup.WorldUserAnyNickChangeCountListener); } }
	public bool hasWorldUserAnyNickChangeCountListener { get { return HasComponent(WorldComponentsLookup.WorldUserAnyNickChangeCountListener); } }

	public void AddWorldUserAnyNickChangeCountListener(System.Collections.Generic.List<IWorldUserAnyNickChangeCountListener> newValue) {
		var index = WorldComponentsLookup.WorldUserAnyNickChangeCountListener;
		var component = (WorldUserAnyNickChangeCountListenerComponent)CreateComponent(index, typeof(WorldUserAnyNickChangeCountListenerComponent));
		component.value = newValue;
		AddComponent(index, component);
	}

	public void ReplaceWorldUserAnyNickChangeCountListener(System.Collections.Generic.List<IWorldUserAnyNickChangeCountListener> newValue) {
		var index = WorldComponentsLookup.WorldUserAnyNickChangeCountListener;
		var component = (WorldUserAnyNickChangeCountListenerComponent)CreateComponent(index, typeof(WorldUserAnyNickChangeCountListenerComponent));
		component.value = newValue;
		ReplaceComponent(index, component);
	}

	public void RemoveWorldUserAnyNickChangeCountListener() {
		RemoveComponent(WorldComponentsLookup.WorldUserAnyNickChangeCountListener);
	}

	/// <summary>
	/// Adds one nickname-change-count listener; the stored list is edited in place before Replace.
	/// </summary>
	public void AddWorldUserAnyNickChangeCountListener(IWorldUserAnyNickChangeCountListener value) {
		var listeners = hasWorldUserAnyNickChangeCountListener
			? worldUserAnyNickChangeCountListener.value
			: new System.Collections.Generic.List<IWorldUserAnyNickChangeCountListener>();
		listeners.Add(value);
		ReplaceWorldUserAnyNickChangeCountListener(listeners);
	}

	public void RemoveWorldUserAnyNickChangeCountListener(IWorldUserAnyNickChangeCountListener value, bool removeComponentWhenEmpty = true) {
		var listeners = worldUserAnyNickChangeCountListener.value;
		listeners.Remove(value);
		if (removeComponentWhenEmpty && listeners.Count == 0) {
			RemoveWorldUserAnyNickChangeCountListener();
		} else {
			ReplaceWorldUserAnyNickChangeCountListener(listeners);
		}
	}

	/// <summary>
	/// Listener list for nickname changes.
	/// </summary>
	public WorldUserAnyNickNameListenerComponent worldUserAnyNickNameListener { get { return (WorldUserAnyNickNameListenerComponent)GetComponent(WorldComponentsLookup.WorldUserAnyNickNameListener); } }
	public bool hasWorldUserAnyNickNameListener { get { return HasComponent(WorldComponentsLookup.WorldUserAnyNickNameListener); } }

	public void AddWorldUserAnyNickNameListener(System.Collections.Generic.List<IWorldUserAnyNickNameListener> newValue) {
		var index = WorldComponentsLookup.WorldUserAnyNickNameListener;
		var component = (WorldUserAnyNickNameListenerComponent)CreateComponent(index, typeof(WorldUserAnyNickNameListenerComponent));
		component.value = newValue;
		AddComponent(index, component);
	}

	public void ReplaceWorldUserAnyNickNameListener(System.Collections.Generic.List<IWorldUserAnyNickNameListener> newValue) {
		var index = WorldComponentsLookup.WorldUserAnyNickNameListener;
		var component = (WorldUserAnyNickNameListenerComponent)CreateComponent(index, typeof(WorldUserAnyNickNameListenerComponent));
		component.value = newValue;
		ReplaceComponent(index, component);
	}

	public void RemoveWorldUserAnyNickNameListener() {
		RemoveComponent(WorldComponentsLookup.WorldUserAnyNickNameListener);
	}

	/// <summary>
	/// Adds one nickname listener with the same reuse-or-create choice as the other single-listener
	/// Add methods.
	/// </summary>
	public void AddWorldUserAnyNickNameListener(IWorldUserAnyNickNameListener value) {
		var listeners = hasWorldUserAnyNickNameListener
			? worldUserAnyNickNameListener.value
			: new System.Collections.Generic.List<IWorldUserAnyNickNameListener>();
		listeners.Add(value);
		ReplaceWorldUserAnyNickNameListener(listeners);
	}

	public void RemoveWorldUserAnyNickNameListener(IWorldUserAnyNickNameListener value, bool removeComponentWhenEmpty = true) {
		var listeners = worldUserAnyNickNameListener.value;
		listeners.Remove(value);
		if (removeComponentWhenEmpty && listeners.Count == 0) {
			RemoveWorldUserAnyNickNameListener();
		} else {
			ReplaceWorldUserAnyNickNameListener(listeners);
		}
	}

	/// <summary>
	/// Listener list for portrait changes.
	/// </summary>
	public WorldUserAnyPortraitListenerComponent worldUserAnyPortraitListener { get { return (WorldUserAnyPortraitListenerComponent)GetComponent(WorldComponentsLookup.WorldUserAnyPortraitListener); } }
	public bool hasWorldUserAnyPortraitListener { get { return HasComponent(WorldComponentsLookup.WorldUserAnyPortraitListener); } }

	public void AddWorldUserAnyPortraitListener(System.Collections.Generic.List<IWorldUserAnyPortraitListener> newValue) {
		var index = WorldComponentsLookup.WorldUserAnyPortraitListener;
		var component = (WorldUserAnyPortraitListenerComponent)CreateComponent(index, typeof(WorldUserAnyPortraitListenerComponent));
		component.value = newValue;
		AddComponent(index, component);
	}

	public void ReplaceWorldUserAnyPortraitListener(System.Collections.Generic.List<IWorldUserAnyPortraitListener> newValue) {
		var index = WorldComponentsLookup.WorldUserAnyPortraitListener;
		var component = (WorldUserAnyPortraitListenerComponent)CreateComponent(index, typeof(WorldUserAnyPortraitListenerComponent));
		component.value = newValue;
		ReplaceComponent(index, component);
	}

	public void RemoveWorldUserAnyPortraitListener() {
		RemoveComponent(WorldComponentsLookup.WorldUserAnyPortraitListener);
	}

	/// <summary>
	/// Adds one portrait listener; the list is created only when no portrait listener component is
	/// attached yet.
	/// </summary>
	public void AddWorldUserAnyPortraitListener(IWorldUserAnyPortraitListener value) {
		var listeners = hasWorldUserAnyPortraitListener
			? worldUserAnyPortraitListener.value
			: new System.Collections.Generic.List<IWorldUserAnyPortraitListener>();
		listeners.Add(value);
		ReplaceWorldUserAnyPortraitListener(listeners);
	}

	public void RemoveWorldUserAnyPortraitListener(IWorldUserAnyPortraitListener value, bool removeComponentWhenEmpty = true) {
		var listeners = worldUserAnyPortraitListener.value;
		listeners.Remove(value);
		if (removeComponentWhenEmpty && listeners.Count == 0) {
			RemoveWorldUserAnyPortraitListener();
		} else {
			ReplaceWorldUserAnyPortraitListener(listeners);
		}
	}

	/// <summary>
	/// Reads the arena battle count; unlike the passive skill level, it is stored as a plain int,
	/// not an ObscuredInt.
	/// </summary>
	public World.User.ArenaBattleCountComponent worldUserArenaBattleCount { get { return (World.User.ArenaBattleCountComponent)GetComponent(WorldComponentsLookup.WorldUserArenaBattleCount); } }
	public bool hasWorldUserArenaBattleCount { get { return HasComponent(WorldComponentsLookup.WorldUserArenaBattleCount); } }

	/// <summary>
	/// Sets the count on an entity that has none yet; any int, including zero or negative values,
	/// is stored unchecked.
	/// </summary>
	public void AddWorldUserArenaBattleCount(int newValue) {
		var index = WorldComponentsLookup.WorldUserArenaBattleCount;
		var component = (World.User.ArenaBattleCountComponent)CreateComponent(index, typeof(World.User.ArenaBattleCountComponent));
		component.Value = newValue;
		AddComponent(index, component);
	}

	/// <summary>
	/// The usual way to update the count, since it works whether or not the component is attached.
	/// </summary>
	public void ReplaceWorldUserArenaBattleCount(int newValue) {
		var index = WorldComponentsLookup.WorldUserArenaBattleCount;
		var component = (World.User.ArenaBattleCountComponent)CreateComponent(index, typeof(World.User.ArenaBattleCountComponent));
		component.Value = newValue;
		ReplaceComponent(index, component);
	}

	/// <summary>
	/// Throws if the entity has no arena battle count component.
	/// </summary>
	public void RemoveWorldUserArenaBattleCount() {
		RemoveComponent(WorldComponentsLookup.WorldUserArenaBattleCount);
	}

	/// <summary>
	/// Reads the chat channel number component; GetComponent throws when the entity lacks it.
	/// </summary>
	public World.User.ChatChannerNoComponent worldUserChatChannerNo { get { return (World.User.ChatChannerNoComponent)GetComponent(WorldComponentsLookup.WorldUserChatChannerNo); } }
}
