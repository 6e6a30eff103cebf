/*
 * Gives WorldEntity typed access to a set of Entitas components, each tied to one fixed index,
 * with a getter and a has-check plus Add, Replace and Remove methods. Each writer gets a component
 * instance from CreateComponent for that index, fills its fields, and passes it to AddComponent or
 * ReplaceComponent. Removal goes through RemoveComponent. The data components here use indices 206
 * to 219, and the listener components use 447 to 454. Each listener component holds a List of
 * listener interfaces, and single-listener overloads grow or shrink that list and then store it
 * back through Replace, so each change raises the entity's replace event. The methods for one
 * component all share one index number, and that number alone ties the typed accessor to the slot
 * on the entity.
 */
using Entitas;
using System.Collections.Generic;
using System;
using UnityEngine;

public sealed partial class WorldEntity : Entitas.Entity, IIdEntity
{
    /// <summary>
    /// Sets the value at index 206 whether or not the entity already has that component.
    /// ReplaceComponent adds the component when the slot is empty and swaps it in when the slot is
    /// filled.
    /// </summary>
    public void ReplaceWorldRacCurrentPlayingID(System.String newValue)
    {
        // The removal method below uses the same 206. Changing one number without the other would
        // make them read or drop different components.
        var index = 206;
        // CreateComponent returns an instance of the requested type for the index, and Entitas may
        // reuse one from its component pool. The field is therefore always assigned before the
        // component is attached, rather than trusted to be empty.
        var component = (World.Rac.CurrentPlayingIDComponent)CreateComponent(index, typeof(World.Rac.CurrentPlayingIDComponent));
        component.Value = newValue;
        // When a component already sits in the slot, the new instance differs from it, so the
        // replace event fires even if the new string equals the old one.
        ReplaceComponent(index, component);
    }

    public void RemoveWorldRacCurrentPlayingID()
    {
        // In Entitas, RemoveComponent throws when the entity lacks the index. Call this only after
        // the component has been set.
        RemoveComponent(206);
    }

    /// <summary>
    /// Casts whatever sits at index 207. GetComponent throws on an entity without that component,
    /// so check hasWorldRacID before reading worldRacID.RacID.
    /// </summary>
    public World.Rac.IDComponent worldRacID { get { return (World.Rac.IDComponent)GetComponent(207); } }
    public bool hasWorldRacID { get { return HasComponent(207); } }

    /// <summary>
    /// AddComponent expects index 207 to be empty, and Entitas throws if the entity already has it.
    /// Use ReplaceWorldRacID to change an ID that is already stored.
    /// </summary>
    public void AddWorldRacID(System.String newRacID)
    {
        var index = 207;
        var component = (World.Rac.IDComponent)CreateComponent(index, typeof(World.Rac.IDComponent));
        // This component's field is named RacID, not Value as on the neighbouring single-value
        // components, so code that copies between them must use this name.
        component.RacID = newRacID;
        AddComponent(index, component);
    }

