public sealed partial class BattleEntity
    {
        /// <summary>
        /// Builds a new trigger-timer stash component from the given dictionary and passes it to
        /// ReplaceComponent, so readers of the stash get a different component object after each
        /// call. The dictionary is stored by reference, not copied, so later edits the caller makes
        /// to newDic show through the component without another Replace call.
        /// </summary>
        public void ReplaceBattleUnitPassiveEffectTriggerTimerStash(System.Collections.Generic.Dictionary<GameData.JsonObject.PassiveEffect_TRIGGER,CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat> newDic) {
            var index = BattleComponentsLookup.BattleUnitPassiveEffectTriggerTimerStash;
            // CreateComponent receives both the lookup index and the concrete type, and the cast
            // holds only while the type registered at that index is TriggerTimerStashComponent.
            // Change the two together.
            var component = (Battle.Unit.PassiveEffect.TriggerTimerStashComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.TriggerTimerStashComponent));
            // The field is filled before the component is stored. Every add and replace method
            // here keeps this create, fill, store order.
            component.Dic = newDic;
            ReplaceComponent(index, component);
        }

        /// <summary>
        /// Takes the stash off this entity by index. This method leaves the dictionary's contents
        /// as they were, so anything else holding the same dictionary reference still sees its
        /// entries.
        /// </summary>
        public void RemoveBattleUnitPassiveEffectTriggerTimerStash() {
            RemoveComponent(BattleComponentsLookup.BattleUnitPassiveEffectTriggerTimerStash);
        }
    }
public sealed partial class BattleEntity
    {
        /// <summary>
        /// Reads whatever is stored at the WorldEid index and casts it. The getter does no presence
        /// check of its own, so read hasBattleUnitPassiveEffectTriggerUnitWorldEid first.
        /// </summary>
        public Battle.Unit.PassiveEffect.TriggerUnitWorldEidComponent battleUnitPassiveEffectTriggerUnitWorldEid { get { return (Battle.Unit.PassiveEffect.TriggerUnitWorldEidComponent)GetComponent(BattleComponentsLookup.BattleUnitPassiveEffectTriggerUnitWorldEid); } }
        public bool hasBattleUnitPassiveEffectTriggerUnitWorldEid { get { return HasComponent(BattleComponentsLookup.BattleUnitPassiveEffectTriggerUnitWorldEid); } }

        /// <summary>
        /// Stores the HashSet as given, not copied. The set the caller keeps and the set inside the
        /// component are the same object, so adding an eid to the caller's set later also changes
        /// the component's WorldEids.
        /// </summary>
        public void AddBattleUnitPassiveEffectTriggerUnitWorldEid(System.Collections.Generic.HashSet<CodeStage.AntiCheat.ObscuredTypes.ObscuredInt> newWorldEids) {
            var index = BattleComponentsLookup.BattleUnitPassiveEffectTriggerUnitWorldEid;
            var component = (Battle.Unit.PassiveEffect.TriggerUnitWorldEidComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.TriggerUnitWorldEidComponent));
            component.WorldEids = newWorldEids;
            AddComponent(index, component);
        }

        /// <summary>
        /// Follows the same build steps as the add method above but hands the new component to
        /// ReplaceComponent instead of AddComponent. That call is the only difference between the
        /// two paths.
        /// </summary>
        public void ReplaceBattleUnitPassiveEffectTriggerUnitWorldEid(System.Collections.Generic.HashSet<CodeStage.AntiCheat.ObscuredTypes.ObscuredInt> newWorldEids) {
            var index = BattleComponentsLookup.BattleUnitPassiveEffectTriggerUnitWorldEid;
            var component = (Battle.Unit.PassiveEffect.TriggerUnitWorldEidComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.TriggerUnitWorldEidComponent));
            component.WorldEids = newWorldEids;
            ReplaceComponent(index, component);
        }

        /// <summary>
        /// Removes by lookup index only. The eid set is neither cleared nor returned.
        /// </summary>
        public void RemoveBattleUnitPassiveEffectTriggerUnitWorldEid() {
            RemoveComponent(BattleComponentsLookup.BattleUnitPassiveEffectTriggerUnitWorldEid);
        }
    }
