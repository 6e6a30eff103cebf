/*
 * Typed accessors on the world entity for a run of components, each stored at a fixed slot index
 * in the Entitas component array: data components at 32–44 (counts, state, IDs, quest data, a
 * creation value, relic data, a destroyed flag, region growth) and listener-list components at
 * 359–366. Each data component comes with a getter, a has-check, and Add, Replace and Remove
 * methods that fetch an instance from CreateComponent, fill its fields and then call AddComponent,
 * ReplaceComponent or RemoveComponent. Each listener component also has single-listener overloads
 * that read the current list, change it and write it back through Replace. Every method for a
 * component must use the same index, because the getter, the has-check and the writers all look up
 * that one slot.
 */
using System.Collections.Generic;
using Entitas;

public sealed partial class WorldEntity:Entity,IIdEntity {
	/// <summary>
	/// Installs the caller's list object itself as the listener component's value. Entitas's
	/// AddComponent is for an empty slot, so use Replace when the entity may already hold index
	/// 359.
	/// </summary>
	public void AddWorldContOpenAsmtCountListener(List<IWorldContOpenAsmtCountListener> newValue) {
		var index = 359;
		// CreateComponent can hand back a recycled instance from the pool for this index, so every
		// field has to be assigned before the component is attached.
		var component = (WorldContOpenAsmtCountListenerComponent)CreateComponent(index,typeof(WorldContOpenAsmtCountListenerComponent));
		component.value = newValue;
		AddComponent(index,component);
	}
	/// <summary>
	/// Unlike Add, this works whether or not slot 359 is filled. It attaches a freshly created
	/// component instead of changing the current one in place.
	/// </summary>
	public void ReplaceWorldContOpenAsmtCountListener(List<IWorldContOpenAsmtCountListener> newValue) {
		var index = 359;
		var component = (WorldContOpenAsmtCountListenerComponent)CreateComponent(index,typeof(WorldContOpenAsmtCountListenerComponent));
		component.value = newValue;
		ReplaceComponent(index,component);
	}
	/// <summary>
	/// Drops the whole listener list at once. The single-listener Remove overload below calls this
	/// when its list becomes empty.
	/// </summary>
	public void RemoveWorldContOpenAsmtCountListener() {RemoveComponent(359);}
	/// <summary>
	/// Appends one listener. If the slot is filled, the existing list is mutated in place; if not,
	/// a new list is started, so the first call also creates the component.
	/// </summary>
	public void AddWorldContOpenAsmtCountListener(IWorldContOpenAsmtCountListener value) {
		var list = hasWorldContOpenAsmtCountListener?worldContOpenAsmtCountListener.value:new List<IWorldContOpenAsmtCountListener>();
		list.Add(value);
		// The list reference may be unchanged, but writing it back through Replace still puts a
		// new component at index 359. This is the step that makes Entitas register the change.
		ReplaceWorldContOpenAsmtCountListener(list);
	}
	/// <summary>
	/// Removes one listener and, by default, removes the component as well once no listeners
	/// remain.
	/// </summary>
	public void RemoveWorldContOpenAsmtCountListener(IWorldContOpenAsmtCountListener value,bool removeComponentWhenEmpty = true) {
		// Reads the component with no has-check, so the caller must know that slot 359 is present.
		var list = worldContOpenAsmtCountListener.value;
		// List.Remove takes out only the first matching entry and does nothing if the value is
		// absent. A listener that was added twice is therefore still listed after one call.
		list.Remove(value);
		// Example: a one-item list becomes empty, so the component is removed. With
		// removeComponentWhenEmpty false, the empty list is written back through Replace and the
		// slot stays filled.
		if (removeComponentWhenEmpty && list.Count == 0) {
			RemoveWorldContOpenAsmtCountListener();
		} else {
			ReplaceWorldContOpenAsmtCountListener(list);
		}
	}
	/// <summary>
	/// The cast assumes slot 32 holds this exact component type. Check hasWorldContOpenAsmtMisCnt
	/// first, because the slot may be empty.
	/// </summary>
	public World.ContOpen.AsmtMisCntComponent worldContOpenAsmtMisCnt { get { return (World.ContOpen.AsmtMisCntComponent)GetComponent(32); } }
	public bool hasWorldContOpenAsmtMisCnt { get { return HasComponent(32); } }

