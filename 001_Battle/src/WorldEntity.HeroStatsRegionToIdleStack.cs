/*
 * Gives WorldEntity typed accessors for a run of Entitas components: hero stat choices held as
 * strings or an int, their matching resource value records, a village list of strings, and six
 * listener lists for idle-stack changes. Each component has a fixed integer slot, and its getter,
 * has-check, Add, Replace and Remove all pass that same number to the Entity base class. The base
 * class stores the component and raises the entity's added, replaced and removed events. Add
 * expects the slot to be empty, Remove expects it to be filled, and Replace works either way. The
 * listener helpers keep one mutable List per slot, reuse it across Replace calls, and drop the
 * component once the list is empty.
 */
using System;
using System.Collections.Generic;
using Entitas;


public sealed partial class WorldEntity : Entity, IIdEntity
{

    /// <summary>
    /// Builds the slot 133 component through CreateComponent, which in Entitas returns a pooled
    /// instance of the requested type when one is free. AddComponent then throws if slot 133
    /// already holds a component, so use the Replace form when the slot may already be filled.
    /// </summary>
    public void AddWorldHeroStatsRegionFam(string newRegion) {
        int _index = 133;
        var _component = (World.HeroStats.RegionFamComponent)CreateComponent(_index, typeof(World.HeroStats.RegionFamComponent));
        // The field is assigned on every call because a pooled instance can still carry the Region
        // string from its last use.
        _component.Region = newRegion;
        AddComponent(_index, _component);
    }

    /// <summary>
    /// Same construction as the Add above, but ReplaceComponent also accepts an empty slot and
    /// simply adds in that case. When a component is present, the old instance is swapped out and a
    /// replaced event fires even if the new Region equals the old one.
    /// </summary>
    public void ReplaceWorldHeroStatsRegionFam(string newRegion) {
        int _index = 133;
        var _component = (World.HeroStats.RegionFamComponent)CreateComponent(_index, typeof(World.HeroStats.RegionFamComponent));
        _component.Region = newRegion;
        ReplaceComponent(_index, _component);
    }

    /// <summary>
    /// Entitas throws here when slot 133 is empty, so a caller that is unsure should test
    /// HasComponent(133) first.
    /// </summary>
    public void RemoveWorldHeroStatsRegionFam() {
        RemoveComponent(133);
    }

    /// <summary>
    /// GetComponent throws when slot 134 is empty, so read this only after
    /// hasWorldHeroStatsRegionFamValues is true. The result is the live component, so writing its
    /// Value field directly raises no replaced event.
    /// </summary>
    public World.HeroStats.RegionFamValuesComponent worldHeroStatsRegionFamValues { get { return (World.HeroStats.RegionFamValuesComponent)GetComponent(134); } }
    public bool hasWorldHeroStatsRegionFamValues { get { return HasComponent(134); } }

    /// <summary>
    /// Pairs with the Region string in slot 133. This slot holds the resource record for that
    /// choice and is written on its own, so the two slots can hold records for different regions
    /// unless callers update both.
    /// </summary>
    public void AddWorldHeroStatsRegionFamValues(FF.Res.Hero.Stats.RegionFam.Values newValue) {
        int _index = 134;
        var _component = (World.HeroStats.RegionFamValuesComponent)CreateComponent(_index, typeof(World.HeroStats.RegionFamValuesComponent));
        _component.Value = newValue;
        AddComponent(_index, _component);
    }

    /// <summary>
    /// Use this rather than Add when a record may already be attached; both paths create the
    /// component the same way and differ only in how the base class treats an occupied slot.
    /// </summary>
    public void ReplaceWorldHeroStatsRegionFamValues(FF.Res.Hero.Stats.RegionFam.Values newValue) {
        int _index = 134;
        var _component = (World.HeroStats.RegionFamValuesComponent)CreateComponent(_index, typeof(World.HeroStats.RegionFamValuesComponent));
        _component.Value = newValue;
        ReplaceComponent(_index, _component);
    }

    /// <summary>
    /// Removing this slot leaves slot 133 untouched. Each component here is added and removed
    /// independently.
    /// </summary>
    public void RemoveWorldHeroStatsRegionFamValues() {
        RemoveComponent(134);
    }

    /// <summary>
    /// Slot 135 follows the same getter, has, Add, Replace and Remove pattern as slots 133 and 134.
    /// </summary>
    public World.HeroStats.RegionGrComponent worldHeroStatsRegionGr { get { return (World.HeroStats.RegionGrComponent)GetComponent(135); } }
    public bool hasWorldHeroStatsRegionGr { get { return HasComponent(135); } }

