public sealed partial class WorldContext : Entitas.Context<WorldEntity>, GameData.JsonObject.IUnlockState {

		/// <summary>
		/// Fetches the group for this matcher and returns its single entity. Entitas caches one
		/// group per matcher, so repeated calls reuse the same group. The result is null when
		/// nothing matches, and GetSingleEntity throws if two or more entities carry the component,
		/// so the code treats this component as unique within the context.
		/// </summary>
		public WorldEntity worldHeroShopInAppCountEntity { get { return GetGroup(WorldMatcher.WorldHeroShopInAppCount).GetSingleEntity(); } }
		/// <summary>
		/// Reads straight through the entity with no null check. If no InAppCount entity exists,
		/// this throws NullReferenceException, so test hasWorldHeroShopInAppCount first or use
		/// ReplaceWorldHeroShopInAppCount to make sure the entity exists.
		/// </summary>
		public World.Hero.Shop.InAppCountComponent worldHeroShopInAppCount { get { return worldHeroShopInAppCountEntity.worldHeroShopInAppCount; } }
		/// <summary>
		/// Doing the group lookup is the only way to test for the entity here. Because it goes
		/// through GetSingleEntity, it also throws, rather than returning true, when duplicates
		/// exist.
		/// </summary>
		public bool hasWorldHeroShopInAppCount { get { return worldHeroShopInAppCountEntity != null; } }

		/// <summary>
		/// Creates the holder entity for the first value only. It returns the new entity so the
		/// caller can add more to it or keep a reference without another group lookup.
		/// </summary>
		public WorldEntity SetWorldHeroShopInAppCount(int newValue) {
			// This guard keeps the component unique. Without it a second entity would be created,
			// and every later read of worldHeroShopInAppCountEntity would throw from
			// GetSingleEntity instead of returning a value.
			if (hasWorldHeroShopInAppCount) {
				throw new Entitas.EntitasException("Could not set WorldHeroShopInAppCount!\n" + this + " already has an entity with World.Hero.Shop.InAppCountComponent!",
					"You should check if the context already has a worldHeroShopInAppCountEntity before setting it or use context.ReplaceWorldHeroShopInAppCount().");
			}
			// Each Set makes a fresh entity that carries just this one component. The component's
			// presence and the entity's lifetime therefore start together.
			var entity = CreateEntity();
			entity.AddWorldHeroShopInAppCount(newValue);
			return entity;
		}

		/// <summary>
		/// Works as an upsert. For example, with no entity present,
		/// ReplaceWorldHeroShopInAppCount(2) goes through Set and creates one holding 2. A later
		/// call with 5 finds that entity and updates it to 5 without creating a second one.
		/// </summary>
		public void ReplaceWorldHeroShopInAppCount(int newValue) {
			var entity = worldHeroShopInAppCountEntity;
			if (entity == null) {
				entity = SetWorldHeroShopInAppCount(newValue);
			} else {
				// Updating in place keeps the same entity, so references to it held elsewhere stay
				// valid. Entitas raises its component-replaced event here, which groups and
				// reactive systems watching this matcher observe.
				entity.ReplaceWorldHeroShopInAppCount(newValue);
			}
		}

		/// <summary>
		/// Removal destroys the whole holder entity, not just the component. That drops anything
		/// else later attached to the same entity.
		/// </summary>
		public void RemoveWorldHeroShopInAppCount() {
			// There is no existence check here, so calling this when no InAppCount entity exists
			// throws NullReferenceException.
			worldHeroShopInAppCountEntity.Destroy();
		}
		/// <summary>
		/// InAppMailCount lives on its own entity, found through its own matcher. Changing
		/// InAppCount never touches this value, and the reverse is also true.
		/// </summary>
		public WorldEntity worldHeroShopInAppMailCountEntity { get { return GetGroup(WorldMatcher.WorldHeroShopInAppMailCount).GetSingleEntity(); } }
		public World.Hero.Shop.InAppMailCountComponent worldHeroShopInAppMailCount { get { return worldHeroShopInAppMailCountEntity.worldHeroShopInAppMailCount; } }
		public bool hasWorldHeroShopInAppMailCount { get { return worldHeroShopInAppMailCountEntity != null; } }

		public WorldEntity SetWorldHeroShopInAppMailCount(int newValue) {
			if (hasWorldHeroShopInAppMailCount) {
				// The exception text embeds the context's ToString output and names
				// ReplaceWorldHeroShopInAppMailCount as the non-throwing alternative.
				throw new Entitas.EntitasException("Could not set WorldHeroShopInAppMailCount!\n" + this + " already has an entity with World.Hero.Shop.InAppMailCountComponent!",
					"You should check if the context already has a worldHeroShopInAppMailCountEntity before setting it or use context.ReplaceWorldHeroShopInAppMailCount().");
			}
			var entity = CreateEntity();
			entity.AddWorldHeroShopInAppMailCount(newValue);
			return entity;
		}