	/// <summary>
	/// Stores the count as a long, so values beyond the int range fit without overflow.
	/// </summary>
	public void AddWorldContOpenAsmtMisCnt(long newValue) {
		var index = 32;
		var component = (World.ContOpen.AsmtMisCntComponent)CreateComponent(index,typeof(World.ContOpen.AsmtMisCntComponent));
		component.Value = newValue;
		AddComponent(index,component);
	}
	/// <summary>
	/// Replace works on an empty or a filled slot 32, so callers that only want to set the count
	/// can use it without checking has first.
	/// </summary>
	public void ReplaceWorldContOpenAsmtMisCnt(long newValue) {
		var index = 32;
		var component = (World.ContOpen.AsmtMisCntComponent)CreateComponent(index,typeof(World.ContOpen.AsmtMisCntComponent));
		component.Value = newValue;
		ReplaceComponent(index,component);
	}
	public void RemoveWorldContOpenAsmtMisCnt() {RemoveComponent(32);}

	/// <summary>
	/// Slot 33 holds a single GameEnums.AsmtState value, exposed through the AsmtState field
	/// instead of Value.
	/// </summary>
	public World.ContOpen.AsmtStateComponent worldContOpenAsmtState { get { return (World.ContOpen.AsmtStateComponent)GetComponent(33); } }
	public bool hasWorldContOpenAsmtState { get { return HasComponent(33); } }

	/// <summary>
	/// Add is for an entity that does not yet have slot 33. Use ReplaceWorldContOpenAsmtState to
	/// change a state that already exists.
	/// </summary>
	public void AddWorldContOpenAsmtState(GameEnums.AsmtState newAsmtState) {
		var index = 33;
		var component = (World.ContOpen.AsmtStateComponent)CreateComponent(index,typeof(World.ContOpen.AsmtStateComponent));
		component.AsmtState = newAsmtState;
		AddComponent(index,component);
	}
	public void ReplaceWorldContOpenAsmtState(GameEnums.AsmtState newAsmtState) {
		var index = 33;
		var component = (World.ContOpen.AsmtStateComponent)CreateComponent(index,typeof(World.ContOpen.AsmtStateComponent));
		component.AsmtState = newAsmtState;
		ReplaceComponent(index,component);
	}
	public void RemoveWorldContOpenAsmtState() {RemoveComponent(33);}
	/// <summary>
	/// Listener-list slot 360 pairs with the AsmtState data at 33 and follows the same list rules
	/// as slot 359 above.
	/// </summary>
	public WorldContOpenAsmtStateListenerComponent worldContOpenAsmtStateListener { get { return (WorldContOpenAsmtStateListenerComponent)GetComponent(360); } }
	public bool hasWorldContOpenAsmtStateListener { get { return HasComponent(360); } }
	public void AddWorldContOpenAsmtStateListener(List<IWorldContOpenAsmtStateListener> newValue) {
		var index = 360;
		var component = (WorldContOpenAsmtStateListenerComponent)CreateComponent(index,typeof(WorldContOpenAsmtStateListenerComponent));
		component.value = newValue;
		AddComponent(index,component);
	}
	public void ReplaceWorldContOpenAsmtStateListener(List<IWorldContOpenAsmtStateListener> newValue) {
		var index = 360;
		var component = (WorldContOpenAsmtStateListenerComponent)CreateComponent(index,typeof(WorldContOpenAsmtStateListenerComponent));
		component.value = newValue;
		ReplaceComponent(index,component);
	}
	public void RemoveWorldContOpenAsmtStateListener() {RemoveComponent(360);}
	/// <summary>
	/// Starts a new list when slot 360 is empty, otherwise mutates the current list. In both cases
	/// the list is written back through Replace.
	/// </summary>
	public void AddWorldContOpenAsmtStateListener(IWorldContOpenAsmtStateListener value) {
		var list = hasWorldContOpenAsmtStateListener?worldContOpenAsmtStateListener.value:new List<IWorldContOpenAsmtStateListener>();
		list.Add(value);
		ReplaceWorldContOpenAsmtStateListener(list);
	}
	/// <summary>
	/// Requires slot 360 to be present. Example: listeners [A, B], remove A, and [B] is written
	/// back; remove B next, and the component is removed.
	/// </summary>
	public void RemoveWorldContOpenAsmtStateListener(IWorldContOpenAsmtStateListener value,bool removeComponentWhenEmpty = true) {
		var list = worldContOpenAsmtStateListener.value;
		list.Remove(value);
		if (removeComponentWhenEmpty && list.Count == 0) {
			RemoveWorldContOpenAsmtStateListener();
		} else {
			ReplaceWorldContOpenAsmtStateListener(list);
		}
	}
	/// <summary>
	/// Stores a string ID at slot 34. Nothing here checks it, so whatever string the caller passes,
	/// null included, becomes Value.
	/// </summary>
	public World.ContOpen.OpenIDComponent worldContOpenOpenID { get { return (World.ContOpen.OpenIDComponent)GetComponent(34); } }
	public bool hasWorldContOpenOpenID { get { return HasComponent(34); } }