public sealed partial class BattleEntity
    {
        /// <summary>
        /// Stash keyed by trigger kind, where each entry holds its own set of world eids. Like the
        /// other getters, it casts without checking presence, so pair it with the has property
        /// below.
        /// </summary>
        public Battle.Unit.PassiveEffect.TriggerUnitWorldEidStashComponent battleUnitPassiveEffectTriggerUnitWorldEidStash { get { return (Battle.Unit.PassiveEffect.TriggerUnitWorldEidStashComponent)GetComponent(BattleComponentsLookup.BattleUnitPassiveEffectTriggerUnitWorldEidStash); } }
        public bool hasBattleUnitPassiveEffectTriggerUnitWorldEidStash { get { return HasComponent(BattleComponentsLookup.BattleUnitPassiveEffectTriggerUnitWorldEidStash); } }

        /// <summary>
        /// The outer dictionary and each inner HashSet are stored by reference. Mutating an inner
        /// set afterward changes what the component holds without going through
        /// ReplaceBattleUnitPassiveEffectTriggerUnitWorldEidStash.
        /// </summary>
        public void AddBattleUnitPassiveEffectTriggerUnitWorldEidStash(System.Collections.Generic.Dictionary<GameData.JsonObject.PassiveEffect_TRIGGER,System.Collections.Generic.HashSet<CodeStage.AntiCheat.ObscuredTypes.ObscuredInt>> newDic) {
            var index = BattleComponentsLookup.BattleUnitPassiveEffectTriggerUnitWorldEidStash;
            var component = (Battle.Unit.PassiveEffect.TriggerUnitWorldEidStashComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.TriggerUnitWorldEidStashComponent));
            component.Dic = newDic;
            AddComponent(index, component);
        }

        /// <summary>
        /// Wraps newDic in a freshly created component. Passing the same dictionary that is already
        /// stored still produces a new component object around it.
        /// </summary>
        public void ReplaceBattleUnitPassiveEffectTriggerUnitWorldEidStash(System.Collections.Generic.Dictionary<GameData.JsonObject.PassiveEffect_TRIGGER,System.Collections.Generic.HashSet<CodeStage.AntiCheat.ObscuredTypes.ObscuredInt>> newDic) {
            var index = BattleComponentsLookup.BattleUnitPassiveEffectTriggerUnitWorldEidStash;
            var component = (Battle.Unit.PassiveEffect.TriggerUnitWorldEidStashComponent)CreateComponent(index, typeof(Battle.Unit.PassiveEffect.TriggerUnitWorldEidStashComponent));
            component.Dic = newDic;
            ReplaceComponent(index, component);
        }

        /// <summary>
        /// Drops the whole stash at once. This class offers no per-trigger removal, so removing one
        /// key means editing the dictionary directly.
        /// </summary>
        public void RemoveBattleUnitPassiveEffectTriggerUnitWorldEidStash() {
            RemoveComponent(BattleComponentsLookup.BattleUnitPassiveEffectTriggerUnitWorldEidStash);
        }
    }
public sealed partial class BattleEntity
    {
        /// <summary>
        /// Flag property: whether a component exists at the Persevere index is the entire state,
        /// and no value is set on the component here.
        /// </summary>
        public bool isBattleUnitPersevere {
            get { return HasComponent(BattleComponentsLookup.BattleUnitPersevere); }
            set {
                // The guard turns redundant sets into no-ops. Setting true when the flag is
                // already on, or false when it is already off, skips both AddComponent and
                // RemoveComponent. For example, isBattleUnitPersevere = true run twice adds the
                // component once.
                if (value != isBattleUnitPersevere) {
                    var index = BattleComponentsLookup.BattleUnitPersevere;
                    if (value) {
                        // Looks up the pool kept for this index so an earlier instance can be
                        // reused.
                        var componentPool = GetComponentPool(index);
                        // Pops a pooled instance when the pool holds one. Only when Count is 0
                        // does it fall back to battleUnitPersevereComponent, so turning the flag
                        // on creates no new instance here.
                        var component = componentPool.Count > 0
                                ? componentPool.Pop()
                                : battleUnitPersevereComponent;

                        AddComponent(index, component);
                    } else {
                        // Clearing the flag removes by index. No instance is pushed back onto the
                        // pool by this code.
                        RemoveComponent(index);
                    }
                }
            }
        }
    }
public sealed partial class BattleEntity
    {
        /// <summary>
        /// PortalHP and PortalMaxHP below are separate components with independent getters. Nothing
        /// here keeps Value at or below the maximum, so any clamping has to happen in the caller.
        /// </summary>
        public Battle.Unit.PortalHPComponent battleUnitPortalHP { get { return (Battle.Unit.PortalHPComponent)GetComponent(BattleComponentsLookup.BattleUnitPortalHP); } }
        public bool hasBattleUnitPortalHP { get { return HasComponent(BattleComponentsLookup.BattleUnitPortalHP); } }

        /// <summary>
        /// The value arrives as an ObscuredFloat and is assigned straight into the component,
        /// keeping the obscured form in storage.
        /// </summary>
        public void AddBattleUnitPortalHP(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
            var index = BattleComponentsLookup.BattleUnitPortalHP;
            var component = (Battle.Unit.PortalHPComponent)CreateComponent(index, typeof(Battle.Unit.PortalHPComponent));
            component.Value = newValue;
            AddComponent(index, component);
        }

        /// <summary>
        /// Replaces the current HP with a newly built component. Reading battleUnitPortalHP before
        /// and after this call gives two different component objects.
        /// </summary>
        public void ReplaceBattleUnitPortalHP(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
            var index = BattleComponentsLookup.BattleUnitPortalHP;
            var component = (Battle.Unit.PortalHPComponent)CreateComponent(index, typeof(Battle.Unit.PortalHPComponent));
            component.Value = newValue;
            ReplaceComponent(index, component);
        }

        public void RemoveBattleUnitPortalHP() {
            RemoveComponent(BattleComponentsLookup.BattleUnitPortalHP);
        }
    }
public sealed partial class BattleEntity
    {
        /// <summary>
        /// Maximum portal HP, stored independently of current HP.
        /// </summary>
        public Battle.Unit.PortalMaxHPComponent battleUnitPortalMaxHP { get { return (Battle.Unit.PortalMaxHPComponent)GetComponent(BattleComponentsLookup.BattleUnitPortalMaxHP); } }
        public bool hasBattleUnitPortalMaxHP { get { return HasComponent(BattleComponentsLookup.BattleUnitPortalMaxHP); } }

        /// <summary>
        /// Neither portal add method sets the other component. For example, calling
        /// AddBattleUnitPortalMaxHP(500) alone gives the entity a max value, while
        /// hasBattleUnitPortalHP is not changed by that call.
        /// </summary>
        public void AddBattleUnitPortalMaxHP(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
            var index = BattleComponentsLookup.BattleUnitPortalMaxHP;
            var component = (Battle.Unit.PortalMaxHPComponent)CreateComponent(index, typeof(Battle.Unit.PortalMaxHPComponent));
            component.Value = newValue;
            AddComponent(index, component);
        }

        /// <summary>
        /// Changing the maximum does not touch the current-HP component. If current HP is 400 and
        /// the max is replaced with 300, both stay as set until the caller adjusts one.
        /// </summary>
        public void ReplaceBattleUnitPortalMaxHP(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
            var index = BattleComponentsLookup.BattleUnitPortalMaxHP;
            var component = (Battle.Unit.PortalMaxHPComponent)CreateComponent(index, typeof(Battle.Unit.PortalMaxHPComponent));
            component.Value = newValue;
            ReplaceComponent(index, component);
        }

        public void RemoveBattleUnitPortalMaxHP() {
            RemoveComponent(BattleComponentsLookup.BattleUnitPortalMaxHP);
        }
    }
