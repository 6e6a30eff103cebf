/*
 * Declares one Entitas component per listener kind: a sealed class whose only state is a public
 * List typed to a matching listener interface, so a single entity can carry many listeners of that
 * kind. The classes hold no logic and impose no order of calls; each only stores its list for
 * other code to fill and read. Every class is marked DontGenerate(false), which asks the Entitas
 * code generator not to emit its usual component code for it.
 */
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// Level and UILevel use separate component types and separate interfaces, so a listener added to
/// one list is not seen through the other, and an entity may hold both lists at once.
/// </summary>
[DontGenerate(false)]
public sealed class WorldHeroGrowthAnyLevelListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IWorldHeroGrowthAnyLevelListener> value; }
[DontGenerate(false)]
public sealed class WorldHeroGrowthAnyUILevelListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IWorldHeroGrowthAnyUILevelListener> value; }
/// <summary>
/// Entitas lets an entity hold at most one component of each type, so listeners go in a List rather
/// than one field per listener; a second listener is appended to this list, not added as another
/// component.
/// </summary>
[DontGenerate(false)]
public sealed class WorldHeroRecordAnyConnDayCountListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IWorldHeroRecordAnyConnDayCountListener> value; }
[DontGenerate(false)]
public sealed class WorldHeroRecordAnyConnTimeListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IWorldHeroRecordAnyConnTimeListener> value; }
/// <summary>
/// The shop lists from here through VipPoint share one shape. Each list's element type is its own
/// interface, so an object must implement that exact interface to be stored, and the compiler
/// rejects a mismatched listener.
/// </summary>
[DontGenerate(false)]
public sealed class WorldHeroShopAnyAbyssWorldTakenListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IWorldHeroShopAnyAbyssWorldTakenListener> value; }
[DontGenerate(false)]
public sealed class WorldHeroShopAnyAbyssWorldUnlockListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IWorldHeroShopAnyAbyssWorldUnlockListener> value; }
/// <summary>
/// InAppCent and InAppCount are distinct types despite the close names. Putting a listener in the
/// wrong list compiles only if the object also implements that other interface.
/// </summary>
[DontGenerate(false)]
public sealed class WorldHeroShopAnyInAppCentListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IWorldHeroShopAnyInAppCentListener> value; }
[DontGenerate(false)]
public sealed class WorldHeroShopAnyInAppCountListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IWorldHeroShopAnyInAppCountListener> value; }
[DontGenerate(false)]
public sealed class WorldHeroShopAnyInAppMailCountListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IWorldHeroShopAnyInAppMailCountListener> value; }
[DontGenerate(false)]
public sealed class WorldHeroShopAnySpeWorldTakenListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IWorldHeroShopAnySpeWorldTakenListener> value; }
[DontGenerate(false)]
public sealed class WorldHeroShopAnySpeWorldUnlockListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IWorldHeroShopAnySpeWorldUnlockListener> value; }
/// <summary>
/// List allows duplicates, so adding the same listener twice keeps two entries. List.Remove then
/// drops only the first match and leaves one behind; RemoveAll clears both.
/// </summary>
[DontGenerate(false)]
public sealed class WorldHeroShopAnyVipLevelListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IWorldHeroShopAnyVipLevelListener> value; }
[DontGenerate(false)]
public sealed class WorldHeroShopAnyVipPointListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IWorldHeroShopAnyVipPointListener> value; }
/// <summary>
/// The idle stack lists run from here to StackSeconds. Each is a separate component, so replacing
/// one list leaves the others untouched.
/// </summary>
[DontGenerate(false)]
public sealed class WorldIdleStackAnyBuyCountListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IWorldIdleStackAnyBuyCountListener> value; }
[DontGenerate(false)]
public sealed class WorldIdleStackAnyDiamondNumListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IWorldIdleStackAnyDiamondNumListener> value; }
[DontGenerate(false)]
public sealed class WorldIdleStackAnyFreeCountListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IWorldIdleStackAnyFreeCountListener> value; }
[DontGenerate(false)]
public sealed class WorldIdleStackAnyHeroExpListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IWorldIdleStackAnyHeroExpListener> value; }
/// <summary>
/// value is a reference. Assigning the same List to two components makes them share it, so an
/// append through one shows up through the other.
/// </summary>
[DontGenerate(false)]
public sealed class WorldIdleStackAnyIdleRewardTimeListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IWorldIdleStackAnyIdleRewardTimeListener> value; }
[DontGenerate(false)]
public sealed class WorldIdleStackAnyLastMarqueeTimeListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IWorldIdleStackAnyLastMarqueeTimeListener> value; }
[DontGenerate(false)]
public sealed class WorldIdleStackAnyLastStackTimeListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IWorldIdleStackAnyLastStackTimeListener> value; }
/// <summary>
/// A List keeps insertion order, so listeners in value stay in the order they were appended, and
/// any walk over the list meets them in that order.
/// </summary>
[DontGenerate(false)]
public sealed class WorldIdleStackAnyMarqueeQueueListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IWorldIdleStackAnyMarqueeQueueListener> value; }
[DontGenerate(false)]
public sealed class WorldIdleStackAnyQuickHeroExpListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IWorldIdleStackAnyQuickHeroExpListener> value; }
[DontGenerate(false)]
public sealed class WorldIdleStackAnyStackCountListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IWorldIdleStackAnyStackCountListener> value; }
[DontGenerate(false)]
public sealed class WorldIdleStackAnyStackSecondsListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IWorldIdleStackAnyStackSecondsListener> value; }
/// <summary>
/// No constructor or initializer sets value, so it is null on a fresh instance. Appending to it
/// before a list is assigned throws NullReferenceException.
/// </summary>
[DontGenerate(false)]
public sealed class WorldIncidentAnyAddListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IWorldIncidentAnyAddListener> value; }
[DontGenerate(false)]
public sealed class WorldIncidentAnyIDListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IWorldIncidentAnyIDListener> value; }
[DontGenerate(false)]
public sealed class WorldIncidentAnyRecordListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IWorldIncidentAnyRecordListener> value; }
/// <summary>
/// AbyssBuff and Abyss are separate components. The two lists share no elements unless the same
/// object is appended to both.
/// </summary>
[DontGenerate(false)]
public sealed class WorldInfiDgnAnyAbyssBuffListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IWorldInfiDgnAnyAbyssBuffListener> value; }
[DontGenerate(false)]
public sealed class WorldInfiDgnAnyAbyssListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IWorldInfiDgnAnyAbyssListener> value; }
/// <summary>
/// Adding to or removing from one of these lists while a foreach walks it throws
/// InvalidOperationException. Changes made during a walk need a copy of the list or an index loop.
/// </summary>
[DontGenerate(false)]
public sealed class WorldInvenAnyItemCountListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IWorldInvenAnyItemCountListener> value; }
[DontGenerate(false)]
public sealed class WorldInvenAnyItemForInvenListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IWorldInvenAnyItemForInvenListener> value; }
[DontGenerate(false)]
public sealed class WorldInvenAnyItemIDListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IWorldInvenAnyItemIDListener> value; }
/// <summary>
/// These listener components live in the World-prefixed family like the rest; the segment after
/// World in each name has no effect on behaviour here.
/// </summary>
[DontGenerate(false)]
public sealed class WorldListenerAnyVaultCurrencyListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IWorldListenerAnyVaultCurrencyListener> value; }
[DontGenerate(false)]
public sealed class WorldMainDungeonAnyZoneListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IWorldMainDungeonAnyZoneListener> value; }
/// <summary>
/// From here on, some names lack the Any segment, such as MarketPrdInst and OfficeSearchSlot. In
/// this file they differ from the Any ones only in name and interface type, and each holds a list
/// in the same way.
/// </summary>
[DontGenerate(false)]
public sealed class WorldMarketPrdInstListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IWorldMarketPrdInstListener> value; }
[DontGenerate(false)]
public sealed class WorldOfficeSearchSlotListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IWorldOfficeSearchSlotListener> value; }
/// <summary>
/// InitState and UnitEids are separate types, so an entity can carry either list, both, or neither.
/// </summary>
[DontGenerate(false)]
public sealed class WorldPartyAnyInitStateListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IWorldPartyAnyInitStateListener> value; }
[DontGenerate(false)]
public sealed class WorldPartyUnitEidsListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IWorldPartyUnitEidsListener> value; }
[DontGenerate(false)]
public sealed class WorldPassiveEffectAnyInstListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IWorldPassiveEffectAnyInstListener> value; }
/// <summary>
/// EarnValu and ServerResp keep their names as written. Each component name matches its interface
/// name, and renaming one side alone breaks compilation.
/// </summary>
[DontGenerate(false)]
public sealed class WorldProxyAnyEarnValuListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IWorldProxyAnyEarnValuListener> value; }
[DontGenerate(false)]
public sealed class WorldProxyAnyServerRespListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IWorldProxyAnyServerRespListener> value; }
[DontGenerate(false)]
public sealed class WorldQuestAnyInstsListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IWorldQuestAnyInstsListener> value; }
/// <summary>
/// Counts and ID sit in two components, so an object listening to both must be appended to both
/// lists.
/// </summary>
[DontGenerate(false)]
public sealed class WorldRacAnyCountsListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IWorldRacAnyCountsListener> value; }
[DontGenerate(false)]
public sealed class WorldRacAnyIDListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IWorldRacAnyIDListener> value; }
/// <summary>
/// The Any and non-Any TopOrder components hold lists of two different interfaces. One object can
/// sit in both only if it implements both, and removing it from one leaves it in the other.
/// </summary>
[DontGenerate(false)]
public sealed class WorldRankAnyTopOrderListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IWorldRankAnyTopOrderListener> value; }
[DontGenerate(false)]
public sealed class WorldRankTopOrderListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IWorldRankTopOrderListener> value; }
/// <summary>
/// Guid, OfferBought, UserSetEffect and MCItemID each get their own list type; none of them can
/// hold a listener meant for another.
/// </summary>
[DontGenerate(false)]
public sealed class WorldRelicAnyGuidListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IWorldRelicAnyGuidListener> value; }
[DontGenerate(false)]
public sealed class WorldRelicAnyOfferBoughtListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IWorldRelicAnyOfferBoughtListener> value; }
[DontGenerate(false)]
public sealed class WorldRelicAnyUserSetEffectListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IWorldRelicAnyUserSetEffectListener> value; }
[DontGenerate(false)]
public sealed class WorldRelicMCItemIDListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IWorldRelicMCItemIDListener> value; }
/// <summary>
/// The six shop lists, from CRM to Subscr, follow the same pattern. Because each class is sealed,
/// no derived class can be passed off as a different component type.
/// </summary>
[DontGenerate(false)]
public sealed class WorldShopAnyCRMListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IWorldShopAnyCRMListener> value; }
[DontGenerate(false)]
public sealed class WorldShopAnyDisplayListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IWorldShopAnyDisplayListener> value; }
[DontGenerate(false)]
public sealed class WorldShopAnyPassListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IWorldShopAnyPassListener> value; }
[DontGenerate(false)]
public sealed class WorldShopAnyPassReqListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IWorldShopAnyPassReqListener> value; }
[DontGenerate(false)]
public sealed class WorldShopAnyShopPrdListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IWorldShopAnyShopPrdListener> value; }
[DontGenerate(false)]
public sealed class WorldShopAnySubscrListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IWorldShopAnySubscrListener> value; }
/// <summary>
/// The Any and non-Any PlayerInfo lists work like the two TopOrder lists: separate interfaces,
/// separate components, separate membership.
/// </summary>
[DontGenerate(false)]
public sealed class WorldSocialAnyPlayerInfoListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IWorldSocialAnyPlayerInfoListener> value; }
[DontGenerate(false)]
public sealed class WorldSocialPlayerInfoListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IWorldSocialPlayerInfoListener> value; }
/// <summary>
/// StoryBookState has a single list with no Any twin in this file.
/// </summary>
[DontGenerate(false)]
public sealed class WorldStoryBookStateListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IWorldStoryBookStateListener> value; }
/// <summary>
/// From here to the end there is one component per UI stat. The AD and AP series mirror each other:
/// Amp, Def, DmgReduce, Dod, Hit, IgnoreDef, Pene and Res plus a bare entry, nine lists each.
/// </summary>
[DontGenerate(false)]
public sealed class WorldUIStatADAmpListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IWorldUIStatADAmpListener> value; }
[DontGenerate(false)]
public sealed class WorldUIStatADDefListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IWorldUIStatADDefListener> value; }
[DontGenerate(false)]
public sealed class WorldUIStatADDmgReduceListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IWorldUIStatADDmgReduceListener> value; }
[DontGenerate(false)]
public sealed class WorldUIStatADDodListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IWorldUIStatADDodListener> value; }
[DontGenerate(false)]
public sealed class WorldUIStatADHitListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IWorldUIStatADHitListener> value; }
[DontGenerate(false)]
public sealed class WorldUIStatADIgnoreDefListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IWorldUIStatADIgnoreDefListener> value; }
/// <summary>
/// The bare AD list is separate from every suffixed AD list around it; a listener stored here is
/// not in ADAmp or ADPene.
/// </summary>
[DontGenerate(false)]
public sealed class WorldUIStatADListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IWorldUIStatADListener> value; }
[DontGenerate(false)]
public sealed class WorldUIStatADPeneListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IWorldUIStatADPeneListener> value; }
[DontGenerate(false)]
public sealed class WorldUIStatADResListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IWorldUIStatADResListener> value; }
/// <summary>
/// The AP series starts here, in the same order as the AD series, so a new stat added to one series
/// has no counterpart in the other until it is declared there too.
/// </summary>
[DontGenerate(false)]
public sealed class WorldUIStatAPAmpListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IWorldUIStatAPAmpListener> value; }
[DontGenerate(false)]
public sealed class WorldUIStatAPDefListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IWorldUIStatAPDefListener> value; }
[DontGenerate(false)]
public sealed class WorldUIStatAPDmgReduceListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IWorldUIStatAPDmgReduceListener> value; }
[DontGenerate(false)]
public sealed class WorldUIStatAPDodListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IWorldUIStatAPDodListener> value; }
[DontGenerate(false)]
public sealed class WorldUIStatAPHitListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IWorldUIStatAPHitListener> value; }
[DontGenerate(false)]
public sealed class WorldUIStatAPIgnoreDefListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IWorldUIStatAPIgnoreDefListener> value; }
[DontGenerate(false)]
public sealed class WorldUIStatAPListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IWorldUIStatAPListener> value; }
[DontGenerate(false)]
public sealed class WorldUIStatAPPeneListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IWorldUIStatAPPeneListener> value; }
[DontGenerate(false)]
public sealed class WorldUIStatAPResListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IWorldUIStatAPResListener> value; }
/// <summary>
/// AtkDelay, AtkRange and Cooltime stand outside the AD and AP series, with one list each.
/// </summary>
[DontGenerate(false)]
public sealed class WorldUIStatAtkDelayListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IWorldUIStatAtkDelayListener> value; }
[DontGenerate(false)]
public sealed class WorldUIStatAtkRangeListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IWorldUIStatAtkRangeListener> value; }
[DontGenerate(false)]
public sealed class WorldUIStatCooltimeListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IWorldUIStatCooltimeListener> value; }
[DontGenerate(false)]
public sealed class WorldUIStatCriDmgListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IWorldUIStatCriDmgListener> value; }
/// <summary>
/// CriDmg_P is a separate type from CriDmg, and the underscore is part of both its component name
/// and its interface name.
/// </summary>
[DontGenerate(false)]
public sealed class WorldUIStatCriDmg_PListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IWorldUIStatCriDmg_PListener> value; }
[DontGenerate(false)]
public sealed class WorldUIStatCriRateListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IWorldUIStatCriRateListener> value; }
/// <summary>
/// CridRes keeps this spelling; in this code it is a type of its own, unrelated to CriRate or
/// CriDmg.
/// </summary>
[DontGenerate(false)]
public sealed class WorldUIStatCridResListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IWorldUIStatCridResListener> value; }
/// <summary>
/// HP is the last list. Like the rest, it is sealed, has one public field and no logic, so the
/// class itself enforces no rule on who adds or removes listeners.
/// </summary>
[DontGenerate(false)]
public sealed class WorldUIStatHPListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IWorldUIStatHPListener> value; }