	public void AddWorldContOpenOpenID(string newValue) {
		var index = 34;
		var component = (World.ContOpen.OpenIDComponent)CreateComponent(index,typeof(World.ContOpen.OpenIDComponent));
		component.Value = newValue;
		AddComponent(index,component);
	}
	public void ReplaceWorldContOpenOpenID(string newValue) {
		var index = 34;
		var component = (World.ContOpen.OpenIDComponent)CreateComponent(index,typeof(World.ContOpen.OpenIDComponent));
		component.Value = newValue;
		ReplaceComponent(index,component);
	}
	public void RemoveWorldContOpenOpenID() {RemoveComponent(34);}
	/// <summary>
	/// The play count at slot 35 is an int, separate from the long count at slot 32.
	/// </summary>
	public World.ContOpen.PlayCountComponent worldContOpenPlayCount { get { return (World.ContOpen.PlayCountComponent)GetComponent(35); } }
	public bool hasWorldContOpenPlayCount { get { return HasComponent(35); } }

	/// <summary>
	/// Add requires that slot 35 is empty. Replace can set or overwrite the count in any state.
	/// </summary>
	public void AddWorldContOpenPlayCount(int newValue) {
		var index = 35;
		var component = (World.ContOpen.PlayCountComponent)CreateComponent(index,typeof(World.ContOpen.PlayCountComponent));
		component.Value = newValue;
		AddComponent(index,component);
	}
	public void ReplaceWorldContOpenPlayCount(int newValue) {
		var index = 35;
		var component = (World.ContOpen.PlayCountComponent)CreateComponent(index,typeof(World.ContOpen.PlayCountComponent));
		component.Value = newValue;
		ReplaceComponent(index,component);
	}
	public void RemoveWorldContOpenPlayCount() {RemoveComponent(35);}

	/// <summary>
	/// Slot 36 holds an FF.Res.ContOpen.QuestPoint value exactly as the caller passes it. No copy
	/// is made here.
	/// </summary>
	public World.ContOpen.QuestPointComponent worldContOpenQuestPoint { get { return (World.ContOpen.QuestPointComponent)GetComponent(36); } }
	public bool hasWorldContOpenQuestPoint { get { return HasComponent(36); } }

	public void AddWorldContOpenQuestPoint(FF.Res.ContOpen.QuestPoint newValue) {
		var index = 36;
		var component = (World.ContOpen.QuestPointComponent)CreateComponent(index,typeof(World.ContOpen.QuestPointComponent));
		component.Value = newValue;
		AddComponent(index,component);
	}
	/// <summary>
	/// Replaces the QuestPoint at slot 36, or adds it if the slot is empty, using a newly created
	/// component.
	/// </summary>
	public void ReplaceWorldContOpenQuestPoint(FF.Res.ContOpen.QuestPoint newValue) {
		var index = 36;
		var component = (World.ContOpen.QuestPointComponent)CreateComponent(index,typeof(World.ContOpen.QuestPointComponent));
		component.Value = newValue;
		ReplaceComponent(index,component);
	}
	public void RemoveWorldContOpenQuestPoint() {RemoveComponent(36);}
	/// <summary>
	/// Slot 37 stores the quest tab as a plain string.
	/// </summary>
	public World.ContOpen.QuestTabComponent worldContOpenQuestTab { get { return (World.ContOpen.QuestTabComponent)GetComponent(37); } }
	public bool hasWorldContOpenQuestTab { get { return HasComponent(37); } }