		public void ReplaceWorldHeroShopInAppMailCount(int newValue) {
			// The entity is looked up once and reused for the branch, so only one group lookup
			// happens per call.
			var entity = worldHeroShopInAppMailCountEntity;
			if (entity == null) {
				entity = SetWorldHeroShopInAppMailCount(newValue);
			} else {
				entity.ReplaceWorldHeroShopInAppMailCount(newValue);
			}
		}

		/// <summary>
		/// The caller must know the entity exists, because a missing one makes this dereference
		/// null.
		/// </summary>
		public void RemoveWorldHeroShopInAppMailCount() {
			worldHeroShopInAppMailCountEntity.Destroy();
		}
		/// <summary>
		/// SpeWorldTaken holds a HashSet&lt;int&gt; rather than a scalar. The set can therefore be
		/// changed through the returned component without any Replace call.
		/// </summary>
		public WorldEntity worldHeroShopSpeWorldTakenEntity { get { return GetGroup(WorldMatcher.WorldHeroShopSpeWorldTaken).GetSingleEntity(); } }
		public World.Hero.Shop.SpeWorldTakenComponent worldHeroShopSpeWorldTaken { get { return worldHeroShopSpeWorldTakenEntity.worldHeroShopSpeWorldTaken; } }
		public bool hasWorldHeroShopSpeWorldTaken { get { return worldHeroShopSpeWorldTakenEntity != null; } }

		/// <summary>
		/// Nothing here checks newValue, so a null set is handed to AddWorldHeroShopSpeWorldTaken
		/// as it stands.
		/// </summary>
		public WorldEntity SetWorldHeroShopSpeWorldTaken(System.Collections.Generic.HashSet<int> newValue) {
			if (hasWorldHeroShopSpeWorldTaken) {
				throw new Entitas.EntitasException("Could not set WorldHeroShopSpeWorldTaken!\n" + this + " already has an entity with World.Hero.Shop.SpeWorldTakenComponent!",
					"You should check if the context already has a worldHeroShopSpeWorldTakenEntity before setting it or use context.ReplaceWorldHeroShopSpeWorldTaken().");
			}
			var entity = CreateEntity();
			entity.AddWorldHeroShopSpeWorldTaken(newValue);
			return entity;
		}

		/// <summary>
		/// Replace follows the same create-or-update rule as the int counters. The only difference
		/// is that the value is a set reference rather than a number.
		/// </summary>
		public void ReplaceWorldHeroShopSpeWorldTaken(System.Collections.Generic.HashSet<int> newValue) {
			var entity = worldHeroShopSpeWorldTakenEntity;
			if (entity == null) {
				// This branch runs only when no holder exists, so the duplicate guard in Set
				// cannot trip here.
				entity = SetWorldHeroShopSpeWorldTaken(newValue);
			} else {
				entity.ReplaceWorldHeroShopSpeWorldTaken(newValue);
			}
		}

		public void RemoveWorldHeroShopSpeWorldTaken() {
			worldHeroShopSpeWorldTakenEntity.Destroy();
		}
		/// <summary>
		/// SpeWorldUnlock is a separate singleton from SpeWorldTaken even though both hold int
		/// sets. Each one has its own entity, matcher and lifetime.
		/// </summary>
		public WorldEntity worldHeroShopSpeWorldUnlockEntity { get { return GetGroup(WorldMatcher.WorldHeroShopSpeWorldUnlock).GetSingleEntity(); } }
		public World.Hero.Shop.SpeWorldUnlockComponent worldHeroShopSpeWorldUnlock { get { return worldHeroShopSpeWorldUnlockEntity.worldHeroShopSpeWorldUnlock; } }
		public bool hasWorldHeroShopSpeWorldUnlock { get { return worldHeroShopSpeWorldUnlockEntity != null; } }

		/// <summary>
		/// A second Set throws even if the new set holds the same ints as the stored one, because
		/// the guard checks only that the entity exists.
		/// </summary>
		public WorldEntity SetWorldHeroShopSpeWorldUnlock(System.Collections.Generic.HashSet<int> newValue) {
			if (hasWorldHeroShopSpeWorldUnlock) {
				throw new Entitas.EntitasException("Could not set WorldHeroShopSpeWorldUnlock!\n" + this + " already has an entity with World.Hero.Shop.SpeWorldUnlockComponent!",
					"You should check if the context already has a worldHeroShopSpeWorldUnlockEntity before setting it or use context.ReplaceWorldHeroShopSpeWorldUnlock().");
			}
			var entity = CreateEntity();
			entity.AddWorldHeroShopSpeWorldUnlock(newValue);
			return entity;
		}

		/// <summary>
		/// Passing the very set already stored still goes through the entity's Replace, so the
		/// replaced event fires even though the reference is unchanged.
		/// </summary>
		public void ReplaceWorldHeroShopSpeWorldUnlock(System.Collections.Generic.HashSet<int> newValue) {
			var entity = worldHeroShopSpeWorldUnlockEntity;
			if (entity == null) {
				entity = SetWorldHeroShopSpeWorldUnlock(newValue);
			} else {
				entity.ReplaceWorldHeroShopSpeWorldUnlock(newValue);
			}
		}

