public sealed partial class WorldEntity : Entitas.Entity, IIdEntity {

    /// <summary>
    /// Reads the component stored at index 105 and casts it to VipLevelComponent. Entitas throws
    /// when the entity lacks the component, so check hasWorldHeroShopVipLevel first. Every accessor
    /// and mutator of this component must use the same 105.
    /// </summary>
    public World.Hero.Shop.VipLevelComponent worldHeroShopVipLevel { get { return (World.Hero.Shop.VipLevelComponent)GetComponent(105); } }
    /// <summary>
    /// Only tests whether slot 105 is filled on this entity. Unlike the getter, it never throws, so
    /// guard reads with it.
    /// </summary>
    public bool hasWorldHeroShopVipLevel { get { return HasComponent(105); } }

    /// <summary>
    /// Attaches a new VipLevel component. Entitas throws if the entity already has one at 105, so
    /// use ReplaceWorldHeroShopVipLevel when the component may already be present.
    /// </summary>
    public void AddWorldHeroShopVipLevel(int newValue) {
        var index = 105;
        // CreateComponent takes an instance from the context's pool for index 105 if one is free,
        // and constructs one otherwise. A pooled instance can still carry an old Value, so the
        // assignment below is needed every time.
        var component = (World.Hero.Shop.VipLevelComponent)CreateComponent(index, typeof(World.Hero.Shop.VipLevelComponent));
        component.Value = newValue;
        // Attaching raises the entity's component-added event, which groups and reactive systems
        // observe. Value is set first so those observers already see newValue.
        AddComponent(index, component);
    }

