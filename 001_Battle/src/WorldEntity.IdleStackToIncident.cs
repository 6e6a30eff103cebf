public sealed partial class WorldEntity : Entitas.Entity, IIdEntity
{
    /// <summary>
    /// Reads the listener list stored at component index 422. Entitas raises an error from
    /// GetComponent when the entity lacks that component, so callers test
    /// hasWorldIdleStackAnyLastStackTimeListener first, as the single-listener Add method below
    /// does.
    /// </summary>
    public WorldIdleStackAnyLastStackTimeListenerComponent worldIdleStackAnyLastStackTimeListener
    {
        get {
            return (WorldIdleStackAnyLastStackTimeListenerComponent)GetComponent(422);
        }
    }

    /// <summary>
    /// True when index 422 is attached. The single-listener Add below uses this to choose between
    /// reusing the attached list and starting a new one.
    /// </summary>
    public bool hasWorldIdleStackAnyLastStackTimeListener
    {
        get {
            return HasComponent(422);
        }
    }

    /// <summary>
    /// Attaches a new component that holds the given list as passed, without copying it. Entitas's
    /// AddComponent fails if index 422 is already present, so use the Replace form when the
    /// component may already exist.
    /// </summary>
    public void AddWorldIdleStackAnyLastStackTimeListener(System.Collections.Generic.List<IWorldIdleStackAnyLastStackTimeListener> newValue) {
        var index = 422;
        // CreateComponent may return a pooled instance that last belonged to another entity. For
        // that reason every field is assigned here before the component is attached.
        var component = (WorldIdleStackAnyLastStackTimeListenerComponent)CreateComponent(index, typeof(WorldIdleStackAnyLastStackTimeListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Works whether or not the component is attached. ReplaceComponent adds it when absent, and
    /// otherwise swaps it in and raises the entity's replace event, which reactive code watching
    /// index 422 picks up.
    /// </summary>
    public void ReplaceWorldIdleStackAnyLastStackTimeListener(System.Collections.Generic.List<IWorldIdleStackAnyLastStackTimeListener> newValue) {
        var index = 422;
        var component = (WorldIdleStackAnyLastStackTimeListenerComponent)CreateComponent(index, typeof(WorldIdleStackAnyLastStackTimeListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Detaches index 422 and drops the whole listener list at once. The list object itself is not
    /// cleared here, so any other holder of that reference still sees its entries.
    /// </summary>
    public void RemoveWorldIdleStackAnyLastStackTimeListener() {
        RemoveComponent(422);
    }

    /// <summary>
    /// Registers one listener by appending it to the attached list, or to a fresh list when index
    /// 422 is absent. It then replaces the component so observers see the change. Adding the same
    /// listener twice stores it twice.
    /// </summary>
    public void AddWorldIdleStackAnyLastStackTimeListener(IWorldIdleStackAnyLastStackTimeListener value) {
        var list = hasWorldIdleStackAnyLastStackTimeListener
            ? worldIdleStackAnyLastStackTimeListener.value
            : new System.Collections.Generic.List<IWorldIdleStackAnyLastStackTimeListener>();
        // The list is changed in place, so code already holding
        // worldIdleStackAnyLastStackTimeListener.value sees the new entry before the replace below
        // runs.
        list.Add(value);
        // Replacing with the same list instance turns the in-place edit into an entity change.
        // Without this call, nothing watching index 422 would react to the added listener.
        ReplaceWorldIdleStackAnyLastStackTimeListener(list);
    }

    /// <summary>
    /// Unregisters one listener. The component must already be attached, because the getter on the
    /// next line is read without a has-check. Example: with listeners [a, b], removing a leaves [b]
    /// and replaces; removing b next empties the list and detaches index 422.
    /// </summary>
    public void RemoveWorldIdleStackAnyLastStackTimeListener(IWorldIdleStackAnyLastStackTimeListener value, bool removeComponentWhenEmpty = true) {
        var list = worldIdleStackAnyLastStackTimeListener.value;
        // List.Remove drops only the first matching entry and does nothing when the listener is
        // absent. In that absent case the else branch still replaces the component with the
        // unchanged list.
        list.Remove(value);
        // When removeComponentWhenEmpty is false, an empty list stays attached, so
        // hasWorldIdleStackAnyLastStackTimeListener stays true with zero listeners in it.
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveWorldIdleStackAnyLastStackTimeListener();
        } else {
            ReplaceWorldIdleStackAnyLastStackTimeListener(list);
        }
    }

    /// <summary>
    /// Same listener pattern as index 422, here for marquee-queue listeners at index 423. The
    /// getter likewise fails when the component is absent.
    /// </summary>
    public WorldIdleStackAnyMarqueeQueueListenerComponent worldIdleStackAnyMarqueeQueueListener
    {
        get {
            return (WorldIdleStackAnyMarqueeQueueListenerComponent)GetComponent(423);
        }
    }

    /// <summary>
    /// True when index 423 is attached. The single-listener Add below checks it before reading the
    /// list.
    /// </summary>
    public bool hasWorldIdleStackAnyMarqueeQueueListener
    {
        get {
            return HasComponent(423);
        }
    }

    /// <summary>
    /// Fails if index 423 is already attached. The list is stored by reference, so later edits to
    /// it show through the component.
    /// </summary>
    public void AddWorldIdleStackAnyMarqueeQueueListener(System.Collections.Generic.List<IWorldIdleStackAnyMarqueeQueueListener> newValue) {
        var index = 423;
        var component = (WorldIdleStackAnyMarqueeQueueListenerComponent)CreateComponent(index, typeof(WorldIdleStackAnyMarqueeQueueListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds or swaps the index 423 component. Each call builds a new component instance, so
    /// observers are notified even when the same list is passed again.
    /// </summary>
    public void ReplaceWorldIdleStackAnyMarqueeQueueListener(System.Collections.Generic.List<IWorldIdleStackAnyMarqueeQueueListener> newValue) {
        var index = 423;
        var component = (WorldIdleStackAnyMarqueeQueueListenerComponent)CreateComponent(index, typeof(WorldIdleStackAnyMarqueeQueueListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldIdleStackAnyMarqueeQueueListener() {
        RemoveComponent(423);
    }

    /// <summary>
    /// Appends to the attached list or to a new one, then replaces index 423. The order matters:
    /// the append must come before the replace so observers see the updated list.
    /// </summary>
    public void AddWorldIdleStackAnyMarqueeQueueListener(IWorldIdleStackAnyMarqueeQueueListener value) {
        var list = hasWorldIdleStackAnyMarqueeQueueListener
            ? worldIdleStackAnyMarqueeQueueListener.value
            : new System.Collections.Generic.List<IWorldIdleStackAnyMarqueeQueueListener>();
        list.Add(value);
        ReplaceWorldIdleStackAnyMarqueeQueueListener(list);
    }

    /// <summary>
    /// Requires index 423 to be attached. Removing the last listener detaches the component unless
    /// removeComponentWhenEmpty is false; removing a listener that is not listed still triggers a
    /// replace.
    /// </summary>
    public void RemoveWorldIdleStackAnyMarqueeQueueListener(IWorldIdleStackAnyMarqueeQueueListener value, bool removeComponentWhenEmpty = true) {
        var list = worldIdleStackAnyMarqueeQueueListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveWorldIdleStackAnyMarqueeQueueListener();
        } else {
            ReplaceWorldIdleStackAnyMarqueeQueueListener(list);
        }
    }

    /// <summary>
    /// Listener list for quick hero experience at index 424, with the same presence requirement as
    /// the other listener getters.
    /// </summary>
    public WorldIdleStackAnyQuickHeroExpListenerComponent worldIdleStackAnyQuickHeroExpListener
    {
        get {
            return (WorldIdleStackAnyQuickHeroExpListenerComponent)GetComponent(424);
        }
    }

    public bool hasWorldIdleStackAnyQuickHeroExpListener
    {
        get {
            return HasComponent(424);
        }
    }

    /// <summary>
    /// Fails when index 424 already exists. In that case use
    /// ReplaceWorldIdleStackAnyQuickHeroExpListener or the single-listener Add.
    /// </summary>
    public void AddWorldIdleStackAnyQuickHeroExpListener(System.Collections.Generic.List<IWorldIdleStackAnyQuickHeroExpListener> newValue) {
        var index = 424;
        var component = (WorldIdleStackAnyQuickHeroExpListenerComponent)CreateComponent(index, typeof(WorldIdleStackAnyQuickHeroExpListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldIdleStackAnyQuickHeroExpListener(System.Collections.Generic.List<IWorldIdleStackAnyQuickHeroExpListener> newValue) {
        var index = 424;
        var component = (WorldIdleStackAnyQuickHeroExpListenerComponent)CreateComponent(index, typeof(WorldIdleStackAnyQuickHeroExpListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldIdleStackAnyQuickHeroExpListener() {
        RemoveComponent(424);
    }

    /// <summary>
    /// Duplicates are not filtered, so a listener added twice is held twice and must be removed
    /// twice.
    /// </summary>
    public void AddWorldIdleStackAnyQuickHeroExpListener(IWorldIdleStackAnyQuickHeroExpListener value) {
        var list = hasWorldIdleStackAnyQuickHeroExpListener
            ? worldIdleStackAnyQuickHeroExpListener.value
            : new System.Collections.Generic.List<IWorldIdleStackAnyQuickHeroExpListener>();
        list.Add(value);
        ReplaceWorldIdleStackAnyQuickHeroExpListener(list);
    }

    /// <summary>
    /// Example: with list [x, x], one call leaves [x] and keeps index 424 attached; a second call
    /// empties the list and, by default, detaches the component.
    /// </summary>
    public void RemoveWorldIdleStackAnyQuickHeroExpListener(IWorldIdleStackAnyQuickHeroExpListener value, bool removeComponentWhenEmpty = true) {
        var list = worldIdleStackAnyQuickHeroExpListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveWorldIdleStackAnyQuickHeroExpListener();
        } else {
            ReplaceWorldIdleStackAnyQuickHeroExpListener(list);
        }
    }

    /// <summary>
    /// Listener list for stack count at index 425. Read it only after
    /// hasWorldIdleStackAnyStackCountListener reports true.
    /// </summary>
    public WorldIdleStackAnyStackCountListenerComponent worldIdleStackAnyStackCountListener
    {
        get {
            return (WorldIdleStackAnyStackCountListenerComponent)GetComponent(425);
        }
    }

    public bool hasWorldIdleStackAnyStackCountListener
    {
        get {
            return HasComponent(425);
        }
    }

    /// <summary>
    /// Attaches index 425 with the caller's list. This fails if that index is already present.
    /// </summary>
    public void AddWorldIdleStackAnyStackCountListener(System.Collections.Generic.List<IWorldIdleStackAnyStackCountListener> newValue) {
        var index = 425;
        var component = (WorldIdleStackAnyStackCountListenerComponent)CreateComponent(index, typeof(WorldIdleStackAnyStackCountListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldIdleStackAnyStackCountListener(System.Collections.Generic.List<IWorldIdleStackAnyStackCountListener> newValue) {
        var index = 425;
        var component = (WorldIdleStackAnyStackCountListenerComponent)CreateComponent(index, typeof(WorldIdleStackAnyStackCountListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldIdleStackAnyStackCountListener() {
        RemoveComponent(425);
    }

    /// <summary>
    /// Reuses the attached list when there is one, so every listener registered through this method
    /// shares one list instance.
    /// </summary>
    public void AddWorldIdleStackAnyStackCountListener(IWorldIdleStackAnyStackCountListener value) {
        var list = hasWorldIdleStackAnyStackCountListener
            ? worldIdleStackAnyStackCountListener.value
            : new System.Collections.Generic.List<IWorldIdleStackAnyStackCountListener>();
        list.Add(value);
        ReplaceWorldIdleStackAnyStackCountListener(list);
    }

    /// <summary>
    /// Reads the list without a has-check, so calling this on an entity without index 425 fails in
    /// the getter.
    /// </summary>
    public void RemoveWorldIdleStackAnyStackCountListener(IWorldIdleStackAnyStackCountListener value, bool removeComponentWhenEmpty = true) {
        var list = worldIdleStackAnyStackCountListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveWorldIdleStackAnyStackCountListener();
        } else {
            ReplaceWorldIdleStackAnyStackCountListener(list);
        }
    }

    /// <summary>
    /// Listener list for stack seconds at index 426, the last of the idle-stack listener slots in
    /// this class.
    /// </summary>
    public WorldIdleStackAnyStackSecondsListenerComponent worldIdleStackAnyStackSecondsListener
    {
        get {
            return (WorldIdleStackAnyStackSecondsListenerComponent)GetComponent(426);
        }
    }

    public bool hasWorldIdleStackAnyStackSecondsListener
    {
        get {
            return HasComponent(426);
        }
    }

    public void AddWorldIdleStackAnyStackSecondsListener(System.Collections.Generic.List<IWorldIdleStackAnyStackSecondsListener> newValue) {
        var index = 426;
        var component = (WorldIdleStackAnyStackSecondsListenerComponent)CreateComponent(index, typeof(WorldIdleStackAnyStackSecondsListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldIdleStackAnyStackSecondsListener(System.Collections.Generic.List<IWorldIdleStackAnyStackSecondsListener> newValue) {
        var index = 426;
        var component = (WorldIdleStackAnyStackSecondsListenerComponent)CreateComponent(index, typeof(WorldIdleStackAnyStackSecondsListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldIdleStackAnyStackSecondsListener() {
        RemoveComponent(426);
    }

    /// <summary>
    /// The replace call after the append is what makes watchers of index 426 react to the new
    /// listener.
    /// </summary>
    public void AddWorldIdleStackAnyStackSecondsListener(IWorldIdleStackAnyStackSecondsListener value) {
        var list = hasWorldIdleStackAnyStackSecondsListener
            ? worldIdleStackAnyStackSecondsListener.value
            : new System.Collections.Generic.List<IWorldIdleStackAnyStackSecondsListener>();
        list.Add(value);
        ReplaceWorldIdleStackAnyStackSecondsListener(list);
    }

    /// <summary>
    /// Passing false for removeComponentWhenEmpty keeps an empty list at index 426 instead of
    /// detaching it.
    /// </summary>
    public void RemoveWorldIdleStackAnyStackSecondsListener(IWorldIdleStackAnyStackSecondsListener value, bool removeComponentWhenEmpty = true) {
        var list = worldIdleStackAnyStackSecondsListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveWorldIdleStackAnyStackSecondsListener();
        } else {
            ReplaceWorldIdleStackAnyStackSecondsListener(list);
        }
    }

    /// <summary>
    /// The data components use a separate index range, 146 to 159, apart from the listener slots
    /// from 422 up. Each accessor group must use the same index in its getter, has check, Add,
    /// Replace and Remove.
    /// </summary>
    public World.IdleStack.BuyCountComponent worldIdleStackBuyCount
    {
        get {
            return (World.IdleStack.BuyCountComponent)GetComponent(146);
        }
    }

    public bool hasWorldIdleStackBuyCount
    {
        get {
            return HasComponent(146);
        }
    }

    /// <summary>
    /// Fails if index 146 already exists. To overwrite a buy count that may be present, use
    /// ReplaceWorldIdleStackBuyCount.
    /// </summary>
    public void AddWorldIdleStackBuyCount(int newValue) {
        var index = 146;
        var component = (World.IdleStack.BuyCountComponent)CreateComponent(index, typeof(World.IdleStack.BuyCountComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Because a new component instance is built on each call, a replace event is raised even when
    /// the new count equals the old one.
    /// </summary>
    public void ReplaceWorldIdleStackBuyCount(int newValue) {
        var index = 146;
        var component = (World.IdleStack.BuyCountComponent)CreateComponent(index, typeof(World.IdleStack.BuyCountComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// After removal the getter fails until the count is added again, so readers should check
    /// hasWorldIdleStackBuyCount.
    /// </summary>
    public void RemoveWorldIdleStackBuyCount() {
        RemoveComponent(146);
    }

    public World.IdleStack.DiamondNumComponent worldIdleStackDiamondNum
    {
        get {
            return (World.IdleStack.DiamondNumComponent)GetComponent(147);
        }
    }

    public bool hasWorldIdleStackDiamondNum
    {
        get {
            return HasComponent(147);
        }
    }

    /// <summary>
    /// Stores the diamond number at index 147. Add fails if it is already attached.
    /// </summary>
    public void AddWorldIdleStackDiamondNum(int newValue) {
        var index = 147;
        var component = (World.IdleStack.DiamondNumComponent)CreateComponent(index, typeof(World.IdleStack.DiamondNumComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Overwrites or attaches index 147 and notifies observers on every call.
    /// </summary>
    public void ReplaceWorldIdleStackDiamondNum(int newValue) {
        var index = 147;
        var component = (World.IdleStack.DiamondNumComponent)CreateComponent(index, typeof(World.IdleStack.DiamondNumComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldIdleStackDiamondNum() {
        RemoveComponent(147);
    }

    public World.IdleStack.FreeCountComponent worldIdleStackFreeCount
    {
        get {
            return (World.IdleStack.FreeCountComponent)GetComponent(148);
        }
    }

    public bool hasWorldIdleStackFreeCount
    {
        get {
            return HasComponent(148);
        }
    }

    /// <summary>
    /// Stores the free count at index 148 as a plain int, with no range check here. Negative values
    /// pass through unchanged.
    /// </summary>
    public void AddWorldIdleStackFreeCount(int newValue) {
        var index = 148;
        var component = (World.IdleStack.FreeCountComponent)CreateComponent(index, typeof(World.IdleStack.FreeCountComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds or replaces index 148. This is the form to use when the free count may already exist.
    /// </summary>
    public void ReplaceWorldIdleStackFreeCount(int newValue) {
        var index = 148;
        var component = (World.IdleStack.FreeCountComponent)CreateComponent(index, typeof(World.IdleStack.FreeCountComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldIdleStackFreeCount() {
        RemoveComponent(148);
    }

    public World.IdleStack.HeroExpComponent worldIdleStackHeroExp
    {
        get {
            return (World.IdleStack.HeroExpComponent)GetComponent(149);
        }
    }

    public bool hasWorldIdleStackHeroExp
    {
        get {
            return HasComponent(149);
        }
    }

    /// <summary>
    /// Unlike the other counters, hero experience is stored as an ObscuredInt at index 149, and the
    /// value is kept in that type on the component.
    /// </summary>
    public void AddWorldIdleStackHeroExp(CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newValue) {
        var index = 149;
        var component = (World.IdleStack.HeroExpComponent)CreateComponent(index, typeof(World.IdleStack.HeroExpComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Attaches or overwrites index 149. Observers are notified on each call, even when the value
    /// is unchanged.
    /// </summary>
    public void ReplaceWorldIdleStackHeroExp(CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newValue) {
        var index = 149;
        var component = (World.IdleStack.HeroExpComponent)CreateComponent(index, typeof(World.IdleStack.HeroExpComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldIdleStackHeroExp() {
        RemoveComponent(149);
    }

    public World.IdleStack.IdleRewardTimeComponent worldIdleStackIdleRewardTime
    {
        get {
            return (World.IdleStack.IdleRewardTimeComponent)GetComponent(150);
        }
    }

    public bool hasWorldIdleStackIdleRewardTime
    {
        get {
            return HasComponent(150);
        }
    }

    /// <summary>
    /// The idle reward time at index 150 is a double. Nothing here restricts its range or units.
    /// </summary>
    public void AddWorldIdleStackIdleRewardTime(double newValue) {
        var index = 150;
        var component = (World.IdleStack.IdleRewardTimeComponent)CreateComponent(index, typeof(World.IdleStack.IdleRewardTimeComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds or replaces index 150. This is the safe choice when the time may already be set.
    /// </summary>
    public void ReplaceWorldIdleStackIdleRewardTime(double newValue) {
        var index = 150;
        var component = (World.IdleStack.IdleRewardTimeComponent)CreateComponent(index, typeof(World.IdleStack.IdleRewardTimeComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldIdleStackIdleRewardTime() {
        RemoveComponent(150);
    }

    public World.IdleStack.LastMarqueeTimeComponent worldIdleStackLastMarqueeTime
    {
        get {
            return (World.IdleStack.LastMarqueeTimeComponent)GetComponent(151);
        }
    }

    public bool hasWorldIdleStackLastMarqueeTime
    {
        get {
            return HasComponent(151);
        }
    }

    /// <summary>
    /// The field on this component is syncTime rather than Value, so the parameter is named
    /// newSyncTime. The stored value is a double at index 151.
    /// </summary>
    public void AddWorldIdleStackLastMarqueeTime(double newSyncTime) {
        var index = 151;
        var component = (World.IdleStack.LastMarqueeTimeComponent)CreateComponent(index, typeof(World.IdleStack.LastMarqueeTimeComponent));
        component.syncTime = newSyncTime;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces index 151 or attaches it when missing, raising the entity's replace event.
    /// </summary>
    public void ReplaceWorldIdleStackLastMarqueeTime(double newSyncTime) {
        var index = 151;
        var component = (World.IdleStack.LastMarqueeTimeComponent)CreateComponent(index, typeof(World.IdleStack.LastMarqueeTimeComponent));
        component.syncTime = newSyncTime;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldIdleStackLastMarqueeTime() {
        RemoveComponent(151);
    }

    public World.IdleStack.LastStackTimeComponent worldIdleStackLastStackTime
    {
        get {
            return (World.IdleStack.LastStackTimeComponent)GetComponent(152);
        }
    }

    public bool hasWorldIdleStackLastStackTime
    {
        get {
            return HasComponent(152);
        }
    }

    /// <summary>
    /// The last stack time at index 152 is a double set as given. Add fails if it is already
    /// attached.
    /// </summary>
    public void AddWorldIdleStackLastStackTime(double newValue) {
        var index = 152;
        var component = (World.IdleStack.LastStackTimeComponent)CreateComponent(index, typeof(World.IdleStack.LastStackTimeComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds or overwrites index 152. Because a new instance is built on each call, observers react
    /// even to an unchanged time.
    /// </summary>
    public void ReplaceWorldIdleStackLastStackTime(double newValue) {
        var index = 152;
        var component = (World.IdleStack.LastStackTimeComponent)CreateComponent(index, typeof(World.IdleStack.LastStackTimeComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldIdleStackLastStackTime() {
        RemoveComponent(152);
    }

    public World.IdleStack.MarqueeQueueComponent worldIdleStackMarqueeQueue
    {
        get {
            return (World.IdleStack.MarqueeQueueComponent)GetComponent(153);
        }
    }

    public bool hasWorldIdleStackMarqueeQueue
    {
        get {
            return HasComponent(153);
        }
    }

    /// <summary>
    /// Stores the queue reference itself. Enqueuing or dequeuing on it later changes what the
    /// component holds, but raises no entity event.
    /// </summary>
    public void AddWorldIdleStackMarqueeQueue(System.Collections.Generic.Queue<string> newMarQueeQueue) {
        var index = 153;
        var component = (World.IdleStack.MarqueeQueueComponent)CreateComponent(index, typeof(World.IdleStack.MarqueeQueueComponent));
        component.marQueeQueue = newMarQueeQueue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Passing the same queue again after editing it in place is how observers of index 153 get
    /// notified about the edit.
    /// </summary>
    public void ReplaceWorldIdleStackMarqueeQueue(System.Collections.Generic.Queue<string> newMarQueeQueue) {
        var index = 153;
        var component = (World.IdleStack.MarqueeQueueComponent)CreateComponent(index, typeof(World.IdleStack.MarqueeQueueComponent));
        component.marQueeQueue = newMarQueeQueue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Detaches index 153. The queue object keeps its contents for anyone still holding it.
    /// </summary>
    public void RemoveWorldIdleStackMarqueeQueue() {
        RemoveComponent(153);
    }

    public World.IdleStack.QuickHeroExpComponent worldIdleStackQuickHeroExp
    {
        get {
            return (World.IdleStack.QuickHeroExpComponent)GetComponent(154);
        }
    }

    public bool hasWorldIdleStackQuickHeroExp
    {
        get {
            return HasComponent(154);
        }
    }

    /// <summary>
    /// Quick hero experience at index 154 uses ObscuredInt, like the hero experience at index 149.
    /// </summary>
    public void AddWorldIdleStackQuickHeroExp(CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newValue) {
        var index = 154;
        var component = (World.IdleStack.QuickHeroExpComponent)CreateComponent(index, typeof(World.IdleStack.QuickHeroExpComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds or replaces index 154, with notification on every call.
    /// </summary>
    public void ReplaceWorldIdleStackQuickHeroExp(CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newValue) {
        var index = 154;
        var component = (World.IdleStack.QuickHeroExpComponent)CreateComponent(index, typeof(World.IdleStack.QuickHeroExpComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldIdleStackQuickHeroExp() {
        RemoveComponent(154);
    }

    public World.IdleStack.QuickValuComponent worldIdleStackQuickValu
    {
        get {
            return (World.IdleStack.QuickValuComponent)GetComponent(155);
        }
    }

    public bool hasWorldIdleStackQuickValu
    {
        get {
            return HasComponent(155);
        }
    }

    /// <summary>
    /// Stores the ValuObj at index 155 by assignment. Whether that shares or copies state depends
    /// on the ValuObj type.
    /// </summary>
    public void AddWorldIdleStackQuickValu(FF.Types.Valu.ValuObj newValue) {
        var index = 155;
        var component = (World.IdleStack.QuickValuComponent)CreateComponent(index, typeof(World.IdleStack.QuickValuComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds or overwrites index 155. Use this when a quick value may already be attached.
    /// </summary>
    public void ReplaceWorldIdleStackQuickValu(FF.Types.Valu.ValuObj newValue) {
        var index = 155;
        var component = (World.IdleStack.QuickValuComponent)CreateComponent(index, typeof(World.IdleStack.QuickValuComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldIdleStackQuickValu() {
        RemoveComponent(155);
    }

    public World.IdleStack.StackCountComponent worldIdleStackStackCount
    {
        get {
            return (World.IdleStack.StackCountComponent)GetComponent(156);
        }
    }

    public bool hasWorldIdleStackStackCount
    {
        get {
            return HasComponent(156);
        }
    }

    /// <summary>
    /// Stack count at index 156 is a plain int with no bounds check here. Add fails if it is
    /// already present.
    /// </summary>
    public void AddWorldIdleStackStackCount(int newValue) {
        var index = 156;
        var component = (World.IdleStack.StackCountComponent)CreateComponent(index, typeof(World.IdleStack.StackCountComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces or attaches index 156. This fires the change that stack-count listeners at index
    /// 425 are named for.
    /// </summary>
    public void ReplaceWorldIdleStackStackCount(int newValue) {
        var index = 156;
        var component = (World.IdleStack.StackCountComponent)CreateComponent(index, typeof(World.IdleStack.StackCountComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldIdleStackStackCount() {
        RemoveComponent(156);
    }

    public World.IdleStack.StackSecondsComponent worldIdleStackStackSeconds
    {
        get {
            return (World.IdleStack.StackSecondsComponent)GetComponent(157);
        }
    }

    public bool hasWorldIdleStackStackSeconds
    {
        get {
            return HasComponent(157);
        }
    }

    /// <summary>
    /// Stack seconds at index 157 is a double, set unchanged.
    /// </summary>
    public void AddWorldIdleStackStackSeconds(double newValue) {
        var index = 157;
        var component = (World.IdleStack.StackSecondsComponent)CreateComponent(index, typeof(World.IdleStack.StackSecondsComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds or replaces index 157, raising a replace event on each call.
    /// </summary>
    public void ReplaceWorldIdleStackStackSeconds(double newValue) {
        var index = 157;
        var component = (World.IdleStack.StackSecondsComponent)CreateComponent(index, typeof(World.IdleStack.StackSecondsComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldIdleStackStackSeconds() {
        RemoveComponent(157);
    }

    public World.IdleStack.ValuComponent worldIdleStackValu
    {
        get {
            return (World.IdleStack.ValuComponent)GetComponent(158);
        }
    }

    public bool hasWorldIdleStackValu
    {
        get {
            return HasComponent(158);
        }
    }

    /// <summary>
    /// Attaches the ValuObj at index 158. This is separate from the quick value at index 155.
    /// </summary>
    public void AddWorldIdleStackValu(FF.Types.Valu.ValuObj newValue) {
        var index = 158;
        var component = (World.IdleStack.ValuComponent)CreateComponent(index, typeof(World.IdleStack.ValuComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds or overwrites index 158. Observers are notified even when the same object is passed
    /// again.
    /// </summary>
    public void ReplaceWorldIdleStackValu(FF.Types.Valu.ValuObj newValue) {
        var index = 158;
        var component = (World.IdleStack.ValuComponent)CreateComponent(index, typeof(World.IdleStack.ValuComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldIdleStackValu() {
        RemoveComponent(158);
    }

    public World.Incident.AddComponent worldIncidentAdd
    {
        get {
            return (World.Incident.AddComponent)GetComponent(159);
        }
    }

    public bool hasWorldIncidentAdd
    {
        get {
            return HasComponent(159);
        }
    }

    /// <summary>
    /// Unlike the single-value components, this one sets two fields, OpenID and Count, and both are
    /// assigned before attaching index 159. A null OpenID is stored as given.
    /// </summary>
    public void AddWorldIncidentAdd(string newOpenID, int newCount) {
        var index = 159;
        var component = (World.Incident.AddComponent)CreateComponent(index, typeof(World.Incident.AddComponent));
        component.OpenID = newOpenID;
        component.Count = newCount;
        AddComponent(index, component);
    }

    /// <summary>
    /// Both fields are replaced together, so changing only Count still requires passing the current
    /// OpenID.
    /// </summary>
    public void ReplaceWorldIncidentAdd(string newOpenID, int newCount) {
        var index = 159;
        var component = (World.Incident.AddComponent)CreateComponent(index, typeof(World.Incident.AddComponent));
        component.OpenID = newOpenID;
        component.Count = newCount;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Detaches index 159, dropping both OpenID and Count at once.
    /// </summary>
    public void RemoveWorldIncidentAdd() {
        RemoveComponent(159);
    }

    public WorldIncidentAnyAddListenerComponent worldIncidentAnyAddListener
    {
        get {
            return (WorldIncidentAnyAddListenerComponent)GetComponent(427);
        }
    }

    public bool hasWorldIncidentAnyAddListener
    {
        get {
            return HasComponent(427);
        }
    }

    /// <summary>
    /// Listener list for incident adds at index 427, stored by reference. Fails if that index
    /// already exists.
    /// </summary>
    public void AddWorldIncidentAnyAddListener(System.Collections.Generic.List<IWorldIncidentAnyAddListener> newValue) {
        var index = 427;
        var component = (WorldIncidentAnyAddListenerComponent)CreateComponent(index, typeof(WorldIncidentAnyAddListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds or swaps index 427 and raises the replace event that listener-aware code watches for.
    /// </summary>
    public void ReplaceWorldIncidentAnyAddListener(System.Collections.Generic.List<IWorldIncidentAnyAddListener> newValue) {
        var index = 427;
        var component = (WorldIncidentAnyAddListenerComponent)CreateComponent(index, typeof(WorldIncidentAnyAddListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldIncidentAnyAddListener() {
        RemoveComponent(427);
    }

    /// <summary>
    /// Appends to the attached incident-add list, or to a new one, then replaces index 427. A
    /// repeated listener is stored once for each call.
    /// </summary>
    public void AddWorldIncidentAnyAddListener(IWorldIncidentAnyAddListener value) {
        var list = hasWorldIncidentAnyAddListener
            ? worldIncidentAnyAddListener.value
            : new System.Collections.Generic.List<IWorldIncidentAnyAddListener>();
        list.Add(value);
        ReplaceWorldIncidentAnyAddListener(list);
    }

    /// <summary>
    /// Requires index 427 to be attached. Example: with [p], removing p empties the list and
    /// detaches the component unless removeComponentWhenEmpty is false.
    /// </summary>
    public void RemoveWorldIncidentAnyAddListener(IWorldIncidentAnyAddListener value, bool removeComponentWhenEmpty = true) {
        var list = worldIncidentAnyAddListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveWorldIncidentAnyAddListener();
        } else {
            ReplaceWorldIncidentAnyAddListener(list);
        }
    }

    /// <summary>
    /// Listener list for incident IDs at index 428. The getter fails when that component is not
    /// attached.
    /// </summary>
    public WorldIncidentAnyIDListenerComponent worldIncidentAnyIDListener
    {
        get {
            return (WorldIncidentAnyIDListenerComponent)GetComponent(428);
        }
    }

    /// <summary>
    /// True when index 428 is attached. Check it before reading worldIncidentAnyIDListener.
    /// </summary>
    public bool hasWorldIncidentAnyIDListener
    {
        get {
            return HasComponent(428);
        }
    }
}