	public void AddWorldContOpenQuestTab(string newValue) {
		var index = 37;
		var component = (World.ContOpen.QuestTabComponent)CreateComponent(index,typeof(World.ContOpen.QuestTabComponent));
		component.Value = newValue;
		AddComponent(index,component);
	}
	public void ReplaceWorldContOpenQuestTab(string newValue) {
		var index = 37;
		var component = (World.ContOpen.QuestTabComponent)CreateComponent(index,typeof(World.ContOpen.QuestTabComponent));
		component.Value = newValue;
		ReplaceComponent(index,component);
	}
	public void RemoveWorldContOpenQuestTab() {RemoveComponent(37);}
	/// <summary>
	/// Slot 38 stores its creation value as a double. No unit or epoch is applied here; the
	/// caller's number is kept as it is.
	/// </summary>
	public World.CreateDateComponent worldCreateDate { get { return (World.CreateDateComponent)GetComponent(38); } }
	public bool hasWorldCreateDate { get { return HasComponent(38); } }

	public void AddWorldCreateDate(double newValue) {
		var index = 38;
		var component = (World.CreateDateComponent)CreateComponent(index,typeof(World.CreateDateComponent));
		component.Value = newValue;
		AddComponent(index,component);
	}
	/// <summary>
	/// Overwrites or sets the double at slot 38.
	/// </summary>
	public void ReplaceWorldCreateDate(double newValue) {
		var index = 38;
		var component = (World.CreateDateComponent)CreateComponent(index,typeof(World.CreateDateComponent));
		component.Value = newValue;
		ReplaceComponent(index,component);
	}
	public void RemoveWorldCreateDate() {RemoveComponent(38);}
	/// <summary>
	/// Listener list at slot 361. It sits beside the depot cold-relic data and is maintained the
	/// same way as the other listener lists.
	/// </summary>
	public WorldDepotAnyColdRelicCountListenerComponent worldDepotAnyColdRelicCountListener { get { return (WorldDepotAnyColdRelicCountListenerComponent)GetComponent(361); } }
	public bool hasWorldDepotAnyColdRelicCountListener { get { return HasComponent(361); } }
	public void AddWorldDepotAnyColdRelicCountListener(List<IWorldDepotAnyColdRelicCountListener> newValue) {
		var index = 361;
		var component = (WorldDepotAnyColdRelicCountListenerComponent)CreateComponent(index,typeof(WorldDepotAnyColdRelicCountListenerComponent));
		component.value = newValue;
		AddComponent(index,component);
	}
	public void ReplaceWorldDepotAnyColdRelicCountListener(List<IWorldDepotAnyColdRelicCountListener> newValue) {
		var index = 361;
		var component = (WorldDepotAnyColdRelicCountListenerComponent)CreateComponent(index,typeof(WorldDepotAnyColdRelicCountListenerComponent));
		component.value = newValue;
		ReplaceComponent(index,component);
	}
	public void RemoveWorldDepotAnyColdRelicCountListener() {RemoveComponent(361);}
	/// <summary>
	/// Creates the slot-361 list on first use and otherwise appends to the current one, then writes
	/// it back via Replace.
	/// </summary>
	public void AddWorldDepotAnyColdRelicCountListener(IWorldDepotAnyColdRelicCountListener value) {
		var list = hasWorldDepotAnyColdRelicCountListener?worldDepotAnyColdRelicCountListener.value:new List<IWorldDepotAnyColdRelicCountListener>();
		list.Add(value);
		ReplaceWorldDepotAnyColdRelicCountListener(list);
	}
	/// <summary>
	/// Slot 361 must already exist. The default true removes the component once the last listener
	/// leaves.
	/// </summary>
	public void RemoveWorldDepotAnyColdRelicCountListener(IWorldDepotAnyColdRelicCountListener value,bool removeComponentWhenEmpty = true) {
		var list = worldDepotAnyColdRelicCountListener.value;
		list.Remove(value);
		if (removeComponentWhenEmpty && list.Count == 0) {
			RemoveWorldDepotAnyColdRelicCountListener();
		} else {
			ReplaceWorldDepotAnyColdRelicCountListener(list);
		}
	}
	/// <summary>
	/// Listener list at slot 362, the ID counterpart of the count listener list at 361.
	/// </summary>
	public WorldDepotAnyColdRelicIDListenerComponent worldDepotAnyColdRelicIDListener { get { return (WorldDepotAnyColdRelicIDListenerComponent)GetComponent(362); } }
	public bool hasWorldDepotAnyColdRelicIDListener { get { return HasComponent(362); } }
	public void AddWorldDepotAnyColdRelicIDListener(List<IWorldDepotAnyColdRelicIDListener> newValue) {
		var index = 362;
		var component = (WorldDepotAnyColdRelicIDListenerComponent)CreateComponent(index,typeof(WorldDepotAnyColdRelicIDListenerComponent));
		component.value = newValue;
		AddComponent(index,component);
	}
	public void ReplaceWorldDepotAnyColdRelicIDListener(List<IWorldDepotAnyColdRelicIDListener> newValue) {
		var index = 362;
		var component = (WorldDepotAnyColdRelicIDListenerComponent)CreateComponent(index,typeof(WorldDepotAnyColdRelicIDListenerComponent));
		component.value = newValue;
		ReplaceComponent(index,component);
	}
	public void RemoveWorldDepotAnyColdRelicIDListener() {RemoveComponent(362);}
	/// <summary>
	/// Append-then-Replace, as in the other listener lists, so the slot-362 change goes through
	/// ReplaceComponent.
	/// </summary>
	public void AddWorldDepotAnyColdRelicIDListener(IWorldDepotAnyColdRelicIDListener value) {
		var list = hasWorldDepotAnyColdRelicIDListener?worldDepotAnyColdRelicIDListener.value:new List<IWorldDepotAnyColdRelicIDListener>();
		list.Add(value);
		ReplaceWorldDepotAnyColdRelicIDListener(list);
	}
	/// <summary>
	/// The value is read without a has-check, so slot 362 must be present when this is called.
	/// </summary>
	public void RemoveWorldDepotAnyColdRelicIDListener(IWorldDepotAnyColdRelicIDListener value,bool removeComponentWhenEmpty = true) {
		var list = worldDepotAnyColdRelicIDListener.value;
		list.Remove(value);
		if (removeComponentWhenEmpty && list.Count == 0) {
			RemoveWorldDepotAnyColdRelicIDListener();
		} else {
			ReplaceWorldDepotAnyColdRelicIDListener(list);
		}
	}
	/// <summary>
	/// Slot 39 stores the cold relic count as an int.
	/// </summary>
	public World.Depot.ColdRelicCountComponent worldDepotColdRelicCount { get { return (World.Depot.ColdRelicCountComponent)GetComponent(39); } }
	public bool hasWorldDepotColdRelicCount { get { return HasComponent(39); } }