    /// <summary>
    /// The field here is named RegionGr, unlike the Region field in slot 133, so code copied
    /// between the two methods must rename it.
    /// </summary>
    public void AddWorldHeroStatsRegionGr(string newRegionGr) {
        int _index = 135;
        var _component = (World.HeroStats.RegionGrComponent)CreateComponent(_index, typeof(World.HeroStats.RegionGrComponent));
        _component.RegionGr = newRegionGr;
        AddComponent(_index, _component);
    }

    /// <summary>
    /// Any string is written as given, including null or empty; no check is made before the
    /// replace.
    /// </summary>
    public void ReplaceWorldHeroStatsRegionGr(string newRegionGr) {
        int _index = 135;
        var _component = (World.HeroStats.RegionGrComponent)CreateComponent(_index, typeof(World.HeroStats.RegionGrComponent));
        _component.RegionGr = newRegionGr;
        ReplaceComponent(_index, _component);
    }

    public void RemoveWorldHeroStatsRegionGr() {
        RemoveComponent(135);
    }

    /// <summary>
    /// Slot 136 holds the record that goes with the RegionGr string in slot 135, in the same way
    /// that slot 134 goes with slot 133.
    /// </summary>
    public World.HeroStats.RegionGrValuesComponent worldHeroStatsRegionGrValues { get { return (World.HeroStats.RegionGrValuesComponent)GetComponent(136); } }
    public bool hasWorldHeroStatsRegionGrValues { get { return HasComponent(136); } }

    /// <summary>
    /// CreateComponent and AddComponent receive the same local index. The index must also match the
    /// getter and has-check above, or reads and writes would land on different slots.
    /// </summary>
    public void AddWorldHeroStatsRegionGrValues(FF.Res.Hero.Stats.RegionGr.Values newValue) {
        int _index = 136;
        var _component = (World.HeroStats.RegionGrValuesComponent)CreateComponent(_index, typeof(World.HeroStats.RegionGrValuesComponent));
        _component.Value = newValue;
        AddComponent(_index, _component);
    }

    public void ReplaceWorldHeroStatsRegionGrValues(FF.Res.Hero.Stats.RegionGr.Values newValue) {
        int _index = 136;
        var _component = (World.HeroStats.RegionGrValuesComponent)CreateComponent(_index, typeof(World.HeroStats.RegionGrValuesComponent));
        _component.Value = newValue;
        ReplaceComponent(_index, _component);
    }

    public void RemoveWorldHeroStatsRegionGrValues() {
        RemoveComponent(136);
    }

    /// <summary>
    /// Slot 137 holds a Region record with no string partner in this file. It is read and written
    /// like the other value slots.
    /// </summary>
    public World.HeroStats.RegionValuesComponent worldHeroStatsRegionValues { get { return (World.HeroStats.RegionValuesComponent)GetComponent(137); } }
    public bool hasWorldHeroStatsRegionValues { get { return HasComponent(137); } }

    public void AddWorldHeroStatsRegionValues(FF.Res.Hero.Stats.Region.Values newValue) {
        int _index = 137;
        var _component = (World.HeroStats.RegionValuesComponent)CreateComponent(_index, typeof(World.HeroStats.RegionValuesComponent));
        _component.Value = newValue;
        AddComponent(_index, _component);
    }

    /// <summary>
    /// Replacing fires the replaced event even when the new record is the same object as the old
    /// one.
    /// </summary>
    public void ReplaceWorldHeroStatsRegionValues(FF.Res.Hero.Stats.Region.Values newValue) {
        int _index = 137;
        var _component = (World.HeroStats.RegionValuesComponent)CreateComponent(_index, typeof(World.HeroStats.RegionValuesComponent));
        _component.Value = newValue;
        ReplaceComponent(_index, _component);
    }

    public void RemoveWorldHeroStatsRegionValues() {
        RemoveComponent(137);
    }

    /// <summary>
    /// Slot 138 stores the relic id as a string; the getter throws if nothing has been added yet.
    /// </summary>
    public World.HeroStats.RelicComponent worldHeroStatsRelic { get { return (World.HeroStats.RelicComponent)GetComponent(138); } }
    public bool hasWorldHeroStatsRelic { get { return HasComponent(138); } }

    /// <summary>
    /// The id is stored without validation, so null or an empty string is accepted and later
    /// readers must handle it.
    /// </summary>
    public void AddWorldHeroStatsRelic(string newRelicID) {
        int _index = 138;
        var _component = (World.HeroStats.RelicComponent)CreateComponent(_index, typeof(World.HeroStats.RelicComponent));
        _component.RelicID = newRelicID;
        AddComponent(_index, _component);
    }