public sealed partial class BattleEntity
    {
        /// <summary>
        /// Stores the eid as a plain int, unlike most values in this class, which use obscured
        /// types.
        /// </summary>
        public Battle.Unit.PrevNormalAggroEidComponent battleUnitPrevNormalAggroEid { get { return (Battle.Unit.PrevNormalAggroEidComponent)GetComponent(BattleComponentsLookup.BattleUnitPrevNormalAggroEid); } }
        public bool hasBattleUnitPrevNormalAggroEid { get { return HasComponent(BattleComponentsLookup.BattleUnitPrevNormalAggroEid); } }

        public void AddBattleUnitPrevNormalAggroEid(int newValue) {
            var index = BattleComponentsLookup.BattleUnitPrevNormalAggroEid;
            var component = (Battle.Unit.PrevNormalAggroEidComponent)CreateComponent(index, typeof(Battle.Unit.PrevNormalAggroEidComponent));
            component.Value = newValue;
            AddComponent(index, component);
        }

        /// <summary>
        /// Rebuilds the component around the new eid. The previous eid is not kept anywhere by this
        /// method, so a caller that needs it must read battleUnitPrevNormalAggroEid.Value first.
        /// </summary>
        public void ReplaceBattleUnitPrevNormalAggroEid(int newValue) {
            var index = BattleComponentsLookup.BattleUnitPrevNormalAggroEid;
            var component = (Battle.Unit.PrevNormalAggroEidComponent)CreateComponent(index, typeof(Battle.Unit.PrevNormalAggroEidComponent));
            component.Value = newValue;
            ReplaceComponent(index, component);
        }

        public void RemoveBattleUnitPrevNormalAggroEid() {
            RemoveComponent(BattleComponentsLookup.BattleUnitPrevNormalAggroEid);
        }
    }
public sealed partial class BattleEntity
    {
        /// <summary>
        /// BoxArea, PreAtkDelay and Radius each wrap a single ObscuredFloat Value and follow the
        /// same add, replace and remove pattern at their own lookup indices.
        /// </summary>
        public Battle.UnitProperty.BoxAreaComponent battleUnitPropertyBoxArea { get { return (Battle.UnitProperty.BoxAreaComponent)GetComponent(BattleComponentsLookup.BattleUnitPropertyBoxArea); } }
        public bool hasBattleUnitPropertyBoxArea { get { return HasComponent(BattleComponentsLookup.BattleUnitPropertyBoxArea); } }

        /// <summary>
        /// No range check is made, so zero or negative values are stored as given.
        /// </summary>
        public void AddBattleUnitPropertyBoxArea(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
            var index = BattleComponentsLookup.BattleUnitPropertyBoxArea;
            var component = (Battle.UnitProperty.BoxAreaComponent)CreateComponent(index, typeof(Battle.UnitProperty.BoxAreaComponent));
            component.Value = newValue;
            AddComponent(index, component);
        }

        /// <summary>
        /// Swaps in a new component holding the new area. The old component object is replaced as a
        /// whole rather than having its Value edited.
        /// </summary>
        public void ReplaceBattleUnitPropertyBoxArea(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
            var index = BattleComponentsLookup.BattleUnitPropertyBoxArea;
            var component = (Battle.UnitProperty.BoxAreaComponent)CreateComponent(index, typeof(Battle.UnitProperty.BoxAreaComponent));
            component.Value = newValue;
            ReplaceComponent(index, component);
        }

        public void RemoveBattleUnitPropertyBoxArea() {
            RemoveComponent(BattleComponentsLookup.BattleUnitPropertyBoxArea);
        }
    }
public sealed partial class BattleEntity
    {
        /// <summary>
        /// Single delay value, distinct from the per-skill delay list in PreSkillDelay below.
        /// </summary>
        public Battle.UnitProperty.PreAtkDelayComponent battleUnitPropertyPreAtkDelay { get { return (Battle.UnitProperty.PreAtkDelayComponent)GetComponent(BattleComponentsLookup.BattleUnitPropertyPreAtkDelay); } }
        public bool hasBattleUnitPropertyPreAtkDelay { get { return HasComponent(BattleComponentsLookup.BattleUnitPropertyPreAtkDelay); } }

        public void AddBattleUnitPropertyPreAtkDelay(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
            var index = BattleComponentsLookup.BattleUnitPropertyPreAtkDelay;
            var component = (Battle.UnitProperty.PreAtkDelayComponent)CreateComponent(index, typeof(Battle.UnitProperty.PreAtkDelayComponent));
            component.Value = newValue;
            AddComponent(index, component);
        }

        /// <summary>
        /// The value is copied into the component field; ObscuredFloat is passed by value, so the
        /// caller's variable is independent of the stored one.
        /// </summary>
        public void ReplaceBattleUnitPropertyPreAtkDelay(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
            var index = BattleComponentsLookup.BattleUnitPropertyPreAtkDelay;
            var component = (Battle.UnitProperty.PreAtkDelayComponent)CreateComponent(index, typeof(Battle.UnitProperty.PreAtkDelayComponent));
            component.Value = newValue;
            ReplaceComponent(index, component);
        }

        public void RemoveBattleUnitPropertyPreAtkDelay() {
            RemoveComponent(BattleComponentsLookup.BattleUnitPropertyPreAtkDelay);
        }
    }