	/// <summary>
	/// Add expects slot 39 to be empty. Use ReplaceWorldDepotColdRelicCount once the count exists.
	/// </summary>
	public void AddWorldDepotColdRelicCount(int newValue) {
		var index = 39;
		var component = (World.Depot.ColdRelicCountComponent)CreateComponent(index,typeof(World.Depot.ColdRelicCountComponent));
		component.Value = newValue;
		AddComponent(index,component);
	}
	public void ReplaceWorldDepotColdRelicCount(int newValue) {
		var index = 39;
		var component = (World.Depot.ColdRelicCountComponent)CreateComponent(index,typeof(World.Depot.ColdRelicCountComponent));
		component.Value = newValue;
		ReplaceComponent(index,component);
	}
	public void RemoveWorldDepotColdRelicCount() {RemoveComponent(39);}
	/// <summary>
	/// Listener list at slot 363, paired with the count at slot 39.
	/// </summary>
	public WorldDepotColdRelicCountListenerComponent worldDepotColdRelicCountListener { get { return (WorldDepotColdRelicCountListenerComponent)GetComponent(363); } }
	public bool hasWorldDepotColdRelicCountListener { get { return HasComponent(363); } }
	public void AddWorldDepotColdRelicCountListener(List<IWorldDepotColdRelicCountListener> newValue) {
		var index = 363;
		var component = (WorldDepotColdRelicCountListenerComponent)CreateComponent(index,typeof(WorldDepotColdRelicCountListenerComponent));
		component.value = newValue;
		AddComponent(index,component);
	}
	public void ReplaceWorldDepotColdRelicCountListener(List<IWorldDepotColdRelicCountListener> newValue) {
		var index = 363;
		var component = (WorldDepotColdRelicCountListenerComponent)CreateComponent(index,typeof(WorldDepotColdRelicCountListenerComponent));
		component.value = newValue;
		ReplaceComponent(index,component);
	}
	public void RemoveWorldDepotColdRelicCountListener() {RemoveComponent(363);}
	/// <summary>
	/// Appends to the slot-363 list, or starts one, then writes it back through Replace.
	/// </summary>
	public void AddWorldDepotColdRelicCountListener(IWorldDepotColdRelicCountListener value) {
		var list = hasWorldDepotColdRelicCountListener?worldDepotColdRelicCountListener.value:new List<IWorldDepotColdRelicCountListener>();
		list.Add(value);
		ReplaceWorldDepotColdRelicCountListener(list);
	}
	/// <summary>
	/// Requires slot 363. When removeComponentWhenEmpty is false, an empty list stays attached.
	/// </summary>
	public void RemoveWorldDepotColdRelicCountListener(IWorldDepotColdRelicCountListener value,bool removeComponentWhenEmpty = true) {
		var list = worldDepotColdRelicCountListener.value;
		list.Remove(value);
		if (removeComponentWhenEmpty && list.Count == 0) {
			RemoveWorldDepotColdRelicCountListener();
		} else {
			ReplaceWorldDepotColdRelicCountListener(list);
		}
	}
	/// <summary>
	/// Slot 40 holds the cold relic ID as a string.
	/// </summary>
	public World.Depot.ColdRelicIDComponent worldDepotColdRelicID { get { return (World.Depot.ColdRelicIDComponent)GetComponent(40); } }
	public bool hasWorldDepotColdRelicID { get { return HasComponent(40); } }