    /// <summary>
    /// Builds the component the same way as AddWorldRacID but works in either state. It adds the
    /// component when index 207 is absent and swaps it when present, raising the replace event in
    /// the second case.
    /// </summary>
    public void ReplaceWorldRacID(System.String newRacID)
    {
        var index = 207;
        var component = (World.Rac.IDComponent)CreateComponent(index, typeof(World.Rac.IDComponent));
        component.RacID = newRacID;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldRacID()
    {
        RemoveComponent(207);
    }

    /// <summary>
    /// The getter returns the listener component itself. The list of IWorldRankAnyTopOrderListener
    /// inside it is reached through its lower-case value field.
    /// </summary>
    public WorldRankAnyTopOrderListenerComponent worldRankAnyTopOrderListener { get { return (WorldRankAnyTopOrderListenerComponent)GetComponent(447); } }
    public bool hasWorldRankAnyTopOrderListener { get { return HasComponent(447); } }

    /// <summary>
    /// The caller's list becomes the component's value by reference, not as a copy. Later edits
    /// made through the single-listener helpers therefore also show up in the list the caller
    /// passed.
    /// </summary>
    public void AddWorldRankAnyTopOrderListener(System.Collections.Generic.List<IWorldRankAnyTopOrderListener> newValue)
    {
        var index = 447;
        var component = (WorldRankAnyTopOrderListenerComponent)CreateComponent(index, typeof(WorldRankAnyTopOrderListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldRankAnyTopOrderListener(System.Collections.Generic.List<IWorldRankAnyTopOrderListener> newValue)
    {
        var index = 447;
        var component = (WorldRankAnyTopOrderListenerComponent)CreateComponent(index, typeof(WorldRankAnyTopOrderListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldRankAnyTopOrderListener()
    {
        RemoveComponent(447);
    }

    /// <summary>
    /// Reuses the stored list when index 447 is present, otherwise starts an empty one, then
    /// appends the listener and writes the list back. Nothing checks for duplicates, so adding the
    /// same listener twice stores it twice. Example: with [a] stored, adding b leaves [a, b] in the
    /// same list object, under a new component instance.
    /// </summary>
    public void AddWorldRankAnyTopOrderListener(IWorldRankAnyTopOrderListener value)
    {
        var list = hasWorldRankAnyTopOrderListener
            ? worldRankAnyTopOrderListener.value
            : new System.Collections.Generic.List<IWorldRankAnyTopOrderListener>();
        list.Add(value);
        // Replace is used rather than Add because the component is absent on the first call and
        // present on later ones. ReplaceComponent handles both cases and raises the change event.
        ReplaceWorldRankAnyTopOrderListener(list);
    }

    /// <summary>
    /// The list is read without a has-check, so calling this on an entity lacking index 447 throws
    /// from GetComponent. List.Remove drops only the first equal entry. When the listener is not in
    /// the list, Remove returns false, and that result is ignored here.
    /// </summary>
    public void RemoveWorldRankAnyTopOrderListener(IWorldRankAnyTopOrderListener value, bool removeComponentWhenEmpty = true)
    {
        var list = worldRankAnyTopOrderListener.value;
        list.Remove(value);
        // With the default flag, removing the last listener drops the whole component, and
        // hasWorldRankAnyTopOrderListener turns false. Passing false keeps the component in place
        // with an empty list. Example: removing a from [a] with the flag true removes index 447;
        // with the flag false the component is replaced and holds [].
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveWorldRankAnyTopOrderListener();
        } else {
            // The list is written back even when Remove found nothing. A call for a listener that
            // was never added still raises a replace event.
            ReplaceWorldRankAnyTopOrderListener(list);
        }
    }

    /// <summary>
    /// Holds the string at index 208 in the field Value. Read it only after
    /// hasWorldRankOrderTableID is true.
    /// </summary>
    public World.Rank.OrderTableIDComponent worldRankOrderTableID { get { return (World.Rank.OrderTableIDComponent)GetComponent(208); } }
    public bool hasWorldRankOrderTableID { get { return HasComponent(208); } }

    /// <summary>
    /// Fails in Entitas if index 208 is already set. ReplaceWorldRankOrderTableID is the call that
    /// overwrites an existing value.
    /// </summary>
    public void AddWorldRankOrderTableID(System.String newValue)
    {
        var index = 208;
        var component = (World.Rank.OrderTableIDComponent)CreateComponent(index, typeof(World.Rank.OrderTableIDComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldRankOrderTableID(System.String newValue)
    {
        var index = 208;
        var component = (World.Rank.OrderTableIDComponent)CreateComponent(index, typeof(World.Rank.OrderTableIDComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldRankOrderTableID()
    {
        RemoveComponent(208);
    }

    /// <summary>
    /// The HashSet stored at index 210 is shared by reference with whoever passed it in. Adding to
    /// or removing from the set in place changes the stored data without calling any entity method,
    /// so no event fires. Call ReplaceWorldRankRewardOrderTaken afterwards when observers of index
    /// 210 must learn of the change.
    /// </summary>
    public World.RankReward.OrderTakenComponent worldRankRewardOrderTaken { get { return (World.RankReward.OrderTakenComponent)GetComponent(210); } }
    public bool hasWorldRankRewardOrderTaken { get { return HasComponent(210); } }

    /// <summary>
    /// The set may be empty. An empty set still counts as present for hasWorldRankRewardOrderTaken.
    /// </summary>
    public void AddWorldRankRewardOrderTaken(System.Collections.Generic.HashSet<System.String> newValue)
    {
        var index = 210;
        var component = (World.RankReward.OrderTakenComponent)CreateComponent(index, typeof(World.RankReward.OrderTakenComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldRankRewardOrderTaken(System.Collections.Generic.HashSet<System.String> newValue)
    {
        var index = 210;
        var component = (World.RankReward.OrderTakenComponent)CreateComponent(index, typeof(World.RankReward.OrderTakenComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldRankRewardOrderTaken()
    {
        RemoveComponent(210);
    }

    /// <summary>
    /// Uses index 209, lower than the 210 used just above. The order of members in this class does
    /// not follow index order, so read each index from its own methods.
    /// </summary>
    public World.Rank.TopOrderComponent worldRankTopOrder { get { return (World.Rank.TopOrderComponent)GetComponent(209); } }
    public bool hasWorldRankTopOrder { get { return HasComponent(209); } }

    /// <summary>
    /// Stores a FF.Res.RankQueryTopOrders.TopOrder value as given. Whether that is a copy or a
    /// shared reference depends on whether TopOrder is a class or a struct.
    /// </summary>
    public void AddWorldRankTopOrder(FF.Res.RankQueryTopOrders.TopOrder newValue)
    {
        var index = 209;
        var component = (World.Rank.TopOrderComponent)CreateComponent(index, typeof(World.Rank.TopOrderComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldRankTopOrder(FF.Res.RankQueryTopOrders.TopOrder newValue)
    {
        var index = 209;
        var component = (World.Rank.TopOrderComponent)CreateComponent(index, typeof(World.Rank.TopOrderComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldRankTopOrder()
    {
        RemoveComponent(209);
    }

    /// <summary>
    /// Listener component at index 448, separate from the one at 447, with its own list of
    /// IWorldRankTopOrderListener. Registering with one does not register with the other.
    /// </summary>
    public WorldRankTopOrderListenerComponent worldRankTopOrderListener { get { return (WorldRankTopOrderListenerComponent)GetComponent(448); } }
    public bool hasWorldRankTopOrderListener { get { return HasComponent(448); } }

    public void AddWorldRankTopOrderListener(System.Collections.Generic.List<IWorldRankTopOrderListener> newValue)
    {
        var index = 448;
        var component = (WorldRankTopOrderListenerComponent)CreateComponent(index, typeof(WorldRankTopOrderListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldRankTopOrderListener(System.Collections.Generic.List<IWorldRankTopOrderListener> newValue)
    {
        var index = 448;
        var component = (WorldRankTopOrderListenerComponent)CreateComponent(index, typeof(WorldRankTopOrderListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldRankTopOrderListener()
    {
        RemoveComponent(448);
    }

    /// <summary>
    /// Follows the same create-or-reuse, append, Replace sequence as the index 447 helper, but on
    /// the list at 448.
    /// </summary>
    public void AddWorldRankTopOrderListener(IWorldRankTopOrderListener value)
    {
        var list = hasWorldRankTopOrderListener
            ? worldRankTopOrderListener.value
            : new System.Collections.Generic.List<IWorldRankTopOrderListener>();
        list.Add(value);
        ReplaceWorldRankTopOrderListener(list);
    }

    /// <summary>
    /// Throws through GetComponent if index 448 is absent. Passing false for
    /// removeComponentWhenEmpty leaves an empty list attached instead of removing the component.
    /// </summary>
    public void RemoveWorldRankTopOrderListener(IWorldRankTopOrderListener value, bool removeComponentWhenEmpty = true)
    {
        var list = worldRankTopOrderListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveWorldRankTopOrderListener();
        } else {
            ReplaceWorldRankTopOrderListener(list);
        }
    }

    /// <summary>
    /// Listener component at index 449. Its value list holds IWorldRelicAnyGuidListener entries.
    /// </summary>
    public WorldRelicAnyGuidListenerComponent worldRelicAnyGuidListener { get { return (WorldRelicAnyGuidListenerComponent)GetComponent(449); } }
    public bool hasWorldRelicAnyGuidListener { get { return HasComponent(449); } }

    public void AddWorldRelicAnyGuidListener(System.Collections.Generic.List<IWorldRelicAnyGuidListener> newValue)
    {
        var index = 449;
        var component = (WorldRelicAnyGuidListenerComponent)CreateComponent(index, typeof(WorldRelicAnyGuidListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldRelicAnyGuidListener(System.Collections.Generic.List<IWorldRelicAnyGuidListener> newValue)
    {
        var index = 449;
        var component = (WorldRelicAnyGuidListenerComponent)CreateComponent(index, typeof(WorldRelicAnyGuidListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldRelicAnyGuidListener()
    {
        RemoveComponent(449);
    }

    /// <summary>
    /// The first call creates both the list and the component. Later calls append to that same list
    /// object and re-store it, so the entity keeps a single list across calls.
    /// </summary>
    public void AddWorldRelicAnyGuidListener(IWorldRelicAnyGuidListener value)
    {
        var list = hasWorldRelicAnyGuidListener
            ? worldRelicAnyGuidListener.value
            : new System.Collections.Generic.List<IWorldRelicAnyGuidListener>();
        list.Add(value);
        ReplaceWorldRelicAnyGuidListener(list);
    }

    /// <summary>
    /// Removing a listener that is absent leaves the list unchanged but still calls
    /// ReplaceWorldRelicAnyGuidListener, unless the list is already empty and the flag is true, in
    /// which case the component is removed.
    /// </summary>
    public void RemoveWorldRelicAnyGuidListener(IWorldRelicAnyGuidListener value, bool removeComponentWhenEmpty = true)
    {
        var list = worldRelicAnyGuidListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveWorldRelicAnyGuidListener();
        } else {
            ReplaceWorldRelicAnyGuidListener(list);
        }
    }

    /// <summary>
    /// Listener component at index 450, holding a list of IWorldRelicAnyOfferBoughtListener.
    /// </summary>
    public WorldRelicAnyOfferBoughtListenerComponent worldRelicAnyOfferBoughtListener { get { return (WorldRelicAnyOfferBoughtListenerComponent)GetComponent(450); } }
    public bool hasWorldRelicAnyOfferBoughtListener { get { return HasComponent(450); } }

    public void AddWorldRelicAnyOfferBoughtListener(System.Collections.Generic.List<IWorldRelicAnyOfferBoughtListener> newValue)
    {
        var index = 450;
        var component = (WorldRelicAnyOfferBoughtListenerComponent)CreateComponent(index, typeof(WorldRelicAnyOfferBoughtListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldRelicAnyOfferBoughtListener(System.Collections.Generic.List<IWorldRelicAnyOfferBoughtListener> newValue)
    {
        var index = 450;
        var component = (WorldRelicAnyOfferBoughtListenerComponent)CreateComponent(index, typeof(WorldRelicAnyOfferBoughtListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldRelicAnyOfferBoughtListener()
    {
        RemoveComponent(450);
    }

    /// <summary>
    /// Appends without checking for duplicates. One call to RemoveWorldRelicAnyOfferBoughtListener
    /// then drops only one of the duplicate entries.
    /// </summary>
    public void AddWorldRelicAnyOfferBoughtListener(IWorldRelicAnyOfferBoughtListener value)
    {
        var list = hasWorldRelicAnyOfferBoughtListener
            ? worldRelicAnyOfferBoughtListener.value
            : new System.Collections.Generic.List<IWorldRelicAnyOfferBoughtListener>();
        list.Add(value);
        ReplaceWorldRelicAnyOfferBoughtListener(list);
    }

    /// <summary>
    /// Requires index 450 to be present. Example: with [a, a] stored, one removal of a leaves [a],
    /// and the count of 1 keeps the component.
    /// </summary>
    public void RemoveWorldRelicAnyOfferBoughtListener(IWorldRelicAnyOfferBoughtListener value, bool removeComponentWhenEmpty = true)
    {
        var list = worldRelicAnyOfferBoughtListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveWorldRelicAnyOfferBoughtListener();
        } else {
            ReplaceWorldRelicAnyOfferBoughtListener(list);
        }
    }

    /// <summary>
    /// Listener component at index 451, holding a list of IWorldRelicAnyUserSetEffectListener.
    /// </summary>
    public WorldRelicAnyUserSetEffectListenerComponent worldRelicAnyUserSetEffectListener { get { return (WorldRelicAnyUserSetEffectListenerComponent)GetComponent(451); } }
    public bool hasWorldRelicAnyUserSetEffectListener { get { return HasComponent(451); } }

    public void AddWorldRelicAnyUserSetEffectListener(System.Collections.Generic.List<IWorldRelicAnyUserSetEffectListener> newValue)
    {
        var index = 451;
        var component = (WorldRelicAnyUserSetEffectListenerComponent)CreateComponent(index, typeof(WorldRelicAnyUserSetEffectListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldRelicAnyUserSetEffectListener(System.Collections.Generic.List<IWorldRelicAnyUserSetEffectListener> newValue)
    {
        var index = 451;
        var component = (WorldRelicAnyUserSetEffectListenerComponent)CreateComponent(index, typeof(WorldRelicAnyUserSetEffectListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldRelicAnyUserSetEffectListener()
    {
        RemoveComponent(451);
    }

    /// <summary>
    /// Every call ends in ReplaceComponent, so each registration raises one replace event on index
    /// 451.
    /// </summary>
    public void AddWorldRelicAnyUserSetEffectListener(IWorldRelicAnyUserSetEffectListener value)
    {
        var list = hasWorldRelicAnyUserSetEffectListener
            ? worldRelicAnyUserSetEffectListener.value
            : new System.Collections.Generic.List<IWorldRelicAnyUserSetEffectListener>();
        list.Add(value);
        ReplaceWorldRelicAnyUserSetEffectListener(list);
    }

    /// <summary>
    /// The list is changed in place before the branch. Even on the path that removes the component,
    /// the caller's original list reference has already lost the listener.
    /// </summary>
    public void RemoveWorldRelicAnyUserSetEffectListener(IWorldRelicAnyUserSetEffectListener value, bool removeComponentWhenEmpty = true)
    {
        var list = worldRelicAnyUserSetEffectListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveWorldRelicAnyUserSetEffectListener();
        } else {
            ReplaceWorldRelicAnyUserSetEffectListener(list);
        }
    }

    /// <summary>
    /// Stores a List of ObscuredString at index 211 in the field List. Readers get the same list
    /// instance, so changes made in place are not announced by any event.
    /// </summary>
    public World.Relic.EffectIDsComponent worldRelicEffectIDs { get { return (World.Relic.EffectIDsComponent)GetComponent(211); } }
    public bool hasWorldRelicEffectIDs { get { return HasComponent(211); } }

    /// <summary>
    /// The list may be empty or hold repeated IDs. Nothing here filters or sorts it.
    /// </summary>
    public void AddWorldRelicEffectIDs(System.Collections.Generic.List<CodeStage.AntiCheat.ObscuredTypes.ObscuredString> newList)
    {
        var index = 211;
        var component = (World.Relic.EffectIDsComponent)CreateComponent(index, typeof(World.Relic.EffectIDsComponent));
        component.List = newList;
        AddComponent(index, component);
    }

    public void ReplaceWorldRelicEffectIDs(System.Collections.Generic.List<CodeStage.AntiCheat.ObscuredTypes.ObscuredString> newList)
    {
        var index = 211;
        var component = (World.Relic.EffectIDsComponent)CreateComponent(index, typeof(World.Relic.EffectIDsComponent));
        component.List = newList;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldRelicEffectIDs()
    {
        RemoveComponent(211);
    }

    /// <summary>
    /// Carries two fields, List and PartyID, which Add and Replace always write together. To change
    /// only one of them, pass the current value of the other. Example: to set a new PartyID, call
    /// ReplaceWorldRelicEnemyDisplayedGuids(worldRelicEnemyDisplayedGuids.List, newId).
    /// </summary>
    public World.Relic.EnemyDisplayedGuidsComponent worldRelicEnemyDisplayedGuids { get { return (World.Relic.EnemyDisplayedGuidsComponent)GetComponent(212); } }
    public bool hasWorldRelicEnemyDisplayedGuids { get { return HasComponent(212); } }

    public void AddWorldRelicEnemyDisplayedGuids(System.Collections.Generic.List<System.String> newList, System.String newPartyID)
    {
        var index = 212;
        var component = (World.Relic.EnemyDisplayedGuidsComponent)CreateComponent(index, typeof(World.Relic.EnemyDisplayedGuidsComponent));
        component.List = newList;
        component.PartyID = newPartyID;
        AddComponent(index, component);
    }

    public void ReplaceWorldRelicEnemyDisplayedGuids(System.Collections.Generic.List<System.String> newList, System.String newPartyID)
    {
        var index = 212;
        var component = (World.Relic.EnemyDisplayedGuidsComponent)CreateComponent(index, typeof(World.Relic.EnemyDisplayedGuidsComponent));
        component.List = newList;
        component.PartyID = newPartyID;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldRelicEnemyDisplayedGuids()
    {
        RemoveComponent(212);
    }

    /// <summary>
    /// Single string at index 213 in Value. Null is accepted, and hasWorldRelicGuid still reports
    /// true when Value is null.
    /// </summary>
    public World.Relic.GuidComponent worldRelicGuid { get { return (World.Relic.GuidComponent)GetComponent(213); } }
    public bool hasWorldRelicGuid { get { return HasComponent(213); } }

    public void AddWorldRelicGuid(System.String newValue)
    {
        var index = 213;
        var component = (World.Relic.GuidComponent)CreateComponent(index, typeof(World.Relic.GuidComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldRelicGuid(System.String newValue)
    {
        var index = 213;
        var component = (World.Relic.GuidComponent)CreateComponent(index, typeof(World.Relic.GuidComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldRelicGuid()
    {
        RemoveComponent(213);
    }

    /// <summary>
    /// Stores an object implementing World.IRelicHelperService in the field instance, at index 219.
    /// Readers reach the service through worldRelicHelperService.instance once
    /// hasWorldRelicHelperService is true.
    /// </summary>
    public World.RelicHelperServiceComponent worldRelicHelperService { get { return (World.RelicHelperServiceComponent)GetComponent(219); } }
    public bool hasWorldRelicHelperService { get { return HasComponent(219); } }

    public void AddWorldRelicHelperService(World.IRelicHelperService newInstance)
    {
        var index = 219;
        var component = (World.RelicHelperServiceComponent)CreateComponent(index, typeof(World.RelicHelperServiceComponent));
        component.instance = newInstance;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replacing swaps the stored service for a new instance and raises a replace event on index
    /// 219, so code holding the old reference keeps using the old object.
    /// </summary>
    public void ReplaceWorldRelicHelperService(World.IRelicHelperService newInstance)
    {
        var index = 219;
        var component = (World.RelicHelperServiceComponent)CreateComponent(index, typeof(World.RelicHelperServiceComponent));
        component.instance = newInstance;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldRelicHelperService()
    {
        RemoveComponent(219);
    }

    /// <summary>
    /// Index 214 holds a single ObscuredString in Value, so callers pass and receive that type
    /// rather than System.String.
    /// </summary>
    public World.Relic.MCItemIDComponent worldRelicMCItemID { get { return (World.Relic.MCItemIDComponent)GetComponent(214); } }
    public bool hasWorldRelicMCItemID { get { return HasComponent(214); } }

    public void AddWorldRelicMCItemID(CodeStage.AntiCheat.ObscuredTypes.ObscuredString newValue)
    {
        var index = 214;
        var component = (World.Relic.MCItemIDComponent)CreateComponent(index, typeof(World.Relic.MCItemIDComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldRelicMCItemID(CodeStage.AntiCheat.ObscuredTypes.ObscuredString newValue)
    {
        var index = 214;
        var component = (World.Relic.MCItemIDComponent)CreateComponent(index, typeof(World.Relic.MCItemIDComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldRelicMCItemID()
    {
        RemoveComponent(214);
    }

    /// <summary>
    /// Listener component at index 452, holding a list of IWorldRelicMCItemIDListener, kept apart
    /// from the data component at 214.
    /// </summary>
    public WorldRelicMCItemIDListenerComponent worldRelicMCItemIDListener { get { return (WorldRelicMCItemIDListenerComponent)GetComponent(452); } }
    public bool hasWorldRelicMCItemIDListener { get { return HasComponent(452); } }

    public void AddWorldRelicMCItemIDListener(System.Collections.Generic.List<IWorldRelicMCItemIDListener> newValue)
    {
        var index = 452;
        var component = (WorldRelicMCItemIDListenerComponent)CreateComponent(index, typeof(WorldRelicMCItemIDListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldRelicMCItemIDListener(System.Collections.Generic.List<IWorldRelicMCItemIDListener> newValue)
    {
        var index = 452;
        var component = (WorldRelicMCItemIDListenerComponent)CreateComponent(index, typeof(WorldRelicMCItemIDListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldRelicMCItemIDListener()
    {
        RemoveComponent(452);
    }

    /// <summary>
    /// Reuses the list from index 452 when it exists. Otherwise it creates a list, which the
    /// Replace call then attaches as a new component.
    /// </summary>
    public void AddWorldRelicMCItemIDListener(IWorldRelicMCItemIDListener value)
    {
        var list = hasWorldRelicMCItemIDListener
            ? worldRelicMCItemIDListener.value
            : new System.Collections.Generic.List<IWorldRelicMCItemIDListener>();
        list.Add(value);
        ReplaceWorldRelicMCItemIDListener(list);
    }

    /// <summary>
    /// Throws via GetComponent if no listener component is attached at 452.
    /// </summary>
    public void RemoveWorldRelicMCItemIDListener(IWorldRelicMCItemIDListener value, bool removeComponentWhenEmpty = true)
    {
        var list = worldRelicMCItemIDListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveWorldRelicMCItemIDListener();
        } else {
            ReplaceWorldRelicMCItemIDListener(list);
        }
    }

    /// <summary>
    /// Having the component and its value are separate facts. An entity can hold index 215 with
    /// Value false, so hasWorldRelicOfferBought alone does not mean the value is true.
    /// </summary>
    public World.Relic.OfferBoughtComponent worldRelicOfferBought { get { return (World.Relic.OfferBoughtComponent)GetComponent(215); } }
    public bool hasWorldRelicOfferBought { get { return HasComponent(215); } }

    public void AddWorldRelicOfferBought(System.Boolean newValue)
    {
        var index = 215;
        var component = (World.Relic.OfferBoughtComponent)CreateComponent(index, typeof(World.Relic.OfferBoughtComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldRelicOfferBought(System.Boolean newValue)
    {
        var index = 215;
        var component = (World.Relic.OfferBoughtComponent)CreateComponent(index, typeof(World.Relic.OfferBoughtComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldRelicOfferBought()
    {
        RemoveComponent(215);
    }

    /// <summary>
    /// Int32 at index 216 with no range check. Negative or out-of-range numbers are stored exactly
    /// as given.
    /// </summary>
    public World.Relic.OfferIndexComponent worldRelicOfferIndex { get { return (World.Relic.OfferIndexComponent)GetComponent(216); } }
    public bool hasWorldRelicOfferIndex { get { return HasComponent(216); } }

    public void AddWorldRelicOfferIndex(System.Int32 newValue)
    {
        var index = 216;
        var component = (World.Relic.OfferIndexComponent)CreateComponent(index, typeof(World.Relic.OfferIndexComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldRelicOfferIndex(System.Int32 newValue)
    {
        var index = 216;
        var component = (World.Relic.OfferIndexComponent)CreateComponent(index, typeof(World.Relic.OfferIndexComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldRelicOfferIndex()
    {
        RemoveComponent(216);
    }

    /// <summary>
    /// Double at index 217, stored as passed, with no conversion or validation in these methods.
    /// </summary>
    public World.Relic.OfferRefreshTimeComponent worldRelicOfferRefreshTime { get { return (World.Relic.OfferRefreshTimeComponent)GetComponent(217); } }
    public bool hasWorldRelicOfferRefreshTime { get { return HasComponent(217); } }

    public void AddWorldRelicOfferRefreshTime(System.Double newValue)
    {
        var index = 217;
        var component = (World.Relic.OfferRefreshTimeComponent)CreateComponent(index, typeof(World.Relic.OfferRefreshTimeComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldRelicOfferRefreshTime(System.Double newValue)
    {
        var index = 217;
        var component = (World.Relic.OfferRefreshTimeComponent)CreateComponent(index, typeof(World.Relic.OfferRefreshTimeComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldRelicOfferRefreshTime()
    {
        RemoveComponent(217);
    }

    /// <summary>
    /// This component names its field RelicSetIDs rather than List. Like the list at index 211, it
    /// holds ObscuredString entries shared by reference.
    /// </summary>
    public World.Relic.UserSetEffectComponent worldRelicUserSetEffect { get { return (World.Relic.UserSetEffectComponent)GetComponent(218); } }
    public bool hasWorldRelicUserSetEffect { get { return HasComponent(218); } }

    public void AddWorldRelicUserSetEffect(System.Collections.Generic.List<CodeStage.AntiCheat.ObscuredTypes.ObscuredString> newRelicSetIDs)
    {
        var index = 218;
        var component = (World.Relic.UserSetEffectComponent)CreateComponent(index, typeof(World.Relic.UserSetEffectComponent));
        component.RelicSetIDs = newRelicSetIDs;
        AddComponent(index, component);
    }

    public void ReplaceWorldRelicUserSetEffect(System.Collections.Generic.List<CodeStage.AntiCheat.ObscuredTypes.ObscuredString> newRelicSetIDs)
    {
        var index = 218;
        var component = (World.Relic.UserSetEffectComponent)CreateComponent(index, typeof(World.Relic.UserSetEffectComponent));
        component.RelicSetIDs = newRelicSetIDs;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldRelicUserSetEffect()
    {
        RemoveComponent(218);
    }

    /// <summary>
    /// Listener component at index 453, holding a list of IWorldShopAnyCRMListener.
    /// </summary>
    public WorldShopAnyCRMListenerComponent worldShopAnyCRMListener { get { return (WorldShopAnyCRMListenerComponent)GetComponent(453); } }
    public bool hasWorldShopAnyCRMListener { get { return HasComponent(453); } }

    public void AddWorldShopAnyCRMListener(System.Collections.Generic.List<IWorldShopAnyCRMListener> newValue)
    {
        var index = 453;
        var component = (WorldShopAnyCRMListenerComponent)CreateComponent(index, typeof(WorldShopAnyCRMListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldShopAnyCRMListener(System.Collections.Generic.List<IWorldShopAnyCRMListener> newValue)
    {
        var index = 453;
        var component = (WorldShopAnyCRMListenerComponent)CreateComponent(index, typeof(WorldShopAnyCRMListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldShopAnyCRMListener()
    {
        RemoveComponent(453);
    }

    /// <summary>
    /// Same reuse-or-create pattern as the other listener helpers. The component exists only after
    /// the first listener is added.
    /// </summary>
    public void AddWorldShopAnyCRMListener(IWorldShopAnyCRMListener value)
    {
        var list = hasWorldShopAnyCRMListener
            ? worldShopAnyCRMListener.value
            : new System.Collections.Generic.List<IWorldShopAnyCRMListener>();
        list.Add(value);
        ReplaceWorldShopAnyCRMListener(list);
    }

    /// <summary>
    /// Defaults to removing index 453 when the list empties, so hasWorldShopAnyCRMListener becomes
    /// false after the last listener leaves.
    /// </summary>
    public void RemoveWorldShopAnyCRMListener(IWorldShopAnyCRMListener value, bool removeComponentWhenEmpty = true)
    {
        var list = worldShopAnyCRMListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveWorldShopAnyCRMListener();
        } else {
            ReplaceWorldShopAnyCRMListener(list);
        }
    }

    /// <summary>
    /// Getter and check for the listener component at index 454. Like the other getters, it throws
    /// when the component is absent.
    /// </summary>
    public WorldShopAnyDisplayListenerComponent worldShopAnyDisplayListener { get { return (WorldShopAnyDisplayListenerComponent)GetComponent(454); } }
    public bool hasWorldShopAnyDisplayListener { get { return HasComponent(454); } }

    /// <summary>
    /// This list overload goes through AddComponent, so it throws if index 454 is already present.
    /// The single-listener helpers elsewhere in the class avoid that by using Replace.
    /// </summary>
    public void AddWorldShopAnyDisplayListener(System.Collections.Generic.List<IWorldShopAnyDisplayListener> newValue)
    {
        var index = 454;
        var component = (WorldShopAnyDisplayListenerComponent)CreateComponent(index, typeof(WorldShopAnyDisplayListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }
}