public sealed partial class BattleEntity
    {
        /// <summary>
        /// Holds a list of delays rather than one value, and the list is kept by reference.
        /// </summary>
        public Battle.UnitProperty.PreSkillDelayComponent battleUnitPropertyPreSkillDelay { get { return (Battle.UnitProperty.PreSkillDelayComponent)GetComponent(BattleComponentsLookup.BattleUnitPropertyPreSkillDelay); } }
        public bool hasBattleUnitPropertyPreSkillDelay { get { return HasComponent(BattleComponentsLookup.BattleUnitPropertyPreSkillDelay); } }

        /// <summary>
        /// The list is neither copied nor validated. An empty list is stored as is, and later edits
        /// to the caller's list appear through battleUnitPropertyPreSkillDelay.DelayList.
        /// </summary>
        public void AddBattleUnitPropertyPreSkillDelay(System.Collections.Generic.List<CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat> newDelayList) {
            var index = BattleComponentsLookup.BattleUnitPropertyPreSkillDelay;
            var component = (Battle.UnitProperty.PreSkillDelayComponent)CreateComponent(index, typeof(Battle.UnitProperty.PreSkillDelayComponent));
            component.DelayList = newDelayList;
            AddComponent(index, component);
        }

        /// <summary>
        /// The new component points at newDelayList. If the caller passes the list already stored,
        /// the same list object ends up wrapped in a fresh component.
        /// </summary>
        public void ReplaceBattleUnitPropertyPreSkillDelay(System.Collections.Generic.List<CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat> newDelayList) {
            var index = BattleComponentsLookup.BattleUnitPropertyPreSkillDelay;
            var component = (Battle.UnitProperty.PreSkillDelayComponent)CreateComponent(index, typeof(Battle.UnitProperty.PreSkillDelayComponent));
            component.DelayList = newDelayList;
            ReplaceComponent(index, component);
        }

        public void RemoveBattleUnitPropertyPreSkillDelay() {
            RemoveComponent(BattleComponentsLookup.BattleUnitPropertyPreSkillDelay);
        }
    }
public sealed partial class BattleEntity
    {
        /// <summary>
        /// Radius value stored as an ObscuredFloat, with the same getter and has-property pairing
        /// as the other components.
        /// </summary>
        public Battle.UnitProperty.RadiusComponent battleUnitPropertyRadius { get { return (Battle.UnitProperty.RadiusComponent)GetComponent(BattleComponentsLookup.BattleUnitPropertyRadius); } }
        public bool hasBattleUnitPropertyRadius { get { return HasComponent(BattleComponentsLookup.BattleUnitPropertyRadius); } }

        public void AddBattleUnitPropertyRadius(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
            var index = BattleComponentsLookup.BattleUnitPropertyRadius;
            var component = (Battle.UnitProperty.RadiusComponent)CreateComponent(index, typeof(Battle.UnitProperty.RadiusComponent));
            component.Value = newValue;
            AddComponent(index, component);
        }

        /// <summary>
        /// Replaces the radius with a new component. There is no check that the value is positive.
        /// </summary>
        public void ReplaceBattleUnitPropertyRadius(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
            var index = BattleComponentsLookup.BattleUnitPropertyRadius;
            var component = (Battle.UnitProperty.RadiusComponent)CreateComponent(index, typeof(Battle.UnitProperty.RadiusComponent));
            component.Value = newValue;
            ReplaceComponent(index, component);
        }

        public void RemoveBattleUnitPropertyRadius() {
            RemoveComponent(BattleComponentsLookup.BattleUnitPropertyRadius);
        }
    }
public sealed partial class BattleEntity
    {
        /// <summary>
        /// Follows the same list pattern as PreSkillDelay, but its field is named List. Both
        /// components can be present on one entity at once because they use different lookup
        /// indices.
        /// </summary>
        public Battle.UnitProperty.SkillDelaysComponent battleUnitPropertySkillDelays { get { return (Battle.UnitProperty.SkillDelaysComponent)GetComponent(BattleComponentsLookup.BattleUnitPropertySkillDelays); } }
        public bool hasBattleUnitPropertySkillDelays { get { return HasComponent(BattleComponentsLookup.BattleUnitPropertySkillDelays); } }

        /// <summary>
        /// Stores newList by reference. Appending to the caller's list later lengthens the stored
        /// one too.
        /// </summary>
        public void AddBattleUnitPropertySkillDelays(System.Collections.Generic.List<CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat> newList) {
            var index = BattleComponentsLookup.BattleUnitPropertySkillDelays;
            var component = (Battle.UnitProperty.SkillDelaysComponent)CreateComponent(index, typeof(Battle.UnitProperty.SkillDelaysComponent));
            component.List = newList;
            AddComponent(index, component);
        }

        public void ReplaceBattleUnitPropertySkillDelays(System.Collections.Generic.List<CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat> newList) {
            var index = BattleComponentsLookup.BattleUnitPropertySkillDelays;
            var component = (Battle.UnitProperty.SkillDelaysComponent)CreateComponent(index, typeof(Battle.UnitProperty.SkillDelaysComponent));
            component.List = newList;
            ReplaceComponent(index, component);
        }

        public void RemoveBattleUnitPropertySkillDelays() {
            RemoveComponent(BattleComponentsLookup.BattleUnitPropertySkillDelays);
        }
    }