	public void AddWorldDepotColdRelicID(string newValue) {
		var index = 40;
		var component = (World.Depot.ColdRelicIDComponent)CreateComponent(index,typeof(World.Depot.ColdRelicIDComponent));
		component.Value = newValue;
		AddComponent(index,component);
	}
	public void ReplaceWorldDepotColdRelicID(string newValue) {
		var index = 40;
		var component = (World.Depot.ColdRelicIDComponent)CreateComponent(index,typeof(World.Depot.ColdRelicIDComponent));
		component.Value = newValue;
		ReplaceComponent(index,component);
	}
	public void RemoveWorldDepotColdRelicID() {RemoveComponent(40);}
	/// <summary>
	/// Slot 41 holds a pair of values: an FF.Types.ColdRelicID object and a
	/// GameData.JsonObject.Relic record.
	/// </summary>
	public World.Depot.ColdRelicIDObjComponent worldDepotColdRelicIDObj { get { return (World.Depot.ColdRelicIDObjComponent)GetComponent(41); } }
	public bool hasWorldDepotColdRelicIDObj { get { return HasComponent(41); } }

	/// <summary>
	/// Both fields are set before AddComponent, so the pair is attached to the entity as one unit.
	/// </summary>
	public void AddWorldDepotColdRelicIDObj(FF.Types.ColdRelicID newCRIDObj, GameData.JsonObject.Relic newGDRelic) {
		var index = 41;
		var component = (World.Depot.ColdRelicIDObjComponent)CreateComponent(index,typeof(World.Depot.ColdRelicIDObjComponent));
		component.CRIDObj = newCRIDObj;
		component.GDRelic = newGDRelic;
		AddComponent(index,component);
	}
	/// <summary>
	/// Replacing swaps both fields together. There is no overload that updates just one of CRIDObj
	/// or GDRelic.
	/// </summary>
	public void ReplaceWorldDepotColdRelicIDObj(FF.Types.ColdRelicID newCRIDObj, GameData.JsonObject.Relic newGDRelic) {
		var index = 41;
		var component = (World.Depot.ColdRelicIDObjComponent)CreateComponent(index,typeof(World.Depot.ColdRelicIDObjComponent));
		component.CRIDObj = newCRIDObj;
		component.GDRelic = newGDRelic;
		ReplaceComponent(index,component);
	}
	public void RemoveWorldDepotColdRelicIDObj() {RemoveComponent(41);}
	/// <summary>
	/// Slot 42 is a flag with no data. Its presence means true, and setting the property adds or
	/// removes the component.
	/// </summary>
	public bool isWorldDestroyed {
		get { return HasComponent(42); }
		set {
			// Acts only when the value changes. Setting true twice therefore never calls
			// AddComponent on a slot that is already filled.
			if (value != isWorldDestroyed) {
				var index = 42;
				if (value) {
					// Takes a pooled instance for slot 42 if the pool has one, otherwise the
					// shared worldDestroyedComponent instance. The component has no fields, so any
					// instance will do.
					var componentPool = GetComponentPool(index);
					var component = componentPool.Count > 0
							? componentPool.Pop()
							: worldDestroyedComponent;

					AddComponent(index,component);
				} else {
					// Setting false removes slot 42. Because of the change check above, this only
					// runs when the flag is currently set.
					RemoveComponent(index);
				}
			}
		}
	}
	/// <summary>
	/// Listener list at slot 364, paired with the destroyed flag at 42.
	/// </summary>
	public WorldDestroyedListenerComponent worldDestroyedListener { get { return (WorldDestroyedListenerComponent)GetComponent(364); } }
	public bool hasWorldDestroyedListener { get { return HasComponent(364); } }
	public void AddWorldDestroyedListener(List<IWorldDestroyedListener> newValue) {
		var index = 364;
		var component = (WorldDestroyedListenerComponent)CreateComponent(index,typeof(WorldDestroyedListenerComponent));
		component.value = newValue;
		AddComponent(index,component);
	}
	public void ReplaceWorldDestroyedListener(List<IWorldDestroyedListener> newValue) {
		var index = 364;
		var component = (WorldDestroyedListenerComponent)CreateComponent(index,typeof(WorldDestroyedListenerComponent));
		component.value = newValue;
		ReplaceComponent(index,component);
	}
	public void RemoveWorldDestroyedListener() {RemoveComponent(364);}
	/// <summary>
	/// Creates the slot-364 list on first use or appends to it, then writes it back through
	/// Replace.
	/// </summary>
	public void AddWorldDestroyedListener(IWorldDestroyedListener value) {
		var list = hasWorldDestroyedListener?worldDestroyedListener.value:new List<IWorldDestroyedListener>();
		list.Add(value);
		ReplaceWorldDestroyedListener(list);
	}
	/// <summary>
	/// Needs slot 364 present. If the listener is not in the list, the list is written back
	/// unchanged, or the component is removed if the list was already empty.
	/// </summary>
	public void RemoveWorldDestroyedListener(IWorldDestroyedListener value,bool removeComponentWhenEmpty = true) {
		var list = worldDestroyedListener.value;
		list.Remove(value);
		if (removeComponentWhenEmpty && list.Count == 0) {
			RemoveWorldDestroyedListener();
		} else {
			ReplaceWorldDestroyedListener(list);
		}
	}
	/// <summary>
	/// Slot 43 holds two ints, Point and Level, which are always written together.
	/// </summary>
	public World.Embassy.Region.GrowthComponent worldEmbassyRegionGrowth { get { return (World.Embassy.Region.GrowthComponent)GetComponent(43); } }
	public bool hasWorldEmbassyRegionGrowth { get { return HasComponent(43); } }