		/// <summary>
		/// Destroying this entity leaves SpeWorldTaken untouched, since that value lives on a
		/// different entity.
		/// </summary>
		public void RemoveWorldHeroShopSpeWorldUnlock() {
			worldHeroShopSpeWorldUnlockEntity.Destroy();
		}
		/// <summary>
		/// VipLevel and VipPoint are independent singletons. Code that must change both calls two
		/// Replace methods, and a reader running between those calls can see one updated and the
		/// other not.
		/// </summary>
		public WorldEntity worldHeroShopVipLevelEntity { get { return GetGroup(WorldMatcher.WorldHeroShopVipLevel).GetSingleEntity(); } }
		public World.Hero.Shop.VipLevelComponent worldHeroShopVipLevel { get { return worldHeroShopVipLevelEntity.worldHeroShopVipLevel; } }
		public bool hasWorldHeroShopVipLevel { get { return worldHeroShopVipLevelEntity != null; } }

		/// <summary>
		/// The int is stored as given, and no range check happens here, so negative or zero levels
		/// pass through unchanged.
		/// </summary>
		public WorldEntity SetWorldHeroShopVipLevel(int newValue) {
			if (hasWorldHeroShopVipLevel) {
				throw new Entitas.EntitasException("Could not set WorldHeroShopVipLevel!\n" + this + " already has an entity with World.Hero.Shop.VipLevelComponent!",
					"You should check if the context already has a worldHeroShopVipLevelEntity before setting it or use context.ReplaceWorldHeroShopVipLevel().");
			}
			var entity = CreateEntity();
			entity.AddWorldHeroShopVipLevel(newValue);
			return entity;
		}

		/// <summary>
		/// The first call on a fresh context creates the VipLevel entity. Later calls only update
		/// it, so the entity count for this matcher stays at one.
		/// </summary>
		public void ReplaceWorldHeroShopVipLevel(int newValue) {
			var entity = worldHeroShopVipLevelEntity;
			if (entity == null) {
				entity = SetWorldHeroShopVipLevel(newValue);
			} else {
				entity.ReplaceWorldHeroShopVipLevel(newValue);
			}
		}

		public void RemoveWorldHeroShopVipLevel() {
			worldHeroShopVipLevelEntity.Destroy();
		}
		/// <summary>
		/// The VipPoint accessor and the has-check each perform their own group lookup, so reading
		/// both costs two lookups.
		/// </summary>
		public WorldEntity worldHeroShopVipPointEntity { get { return GetGroup(WorldMatcher.WorldHeroShopVipPoint).GetSingleEntity(); } }
		public World.Hero.Shop.VipPointComponent worldHeroShopVipPoint { get { return worldHeroShopVipPointEntity.worldHeroShopVipPoint; } }
		public bool hasWorldHeroShopVipPoint { get { return worldHeroShopVipPointEntity != null; } }

		public WorldEntity SetWorldHeroShopVipPoint(int newValue) {
			if (hasWorldHeroShopVipPoint) {
				throw new Entitas.EntitasException("Could not set WorldHeroShopVipPoint!\n" + this + " already has an entity with World.Hero.Shop.VipPointComponent!",
					"You should check if the context already has a worldHeroShopVipPointEntity before setting it or use context.ReplaceWorldHeroShopVipPoint().");
			}
			var entity = CreateEntity();
			entity.AddWorldHeroShopVipPoint(newValue);
			return entity;
		}

		/// <summary>
		/// For example, if VipPoint holds 40, ReplaceWorldHeroShopVipPoint(55) stores 55 on the
		/// same entity. The method does not add the new value to the old one; any sum must be
		/// computed by the caller before the call.
		/// </summary>
		public void ReplaceWorldHeroShopVipPoint(int newValue) {
			var entity = worldHeroShopVipPointEntity;
			if (entity == null) {
				entity = SetWorldHeroShopVipPoint(newValue);
			} else {
				entity.ReplaceWorldHeroShopVipPoint(newValue);
			}
		}

		public void RemoveWorldHeroShopVipPoint() {
			worldHeroShopVipPointEntity.Destroy();
		}
		/// <summary>
		/// Village Opens holds a List&lt;string&gt;. Unlike the HashSet-based components above, a
		/// list keeps insertion order and allows the same string twice.
		/// </summary>
		public WorldEntity worldHeroVillageOpensEntity { get { return GetGroup(WorldMatcher.WorldHeroVillageOpens).GetSingleEntity(); } }
		public World.Hero.Village.OpensComponent worldHeroVillageOpens { get { return worldHeroVillageOpensEntity.worldHeroVillageOpens; } }
		public bool hasWorldHeroVillageOpens { get { return worldHeroVillageOpensEntity != null; } }

		/// <summary>
		/// The list is passed on as it stands, with no null, emptiness or duplicate check. An empty
		/// list still creates the entity, so hasWorldHeroVillageOpens becomes true.
		/// </summary>
		public WorldEntity SetWorldHeroVillageOpens(System.Collections.Generic.List<string> newValue) {
			if (hasWorldHeroVillageOpens) {
				throw new Entitas.EntitasException("Could not set WorldHeroVillageOpens!\n" + this + " already has an entity with World.Hero.Village.OpensComponent!",
					"You should check if the context already has a worldHeroVillageOpensEntity before setting it or use context.ReplaceWorldHeroVillageOpens().");
			}
			var entity = CreateEntity();
			entity.AddWorldHeroVillageOpens(newValue);
			return entity;
		}