public sealed partial class BattleEntity
    {
        /// <summary>
        /// Holds a Views.SpineInfo reference, which ties this entity to view-side data.
        /// </summary>
        public Battle.UnitProperty.SpineInfoComponent battleUnitPropertySpineInfo { get { return (Battle.UnitProperty.SpineInfoComponent)GetComponent(BattleComponentsLookup.BattleUnitPropertySpineInfo); } }
        public bool hasBattleUnitPropertySpineInfo { get { return HasComponent(BattleComponentsLookup.BattleUnitPropertySpineInfo); } }

        /// <summary>
        /// The SpineInfo object is assigned, not cloned. Changes made to it through another
        /// reference are seen by readers of battleUnitPropertySpineInfo.Value.
        /// </summary>
        public void AddBattleUnitPropertySpineInfo(Views.SpineInfo newValue) {
            var index = BattleComponentsLookup.BattleUnitPropertySpineInfo;
            var component = (Battle.UnitProperty.SpineInfoComponent)CreateComponent(index, typeof(Battle.UnitProperty.SpineInfoComponent));
            component.Value = newValue;
            AddComponent(index, component);
        }

        public void ReplaceBattleUnitPropertySpineInfo(Views.SpineInfo newValue) {
            var index = BattleComponentsLookup.BattleUnitPropertySpineInfo;
            var component = (Battle.UnitProperty.SpineInfoComponent)CreateComponent(index, typeof(Battle.UnitProperty.SpineInfoComponent));
            component.Value = newValue;
            ReplaceComponent(index, component);
        }

        public void RemoveBattleUnitPropertySpineInfo() {
            RemoveComponent(BattleComponentsLookup.BattleUnitPropertySpineInfo);
        }
    }
public sealed partial class BattleEntity
    {
        /// <summary>
        /// Attack counter stored as an ObscuredInt. No increment helper exists in this class, so
        /// one way to advance it is to read battleUnitPuppetAccumAtkCount.Value and pass the new
        /// number to ReplaceBattleUnitPuppetAccumAtkCount. For example, with Value at 3, a Replace
        /// with 4 leaves a new component holding 4.
        /// </summary>
        public Battle.Unit.PuppetAccumAtkCountComponent battleUnitPuppetAccumAtkCount { get { return (Battle.Unit.PuppetAccumAtkCountComponent)GetComponent(BattleComponentsLookup.BattleUnitPuppetAccumAtkCount); } }
        public bool hasBattleUnitPuppetAccumAtkCount { get { return HasComponent(BattleComponentsLookup.BattleUnitPuppetAccumAtkCount); } }

        public void AddBattleUnitPuppetAccumAtkCount(CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newValue) {
            var index = BattleComponentsLookup.BattleUnitPuppetAccumAtkCount;
            var component = (Battle.Unit.PuppetAccumAtkCountComponent)CreateComponent(index, typeof(Battle.Unit.PuppetAccumAtkCountComponent));
            component.Value = newValue;
            AddComponent(index, component);
        }

        /// <summary>
        /// Each replace builds a new component. Code that kept the previous component object still
        /// sees the old count.
        /// </summary>
        public void ReplaceBattleUnitPuppetAccumAtkCount(CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newValue) {
            var index = BattleComponentsLookup.BattleUnitPuppetAccumAtkCount;
            var component = (Battle.Unit.PuppetAccumAtkCountComponent)CreateComponent(index, typeof(Battle.Unit.PuppetAccumAtkCountComponent));
            component.Value = newValue;
            ReplaceComponent(index, component);
        }

        public void RemoveBattleUnitPuppetAccumAtkCount() {
            RemoveComponent(BattleComponentsLookup.BattleUnitPuppetAccumAtkCount);
        }
    }
public sealed partial class BattleEntity
    {
        /// <summary>
        /// Same flag pattern as isBattleUnitPersevere, at the Retreat index. It reuses a pooled
        /// instance first, and setting it to its current state does nothing.
        /// </summary>
        public bool isBattleUnitRetreat {
            get { return HasComponent(BattleComponentsLookup.BattleUnitRetreat); }
            set {
                if (value != isBattleUnitRetreat) {
                    var index = BattleComponentsLookup.BattleUnitRetreat;
                    if (value) {
                        var componentPool = GetComponentPool(index);
                        // With an empty pool, the instance used is battleUnitRetreatComponent.
                        var component = componentPool.Count > 0
                                ? componentPool.Pop()
                                : battleUnitRetreatComponent;

                        AddComponent(index, component);
                    } else {
                        // Turning the flag off removes the component by index only.
                        RemoveComponent(index);
                    }
                }
            }
        }
    }