	/// <summary>
	/// Add fills Point and Level before attaching. Slot 43 must be empty.
	/// </summary>
	public void AddWorldEmbassyRegionGrowth(int newPoint, int newLevel) {
		var index = 43;
		var component = (World.Embassy.Region.GrowthComponent)CreateComponent(index,typeof(World.Embassy.Region.GrowthComponent));
		component.Point = newPoint;
		component.Level = newLevel;
		AddComponent(index,component);
	}
	/// <summary>
	/// Overwrites both Point and Level. To change just one, read the current growth and pass the
	/// other value back in.
	/// </summary>
	public void ReplaceWorldEmbassyRegionGrowth(int newPoint, int newLevel) {
		var index = 43;
		var component = (World.Embassy.Region.GrowthComponent)CreateComponent(index,typeof(World.Embassy.Region.GrowthComponent));
		component.Point = newPoint;
		component.Level = newLevel;
		ReplaceComponent(index,component);
	}
	public void RemoveWorldEmbassyRegionGrowth() {RemoveComponent(43);}
	/// <summary>
	/// Listener list at slot 365, paired with the growth data at 43.
	/// </summary>
	public WorldEmbassyRegionGrowthListenerComponent worldEmbassyRegionGrowthListener { get { return (WorldEmbassyRegionGrowthListenerComponent)GetComponent(365); } }
	public bool hasWorldEmbassyRegionGrowthListener { get { return HasComponent(365); } }
	public void AddWorldEmbassyRegionGrowthListener(List<IWorldEmbassyRegionGrowthListener> newValue) {
		var index = 365;
		var component = (WorldEmbassyRegionGrowthListenerComponent)CreateComponent(index,typeof(WorldEmbassyRegionGrowthListenerComponent));
		component.value = newValue;
		AddComponent(index,component);
	}
	public void ReplaceWorldEmbassyRegionGrowthListener(List<IWorldEmbassyRegionGrowthListener> newValue) {
		var index = 365;
		var component = (WorldEmbassyRegionGrowthListenerComponent)CreateComponent(index,typeof(WorldEmbassyRegionGrowthListenerComponent));
		component.value = newValue;
		ReplaceComponent(index,component);
	}
	public void RemoveWorldEmbassyRegionGrowthListener() {RemoveComponent(365);}
	/// <summary>
	/// Appends one listener to slot 365 and writes the list back through Replace.
	/// </summary>
	public void AddWorldEmbassyRegionGrowthListener(IWorldEmbassyRegionGrowthListener value) {
		var list = hasWorldEmbassyRegionGrowthListener?worldEmbassyRegionGrowthListener.value:new List<IWorldEmbassyRegionGrowthListener>();
		list.Add(value);
		ReplaceWorldEmbassyRegionGrowthListener(list);
	}
	/// <summary>
	/// Removes one listener. By default the component goes away with the last one, as in the other
	/// listener lists.
	/// </summary>
	public void RemoveWorldEmbassyRegionGrowthListener(IWorldEmbassyRegionGrowthListener value,bool removeComponentWhenEmpty = true) {
		var list = worldEmbassyRegionGrowthListener.value;
		list.Remove(value);
		if (removeComponentWhenEmpty && list.Count == 0) {
			RemoveWorldEmbassyRegionGrowthListener();
		} else {
			ReplaceWorldEmbassyRegionGrowthListener(list);
		}
	}
	/// <summary>
	/// Slot 44 holds an FF.Res.Embassy.RegionGrowth.LvSync value in the LvSync field.
	/// </summary>
	public World.Embassy.Region.LvSyncComponent worldEmbassyRegionLvSync { get { return (World.Embassy.Region.LvSyncComponent)GetComponent(44); } }
	public bool hasWorldEmbassyRegionLvSync { get { return HasComponent(44); } }