    /// <summary>
    /// Works whether or not the entity already has the component: Entitas adds it when absent and
    /// swaps it in when present. A fresh instance is built rather than editing the attached one, so
    /// observers get a replace event.
    /// </summary>
    public void ReplaceWorldHeroShopVipLevel(int newValue) {
        var index = 105;
        var component = (World.Hero.Shop.VipLevelComponent)CreateComponent(index, typeof(World.Hero.Shop.VipLevelComponent));
        component.Value = newValue;
        // When a previous instance was attached, Entitas returns it to the pool for index 105, so
        // other code must not keep references to it.
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Detaches slot 105, and the instance goes back to the pool. Entitas throws if the component
    /// is absent, so guard with hasWorldHeroShopVipLevel when unsure.
    /// </summary>
    public void RemoveWorldHeroShopVipLevel() {
        RemoveComponent(105);
    }

    /// <summary>
    /// VipPoint uses index 106 for its getter, check, add, replace and remove. The getter throws
    /// when the component is absent, as with every getter here.
    /// </summary>
    public World.Hero.Shop.VipPointComponent worldHeroShopVipPoint { get { return (World.Hero.Shop.VipPointComponent)GetComponent(106); } }
    public bool hasWorldHeroShopVipPoint { get { return HasComponent(106); } }

    /// <summary>
    /// Same pooled create, set and attach sequence as VipLevel. It throws if 106 is already
    /// present, and no range check is applied to the int.
    /// </summary>
    public void AddWorldHeroShopVipPoint(int newValue) {
        var index = 106;
        var component = (World.Hero.Shop.VipPointComponent)CreateComponent(index, typeof(World.Hero.Shop.VipPointComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds the component when 106 is empty and replaces it otherwise. The replaced instance is
    /// recycled into the pool.
    /// </summary>
    public void ReplaceWorldHeroShopVipPoint(int newValue) {
        var index = 106;
        var component = (World.Hero.Shop.VipPointComponent)CreateComponent(index, typeof(World.Hero.Shop.VipPointComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Entitas throws if 106 is empty. Remove then Add gives two events, while Replace gives one.
    /// </summary>
    public void RemoveWorldHeroShopVipPoint() {
        RemoveComponent(106);
    }

    /// <summary>
    /// Index 107. The cast requires that the type the context creates at 107 is
    /// SlotExpandCountComponent; any other type would make it throw InvalidCastException.
    /// </summary>
    public World.Hero.SlotExpandCountComponent worldHeroSlotExpandCount { get { return (World.Hero.SlotExpandCountComponent)GetComponent(107); } }
    public bool hasWorldHeroSlotExpandCount { get { return HasComponent(107); } }

    /// <summary>
    /// Any int is stored as given, including zero or negatives, because nothing here checks the
    /// count.
    /// </summary>
    public void AddWorldHeroSlotExpandCount(int newValue) {
        var index = 107;
        var component = (World.Hero.SlotExpandCountComponent)CreateComponent(index, typeof(World.Hero.SlotExpandCountComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Use Replace to change the count in place. Add on an entity that already holds 107 throws.
    /// </summary>
    public void ReplaceWorldHeroSlotExpandCount(int newValue) {
        var index = 107;
        var component = (World.Hero.SlotExpandCountComponent)CreateComponent(index, typeof(World.Hero.SlotExpandCountComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Throws when 107 is absent. Afterwards hasWorldHeroSlotExpandCount reads false.
    /// </summary>
    public void RemoveWorldHeroSlotExpandCount() {
        RemoveComponent(107);
    }

    /// <summary>
    /// Index 108 holds a string in Value. Note that this is a separate component from the count at
    /// 107.
    /// </summary>
    public World.Hero.SlotExpandSlotLimitIDComponent worldHeroSlotExpandSlotLimitID { get { return (World.Hero.SlotExpandSlotLimitIDComponent)GetComponent(108); } }
    public bool hasWorldHeroSlotExpandSlotLimitID { get { return HasComponent(108); } }

    /// <summary>
    /// The string is assigned without checks, so null or empty strings are stored as they are.
    /// </summary>
    public void AddWorldHeroSlotExpandSlotLimitID(string newValue) {
        var index = 108;
        var component = (World.Hero.SlotExpandSlotLimitIDComponent)CreateComponent(index, typeof(World.Hero.SlotExpandSlotLimitIDComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds or replaces slot 108 with a new pooled instance carrying newValue.
    /// </summary>
    public void ReplaceWorldHeroSlotExpandSlotLimitID(string newValue) {
        var index = 108;
        var component = (World.Hero.SlotExpandSlotLimitIDComponent)CreateComponent(index, typeof(World.Hero.SlotExpandSlotLimitIDComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Throws if slot 108 is empty. The instance is returned to the pool.
    /// </summary>
    public void RemoveWorldHeroSlotExpandSlotLimitID() {
        RemoveComponent(108);
    }

    /// <summary>
    /// Index 109 holds a string key. Nothing in this class ties it to the bool value at 110.
    /// </summary>
    public World.Hero.StateBoolKeyComponent worldHeroStateBoolKey { get { return (World.Hero.StateBoolKeyComponent)GetComponent(109); } }
    public bool hasWorldHeroStateBoolKey { get { return HasComponent(109); } }

    /// <summary>
    /// Add throws when 109 is occupied. The key is stored without checking for null or duplicates
    /// across entities.
    /// </summary>
    public void AddWorldHeroStateBoolKey(string newValue) {
        var index = 109;
        var component = (World.Hero.StateBoolKeyComponent)CreateComponent(index, typeof(World.Hero.StateBoolKeyComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replacing the key leaves slot 110 untouched. Callers that change both must call both replace
    /// methods.
    /// </summary>
    public void ReplaceWorldHeroStateBoolKey(string newValue) {
        var index = 109;
        var component = (World.Hero.StateBoolKeyComponent)CreateComponent(index, typeof(World.Hero.StateBoolKeyComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removing the key does not remove the bool value at 110, because each slot is removed on its
    /// own.
    /// </summary>
    public void RemoveWorldHeroStateBoolKey() {
        RemoveComponent(109);
    }

    /// <summary>
    /// Index 110 holds a bool. A freshly constructed instance defaults to false, but a pooled one
    /// may not, which is why Add and Replace always assign Value.
    /// </summary>
    public World.Hero.StateBoolValueComponent worldHeroStateBoolValue { get { return (World.Hero.StateBoolValueComponent)GetComponent(110); } }
    public bool hasWorldHeroStateBoolValue { get { return HasComponent(110); } }

    /// <summary>
    /// Attaches slot 110. Entitas throws if it is already present.
    /// </summary>
    public void AddWorldHeroStateBoolValue(bool newValue) {
        var index = 110;
        var component = (World.Hero.StateBoolValueComponent)CreateComponent(index, typeof(World.Hero.StateBoolValueComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds or swaps slot 110. Observers of the replace event see the new bool.
    /// </summary>
    public void ReplaceWorldHeroStateBoolValue(bool newValue) {
        var index = 110;
        var component = (World.Hero.StateBoolValueComponent)CreateComponent(index, typeof(World.Hero.StateBoolValueComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Throws if slot 110 is empty. It does not touch the key at 109.
    /// </summary>
    public void RemoveWorldHeroStateBoolValue() {
        RemoveComponent(110);
    }

    /// <summary>
    /// Index 111 holds a string key, which pairs in name only with the long at 112. No code here
    /// links the two.
    /// </summary>
    public World.Hero.StateIntKeyComponent worldHeroStateIntKey { get { return (World.Hero.StateIntKeyComponent)GetComponent(111); } }
    public bool hasWorldHeroStateIntKey { get { return HasComponent(111); } }

    /// <summary>
    /// Add throws on an occupied 111. The key is stored unchecked.
    /// </summary>
    public void AddWorldHeroStateIntKey(string newValue) {
        var index = 111;
        var component = (World.Hero.StateIntKeyComponent)CreateComponent(index, typeof(World.Hero.StateIntKeyComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replace adds the key when absent, so no has-check is needed before calling it.
    /// </summary>
    public void ReplaceWorldHeroStateIntKey(string newValue) {
        var index = 111;
        var component = (World.Hero.StateIntKeyComponent)CreateComponent(index, typeof(World.Hero.StateIntKeyComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes only slot 111.
    /// </summary>
    public void RemoveWorldHeroStateIntKey() {
        RemoveComponent(111);
    }

    /// <summary>
    /// Index 112 holds a long. Values beyond the int range, such as 5,000,000,000, fit without
    /// overflow.
    /// </summary>
    public World.Hero.StateIntValueComponent worldHeroStateIntValue { get { return (World.Hero.StateIntValueComponent)GetComponent(112); } }
    public bool hasWorldHeroStateIntValue { get { return HasComponent(112); } }

    /// <summary>
    /// Attaches slot 112 with the given long. It throws if 112 is already present.
    /// </summary>
    public void AddWorldHeroStateIntValue(long newValue) {
        var index = 112;
        var component = (World.Hero.StateIntValueComponent)CreateComponent(index, typeof(World.Hero.StateIntValueComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds or replaces slot 112. The previous instance goes back to the pool.
    /// </summary>
    public void ReplaceWorldHeroStateIntValue(long newValue) {
        var index = 112;
        var component = (World.Hero.StateIntValueComponent)CreateComponent(index, typeof(World.Hero.StateIntValueComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Throws when slot 112 is empty.
    /// </summary>
    public void RemoveWorldHeroStateIntValue() {
        RemoveComponent(112);
    }

    /// <summary>
    /// Index 114. This component's field is Faction rather than Value, so the getter exposes
    /// worldHeroStatsFacFam.Faction.
    /// </summary>
    public World.HeroStats.FacFamComponent worldHeroStatsFacFam { get { return (World.HeroStats.FacFamComponent)GetComponent(114); } }
    public bool hasWorldHeroStatsFacFam { get { return HasComponent(114); } }

    /// <summary>
    /// Sets Faction on the pooled instance before attaching, so added-event observers see the
    /// string. It throws if 114 already exists.
    /// </summary>
    public void AddWorldHeroStatsFacFam(string newFaction) {
        var index = 114;
        var component = (World.HeroStats.FacFamComponent)CreateComponent(index, typeof(World.HeroStats.FacFamComponent));
        component.Faction = newFaction;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds or replaces slot 114. The string is taken as given.
    /// </summary>
    public void ReplaceWorldHeroStatsFacFam(string newFaction) {
        var index = 114;
        var component = (World.HeroStats.FacFamComponent)CreateComponent(index, typeof(World.HeroStats.FacFamComponent));
        component.Faction = newFaction;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Throws if slot 114 is empty. The values component at 115 stays attached.
    /// </summary>
    public void RemoveWorldHeroStatsFacFam() {
        RemoveComponent(114);
    }

    /// <summary>
    /// Index 115 stores an FF.Res.Hero.Stats.FacFam.Values object. It sits in its own slot, so it
    /// can be present without slot 114 and the reverse.
    /// </summary>
    public World.HeroStats.FacFamValuesComponent worldHeroStatsFacFamValues { get { return (World.HeroStats.FacFamValuesComponent)GetComponent(115); } }
    public bool hasWorldHeroStatsFacFamValues { get { return HasComponent(115); } }

    /// <summary>
    /// The argument is assigned directly to Value, with no null check.
    /// </summary>
    public void AddWorldHeroStatsFacFamValues(FF.Res.Hero.Stats.FacFam.Values newValue) {
        var index = 115;
        var component = (World.HeroStats.FacFamValuesComponent)CreateComponent(index, typeof(World.HeroStats.FacFamValuesComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds or replaces slot 115 with a new pooled instance that refers to newValue.
    /// </summary>
    public void ReplaceWorldHeroStatsFacFamValues(FF.Res.Hero.Stats.FacFam.Values newValue) {
        var index = 115;
        var component = (World.HeroStats.FacFamValuesComponent)CreateComponent(index, typeof(World.HeroStats.FacFamValuesComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes only slot 115.
    /// </summary>
    public void RemoveWorldHeroStatsFacFamValues() {
        RemoveComponent(115);
    }

    /// <summary>
    /// Index 116 uses the field Faction, like FacFam at 114, but the two are distinct component
    /// types in separate slots.
    /// </summary>
    public World.HeroStats.FactionComponent worldHeroStatsFaction { get { return (World.HeroStats.FactionComponent)GetComponent(116); } }
    public bool hasWorldHeroStatsFaction { get { return HasComponent(116); } }

    /// <summary>
    /// Throws on an occupied 116. Otherwise it sets Faction and attaches.
    /// </summary>
    public void AddWorldHeroStatsFaction(string newFaction) {
        var index = 116;
        var component = (World.HeroStats.FactionComponent)CreateComponent(index, typeof(World.HeroStats.FactionComponent));
        component.Faction = newFaction;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds or replaces slot 116. Replace also raises an event when the string is unchanged,
    /// because a new instance is attached.
    /// </summary>
    public void ReplaceWorldHeroStatsFaction(string newFaction) {
        var index = 116;
        var component = (World.HeroStats.FactionComponent)CreateComponent(index, typeof(World.HeroStats.FactionComponent));
        component.Faction = newFaction;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Throws if slot 116 is empty.
    /// </summary>
    public void RemoveWorldHeroStatsFaction() {
        RemoveComponent(116);
    }

    /// <summary>
    /// Index 117 stores an FF.Res.Hero.Stats.Faction.Values object.
    /// </summary>
    public World.HeroStats.FactionValuesComponent worldHeroStatsFactionValues { get { return (World.HeroStats.FactionValuesComponent)GetComponent(117); } }
    public bool hasWorldHeroStatsFactionValues { get { return HasComponent(117); } }

    /// <summary>
    /// Add throws when 117 is already present. The object is stored unchecked.
    /// </summary>
    public void AddWorldHeroStatsFactionValues(FF.Res.Hero.Stats.Faction.Values newValue) {
        var index = 117;
        var component = (World.HeroStats.FactionValuesComponent)CreateComponent(index, typeof(World.HeroStats.FactionValuesComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds or replaces slot 117.
    /// </summary>
    public void ReplaceWorldHeroStatsFactionValues(FF.Res.Hero.Stats.Faction.Values newValue) {
        var index = 117;
        var component = (World.HeroStats.FactionValuesComponent)CreateComponent(index, typeof(World.HeroStats.FactionValuesComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes slot 117 only. The string at 116 is independent.
    /// </summary>
    public void RemoveWorldHeroStatsFactionValues() {
        RemoveComponent(117);
    }

    /// <summary>
    /// Index 118. The field is FamGr, and the parameter name matches it.
    /// </summary>
    public World.HeroStats.FamGrComponent worldHeroStatsFamGr { get { return (World.HeroStats.FamGrComponent)GetComponent(118); } }
    public bool hasWorldHeroStatsFamGr { get { return HasComponent(118); } }

    /// <summary>
    /// Sets FamGr and attaches slot 118. It throws if the slot is already filled.
    /// </summary>
    public void AddWorldHeroStatsFamGr(string newFamGr) {
        var index = 118;
        var component = (World.HeroStats.FamGrComponent)CreateComponent(index, typeof(World.HeroStats.FamGrComponent));
        component.FamGr = newFamGr;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds or replaces slot 118.
    /// </summary>
    public void ReplaceWorldHeroStatsFamGr(string newFamGr) {
        var index = 118;
        var component = (World.HeroStats.FamGrComponent)CreateComponent(index, typeof(World.HeroStats.FamGrComponent));
        component.FamGr = newFamGr;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Throws if slot 118 is empty.
    /// </summary>
    public void RemoveWorldHeroStatsFamGr() {
        RemoveComponent(118);
    }

    /// <summary>
    /// Index 119, with the field FamGrFac.
    /// </summary>
    public World.HeroStats.FamGrFacComponent worldHeroStatsFamGrFac { get { return (World.HeroStats.FamGrFacComponent)GetComponent(119); } }
    public bool hasWorldHeroStatsFamGrFac { get { return HasComponent(119); } }

    /// <summary>
    /// Attaches slot 119. It throws if the slot is already present.
    /// </summary>
    public void AddWorldHeroStatsFamGrFac(string newFamGrFac) {
        var index = 119;
        var component = (World.HeroStats.FamGrFacComponent)CreateComponent(index, typeof(World.HeroStats.FamGrFacComponent));
        component.FamGrFac = newFamGrFac;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds or replaces slot 119.
    /// </summary>
    public void ReplaceWorldHeroStatsFamGrFac(string newFamGrFac) {
        var index = 119;
        var component = (World.HeroStats.FamGrFacComponent)CreateComponent(index, typeof(World.HeroStats.FamGrFacComponent));
        component.FamGrFac = newFamGrFac;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes slot 119. Entitas throws when it is absent.
    /// </summary>
    public void RemoveWorldHeroStatsFamGrFac() {
        RemoveComponent(119);
    }

    /// <summary>
    /// Index 120 stores an FF.Res.Hero.Stats.FamGrFac.Values object. Members in this class follow
    /// name order, so 120 comes before 121 here.
    /// </summary>
    public World.HeroStats.FamGrFacValuesComponent worldHeroStatsFamGrFacValues { get { return (World.HeroStats.FamGrFacValuesComponent)GetComponent(120); } }
    public bool hasWorldHeroStatsFamGrFacValues { get { return HasComponent(120); } }

    /// <summary>
    /// Add throws when 120 is present. The object is assigned without checks.
    /// </summary>
    public void AddWorldHeroStatsFamGrFacValues(FF.Res.Hero.Stats.FamGrFac.Values newValue) {
        var index = 120;
        var component = (World.HeroStats.FamGrFacValuesComponent)CreateComponent(index, typeof(World.HeroStats.FamGrFacValuesComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds or replaces slot 120.
    /// </summary>
    public void ReplaceWorldHeroStatsFamGrFacValues(FF.Res.Hero.Stats.FamGrFac.Values newValue) {
        var index = 120;
        var component = (World.HeroStats.FamGrFacValuesComponent)CreateComponent(index, typeof(World.HeroStats.FamGrFacValuesComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes only slot 120.
    /// </summary>
    public void RemoveWorldHeroStatsFamGrFacValues() {
        RemoveComponent(120);
    }

    /// <summary>
    /// Index 121 stores an FF.Res.Hero.Stats.FamGr.Values object. It belongs with the name at 118
    /// only by convention, and no code here links them.
    /// </summary>
    public World.HeroStats.FamGrValuesComponent worldHeroStatsFamGrValues { get { return (World.HeroStats.FamGrValuesComponent)GetComponent(121); } }
    public bool hasWorldHeroStatsFamGrValues { get { return HasComponent(121); } }

    /// <summary>
    /// Attaches slot 121. It throws if 121 is already present.
    /// </summary>
    public void AddWorldHeroStatsFamGrValues(FF.Res.Hero.Stats.FamGr.Values newValue) {
        var index = 121;
        var component = (World.HeroStats.FamGrValuesComponent)CreateComponent(index, typeof(World.HeroStats.FamGrValuesComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds or replaces slot 121.
    /// </summary>
    public void ReplaceWorldHeroStatsFamGrValues(FF.Res.Hero.Stats.FamGr.Values newValue) {
        var index = 121;
        var component = (World.HeroStats.FamGrValuesComponent)CreateComponent(index, typeof(World.HeroStats.FamGrValuesComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Throws if slot 121 is empty.
    /// </summary>
    public void RemoveWorldHeroStatsFamGrValues() {
        RemoveComponent(121);
    }

    /// <summary>
    /// FamSet uses index 124, yet it appears before Family at 122. The order in this file follows
    /// names, not indices, so always match members by their literal number.
    /// </summary>
    public World.HeroStats.FamSetComponent worldHeroStatsFamSet { get { return (World.HeroStats.FamSetComponent)GetComponent(124); } }
    public bool hasWorldHeroStatsFamSet { get { return HasComponent(124); } }

    /// <summary>
    /// Sets Grade and attaches slot 124. It throws if the slot is already filled.
    /// </summary>
    public void AddWorldHeroStatsFamSet(string newGrade) {
        var index = 124;
        var component = (World.HeroStats.FamSetComponent)CreateComponent(index, typeof(World.HeroStats.FamSetComponent));
        component.Grade = newGrade;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds or replaces slot 124.
    /// </summary>
    public void ReplaceWorldHeroStatsFamSet(string newGrade) {
        var index = 124;
        var component = (World.HeroStats.FamSetComponent)CreateComponent(index, typeof(World.HeroStats.FamSetComponent));
        component.Grade = newGrade;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes only slot 124.
    /// </summary>
    public void RemoveWorldHeroStatsFamSet() {
        RemoveComponent(124);
    }

    /// <summary>
    /// Index 125 stores an FF.Res.Hero.Stats.FamSet.Values object.
    /// </summary>
    public World.HeroStats.FamSetValuesComponent worldHeroStatsFamSetValues { get { return (World.HeroStats.FamSetValuesComponent)GetComponent(125); } }
    public bool hasWorldHeroStatsFamSetValues { get { return HasComponent(125); } }

    /// <summary>
    /// Attaches slot 125. It throws when 125 already exists.
    /// </summary>
    public void AddWorldHeroStatsFamSetValues(FF.Res.Hero.Stats.FamSet.Values newValue) {
        var index = 125;
        var component = (World.HeroStats.FamSetValuesComponent)CreateComponent(index, typeof(World.HeroStats.FamSetValuesComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds or replaces slot 125.
    /// </summary>
    public void ReplaceWorldHeroStatsFamSetValues(FF.Res.Hero.Stats.FamSet.Values newValue) {
        var index = 125;
        var component = (World.HeroStats.FamSetValuesComponent)CreateComponent(index, typeof(World.HeroStats.FamSetValuesComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Throws if slot 125 is empty.
    /// </summary>
    public void RemoveWorldHeroStatsFamSetValues() {
        RemoveComponent(125);
    }

    /// <summary>
    /// Index 122, with the field FamilyID.
    /// </summary>
    public World.HeroStats.FamilyComponent worldHeroStatsFamily { get { return (World.HeroStats.FamilyComponent)GetComponent(122); } }
    public bool hasWorldHeroStatsFamily { get { return HasComponent(122); } }

    /// <summary>
    /// Sets FamilyID and attaches slot 122. It throws if the slot is present.
    /// </summary>
    public void AddWorldHeroStatsFamily(string newFamilyID) {
        var index = 122;
        var component = (World.HeroStats.FamilyComponent)CreateComponent(index, typeof(World.HeroStats.FamilyComponent));
        component.FamilyID = newFamilyID;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds or replaces slot 122. The string is stored unchecked.
    /// </summary>
    public void ReplaceWorldHeroStatsFamily(string newFamilyID) {
        var index = 122;
        var component = (World.HeroStats.FamilyComponent)CreateComponent(index, typeof(World.HeroStats.FamilyComponent));
        component.FamilyID = newFamilyID;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes slot 122 without affecting the values at 123.
    /// </summary>
    public void RemoveWorldHeroStatsFamily() {
        RemoveComponent(122);
    }

    /// <summary>
    /// Index 123 stores an FF.Res.Hero.Stats.Family.Values object.
    /// </summary>
    public World.HeroStats.FamilyValuesComponent worldHeroStatsFamilyValues { get { return (World.HeroStats.FamilyValuesComponent)GetComponent(123); } }
    public bool hasWorldHeroStatsFamilyValues { get { return HasComponent(123); } }

    /// <summary>
    /// Attaches slot 123. It throws if 123 is already present.
    /// </summary>
    public void AddWorldHeroStatsFamilyValues(FF.Res.Hero.Stats.Family.Values newValue) {
        var index = 123;
        var component = (World.HeroStats.FamilyValuesComponent)CreateComponent(index, typeof(World.HeroStats.FamilyValuesComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds or replaces slot 123.
    /// </summary>
    public void ReplaceWorldHeroStatsFamilyValues(FF.Res.Hero.Stats.Family.Values newValue) {
        var index = 123;
        var component = (World.HeroStats.FamilyValuesComponent)CreateComponent(index, typeof(World.HeroStats.FamilyValuesComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Throws if slot 123 is empty.
    /// </summary>
    public void RemoveWorldHeroStatsFamilyValues() {
        RemoveComponent(123);
    }

    /// <summary>
    /// Index 126, with the field GradeName.
    /// </summary>
    public World.HeroStats.GradeComponent worldHeroStatsGrade { get { return (World.HeroStats.GradeComponent)GetComponent(126); } }
    public bool hasWorldHeroStatsGrade { get { return HasComponent(126); } }

    /// <summary>
    /// Sets GradeName and attaches slot 126. It throws when the slot is occupied.
    /// </summary>
    public void AddWorldHeroStatsGrade(string newGradeName) {
        var index = 126;
        var component = (World.HeroStats.GradeComponent)CreateComponent(index, typeof(World.HeroStats.GradeComponent));
        component.GradeName = newGradeName;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds or replaces slot 126.
    /// </summary>
    public void ReplaceWorldHeroStatsGrade(string newGradeName) {
        var index = 126;
        var component = (World.HeroStats.GradeComponent)CreateComponent(index, typeof(World.HeroStats.GradeComponent));
        component.GradeName = newGradeName;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes slot 126.
    /// </summary>
    public void RemoveWorldHeroStatsGrade() {
        RemoveComponent(126);
    }

    /// <summary>
    /// Index 127. Its field is Grade, like FamSet at 124, but it is a separate component in its own
    /// slot.
    /// </summary>
    public World.HeroStats.GradeSetComponent worldHeroStatsGradeSet { get { return (World.HeroStats.GradeSetComponent)GetComponent(127); } }
    public bool hasWorldHeroStatsGradeSet { get { return HasComponent(127); } }

    /// <summary>
    /// Attaches slot 127. It throws if the slot is already present.
    /// </summary>
    public void AddWorldHeroStatsGradeSet(string newGrade) {
        var index = 127;
        var component = (World.HeroStats.GradeSetComponent)CreateComponent(index, typeof(World.HeroStats.GradeSetComponent));
        component.Grade = newGrade;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds or replaces slot 127.
    /// </summary>
    public void ReplaceWorldHeroStatsGradeSet(string newGrade) {
        var index = 127;
        var component = (World.HeroStats.GradeSetComponent)CreateComponent(index, typeof(World.HeroStats.GradeSetComponent));
        component.Grade = newGrade;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Throws if slot 127 is empty.
    /// </summary>
    public void RemoveWorldHeroStatsGradeSet() {
        RemoveComponent(127);
    }

    /// <summary>
    /// Index 128 stores an FF.Res.Hero.Stats.GradeSet.Values object.
    /// </summary>
    public World.HeroStats.GradeSetValuesComponent worldHeroStatsGradeSetValues { get { return (World.HeroStats.GradeSetValuesComponent)GetComponent(128); } }
    public bool hasWorldHeroStatsGradeSetValues { get { return HasComponent(128); } }

    /// <summary>
    /// Attaches slot 128. It throws if slot 128 is already present.
    /// </summary>
    public void AddWorldHeroStatsGradeSetValues(FF.Res.Hero.Stats.GradeSet.Values newValue) {
        var index = 128;
        var component = (World.HeroStats.GradeSetValuesComponent)CreateComponent(index, typeof(World.HeroStats.GradeSetValuesComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds or replaces slot 128.
    /// </summary>
    public void ReplaceWorldHeroStatsGradeSetValues(FF.Res.Hero.Stats.GradeSet.Values newValue) {
        var index = 128;
        var component = (World.HeroStats.GradeSetValuesComponent)CreateComponent(index, typeof(World.HeroStats.GradeSetValuesComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes slot 128.
    /// </summary>
    public void RemoveWorldHeroStatsGradeSetValues() {
        RemoveComponent(128);
    }

    /// <summary>
    /// Index 129 stores an FF.Res.Hero.Stats.Grade.Values object.
    /// </summary>
    public World.HeroStats.GradeValuesComponent worldHeroStatsGradeValues { get { return (World.HeroStats.GradeValuesComponent)GetComponent(129); } }
    public bool hasWorldHeroStatsGradeValues { get { return HasComponent(129); } }

    /// <summary>
    /// Attaches slot 129. It throws if slot 129 is already present.
    /// </summary>
    public void AddWorldHeroStatsGradeValues(FF.Res.Hero.Stats.Grade.Values newValue) {
        var index = 129;
        var component = (World.HeroStats.GradeValuesComponent)CreateComponent(index, typeof(World.HeroStats.GradeValuesComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds or replaces slot 129.
    /// </summary>
    public void ReplaceWorldHeroStatsGradeValues(FF.Res.Hero.Stats.Grade.Values newValue) {
        var index = 129;
        var component = (World.HeroStats.GradeValuesComponent)CreateComponent(index, typeof(World.HeroStats.GradeValuesComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Throws if slot 129 is empty.
    /// </summary>
    public void RemoveWorldHeroStatsGradeValues() {
        RemoveComponent(129);
    }

    /// <summary>
    /// Index 130, with the field Category.
    /// </summary>
    public World.HeroStats.ItemCatComponent worldHeroStatsItemCat { get { return (World.HeroStats.ItemCatComponent)GetComponent(130); } }
    public bool hasWorldHeroStatsItemCat { get { return HasComponent(130); } }

    /// <summary>
    /// Sets Category and attaches slot 130. It throws if the slot is already filled.
    /// </summary>
    public void AddWorldHeroStatsItemCat(string newCategory) {
        var index = 130;
        var component = (World.HeroStats.ItemCatComponent)CreateComponent(index, typeof(World.HeroStats.ItemCatComponent));
        component.Category = newCategory;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds or replaces slot 130.
    /// </summary>
    public void ReplaceWorldHeroStatsItemCat(string newCategory) {
        var index = 130;
        var component = (World.HeroStats.ItemCatComponent)CreateComponent(index, typeof(World.HeroStats.ItemCatComponent));
        component.Category = newCategory;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes slot 130.
    /// </summary>
    public void RemoveWorldHeroStatsItemCat() {
        RemoveComponent(130);
    }

    /// <summary>
    /// Index 131 stores an FF.Res.Hero.Stats.ItemCat.Values object.
    /// </summary>
    public World.HeroStats.ItemCatValuesComponent worldHeroStatsItemCatValues { get { return (World.HeroStats.ItemCatValuesComponent)GetComponent(131); } }
    public bool hasWorldHeroStatsItemCatValues { get { return HasComponent(131); } }

    /// <summary>
    /// Attaches slot 131. It throws if slot 131 is already present.
    /// </summary>
    public void AddWorldHeroStatsItemCatValues(FF.Res.Hero.Stats.ItemCat.Values newValue) {
        var index = 131;
        var component = (World.HeroStats.ItemCatValuesComponent)CreateComponent(index, typeof(World.HeroStats.ItemCatValuesComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds or replaces slot 131.
    /// </summary>
    public void ReplaceWorldHeroStatsItemCatValues(FF.Res.Hero.Stats.ItemCat.Values newValue) {
        var index = 131;
        var component = (World.HeroStats.ItemCatValuesComponent)CreateComponent(index, typeof(World.HeroStats.ItemCatValuesComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Throws if slot 131 is empty.
    /// </summary>
    public void RemoveWorldHeroStatsItemCatValues() {
        RemoveComponent(131);
    }

    /// <summary>
    /// Index 132, with the field RegionID.
    /// </summary>
    public World.HeroStats.RegionComponent worldHeroStatsRegion { get { return (World.HeroStats.RegionComponent)GetComponent(132); } }
    public bool hasWorldHeroStatsRegion { get { return HasComponent(132); } }

    /// <summary>
    /// Sets RegionID and attaches slot 132. It throws when the slot is occupied.
    /// </summary>
    public void AddWorldHeroStatsRegion(string newRegionID) {
        var index = 132;
        var component = (World.HeroStats.RegionComponent)CreateComponent(index, typeof(World.HeroStats.RegionComponent));
        component.RegionID = newRegionID;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds or replaces slot 132.
    /// </summary>
    public void ReplaceWorldHeroStatsRegion(string newRegionID) {
        var index = 132;
        var component = (World.HeroStats.RegionComponent)CreateComponent(index, typeof(World.HeroStats.RegionComponent));
        component.RegionID = newRegionID;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes slot 132. Entitas throws if it is absent.
    /// </summary>
    public void RemoveWorldHeroStatsRegion() {
        RemoveComponent(132);
    }

    /// <summary>
    /// Index 133 holds a RegionFamComponent. The getter throws when the slot is empty.
    /// </summary>
    public World.HeroStats.RegionFamComponent worldHeroStatsRegionFam { get { return (World.HeroStats.RegionFamComponent)GetComponent(133); } }
    /// <summary>
    /// Test this before reading worldHeroStatsRegionFam.
    /// </summary>
    public bool hasWorldHeroStatsRegionFam { get { return HasComponent(133); } }
}
