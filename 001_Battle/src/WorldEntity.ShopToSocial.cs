/*
 * Stores shop and social data on a world entity as components, each kept at a fixed integer
 * component index, with an accessor, a presence check and Add, Replace and Remove methods. Every
 * setter follows the same path: CreateComponent gives an instance of that component type for the
 * index, the new value is written into it, and then AddComponent or ReplaceComponent attaches it
 * to the entity. The listener components hold a List of listener interfaces. Their single-listener
 * Add and Remove overloads edit that list and hand the same list back through Replace, so that the
 * entity reports a change.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;

public sealed partial class WorldEntity : Entity, IIdEntity {

    /// <summary>
    /// Goes through ReplaceComponent and not AddComponent, so in Entitas it works whether or not
    /// index 454 is already present. A fresh component instance wraps newValue. The list itself is
    /// not copied, so the caller and the component share the same List object.
    /// </summary>
    public void ReplaceWorldShopAnyDisplayListener(System.Collections.Generic.List<IWorldShopAnyDisplayListener> newValue) {
        var index = 454;
        var component = (WorldShopAnyDisplayListenerComponent)CreateComponent(index, typeof(WorldShopAnyDisplayListenerComponent));
        component.value = newValue;
        // In Entitas, ReplaceComponent attaches the component if index 454 is absent. Otherwise it
        // swaps out the previous instance and raises a replaced event, which is what lets
        // observers react to listener changes.
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Detaches the whole listener list in one step. In Entitas this throws if index 454 is not
    /// present, so callers check hasWorldShopAnyDisplayListener first.
    /// </summary>
    public void RemoveWorldShopAnyDisplayListener() {
        RemoveComponent(454);
    }

    /// <summary>
    /// Registers one listener, and creates the listener component on the first registration.
    /// Duplicates are not checked, so adding the same listener twice stores it twice.
    /// </summary>
    public void AddWorldShopAnyDisplayListener(IWorldShopAnyDisplayListener value) {
        // Reuses the existing list when the component is present and allocates an empty one
        // otherwise. The list is then mutated in place rather than copied.
        var listeners = hasWorldShopAnyDisplayListener
            ? worldShopAnyDisplayListener.value
            : new System.Collections.Generic.List<IWorldShopAnyDisplayListener>();
        listeners.Add(value);
        // Replace is needed even when the list already existed. It wraps the mutated list in a new
        // component instance, so the entity records a change and an absent component gets added.
        // Adding listener A to an entity with no component gives a one-element list [A] at index
        // 454.
        ReplaceWorldShopAnyDisplayListener(listeners);
    }

    /// <summary>
    /// Unregisters one listener. The component must already be present, because
    /// worldShopAnyDisplayListener is read without a has-check.
    /// </summary>
    public void RemoveWorldShopAnyDisplayListener(IWorldShopAnyDisplayListener value, bool removeComponentWhenEmpty = true) {
        var listeners = worldShopAnyDisplayListener.value;
        // List.Remove drops only the first matching entry and does nothing if the listener is not
        // in the list. A listener added twice therefore needs two calls to go.
        listeners.Remove(value);
        // Worked case: with [A, B], removing A leaves [B], Count is 1, and the list is replaced.
        // Removing B next leaves [], Count is 0, and the component is removed from the entity. If
        // removeComponentWhenEmpty is false, the empty list stays attached.
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveWorldShopAnyDisplayListener();
        } else {
            // Reached both when listeners remain and when the caller asked to keep an empty
            // component. In both cases the same edited list is reattached, and that raises a
            // change.
            ReplaceWorldShopAnyDisplayListener(listeners);
        }
    }

    /// <summary>
    /// In Entitas, GetComponent throws when index 455 is absent, so read this only after
    /// hasWorldShopAnyPassListener returns true.
    /// </summary>
    public WorldShopAnyPassListenerComponent worldShopAnyPassListener { get { return (WorldShopAnyPassListenerComponent)GetComponent(455); } }
    /// <summary>
    /// Lets callers decide between the list-taking AddWorldShopAnyPassListener, which uses
    /// AddComponent, and the Replace method.
    /// </summary>
    public bool hasWorldShopAnyPassListener { get { return HasComponent(455); } }

    /// <summary>
    /// Uses AddComponent, which in Entitas throws if index 455 is already on the entity. Use it
    /// only for the first attach; the single-listener overload below avoids this by always going
    /// through Replace.
    /// </summary>
    public void AddWorldShopAnyPassListener(System.Collections.Generic.List<IWorldShopAnyPassListener> newValue) {
        var index = 455;
        var component = (WorldShopAnyPassListenerComponent)CreateComponent(index, typeof(WorldShopAnyPassListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Wraps the given list in a new component instance at index 455 and swaps it in, or adds it if
    /// absent. The list is stored by reference.
    /// </summary>
    public void ReplaceWorldShopAnyPassListener(System.Collections.Generic.List<IWorldShopAnyPassListener> newValue) {
        var index = 455;
        var component = (WorldShopAnyPassListenerComponent)CreateComponent(index, typeof(WorldShopAnyPassListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldShopAnyPassListener() {
        RemoveComponent(455);
    }

    /// <summary>
    /// Appends the listener to the existing pass-listener list, or to a new list when index 455 is
    /// absent, then reattaches it through Replace. This works on both a first registration and
    /// later ones.
    /// </summary>
    public void AddWorldShopAnyPassListener(IWorldShopAnyPassListener value) {
        var listeners = hasWorldShopAnyPassListener
            ? worldShopAnyPassListener.value
            : new System.Collections.Generic.List<IWorldShopAnyPassListener>();
        listeners.Add(value);
        ReplaceWorldShopAnyPassListener(listeners);
    }

    /// <summary>
    /// Needs index 455 present, since the list is fetched without a has-check. When the last
    /// listener goes and removeComponentWhenEmpty is true, the whole component is detached instead
    /// of keeping an empty list.
    /// </summary>
    public void RemoveWorldShopAnyPassListener(IWorldShopAnyPassListener value, bool removeComponentWhenEmpty = true) {
        var listeners = worldShopAnyPassListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveWorldShopAnyPassListener();
        } else {
            ReplaceWorldShopAnyPassListener(listeners);
        }
    }

    /// <summary>
    /// Reads the pass-request listener list at index 456. This throws in Entitas when that
    /// component is absent.
    /// </summary>
    public WorldShopAnyPassReqListenerComponent worldShopAnyPassReqListener { get { return (WorldShopAnyPassReqListenerComponent)GetComponent(456); } }
    public bool hasWorldShopAnyPassReqListener { get { return HasComponent(456); } }

    /// <summary>
    /// First attach only. AddComponent rejects an index that the entity already has, so later
    /// updates go through ReplaceWorldShopAnyPassReqListener.
    /// </summary>
    public void AddWorldShopAnyPassReqListener(System.Collections.Generic.List<IWorldShopAnyPassReqListener> newValue) {
        var index = 456;
        var component = (WorldShopAnyPassReqListenerComponent)CreateComponent(index, typeof(WorldShopAnyPassReqListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldShopAnyPassReqListener(System.Collections.Generic.List<IWorldShopAnyPassReqListener> newValue) {
        var index = 456;
        var component = (WorldShopAnyPassReqListenerComponent)CreateComponent(index, typeof(WorldShopAnyPassReqListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldShopAnyPassReqListener() {
        RemoveComponent(456);
    }

    /// <summary>
    /// Same add-or-create path as the other listener lists. For example, with [X] present, adding Y
    /// makes [X, Y] and replaces the component so that watchers see the change.
    /// </summary>
    public void AddWorldShopAnyPassReqListener(IWorldShopAnyPassReqListener value) {
        var listeners = hasWorldShopAnyPassReqListener
            ? worldShopAnyPassReqListener.value
            : new System.Collections.Generic.List<IWorldShopAnyPassReqListener>();
        listeners.Add(value);
        ReplaceWorldShopAnyPassReqListener(listeners);
    }

    /// <summary>
    /// Removes the first match only. With [Y] and removeComponentWhenEmpty left at true, removing Y
    /// empties the list and detaches index 456 entirely.
    /// </summary>
    public void RemoveWorldShopAnyPassReqListener(IWorldShopAnyPassReqListener value, bool removeComponentWhenEmpty = true) {
        var listeners = worldShopAnyPassReqListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveWorldShopAnyPassReqListener();
        } else {
            ReplaceWorldShopAnyPassReqListener(listeners);
        }
    }

    /// <summary>
    /// Typed accessor for index 457. The cast matches the type that the setters below create for
    /// that same index.
    /// </summary>
    public WorldShopAnyShopPrdListenerComponent worldShopAnyShopPrdListener { get { return (WorldShopAnyShopPrdListenerComponent)GetComponent(457); } }
    public bool hasWorldShopAnyShopPrdListener { get { return HasComponent(457); } }

    /// <summary>
    /// Initial attach of the product listener list. Calling this when
    /// hasWorldShopAnyShopPrdListener is true throws in Entitas.
    /// </summary>
    public void AddWorldShopAnyShopPrdListener(System.Collections.Generic.List<IWorldShopAnyShopPrdListener> newValue) {
        var index = 457;
        var component = (WorldShopAnyShopPrdListenerComponent)CreateComponent(index, typeof(WorldShopAnyShopPrdListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldShopAnyShopPrdListener(System.Collections.Generic.List<IWorldShopAnyShopPrdListener> newValue) {
        var index = 457;
        var component = (WorldShopAnyShopPrdListenerComponent)CreateComponent(index, typeof(WorldShopAnyShopPrdListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldShopAnyShopPrdListener() {
        RemoveComponent(457);
    }

    /// <summary>
    /// Mutates the stored list in place and then replaces the component with a new wrapper around
    /// that same list. The caller's list reference and the component's list are the same object.
    /// </summary>
    public void AddWorldShopAnyShopPrdListener(IWorldShopAnyShopPrdListener value) {
        var listeners = hasWorldShopAnyShopPrdListener
            ? worldShopAnyShopPrdListener.value
            : new System.Collections.Generic.List<IWorldShopAnyShopPrdListener>();
        listeners.Add(value);
        ReplaceWorldShopAnyShopPrdListener(listeners);
    }

    /// <summary>
    /// With removeComponentWhenEmpty set to false, an emptied list stays attached at index 457, so
    /// hasWorldShopAnyShopPrdListener still returns true with zero listeners.
    /// </summary>
    public void RemoveWorldShopAnyShopPrdListener(IWorldShopAnyShopPrdListener value, bool removeComponentWhenEmpty = true) {
        var listeners = worldShopAnyShopPrdListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveWorldShopAnyShopPrdListener();
        } else {
            ReplaceWorldShopAnyShopPrdListener(listeners);
        }
    }

    /// <summary>
    /// Subscription listener list at index 458. It follows the same add, replace and remove rules
    /// as the other listener components here.
    /// </summary>
    public WorldShopAnySubscrListenerComponent worldShopAnySubscrListener { get { return (WorldShopAnySubscrListenerComponent)GetComponent(458); } }
    public bool hasWorldShopAnySubscrListener { get { return HasComponent(458); } }

    /// <summary>
    /// Plain AddComponent, so it must not be called while index 458 is present.
    /// </summary>
    public void AddWorldShopAnySubscrListener(System.Collections.Generic.List<IWorldShopAnySubscrListener> newValue) {
        var index = 458;
        var component = (WorldShopAnySubscrListenerComponent)CreateComponent(index, typeof(WorldShopAnySubscrListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldShopAnySubscrListener(System.Collections.Generic.List<IWorldShopAnySubscrListener> newValue) {
        var index = 458;
        var component = (WorldShopAnySubscrListenerComponent)CreateComponent(index, typeof(WorldShopAnySubscrListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldShopAnySubscrListener() {
        RemoveComponent(458);
    }

    /// <summary>
    /// Allocates a list on the first call and reuses it afterwards. Each call ends in
    /// ReplaceWorldShopAnySubscrListener so that replaced events fire.
    /// </summary>
    public void AddWorldShopAnySubscrListener(IWorldShopAnySubscrListener value) {
        var listeners = hasWorldShopAnySubscrListener
            ? worldShopAnySubscrListener.value
            : new System.Collections.Generic.List<IWorldShopAnySubscrListener>();
        listeners.Add(value);
        ReplaceWorldShopAnySubscrListener(listeners);
    }

    /// <summary>
    /// The component must be present. An absent listener leaves the list unchanged but still goes
    /// through Replace, unless the list is already empty and removal is requested.
    /// </summary>
    public void RemoveWorldShopAnySubscrListener(IWorldShopAnySubscrListener value, bool removeComponentWhenEmpty = true) {
        var listeners = worldShopAnySubscrListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveWorldShopAnySubscrListener();
        } else {
            ReplaceWorldShopAnySubscrListener(listeners);
        }
    }

    /// <summary>
    /// Data component at index 220 holding an FF.Res.Shop.CRM value under the field name Value.
    /// </summary>
    public World.Shop.CRMComponent worldShopCRM { get { return (World.Shop.CRMComponent)GetComponent(220); } }
    public bool hasWorldShopCRM { get { return HasComponent(220); } }

    /// <summary>
    /// First attach of the CRM value. A second AddWorldShopCRM without a Remove in between throws
    /// in Entitas; use ReplaceWorldShopCRM to update.
    /// </summary>
    public void AddWorldShopCRM(FF.Res.Shop.CRM newValue) {
        var index = 220;
        var component = (World.Shop.CRMComponent)CreateComponent(index, typeof(World.Shop.CRMComponent));
        // The reference is stored as given, with no null check, so a null value attaches a
        // component whose Value is null.
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Updates or attaches index 220 in one call. A fresh component instance is created each time
    /// rather than mutating the attached one, which is what makes Entitas raise the replaced event.
    /// </summary>
    public void ReplaceWorldShopCRM(FF.Res.Shop.CRM newValue) {
        var index = 220;
        var component = (World.Shop.CRMComponent)CreateComponent(index, typeof(World.Shop.CRMComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldShopCRM() {
        RemoveComponent(220);
    }

    /// <summary>
    /// String identifier component at index 221. It is separate from the CRM object at 220, so
    /// either can be present without the other.
    /// </summary>
    public World.Shop.CRMIDComponent worldShopCRMID { get { return (World.Shop.CRMIDComponent)GetComponent(221); } }
    public bool hasWorldShopCRMID { get { return HasComponent(221); } }

    /// <summary>
    /// An empty or null string is accepted as is. Presence is decided by the component index, not
    /// by the string's content.
    /// </summary>
    public void AddWorldShopCRMID(string newValue) {
        var index = 221;
        var component = (World.Shop.CRMIDComponent)CreateComponent(index, typeof(World.Shop.CRMIDComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldShopCRMID(string newValue) {
        var index = 221;
        var component = (World.Shop.CRMIDComponent)CreateComponent(index, typeof(World.Shop.CRMIDComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldShopCRMID() {
        RemoveComponent(221);
    }

    /// <summary>
    /// The payload field here is customDatas rather than Value. It holds an FF.Res.CustomDatas
    /// reference at index 222.
    /// </summary>
    public World.Shop.CustomValuComponent worldShopCustomValu { get { return (World.Shop.CustomValuComponent)GetComponent(222); } }
    public bool hasWorldShopCustomValu { get { return HasComponent(222); } }

    /// <summary>
    /// Attaches the custom data at index 222. This throws in Entitas if that component already
    /// exists.
    /// </summary>
    public void AddWorldShopCustomValu(FF.Res.CustomDatas newCustomDatas) {
        var index = 222;
        var component = (World.Shop.CustomValuComponent)CreateComponent(index, typeof(World.Shop.CustomValuComponent));
        component.customDatas = newCustomDatas;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replace variant for index 222. It also attaches the component when absent, so it can serve
    /// as an upsert.
    /// </summary>
    public void ReplaceWorldShopCustomValu(FF.Res.CustomDatas newCustomDatas) {
        var index = 222;
        var component = (World.Shop.CustomValuComponent)CreateComponent(index, typeof(World.Shop.CustomValuComponent));
        component.customDatas = newCustomDatas;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldShopCustomValu() {
        RemoveComponent(222);
    }

    /// <summary>
    /// Display data at index 223. Its matching string ID lives at index 224 and is set
    /// independently.
    /// </summary>
    public World.Shop.DisplayComponent worldShopDisplay { get { return (World.Shop.DisplayComponent)GetComponent(223); } }
    public bool hasWorldShopDisplay { get { return HasComponent(223); } }

    public void AddWorldShopDisplay(FF.Res.Shop.Display newValue) {
        var index = 223;
        var component = (World.Shop.DisplayComponent)CreateComponent(index, typeof(World.Shop.DisplayComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldShopDisplay(FF.Res.Shop.Display newValue) {
        var index = 223;
        var component = (World.Shop.DisplayComponent)CreateComponent(index, typeof(World.Shop.DisplayComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldShopDisplay() {
        RemoveComponent(223);
    }

    /// <summary>
    /// Reads the display ID string. This throws in Entitas unless hasWorldShopDisplayID is true.
    /// </summary>
    public World.Shop.DisplayIDComponent worldShopDisplayID { get { return (World.Shop.DisplayIDComponent)GetComponent(224); } }
    public bool hasWorldShopDisplayID { get { return HasComponent(224); } }

    public void AddWorldShopDisplayID(string newValue) {
        var index = 224;
        var component = (World.Shop.DisplayIDComponent)CreateComponent(index, typeof(World.Shop.DisplayIDComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldShopDisplayID(string newValue) {
        var index = 224;
        var component = (World.Shop.DisplayIDComponent)CreateComponent(index, typeof(World.Shop.DisplayIDComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldShopDisplayID() {
        RemoveComponent(224);
    }

    /// <summary>
    /// Pass data object at index 225, with FF.Res.Shop.Pass as the stored type.
    /// </summary>
    public World.Shop.PassComponent worldShopPass { get { return (World.Shop.PassComponent)GetComponent(225); } }
    public bool hasWorldShopPass { get { return HasComponent(225); } }

    public void AddWorldShopPass(FF.Res.Shop.Pass newValue) {
        var index = 225;
        var component = (World.Shop.PassComponent)CreateComponent(index, typeof(World.Shop.PassComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldShopPass(FF.Res.Shop.Pass newValue) {
        var index = 225;
        var component = (World.Shop.PassComponent)CreateComponent(index, typeof(World.Shop.PassComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldShopPass() {
        RemoveComponent(225);
    }

    /// <summary>
    /// Integer component at index 226. Unlike the string and object components, its stored value
    /// cannot be null, and an absent component is different from a stored 0.
    /// </summary>
    public World.Shop.PassIndexComponent worldShopPassIndex { get { return (World.Shop.PassIndexComponent)GetComponent(226); } }
    public bool hasWorldShopPassIndex { get { return HasComponent(226); } }

    /// <summary>
    /// Any int, including negatives and 0, is stored unchanged, since the method does no range
    /// check.
    /// </summary>
    public void AddWorldShopPassIndex(int newValue) {
        var index = 226;
        var component = (World.Shop.PassIndexComponent)CreateComponent(index, typeof(World.Shop.PassIndexComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// For example, ReplaceWorldShopPassIndex(3) on an entity without index 226 adds it with Value
    /// 3. A second call with 5 swaps in a new component holding 5.
    /// </summary>
    public void ReplaceWorldShopPassIndex(int newValue) {
        var index = 226;
        var component = (World.Shop.PassIndexComponent)CreateComponent(index, typeof(World.Shop.PassIndexComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldShopPassIndex() {
        RemoveComponent(226);
    }

    /// <summary>
    /// Pass-request data at index 227. Its type, FF.Res.ContOpen.ShopPassReq, comes from a
    /// different namespace than the other shop payloads.
    /// </summary>
    public World.Shop.PassReqComponent worldShopPassReq { get { return (World.Shop.PassReqComponent)GetComponent(227); } }
    public bool hasWorldShopPassReq { get { return HasComponent(227); } }

    /// <summary>
    /// Add-only path for index 227. It throws if a pass request is already attached.
    /// </summary>
    public void AddWorldShopPassReq(FF.Res.ContOpen.ShopPassReq newValue) {
        var index = 227;
        var component = (World.Shop.PassReqComponent)CreateComponent(index, typeof(World.Shop.PassReqComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldShopPassReq(FF.Res.ContOpen.ShopPassReq newValue) {
        var index = 227;
        var component = (World.Shop.PassReqComponent)CreateComponent(index, typeof(World.Shop.PassReqComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldShopPassReq() {
        RemoveComponent(227);
    }

    /// <summary>
    /// Shop product data at index 228. The product ID string is kept separately at 229.
    /// </summary>
    public World.Shop.ShopPrdComponent worldShopShopPrd { get { return (World.Shop.ShopPrdComponent)GetComponent(228); } }
    public bool hasWorldShopShopPrd { get { return HasComponent(228); } }

    public void AddWorldShopShopPrd(FF.Res.Shop.ShopPrd newValue) {
        var index = 228;
        var component = (World.Shop.ShopPrdComponent)CreateComponent(index, typeof(World.Shop.ShopPrdComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldShopShopPrd(FF.Res.Shop.ShopPrd newValue) {
        var index = 228;
        var component = (World.Shop.ShopPrdComponent)CreateComponent(index, typeof(World.Shop.ShopPrdComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldShopShopPrd() {
        RemoveComponent(228);
    }

    /// <summary>
    /// Product ID accessor for index 229. Check hasWorldShopShopPrdID first, since the Entitas
    /// lookup throws when the component is absent.
    /// </summary>
    public World.Shop.ShopPrdIDComponent worldShopShopPrdID { get { return (World.Shop.ShopPrdIDComponent)GetComponent(229); } }
    public bool hasWorldShopShopPrdID { get { return HasComponent(229); } }

    public void AddWorldShopShopPrdID(string newValue) {
        var index = 229;
        var component = (World.Shop.ShopPrdIDComponent)CreateComponent(index, typeof(World.Shop.ShopPrdIDComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldShopShopPrdID(string newValue) {
        var index = 229;
        var component = (World.Shop.ShopPrdIDComponent)CreateComponent(index, typeof(World.Shop.ShopPrdIDComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldShopShopPrdID() {
        RemoveComponent(229);
    }

    /// <summary>
    /// Subscription data at index 230, stored as FF.Res.Shop.Subscr.
    /// </summary>
    public World.Shop.SubscrComponent worldShopSubscr { get { return (World.Shop.SubscrComponent)GetComponent(230); } }
    public bool hasWorldShopSubscr { get { return HasComponent(230); } }

    public void AddWorldShopSubscr(FF.Res.Shop.Subscr newValue) {
        var index = 230;
        var component = (World.Shop.SubscrComponent)CreateComponent(index, typeof(World.Shop.SubscrComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldShopSubscr(FF.Res.Shop.Subscr newValue) {
        var index = 230;
        var component = (World.Shop.SubscrComponent)CreateComponent(index, typeof(World.Shop.SubscrComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldShopSubscr() {
        RemoveComponent(230);
    }

    /// <summary>
    /// Subscription ID string at index 231. It is independent of the subscription object at 230.
    /// </summary>
    public World.Shop.SubscrIDComponent worldShopSubscrID { get { return (World.Shop.SubscrIDComponent)GetComponent(231); } }
    public bool hasWorldShopSubscrID { get { return HasComponent(231); } }

    public void AddWorldShopSubscrID(string newValue) {
        var index = 231;
        var component = (World.Shop.SubscrIDComponent)CreateComponent(index, typeof(World.Shop.SubscrIDComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldShopSubscrID(string newValue) {
        var index = 231;
        var component = (World.Shop.SubscrIDComponent)CreateComponent(index, typeof(World.Shop.SubscrIDComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldShopSubscrID() {
        RemoveComponent(231);
    }

    /// <summary>
    /// Start of the social group. The player-info listener list at index 459 uses the same
    /// list-sharing add and remove scheme as the shop listeners above.
    /// </summary>
    public WorldSocialAnyPlayerInfoListenerComponent worldSocialAnyPlayerInfoListener { get { return (WorldSocialAnyPlayerInfoListenerComponent)GetComponent(459); } }
    public bool hasWorldSocialAnyPlayerInfoListener { get { return HasComponent(459); } }

    public void AddWorldSocialAnyPlayerInfoListener(System.Collections.Generic.List<IWorldSocialAnyPlayerInfoListener> newValue) {
        var index = 459;
        var component = (WorldSocialAnyPlayerInfoListenerComponent)CreateComponent(index, typeof(WorldSocialAnyPlayerInfoListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldSocialAnyPlayerInfoListener(System.Collections.Generic.List<IWorldSocialAnyPlayerInfoListener> newValue) {
        var index = 459;
        var component = (WorldSocialAnyPlayerInfoListenerComponent)CreateComponent(index, typeof(WorldSocialAnyPlayerInfoListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldSocialAnyPlayerInfoListener() {
        RemoveComponent(459);
    }

    /// <summary>
    /// Creates the list when index 459 is absent, appends the listener, and reattaches the list via
    /// Replace.
    /// </summary>
    public void AddWorldSocialAnyPlayerInfoListener(IWorldSocialAnyPlayerInfoListener value) {
        var listeners = hasWorldSocialAnyPlayerInfoListener
            ? worldSocialAnyPlayerInfoListener.value
            : new System.Collections.Generic.List<IWorldSocialAnyPlayerInfoListener>();
        listeners.Add(value);
        ReplaceWorldSocialAnyPlayerInfoListener(listeners);
    }

    /// <summary>
    /// Requires index 459 to be present. Emptying the list removes the component unless
    /// removeComponentWhenEmpty is false.
    /// </summary>
    public void RemoveWorldSocialAnyPlayerInfoListener(IWorldSocialAnyPlayerInfoListener value, bool removeComponentWhenEmpty = true) {
        var listeners = worldSocialAnyPlayerInfoListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveWorldSocialAnyPlayerInfoListener();
        } else {
            ReplaceWorldSocialAnyPlayerInfoListener(listeners);
        }
    }

    /// <summary>
    /// Arena record object at index 232, of type FF.Res.ArenaLoopRecord.
    /// </summary>
    public World.Social.ArenaLoopRecordComponent worldSocialArenaLoopRecord { get { return (World.Social.ArenaLoopRecordComponent)GetComponent(232); } }
    public bool hasWorldSocialArenaLoopRecord { get { return HasComponent(232); } }

    public void AddWorldSocialArenaLoopRecord(FF.Res.ArenaLoopRecord newValue) {
        var index = 232;
        var component = (World.Social.ArenaLoopRecordComponent)CreateComponent(index, typeof(World.Social.ArenaLoopRecordComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldSocialArenaLoopRecord(FF.Res.ArenaLoopRecord newValue) {
        var index = 232;
        var component = (World.Social.ArenaLoopRecordComponent)CreateComponent(index, typeof(World.Social.ArenaLoopRecordComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldSocialArenaLoopRecord() {
        RemoveComponent(232);
    }

    /// <summary>
    /// String component at index 233 under the name worldSocialPartySubID.
    /// </summary>
    public World.Social.PartySubIDComponent worldSocialPartySubID { get { return (World.Social.PartySubIDComponent)GetComponent(233); } }
    public bool hasWorldSocialPartySubID { get { return HasComponent(233); } }

    public void AddWorldSocialPartySubID(string newValue) {
        var index = 233;
        var component = (World.Social.PartySubIDComponent)CreateComponent(index, typeof(World.Social.PartySubIDComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldSocialPartySubID(string newValue) {
        var index = 233;
        var component = (World.Social.PartySubIDComponent)CreateComponent(index, typeof(World.Social.PartySubIDComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldSocialPartySubID() {
        RemoveComponent(233);
    }

    /// <summary>
    /// String component at index 236 under the name worldSocialPlGaUID. Like the other string
    /// components, it stores whatever string is given.
    /// </summary>
    public World.Social.PlGaUIDComponent worldSocialPlGaUID { get { return (World.Social.PlGaUIDComponent)GetComponent(236); } }
    public bool hasWorldSocialPlGaUID { get { return HasComponent(236); } }

    public void AddWorldSocialPlGaUID(string newValue) {
        var index = 236;
        var component = (World.Social.PlGaUIDComponent)CreateComponent(index, typeof(World.Social.PlGaUIDComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldSocialPlGaUID(string newValue) {
        var index = 236;
        var component = (World.Social.PlGaUIDComponent)CreateComponent(index, typeof(World.Social.PlGaUIDComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldSocialPlGaUID() {
        RemoveComponent(236);
    }

    /// <summary>
    /// Player info object at index 234. A separate listener list for it lives at index 460.
    /// </summary>
    public World.Social.PlayerInfoComponent worldSocialPlayerInfo { get { return (World.Social.PlayerInfoComponent)GetComponent(234); } }
    public bool hasWorldSocialPlayerInfo { get { return HasComponent(234); } }

    public void AddWorldSocialPlayerInfo(FF.Res.PlayerInfo newValue) {
        var index = 234;
        var component = (World.Social.PlayerInfoComponent)CreateComponent(index, typeof(World.Social.PlayerInfoComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldSocialPlayerInfo(FF.Res.PlayerInfo newValue) {
        var index = 234;
        var component = (World.Social.PlayerInfoComponent)CreateComponent(index, typeof(World.Social.PlayerInfoComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldSocialPlayerInfo() {
        RemoveComponent(234);
    }

    /// <summary>
    /// Listener list at index 460, distinct from the one at 459. Registering on one does not
    /// register on the other.
    /// </summary>
    public WorldSocialPlayerInfoListenerComponent worldSocialPlayerInfoListener { get { return (WorldSocialPlayerInfoListenerComponent)GetComponent(460); } }
    public bool hasWorldSocialPlayerInfoListener { get { return HasComponent(460); } }

    public void AddWorldSocialPlayerInfoListener(System.Collections.Generic.List<IWorldSocialPlayerInfoListener> newValue) {
        var index = 460;
        var component = (WorldSocialPlayerInfoListenerComponent)CreateComponent(index, typeof(WorldSocialPlayerInfoListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldSocialPlayerInfoListener(System.Collections.Generic.List<IWorldSocialPlayerInfoListener> newValue) {
        var index = 460;
        var component = (WorldSocialPlayerInfoListenerComponent)CreateComponent(index, typeof(WorldSocialPlayerInfoListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldSocialPlayerInfoListener() {
        RemoveComponent(460);
    }

    /// <summary>
    /// Appends to the index-460 list, creating it on first use, and reattaches it through Replace
    /// so that the change is observable.
    /// </summary>
    public void AddWorldSocialPlayerInfoListener(IWorldSocialPlayerInfoListener value) {
        var listeners = hasWorldSocialPlayerInfoListener
            ? worldSocialPlayerInfoListener.value
            : new System.Collections.Generic.List<IWorldSocialPlayerInfoListener>();
        listeners.Add(value);
        ReplaceWorldSocialPlayerInfoListener(listeners);
    }

    /// <summary>
    /// The list is read without a has-check, so index 460 must be present before this is called.
    /// </summary>
    public void RemoveWorldSocialPlayerInfoListener(IWorldSocialPlayerInfoListener value, bool removeComponentWhenEmpty = true) {
        var listeners = worldSocialPlayerInfoListener.value;
        listeners.Remove(value);
        // With [P] and the default flag, removing P leaves Count 0 and detaches index 460. With
        // the flag false, an empty list is reattached instead.
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveWorldSocialPlayerInfoListener();
        } else {
            ReplaceWorldSocialPlayerInfoListener(listeners);
        }
    }
}