		public void ReplaceWorldHeroVillageOpens(System.Collections.Generic.List<string> newValue) {
			var entity = worldHeroVillageOpensEntity;
			if (entity == null) {
				entity = SetWorldHeroVillageOpens(newValue);
			} else {
				entity.ReplaceWorldHeroVillageOpens(newValue);
			}
		}

		/// <summary>
		/// This removes the entity; it does not clear the list. After the call,
		/// hasWorldHeroVillageOpens is false and the component getter throws.
		/// </summary>
		public void RemoveWorldHeroVillageOpens() {
			worldHeroVillageOpensEntity.Destroy();
		}
		/// <summary>
		/// The IdleStack counters (BuyCount, DiamondNum, FreeCount, StackCount) each live on their
		/// own singleton entity and are accessed the same way as the shop counters.
		/// </summary>
		public WorldEntity worldIdleStackBuyCountEntity { get { return GetGroup(WorldMatcher.WorldIdleStackBuyCount).GetSingleEntity(); } }
		public World.IdleStack.BuyCountComponent worldIdleStackBuyCount { get { return worldIdleStackBuyCountEntity.worldIdleStackBuyCount; } }
		public bool hasWorldIdleStackBuyCount { get { return worldIdleStackBuyCountEntity != null; } }

		/// <summary>
		/// The int is stored without clamping, so decrementing logic elsewhere must keep it in
		/// whatever range it needs.
		/// </summary>
		public WorldEntity SetWorldIdleStackBuyCount(int newValue) {
			if (hasWorldIdleStackBuyCount) {
				throw new Entitas.EntitasException("Could not set WorldIdleStackBuyCount!\n" + this + " already has an entity with World.IdleStack.BuyCountComponent!",
					"You should check if the context already has a worldIdleStackBuyCountEntity before setting it or use context.ReplaceWorldIdleStackBuyCount().");
			}
			var entity = CreateEntity();
			entity.AddWorldIdleStackBuyCount(newValue);
			return entity;
		}

		/// <summary>
		/// Replace is the only create-or-update path for BuyCount, so it is the call to use when
		/// the entity may not exist yet.
		/// </summary>
		public void ReplaceWorldIdleStackBuyCount(int newValue) {
			var entity = worldIdleStackBuyCountEntity;
			if (entity == null) {
				entity = SetWorldIdleStackBuyCount(newValue);
			} else {
				entity.ReplaceWorldIdleStackBuyCount(newValue);
			}
		}

		public void RemoveWorldIdleStackBuyCount() {
			worldIdleStackBuyCountEntity.Destroy();
		}
		/// <summary>
		/// DiamondNum is a plain int, not an ObscuredInt like the HeroExp values below.
		/// </summary>
		public WorldEntity worldIdleStackDiamondNumEntity { get { return GetGroup(WorldMatcher.WorldIdleStackDiamondNum).GetSingleEntity(); } }
		public World.IdleStack.DiamondNumComponent worldIdleStackDiamondNum { get { return worldIdleStackDiamondNumEntity.worldIdleStackDiamondNum; } }
		public bool hasWorldIdleStackDiamondNum { get { return worldIdleStackDiamondNumEntity != null; } }

		public WorldEntity SetWorldIdleStackDiamondNum(int newValue) {
			if (hasWorldIdleStackDiamondNum) {
				throw new Entitas.EntitasException("Could not set WorldIdleStackDiamondNum!\n" + this + " already has an entity with World.IdleStack.DiamondNumComponent!",
					"You should check if the context already has a worldIdleStackDiamondNumEntity before setting it or use context.ReplaceWorldIdleStackDiamondNum().");
			}
			var entity = CreateEntity();
			entity.AddWorldIdleStackDiamondNum(newValue);
			return entity;
		}

		/// <summary>
		/// As with the other int counters, no arithmetic happens here. The caller reads, computes
		/// and then replaces the whole value.
		/// </summary>
		public void ReplaceWorldIdleStackDiamondNum(int newValue) {
			var entity = worldIdleStackDiamondNumEntity;
			if (entity == null) {
				entity = SetWorldIdleStackDiamondNum(newValue);
			} else {
				entity.ReplaceWorldIdleStackDiamondNum(newValue);
			}
		}

		public void RemoveWorldIdleStackDiamondNum() {
			worldIdleStackDiamondNumEntity.Destroy();
		}
		/// <summary>
		/// FreeCount follows the same singleton rule: at most one entity, or every read through
		/// GetSingleEntity throws.
		/// </summary>
		public WorldEntity worldIdleStackFreeCountEntity { get { return GetGroup(WorldMatcher.WorldIdleStackFreeCount).GetSingleEntity(); } }
		public World.IdleStack.FreeCountComponent worldIdleStackFreeCount { get { return worldIdleStackFreeCountEntity.worldIdleStackFreeCount; } }
		public bool hasWorldIdleStackFreeCount { get { return worldIdleStackFreeCountEntity != null; } }