    public void ReplaceWorldHeroStatsRelic(string newRelicID) {
        int _index = 138;
        var _component = (World.HeroStats.RelicComponent)CreateComponent(_index, typeof(World.HeroStats.RelicComponent));
        _component.RelicID = newRelicID;
        ReplaceComponent(_index, _component);
    }

    public void RemoveWorldHeroStatsRelic() {
        RemoveComponent(138);
    }

    /// <summary>
    /// Slot 139 holds the relic record and is kept separate from the id in slot 138, just like the
    /// other string and record pairs.
    /// </summary>
    public World.HeroStats.RelicValuesComponent worldHeroStatsRelicValues { get { return (World.HeroStats.RelicValuesComponent)GetComponent(139); } }
    public bool hasWorldHeroStatsRelicValues { get { return HasComponent(139); } }

    public void AddWorldHeroStatsRelicValues(FF.Res.Hero.Stats.Relic.Values newValue) {
        int _index = 139;
        var _component = (World.HeroStats.RelicValuesComponent)CreateComponent(_index, typeof(World.HeroStats.RelicValuesComponent));
        _component.Value = newValue;
        AddComponent(_index, _component);
    }

    /// <summary>
    /// The new record becomes the Value of a newly created component; the previous component
    /// instance leaves the slot when ReplaceComponent runs.
    /// </summary>
    public void ReplaceWorldHeroStatsRelicValues(FF.Res.Hero.Stats.Relic.Values newValue) {
        int _index = 139;
        var _component = (World.HeroStats.RelicValuesComponent)CreateComponent(_index, typeof(World.HeroStats.RelicValuesComponent));
        _component.Value = newValue;
        ReplaceComponent(_index, _component);
    }

    public void RemoveWorldHeroStatsRelicValues() {
        RemoveComponent(139);
    }

    /// <summary>
    /// Slot 140 holds the specialty string and slot 141 its record, so each pair is added, replaced
    /// and removed as two calls.
    /// </summary>
    public World.HeroStats.SpecialtyComponent worldHeroStatsSpecialty { get { return (World.HeroStats.SpecialtyComponent)GetComponent(140); } }
    public bool hasWorldHeroStatsSpecialty { get { return HasComponent(140); } }

    /// <summary>
    /// Throws if slot 140 is already filled. Code that may run more than once for the same entity
    /// should call ReplaceWorldHeroStatsSpecialty instead.
    /// </summary>
    public void AddWorldHeroStatsSpecialty(string newSpecialty) {
        int _index = 140;
        var _component = (World.HeroStats.SpecialtyComponent)CreateComponent(_index, typeof(World.HeroStats.SpecialtyComponent));
        _component.Specialty = newSpecialty;
        AddComponent(_index, _component);
    }

    public void ReplaceWorldHeroStatsSpecialty(string newSpecialty) {
        int _index = 140;
        var _component = (World.HeroStats.SpecialtyComponent)CreateComponent(_index, typeof(World.HeroStats.SpecialtyComponent));
        _component.Specialty = newSpecialty;
        ReplaceComponent(_index, _component);
    }

    /// <summary>
    /// Throws when slot 140 is empty. The specialty record in slot 141 is not removed with it.
    /// </summary>
    public void RemoveWorldHeroStatsSpecialty() {
        RemoveComponent(140);
    }

    public World.HeroStats.SpecialtyValuesComponent worldHeroStatsSpecialtyValues { get { return (World.HeroStats.SpecialtyValuesComponent)GetComponent(141); } }
    public bool hasWorldHeroStatsSpecialtyValues { get { return HasComponent(141); } }

    /// <summary>
    /// Slot 141 takes the specialty record; Add throws if the slot is filled, as with every Add
    /// here.
    /// </summary>
    public void AddWorldHeroStatsSpecialtyValues(FF.Res.Hero.Stats.Specialty.Values newValue) {
        int _index = 141;
        var _component = (World.HeroStats.SpecialtyValuesComponent)CreateComponent(_index, typeof(World.HeroStats.SpecialtyValuesComponent));
        _component.Value = newValue;
        AddComponent(_index, _component);
    }

    public void ReplaceWorldHeroStatsSpecialtyValues(FF.Res.Hero.Stats.Specialty.Values newValue) {
        int _index = 141;
        var _component = (World.HeroStats.SpecialtyValuesComponent)CreateComponent(_index, typeof(World.HeroStats.SpecialtyValuesComponent));
        _component.Value = newValue;
        ReplaceComponent(_index, _component);
    }

    public void RemoveWorldHeroStatsSpecialtyValues() {
        RemoveComponent(141);
    }

