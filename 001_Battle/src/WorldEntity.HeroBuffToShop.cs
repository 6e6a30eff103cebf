/*
 * Gives WorldEntity typed access to Entitas component slots, each component kind bound to one
 * fixed integer index that its getter, has-check, add, replace and remove all pass to the base
 * Entity. Value components (slots 87 to 98) hold a single field, which is set on the instance from
 * CreateComponent before it is attached, so anything reacting to the add or replace sees the new
 * value. Listener components (slots 399 to 406) hold a list of observer objects. The
 * single-listener add and remove helpers edit that list in place and re-attach it with
 * ReplaceComponent, so each edit shows up as a component change, and removal can drop the whole
 * component once the list is empty.
 */
using Entitas;
using System.Collections.Generic;

public sealed partial class WorldEntity : Entitas.Entity, IIdEntity
{
    /// <summary>
    /// Works whether or not slot 399 is occupied, because Entitas ReplaceComponent adds when the
    /// slot is empty. The list argument is stored by reference, so later edits to that list object
    /// are seen through the component.
    /// </summary>
    public void ReplaceWorldHeroAnyStateIntValueListener(List<IWorldHeroAnyStateIntValueListener> newValue)
    {
        // This slot number must match the one used by RemoveWorldHeroAnyStateIntValueListener and
        // the has-check; a different number would read or clear some other component.
        var index = 399;
        // CreateComponent can return a pooled instance of this type, so its value field is
        // overwritten before the component is attached rather than trusted.
        var component = (WorldHeroAnyStateIntValueListenerComponent)CreateComponent(index, typeof(WorldHeroAnyStateIntValueListenerComponent));
        component.value = newValue;
        // Replacing instead of adding lets this method serve both as first attach and as update,
        // which the single-listener helpers below rely on.
        ReplaceComponent(index, component);
    }

    public void RemoveWorldHeroAnyStateIntValueListener()
    {
        // Entitas throws when removing from an empty slot, so callers should check
        // hasWorldHeroAnyStateIntValueListener first.
        RemoveComponent(399);
    }

    /// <summary>
    /// Reuses the current list when slot 399 is present, otherwise starts a new one. Example: empty
    /// slot, add A gives a new list [A]; then add B extends that same list to [A, B] and replaces
    /// it.
    /// </summary>
    public void AddWorldHeroAnyStateIntValueListener(IWorldHeroAnyStateIntValueListener value)
    {
        var components = hasWorldHeroAnyStateIntValueListener
            ? worldHeroAnyStateIntValueListener.value
            : new List<IWorldHeroAnyStateIntValueListener>();
        // There is no duplicate check, so registering the same listener twice stores it twice and
        // it needs two removals.
        components.Add(value);
        // The list instance may be unchanged, but replacing it still routes the edit through the
        // entity so it counts as a component change.
        ReplaceWorldHeroAnyStateIntValueListener(components);
    }

    /// <summary>
    /// Reads the component without a has-check, so calling this while slot 399 is empty throws from
    /// GetComponent instead of doing nothing.
    /// </summary>
    public void RemoveWorldHeroAnyStateIntValueListener(IWorldHeroAnyStateIntValueListener value, bool removeComponentWhenEmpty = true)
    {
        var components = worldHeroAnyStateIntValueListener.value;
        // List.Remove drops only the first match and leaves the list unchanged when the listener
        // is absent. Example: [A, A] minus A leaves [A], Count is 1, so the component is replaced,
        // not removed.
        components.Remove(value);
        // With the default flag, an emptied list removes the component so the has-check turns
        // false. Passing false keeps an attached empty list instead.
        if (removeComponentWhenEmpty && components.Count == 0)
            RemoveWorldHeroAnyStateIntValueListener();
        else
            ReplaceWorldHeroAnyStateIntValueListener(components);
    }

    /// <summary>
    /// Throws if slot 400 is empty, so test hasWorldHeroBuffAnySpeedModeListener before reading.
    /// </summary>
    public WorldHeroBuffAnySpeedModeListenerComponent worldHeroBuffAnySpeedModeListener { get { return (WorldHeroBuffAnySpeedModeListenerComponent)GetComponent(400); } }
    public bool hasWorldHeroBuffAnySpeedModeListener { get { return HasComponent(400); } }