		public WorldEntity SetWorldIdleStackFreeCount(int newValue) {
			if (hasWorldIdleStackFreeCount) {
				throw new Entitas.EntitasException("Could not set WorldIdleStackFreeCount!\n" + this + " already has an entity with World.IdleStack.FreeCountComponent!",
					"You should check if the context already has a worldIdleStackFreeCountEntity before setting it or use context.ReplaceWorldIdleStackFreeCount().");
			}
			var entity = CreateEntity();
			entity.AddWorldIdleStackFreeCount(newValue);
			return entity;
		}

		/// <summary>
		/// On an empty context the first call creates the entity; later calls reuse it.
		/// </summary>
		public void ReplaceWorldIdleStackFreeCount(int newValue) {
			var entity = worldIdleStackFreeCountEntity;
			if (entity == null) {
				entity = SetWorldIdleStackFreeCount(newValue);
			} else {
				entity.ReplaceWorldIdleStackFreeCount(newValue);
			}
		}

		/// <summary>
		/// After this, hasWorldIdleStackFreeCount is false until a Set or Replace runs again.
		/// </summary>
		public void RemoveWorldIdleStackFreeCount() {
			worldIdleStackFreeCountEntity.Destroy();
		}
		/// <summary>
		/// HeroExp is stored as CodeStage.AntiCheat's ObscuredInt instead of int.
		/// </summary>
		public WorldEntity worldIdleStackHeroExpEntity { get { return GetGroup(WorldMatcher.WorldIdleStackHeroExp).GetSingleEntity(); } }
		public World.IdleStack.HeroExpComponent worldIdleStackHeroExp { get { return worldIdleStackHeroExpEntity.worldIdleStackHeroExp; } }
		public bool hasWorldIdleStackHeroExp { get { return worldIdleStackHeroExpEntity != null; } }

		/// <summary>
		/// ObscuredInt converts implicitly from int, so callers can pass a plain int literal here
		/// and it is wrapped on the way in.
		/// </summary>
		public WorldEntity SetWorldIdleStackHeroExp(CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newValue) {
			if (hasWorldIdleStackHeroExp) {
				throw new Entitas.EntitasException("Could not set WorldIdleStackHeroExp!\n" + this + " already has an entity with World.IdleStack.HeroExpComponent!",
					"You should check if the context already has a worldIdleStackHeroExpEntity before setting it or use context.ReplaceWorldIdleStackHeroExp().");
			}
			var entity = CreateEntity();
			entity.AddWorldIdleStackHeroExp(newValue);
			return entity;
		}

		/// <summary>
		/// Replace keeps the ObscuredInt type end to end, so the value is never turned back into a
		/// plain int inside this method.
		/// </summary>
		public void ReplaceWorldIdleStackHeroExp(CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newValue) {
			var entity = worldIdleStackHeroExpEntity;
			if (entity == null) {
				entity = SetWorldIdleStackHeroExp(newValue);
			} else {
				entity.ReplaceWorldIdleStackHeroExp(newValue);
			}
		}

		public void RemoveWorldIdleStackHeroExp() {
			worldIdleStackHeroExpEntity.Destroy();
		}
		/// <summary>
		/// IdleRewardTime is a double, and nothing here validates it; NaN or negative values are
		/// stored as given.
		/// </summary>
		public WorldEntity worldIdleStackIdleRewardTimeEntity { get { return GetGroup(WorldMatcher.WorldIdleStackIdleRewardTime).GetSingleEntity(); } }
		public World.IdleStack.IdleRewardTimeComponent worldIdleStackIdleRewardTime { get { return worldIdleStackIdleRewardTimeEntity.worldIdleStackIdleRewardTime; } }
		public bool hasWorldIdleStackIdleRewardTime { get { return worldIdleStackIdleRewardTimeEntity != null; } }

		public WorldEntity SetWorldIdleStackIdleRewardTime(double newValue) {
			if (hasWorldIdleStackIdleRewardTime) {
				throw new Entitas.EntitasException("Could not set WorldIdleStackIdleRewardTime!\n" + this + " already has an entity with World.IdleStack.IdleRewardTimeComponent!",
					"You should check if the context already has a worldIdleStackIdleRewardTimeEntity before setting it or use context.ReplaceWorldIdleStackIdleRewardTime().");
			}
			var entity = CreateEntity();
			entity.AddWorldIdleStackIdleRewardTime(newValue);
			return entity;
		}

		/// <summary>
		/// If a reward time already exists, it is overwritten on the same entity rather than a
		/// second timestamp entity being created.
		/// </summary>
		public void ReplaceWorldIdleStackIdleRewardTime(double newValue) {
			var entity = worldIdleStackIdleRewardTimeEntity;
			if (entity == null) {
				entity = SetWorldIdleStackIdleRewardTime(newValue);
			} else {
				entity.ReplaceWorldIdleStackIdleRewardTime(newValue);
			}
		}