    /// <summary>
    /// Slot 142 holds a unit id string, slot 143 a unit level and slot 144 the record for that
    /// level.
    /// </summary>
    public World.HeroStats.UnitComponent worldHeroStatsUnit { get { return (World.HeroStats.UnitComponent)GetComponent(142); } }
    public bool hasWorldHeroStatsUnit { get { return HasComponent(142); } }

    /// <summary>
    /// Writes the id as passed; nothing here relates it to the level in slot 143.
    /// </summary>
    public void AddWorldHeroStatsUnit(string newUnitID) {
        int _index = 142;
        var _component = (World.HeroStats.UnitComponent)CreateComponent(_index, typeof(World.HeroStats.UnitComponent));
        _component.UnitID = newUnitID;
        AddComponent(_index, _component);
    }

    public void ReplaceWorldHeroStatsUnit(string newUnitID) {
        int _index = 142;
        var _component = (World.HeroStats.UnitComponent)CreateComponent(_index, typeof(World.HeroStats.UnitComponent));
        _component.UnitID = newUnitID;
        ReplaceComponent(_index, _component);
    }

    public void RemoveWorldHeroStatsUnit() {
        RemoveComponent(142);
    }

    /// <summary>
    /// The level is the only non-string, non-record value among the hero stat slots.
    /// </summary>
    public World.HeroStats.UnitLvComponent worldHeroStatsUnitLv { get { return (World.HeroStats.UnitLvComponent)GetComponent(143); } }
    public bool hasWorldHeroStatsUnitLv { get { return HasComponent(143); } }

    /// <summary>
    /// The field is the lowercase level, unlike the capitalised fields of the other slots. The int
    /// is stored without a range check, so 0 or a negative level is kept as given.
    /// </summary>
    public void AddWorldHeroStatsUnitLv(int newLevel) {
        int _index = 143;
        var _component = (World.HeroStats.UnitLvComponent)CreateComponent(_index, typeof(World.HeroStats.UnitLvComponent));
        _component.level = newLevel;
        AddComponent(_index, _component);
    }

    /// <summary>
    /// Replacing the level does not refresh slot 144; a caller that changes the level must replace
    /// the matching record separately.
    /// </summary>
    public void ReplaceWorldHeroStatsUnitLv(int newLevel) {
        int _index = 143;
        var _component = (World.HeroStats.UnitLvComponent)CreateComponent(_index, typeof(World.HeroStats.UnitLvComponent));
        _component.level = newLevel;
        ReplaceComponent(_index, _component);
    }

    public void RemoveWorldHeroStatsUnitLv() {
        RemoveComponent(143);
    }

    public World.HeroStats.UnitLvValuesComponent worldHeroStatsUnitLvValues { get { return (World.HeroStats.UnitLvValuesComponent)GetComponent(144); } }
    public bool hasWorldHeroStatsUnitLvValues { get { return HasComponent(144); } }

    /// <summary>
    /// Slot 144 pairs with the level in slot 143 the way slot 145 pairs with the unit id in slot
    /// 142.
    /// </summary>
    public void AddWorldHeroStatsUnitLvValues(FF.Res.Hero.Stats.UnitLv.Values newValue) {
        int _index = 144;
        var _component = (World.HeroStats.UnitLvValuesComponent)CreateComponent(_index, typeof(World.HeroStats.UnitLvValuesComponent));
        _component.Value = newValue;
        AddComponent(_index, _component);
    }

    public void ReplaceWorldHeroStatsUnitLvValues(FF.Res.Hero.Stats.UnitLv.Values newValue) {
        int _index = 144;
        var _component = (World.HeroStats.UnitLvValuesComponent)CreateComponent(_index, typeof(World.HeroStats.UnitLvValuesComponent));
        _component.Value = newValue;
        ReplaceComponent(_index, _component);
    }

    public void RemoveWorldHeroStatsUnitLvValues() {
        RemoveComponent(144);
    }

    /// <summary>
    /// Slot 145 is the last number in the hero stat run that starts at 133.
    /// </summary>
    public World.HeroStats.UnitValuesComponent worldHeroStatsUnitValues { get { return (World.HeroStats.UnitValuesComponent)GetComponent(145); } }
    public bool hasWorldHeroStatsUnitValues { get { return HasComponent(145); } }

    public void AddWorldHeroStatsUnitValues(FF.Res.Hero.Stats.Unit.Values newValue) {
        int _index = 145;
        var _component = (World.HeroStats.UnitValuesComponent)CreateComponent(_index, typeof(World.HeroStats.UnitValuesComponent));
        _component.Value = newValue;
        AddComponent(_index, _component);
    }