	/// <summary>
	/// Add is for when slot 44 is empty. Replace covers both the empty and the filled case.
	/// </summary>
	public void AddWorldEmbassyRegionLvSync(FF.Res.Embassy.RegionGrowth.LvSync newLvSync) {
		var index = 44;
		var component = (World.Embassy.Region.LvSyncComponent)CreateComponent(index,typeof(World.Embassy.Region.LvSyncComponent));
		component.LvSync = newLvSync;
		AddComponent(index,component);
	}
	public void ReplaceWorldEmbassyRegionLvSync(FF.Res.Embassy.RegionGrowth.LvSync newLvSync) {
		var index = 44;
		var component = (World.Embassy.Region.LvSyncComponent)CreateComponent(index,typeof(World.Embassy.Region.LvSyncComponent));
		component.LvSync = newLvSync;
		ReplaceComponent(index,component);
	}
	public void RemoveWorldEmbassyRegionLvSync() {RemoveComponent(44);}
	/// <summary>
	/// Listener list at slot 366, paired with LvSync at slot 44.
	/// </summary>
	public WorldEmbassyRegionLvSyncListenerComponent worldEmbassyRegionLvSyncListener { get { return (WorldEmbassyRegionLvSyncListenerComponent)GetComponent(366); } }
	public bool hasWorldEmbassyRegionLvSyncListener { get { return HasComponent(366); } }
	/// <summary>
	/// Installs the caller's list object as the listener value at slot 366.
	/// </summary>
	public void AddWorldEmbassyRegionLvSyncListener(List<IWorldEmbassyRegionLvSyncListener> newValue) {
		var index = 366;
		var component = (WorldEmbassyRegionLvSyncListenerComponent)CreateComponent(index,typeof(WorldEmbassyRegionLvSyncListenerComponent));
		component.value = newValue;
		AddComponent(index,component);
	}
	/// <summary>
	/// Puts a newly created component holding the given list at slot 366, whether or not the slot
	/// was filled.
	/// </summary>
	public void ReplaceWorldEmbassyRegionLvSyncListener(List<IWorldEmbassyRegionLvSyncListener> newValue) {
		var index = 366;
		var component = (WorldEmbassyRegionLvSyncListenerComponent)CreateComponent(index,typeof(WorldEmbassyRegionLvSyncListenerComponent));
		component.value = newValue;
		ReplaceComponent(index,component);
	}
	/// <summary>
	/// Removes all listeners on slot 366 at once.
	/// </summary>
	public void RemoveWorldEmbassyRegionLvSyncListener() {RemoveComponent(366);}
}