		public void RemoveWorldIdleStackIdleRewardTime() {
			worldIdleStackIdleRewardTimeEntity.Destroy();
		}
		/// <summary>
		/// LastMarqueeTime is the only time singleton whose parameter is named newSyncTime. The
		/// value is passed through unchanged like the others.
		/// </summary>
		public WorldEntity worldIdleStackLastMarqueeTimeEntity { get { return GetGroup(WorldMatcher.WorldIdleStackLastMarqueeTime).GetSingleEntity(); } }
		public World.IdleStack.LastMarqueeTimeComponent worldIdleStackLastMarqueeTime { get { return worldIdleStackLastMarqueeTimeEntity.worldIdleStackLastMarqueeTime; } }
		public bool hasWorldIdleStackLastMarqueeTime { get { return worldIdleStackLastMarqueeTimeEntity != null; } }

		/// <summary>
		/// The guard throws if a LastMarqueeTime entity already exists, whatever the new time value
		/// is.
		/// </summary>
		public WorldEntity SetWorldIdleStackLastMarqueeTime(double newSyncTime) {
			if (hasWorldIdleStackLastMarqueeTime) {
				throw new Entitas.EntitasException("Could not set WorldIdleStackLastMarqueeTime!\n" + this + " already has an entity with World.IdleStack.LastMarqueeTimeComponent!",
					"You should check if the context already has a worldIdleStackLastMarqueeTimeEntity before setting it or use context.ReplaceWorldIdleStackLastMarqueeTime().");
			}
			var entity = CreateEntity();
			entity.AddWorldIdleStackLastMarqueeTime(newSyncTime);
			return entity;
		}

		/// <summary>
		/// The newSyncTime argument goes unchanged to either Set or the entity's Replace, depending
		/// on whether the entity exists.
		/// </summary>
		public void ReplaceWorldIdleStackLastMarqueeTime(double newSyncTime) {
			var entity = worldIdleStackLastMarqueeTimeEntity;
			if (entity == null) {
				entity = SetWorldIdleStackLastMarqueeTime(newSyncTime);
			} else {
				entity.ReplaceWorldIdleStackLastMarqueeTime(newSyncTime);
			}
		}

		public void RemoveWorldIdleStackLastMarqueeTime() {
			worldIdleStackLastMarqueeTimeEntity.Destroy();
		}
		/// <summary>
		/// LastStackTime is a separate double singleton from LastMarqueeTime and IdleRewardTime.
		/// Each time is read and written on its own entity.
		/// </summary>
		public WorldEntity worldIdleStackLastStackTimeEntity { get { return GetGroup(WorldMatcher.WorldIdleStackLastStackTime).GetSingleEntity(); } }
		public World.IdleStack.LastStackTimeComponent worldIdleStackLastStackTime { get { return worldIdleStackLastStackTimeEntity.worldIdleStackLastStackTime; } }
		public bool hasWorldIdleStackLastStackTime { get { return worldIdleStackLastStackTimeEntity != null; } }

		public WorldEntity SetWorldIdleStackLastStackTime(double newValue) {
			if (hasWorldIdleStackLastStackTime) {
				throw new Entitas.EntitasException("Could not set WorldIdleStackLastStackTime!\n" + this + " already has an entity with World.IdleStack.LastStackTimeComponent!",
					"You should check if the context already has a worldIdleStackLastStackTimeEntity before setting it or use context.ReplaceWorldIdleStackLastStackTime().");
			}
			var entity = CreateEntity();
			entity.AddWorldIdleStackLastStackTime(newValue);
			return entity;
		}

		/// <summary>
		/// Replacing this time does not touch StackSeconds or StackCount; keeping them consistent
		/// is the caller's job.
		/// </summary>
		public void ReplaceWorldIdleStackLastStackTime(double newValue) {
			var entity = worldIdleStackLastStackTimeEntity;
			if (entity == null) {
				entity = SetWorldIdleStackLastStackTime(newValue);
			} else {
				entity.ReplaceWorldIdleStackLastStackTime(newValue);
			}
		}

		public void RemoveWorldIdleStackLastStackTime() {
			worldIdleStackLastStackTimeEntity.Destroy();
		}
		/// <summary>
		/// MarqueeQueue holds a Queue&lt;string&gt;, so strings leave it in the order they were
		/// enqueued.
		/// </summary>
		public WorldEntity worldIdleStackMarqueeQueueEntity { get { return GetGroup(WorldMatcher.WorldIdleStackMarqueeQueue).GetSingleEntity(); } }
		public World.IdleStack.MarqueeQueueComponent worldIdleStackMarqueeQueue { get { return worldIdleStackMarqueeQueueEntity.worldIdleStackMarqueeQueue; } }
		public bool hasWorldIdleStackMarqueeQueue { get { return worldIdleStackMarqueeQueueEntity != null; } }