    public void ReplaceWorldHeroStatsUnitValues(FF.Res.Hero.Stats.Unit.Values newValue) {
        int _index = 145;
        var _component = (World.HeroStats.UnitValuesComponent)CreateComponent(_index, typeof(World.HeroStats.UnitValuesComponent));
        _component.Value = newValue;
        ReplaceComponent(_index, _component);
    }

    public void RemoveWorldHeroStatsUnitValues() {
        RemoveComponent(145);
    }

    /// <summary>
    /// Slot 113 lies outside the 133 to 145 run used above, so its number cannot be worked out from
    /// its neighbours when editing.
    /// </summary>
    public World.Hero.Village.OpensComponent worldHeroVillageOpens { get { return (World.Hero.Village.OpensComponent)GetComponent(113); } }
    public bool hasWorldHeroVillageOpens { get { return HasComponent(113); } }

    /// <summary>
    /// The list reference passed in becomes the component's Value. Later changes the caller makes
    /// to that same list are visible through the component but raise no replaced event.
    /// </summary>
    public void AddWorldHeroVillageOpens(System.Collections.Generic.List<System.String> newValue) {
        int _index = 113;
        var _component = (World.Hero.Village.OpensComponent)CreateComponent(_index, typeof(World.Hero.Village.OpensComponent));
        _component.Value = newValue;
        AddComponent(_index, _component);
    }

    /// <summary>
    /// Passing a different list swaps in a new component. Passing the same list object still fires
    /// the replaced event.
    /// </summary>
    public void ReplaceWorldHeroVillageOpens(System.Collections.Generic.List<System.String> newValue) {
        int _index = 113;
        var _component = (World.Hero.Village.OpensComponent)CreateComponent(_index, typeof(World.Hero.Village.OpensComponent));
        _component.Value = newValue;
        ReplaceComponent(_index, _component);
    }

    public void RemoveWorldHeroVillageOpens() {
        RemoveComponent(113);
    }

    /// <summary>
    /// Slot 416 holds the list of objects notified about buy-count changes. Slots 417 to 421 repeat
    /// this layout for five other idle-stack values.
    /// </summary>
    public WorldIdleStackAnyBuyCountListenerComponent worldIdleStackAnyBuyCountListener { get { return (WorldIdleStackAnyBuyCountListenerComponent)GetComponent(416); } }
    public bool hasWorldIdleStackAnyBuyCountListener { get { return HasComponent(416); } }

    /// <summary>
    /// Attaches a whole list at once and throws if the slot is filled. The single-listener overload
    /// below goes through Replace instead, so it works whether or not the slot is already filled.
    /// </summary>
    public void AddWorldIdleStackAnyBuyCountListener(System.Collections.Generic.List<IWorldIdleStackAnyBuyCountListener> newValue) {
        int _index = 416;
        var _component = (WorldIdleStackAnyBuyCountListenerComponent)CreateComponent(_index, typeof(WorldIdleStackAnyBuyCountListenerComponent));
        _component.value = newValue;
        AddComponent(_index, _component);
    }

    public void ReplaceWorldIdleStackAnyBuyCountListener(System.Collections.Generic.List<IWorldIdleStackAnyBuyCountListener> newValue) {
        int _index = 416;
        var _component = (WorldIdleStackAnyBuyCountListenerComponent)CreateComponent(_index, typeof(WorldIdleStackAnyBuyCountListenerComponent));
        _component.value = newValue;
        ReplaceComponent(_index, _component);
    }

    public void RemoveWorldIdleStackAnyBuyCountListener() {
        RemoveComponent(416);
    }

    /// <summary>
    /// Reuses the attached list when the slot is filled, otherwise starts a new one, then always
    /// goes through Replace, so the same call works for the first and later registrations. List.Add
    /// does not check for duplicates, so adding one listener twice puts it in the list twice.
    /// </summary>
    public void AddWorldIdleStackAnyBuyCountListener(IWorldIdleStackAnyBuyCountListener value) {
        var listeners = hasWorldIdleStackAnyBuyCountListener
            ? worldIdleStackAnyBuyCountListener.value
            : new System.Collections.Generic.List<IWorldIdleStackAnyBuyCountListener>();
        listeners.Add(value);
        // In the reused case the list object is unchanged, but Replace is still needed: it is what
        // raises the replaced event for slot 416.
        ReplaceWorldIdleStackAnyBuyCountListener(listeners);
    }