public sealed partial class BattleEntity
    {
        /// <summary>
        /// System.Numerics.Vector2 is a struct, so the position is copied into the component.
        /// Changing the caller's vector afterward does not move the stored position.
        /// </summary>
        public Battle.Unit.ReturnJumpPositionComponent battleUnitReturnJumpPosition { get { return (Battle.Unit.ReturnJumpPositionComponent)GetComponent(BattleComponentsLookup.BattleUnitReturnJumpPosition); } }
        public bool hasBattleUnitReturnJumpPosition { get { return HasComponent(BattleComponentsLookup.BattleUnitReturnJumpPosition); } }

        public void AddBattleUnitReturnJumpPosition(System.Numerics.Vector2 newValue) {
            var index = BattleComponentsLookup.BattleUnitReturnJumpPosition;
            var component = (Battle.Unit.ReturnJumpPositionComponent)CreateComponent(index, typeof(Battle.Unit.ReturnJumpPositionComponent));
            component.Value = newValue;
            AddComponent(index, component);
        }

        /// <summary>
        /// Replacing stores a new copy of the vector in a new component. To change only X, pass a
        /// vector with the current Y.
        /// </summary>
        public void ReplaceBattleUnitReturnJumpPosition(System.Numerics.Vector2 newValue) {
            var index = BattleComponentsLookup.BattleUnitReturnJumpPosition;
            var component = (Battle.Unit.ReturnJumpPositionComponent)CreateComponent(index, typeof(Battle.Unit.ReturnJumpPositionComponent));
            component.Value = newValue;
            ReplaceComponent(index, component);
        }

        public void RemoveBattleUnitReturnJumpPosition() {
            RemoveComponent(BattleComponentsLookup.BattleUnitReturnJumpPosition);
        }
    }
public sealed partial class BattleEntity
    {
        /// <summary>
        /// Carries three fields, and every add and replace sets all three. A Replace that is meant
        /// to change only Index must still pass the current CheckRadius and TargetEid. For example,
        /// to move Index from 0 to 1, call it with the stored radius, the stored TargetEid and 1.
        /// </summary>
        public Battle.Unit.SHI_YAN.NormalAttackDeliverComponent battleUnitSHI_YANNormalAttackDeliver { get { return (Battle.Unit.SHI_YAN.NormalAttackDeliverComponent)GetComponent(BattleComponentsLookup.BattleUnitSHI_YANNormalAttackDeliver); } }
        public bool hasBattleUnitSHI_YANNormalAttackDeliver { get { return HasComponent(BattleComponentsLookup.BattleUnitSHI_YANNormalAttackDeliver); } }

        /// <summary>
        /// Only CheckRadius is obscured. TargetEid and Index are plain Int32 values, stored as
        /// passed with no range check.
        /// </summary>
        public void AddBattleUnitSHI_YANNormalAttackDeliver(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newCheckRadius, System.Int32 newTargetEid, System.Int32 newIndex) {
            var index = BattleComponentsLookup.BattleUnitSHI_YANNormalAttackDeliver;
            var component = (Battle.Unit.SHI_YAN.NormalAttackDeliverComponent)CreateComponent(index, typeof(Battle.Unit.SHI_YAN.NormalAttackDeliverComponent));
            // All three fields are assigned before AddComponent so the stored component is
            // complete when it is added.
            component.CheckRadius = newCheckRadius;
            component.TargetEid = newTargetEid;
            component.Index = newIndex;
            AddComponent(index, component);
        }

        /// <summary>
        /// The local named index is the lookup slot, separate from the newIndex argument that fills
        /// component.Index. Keep the two apart when editing this method.
        /// </summary>
        public void ReplaceBattleUnitSHI_YANNormalAttackDeliver(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newCheckRadius, System.Int32 newTargetEid, System.Int32 newIndex) {
            var index = BattleComponentsLookup.BattleUnitSHI_YANNormalAttackDeliver;
            var component = (Battle.Unit.SHI_YAN.NormalAttackDeliverComponent)CreateComponent(index, typeof(Battle.Unit.SHI_YAN.NormalAttackDeliverComponent));
            component.CheckRadius = newCheckRadius;
            component.TargetEid = newTargetEid;
            component.Index = newIndex;
            ReplaceComponent(index, component);
        }

        public void RemoveBattleUnitSHI_YANNormalAttackDeliver() {
            RemoveComponent(BattleComponentsLookup.BattleUnitSHI_YANNormalAttackDeliver);
        }
    }
public sealed partial class BattleEntity
    {
        /// <summary>
        /// Holds the list of listener objects registered against removal of the deliver component.
        /// Its field is the lowercase value, unlike the Value fields of the data components.
        /// </summary>
        public BattleUnitSHI_YANNormalAttackDeliverRemovedListenerComponent battleUnitSHI_YANNormalAttackDeliverRemovedListener { get { return (BattleUnitSHI_YANNormalAttackDeliverRemovedListenerComponent)GetComponent(BattleComponentsLookup.BattleUnitSHI_YANNormalAttackDeliverRemovedListener); } }
        public bool hasBattleUnitSHI_YANNormalAttackDeliverRemovedListener { get { return HasComponent(BattleComponentsLookup.BattleUnitSHI_YANNormalAttackDeliverRemovedListener); } }

        /// <summary>
        /// Overload that takes a whole listener list. The single-listener overload below funnels
        /// into the Replace method of this group.
        /// </summary>
        public void AddBattleUnitSHI_YANNormalAttackDeliverRemovedListener(System.Collections.Generic.List<IBattleUnitSHI_YANNormalAttackDeliverRemovedListener> newValue) {
            var index = BattleComponentsLookup.BattleUnitSHI_YANNormalAttackDeliverRemovedListener;
            var component = (BattleUnitSHI_YANNormalAttackDeliverRemovedListenerComponent)CreateComponent(index, typeof(BattleUnitSHI_YANNormalAttackDeliverRemovedListenerComponent));
            component.value = newValue;
            AddComponent(index, component);
        }

        /// <summary>
        /// Wraps the given list in a new component. Both single-listener helpers below call this
        /// even when the list object has not changed.
        /// </summary>
        public void ReplaceBattleUnitSHI_YANNormalAttackDeliverRemovedListener(System.Collections.Generic.List<IBattleUnitSHI_YANNormalAttackDeliverRemovedListener> newValue) {
            var index = BattleComponentsLookup.BattleUnitSHI_YANNormalAttackDeliverRemovedListener;
            var component = (BattleUnitSHI_YANNormalAttackDeliverRemovedListenerComponent)CreateComponent(index, typeof(BattleUnitSHI_YANNormalAttackDeliverRemovedListenerComponent));
            component.value = newValue;
            ReplaceComponent(index, component);
        }

        public void RemoveBattleUnitSHI_YANNormalAttackDeliverRemovedListener() {
            RemoveComponent(BattleComponentsLookup.BattleUnitSHI_YANNormalAttackDeliverRemovedListener);
        }
    }