    /// <summary>
    /// Attaches a whole list at once. AddComponent throws if slot 400 is already present, unlike
    /// ReplaceWorldHeroBuffAnySpeedModeListener.
    /// </summary>
    public void AddWorldHeroBuffAnySpeedModeListener(List<IWorldHeroBuffAnySpeedModeListener> newValue)
    {
        var index = 400;
        var component = (WorldHeroBuffAnySpeedModeListenerComponent)CreateComponent(index, typeof(WorldHeroBuffAnySpeedModeListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldHeroBuffAnySpeedModeListener(List<IWorldHeroBuffAnySpeedModeListener> newValue)
    {
        // Same slot as the getter and the Add overloads; all members for this listener list must
        // agree on 400.
        var index = 400;
        var component = (WorldHeroBuffAnySpeedModeListenerComponent)CreateComponent(index, typeof(WorldHeroBuffAnySpeedModeListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldHeroBuffAnySpeedModeListener()
    {
        RemoveComponent(400);
    }

    /// <summary>
    /// Follows the slot-399 pattern. With no component yet, the first call creates a one-element
    /// list, and every later call appends to that same list object.
    /// </summary>
    public void AddWorldHeroBuffAnySpeedModeListener(IWorldHeroBuffAnySpeedModeListener value)
    {
        var components = hasWorldHeroBuffAnySpeedModeListener
            ? worldHeroBuffAnySpeedModeListener.value
            : new List<IWorldHeroBuffAnySpeedModeListener>();
        components.Add(value);
        ReplaceWorldHeroBuffAnySpeedModeListener(components);
    }

    /// <summary>
    /// Requires slot 400 to be present. Removing a listener that was never added still re-attaches
    /// the list unchanged, or removes the component if the list was already empty.
    /// </summary>
    public void RemoveWorldHeroBuffAnySpeedModeListener(IWorldHeroBuffAnySpeedModeListener value, bool removeComponentWhenEmpty = true)
    {
        var components = worldHeroBuffAnySpeedModeListener.value;
        components.Remove(value);
        if (removeComponentWhenEmpty && components.Count == 0)
            RemoveWorldHeroBuffAnySpeedModeListener();
        else
            ReplaceWorldHeroBuffAnySpeedModeListener(components);
    }

    /// <summary>
    /// Slot 87 holds a single int mode value. The getter throws when the slot is empty.
    /// </summary>
    public World.Hero.Buff.SpeedModeComponent worldHeroBuffSpeedMode { get { return (World.Hero.Buff.SpeedModeComponent)GetComponent(87); } }
    public bool hasWorldHeroBuffSpeedMode { get { return HasComponent(87); } }

    /// <summary>
    /// AddComponent throws when slot 87 already holds a value; use ReplaceWorldHeroBuffSpeedMode to
    /// change an existing one.
    /// </summary>
    public void AddWorldHeroBuffSpeedMode(int newValue)
    {
        var index = 87;
        var component = (World.Hero.Buff.SpeedModeComponent)CreateComponent(index, typeof(World.Hero.Buff.SpeedModeComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Sets or overwrites the int in slot 87 through a fresh or pooled component instance, never by
    /// editing the attached one in place.
    /// </summary>
    public void ReplaceWorldHeroBuffSpeedMode(int newValue)
    {
        var index = 87;
        var component = (World.Hero.Buff.SpeedModeComponent)CreateComponent(index, typeof(World.Hero.Buff.SpeedModeComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldHeroBuffSpeedMode()
    {
        RemoveComponent(87);
    }

    /// <summary>
    /// Slot 88 holds a double. The code here attaches no unit or epoch to it, so its meaning is set
    /// by whoever writes it.
    /// </summary>
    public World.Hero.GameBeginTimeComponent worldHeroGameBeginTime { get { return (World.Hero.GameBeginTimeComponent)GetComponent(88); } }
    public bool hasWorldHeroGameBeginTime { get { return HasComponent(88); } }

    /// <summary>
    /// Fails if slot 88 is already filled; later changes must go through
    /// ReplaceWorldHeroGameBeginTime.
    /// </summary>
    public void AddWorldHeroGameBeginTime(double newValue)
    {
        var index = 88;
        var component = (World.Hero.GameBeginTimeComponent)CreateComponent(index, typeof(World.Hero.GameBeginTimeComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds slot 88 when absent, otherwise swaps the component for one carrying the new double.
    /// </summary>
    public void ReplaceWorldHeroGameBeginTime(double newValue)
    {
        var index = 88;
        var component = (World.Hero.GameBeginTimeComponent)CreateComponent(index, typeof(World.Hero.GameBeginTimeComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldHeroGameBeginTime()
    {
        RemoveComponent(88);
    }

    /// <summary>
    /// Listener list for slot 401, separate from the plain exp value held in slot 89.
    /// </summary>
    public WorldHeroGrowthAnyExpListenerComponent worldHeroGrowthAnyExpListener { get { return (WorldHeroGrowthAnyExpListenerComponent)GetComponent(401); } }
    public bool hasWorldHeroGrowthAnyExpListener { get { return HasComponent(401); } }

    public void AddWorldHeroGrowthAnyExpListener(List<IWorldHeroGrowthAnyExpListener> newValue)
    {
        var index = 401;
        var component = (WorldHeroGrowthAnyExpListenerComponent)CreateComponent(index, typeof(WorldHeroGrowthAnyExpListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldHeroGrowthAnyExpListener(List<IWorldHeroGrowthAnyExpListener> newValue)
    {
        var index = 401;
        var component = (WorldHeroGrowthAnyExpListenerComponent)CreateComponent(index, typeof(WorldHeroGrowthAnyExpListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldHeroGrowthAnyExpListener()
    {
        RemoveComponent(401);
    }

    /// <summary>
    /// Appends to the slot-401 list, creating it on first use. The same listener object can be
    /// appended more than once.
    /// </summary>
    public void AddWorldHeroGrowthAnyExpListener(IWorldHeroGrowthAnyExpListener value)
    {
        var components = hasWorldHeroGrowthAnyExpListener
            ? worldHeroGrowthAnyExpListener.value
            : new List<IWorldHeroGrowthAnyExpListener>();
        components.Add(value);
        ReplaceWorldHeroGrowthAnyExpListener(components);
    }

    /// <summary>
    /// Slot 401 must be present. Example: [A, B] minus B leaves [A], which is replaced; then minus
    /// A leaves an empty list, which removes the component under the default flag.
    /// </summary>
    public void RemoveWorldHeroGrowthAnyExpListener(IWorldHeroGrowthAnyExpListener value, bool removeComponentWhenEmpty = true)
    {
        var components = worldHeroGrowthAnyExpListener.value;
        components.Remove(value);
        if (removeComponentWhenEmpty && components.Count == 0)
            RemoveWorldHeroGrowthAnyExpListener();
        else
            ReplaceWorldHeroGrowthAnyExpListener(components);
    }

    /// <summary>
    /// Slot 402 listener list is independent of slot 401, so registering on one does not register
    /// on the other.
    /// </summary>
    public WorldHeroGrowthAnyExpStackedListenerComponent worldHeroGrowthAnyExpStackedListener { get { return (WorldHeroGrowthAnyExpStackedListenerComponent)GetComponent(402); } }
    public bool hasWorldHeroGrowthAnyExpStackedListener { get { return HasComponent(402); } }

    public void AddWorldHeroGrowthAnyExpStackedListener(List<IWorldHeroGrowthAnyExpStackedListener> newValue)
    {
        var index = 402;
        var component = (WorldHeroGrowthAnyExpStackedListenerComponent)CreateComponent(index, typeof(WorldHeroGrowthAnyExpStackedListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldHeroGrowthAnyExpStackedListener(List<IWorldHeroGrowthAnyExpStackedListener> newValue)
    {
        var index = 402;
        var component = (WorldHeroGrowthAnyExpStackedListenerComponent)CreateComponent(index, typeof(WorldHeroGrowthAnyExpStackedListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldHeroGrowthAnyExpStackedListener()
    {
        RemoveComponent(402);
    }

    /// <summary>
    /// Same list-reuse path as the other listener slots, applied to slot 402.
    /// </summary>
    public void AddWorldHeroGrowthAnyExpStackedListener(IWorldHeroGrowthAnyExpStackedListener value)
    {
        var components = hasWorldHeroGrowthAnyExpStackedListener
            ? worldHeroGrowthAnyExpStackedListener.value
            : new List<IWorldHeroGrowthAnyExpStackedListener>();
        components.Add(value);
        ReplaceWorldHeroGrowthAnyExpStackedListener(components);
    }

    /// <summary>
    /// Throws when slot 402 is missing. Passing removeComponentWhenEmpty as false keeps the
    /// component even at Count 0.
    /// </summary>
    public void RemoveWorldHeroGrowthAnyExpStackedListener(IWorldHeroGrowthAnyExpStackedListener value, bool removeComponentWhenEmpty = true)
    {
        var components = worldHeroGrowthAnyExpStackedListener.value;
        components.Remove(value);
        if (removeComponentWhenEmpty && components.Count == 0)
            RemoveWorldHeroGrowthAnyExpStackedListener();
        else
            ReplaceWorldHeroGrowthAnyExpStackedListener(components);
    }

    /// <summary>
    /// Slot 403 listener list; its getter throws when the slot is empty.
    /// </summary>
    public WorldHeroGrowthAnyLevelListenerComponent worldHeroGrowthAnyLevelListener { get { return (WorldHeroGrowthAnyLevelListenerComponent)GetComponent(403); } }
    public bool hasWorldHeroGrowthAnyLevelListener { get { return HasComponent(403); } }

    public void AddWorldHeroGrowthAnyLevelListener(List<IWorldHeroGrowthAnyLevelListener> newValue)
    {
        var index = 403;
        var component = (WorldHeroGrowthAnyLevelListenerComponent)CreateComponent(index, typeof(WorldHeroGrowthAnyLevelListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldHeroGrowthAnyLevelListener(List<IWorldHeroGrowthAnyLevelListener> newValue)
    {
        var index = 403;
        var component = (WorldHeroGrowthAnyLevelListenerComponent)CreateComponent(index, typeof(WorldHeroGrowthAnyLevelListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldHeroGrowthAnyLevelListener()
    {
        RemoveComponent(403);
    }

    /// <summary>
    /// Builds or extends the slot-403 list, then re-attaches it by replacement.
    /// </summary>
    public void AddWorldHeroGrowthAnyLevelListener(IWorldHeroGrowthAnyLevelListener value)
    {
        var components = hasWorldHeroGrowthAnyLevelListener
            ? worldHeroGrowthAnyLevelListener.value
            : new List<IWorldHeroGrowthAnyLevelListener>();
        components.Add(value);
        ReplaceWorldHeroGrowthAnyLevelListener(components);
    }

    /// <summary>
    /// Removes only one occurrence. The component survives while at least one entry remains, or
    /// always when the flag is false.
    /// </summary>
    public void RemoveWorldHeroGrowthAnyLevelListener(IWorldHeroGrowthAnyLevelListener value, bool removeComponentWhenEmpty = true)
    {
        var components = worldHeroGrowthAnyLevelListener.value;
        components.Remove(value);
        if (removeComponentWhenEmpty && components.Count == 0)
            RemoveWorldHeroGrowthAnyLevelListener();
        else
            ReplaceWorldHeroGrowthAnyLevelListener(components);
    }

    /// <summary>
    /// Slot 404 listener list is kept apart from slot 403, just as the UI level value in slot 92 is
    /// apart from the level in slot 91.
    /// </summary>
    public WorldHeroGrowthAnyUILevelListenerComponent worldHeroGrowthAnyUILevelListener { get { return (WorldHeroGrowthAnyUILevelListenerComponent)GetComponent(404); } }
    public bool hasWorldHeroGrowthAnyUILevelListener { get { return HasComponent(404); } }

    public void AddWorldHeroGrowthAnyUILevelListener(List<IWorldHeroGrowthAnyUILevelListener> newValue)
    {
        var index = 404;
        var component = (WorldHeroGrowthAnyUILevelListenerComponent)CreateComponent(index, typeof(WorldHeroGrowthAnyUILevelListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldHeroGrowthAnyUILevelListener(List<IWorldHeroGrowthAnyUILevelListener> newValue)
    {
        var index = 404;
        var component = (WorldHeroGrowthAnyUILevelListenerComponent)CreateComponent(index, typeof(WorldHeroGrowthAnyUILevelListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldHeroGrowthAnyUILevelListener()
    {
        RemoveComponent(404);
    }

    /// <summary>
    /// Appends to the slot-404 list, creating it when hasWorldHeroGrowthAnyUILevelListener is
    /// false.
    /// </summary>
    public void AddWorldHeroGrowthAnyUILevelListener(IWorldHeroGrowthAnyUILevelListener value)
    {
        var components = hasWorldHeroGrowthAnyUILevelListener
            ? worldHeroGrowthAnyUILevelListener.value
            : new List<IWorldHeroGrowthAnyUILevelListener>();
        components.Add(value);
        ReplaceWorldHeroGrowthAnyUILevelListener(components);
    }

    /// <summary>
    /// Requires slot 404 to be present, since the list is read before any check.
    /// </summary>
    public void RemoveWorldHeroGrowthAnyUILevelListener(IWorldHeroGrowthAnyUILevelListener value, bool removeComponentWhenEmpty = true)
    {
        var components = worldHeroGrowthAnyUILevelListener.value;
        components.Remove(value);
        if (removeComponentWhenEmpty && components.Count == 0)
            RemoveWorldHeroGrowthAnyUILevelListener();
        else
            ReplaceWorldHeroGrowthAnyUILevelListener(components);
    }

    /// <summary>
    /// Slot 89 holds a single int. The getter throws when no value has been added.
    /// </summary>
    public World.Hero.Growth.ExpComponent worldHeroGrowthExp { get { return (World.Hero.Growth.ExpComponent)GetComponent(89); } }
    public bool hasWorldHeroGrowthExp { get { return HasComponent(89); } }

    /// <summary>
    /// Throws when slot 89 is already set; this is for the first assignment only.
    /// </summary>
    public void AddWorldHeroGrowthExp(int newValue)
    {
        var index = 89;
        var component = (World.Hero.Growth.ExpComponent)CreateComponent(index, typeof(World.Hero.Growth.ExpComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Overwrites or creates the slot-89 int. Nothing here clamps the value or guards against
    /// overflow.
    /// </summary>
    public void ReplaceWorldHeroGrowthExp(int newValue)
    {
        var index = 89;
        var component = (World.Hero.Growth.ExpComponent)CreateComponent(index, typeof(World.Hero.Growth.ExpComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldHeroGrowthExp()
    {
        RemoveComponent(89);
    }

    /// <summary>
    /// Slot 90 is a separate int from slot 89, so updating one never changes the other.
    /// </summary>
    public World.Hero.Growth.ExpStackedComponent worldHeroGrowthExpStacked { get { return (World.Hero.Growth.ExpStackedComponent)GetComponent(90); } }
    public bool hasWorldHeroGrowthExpStacked { get { return HasComponent(90); } }

    public void AddWorldHeroGrowthExpStacked(int newValue)
    {
        var index = 90;
        var component = (World.Hero.Growth.ExpStackedComponent)CreateComponent(index, typeof(World.Hero.Growth.ExpStackedComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds slot 90 when absent and replaces it otherwise, so it is the method to use when callers
    /// cannot know the current state.
    /// </summary>
    public void ReplaceWorldHeroGrowthExpStacked(int newValue)
    {
        var index = 90;
        var component = (World.Hero.Growth.ExpStackedComponent)CreateComponent(index, typeof(World.Hero.Growth.ExpStackedComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldHeroGrowthExpStacked()
    {
        RemoveComponent(90);
    }

    /// <summary>
    /// 成长值
    /// </summary>
    public World.Hero.Growth.LevelComponent worldHeroGrowthLevel { get { return (World.Hero.Growth.LevelComponent)GetComponent(91); } }
    /// <summary>
    /// Checks slot 91 without throwing, unlike the getter above it.
    /// </summary>
    public bool hasWorldHeroGrowthLevel { get { return HasComponent(91); } }

    /// <summary>
    /// 成长值
    /// </summary>
    public void AddWorldHeroGrowthLevel(int newValue)
    {
        // Slot 91 must stay consistent with the getter, the has-check and the remove method.
        var index = 91;
        var component = (World.Hero.Growth.LevelComponent)CreateComponent(index, typeof(World.Hero.Growth.LevelComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// 成长值
    /// </summary>
    public void ReplaceWorldHeroGrowthLevel(int newValue)
    {
        // Replaces or adds the slot-91 int; the previous component instance is not edited.
        var index = 91;
        var component = (World.Hero.Growth.LevelComponent)CreateComponent(index, typeof(World.Hero.Growth.LevelComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// 成长值
    /// </summary>
    public void RemoveWorldHeroGrowthLevel()
    {
        // Throws when slot 91 is already empty.
        RemoveComponent(91);
    }

    /// <summary>
    /// Slot 92 holds its own int, independent of slot 91; keeping the two aligned is up to callers.
    /// </summary>
    public World.Hero.Growth.UILevelComponent worldHeroGrowthUILevel { get { return (World.Hero.Growth.UILevelComponent)GetComponent(92); } }
    public bool hasWorldHeroGrowthUILevel { get { return HasComponent(92); } }

    public void AddWorldHeroGrowthUILevel(int newValue)
    {
        var index = 92;
        var component = (World.Hero.Growth.UILevelComponent)CreateComponent(index, typeof(World.Hero.Growth.UILevelComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds or updates slot 92 through a new component instance.
    /// </summary>
    public void ReplaceWorldHeroGrowthUILevel(int newValue)
    {
        var index = 92;
        var component = (World.Hero.Growth.UILevelComponent)CreateComponent(index, typeof(World.Hero.Growth.UILevelComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldHeroGrowthUILevel()
    {
        RemoveComponent(92);
    }

    /// <summary>
    /// Slot 93 holds a string key, read through GetComponent, which throws when the slot is empty.
    /// </summary>
    public World.Hero.HighKeyComponent worldHeroHighKey { get { return (World.Hero.HighKeyComponent)GetComponent(93); } }
    public bool hasWorldHeroHighKey { get { return HasComponent(93); } }

    /// <summary>
    /// Stores the string reference as given; nothing here checks it for null or emptiness.
    /// </summary>
    public void AddWorldHeroHighKey(string newValue)
    {
        var index = 93;
        var component = (World.Hero.HighKeyComponent)CreateComponent(index, typeof(World.Hero.HighKeyComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds slot 93 when missing, otherwise swaps in a component with the new string.
    /// </summary>
    public void ReplaceWorldHeroHighKey(string newValue)
    {
        var index = 93;
        var component = (World.Hero.HighKeyComponent)CreateComponent(index, typeof(World.Hero.HighKeyComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldHeroHighKey()
    {
        RemoveComponent(93);
    }

    /// <summary>
    /// Slot 94 holds a long, separate from the string in slot 93; the two are set by different
    /// methods.
    /// </summary>
    public World.Hero.HighValueComponent worldHeroHighValue { get { return (World.Hero.HighValueComponent)GetComponent(94); } }
    public bool hasWorldHeroHighValue { get { return HasComponent(94); } }

    /// <summary>
    /// Throws when slot 94 is already present; use ReplaceWorldHeroHighValue to update it.
    /// </summary>
    public void AddWorldHeroHighValue(long newValue)
    {
        var index = 94;
        var component = (World.Hero.HighValueComponent)CreateComponent(index, typeof(World.Hero.HighValueComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Creates or overwrites the long in slot 94.
    /// </summary>
    public void ReplaceWorldHeroHighValue(long newValue)
    {
        var index = 94;
        var component = (World.Hero.HighValueComponent)CreateComponent(index, typeof(World.Hero.HighValueComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldHeroHighValue()
    {
        RemoveComponent(94);
    }

    /// <summary>
    /// Slot 95 holds a HashSet of strings, so duplicate entries collapse into one.
    /// </summary>
    public World.Hero.OTR.TakenComponent worldHeroOTRTaken { get { return (World.Hero.OTR.TakenComponent)GetComponent(95); } }
    public bool hasWorldHeroOTRTaken { get { return HasComponent(95); } }

    /// <summary>
    /// The set is stored by reference. Adding to it later in place changes the component's contents
    /// without any call to ReplaceComponent.
    /// </summary>
    public void AddWorldHeroOTRTaken(System.Collections.Generic.HashSet<string> newValue)
    {
        var index = 95;
        var component = (World.Hero.OTR.TakenComponent)CreateComponent(index, typeof(World.Hero.OTR.TakenComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Pass the set here after editing it if the change has to be signalled as a component replace.
    /// </summary>
    public void ReplaceWorldHeroOTRTaken(System.Collections.Generic.HashSet<string> newValue)
    {
        var index = 95;
        var component = (World.Hero.OTR.TakenComponent)CreateComponent(index, typeof(World.Hero.OTR.TakenComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes the whole set component from slot 95, not individual entries.
    /// </summary>
    public void RemoveWorldHeroOTRTaken()
    {
        RemoveComponent(95);
    }

    /// <summary>
    /// Slot 405 listener list; it is read through GetComponent and throws when absent.
    /// </summary>
    public WorldHeroRecordAnyConnDayCountListenerComponent worldHeroRecordAnyConnDayCountListener { get { return (WorldHeroRecordAnyConnDayCountListenerComponent)GetComponent(405); } }
    public bool hasWorldHeroRecordAnyConnDayCountListener { get { return HasComponent(405); } }

    public void AddWorldHeroRecordAnyConnDayCountListener(List<IWorldHeroRecordAnyConnDayCountListener> newValue)
    {
        var index = 405;
        var component = (WorldHeroRecordAnyConnDayCountListenerComponent)CreateComponent(index, typeof(WorldHeroRecordAnyConnDayCountListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldHeroRecordAnyConnDayCountListener(List<IWorldHeroRecordAnyConnDayCountListener> newValue)
    {
        var index = 405;
        var component = (WorldHeroRecordAnyConnDayCountListenerComponent)CreateComponent(index, typeof(WorldHeroRecordAnyConnDayCountListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldHeroRecordAnyConnDayCountListener()
    {
        RemoveComponent(405);
    }

    /// <summary>
    /// Appends to the slot-405 list, starting a new list when none is attached.
    /// </summary>
    public void AddWorldHeroRecordAnyConnDayCountListener(IWorldHeroRecordAnyConnDayCountListener value)
    {
        var components = hasWorldHeroRecordAnyConnDayCountListener
            ? worldHeroRecordAnyConnDayCountListener.value
            : new List<IWorldHeroRecordAnyConnDayCountListener>();
        components.Add(value);
        ReplaceWorldHeroRecordAnyConnDayCountListener(components);
    }

    /// <summary>
    /// Slot 405 must exist. If the listener is absent, the list is re-attached unchanged.
    /// </summary>
    public void RemoveWorldHeroRecordAnyConnDayCountListener(IWorldHeroRecordAnyConnDayCountListener value, bool removeComponentWhenEmpty = true)
    {
        var components = worldHeroRecordAnyConnDayCountListener.value;
        components.Remove(value);
        if (removeComponentWhenEmpty && components.Count == 0)
            RemoveWorldHeroRecordAnyConnDayCountListener();
        else
            ReplaceWorldHeroRecordAnyConnDayCountListener(components);
    }

    /// <summary>
    /// Slot 406 listener list, separate from slot 405.
    /// </summary>
    public WorldHeroRecordAnyConnTimeListenerComponent worldHeroRecordAnyConnTimeListener { get { return (WorldHeroRecordAnyConnTimeListenerComponent)GetComponent(406); } }
    public bool hasWorldHeroRecordAnyConnTimeListener { get { return HasComponent(406); } }

    public void AddWorldHeroRecordAnyConnTimeListener(List<IWorldHeroRecordAnyConnTimeListener> newValue)
    {
        var index = 406;
        var component = (WorldHeroRecordAnyConnTimeListenerComponent)CreateComponent(index, typeof(WorldHeroRecordAnyConnTimeListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldHeroRecordAnyConnTimeListener(List<IWorldHeroRecordAnyConnTimeListener> newValue)
    {
        var index = 406;
        var component = (WorldHeroRecordAnyConnTimeListenerComponent)CreateComponent(index, typeof(WorldHeroRecordAnyConnTimeListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldHeroRecordAnyConnTimeListener()
    {
        RemoveComponent(406);
    }

    /// <summary>
    /// Same create-or-extend then replace sequence as the other listener helpers, for slot 406.
    /// </summary>
    public void AddWorldHeroRecordAnyConnTimeListener(IWorldHeroRecordAnyConnTimeListener value)
    {
        var components = hasWorldHeroRecordAnyConnTimeListener
            ? worldHeroRecordAnyConnTimeListener.value
            : new List<IWorldHeroRecordAnyConnTimeListener>();
        components.Add(value);
        ReplaceWorldHeroRecordAnyConnTimeListener(components);
    }

    /// <summary>
    /// Throws when slot 406 is missing. An emptied list removes the component only when
    /// removeComponentWhenEmpty is true.
    /// </summary>
    public void RemoveWorldHeroRecordAnyConnTimeListener(IWorldHeroRecordAnyConnTimeListener value, bool removeComponentWhenEmpty = true)
    {
        var components = worldHeroRecordAnyConnTimeListener.value;
        components.Remove(value);
        if (removeComponentWhenEmpty && components.Count == 0)
            RemoveWorldHeroRecordAnyConnTimeListener();
        else
            ReplaceWorldHeroRecordAnyConnTimeListener(components);
    }

    /// <summary>
    /// Slot 96 holds an int count that is read through GetComponent.
    /// </summary>
    public World.Hero.Record.ConnDayCountComponent worldHeroRecordConnDayCount { get { return (World.Hero.Record.ConnDayCountComponent)GetComponent(96); } }
    public bool hasWorldHeroRecordConnDayCount { get { return HasComponent(96); } }

    public void AddWorldHeroRecordConnDayCount(int newValue)
    {
        var index = 96;
        var component = (World.Hero.Record.ConnDayCountComponent)CreateComponent(index, typeof(World.Hero.Record.ConnDayCountComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds or overwrites the slot-96 int. Nothing here checks that it stays non-negative.
    /// </summary>
    public void ReplaceWorldHeroRecordConnDayCount(int newValue)
    {
        var index = 96;
        var component = (World.Hero.Record.ConnDayCountComponent)CreateComponent(index, typeof(World.Hero.Record.ConnDayCountComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldHeroRecordConnDayCount()
    {
        RemoveComponent(96);
    }

    /// <summary>
    /// Slot 97 holds a double, separate from the int count in slot 96.
    /// </summary>
    public World.Hero.Record.ConnTimeComponent worldHeroRecordConnTime { get { return (World.Hero.Record.ConnTimeComponent)GetComponent(97); } }
    public bool hasWorldHeroRecordConnTime { get { return HasComponent(97); } }

    public void AddWorldHeroRecordConnTime(double newValue)
    {
        var index = 97;
        var component = (World.Hero.Record.ConnTimeComponent)CreateComponent(index, typeof(World.Hero.Record.ConnTimeComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Creates or replaces the slot-97 value through a fresh component instance.
    /// </summary>
    public void ReplaceWorldHeroRecordConnTime(double newValue)
    {
        var index = 97;
        var component = (World.Hero.Record.ConnTimeComponent)CreateComponent(index, typeof(World.Hero.Record.ConnTimeComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Throws when slot 97 is already empty.
    /// </summary>
    public void RemoveWorldHeroRecordConnTime()
    {
        RemoveComponent(97);
    }

    /// <summary>
    /// Slot 98 getter; it throws when the component is absent, so check
    /// hasWorldHeroShopAbyssWorldTaken first.
    /// </summary>
    public World.Hero.Shop.AbyssWorldTakenComponent worldHeroShopAbyssWorldTaken { get { return (World.Hero.Shop.AbyssWorldTakenComponent)GetComponent(98); } }
    /// <summary>
    /// Non-throwing presence check for slot 98.
    /// </summary>
    public bool hasWorldHeroShopAbyssWorldTaken { get { return HasComponent(98); } }
}