    /// <summary>
    /// Reads the component directly, so it throws when no listener component is attached. A
    /// listener that was never added leaves the list unchanged, because List.Remove just returns
    /// false, yet the step below still runs.
    /// </summary>
    public void RemoveWorldIdleStackAnyBuyCountListener(IWorldIdleStackAnyBuyCountListener value, bool removeComponentWhenEmpty = true) {
        var listeners = worldIdleStackAnyBuyCountListener.value;
        // Only the first matching entry is removed, so a listener that was added twice needs two
        // calls.
        listeners.Remove(value);
        // Example: with two listeners, removing one leaves Count 1 and the list goes back through
        // Replace; removing the second leaves Count 0 and the component is removed, so the next
        // Add starts a new list. Passing false keeps an empty list attached instead.
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveWorldIdleStackAnyBuyCountListener();
        } else {
            ReplaceWorldIdleStackAnyBuyCountListener(listeners);
        }
    }

    /// <summary>
    /// Slot 417 follows the buy-count listener layout exactly, with its own listener interface
    /// type.
    /// </summary>
    public WorldIdleStackAnyDiamondNumListenerComponent worldIdleStackAnyDiamondNumListener { get { return (WorldIdleStackAnyDiamondNumListenerComponent)GetComponent(417); } }
    public bool hasWorldIdleStackAnyDiamondNumListener { get { return HasComponent(417); } }

    public void AddWorldIdleStackAnyDiamondNumListener(System.Collections.Generic.List<IWorldIdleStackAnyDiamondNumListener> newValue) {
        int _index = 417;
        var _component = (WorldIdleStackAnyDiamondNumListenerComponent)CreateComponent(_index, typeof(WorldIdleStackAnyDiamondNumListenerComponent));
        _component.value = newValue;
        AddComponent(_index, _component);
    }

    public void ReplaceWorldIdleStackAnyDiamondNumListener(System.Collections.Generic.List<IWorldIdleStackAnyDiamondNumListener> newValue) {
        int _index = 417;
        var _component = (WorldIdleStackAnyDiamondNumListenerComponent)CreateComponent(_index, typeof(WorldIdleStackAnyDiamondNumListenerComponent));
        _component.value = newValue;
        ReplaceComponent(_index, _component);
    }

    public void RemoveWorldIdleStackAnyDiamondNumListener() {
        RemoveComponent(417);
    }

    /// <summary>
    /// Same add flow as the buy-count overload: an existing list is extended in place and replaced,
    /// and a new list is made only when slot 417 is empty.
    /// </summary>
    public void AddWorldIdleStackAnyDiamondNumListener(IWorldIdleStackAnyDiamondNumListener value) {
        var listeners = hasWorldIdleStackAnyDiamondNumListener
            ? worldIdleStackAnyDiamondNumListener.value
            : new System.Collections.Generic.List<IWorldIdleStackAnyDiamondNumListener>();
        listeners.Add(value);
        ReplaceWorldIdleStackAnyDiamondNumListener(listeners);
    }

    /// <summary>
    /// If an earlier call passed false and left an empty list, a later call with the default true
    /// removes the component even when value was not in the list, because Count is already 0.
    /// </summary>
    public void RemoveWorldIdleStackAnyDiamondNumListener(IWorldIdleStackAnyDiamondNumListener value, bool removeComponentWhenEmpty = true) {
        var listeners = worldIdleStackAnyDiamondNumListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveWorldIdleStackAnyDiamondNumListener();
        } else {
            ReplaceWorldIdleStackAnyDiamondNumListener(listeners);
        }
    }

    /// <summary>
    /// Slot 418 carries free-count listeners and shares the add and remove rules of slots 416 and
    /// 417.
    /// </summary>
    public WorldIdleStackAnyFreeCountListenerComponent worldIdleStackAnyFreeCountListener { get { return (WorldIdleStackAnyFreeCountListenerComponent)GetComponent(418); } }
    public bool hasWorldIdleStackAnyFreeCountListener { get { return HasComponent(418); } }

    public void AddWorldIdleStackAnyFreeCountListener(System.Collections.Generic.List<IWorldIdleStackAnyFreeCountListener> newValue) {
        int _index = 418;
        var _component = (WorldIdleStackAnyFreeCountListenerComponent)CreateComponent(_index, typeof(WorldIdleStackAnyFreeCountListenerComponent));
        _component.value = newValue;
        AddComponent(_index, _component);
    }

    public void ReplaceWorldIdleStackAnyFreeCountListener(System.Collections.Generic.List<IWorldIdleStackAnyFreeCountListener> newValue) {
        int _index = 418;
        var _component = (WorldIdleStackAnyFreeCountListenerComponent)CreateComponent(_index, typeof(WorldIdleStackAnyFreeCountListenerComponent));
        _component.value = newValue;
        ReplaceComponent(_index, _component);
    }

    public void RemoveWorldIdleStackAnyFreeCountListener() {
        RemoveComponent(418);
    }

    /// <summary>
    /// Listeners run in list order, since new ones are appended, if the code that notifies them
    /// walks the list from the start.
    /// </summary>
    public void AddWorldIdleStackAnyFreeCountListener(IWorldIdleStackAnyFreeCountListener value) {
        var listeners = hasWorldIdleStackAnyFreeCountListener
            ? worldIdleStackAnyFreeCountListener.value
            : new System.Collections.Generic.List<IWorldIdleStackAnyFreeCountListener>();
        listeners.Add(value);
        ReplaceWorldIdleStackAnyFreeCountListener(listeners);
    }

    /// <summary>
    /// The list read here is the same object the component holds, so the Remove below changes the
    /// attached list before Replace runs.
    /// </summary>
    public void RemoveWorldIdleStackAnyFreeCountListener(IWorldIdleStackAnyFreeCountListener value, bool removeComponentWhenEmpty = true) {
        var listeners = worldIdleStackAnyFreeCountListener.value;
        listeners.Remove(value);
        // Both conditions must hold for the component to go; with removeComponentWhenEmpty false,
        // an empty list stays in slot 418.
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveWorldIdleStackAnyFreeCountListener();
        } else {
            ReplaceWorldIdleStackAnyFreeCountListener(listeners);
        }
    }

    /// <summary>
    /// Slot 419 holds hero-experience listeners under the same rules.
    /// </summary>
    public WorldIdleStackAnyHeroExpListenerComponent worldIdleStackAnyHeroExpListener { get { return (WorldIdleStackAnyHeroExpListenerComponent)GetComponent(419); } }
    public bool hasWorldIdleStackAnyHeroExpListener { get { return HasComponent(419); } }

    public void AddWorldIdleStackAnyHeroExpListener(System.Collections.Generic.List<IWorldIdleStackAnyHeroExpListener> newValue) {
        int _index = 419;
        var _component = (WorldIdleStackAnyHeroExpListenerComponent)CreateComponent(_index, typeof(WorldIdleStackAnyHeroExpListenerComponent));
        _component.value = newValue;
        AddComponent(_index, _component);
    }

    public void ReplaceWorldIdleStackAnyHeroExpListener(System.Collections.Generic.List<IWorldIdleStackAnyHeroExpListener> newValue) {
        int _index = 419;
        var _component = (WorldIdleStackAnyHeroExpListenerComponent)CreateComponent(_index, typeof(WorldIdleStackAnyHeroExpListenerComponent));
        _component.value = newValue;
        ReplaceComponent(_index, _component);
    }

    public void RemoveWorldIdleStackAnyHeroExpListener() {
        RemoveComponent(419);
    }

    /// <summary>
    /// A new list is created only on the first registration; after that every call appends to the
    /// same list.
    /// </summary>
    public void AddWorldIdleStackAnyHeroExpListener(IWorldIdleStackAnyHeroExpListener value) {
        var listeners = hasWorldIdleStackAnyHeroExpListener
            ? worldIdleStackAnyHeroExpListener.value
            : new System.Collections.Generic.List<IWorldIdleStackAnyHeroExpListener>();
        listeners.Add(value);
        ReplaceWorldIdleStackAnyHeroExpListener(listeners);
    }

    /// <summary>
    /// Throws when slot 419 is empty, so removal must follow at least one add that left the
    /// component in place.
    /// </summary>
    public void RemoveWorldIdleStackAnyHeroExpListener(IWorldIdleStackAnyHeroExpListener value, bool removeComponentWhenEmpty = true) {
        var listeners = worldIdleStackAnyHeroExpListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveWorldIdleStackAnyHeroExpListener();
        } else {
            ReplaceWorldIdleStackAnyHeroExpListener(listeners);
        }
    }

    /// <summary>
    /// Slot 420 holds idle-reward-time listeners.
    /// </summary>
    public WorldIdleStackAnyIdleRewardTimeListenerComponent worldIdleStackAnyIdleRewardTimeListener { get { return (WorldIdleStackAnyIdleRewardTimeListenerComponent)GetComponent(420); } }
    public bool hasWorldIdleStackAnyIdleRewardTimeListener { get { return HasComponent(420); } }

    public void AddWorldIdleStackAnyIdleRewardTimeListener(System.Collections.Generic.List<IWorldIdleStackAnyIdleRewardTimeListener> newValue) {
        int _index = 420;
        var _component = (WorldIdleStackAnyIdleRewardTimeListenerComponent)CreateComponent(_index, typeof(WorldIdleStackAnyIdleRewardTimeListenerComponent));
        _component.value = newValue;
        AddComponent(_index, _component);
    }

    public void ReplaceWorldIdleStackAnyIdleRewardTimeListener(System.Collections.Generic.List<IWorldIdleStackAnyIdleRewardTimeListener> newValue) {
        int _index = 420;
        var _component = (WorldIdleStackAnyIdleRewardTimeListenerComponent)CreateComponent(_index, typeof(WorldIdleStackAnyIdleRewardTimeListenerComponent));
        _component.value = newValue;
        ReplaceComponent(_index, _component);
    }

    public void RemoveWorldIdleStackAnyIdleRewardTimeListener() {
        RemoveComponent(420);
    }

    /// <summary>
    /// Like the other single-listener adds, a null value is appended like any other entry, since
    /// nothing here filters it.
    /// </summary>
    public void AddWorldIdleStackAnyIdleRewardTimeListener(IWorldIdleStackAnyIdleRewardTimeListener value) {
        var listeners = hasWorldIdleStackAnyIdleRewardTimeListener
            ? worldIdleStackAnyIdleRewardTimeListener.value
            : new System.Collections.Generic.List<IWorldIdleStackAnyIdleRewardTimeListener>();
        listeners.Add(value);
        ReplaceWorldIdleStackAnyIdleRewardTimeListener(listeners);
    }

    /// <summary>
    /// Removing the last listener with the default argument detaches slot 420 entirely, so
    /// hasWorldIdleStackAnyIdleRewardTimeListener turns false.
    /// </summary>
    public void RemoveWorldIdleStackAnyIdleRewardTimeListener(IWorldIdleStackAnyIdleRewardTimeListener value, bool removeComponentWhenEmpty = true) {
        var listeners = worldIdleStackAnyIdleRewardTimeListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveWorldIdleStackAnyIdleRewardTimeListener();
        } else {
            ReplaceWorldIdleStackAnyIdleRewardTimeListener(listeners);
        }
    }

    /// <summary>
    /// Slot 421 holds last-marquee-time listeners and is the last listener slot in this run.
    /// </summary>
    public WorldIdleStackAnyLastMarqueeTimeListenerComponent worldIdleStackAnyLastMarqueeTimeListener { get { return (WorldIdleStackAnyLastMarqueeTimeListenerComponent)GetComponent(421); } }
    public bool hasWorldIdleStackAnyLastMarqueeTimeListener { get { return HasComponent(421); } }

    public void AddWorldIdleStackAnyLastMarqueeTimeListener(System.Collections.Generic.List<IWorldIdleStackAnyLastMarqueeTimeListener> newValue) {
        int _index = 421;
        var _component = (WorldIdleStackAnyLastMarqueeTimeListenerComponent)CreateComponent(_index, typeof(WorldIdleStackAnyLastMarqueeTimeListenerComponent));
        _component.value = newValue;
        AddComponent(_index, _component);
    }

    public void ReplaceWorldIdleStackAnyLastMarqueeTimeListener(System.Collections.Generic.List<IWorldIdleStackAnyLastMarqueeTimeListener> newValue) {
        int _index = 421;
        var _component = (WorldIdleStackAnyLastMarqueeTimeListenerComponent)CreateComponent(_index, typeof(WorldIdleStackAnyLastMarqueeTimeListenerComponent));
        _component.value = newValue;
        ReplaceComponent(_index, _component);
    }

    public void RemoveWorldIdleStackAnyLastMarqueeTimeListener() {
        RemoveComponent(421);
    }

    /// <summary>
    /// Same reuse-or-create flow as slots 416 to 420, here for slot 421.
    /// </summary>
    public void AddWorldIdleStackAnyLastMarqueeTimeListener(IWorldIdleStackAnyLastMarqueeTimeListener value) {
        var listeners = hasWorldIdleStackAnyLastMarqueeTimeListener
            ? worldIdleStackAnyLastMarqueeTimeListener.value
            : new System.Collections.Generic.List<IWorldIdleStackAnyLastMarqueeTimeListener>();
        listeners.Add(value);
        ReplaceWorldIdleStackAnyLastMarqueeTimeListener(listeners);
    }

    /// <summary>
    /// Follows the same remove-then-replace-or-remove order as the other listener slots, including
    /// the exception when slot 421 is empty.
    /// </summary>
    public void RemoveWorldIdleStackAnyLastMarqueeTimeListener(IWorldIdleStackAnyLastMarqueeTimeListener value, bool removeComponentWhenEmpty = true) {
        var listeners = worldIdleStackAnyLastMarqueeTimeListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveWorldIdleStackAnyLastMarqueeTimeListener();
        } else {
            ReplaceWorldIdleStackAnyLastMarqueeTimeListener(listeners);
        }
    }
}