public sealed partial class BattleEntity
    {
        /// <summary>
        /// Appends one listener. It reuses the current list when the component is present,
        /// otherwise starts an empty list, and then calls Replace in both cases, including the
        /// first time, when no component exists yet.
        /// </summary>
        public void AddBattleUnitSHI_YANNormalAttackDeliverRemovedListener(IBattleUnitSHI_YANNormalAttackDeliverRemovedListener value) {
            var listeners = hasBattleUnitSHI_YANNormalAttackDeliverRemovedListener
                ? battleUnitSHI_YANNormalAttackDeliverRemovedListener.value
                : new System.Collections.Generic.List<IBattleUnitSHI_YANNormalAttackDeliverRemovedListener>();
            // List.Add does not check for duplicates, so adding the same listener twice stores it
            // twice. For example, adding listener a twice gives a list with Count 2.
            listeners.Add(value);
            // When the component already existed, the list passed here is the same object it held.
            // Replace then wraps that same list in a new component.
            ReplaceBattleUnitSHI_YANNormalAttackDeliverRemovedListener(listeners);
        }

        /// <summary>
        /// Precondition: the listener component must be present, because its getter is read here
        /// without a has check.
        /// </summary>
        public void RemoveBattleUnitSHI_YANNormalAttackDeliverRemovedListener(IBattleUnitSHI_YANNormalAttackDeliverRemovedListener value, bool removeComponentWhenEmpty = true) {
            var listeners = battleUnitSHI_YANNormalAttackDeliverRemovedListener.value;
            // List.Remove drops only the first match and leaves the list unchanged when the
            // listener is absent. For example, removing a from [a, a] leaves [a], so the component
            // stays.
            listeners.Remove(value);
            // When removeComponentWhenEmpty is true and no listeners remain, the component is
            // removed. When it is false, an empty list is kept through Replace and reused by the
            // next single add.
            if (removeComponentWhenEmpty && listeners.Count == 0) {
                RemoveBattleUnitSHI_YANNormalAttackDeliverRemovedListener();
            } else {
                ReplaceBattleUnitSHI_YANNormalAttackDeliverRemovedListener(listeners);
            }
        }
    }
public sealed partial class BattleEntity
    {
        /// <summary>
        /// Flag at the ScarecrowType index, using the same guard and pooling as the other flags.
        /// </summary>
        public bool isBattleUnitScarecrowType {
            get { return HasComponent(BattleComponentsLookup.BattleUnitScarecrowType); }
            set {
                if (value != isBattleUnitScarecrowType) {
                    var index = BattleComponentsLookup.BattleUnitScarecrowType;
                    if (value) {
                        var componentPool = GetComponentPool(index);
                        // Prefers a popped pooled instance and falls back to
                        // battleUnitScarecrowTypeComponent only when the pool is empty.
                        var component = componentPool.Count > 0
                                ? componentPool.Pop()
                                : battleUnitScarecrowTypeComponent;

                        AddComponent(index, component);
                    } else {
                        RemoveComponent(index);
                    }
                }
            }
        }
    }
public sealed partial class BattleEntity
    {
        /// <summary>
        /// Holds a UnitAI reference from game data. The reference is stored, not cloned, so every
        /// entity given the same UnitAI shares one object.
        /// </summary>
        public Battle.Unit.SelectedGDAIComponent battleUnitSelectedGDAI { get { return (Battle.Unit.SelectedGDAIComponent)GetComponent(BattleComponentsLookup.BattleUnitSelectedGDAI); } }
        public bool hasBattleUnitSelectedGDAI { get { return HasComponent(BattleComponentsLookup.BattleUnitSelectedGDAI); } }

        public void AddBattleUnitSelectedGDAI(GameData.JsonObject.UnitAI newValue) {
            var index = BattleComponentsLookup.BattleUnitSelectedGDAI;
            var component = (Battle.Unit.SelectedGDAIComponent)CreateComponent(index, typeof(Battle.Unit.SelectedGDAIComponent));
            component.Value = newValue;
            AddComponent(index, component);
        }

        /// <summary>
        /// Swapping the AI builds a new component. Any cached reference to the previous component
        /// still points at the old UnitAI.
        /// </summary>
        public void ReplaceBattleUnitSelectedGDAI(GameData.JsonObject.UnitAI newValue) {
            var index = BattleComponentsLookup.BattleUnitSelectedGDAI;
            var component = (Battle.Unit.SelectedGDAIComponent)CreateComponent(index, typeof(Battle.Unit.SelectedGDAIComponent));
            component.Value = newValue;
            ReplaceComponent(index, component);
        }

        public void RemoveBattleUnitSelectedGDAI() {
            RemoveComponent(BattleComponentsLookup.BattleUnitSelectedGDAI);
        }
    }
