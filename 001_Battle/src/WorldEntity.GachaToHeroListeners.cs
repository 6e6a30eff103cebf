/*
 * Typed accessors on the world entity for a run of Entitas components: value components for gacha
 * pickup and region-open state, gear guid, item, point, unit and upgrade values, help-panel data,
 * and listener components that each hold a list of observer interfaces. Each component's accessors
 * use one fixed integer index, shared by its getter, has-check and mutators. Add and Replace get
 * an instance from CreateComponent, fill every field, then pass it to AddComponent or
 * ReplaceComponent, so subscribers to the entity's change events only see filled components.
 * Listener registration builds on those calls: adding one listener reuses or creates the list and
 * then replaces the component, while removing one changes the list and then removes or replaces
 * the component.
 */
using Entitas;
using System.Diagnostics.CodeAnalysis;

//------------------------------------------------------------------------------------
//
// THIS FILE WAS AUTO-GENERATED _ DO NOT MODIFY DIRECTLY
//
//------------------------------------------------------------------------------------
public sealed partial class WorldEntity
{


    // Listener
    public void RemoveWorldGachaAnyPickupListener( IWorldGachaAnyPickupListener value, bool removeComponentWhenEmpty = true ) {
        // Reads the listener list through the typed getter without a has-check, so the pickup
        // listener component must already be attached; Entitas GetComponent fails when the index
        // is absent.
        var list = worldGachaAnyPickupListener.value;
        // List.Remove drops only the first matching entry and returns false without throwing when
        // the value is not in the list. A listener added twice therefore needs two removals, and
        // removing an unknown listener still falls through to the replace branch below.
        list.Remove( value );
        // With the default removeComponentWhenEmpty true, removing the last listener detaches the
        // whole component, so hasWorldGachaAnyPickupListener becomes false. Passing false keeps an
        // attached component that holds an empty list.
        if ( removeComponentWhenEmpty && list.Count == 0 )
        {
            RemoveWorldGachaAnyPickupListener();
        }
        else
        {
            // The list was already changed in place, but ReplaceComponent is still called so that
            // the entity raises its replace event and any system watching this index sees the new
            // list.
            ReplaceWorldGachaAnyPickupListener( list );            
        }
    }
    // Listener
    public WorldGachaAnyRegionOpenListenerComponent worldGachaAnyRegionOpenListener { get { return (WorldGachaAnyRegionOpenListenerComponent)GetComponent(389); } }
    /// <summary>
    /// Guards the getter above; reading worldGachaAnyRegionOpenListener when this returns false
    /// fails inside Entitas GetComponent.
    /// </summary>
    public bool hasWorldGachaAnyRegionOpenListener { get { return HasComponent(389); } }