		/// <summary>
		/// Setting with an empty queue still creates the entity and makes
		/// hasWorldIdleStackMarqueeQueue true.
		/// </summary>
		public WorldEntity SetWorldIdleStackMarqueeQueue(System.Collections.Generic.Queue<string> newMarQueeQueue) {
			if (hasWorldIdleStackMarqueeQueue) {
				throw new Entitas.EntitasException("Could not set WorldIdleStackMarqueeQueue!\n" + this + " already has an entity with World.IdleStack.MarqueeQueueComponent!",
					"You should check if the context already has a worldIdleStackMarqueeQueueEntity before setting it or use context.ReplaceWorldIdleStackMarqueeQueue().");
			}
			var entity = CreateEntity();
			entity.AddWorldIdleStackMarqueeQueue(newMarQueeQueue);
			return entity;
		}

		/// <summary>
		/// Replace swaps in the given queue reference. Enqueueing onto the existing queue through
		/// worldIdleStackMarqueeQueue needs no Replace but also raises no replaced event.
		/// </summary>
		public void ReplaceWorldIdleStackMarqueeQueue(System.Collections.Generic.Queue<string> newMarQueeQueue) {
			var entity = worldIdleStackMarqueeQueueEntity;
			if (entity == null) {
				entity = SetWorldIdleStackMarqueeQueue(newMarQueeQueue);
			} else {
				entity.ReplaceWorldIdleStackMarqueeQueue(newMarQueeQueue);
			}
		}

		/// <summary>
		/// Destroying the entity discards the queue reference held by the component, so any strings
		/// still queued are no longer reachable through this context.
		/// </summary>
		public void RemoveWorldIdleStackMarqueeQueue() {
			worldIdleStackMarqueeQueueEntity.Destroy();
		}
		/// <summary>
		/// QuickHeroExp is another ObscuredInt singleton, kept apart from HeroExp on its own
		/// entity.
		/// </summary>
		public WorldEntity worldIdleStackQuickHeroExpEntity { get { return GetGroup(WorldMatcher.WorldIdleStackQuickHeroExp).GetSingleEntity(); } }
		public World.IdleStack.QuickHeroExpComponent worldIdleStackQuickHeroExp { get { return worldIdleStackQuickHeroExpEntity.worldIdleStackQuickHeroExp; } }
		public bool hasWorldIdleStackQuickHeroExp { get { return worldIdleStackQuickHeroExpEntity != null; } }

		public WorldEntity SetWorldIdleStackQuickHeroExp(CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newValue) {
			if (hasWorldIdleStackQuickHeroExp) {
				throw new Entitas.EntitasException("Could not set WorldIdleStackQuickHeroExp!\n" + this + " already has an entity with World.IdleStack.QuickHeroExpComponent!",
					"You should check if the context already has a worldIdleStackQuickHeroExpEntity before setting it or use context.ReplaceWorldIdleStackQuickHeroExp().");
			}
			var entity = CreateEntity();
			entity.AddWorldIdleStackQuickHeroExp(newValue);
			return entity;
		}

		/// <summary>
		/// A plain int argument converts implicitly to ObscuredInt before this method runs.
		/// </summary>
		public void ReplaceWorldIdleStackQuickHeroExp(CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newValue) {
			var entity = worldIdleStackQuickHeroExpEntity;
			if (entity == null) {
				entity = SetWorldIdleStackQuickHeroExp(newValue);
			} else {
				entity.ReplaceWorldIdleStackQuickHeroExp(newValue);
			}
		}

		public void RemoveWorldIdleStackQuickHeroExp() {
			worldIdleStackQuickHeroExpEntity.Destroy();
		}
		/// <summary>
		/// StackCount is an int singleton, independent of the double StackSeconds that follows.
		/// </summary>
		public WorldEntity worldIdleStackStackCountEntity { get { return GetGroup(WorldMatcher.WorldIdleStackStackCount).GetSingleEntity(); } }
		public World.IdleStack.StackCountComponent worldIdleStackStackCount { get { return worldIdleStackStackCountEntity.worldIdleStackStackCount; } }
		public bool hasWorldIdleStackStackCount { get { return worldIdleStackStackCountEntity != null; } }

		public WorldEntity SetWorldIdleStackStackCount(int newValue) {
			if (hasWorldIdleStackStackCount) {
				throw new Entitas.EntitasException("Could not set WorldIdleStackStackCount!\n" + this + " already has an entity with World.IdleStack.StackCountComponent!",
					"You should check if the context already has a worldIdleStackStackCountEntity before setting it or use context.ReplaceWorldIdleStackStackCount().");
			}
			var entity = CreateEntity();
			entity.AddWorldIdleStackStackCount(newValue);
			return entity;
		}

		/// <summary>
		/// For example, with StackCount at 3, ReplaceWorldIdleStackStackCount(4) updates the same
		/// entity to 4; the method does not increment anything itself.
		/// </summary>
		public void ReplaceWorldIdleStackStackCount(int newValue) {
			var entity = worldIdleStackStackCountEntity;
			if (entity == null) {
				entity = SetWorldIdleStackStackCount(newValue);
			} else {
				entity.ReplaceWorldIdleStackStackCount(newValue);
			}
		}