public sealed partial class BattleEntity
    {
        /// <summary>
        /// List of shield eids stored as plain Int32 values, not obscured types, and kept by
        /// reference.
        /// </summary>
        public Battle.Unit.ShieldEIDsComponent battleUnitShieldEIDs { get { return (Battle.Unit.ShieldEIDsComponent)GetComponent(BattleComponentsLookup.BattleUnitShieldEIDs); } }
        public bool hasBattleUnitShieldEIDs { get { return HasComponent(BattleComponentsLookup.BattleUnitShieldEIDs); } }

        /// <summary>
        /// The caller's list becomes the stored list. Duplicates and an empty list are accepted
        /// unchanged.
        /// </summary>
        public void AddBattleUnitShieldEIDs(System.Collections.Generic.List<System.Int32> newList) {
            var index = BattleComponentsLookup.BattleUnitShieldEIDs;
            var component = (Battle.Unit.ShieldEIDsComponent)CreateComponent(index, typeof(Battle.Unit.ShieldEIDsComponent));
            component.List = newList;
            AddComponent(index, component);
        }

        public void ReplaceBattleUnitShieldEIDs(System.Collections.Generic.List<System.Int32> newList) {
            var index = BattleComponentsLookup.BattleUnitShieldEIDs;
            var component = (Battle.Unit.ShieldEIDsComponent)CreateComponent(index, typeof(Battle.Unit.ShieldEIDsComponent));
            component.List = newList;
            ReplaceComponent(index, component);
        }

        public void RemoveBattleUnitShieldEIDs() {
            RemoveComponent(BattleComponentsLookup.BattleUnitShieldEIDs);
        }
    }
public sealed partial class BattleEntity
    {
        /// <summary>
        /// Listener list for the ShieldEIDs component. It uses the same pattern as the SHI_YAN
        /// removal listener, at its own lookup index.
        /// </summary>
        public BattleUnitShieldEIDsListenerComponent battleUnitShieldEIDsListener { get { return (BattleUnitShieldEIDsListenerComponent)GetComponent(BattleComponentsLookup.BattleUnitShieldEIDsListener); } }
        public bool hasBattleUnitShieldEIDsListener { get { return HasComponent(BattleComponentsLookup.BattleUnitShieldEIDsListener); } }

        public void AddBattleUnitShieldEIDsListener(System.Collections.Generic.List<IBattleUnitShieldEIDsListener> newValue) {
            var index = BattleComponentsLookup.BattleUnitShieldEIDsListener;
            var component = (BattleUnitShieldEIDsListenerComponent)CreateComponent(index, typeof(BattleUnitShieldEIDsListenerComponent));
            component.value = newValue;
            AddComponent(index, component);
        }

        public void ReplaceBattleUnitShieldEIDsListener(System.Collections.Generic.List<IBattleUnitShieldEIDsListener> newValue) {
            var index = BattleComponentsLookup.BattleUnitShieldEIDsListener;
            var component = (BattleUnitShieldEIDsListenerComponent)CreateComponent(index, typeof(BattleUnitShieldEIDsListenerComponent));
            component.value = newValue;
            ReplaceComponent(index, component);
        }

        public void RemoveBattleUnitShieldEIDsListener() {
            RemoveComponent(BattleComponentsLookup.BattleUnitShieldEIDsListener);
        }
    }
public sealed partial class BattleEntity
    {
        /// <summary>
        /// Adds one shield-eid listener. It reuses the current list or starts a new one, then
        /// always calls Replace, and duplicates are stored twice.
        /// </summary>
        public void AddBattleUnitShieldEIDsListener(IBattleUnitShieldEIDsListener value) {
            var listeners = hasBattleUnitShieldEIDsListener
                ? battleUnitShieldEIDsListener.value
                : new System.Collections.Generic.List<IBattleUnitShieldEIDsListener>();
            listeners.Add(value);
            ReplaceBattleUnitShieldEIDsListener(listeners);
        }

        /// <summary>
        /// Precondition: the listener component must already exist, since its value is read without
        /// a has check.
        /// </summary>
        public void RemoveBattleUnitShieldEIDsListener(IBattleUnitShieldEIDsListener value, bool removeComponentWhenEmpty = true) {
            var listeners = battleUnitShieldEIDsListener.value;
            listeners.Remove(value);
            // An empty list removes the component only when removeComponentWhenEmpty is true.
            // Otherwise the emptied list is kept through Replace.
            if (removeComponentWhenEmpty && listeners.Count == 0) {
                RemoveBattleUnitShieldEIDsListener();
            } else {
                ReplaceBattleUnitShieldEIDsListener(listeners);
            }
        }
    }
public sealed partial class BattleEntity
    {
        /// <summary>
        /// Total current shield HP held as an ObscuredLong, a wider integer type than the floats
        /// used for portal HP.
        /// </summary>
        public Battle.Unit.ShieldTotalCurHPComponent battleUnitShieldTotalCurHP { get { return (Battle.Unit.ShieldTotalCurHPComponent)GetComponent(BattleComponentsLookup.BattleUnitShieldTotalCurHP); } }
        public bool hasBattleUnitShieldTotalCurHP { get { return HasComponent(BattleComponentsLookup.BattleUnitShieldTotalCurHP); } }

        /// <summary>
        /// Builds the component, sets Value and stores it with AddComponent, in the same order as
        /// the other add methods. A negative or zero total is stored as given.
        /// </summary>
        public void AddBattleUnitShieldTotalCurHP(CodeStage.AntiCheat.ObscuredTypes.ObscuredLong newValue) {
            var index = BattleComponentsLookup.BattleUnitShieldTotalCurHP;
            var component = (Battle.Unit.ShieldTotalCurHPComponent)CreateComponent(index, typeof(Battle.Unit.ShieldTotalCurHPComponent));
            component.Value = newValue;
            AddComponent(index, component);
        }
    }