    /// <summary>
    /// Attaches a caller-supplied list as is. Entitas AddComponent rejects an index that is already
    /// present, so call this only on an entity without the component; otherwise use the Replace
    /// variant or the single-listener overload.
    /// </summary>
    public void AddWorldGachaAnyRegionOpenListener(System.Collections.Generic.List<IWorldGachaAnyRegionOpenListener> newValue) {
        var index = 389;
        // CreateComponent may return a recycled instance from the entity's pool for this index
        // instead of a new one, so every field must be set before the component is attached, as
        // the next line does.
        var component = (WorldGachaAnyRegionOpenListenerComponent)CreateComponent(index, typeof(WorldGachaAnyRegionOpenListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }
    /// <summary>
    /// Unlike Add, Entitas ReplaceComponent also accepts an entity that lacks the component and
    /// attaches it in that case. That is why the single-listener overload can call this
    /// unconditionally.
    /// </summary>
    public void ReplaceWorldGachaAnyRegionOpenListener(System.Collections.Generic.List<IWorldGachaAnyRegionOpenListener> newValue) {
        var index = 389;
        var component = (WorldGachaAnyRegionOpenListenerComponent)CreateComponent(index, typeof(WorldGachaAnyRegionOpenListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Entitas RemoveComponent needs the component to be present; check
    /// hasWorldGachaAnyRegionOpenListener first when that is not certain.
    /// </summary>
    public void RemoveWorldGachaAnyRegionOpenListener() {
        RemoveComponent(389);
    }

    /// <summary>
    /// Registers one listener. It works whether or not the component exists yet, because the list
    /// is either taken from the existing component or created fresh, and the result always goes
    /// through Replace.
    /// </summary>
    public void AddWorldGachaAnyRegionOpenListener( IWorldGachaAnyRegionOpenListener value ) {
        // When the component exists, the list taken here is the same instance the component holds,
        // so the Add on the next line is visible to anything holding that list before Replace is
        // called. List.Add does not check for duplicates.
        var list = hasWorldGachaAnyRegionOpenListener ? worldGachaAnyRegionOpenListener.value : new System.Collections.Generic.List<IWorldGachaAnyRegionOpenListener>();
        list.Add( value );
        ReplaceWorldGachaAnyRegionOpenListener(list);
    }

    /// <summary>
    /// Same removal flow as the pickup listener above: it requires the component to be attached,
    /// removes at most one occurrence, and either detaches the component or reattaches the shrunken
    /// list.
    /// </summary>
    public void RemoveWorldGachaAnyRegionOpenListener( IWorldGachaAnyRegionOpenListener value, bool removeComponentWhenEmpty = true ) {
        var list = worldGachaAnyRegionOpenListener.value;
        list.Remove( value );
        // Example: with two registered listeners, removing one leaves Count 1, so the else branch
        // replaces the component. Removing the second leaves Count 0, and with the default flag
        // the component is removed.
        if ( removeComponentWhenEmpty && list.Count == 0 )
        {
            RemoveWorldGachaAnyRegionOpenListener();
        }
        else
        {
            ReplaceWorldGachaAnyRegionOpenListener( list );            
        }
    }
    /// <summary>
    /// Typed read of the pickup component at index 74; it fails when hasWorldGachaPickup is false.
    /// </summary>
    public World.Gacha.PickupComponent worldGachaPickup { get { return (World.Gacha.PickupComponent)GetComponent(74); } }
    public bool hasWorldGachaPickup { get { return HasComponent(74); } }


    /// <summary>
    /// Stores newUnitID as given, with no null or empty check; a null string is attached as is.
    /// </summary>
    public void AddWorldGachaPickup(string newUnitID) {
        var index = 74;
        var component = (World.Gacha.PickupComponent)CreateComponent(index, typeof(World.Gacha.PickupComponent));
        component.UnitID = newUnitID;
        AddComponent(index, component);
    }

    public void ReplaceWorldGachaPickup(string newUnitID) {
        var index = 74;
        var component = (World.Gacha.PickupComponent)CreateComponent(index, typeof(World.Gacha.PickupComponent));
        component.UnitID = newUnitID;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldGachaPickup() {
        RemoveComponent(74);
    }
    /// <summary>
    /// Region-open state at index 75, carrying three fields that the Add and Replace methods below
    /// always write together.
    /// </summary>
    public World.Gacha.RegionOpenComponent worldGachaRegionOpen { get { return (World.Gacha.RegionOpenComponent)GetComponent(75); } }
    public bool hasWorldGachaRegionOpen { get { return HasComponent(75); } }


    /// <summary>
    /// The component keeps a reference to the caller's newMenuIDs list rather than a copy, so later
    /// changes the caller makes to that list show up in the attached component without a replace
    /// event.
    /// </summary>
    public void AddWorldGachaRegionOpen(string newOpenID, System.Collections.Generic.List<string> newMenuIDs, string newLastSelMenuID) {
        var index = 75;
        var component = (World.Gacha.RegionOpenComponent)CreateComponent(index, typeof(World.Gacha.RegionOpenComponent));
        component.OpenID = newOpenID;
        component.MenuIDs = newMenuIDs;
        // LastSelMenuID is stored independently of MenuIDs; nothing here checks that it appears in
        // that list.
        component.LastSelMenuID = newLastSelMenuID;
        AddComponent(index, component);
    }

    /// <summary>
    /// Builds a new component instance with all three fields rather than editing the current one,
    /// so a caller changing only one field must pass the current values of the other two.
    /// </summary>
    public void ReplaceWorldGachaRegionOpen(string newOpenID, System.Collections.Generic.List<string> newMenuIDs, string newLastSelMenuID) {
        var index = 75;
        var component = (World.Gacha.RegionOpenComponent)CreateComponent(index, typeof(World.Gacha.RegionOpenComponent));
        component.OpenID = newOpenID;
        component.MenuIDs = newMenuIDs;
        component.LastSelMenuID = newLastSelMenuID;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldGachaRegionOpen() {
        RemoveComponent(75);
    }
    // Listener
    public WorldGearAnyGuidListenerComponent worldGearAnyGuidListener { get { return (WorldGearAnyGuidListenerComponent)GetComponent(391); } }
    /// <summary>
    /// Gear guid listener presence check at index 391, separate from the gear guid value component
    /// at index 79.
    /// </summary>
    public bool hasWorldGearAnyGuidListener { get { return HasComponent(391); } }


    /// <summary>
    /// Fails when the component at 391 is already attached; use the single-listener overload to add
    /// to an existing list.
    /// </summary>
    public void AddWorldGearAnyGuidListener(System.Collections.Generic.List<IWorldGearAnyGuidListener> newValue) {
        var index = 391;
        var component = (WorldGearAnyGuidListenerComponent)CreateComponent(index, typeof(WorldGearAnyGuidListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }
    public void ReplaceWorldGearAnyGuidListener(System.Collections.Generic.List<IWorldGearAnyGuidListener> newValue) {
        var index = 391;
        var component = (WorldGearAnyGuidListenerComponent)CreateComponent(index, typeof(WorldGearAnyGuidListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldGearAnyGuidListener() {
        RemoveComponent(391);
    }

    /// <summary>
    /// Shares the list with the attached component when one exists, then replaces the component so
    /// the change event is raised.
    /// </summary>
    public void AddWorldGearAnyGuidListener( IWorldGearAnyGuidListener value ) {
        var list = hasWorldGearAnyGuidListener ? worldGearAnyGuidListener.value : new System.Collections.Generic.List<IWorldGearAnyGuidListener>();
        list.Add( value );
        ReplaceWorldGearAnyGuidListener(list);
    }

    /// <summary>
    /// Needs the component at 391 to be attached, because the list is read without a has-check.
    /// </summary>
    public void RemoveWorldGearAnyGuidListener( IWorldGearAnyGuidListener value, bool removeComponentWhenEmpty = true ) {
        var list = worldGearAnyGuidListener.value;
        // Only the first occurrence is removed, so a listener registered twice stays registered
        // after one call.
        list.Remove( value );
        if ( removeComponentWhenEmpty && list.Count == 0 )
        {
            RemoveWorldGearAnyGuidListener();
        }
        else
        {
            ReplaceWorldGearAnyGuidListener( list );            
        }
    }
    // Listener
    public WorldGearAnyMCItemIDListenerComponent worldGearAnyMCItemIDListener { get { return (WorldGearAnyMCItemIDListenerComponent)GetComponent(392); } }
    /// <summary>
    /// Presence check for the MCItemID listener list at index 392, which is separate from the value
    /// component at 80 and the other MCItemID listener list at 394.
    /// </summary>
    public bool hasWorldGearAnyMCItemIDListener { get { return HasComponent(392); } }


    public void AddWorldGearAnyMCItemIDListener(System.Collections.Generic.List<IWorldGearAnyMCItemIDListener> newValue) {
        var index = 392;
        var component = (WorldGearAnyMCItemIDListenerComponent)CreateComponent(index, typeof(WorldGearAnyMCItemIDListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }
    public void ReplaceWorldGearAnyMCItemIDListener(System.Collections.Generic.List<IWorldGearAnyMCItemIDListener> newValue) {
        var index = 392;
        var component = (WorldGearAnyMCItemIDListenerComponent)CreateComponent(index, typeof(WorldGearAnyMCItemIDListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldGearAnyMCItemIDListener() {
        RemoveComponent(392);
    }

    /// <summary>
    /// Creates the list on first use; later calls append to that same list instance and replace the
    /// component again.
    /// </summary>
    public void AddWorldGearAnyMCItemIDListener( IWorldGearAnyMCItemIDListener value ) {
        var list = hasWorldGearAnyMCItemIDListener ? worldGearAnyMCItemIDListener.value : new System.Collections.Generic.List<IWorldGearAnyMCItemIDListener>();
        list.Add( value );
        ReplaceWorldGearAnyMCItemIDListener(list);
    }

    public void RemoveWorldGearAnyMCItemIDListener( IWorldGearAnyMCItemIDListener value, bool removeComponentWhenEmpty = true ) {
        var list = worldGearAnyMCItemIDListener.value;
        list.Remove( value );
        // Passing removeComponentWhenEmpty as false leaves an attached component with an empty
        // list, so hasWorldGearAnyMCItemIDListener stays true.
        if ( removeComponentWhenEmpty && list.Count == 0 )
        {
            RemoveWorldGearAnyMCItemIDListener();
        }
        else
        {
            ReplaceWorldGearAnyMCItemIDListener( list );            
        }
    }
    // Listener
    public WorldGearAnyUpgradeListenerComponent worldGearAnyUpgradeListener { get { return (WorldGearAnyUpgradeListenerComponent)GetComponent(393); } }
    /// <summary>
    /// Presence check for the upgrade listener list at index 393, distinct from the listener list
    /// at 396.
    /// </summary>
    public bool hasWorldGearAnyUpgradeListener { get { return HasComponent(393); } }


    public void AddWorldGearAnyUpgradeListener(System.Collections.Generic.List<IWorldGearAnyUpgradeListener> newValue) {
        var index = 393;
        var component = (WorldGearAnyUpgradeListenerComponent)CreateComponent(index, typeof(WorldGearAnyUpgradeListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }
    public void ReplaceWorldGearAnyUpgradeListener(System.Collections.Generic.List<IWorldGearAnyUpgradeListener> newValue) {
        var index = 393;
        var component = (WorldGearAnyUpgradeListenerComponent)CreateComponent(index, typeof(WorldGearAnyUpgradeListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldGearAnyUpgradeListener() {
        RemoveComponent(393);
    }

    /// <summary>
    /// Registration through Replace means the first call attaches the component and every later
    /// call raises a replace event for index 393.
    /// </summary>
    public void AddWorldGearAnyUpgradeListener( IWorldGearAnyUpgradeListener value ) {
        var list = hasWorldGearAnyUpgradeListener ? worldGearAnyUpgradeListener.value : new System.Collections.Generic.List<IWorldGearAnyUpgradeListener>();
        list.Add( value );
        ReplaceWorldGearAnyUpgradeListener(list);
    }

    /// <summary>
    /// Throws inside the getter when no listener component is attached, rather than returning
    /// quietly.
    /// </summary>
    public void RemoveWorldGearAnyUpgradeListener( IWorldGearAnyUpgradeListener value, bool removeComponentWhenEmpty = true ) {
        var list = worldGearAnyUpgradeListener.value;
        list.Remove( value );
        if ( removeComponentWhenEmpty && list.Count == 0 )
        {
            RemoveWorldGearAnyUpgradeListener();
        }
        else
        {
            ReplaceWorldGearAnyUpgradeListener( list );            
        }
    }
    /// <summary>
    /// Reads the gear guid string at index 79; callers should test hasWorldGearGuid first.
    /// </summary>
    public World.Gear.GuidComponent worldGearGuid { get { return (World.Gear.GuidComponent)GetComponent(79); } }
    public bool hasWorldGearGuid { get { return HasComponent(79); } }


    /// <summary>
    /// Attaches the guid string unchecked; Entitas rejects this call when index 79 is already
    /// present.
    /// </summary>
    public void AddWorldGearGuid(string newValue) {
        var index = 79;
        var component = (World.Gear.GuidComponent)CreateComponent(index, typeof(World.Gear.GuidComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Swaps in a fresh or pooled component holding newValue, adding the component at index 79 if
    /// it was absent.
    /// </summary>
    public void ReplaceWorldGearGuid(string newValue) {
        var index = 79;
        var component = (World.Gear.GuidComponent)CreateComponent(index, typeof(World.Gear.GuidComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldGearGuid() {
        RemoveComponent(79);
    }
    /// <summary>
    /// Reads the MCItemID string at index 80.
    /// </summary>
    public World.Gear.MCItemIDComponent worldGearMCItemID { get { return (World.Gear.MCItemIDComponent)GetComponent(80); } }
    public bool hasWorldGearMCItemID { get { return HasComponent(80); } }


    /// <summary>
    /// Index 80 must be free; use ReplaceWorldGearMCItemID to overwrite an existing value.
    /// </summary>
    public void AddWorldGearMCItemID(string newValue) {
        var index = 80;
        var component = (World.Gear.MCItemIDComponent)CreateComponent(index, typeof(World.Gear.MCItemIDComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldGearMCItemID(string newValue) {
        var index = 80;
        var component = (World.Gear.MCItemIDComponent)CreateComponent(index, typeof(World.Gear.MCItemIDComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldGearMCItemID() {
        RemoveComponent(80);
    }
    // Listener
    public WorldGearMCItemIDListenerComponent worldGearMCItemIDListener { get { return (WorldGearMCItemIDListenerComponent)GetComponent(394); } }
    /// <summary>
    /// Presence check for the MCItemID listener list at 394, kept separate from the list at 392.
    /// </summary>
    public bool hasWorldGearMCItemIDListener { get { return HasComponent(394); } }


    public void AddWorldGearMCItemIDListener(System.Collections.Generic.List<IWorldGearMCItemIDListener> newValue) {
        var index = 394;
        var component = (WorldGearMCItemIDListenerComponent)CreateComponent(index, typeof(WorldGearMCItemIDListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }
    public void ReplaceWorldGearMCItemIDListener(System.Collections.Generic.List<IWorldGearMCItemIDListener> newValue) {
        var index = 394;
        var component = (WorldGearMCItemIDListenerComponent)CreateComponent(index, typeof(WorldGearMCItemIDListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldGearMCItemIDListener() {
        RemoveComponent(394);
    }

    /// <summary>
    /// Same create-or-reuse flow as the other listener lists, for index 394.
    /// </summary>
    public void AddWorldGearMCItemIDListener( IWorldGearMCItemIDListener value ) {
        var list = hasWorldGearMCItemIDListener ? worldGearMCItemIDListener.value : new System.Collections.Generic.List<IWorldGearMCItemIDListener>();
        list.Add( value );
        ReplaceWorldGearMCItemIDListener(list);
    }

    /// <summary>
    /// Requires index 394 to be attached; removing a listener that is not registered still
    /// reattaches the unchanged list.
    /// </summary>
    public void RemoveWorldGearMCItemIDListener( IWorldGearMCItemIDListener value, bool removeComponentWhenEmpty = true ) {
        var list = worldGearMCItemIDListener.value;
        list.Remove( value );
        if ( removeComponentWhenEmpty && list.Count == 0 )
        {
            RemoveWorldGearMCItemIDListener();
        }
        else
        {
            ReplaceWorldGearMCItemIDListener( list );            
        }
    }
    /// <summary>
    /// Reads the integer point value at index 81.
    /// </summary>
    public World.Gear.PointComponent worldGearPoint { get { return (World.Gear.PointComponent)GetComponent(81); } }
    public bool hasWorldGearPoint { get { return HasComponent(81); } }


    /// <summary>
    /// Any int is stored, including zero and negative values; no range is enforced here.
    /// </summary>
    public void AddWorldGearPoint(int newValue) {
        var index = 81;
        var component = (World.Gear.PointComponent)CreateComponent(index, typeof(World.Gear.PointComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces the point value; when index 81 is absent, Entitas attaches the new component
    /// instead.
    /// </summary>
    public void ReplaceWorldGearPoint(int newValue) {
        var index = 81;
        var component = (World.Gear.PointComponent)CreateComponent(index, typeof(World.Gear.PointComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldGearPoint() {
        RemoveComponent(81);
    }
    // Listener
    public WorldGearPointListenerComponent worldGearPointListener { get { return (WorldGearPointListenerComponent)GetComponent(395); } }
    /// <summary>
    /// Presence check for the point listener list at 395.
    /// </summary>
    public bool hasWorldGearPointListener { get { return HasComponent(395); } }


    public void AddWorldGearPointListener(System.Collections.Generic.List<IWorldGearPointListener> newValue) {
        var index = 395;
        var component = (WorldGearPointListenerComponent)CreateComponent(index, typeof(WorldGearPointListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }
    public void ReplaceWorldGearPointListener(System.Collections.Generic.List<IWorldGearPointListener> newValue) {
        var index = 395;
        var component = (WorldGearPointListenerComponent)CreateComponent(index, typeof(WorldGearPointListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldGearPointListener() {
        RemoveComponent(395);
    }

    /// <summary>
    /// Appends the listener even if it is already present, so a duplicate registration appears
    /// twice in the list.
    /// </summary>
    public void AddWorldGearPointListener( IWorldGearPointListener value ) {
        var list = hasWorldGearPointListener ? worldGearPointListener.value : new System.Collections.Generic.List<IWorldGearPointListener>();
        list.Add( value );
        ReplaceWorldGearPointListener(list);
    }

    /// <summary>
    /// On an empty result with the default flag, the component at 395 is removed rather than kept
    /// with an empty list.
    /// </summary>
    public void RemoveWorldGearPointListener( IWorldGearPointListener value, bool removeComponentWhenEmpty = true ) {
        var list = worldGearPointListener.value;
        list.Remove( value );
        if ( removeComponentWhenEmpty && list.Count == 0 )
        {
            RemoveWorldGearPointListener();
        }
        else
        {
            ReplaceWorldGearPointListener( list );            
        }
    }
    /// <summary>
    /// Reads the unit guid string at index 82, a separate slot from the gear guid at 79.
    /// </summary>
    public World.Gear.UnitGuidComponent worldGearUnitGuid { get { return (World.Gear.UnitGuidComponent)GetComponent(82); } }
    public bool hasWorldGearUnitGuid { get { return HasComponent(82); } }


    /// <summary>
    /// Stores the unit guid as given; index 82 must not already be attached.
    /// </summary>
    public void AddWorldGearUnitGuid(string newValue) {
        var index = 82;
        var component = (World.Gear.UnitGuidComponent)CreateComponent(index, typeof(World.Gear.UnitGuidComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldGearUnitGuid(string newValue) {
        var index = 82;
        var component = (World.Gear.UnitGuidComponent)CreateComponent(index, typeof(World.Gear.UnitGuidComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldGearUnitGuid() {
        RemoveComponent(82);
    }
    /// <summary>
    /// Reads the integer upgrade value at index 83.
    /// </summary>
    public World.Gear.UpgradeComponent worldGearUpgrade { get { return (World.Gear.UpgradeComponent)GetComponent(83); } }
    public bool hasWorldGearUpgrade { get { return HasComponent(83); } }


    /// <summary>
    /// No bounds check on newValue; whatever int is passed becomes the upgrade value.
    /// </summary>
    public void AddWorldGearUpgrade(int newValue) {
        var index = 83;
        var component = (World.Gear.UpgradeComponent)CreateComponent(index, typeof(World.Gear.UpgradeComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Writes the new value into a component from CreateComponent and hands it to ReplaceComponent,
    /// so observers of index 83 get a replace event.
    /// </summary>
    public void ReplaceWorldGearUpgrade(int newValue) {
        var index = 83;
        var component = (World.Gear.UpgradeComponent)CreateComponent(index, typeof(World.Gear.UpgradeComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldGearUpgrade() {
        RemoveComponent(83);
    }
    // Listener
    public WorldGearUpgradeListenerComponent worldGearUpgradeListener { get { return (WorldGearUpgradeListenerComponent)GetComponent(396); } }
    /// <summary>
    /// Presence check for the upgrade listener list at 396.
    /// </summary>
    public bool hasWorldGearUpgradeListener { get { return HasComponent(396); } }


    public void AddWorldGearUpgradeListener(System.Collections.Generic.List<IWorldGearUpgradeListener> newValue) {
        var index = 396;
        var component = (WorldGearUpgradeListenerComponent)CreateComponent(index, typeof(WorldGearUpgradeListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }
    public void ReplaceWorldGearUpgradeListener(System.Collections.Generic.List<IWorldGearUpgradeListener> newValue) {
        var index = 396;
        var component = (WorldGearUpgradeListenerComponent)CreateComponent(index, typeof(WorldGearUpgradeListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldGearUpgradeListener() {
        RemoveComponent(396);
    }

    /// <summary>
    /// After this call, index 396 is always attached with at least one listener.
    /// </summary>
    public void AddWorldGearUpgradeListener( IWorldGearUpgradeListener value ) {
        var list = hasWorldGearUpgradeListener ? worldGearUpgradeListener.value : new System.Collections.Generic.List<IWorldGearUpgradeListener>();
        list.Add( value );
        ReplaceWorldGearUpgradeListener(list);
    }

    /// <summary>
    /// Assumes index 396 is present; the last removal detaches it unless removeComponentWhenEmpty
    /// is false.
    /// </summary>
    public void RemoveWorldGearUpgradeListener( IWorldGearUpgradeListener value, bool removeComponentWhenEmpty = true ) {
        var list = worldGearUpgradeListener.value;
        list.Remove( value );
        if ( removeComponentWhenEmpty && list.Count == 0 )
        {
            RemoveWorldGearUpgradeListener();
        }
        else
        {
            ReplaceWorldGearUpgradeListener( list );            
        }
    }
    /// <summary>
    /// Reads the help-panel materials value at index 84.
    /// </summary>
    public World.HelpMatsComponent worldHelpMats { get { return (World.HelpMatsComponent)GetComponent(84); } }
    public bool hasWorldHelpMats { get { return HasComponent(84); } }


    /// <summary>
    /// Stores the HelpMats value as passed, with no null check.
    /// </summary>
    public void AddWorldHelpMats(FF.Res.HelpPanel.HelpMats newValue) {
        var index = 84;
        var component = (World.HelpMatsComponent)CreateComponent(index, typeof(World.HelpMatsComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldHelpMats(FF.Res.HelpPanel.HelpMats newValue) {
        var index = 84;
        var component = (World.HelpMatsComponent)CreateComponent(index, typeof(World.HelpMatsComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldHelpMats() {
        RemoveComponent(84);
    }


    /// <summary>
    /// Reads the HelpStonger value at index 85.
    /// </summary>
    public World.HelpStongerComponent worldHelpStonger { get { return (World.HelpStongerComponent)GetComponent(85); } }
    public bool hasWorldHelpStonger { get { return HasComponent(85); } }


    /// <summary>
    /// Attaches HelpStonger at index 85; Entitas rejects the call when that index is already
    /// present.
    /// </summary>
    public void AddWorldHelpStonger(FF.Res.HelpPanel.HelpStonger newValue) {
        var index = 85;
        var component = (World.HelpStongerComponent)CreateComponent(index, typeof(World.HelpStongerComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldHelpStonger(FF.Res.HelpPanel.HelpStonger newValue) {
        var index = 85;
        var component = (World.HelpStongerComponent)CreateComponent(index, typeof(World.HelpStongerComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldHelpStonger() {
        RemoveComponent(85);
    }


    /// <summary>
    /// Reads the HelpTeam value at index 86.
    /// </summary>
    public World.HelpTeamComponent worldHelpTeam { get { return (World.HelpTeamComponent)GetComponent(86); } }
    public bool hasWorldHelpTeam { get { return HasComponent(86); } }


    /// <summary>
    /// Stores the HelpTeam value at index 86 as given.
    /// </summary>
    public void AddWorldHelpTeam(FF.Res.HelpPanel.HelpTeam newValue) {
        var index = 86;
        var component = (World.HelpTeamComponent)CreateComponent(index, typeof(World.HelpTeamComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces or, if absent, attaches the HelpTeam component at index 86.
    /// </summary>
    public void ReplaceWorldHelpTeam(FF.Res.HelpPanel.HelpTeam newValue) {
        var index = 86;
        var component = (World.HelpTeamComponent)CreateComponent(index, typeof(World.HelpTeamComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldHelpTeam() {
        RemoveComponent(86);
    }
    // Listener
    public WorldHeroAnySlotExpandCountListenerComponent worldHeroAnySlotExpandCountListener { get { return (WorldHeroAnySlotExpandCountListenerComponent)GetComponent(397); } }
    /// <summary>
    /// Presence check for the slot-expand-count listener list at 397.
    /// </summary>
    public bool hasWorldHeroAnySlotExpandCountListener { get { return HasComponent(397); } }


    public void AddWorldHeroAnySlotExpandCountListener(System.Collections.Generic.List<IWorldHeroAnySlotExpandCountListener> newValue) {
        var index = 397;
        var component = (WorldHeroAnySlotExpandCountListenerComponent)CreateComponent(index, typeof(WorldHeroAnySlotExpandCountListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }
    public void ReplaceWorldHeroAnySlotExpandCountListener(System.Collections.Generic.List<IWorldHeroAnySlotExpandCountListener> newValue) {
        var index = 397;
        var component = (WorldHeroAnySlotExpandCountListenerComponent)CreateComponent(index, typeof(WorldHeroAnySlotExpandCountListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldHeroAnySlotExpandCountListener() {
        RemoveComponent(397);
    }

    /// <summary>
    /// Reuses the existing list when present, otherwise starts a new one, then replaces the
    /// component at 397.
    /// </summary>
    public void AddWorldHeroAnySlotExpandCountListener( IWorldHeroAnySlotExpandCountListener value ) {
        var list = hasWorldHeroAnySlotExpandCountListener ? worldHeroAnySlotExpandCountListener.value : new System.Collections.Generic.List<IWorldHeroAnySlotExpandCountListener>();
        list.Add( value );
        ReplaceWorldHeroAnySlotExpandCountListener(list);
    }

    /// <summary>
    /// The getter is read without a has-check, so index 397 must be attached before this call.
    /// </summary>
    public void RemoveWorldHeroAnySlotExpandCountListener( IWorldHeroAnySlotExpandCountListener value, bool removeComponentWhenEmpty = true ) {
        var list = worldHeroAnySlotExpandCountListener.value;
        list.Remove( value );
        if ( removeComponentWhenEmpty && list.Count == 0 )
        {
            RemoveWorldHeroAnySlotExpandCountListener();
        }
        else
        {
            ReplaceWorldHeroAnySlotExpandCountListener( list );            
        }
    }
    // Listener
    public WorldHeroAnyStateBoolValueListenerComponent worldHeroAnyStateBoolValueListener { get { return (WorldHeroAnyStateBoolValueListenerComponent)GetComponent(398); } }
    /// <summary>
    /// Presence check for the bool state listener list at 398.
    /// </summary>
    public bool hasWorldHeroAnyStateBoolValueListener { get { return HasComponent(398); } }


    public void AddWorldHeroAnyStateBoolValueListener(System.Collections.Generic.List<IWorldHeroAnyStateBoolValueListener> newValue) {
        var index = 398;
        var component = (WorldHeroAnyStateBoolValueListenerComponent)CreateComponent(index, typeof(WorldHeroAnyStateBoolValueListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }
    public void ReplaceWorldHeroAnyStateBoolValueListener(System.Collections.Generic.List<IWorldHeroAnyStateBoolValueListener> newValue) {
        var index = 398;
        var component = (WorldHeroAnyStateBoolValueListenerComponent)CreateComponent(index, typeof(WorldHeroAnyStateBoolValueListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldHeroAnyStateBoolValueListener() {
        RemoveComponent(398);
    }

    /// <summary>
    /// Registers one listener at 398; List.Add accepts duplicates and null entries alike.
    /// </summary>
    public void AddWorldHeroAnyStateBoolValueListener( IWorldHeroAnyStateBoolValueListener value ) {
        var list = hasWorldHeroAnyStateBoolValueListener ? worldHeroAnyStateBoolValueListener.value : new System.Collections.Generic.List<IWorldHeroAnyStateBoolValueListener>();
        list.Add( value );
        ReplaceWorldHeroAnyStateBoolValueListener(list);
    }

    /// <summary>
    /// Removes at most one matching entry, then detaches or reattaches the list depending on its
    /// count and the flag.
    /// </summary>
    public void RemoveWorldHeroAnyStateBoolValueListener( IWorldHeroAnyStateBoolValueListener value, bool removeComponentWhenEmpty = true ) {
        var list = worldHeroAnyStateBoolValueListener.value;
        list.Remove( value );
        if ( removeComponentWhenEmpty && list.Count == 0 )
        {
            RemoveWorldHeroAnyStateBoolValueListener();
        }
        else
        {
            ReplaceWorldHeroAnyStateBoolValueListener( list );            
        }
    }
    // Listener
    public WorldHeroAnyStateIntValueListenerComponent worldHeroAnyStateIntValueListener { get { return (WorldHeroAnyStateIntValueListenerComponent)GetComponent(399); } }
    /// <summary>
    /// Presence check for the int state listener list at 399.
    /// </summary>
    public bool hasWorldHeroAnyStateIntValueListener { get { return HasComponent(399); } }


    /// <summary>
    /// Attaches the given list as the int state listener component; Entitas rejects this call when
    /// index 399 is already present.
    /// </summary>
    public void AddWorldHeroAnyStateIntValueListener(System.Collections.Generic.List<IWorldHeroAnyStateIntValueListener> newValue) {
        var index = 399;
        // The list reference is stored directly, so the component and the caller share one list
        // instance.
        var component = (WorldHeroAnyStateIntValueListenerComponent)CreateComponent(index, typeof(WorldHeroAnyStateIntValueListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }
}
