/*
 * Supplies cached single-component matchers for the world context, each built on first read from
 * an index in WorldComponentsLookup, plus helpers that combine indices or matchers. Every property
 * has the same shape: it checks its static backing field, and if that field is null it creates an
 * AllOf matcher for one component, attaches the component name table, stores the matcher and
 * returns it. Later reads return that same instance. The destroy systems pass matchers like these
 * to context.GetGroup, and the helpers at the end build multi-component matchers from the same
 * pieces.
 */
using System;
using Entitas;

public sealed partial class WorldMatcher {
    /// <summary>
    /// A world entity matches when it has the WorldUnitOldLevel component; any other components it
    /// carries don't affect the match.
    /// </summary>
    public static IMatcher<WorldEntity> WorldUnitOldLevel {
        get {
            // Null means the matcher has not been built yet, so only the first read allocates and
            // every later read goes straight to the return.
            if (_matcherWorldUnitOldLevel == null) {
                // Matcher<WorldEntity>.AllOf returns an interface that doesn't expose
                // componentNames, so the result is cast to the concrete Matcher type to allow the
                // next line to set it.
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldUnitOldLevel);
                // Hands the matcher the context's name table, indexed by component index, so its
                // text form can show a component name instead of a bare number.
                matcher.componentNames = WorldComponentsLookup.componentNames;
                // The field is assigned only after componentNames is set, so this getter never
                // returns a matcher without names.
                _matcherWorldUnitOldLevel = matcher;
            }

            return _matcherWorldUnitOldLevel;
        }
    }

    /// <summary>
    /// Static cache shared by every caller in the process; it stays null until the property is
    /// first read and nothing in this class resets it.
    /// </summary>
    static IMatcher<WorldEntity> _matcherWorldUnitOldLevel;

    /// 星级，也可以大于容器数量
    public static IMatcher<WorldEntity> WorldUnitRarityOverride {
        // Same lazy build, keyed on the WorldUnitRarityOverride index; the matcher tests only
        // whether the component is present, never the value it stores.
        get {
            if (_matcherWorldUnitRarityOverride == null) {
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldUnitRarityOverride);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldUnitRarityOverride = matcher;
            }

            return _matcherWorldUnitRarityOverride;
        }
    }

    /// <summary>
    /// Backing cache for WorldUnitRarityOverride; null until that getter first runs.
    /// </summary>
    static IMatcher<WorldEntity> _matcherWorldUnitRarityOverride;

    /// 武备Key与Level
    public static IMatcher<WorldEntity> WorldUnitStageGearOverride {
        // Group membership depends on the component's presence alone, so whatever key and level it
        // stores play no part in matching.
        get {
            if (_matcherWorldUnitStageGearOverride == null) {
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldUnitStageGearOverride);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldUnitStageGearOverride = matcher;
            }

            return _matcherWorldUnitStageGearOverride;
        }
    }

    static IMatcher<WorldEntity> _matcherWorldUnitStageGearOverride;

    /// 角色阶段，武备属性比率，如果存在，作为计算比率值计算
    public static IMatcher<WorldEntity> WorldUnitStageStatRate {
        // Building this matcher, or a group from it, adds no component; entities match only after
        // something adds WorldUnitStageStatRate to them.
        get {
            if (_matcherWorldUnitStageStatRate == null) {
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldUnitStageStatRate);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldUnitStageStatRate = matcher;
            }

            return _matcherWorldUnitStageStatRate;
        }
    }

    static IMatcher<WorldEntity> _matcherWorldUnitStageStatRate;

    /// 战斗单位不能使用主动
    public static IMatcher<WorldEntity> WorldUnitTestBattleActiveSkillForbidden {
        // Example: an entity holding both WorldUnitTestBattleActiveSkillForbidden and
        // WorldUnitTestBattleMoveForbidden matches this matcher and the next one, because each
        // checks a single index.
        get {
            if (_matcherWorldUnitTestBattleActiveSkillForbidden == null) {
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldUnitTestBattleActiveSkillForbidden);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldUnitTestBattleActiveSkillForbidden = matcher;
            }

            return _matcherWorldUnitTestBattleActiveSkillForbidden;
        }
    }

    static IMatcher<WorldEntity> _matcherWorldUnitTestBattleActiveSkillForbidden;

    /// 战斗单位不能移动
    public static IMatcher<WorldEntity> WorldUnitTestBattleMoveForbidden {
        // Removing WorldUnitTestBattleMoveForbidden from an entity takes it out of any group built
        // with this matcher, since the matcher has no other condition.
        get {
            if (_matcherWorldUnitTestBattleMoveForbidden == null) {
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldUnitTestBattleMoveForbidden);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldUnitTestBattleMoveForbidden = matcher;
            }

            return _matcherWorldUnitTestBattleMoveForbidden;
        }
    }

    static IMatcher<WorldEntity> _matcherWorldUnitTestBattleMoveForbidden;

    /// 战斗单位不能使用被动和普攻，包括隐匿效果
    public static IMatcher<WorldEntity> WorldUnitTestBattleNormalAtkForbidden {
        // Checks only its own index. To require all three forbid components at once, combine the
        // three matchers with the AllOf(params IMatcher) helper at the end of the class.
        get {
            if (_matcherWorldUnitTestBattleNormalAtkForbidden == null) {
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldUnitTestBattleNormalAtkForbidden);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldUnitTestBattleNormalAtkForbidden = matcher;
            }

            return _matcherWorldUnitTestBattleNormalAtkForbidden;
        }
    }

    static IMatcher<WorldEntity> _matcherWorldUnitTestBattleNormalAtkForbidden;

    /// 预览用战斗属性
    public static IMatcher<WorldEntity> WorldUnitUIStatRef {
        get {
            if (_matcherWorldUnitUIStatRef == null) {
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldUnitUIStatRef);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldUnitUIStatRef = matcher;
            }

            return _matcherWorldUnitUIStatRef;
        }
    }

    static IMatcher<WorldEntity> _matcherWorldUnitUIStatRef;

    /// 被动技能，等级
    public static IMatcher<WorldEntity> WorldUnitUpperPassiveSkillLevel {
        // Differs from WorldUnitUpperPassiveSkillLevelListener: an entity with only the listener
        // component matches that matcher but not this one.
        get {
            if (_matcherWorldUnitUpperPassiveSkillLevel == null) {
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldUnitUpperPassiveSkillLevel);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldUnitUpperPassiveSkillLevel = matcher;
            }

            return _matcherWorldUnitUpperPassiveSkillLevel;
        }
    }

    static IMatcher<WorldEntity> _matcherWorldUnitUpperPassiveSkillLevel;

    /// Listener元素查询
    public static IMatcher<WorldEntity> WorldUnitUpperPassiveSkillLevelListener {
        // Entities with this listener component match here whether or not they also hold
        // WorldUnitUpperPassiveSkillLevel itself.
        get {
            if (_matcherWorldUnitUpperPassiveSkillLevelListener == null) {
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldUnitUpperPassiveSkillLevelListener);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldUnitUpperPassiveSkillLevelListener = matcher;
            }

            return _matcherWorldUnitUpperPassiveSkillLevelListener;
        }
    }

    static IMatcher<WorldEntity> _matcherWorldUnitUpperPassiveSkillLevelListener;

    /// 被动技能，可以升级标记
    public static IMatcher<WorldEntity> WorldUnitUpperPassiveSkillLevelUpAvail {
        // Uses its own index, separate from WorldUnitUpperPassiveSkillLevel's, so groups built
        // from the two matchers can hold different entities.
        get {
            if (_matcherWorldUnitUpperPassiveSkillLevelUpAvail == null) {
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldUnitUpperPassiveSkillLevelUpAvail);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldUnitUpperPassiveSkillLevelUpAvail = matcher;
            }

            return _matcherWorldUnitUpperPassiveSkillLevelUpAvail;
        }
    }

    static IMatcher<WorldEntity> _matcherWorldUnitUpperPassiveSkillLevelUpAvail;

    /// Listener元素查询
    public static IMatcher<WorldEntity> WorldUnitUpperPassiveSkillLevelUpAvailListener {
        // A single index, like the other listener matchers. Pair it with the
        // WorldUnitUpperPassiveSkillLevelUpAvail matcher through AllOf(params IMatcher) to select
        // entities that have both.
        get {
            if (_matcherWorldUnitUpperPassiveSkillLevelUpAvailListener == null) {
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldUnitUpperPassiveSkillLevelUpAvailListener);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldUnitUpperPassiveSkillLevelUpAvailListener = matcher;
            }

            return _matcherWorldUnitUpperPassiveSkillLevelUpAvailListener;
        }
    }

    static IMatcher<WorldEntity> _matcherWorldUnitUpperPassiveSkillLevelUpAvailListener;

    /// 角色删除
    public static IMatcher<WorldEntity> WorldUnitWillBeDestroyed {
        // Only checks for the WorldUnitWillBeDestroyed component; the matcher destroys nothing and
        // just selects entities for whichever group uses it.
        get {
            if (_matcherWorldUnitWillBeDestroyed == null) {
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldUnitWillBeDestroyed);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldUnitWillBeDestroyed = matcher;
            }

            return _matcherWorldUnitWillBeDestroyed;
        }
    }

    static IMatcher<WorldEntity> _matcherWorldUnitWillBeDestroyed;

    /// 初始化时的用户数据Proto定义
    public static IMatcher<WorldEntity> WorldUserAccountInfo {
        // Created on first read, which may come well after startup; until then the backing field
        // stays null and nothing is allocated.
        get {
            if (_matcherWorldUserAccountInfo == null) {
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldUserAccountInfo);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldUserAccountInfo = matcher;
            }

            return _matcherWorldUserAccountInfo;
        }
    }

    static IMatcher<WorldEntity> _matcherWorldUserAccountInfo;

    /// 服务器返回的竞技场挑战信息
    public static IMatcher<WorldEntity> WorldUserArenaBattleCount {
        // Selects by WorldUserArenaBattleCount alone, so entities with or without WorldUserSelf or
        // WorldUserOwned match equally.
        get {
            if (_matcherWorldUserArenaBattleCount == null) {
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldUserArenaBattleCount);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldUserArenaBattleCount = matcher;
            }

            return _matcherWorldUserArenaBattleCount;
        }
    }

    static IMatcher<WorldEntity> _matcherWorldUserArenaBattleCount;

    /// <summary>
    /// Matches world entities that carry the WorldUserAnyChatChannerNoListener component, through
    /// an index separate from WorldUserChatChannerNo's.
    /// </summary>
    public static IMatcher<WorldEntity> WorldUserAnyChatChannerNoListener {
        get {
            if (_matcherWorldUserAnyChatChannerNoListener == null) {
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldUserAnyChatChannerNoListener);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldUserAnyChatChannerNoListener = matcher;
            }

            return _matcherWorldUserAnyChatChannerNoListener;
        }
    }

    static IMatcher<WorldEntity> _matcherWorldUserAnyChatChannerNoListener;

    /// <summary>
    /// Matches on WorldUserAnyConfigBoolValueListener only; once built, it yields one shared
    /// instance for the rest of the process.
    /// </summary>
    public static IMatcher<WorldEntity> WorldUserAnyConfigBoolValueListener {
        get {
            if (_matcherWorldUserAnyConfigBoolValueListener == null) {
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldUserAnyConfigBoolValueListener);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldUserAnyConfigBoolValueListener = matcher;
            }

            return _matcherWorldUserAnyConfigBoolValueListener;
        }
    }

    static IMatcher<WorldEntity> _matcherWorldUserAnyConfigBoolValueListener;

    /// <summary>
    /// Lazy single-index matcher for WorldUserAnyConfigForDayListener; like every matcher here, it
    /// takes its names from WorldComponentsLookup.componentNames.
    /// </summary>
    public static IMatcher<WorldEntity> WorldUserAnyConfigForDayListener {
        get {
            if (_matcherWorldUserAnyConfigForDayListener == null) {
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldUserAnyConfigForDayListener);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldUserAnyConfigForDayListener = matcher;
            }

            return _matcherWorldUserAnyConfigForDayListener;
        }
    }

    static IMatcher<WorldEntity> _matcherWorldUserAnyConfigForDayListener;

    /// <summary>
    /// Gives entities with WorldUserAnyConfigIntValueListener; entities that hold only
    /// WorldUserConfigIntValue do not match here.
    /// </summary>
    public static IMatcher<WorldEntity> WorldUserAnyConfigIntValueListener {
        get {
            if (_matcherWorldUserAnyConfigIntValueListener == null) {
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldUserAnyConfigIntValueListener);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldUserAnyConfigIntValueListener = matcher;
            }

            return _matcherWorldUserAnyConfigIntValueListener;
        }
    }

    static IMatcher<WorldEntity> _matcherWorldUserAnyConfigIntValueListener;

    /// <summary>
    /// Built on first read from the WorldUserAnyConfigStringValueListener index; an entity stays in
    /// groups made from it for as long as it keeps that component.
    /// </summary>
    public static IMatcher<WorldEntity> WorldUserAnyConfigStringValueListener {
        get {
            if (_matcherWorldUserAnyConfigStringValueListener == null) {
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldUserAnyConfigStringValueListener);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldUserAnyConfigStringValueListener = matcher;
            }

            return _matcherWorldUserAnyConfigStringValueListener;
        }
    }

    static IMatcher<WorldEntity> _matcherWorldUserAnyConfigStringValueListener;

    /// <summary>
    /// An entity with WorldUserAnyGreetingListener but no WorldUserGreeting still matches, because
    /// only the listener index is checked.
    /// </summary>
    public static IMatcher<WorldEntity> WorldUserAnyGreetingListener {
        get {
            if (_matcherWorldUserAnyGreetingListener == null) {
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldUserAnyGreetingListener);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldUserAnyGreetingListener = matcher;
            }

            return _matcherWorldUserAnyGreetingListener;
        }
    }

    static IMatcher<WorldEntity> _matcherWorldUserAnyGreetingListener;

    /// <summary>
    /// Matches presence of WorldUserAnyNickChangeCountListener; combine it with other matchers
    /// through the helpers below when more than one component must be present.
    /// </summary>
    public static IMatcher<WorldEntity> WorldUserAnyNickChangeCountListener {
        get {
            if (_matcherWorldUserAnyNickChangeCountListener == null) {
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldUserAnyNickChangeCountListener);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldUserAnyNickChangeCountListener = matcher;
            }

            return _matcherWorldUserAnyNickChangeCountListener;
        }
    }

    static IMatcher<WorldEntity> _matcherWorldUserAnyNickChangeCountListener;

    /// <summary>
    /// Same lazy pattern for WorldUserAnyNickNameListener; the first read fixes the instance that
    /// every later read returns.
    /// </summary>
    public static IMatcher<WorldEntity> WorldUserAnyNickNameListener {
        get {
            if (_matcherWorldUserAnyNickNameListener == null) {
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldUserAnyNickNameListener);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldUserAnyNickNameListener = matcher;
            }

            return _matcherWorldUserAnyNickNameListener;
        }
    }

    static IMatcher<WorldEntity> _matcherWorldUserAnyNickNameListener;

    /// <summary>
    /// Single-index matcher for WorldUserAnyPortraitListener, unaffected by whether the entity also
    /// holds WorldUserPortrait.
    /// </summary>
    public static IMatcher<WorldEntity> WorldUserAnyPortraitListener {
        get {
            if (_matcherWorldUserAnyPortraitListener == null) {
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldUserAnyPortraitListener);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldUserAnyPortraitListener = matcher;
            }

            return _matcherWorldUserAnyPortraitListener;
        }
    }

    static IMatcher<WorldEntity> _matcherWorldUserAnyPortraitListener;

    /// 用于聊天功能的每个DB频道的消息数量记录
    public static IMatcher<WorldEntity> WorldUserChatChannerNo {
        // Any stored count matches here, including zero, because the matcher checks only that
        // WorldUserChatChannerNo is present.
        get {
            if (_matcherWorldUserChatChannerNo == null) {
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldUserChatChannerNo);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldUserChatChannerNo = matcher;
            }

            return _matcherWorldUserChatChannerNo;
        }
    }

    static IMatcher<WorldEntity> _matcherWorldUserChatChannerNo;

    /// 本地存储用户配置，Bool
    public static IMatcher<WorldEntity> WorldUserConfigBoolValue {
        // To select entities that hold both a key and a bool value, combine this matcher with
        // WorldUserConfigKey via AllOf; neither matcher filters on the stored key's value.
        get {
            if (_matcherWorldUserConfigBoolValue == null) {
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldUserConfigBoolValue);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldUserConfigBoolValue = matcher;
            }

            return _matcherWorldUserConfigBoolValue;
        }
    }

    static IMatcher<WorldEntity> _matcherWorldUserConfigBoolValue;

    /// 本地存储用户配置，今日
    public static IMatcher<WorldEntity> WorldUserConfigForDay {
        // Matches WorldUserConfigForDay by presence; whatever day value the component holds is
        // never compared here.
        get {
            if (_matcherWorldUserConfigForDay == null) {
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldUserConfigForDay);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldUserConfigForDay = matcher;
            }

            return _matcherWorldUserConfigForDay;
        }
    }

    static IMatcher<WorldEntity> _matcherWorldUserConfigForDay;

    /// 本地存储用户配置，Int
    public static IMatcher<WorldEntity> WorldUserConfigIntValue {
        // Example: AnyOf(WorldUserConfigIntValue, WorldUserConfigStringValue) would accept an
        // entity that holds either value type, while this matcher alone accepts only int holders.
        get {
            if (_matcherWorldUserConfigIntValue == null) {
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldUserConfigIntValue);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldUserConfigIntValue = matcher;
            }

            return _matcherWorldUserConfigIntValue;
        }
    }

    static IMatcher<WorldEntity> _matcherWorldUserConfigIntValue;

    /// 本地存储用户单个配置Key
    public static IMatcher<WorldEntity> WorldUserConfigKey {
        // Picks entities carrying WorldUserConfigKey; it matches whichever value component they
        // have, or none at all.
        get {
            if (_matcherWorldUserConfigKey == null) {
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldUserConfigKey);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldUserConfigKey = matcher;
            }

            return _matcherWorldUserConfigKey;
        }
    }

    static IMatcher<WorldEntity> _matcherWorldUserConfigKey;

    /// 本地存储用户配置，String
    public static IMatcher<WorldEntity> WorldUserConfigStringValue {
        // One-component matcher for WorldUserConfigStringValue, cached in its static field after
        // the first read.
        get {
            if (_matcherWorldUserConfigStringValue == null) {
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldUserConfigStringValue);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldUserConfigStringValue = matcher;
            }

            return _matcherWorldUserConfigStringValue;
        }
    }

    static IMatcher<WorldEntity> _matcherWorldUserConfigStringValue;

    /// 角色创建时间
    public static IMatcher<WorldEntity> WorldUserCreatePlayerTime {
        // Matches entities with WorldUserCreatePlayerTime, whatever time value they store.
        get {
            if (_matcherWorldUserCreatePlayerTime == null) {
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldUserCreatePlayerTime);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldUserCreatePlayerTime = matcher;
            }

            return _matcherWorldUserCreatePlayerTime;
        }
    }

    static IMatcher<WorldEntity> _matcherWorldUserCreatePlayerTime;

    /// 游戏用户唯一ID
    public static IMatcher<WorldEntity> WorldUserGameUserID {
        // Selects by the presence of WorldUserGameUserID; the ID's value takes no part, so two
        // entities with the same ID both match.
        get {
            if (_matcherWorldUserGameUserID == null) {
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldUserGameUserID);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldUserGameUserID = matcher;
            }

            return _matcherWorldUserGameUserID;
        }
    }

    static IMatcher<WorldEntity> _matcherWorldUserGameUserID;

    /// 签名
    public static IMatcher<WorldEntity> WorldUserGreeting {
        // Distinct from WorldUserAnyGreetingListener's matcher: this one selects holders of the
        // WorldUserGreeting component itself.
        get {
            if (_matcherWorldUserGreeting == null) {
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldUserGreeting);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldUserGreeting = matcher;
            }

            return _matcherWorldUserGreeting;
        }
    }

    static IMatcher<WorldEntity> _matcherWorldUserGreeting;

    /// 已经修改名次数
    public static IMatcher<WorldEntity> WorldUserNickChangeCount {
        // Matches by presence of WorldUserNickChangeCount, so a count of zero still matches.
        get {
            if (_matcherWorldUserNickChangeCount == null) {
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldUserNickChangeCount);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldUserNickChangeCount = matcher;
            }

            return _matcherWorldUserNickChangeCount;
        }
    }

    static IMatcher<WorldEntity> _matcherWorldUserNickChangeCount;

    /// 昵称
    public static IMatcher<WorldEntity> WorldUserNickName {
        // Selects entities with WorldUserNickName regardless of the name stored, including an
        // empty one.
        get {
            if (_matcherWorldUserNickName == null) {
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldUserNickName);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldUserNickName = matcher;
            }

            return _matcherWorldUserNickName;
        }
    }

    static IMatcher<WorldEntity> _matcherWorldUserNickName;

    /// 自身登录用户相关的实体，允许在服务器push阶段改写数据
    public static IMatcher<WorldEntity> WorldUserOwned {
        // WorldUserOwned and WorldUserSelf use different indices, so an entity must hold each
        // component to appear in that matcher's groups.
        get {
            if (_matcherWorldUserOwned == null) {
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldUserOwned);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldUserOwned = matcher;
            }

            return _matcherWorldUserOwned;
        }
    }

    static IMatcher<WorldEntity> _matcherWorldUserOwned;

    /// 头像边框
    public static IMatcher<WorldEntity> WorldUserPortrait {
        // Matches presence of WorldUserPortrait by its own lookup index.
        get {
            if (_matcherWorldUserPortrait == null) {
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldUserPortrait);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldUserPortrait = matcher;
            }

            return _matcherWorldUserPortrait;
        }
    }

    static IMatcher<WorldEntity> _matcherWorldUserPortrait;

    /// 自身登录用户相关的实体，会被弹出和服务器记录相关状态
    public static IMatcher<WorldEntity> WorldUserSelf {
        // Same lazy build for WorldUserSelf. Use AllOf(WorldUserSelf, WorldUserNickName) to select
        // entities that have both components.
        get {
            if (_matcherWorldUserSelf == null) {
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldUserSelf);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldUserSelf = matcher;
            }

            return _matcherWorldUserSelf;
        }
    }

    static IMatcher<WorldEntity> _matcherWorldUserSelf;

    /// 记录CRN的类型
    public static IMatcher<WorldEntity> WorldVaultCrnType {
        // Matches any entity holding WorldVaultCrnType, whatever type it records.
        get {
            if (_matcherWorldVaultCrnType == null) {
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldVaultCrnType);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldVaultCrnType = matcher;
            }

            return _matcherWorldVaultCrnType;
        }
    }

    static IMatcher<WorldEntity> _matcherWorldVaultCrnType;

    /// 系统用，角色系列道具系统
    public static IMatcher<WorldEntity> WorldVaultUnitForERPs {
        // Single-index matcher for WorldVaultUnitForERPs, cached after first use like the rest.
        get {
            if (_matcherWorldVaultUnitForERPs == null) {
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldVaultUnitForERPs);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldVaultUnitForERPs = matcher;
            }

            return _matcherWorldVaultUnitForERPs;
        }
    }

    static IMatcher<WorldEntity> _matcherWorldVaultUnitForERPs;

    /// 临时变量
    public static IMatcher<WorldEntity> WorldVaultValue {
        // Matches entities that currently hold WorldVaultValue. If the component is later removed,
        // the entity drops out of groups built from this matcher.
        get {
            if (_matcherWorldVaultValue == null) {
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldVaultValue);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldVaultValue = matcher;
            }

            return _matcherWorldVaultValue;
        }
    }

    static IMatcher<WorldEntity> _matcherWorldVaultValue;

    /// <summary>
    /// Matches holders of WorldWSAnyPlayCountListener, independently of whether they also have
    /// WorldWSPlayCount.
    /// </summary>
    public static IMatcher<WorldEntity> WorldWSAnyPlayCountListener {
        get {
            if (_matcherWorldWSAnyPlayCountListener == null) {
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldWSAnyPlayCountListener);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldWSAnyPlayCountListener = matcher;
            }

            return _matcherWorldWSAnyPlayCountListener;
        }
    }

    static IMatcher<WorldEntity> _matcherWorldWSAnyPlayCountListener;

    /// 已经游玩总计次数
    public static IMatcher<WorldEntity> WorldWSPlayCount {
        // Checks only for WorldWSPlayCount, so an entity with a play count of zero still matches.
        get {
            if (_matcherWorldWSPlayCount == null) {
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldWSPlayCount);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldWSPlayCount = matcher;
            }

            return _matcherWorldWSPlayCount;
        }
    }

    static IMatcher<WorldEntity> _matcherWorldWSPlayCount;

    /// 可以对应的key
    public static IMatcher<WorldEntity> WorldWSPlayKey {
        // Selects by the WorldWSPlayKey component; combine it with WorldWSPlayCount through AllOf
        // to require both.
        get {
            if (_matcherWorldWSPlayKey == null) {
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldWSPlayKey);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldWSPlayKey = matcher;
            }

            return _matcherWorldWSPlayKey;
        }
    }

    static IMatcher<WorldEntity> _matcherWorldWSPlayKey;

    /// 游戏服务器信息
    public static IMatcher<WorldEntity> WorldWorldInstService {
        // Last cached matcher in the class, built like the others from the WorldWorldInstService
        // index.
        get {
            if (_matcherWorldWorldInstService == null) {
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldWorldInstService);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldWorldInstService = matcher;
            }

            return _matcherWorldWorldInstService;
        }
    }

    /// <summary>
    /// Backing cache for WorldWorldInstService; null until its getter first runs.
    /// </summary>
    static IMatcher<WorldEntity> _matcherWorldWorldInstService;

    /// <summary>
    /// Builds a fresh, uncached matcher on every call from raw component indices such as
    /// WorldComponentsLookup.WorldUserNickName; unlike the properties, it sets no componentNames
    /// here.
    /// </summary>
    public static IAllOfMatcher<WorldEntity> AllOf(params int[] indices)
    {
        return Matcher<WorldEntity>.AllOf(indices);
    }

    /// <summary>
    /// Merges the indices of the given matchers into one all-of matcher, so AllOf(WorldUserSelf,
    /// WorldUserNickName) matches entities holding both components. Entitas expects each argument
    /// to cover one component, as every property above does.
    /// </summary>
    public static IAllOfMatcher<WorldEntity> AllOf(params IMatcher<WorldEntity>[] matchers) {
        return Matcher<WorldEntity>.AllOf(matchers);
    }

    /// <summary>
    /// An entity matches if it has at least one of the listed components, so an entity holding both
    /// still matches.
    /// </summary>
    public static IAnyOfMatcher<WorldEntity> AnyOf(params int[] indices)
    {
        return Matcher<WorldEntity>.AnyOf(indices);
    }

    /// <summary>
    /// Matcher-based form of AnyOf; the returned interface lets the library's NoneOf narrow the
    /// result further.
    /// </summary>
    public static IAnyOfMatcher<WorldEntity> AnyOf(params IMatcher<WorldEntity>[] matchers) {
        return Matcher<WorldEntity>.AnyOf(matchers);
    }
}