		public void RemoveWorldIdleStackStackCount() {
			worldIdleStackStackCountEntity.Destroy();
		}
		/// <summary>
		/// StackSeconds is a double, so fractional values are kept as given.
		/// </summary>
		public WorldEntity worldIdleStackStackSecondsEntity { get { return GetGroup(WorldMatcher.WorldIdleStackStackSeconds).GetSingleEntity(); } }
		public World.IdleStack.StackSecondsComponent worldIdleStackStackSeconds { get { return worldIdleStackStackSecondsEntity.worldIdleStackStackSeconds; } }
		public bool hasWorldIdleStackStackSeconds { get { return worldIdleStackStackSecondsEntity != null; } }

		public WorldEntity SetWorldIdleStackStackSeconds(double newValue) {
			if (hasWorldIdleStackStackSeconds) {
				throw new Entitas.EntitasException("Could not set WorldIdleStackStackSeconds!\n" + this + " already has an entity with World.IdleStack.StackSecondsComponent!",
					"You should check if the context already has a worldIdleStackStackSecondsEntity before setting it or use context.ReplaceWorldIdleStackStackSeconds().");
			}
			var entity = CreateEntity();
			entity.AddWorldIdleStackStackSeconds(newValue);
			return entity;
		}

		/// <summary>
		/// The first call creates the StackSeconds entity; every later call replaces its value in
		/// place.
		/// </summary>
		public void ReplaceWorldIdleStackStackSeconds(double newValue) {
			var entity = worldIdleStackStackSecondsEntity;
			if (entity == null) {
				entity = SetWorldIdleStackStackSeconds(newValue);
			} else {
				entity.ReplaceWorldIdleStackStackSeconds(newValue);
			}
		}

		public void RemoveWorldIdleStackStackSeconds() {
			worldIdleStackStackSecondsEntity.Destroy();
		}
		/// <summary>
		/// AbyssBuff holds a List of FF.Res.RoomMgr.InfiDgn.Buff values, kept on its own singleton
		/// entity like the scalar components above.
		/// </summary>
		public WorldEntity worldInfiDgnAbyssBuffEntity { get { return GetGroup(WorldMatcher.WorldInfiDgnAbyssBuff).GetSingleEntity(); } }
		public World.InfiDgn.AbyssBuffComponent worldInfiDgnAbyssBuff { get { return worldInfiDgnAbyssBuffEntity.worldInfiDgnAbyssBuff; } }
		public bool hasWorldInfiDgnAbyssBuff { get { return worldInfiDgnAbyssBuffEntity != null; } }

		/// <summary>
		/// The buff list is passed on with no null or emptiness check. An empty list still counts
		/// as present for hasWorldInfiDgnAbyssBuff.
		/// </summary>
		public WorldEntity SetWorldInfiDgnAbyssBuff(System.Collections.Generic.List<FF.Res.RoomMgr.InfiDgn.Buff> newBuffs) {
			if (hasWorldInfiDgnAbyssBuff) {
				throw new Entitas.EntitasException("Could not set WorldInfiDgnAbyssBuff!\n" + this + " already has an entity with World.InfiDgn.AbyssBuffComponent!",
					"You should check if the context already has a worldInfiDgnAbyssBuffEntity before setting it or use context.ReplaceWorldInfiDgnAbyssBuff().");
			}
			var entity = CreateEntity();
			entity.AddWorldInfiDgnAbyssBuff(newBuffs);
			return entity;
		}

		/// <summary>
		/// Replace hands over a whole new list reference rather than merging it with the old one.
		/// </summary>
		public void ReplaceWorldInfiDgnAbyssBuff(System.Collections.Generic.List<FF.Res.RoomMgr.InfiDgn.Buff> newBuffs) {
			var entity = worldInfiDgnAbyssBuffEntity;
			if (entity == null) {
				entity = SetWorldInfiDgnAbyssBuff(newBuffs);
			} else {
				entity.ReplaceWorldInfiDgnAbyssBuff(newBuffs);
			}
		}

		/// <summary>
		/// Removing AbyssBuff does not remove the Abyss singleton, which lives on a separate
		/// entity.
		/// </summary>
		public void RemoveWorldInfiDgnAbyssBuff() {
			worldInfiDgnAbyssBuffEntity.Destroy();
		}
		/// <summary>
		/// The Abyss entity is looked up like the others: null when absent, an exception from
		/// GetSingleEntity when duplicated.
		/// </summary>
		public WorldEntity worldInfiDgnAbyssEntity { get { return GetGroup(WorldMatcher.WorldInfiDgnAbyss).GetSingleEntity(); } }
		/// <summary>
		/// Reading this when no Abyss entity exists throws NullReferenceException, so guard it with
		/// hasWorldInfiDgnAbyss.
		/// </summary>
		public World.InfiDgn.AbyssComponent worldInfiDgnAbyss { get { return worldInfiDgnAbyssEntity.worldInfiDgnAbyss; } }
		/// <summary>
		/// Returns true only when exactly one Abyss entity exists; with none it is false, and with
		/// duplicates the lookup throws.
		/// </summary>
		public bool hasWorldInfiDgnAbyss { get { return worldInfiDgnAbyssEntity != null; } }
}
