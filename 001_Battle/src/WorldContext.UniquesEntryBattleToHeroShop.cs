public sealed partial class WorldContext : Entitas.Context<WorldEntity>, GameData.JsonObject.IUnlockState {

    /// <summary>
    /// Creates the single entity that holds the entry-battle status, with both the battle name and
    /// the battle ID on one component. The check below allows at most one such entity in this
    /// context.
    /// </summary>
    public WorldEntity SetWorldEntryBattleStatus(string newBattleName, string newBattleID) {
        if (hasWorldEntryBattleStatus) {
            // A second holder would make the single-entity group lookup behind the getters throw
            // on every later read. Refusing the duplicate here keeps that invariant, and the hint
            // text points callers to the Replace variant.
            throw new Entitas.EntitasException("Could not set WorldEntryBattleStatus!\n" + this + " already has an entity with World.EntryBattle.StatusComponent!",
                "You should check if the context already has a worldEntryBattleStatusEntity before setting it or use context.ReplaceWorldEntryBattleStatus().");
        }
        // The pooled entity has no components at first, so it belongs to no matcher group until
        // the Add on the next line runs.
        var entity = CreateEntity();
        // Adding the component puts the entity into the group that the existence check and entity
        // getter query. Once this returns, a second Set call throws instead of creating another
        // holder.
        entity.AddWorldEntryBattleStatus(newBattleName, newBattleID);
        return entity;
    }

    /// <summary>
    /// Works whether or not the holder exists, so use it when the current state is unknown.
    /// Example: a first call with ("A","1") creates the entity, and a second call with ("B","2")
    /// changes that same entity's component without creating another.
    /// </summary>
    public void ReplaceWorldEntryBattleStatus(string newBattleName, string newBattleID) {
        var entity = worldEntryBattleStatusEntity;
        // A null holder means no entity carries the component yet. Delegating to Set keeps the
        // duplicate check in one place.
        if (entity == null) {
            entity = SetWorldEntryBattleStatus(newBattleName, newBattleID);
        } else {
            // Replacing in place keeps the same entity, so references to it held elsewhere stay
            // valid. Entitas treats this as a replacement rather than a removal followed by an
            // add.
            entity.ReplaceWorldEntryBattleStatus(newBattleName, newBattleID);
        }
    }

    /// <summary>
    /// Destroys the whole holder entity, not just the component, and the next Set creates a fresh
    /// entity.
    /// </summary>
    public void RemoveWorldEntryBattleStatus() {
        // Precondition: the holder must exist. The getter returns null when the group is empty,
        // and calling Destroy through that null throws, so check the matching has-property first.
        worldEntryBattleStatusEntity.Destroy();
    }

    /// <summary>
    /// GetGroup hands back the context's group for this matcher. GetSingleEntity returns null when
    /// the group is empty, the entity when it holds exactly one, and throws when it holds more.
    /// That last case is why the Set methods refuse duplicates.
    /// </summary>
    public WorldEntity worldFinishedTutorialIDSetEntity { get { return GetGroup(WorldMatcher.WorldFinishedTutorialIDSet).GetSingleEntity(); } }
    /// <summary>
    /// Reads the component through the entity getter without a null check. Reading it while no
    /// holder exists throws, so guard it with the existence property below.
    /// </summary>
    public World.FinishedTutorialIDSetComponent worldFinishedTutorialIDSet { get { return worldFinishedTutorialIDSetEntity.worldFinishedTutorialIDSet; } }
    /// <summary>
    /// This is the only accessor for this component that does not throw when the holder is absent.
    /// The Set method below relies on it to decide between creating an entity and refusing.
    /// </summary>
    public bool hasWorldFinishedTutorialIDSet { get { return worldFinishedTutorialIDSetEntity != null; } }

    /// <summary>
    /// The caller's HashSet is passed straight to the entity's Add call. Nothing here rejects a
    /// null or empty set, so either is stored as given.
    /// </summary>
    public WorldEntity SetWorldFinishedTutorialIDSet(System.Collections.Generic.HashSet<string> newValue) {
        if (hasWorldFinishedTutorialIDSet) {
            throw new Entitas.EntitasException("Could not set WorldFinishedTutorialIDSet!\n" + this + " already has an entity with World.FinishedTutorialIDSetComponent!",
                "You should check if the context already has a worldFinishedTutorialIDSetEntity before setting it or use context.ReplaceWorldFinishedTutorialIDSet().");
        }
        var entity = CreateEntity();
        entity.AddWorldFinishedTutorialIDSet(newValue);
        return entity;
    }

    /// <summary>
    /// Upsert for the finished-tutorial set. It hands over a whole new set instead of editing the
    /// stored one. Example: passing {"t1","t2"} when {"t1"} is stored leaves the holder carrying
    /// the set that was passed in.
    /// </summary>
    public void ReplaceWorldFinishedTutorialIDSet(System.Collections.Generic.HashSet<string> newValue) {
        var entity = worldFinishedTutorialIDSetEntity;
        if (entity == null) {
            entity = SetWorldFinishedTutorialIDSet(newValue);
        } else {
            entity.ReplaceWorldFinishedTutorialIDSet(newValue);
        }
    }

    /// <summary>
    /// The same precondition as the other Remove methods applies: with no holder, the getter yields
    /// null and Destroy cannot be called on it.
    /// </summary>
    public void RemoveWorldFinishedTutorialIDSet() {
        worldFinishedTutorialIDSetEntity.Destroy();
    }

    /// <summary>
    /// Same single-entity lookup as above, here for the friend FrPoint component.
    /// </summary>
    public WorldEntity worldFriendFrPointEntity { get { return GetGroup(WorldMatcher.WorldFriendFrPoint).GetSingleEntity(); } }
    public World.Friend.FrPointComponent worldFriendFrPoint { get { return worldFriendFrPointEntity.worldFriendFrPoint; } }
    public bool hasWorldFriendFrPoint { get { return worldFriendFrPointEntity != null; } }

    /// <summary>
    /// FrPoint values are stored exactly as passed; this method does no validation. A second Set
    /// while a holder exists throws, even if the value is equal.
    /// </summary>
    public WorldEntity SetWorldFriendFrPoint(FF.Res.Social.FrPoint newValue) {
        if (hasWorldFriendFrPoint) {
            throw new Entitas.EntitasException("Could not set WorldFriendFrPoint!\n" + this + " already has an entity with World.Friend.FrPointComponent!",
                "You should check if the context already has a worldFriendFrPointEntity before setting it or use context.ReplaceWorldFriendFrPoint().");
        }
        var entity = CreateEntity();
        entity.AddWorldFriendFrPoint(newValue);
        return entity;
    }

    /// <summary>
    /// Upsert: with no holder, control goes to Set and a new entity is created. Otherwise the
    /// existing entity's component is replaced.
    /// </summary>
    public void ReplaceWorldFriendFrPoint(FF.Res.Social.FrPoint newValue) {
        var entity = worldFriendFrPointEntity;
        if (entity == null) {
            entity = SetWorldFriendFrPoint(newValue);
        } else {
            entity.ReplaceWorldFriendFrPoint(newValue);
        }
    }

    public void RemoveWorldFriendFrPoint() {
        worldFriendFrPointEntity.Destroy();
    }

    /// <summary>
    /// Lookup for the FrReco holder. Each unique component in this class lives on its own entity,
    /// so this holder is separate from the FrPoint one above.
    /// </summary>
    public WorldEntity worldFriendFrRecoEntity { get { return GetGroup(WorldMatcher.WorldFriendFrReco).GetSingleEntity(); } }
    public World.Friend.FrRecoComponent worldFriendFrReco { get { return worldFriendFrRecoEntity.worldFriendFrReco; } }
    public bool hasWorldFriendFrReco { get { return worldFriendFrRecoEntity != null; } }

    /// <summary>
    /// Creates the FrReco holder. It throws if one already exists, since a second one would break
    /// GetSingleEntity for this group.
    /// </summary>
    public WorldEntity SetWorldFriendFrReco(FF.Res.FrReco newValue) {
        if (hasWorldFriendFrReco) {
            throw new Entitas.EntitasException("Could not set WorldFriendFrReco!\n" + this + " already has an entity with World.Friend.FrRecoComponent!",
                "You should check if the context already has a worldFriendFrRecoEntity before setting it or use context.ReplaceWorldFriendFrReco().");
        }
        var entity = CreateEntity();
        entity.AddWorldFriendFrReco(newValue);
        return entity;
    }

    /// <summary>
    /// Callers that refresh FrReco repeatedly should use this rather than Set, because Set throws
    /// on every call after the first.
    /// </summary>
    public void ReplaceWorldFriendFrReco(FF.Res.FrReco newValue) {
        var entity = worldFriendFrRecoEntity;
        if (entity == null) {
            entity = SetWorldFriendFrReco(newValue);
        } else {
            entity.ReplaceWorldFriendFrReco(newValue);
        }
    }

    public void RemoveWorldFriendFrReco() {
        worldFriendFrRecoEntity.Destroy();
    }

    /// <summary>
    /// Lookup for the gacha pickup holder, which carries a single unit ID string.
    /// </summary>
    public WorldEntity worldGachaPickupEntity { get { return GetGroup(WorldMatcher.WorldGachaPickup).GetSingleEntity(); } }
    public World.Gacha.PickupComponent worldGachaPickup { get { return worldGachaPickupEntity.worldGachaPickup; } }
    public bool hasWorldGachaPickup { get { return worldGachaPickupEntity != null; } }

    /// <summary>
    /// Stores the unit ID string as given. An empty or null string is not rejected here.
    /// </summary>
    public WorldEntity SetWorldGachaPickup(string newUnitID) {
        if (hasWorldGachaPickup) {
            throw new Entitas.EntitasException("Could not set WorldGachaPickup!\n" + this + " already has an entity with World.Gacha.PickupComponent!",
                "You should check if the context already has a worldGachaPickupEntity before setting it or use context.ReplaceWorldGachaPickup().");
        }
        var entity = CreateEntity();
        entity.AddWorldGachaPickup(newUnitID);
        return entity;
    }

    /// <summary>
    /// Example: with no holder, a call with "u1" creates one. A later call with "u2" swaps the ID
    /// on that same entity, and the entity count in the group stays at one.
    /// </summary>
    public void ReplaceWorldGachaPickup(string newUnitID) {
        var entity = worldGachaPickupEntity;
        if (entity == null) {
            entity = SetWorldGachaPickup(newUnitID);
        } else {
            entity.ReplaceWorldGachaPickup(newUnitID);
        }
    }

    public void RemoveWorldGachaPickup() {
        worldGachaPickupEntity.Destroy();
    }

    /// <summary>
    /// Lookup for the region-open holder, whose component carries three values at once: an open ID,
    /// a list of menu IDs and a last selected menu ID.
    /// </summary>
    public WorldEntity worldGachaRegionOpenEntity { get { return GetGroup(WorldMatcher.WorldGachaRegionOpen).GetSingleEntity(); } }
    public World.Gacha.RegionOpenComponent worldGachaRegionOpen { get { return worldGachaRegionOpenEntity.worldGachaRegionOpen; } }
    public bool hasWorldGachaRegionOpen { get { return worldGachaRegionOpenEntity != null; } }

    /// <summary>
    /// All three fields are set together on one component, so a holder never carries only some of
    /// them.
    /// </summary>
    public WorldEntity SetWorldGachaRegionOpen(string newOpenID, System.Collections.Generic.List<string> newMenuIDs, string newLastSelMenuID) {
        if (hasWorldGachaRegionOpen) {
            throw new Entitas.EntitasException("Could not set WorldGachaRegionOpen!\n" + this + " already has an entity with World.Gacha.RegionOpenComponent!",
                "You should check if the context already has a worldGachaRegionOpenEntity before setting it or use context.ReplaceWorldGachaRegionOpen().");
        }
        var entity = CreateEntity();
        entity.AddWorldGachaRegionOpen(newOpenID, newMenuIDs, newLastSelMenuID);
        return entity;
    }

    /// <summary>
    /// Replace swaps all three values at once. To change only the last selected menu ID, pass the
    /// current open ID and menu list again; otherwise those fields take whatever was passed.
    /// </summary>
    public void ReplaceWorldGachaRegionOpen(string newOpenID, System.Collections.Generic.List<string> newMenuIDs, string newLastSelMenuID) {
        var entity = worldGachaRegionOpenEntity;
        if (entity == null) {
            entity = SetWorldGachaRegionOpen(newOpenID, newMenuIDs, newLastSelMenuID);
        } else {
            entity.ReplaceWorldGachaRegionOpen(newOpenID, newMenuIDs, newLastSelMenuID);
        }
    }

    /// <summary>
    /// Destroying this holder clears all three region-open values together, because they share one
    /// component.
    /// </summary>
    public void RemoveWorldGachaRegionOpen() {
        worldGachaRegionOpenEntity.Destroy();
    }

    /// <summary>
    /// Lookup for the HelpMats holder. The HelpMats, HelpStonger and HelpTeam components each sit
    /// on their own entity.
    /// </summary>
    public WorldEntity worldHelpMatsEntity { get { return GetGroup(WorldMatcher.WorldHelpMats).GetSingleEntity(); } }
    public World.HelpMatsComponent worldHelpMats { get { return worldHelpMatsEntity.worldHelpMats; } }
    public bool hasWorldHelpMats { get { return worldHelpMatsEntity != null; } }

    /// <summary>
    /// Creates the HelpMats holder and refuses a duplicate. HelpStonger and HelpTeam have no
    /// bearing on this check.
    /// </summary>
    public WorldEntity SetWorldHelpMats(FF.Res.HelpPanel.HelpMats newValue) {
        if (hasWorldHelpMats) {
            throw new Entitas.EntitasException("Could not set WorldHelpMats!\n" + this + " already has an entity with World.HelpMatsComponent!",
                "You should check if the context already has a worldHelpMatsEntity before setting it or use context.ReplaceWorldHelpMats().");
        }
        var entity = CreateEntity();
        entity.AddWorldHelpMats(newValue);
        return entity;
    }

    /// <summary>
    /// Upsert for HelpMats. Replacing it does not touch the HelpStonger or HelpTeam holders.
    /// </summary>
    public void ReplaceWorldHelpMats(FF.Res.HelpPanel.HelpMats newValue) {
        var entity = worldHelpMatsEntity;
        if (entity == null) {
            entity = SetWorldHelpMats(newValue);
        } else {
            entity.ReplaceWorldHelpMats(newValue);
        }
    }

    public void RemoveWorldHelpMats() {
        worldHelpMatsEntity.Destroy();
    }

    /// <summary>
    /// Lookup for the HelpStonger holder. The name is used here exactly as it is declared on the
    /// component type.
    /// </summary>
    public WorldEntity worldHelpStongerEntity { get { return GetGroup(WorldMatcher.WorldHelpStonger).GetSingleEntity(); } }
    public World.HelpStongerComponent worldHelpStonger { get { return worldHelpStongerEntity.worldHelpStonger; } }
    public bool hasWorldHelpStonger { get { return worldHelpStongerEntity != null; } }

    /// <summary>
    /// Creates the HelpStonger holder. Like every Set here, it throws rather than overwrite an
    /// existing holder.
    /// </summary>
    public WorldEntity SetWorldHelpStonger(FF.Res.HelpPanel.HelpStonger newValue) {
        if (hasWorldHelpStonger) {
            throw new Entitas.EntitasException("Could not set WorldHelpStonger!\n" + this + " already has an entity with World.HelpStongerComponent!",
                "You should check if the context already has a worldHelpStongerEntity before setting it or use context.ReplaceWorldHelpStonger().");
        }
        var entity = CreateEntity();
        entity.AddWorldHelpStonger(newValue);
        return entity;
    }

    /// <summary>
    /// Upsert for HelpStonger: a null holder leads to creation, and an existing one is replaced in
    /// place.
    /// </summary>
    public void ReplaceWorldHelpStonger(FF.Res.HelpPanel.HelpStonger newValue) {
        var entity = worldHelpStongerEntity;
        if (entity == null) {
            entity = SetWorldHelpStonger(newValue);
        } else {
            entity.ReplaceWorldHelpStonger(newValue);
        }
    }

    public void RemoveWorldHelpStonger() {
        worldHelpStongerEntity.Destroy();
    }

    /// <summary>
    /// Lookup for the HelpTeam holder, following the same single-entity rule as the other lookups.
    /// </summary>
    public WorldEntity worldHelpTeamEntity { get { return GetGroup(WorldMatcher.WorldHelpTeam).GetSingleEntity(); } }
    public World.HelpTeamComponent worldHelpTeam { get { return worldHelpTeamEntity.worldHelpTeam; } }
    public bool hasWorldHelpTeam { get { return worldHelpTeamEntity != null; } }

    public WorldEntity SetWorldHelpTeam(FF.Res.HelpPanel.HelpTeam newValue) {
        if (hasWorldHelpTeam) {
            throw new Entitas.EntitasException("Could not set WorldHelpTeam!\n" + this + " already has an entity with World.HelpTeamComponent!",
                "You should check if the context already has a worldHelpTeamEntity before setting it or use context.ReplaceWorldHelpTeam().");
        }
        var entity = CreateEntity();
        entity.AddWorldHelpTeam(newValue);
        return entity;
    }

    /// <summary>
    /// Upsert for HelpTeam. Use it instead of Set wherever the holder may already exist.
    /// </summary>
    public void ReplaceWorldHelpTeam(FF.Res.HelpPanel.HelpTeam newValue) {
        var entity = worldHelpTeamEntity;
        if (entity == null) {
            entity = SetWorldHelpTeam(newValue);
        } else {
            entity.ReplaceWorldHelpTeam(newValue);
        }
    }

    public void RemoveWorldHelpTeam() {
        worldHelpTeamEntity.Destroy();
    }

    /// <summary>
    /// Lookup for the speed-mode holder, which carries a plain int.
    /// </summary>
    public WorldEntity worldHeroBuffSpeedModeEntity { get { return GetGroup(WorldMatcher.WorldHeroBuffSpeedMode).GetSingleEntity(); } }
    public World.Hero.Buff.SpeedModeComponent worldHeroBuffSpeedMode { get { return worldHeroBuffSpeedModeEntity.worldHeroBuffSpeedMode; } }
    public bool hasWorldHeroBuffSpeedMode { get { return worldHeroBuffSpeedModeEntity != null; } }

    /// <summary>
    /// The int is stored unchecked, so zero, negative and very large values all pass through
    /// unchanged.
    /// </summary>
    public WorldEntity SetWorldHeroBuffSpeedMode(int newValue) {
        if (hasWorldHeroBuffSpeedMode) {
            throw new Entitas.EntitasException("Could not set WorldHeroBuffSpeedMode!\n" + this + " already has an entity with World.Hero.Buff.SpeedModeComponent!",
                "You should check if the context already has a worldHeroBuffSpeedModeEntity before setting it or use context.ReplaceWorldHeroBuffSpeedMode().");
        }
        var entity = CreateEntity();
        entity.AddWorldHeroBuffSpeedMode(newValue);
        return entity;
    }

    /// <summary>
    /// Example: a call with 2 and no holder creates one carrying 2. A later call with 1 replaces it
    /// with 1 on the same entity.
    /// </summary>
    public void ReplaceWorldHeroBuffSpeedMode(int newValue) {
        var entity = worldHeroBuffSpeedModeEntity;
        if (entity == null) {
            entity = SetWorldHeroBuffSpeedMode(newValue);
        } else {
            entity.ReplaceWorldHeroBuffSpeedMode(newValue);
        }
    }

    public void RemoveWorldHeroBuffSpeedMode() {
        worldHeroBuffSpeedModeEntity.Destroy();
    }

    /// <summary>
    /// Lookup for the game begin time holder, which carries a double. This code gives it no unit.
    /// </summary>
    public WorldEntity worldHeroGameBeginTimeEntity { get { return GetGroup(WorldMatcher.WorldHeroGameBeginTime).GetSingleEntity(); } }
    public World.Hero.GameBeginTimeComponent worldHeroGameBeginTime { get { return worldHeroGameBeginTimeEntity.worldHeroGameBeginTime; } }
    public bool hasWorldHeroGameBeginTime { get { return worldHeroGameBeginTimeEntity != null; } }

    /// <summary>
    /// The double is stored as given, including NaN or negative values. Nothing here compares it
    /// with the connection time held elsewhere.
    /// </summary>
    public WorldEntity SetWorldHeroGameBeginTime(double newValue) {
        if (hasWorldHeroGameBeginTime) {
            throw new Entitas.EntitasException("Could not set WorldHeroGameBeginTime!\n" + this + " already has an entity with World.Hero.GameBeginTimeComponent!",
                "You should check if the context already has a worldHeroGameBeginTimeEntity before setting it or use context.ReplaceWorldHeroGameBeginTime().");
        }
        var entity = CreateEntity();
        entity.AddWorldHeroGameBeginTime(newValue);
        return entity;
    }

    /// <summary>
    /// Upsert for the begin time. Repeated calls keep one holder and overwrite its value.
    /// </summary>
    public void ReplaceWorldHeroGameBeginTime(double newValue) {
        var entity = worldHeroGameBeginTimeEntity;
        if (entity == null) {
            entity = SetWorldHeroGameBeginTime(newValue);
        } else {
            entity.ReplaceWorldHeroGameBeginTime(newValue);
        }
    }

    public void RemoveWorldHeroGameBeginTime() {
        worldHeroGameBeginTimeEntity.Destroy();
    }

    /// <summary>
    /// Lookup for the growth Exp holder. Exp, ExpStacked, Level and UILevel are four separate
    /// single entities.
    /// </summary>
    public WorldEntity worldHeroGrowthExpEntity { get { return GetGroup(WorldMatcher.WorldHeroGrowthExp).GetSingleEntity(); } }
    public World.Hero.Growth.ExpComponent worldHeroGrowthExp { get { return worldHeroGrowthExpEntity.worldHeroGrowthExp; } }
    public bool hasWorldHeroGrowthExp { get { return worldHeroGrowthExpEntity != null; } }

    /// <summary>
    /// Creates the Exp holder with an unchecked int. Setting Exp does not change Level or any other
    /// growth value.
    /// </summary>
    public WorldEntity SetWorldHeroGrowthExp(int newValue) {
        if (hasWorldHeroGrowthExp) {
            throw new Entitas.EntitasException("Could not set WorldHeroGrowthExp!\n" + this + " already has an entity with World.Hero.Growth.ExpComponent!",
                "You should check if the context already has a worldHeroGrowthExpEntity before setting it or use context.ReplaceWorldHeroGrowthExp().");
        }
        var entity = CreateEntity();
        entity.AddWorldHeroGrowthExp(newValue);
        return entity;
    }

    /// <summary>
    /// Upsert for Exp. Keeping Exp consistent with Level is up to the callers; nothing here links
    /// the two.
    /// </summary>
    public void ReplaceWorldHeroGrowthExp(int newValue) {
        var entity = worldHeroGrowthExpEntity;
        if (entity == null) {
            entity = SetWorldHeroGrowthExp(newValue);
        } else {
            entity.ReplaceWorldHeroGrowthExp(newValue);
        }
    }

    public void RemoveWorldHeroGrowthExp() {
        worldHeroGrowthExpEntity.Destroy();
    }

    /// <summary>
    /// Lookup for the ExpStacked holder, which is independent of the Exp holder above.
    /// </summary>
    public WorldEntity worldHeroGrowthExpStackedEntity { get { return GetGroup(WorldMatcher.WorldHeroGrowthExpStacked).GetSingleEntity(); } }
    public World.Hero.Growth.ExpStackedComponent worldHeroGrowthExpStacked { get { return worldHeroGrowthExpStackedEntity.worldHeroGrowthExpStacked; } }
    public bool hasWorldHeroGrowthExpStacked { get { return worldHeroGrowthExpStackedEntity != null; } }

    /// <summary>
    /// Creates the ExpStacked holder. A second call throws even if the Exp holder has since been
    /// removed, because each component has its own check.
    /// </summary>
    public WorldEntity SetWorldHeroGrowthExpStacked(int newValue) {
        if (hasWorldHeroGrowthExpStacked) {
            throw new Entitas.EntitasException("Could not set WorldHeroGrowthExpStacked!\n" + this + " already has an entity with World.Hero.Growth.ExpStackedComponent!",
                "You should check if the context already has a worldHeroGrowthExpStackedEntity before setting it or use context.ReplaceWorldHeroGrowthExpStacked().");
        }
        var entity = CreateEntity();
        entity.AddWorldHeroGrowthExpStacked(newValue);
        return entity;
    }

    /// <summary>
    /// Upsert for ExpStacked. It replaces the value outright and does not add to it: a stored 5 and
    /// a call with 3 leave 3.
    /// </summary>
    public void ReplaceWorldHeroGrowthExpStacked(int newValue) {
        var entity = worldHeroGrowthExpStackedEntity;
        if (entity == null) {
            entity = SetWorldHeroGrowthExpStacked(newValue);
        } else {
            entity.ReplaceWorldHeroGrowthExpStacked(newValue);
        }
    }

    public void RemoveWorldHeroGrowthExpStacked() {
        worldHeroGrowthExpStackedEntity.Destroy();
    }

    /// <summary>
    /// Lookup for the growth Level holder.
    /// </summary>
    public WorldEntity worldHeroGrowthLevelEntity { get { return GetGroup(WorldMatcher.WorldHeroGrowthLevel).GetSingleEntity(); } }
    public World.Hero.Growth.LevelComponent worldHeroGrowthLevel { get { return worldHeroGrowthLevelEntity.worldHeroGrowthLevel; } }
    public bool hasWorldHeroGrowthLevel { get { return worldHeroGrowthLevelEntity != null; } }

    /// <summary>
    /// Creates the Level holder. The int is not range-checked, so a level of 0 or below is stored
    /// as passed.
    /// </summary>
    public WorldEntity SetWorldHeroGrowthLevel(int newValue) {
        if (hasWorldHeroGrowthLevel) {
            throw new Entitas.EntitasException("Could not set WorldHeroGrowthLevel!\n" + this + " already has an entity with World.Hero.Growth.LevelComponent!",
                "You should check if the context already has a worldHeroGrowthLevelEntity before setting it or use context.ReplaceWorldHeroGrowthLevel().");
        }
        var entity = CreateEntity();
        entity.AddWorldHeroGrowthLevel(newValue);
        return entity;
    }

    /// <summary>
    /// Example: with Level at 4, calling this with 5 replaces the component on the same entity.
    /// UILevel stays 4 until it is replaced separately.
    /// </summary>
    public void ReplaceWorldHeroGrowthLevel(int newValue) {
        var entity = worldHeroGrowthLevelEntity;
        if (entity == null) {
            entity = SetWorldHeroGrowthLevel(newValue);
        } else {
            entity.ReplaceWorldHeroGrowthLevel(newValue);
        }
    }

    public void RemoveWorldHeroGrowthLevel() {
        worldHeroGrowthLevelEntity.Destroy();
    }

    /// <summary>
    /// Lookup for the UILevel holder, kept apart from Level so the two values can differ.
    /// </summary>
    public WorldEntity worldHeroGrowthUILevelEntity { get { return GetGroup(WorldMatcher.WorldHeroGrowthUILevel).GetSingleEntity(); } }
    public World.Hero.Growth.UILevelComponent worldHeroGrowthUILevel { get { return worldHeroGrowthUILevelEntity.worldHeroGrowthUILevel; } }
    public bool hasWorldHeroGrowthUILevel { get { return worldHeroGrowthUILevelEntity != null; } }

    /// <summary>
    /// Creates the UILevel holder and refuses a duplicate, as with the other growth values.
    /// </summary>
    public WorldEntity SetWorldHeroGrowthUILevel(int newValue) {
        if (hasWorldHeroGrowthUILevel) {
            throw new Entitas.EntitasException("Could not set WorldHeroGrowthUILevel!\n" + this + " already has an entity with World.Hero.Growth.UILevelComponent!",
                "You should check if the context already has a worldHeroGrowthUILevelEntity before setting it or use context.ReplaceWorldHeroGrowthUILevel().");
        }
        var entity = CreateEntity();
        entity.AddWorldHeroGrowthUILevel(newValue);
        return entity;
    }

    /// <summary>
    /// Upsert for UILevel: a null holder is created, and an existing holder's value is replaced.
    /// </summary>
    public void ReplaceWorldHeroGrowthUILevel(int newValue) {
        var entity = worldHeroGrowthUILevelEntity;
        if (entity == null) {
            entity = SetWorldHeroGrowthUILevel(newValue);
        } else {
            entity.ReplaceWorldHeroGrowthUILevel(newValue);
        }
    }

    public void RemoveWorldHeroGrowthUILevel() {
        worldHeroGrowthUILevelEntity.Destroy();
    }

    /// <summary>
    /// Lookup for the OTR taken holder, which carries a set of string IDs.
    /// </summary>
    public WorldEntity worldHeroOTRTakenEntity { get { return GetGroup(WorldMatcher.WorldHeroOTRTaken).GetSingleEntity(); } }
    public World.Hero.OTR.TakenComponent worldHeroOTRTaken { get { return worldHeroOTRTakenEntity.worldHeroOTRTaken; } }
    public bool hasWorldHeroOTRTaken { get { return worldHeroOTRTakenEntity != null; } }

    /// <summary>
    /// Stores the given string set. A duplicate holder throws, while a set that is null or empty is
    /// not checked here.
    /// </summary>
    public WorldEntity SetWorldHeroOTRTaken(System.Collections.Generic.HashSet<string> newValue) {
        if (hasWorldHeroOTRTaken) {
            throw new Entitas.EntitasException("Could not set WorldHeroOTRTaken!\n" + this + " already has an entity with World.Hero.OTR.TakenComponent!",
                "You should check if the context already has a worldHeroOTRTakenEntity before setting it or use context.ReplaceWorldHeroOTRTaken().");
        }
        var entity = CreateEntity();
        entity.AddWorldHeroOTRTaken(newValue);
        return entity;
    }

    /// <summary>
    /// Upsert that swaps in a whole new set. Adding one ID means passing a set that already
    /// contains the earlier ones.
    /// </summary>
    public void ReplaceWorldHeroOTRTaken(System.Collections.Generic.HashSet<string> newValue) {
        var entity = worldHeroOTRTakenEntity;
        if (entity == null) {
            entity = SetWorldHeroOTRTaken(newValue);
        } else {
            entity.ReplaceWorldHeroOTRTaken(newValue);
        }
    }

    public void RemoveWorldHeroOTRTaken() {
        worldHeroOTRTakenEntity.Destroy();
    }

    /// <summary>
    /// Lookup for the connection day count holder, which carries an int.
    /// </summary>
    public WorldEntity worldHeroRecordConnDayCountEntity { get { return GetGroup(WorldMatcher.WorldHeroRecordConnDayCount).GetSingleEntity(); } }
    public World.Hero.Record.ConnDayCountComponent worldHeroRecordConnDayCount { get { return worldHeroRecordConnDayCountEntity.worldHeroRecordConnDayCount; } }
    public bool hasWorldHeroRecordConnDayCount { get { return worldHeroRecordConnDayCountEntity != null; } }

    /// <summary>
    /// Creates the day count holder. The value is not clamped, so negative counts are stored as
    /// given.
    /// </summary>
    public WorldEntity SetWorldHeroRecordConnDayCount(int newValue) {
        if (hasWorldHeroRecordConnDayCount) {
            throw new Entitas.EntitasException("Could not set WorldHeroRecordConnDayCount!\n" + this + " already has an entity with World.Hero.Record.ConnDayCountComponent!",
                "You should check if the context already has a worldHeroRecordConnDayCountEntity before setting it or use context.ReplaceWorldHeroRecordConnDayCount().");
        }
        var entity = CreateEntity();
        entity.AddWorldHeroRecordConnDayCount(newValue);
        return entity;
    }

    /// <summary>
    /// Upsert for the day count. Repeated calls overwrite it instead of adding to it: a stored 3
    /// and a call with 4 leave 4.
    /// </summary>
    public void ReplaceWorldHeroRecordConnDayCount(int newValue) {
        var entity = worldHeroRecordConnDayCountEntity;
        if (entity == null) {
            entity = SetWorldHeroRecordConnDayCount(newValue);
        } else {
            entity.ReplaceWorldHeroRecordConnDayCount(newValue);
        }
    }

    public void RemoveWorldHeroRecordConnDayCount() {
        worldHeroRecordConnDayCountEntity.Destroy();
    }

    /// <summary>
    /// Lookup for the connection time holder, which carries a double.
    /// </summary>
    public WorldEntity worldHeroRecordConnTimeEntity { get { return GetGroup(WorldMatcher.WorldHeroRecordConnTime).GetSingleEntity(); } }
    public World.Hero.Record.ConnTimeComponent worldHeroRecordConnTime { get { return worldHeroRecordConnTimeEntity.worldHeroRecordConnTime; } }
    public bool hasWorldHeroRecordConnTime { get { return worldHeroRecordConnTimeEntity != null; } }

    /// <summary>
    /// Creates the connection time holder with the double exactly as passed.
    /// </summary>
    public WorldEntity SetWorldHeroRecordConnTime(double newValue) {
        if (hasWorldHeroRecordConnTime) {
            throw new Entitas.EntitasException("Could not set WorldHeroRecordConnTime!\n" + this + " already has an entity with World.Hero.Record.ConnTimeComponent!",
                "You should check if the context already has a worldHeroRecordConnTimeEntity before setting it or use context.ReplaceWorldHeroRecordConnTime().");
        }
        var entity = CreateEntity();
        entity.AddWorldHeroRecordConnTime(newValue);
        return entity;
    }

    /// <summary>
    /// Upsert for the connection time, independent of the begin time and day count holders.
    /// </summary>
    public void ReplaceWorldHeroRecordConnTime(double newValue) {
        var entity = worldHeroRecordConnTimeEntity;
        if (entity == null) {
            entity = SetWorldHeroRecordConnTime(newValue);
        } else {
            entity.ReplaceWorldHeroRecordConnTime(newValue);
        }
    }

    public void RemoveWorldHeroRecordConnTime() {
        worldHeroRecordConnTimeEntity.Destroy();
    }

    /// <summary>
    /// Lookup for the abyss-world taken holder, which carries a set of ints kept apart from the
    /// unlock set.
    /// </summary>
    public WorldEntity worldHeroShopAbyssWorldTakenEntity { get { return GetGroup(WorldMatcher.WorldHeroShopAbyssWorldTaken).GetSingleEntity(); } }
    public World.Hero.Shop.AbyssWorldTakenComponent worldHeroShopAbyssWorldTaken { get { return worldHeroShopAbyssWorldTakenEntity.worldHeroShopAbyssWorldTaken; } }
    public bool hasWorldHeroShopAbyssWorldTaken { get { return worldHeroShopAbyssWorldTakenEntity != null; } }

    /// <summary>
    /// Creates the taken-set holder. Nothing here requires its IDs to also appear in the unlock
    /// set.
    /// </summary>
    public WorldEntity SetWorldHeroShopAbyssWorldTaken(System.Collections.Generic.HashSet<int> newValue) {
        if (hasWorldHeroShopAbyssWorldTaken) {
            throw new Entitas.EntitasException("Could not set WorldHeroShopAbyssWorldTaken!\n" + this + " already has an entity with World.Hero.Shop.AbyssWorldTakenComponent!",
                "You should check if the context already has a worldHeroShopAbyssWorldTakenEntity before setting it or use context.ReplaceWorldHeroShopAbyssWorldTaken().");
        }
        var entity = CreateEntity();
        entity.AddWorldHeroShopAbyssWorldTaken(newValue);
        return entity;
    }

    /// <summary>
    /// Upsert for the taken set. The set passed in becomes the stored set as a whole.
    /// </summary>
    public void ReplaceWorldHeroShopAbyssWorldTaken(System.Collections.Generic.HashSet<int> newValue) {
        var entity = worldHeroShopAbyssWorldTakenEntity;
        if (entity == null) {
            entity = SetWorldHeroShopAbyssWorldTaken(newValue);
        } else {
            entity.ReplaceWorldHeroShopAbyssWorldTaken(newValue);
        }
    }

    public void RemoveWorldHeroShopAbyssWorldTaken() {
        worldHeroShopAbyssWorldTakenEntity.Destroy();
    }

    /// <summary>
    /// Lookup for the abyss-world unlock holder, a separate entity from the taken holder.
    /// </summary>
    public WorldEntity worldHeroShopAbyssWorldUnlockEntity { get { return GetGroup(WorldMatcher.WorldHeroShopAbyssWorldUnlock).GetSingleEntity(); } }
    public World.Hero.Shop.AbyssWorldUnlockComponent worldHeroShopAbyssWorldUnlock { get { return worldHeroShopAbyssWorldUnlockEntity.worldHeroShopAbyssWorldUnlock; } }
    public bool hasWorldHeroShopAbyssWorldUnlock { get { return worldHeroShopAbyssWorldUnlockEntity != null; } }

    /// <summary>
    /// Creates the unlock-set holder and throws if one exists. An empty set is accepted.
    /// </summary>
    public WorldEntity SetWorldHeroShopAbyssWorldUnlock(System.Collections.Generic.HashSet<int> newValue) {
        if (hasWorldHeroShopAbyssWorldUnlock) {
            throw new Entitas.EntitasException("Could not set WorldHeroShopAbyssWorldUnlock!\n" + this + " already has an entity with World.Hero.Shop.AbyssWorldUnlockComponent!",
                "You should check if the context already has a worldHeroShopAbyssWorldUnlockEntity before setting it or use context.ReplaceWorldHeroShopAbyssWorldUnlock().");
        }
        var entity = CreateEntity();
        entity.AddWorldHeroShopAbyssWorldUnlock(newValue);
        return entity;
    }

    /// <summary>
    /// Upsert for the unlock set. Changing it does not touch the taken set, so any link between the
    /// two must be kept by callers.
    /// </summary>
    public void ReplaceWorldHeroShopAbyssWorldUnlock(System.Collections.Generic.HashSet<int> newValue) {
        var entity = worldHeroShopAbyssWorldUnlockEntity;
        if (entity == null) {
            entity = SetWorldHeroShopAbyssWorldUnlock(newValue);
        } else {
            entity.ReplaceWorldHeroShopAbyssWorldUnlock(newValue);
        }
    }

    public void RemoveWorldHeroShopAbyssWorldUnlock() {
        worldHeroShopAbyssWorldUnlockEntity.Destroy();
    }

    /// <summary>
    /// Lookup for the InAppCent holder, which carries an int.
    /// </summary>
    public WorldEntity worldHeroShopInAppCentEntity { get { return GetGroup(WorldMatcher.WorldHeroShopInAppCent).GetSingleEntity(); } }
    public World.Hero.Shop.InAppCentComponent worldHeroShopInAppCent { get { return worldHeroShopInAppCentEntity.worldHeroShopInAppCent; } }
    public bool hasWorldHeroShopInAppCent { get { return worldHeroShopInAppCentEntity != null; } }

    /// <summary>
    /// Creates the InAppCent holder. The int is stored unchecked, so a sum near int.MaxValue is
    /// kept as passed and no arithmetic happens here.
    /// </summary>
    public WorldEntity SetWorldHeroShopInAppCent(int newValue) {
        if (hasWorldHeroShopInAppCent) {
            throw new Entitas.EntitasException("Could not set WorldHeroShopInAppCent!\n" + this + " already has an entity with World.Hero.Shop.InAppCentComponent!",
                "You should check if the context already has a worldHeroShopInAppCentEntity before setting it or use context.ReplaceWorldHeroShopInAppCent().");
        }
        var entity = CreateEntity();
        entity.AddWorldHeroShopInAppCent(newValue);
        return entity;
    }

    /// <summary>
    /// Upsert for InAppCent. It overwrites the value and does not accumulate: a stored 100 and a
    /// call with 50 leave 50.
    /// </summary>
    public void ReplaceWorldHeroShopInAppCent(int newValue) {
        var entity = worldHeroShopInAppCentEntity;
        if (entity == null) {
            entity = SetWorldHeroShopInAppCent(newValue);
        } else {
            entity.ReplaceWorldHeroShopInAppCent(newValue);
        }
    }

    /// <summary>
    /// Destroys the InAppCent holder; as with every Remove here, call it only while the matching
    /// has-property is true.
    /// </summary>
    public void RemoveWorldHeroShopInAppCent() {
        worldHeroShopInAppCentEntity.Destroy();
    }
}
