/*
 * Extends the Entitas world context with lookup-or-create helpers for per-event entities, status
 * checks for events, field progress and friends, and wrappers that make server calls and fold
 * their results back into the world. Each server wrapper builds a parameter object, calls
 * Contexts.Start.Server.CallSeqNoAPI with an API path, converts the reply with FuncResFromL3Res
 * and, only when the reply is OK, updates world state before invoking the success callback. The
 * status checks read entities made on demand by the Get...Entity methods, so asking about an event
 * the server never reported yields a fresh default entity instead of null. Friend actions share
 * one generic helper that stamps the target ID, applies the returned relation and routes errors to
 * a failure callback.
 */
using Entitas;

public sealed partial class WorldContext : Entitas.Context<WorldEntity>, GameData.JsonObject.IUnlockState
{
}

public partial class WorldContext
{
    /// <summary>
    /// Looks up the board entity through the event-ID index and, on a miss, creates one holding the
    /// ID, an EventBoard carrying only that ID, and a Today value of 1. The same lookup-or-create
    /// shape is repeated below for daily, IAR, connection-time and login events, so callers never
    /// get null back, but a query for an unknown ID leaves a new entity behind in the context.
    /// </summary>
    public WorldEntity GetEventBoardEntity(string eventID) {
        var entity = GetEntityWithWorldEventMgrEventBoardEventID(eventID);  // assuming eventID is primary key
        if (entity == null) {
            entity = CreateEntity();
            entity.AddWorldEventMgrEventBoardEventID(eventID);
            entity.AddWorldEventMgrEventBoard( new FF.Res.EventMgr.EventBoard() { eventID = eventID} );
            entity.AddWorldEventMgrEventBoardToday( 1 );
        }
        return entity;
    }

    public void CallTakeEventBoardReward(
        string eventID,
        System.Action<FF.Res.EventTakeEventBoardReward> cbSuccess,
        System.Action<FF.Res.EventTakeEventBoardReward> cbFailure
        )
    {
        // Fetched before the request goes out so the reply handler can replace the board on this
        // entity without a second lookup.
        var ebE = GetEventBoardEntity(eventID);
    
        var param = new FF.Param.EventTakeEventBoardReward() { eventID = eventID };
        Contexts.Start.Server.CallSeqNoAPI<FF.Param.EventTakeEventBoardReward>(
            "event/takeEventBoardReward",
            param,
            l3FuncRes => {
                var res = FENVOLIA.Backend.FuncHelper.FuncResFromL3Res<FF.Res.EventTakeEventBoardReward>(l3FuncRes);
                if (res.IsOK) {
                    // Server-side changes are applied to the world first, then the board is
                    // swapped for the server's copy, so the success callback sees both already
                    // updated.
                    Contexts.World.ApplyChanges(res);
                    ebE.ReplaceWorldEventMgrEventBoard(res.eventBoard);
                    cbSuccess(res);
                } else {
                    // Unlike most wrappers here, a failed reply is reported to the caller with the
                    // full response object.
                    cbFailure(res);
                }
                return;
            },
            null
            );
    }

    /// <summary>
    /// Convenience overload that passes a no-op failure callback, so a failed reply is silently
    /// dropped.
    /// </summary>
    public void CallTakeEventBoardReward(
        string eventID,
        System.Action<FF.Res.EventTakeEventBoardReward> cbSuccess
        )
    {
        CallTakeEventBoardReward(eventID, cbSuccess, res=>{});
    }

    /// <summary>
    /// Because GetEventBoardEntity creates the entity on demand, an event with no stored board
    /// answers with whatever boardRewDone a freshly constructed EventBoard holds.
    /// </summary>
    public bool IsEventBoardRewardReceived( string eventID ) {
        var ebE = GetEventBoardEntity(eventID);
        return ebE.worldEventMgrEventBoard.Value.boardRewDone;
    }
}

// ----------------------------------------------------------------------------------------------------------------------- //

public partial class WorldContext
{
    /// <summary>
    /// Same lookup-or-create pattern as the event board, keyed by event ID and seeding a DailyEvent
    /// plus a Today value of 1.
    /// </summary>
    public WorldEntity GetDailyEventEntity(string eventID) {
        var entity = GetEntityWithWorldEventMgrDailyEventEventID(eventID);  // assuming eventID is primary key
        if (entity == null) {
            entity = CreateEntity();
            entity.AddWorldEventMgrDailyEventEventID(eventID);
            entity.AddWorldEventMgrDailyEvent( new FF.Res.EventMgr.DailyEvent() { eventID = eventID} );
            entity.AddWorldEventMgrDailyEventToday( 1 );
        }
        return entity;
    }
}

// ----------------------------------------------------------------------------------------------------------------------- //

public partial class WorldContext
{
    /// <summary>
    /// Same lookup-or-create pattern, seeding an IAREvent that carries only the event ID and a
    /// Today value of 1.
    /// </summary>
    public WorldEntity GetIAREventEntity(string eventID) {
        var entity = GetEntityWithWorldEventMgrIAREventEventID(eventID);  // assuming eventID is primary key
        if (entity == null) {
            entity = CreateEntity();
            entity.AddWorldEventMgrIAREventEventID(eventID);
            entity.AddWorldEventMgrIAREvent( new FF.Res.EventMgr.IAREvent() { eventID = eventID} );
            entity.AddWorldEventMgrIAREventToday( 1 );
        }
        return entity;
    }

    /// <summary>
    /// Returns false when no InAppRewardEvent game data exists for the ID; otherwise compares the
    /// shop's in-app count with the required count, so with reqBuyCount 3, a count of 3 gives true
    /// and 2 gives false.
    /// </summary>
    public bool IsIAREventCountDone(string eventID) {
        var dIAR = Contexts.GameData.Get<GameData.JsonObject.InAppRewardEvent>(eventID);
        if (dIAR == null) {
            return false;
        }
        return Contexts.World.worldHeroShopInAppCount.Value >= dIAR.reqBuyCount;
    }

    /// <summary>
    /// Same test as IsIAREventCountDone, but against the in-app mail count instead of the purchase
    /// count.
    /// </summary>
    public bool IsIAREventMailDone(string eventID) {
        var dIAR = Contexts.GameData.Get<GameData.JsonObject.InAppRewardEvent>(eventID);
        if (dIAR == null) {
            return false;
        }
        return Contexts.World.worldHeroShopInAppMailCount.Value >= dIAR.reqBuyCount;
    }

    /// <summary>
    /// Goes through GetIAREventEntity, so an unknown event yields the rewardDone value of a newly
    /// built IAREvent.
    /// </summary>
    public bool IsIAREventRewarded( string eventID ) {
        var iarE = Contexts.World.GetIAREventEntity(eventID);
        return iarE.worldEventMgrIAREvent.Value.rewardDone;
    }

    /// <summary>
    /// Shorthand for the IAR reward check on the event ID held in FIRST_PAYMENT_EVENT_ID.
    /// </summary>
    public bool IsFirstPaymentRewardReceived() {
        return IsIAREventRewarded(FIRST_PAYMENT_EVENT_ID);
    }

    /// <summary>
    /// Only a success callback exists; a failed reply invokes nothing, so callers waiting on it get
    /// no signal.
    /// </summary>
    public void CallTakeIAREventReward(string eventID, System.Action<FF.Res.EventTakeIAREventReward> cbSuccess) {
        var param = new FF.Param.EventTakeIAREventReward() { eventID = eventID };
        Contexts.Start.Server.CallSeqNoAPI<FF.Param.EventTakeIAREventReward>(
            "event/takeIAREventReward",
            param,
            l3FuncRes => {
                var res = FENVOLIA.Backend.FuncHelper.FuncResFromL3Res<FF.Res.EventTakeIAREventReward>(l3FuncRes);
                if (res.IsOK) {
                    // The reward is logged before ApplyChanges runs, using the reward results the
                    // server returned.
                    FF.GameLog.GameLog.Log(new FF.GameLog.LogData.reward.event_reward(2, eventID, 0, 0, res.addValuResults));
                    Contexts.World.ApplyChanges(res);
                    // Looked up inside the reply handler rather than beforehand, so the entity is
                    // created here if it did not exist yet.
                    var iarE = Contexts.World.GetIAREventEntity(eventID);
                    iarE.ReplaceWorldEventMgrIAREvent(res.iarEvent);
                    cbSuccess(res);
                }
                return;
            },
            null
            );
    }
}

// ----------------------------------------------------------------------------------------------------------------------- //
public partial class WorldContext
{
    /// <summary>
    /// Same lookup-or-create pattern, seeding a ConnTimeEvent and a Today value of 1.
    /// </summary>
    public WorldEntity GetConnTimeEventEntity(string eventID) {
        var entity = GetEntityWithWorldEventMgrConnTimeEventEventID(eventID);  // assuming eventID is primary key
        if (entity == null) {
            entity = CreateEntity();
            entity.AddWorldEventMgrConnTimeEventEventID(eventID);
            entity.AddWorldEventMgrConnTimeEvent( new FF.Res.EventMgr.ConnTimeEvent() { eventID = eventID} );
            entity.AddWorldEventMgrConnTimeEventToday( 1 );
        }
        return entity;
    }
}

// ----------------------------------------------------------------------------------------------------------------------- //

public partial class WorldContext
{
    /// <summary>
    /// Differs from the event helpers above: keyed by assignment ID, a new entity starts with
    /// Finished false and an achievement state of none with both numeric fields at 0.
    /// </summary>
    public WorldEntity GetEventAchieveAsmtEntity( string asmtID ) {
        var entity = GetEntityWithWorldEventMgrEventAchieveAsmtID(asmtID);  // assuming asmtID is primary key
        if (entity == null) {
            entity = CreateEntity();
            entity.AddWorldEventMgrEventAchieveAsmtID(asmtID);
            entity.AddWorldEventMgrEventAchieveAsmtFinished(false);
            entity.AddWorldAchieveAsmtState( GameEnums.AsmtState.none, 0, 0 );
        }
        return entity;
    }
// ----------------------------------------------------------------------------------------------------------------------- //

    public WorldEntity GetLoginEventEntity(string eventID) {
        // Same lookup-or-create pattern as the other event helpers, seeding a LoginEvent and a
        // Today value of 1.
        var entity = GetEntityWithWorldEventMgrLoginEventEventID(eventID);  // assuming eventID is primary key
        if (entity == null) {
            entity = CreateEntity();
            entity.AddWorldEventMgrLoginEventEventID(eventID);
            entity.AddWorldEventMgrLoginEvent( new FF.Res.EventMgr.LoginEvent() { eventID = eventID} );
            entity.AddWorldEventMgrLoginEventToday( 1 );
        }
        return entity;
    }
    
    /// <summary>
    /// A reward counts as taken only if the event's daysRcvd list exists and contains the reward's
    /// day; a null list means nothing has been received yet.
    /// </summary>
    public bool IsLoginEventRewardTaken(GameData.JsonObject.LoginEventReward dLER) {
        var eventID = dLER.eventID;
        var eventE = GetLoginEventEntity(eventID);
        var loginEvent = eventE.worldEventMgrLoginEvent.Value;
        if (loginEvent.daysRcvd != null) {
            if (loginEvent.daysRcvd.Contains(dLER.day)) {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Ready means not yet taken and the reward's day is within reach of the days logged so far.
    /// One extra day is allowed once the game start time is more than 86400 past loginDayTime. For
    /// example, dayLogin 3 makes day 4 ready only when that gap is exceeded, and day 5 is never
    /// ready.
    /// </summary>
    public bool IsLoginEventRewardReadyNow(GameData.JsonObject.LoginEventReward dLER) {
        if (IsLoginEventRewardTaken(dLER)) {
            return false;
        }
        var eventID = dLER.eventID;
        var eventE = GetLoginEventEntity(eventID);
        var loginEvent = eventE.worldEventMgrLoginEvent.Value;

        bool enableLateDayLogin = (Contexts.Start.startGameTime.Value - loginEvent.loginDayTime) > 86400;
        if (loginEvent.dayLogin + (enableLateDayLogin?1:0) < dLER.day) {
            return false;
        }
        
        return true;
    }

    /// <summary>
    /// Completion of the whole login event is tracked as a one-time reward under
    /// LoginEventRewardCompleteOTRID, not on the login event entity.
    /// </summary>
    public bool IsLoginEventRewardCompleteTaken() {
        return IsOneTimeRewardTaken(LoginEventRewardCompleteOTRID);
    }

    /// <summary>
    /// Sends both the event ID and the specific day, so each day's reward is claimed by its own
    /// call.
    /// </summary>
    public void CallTakeLoginEventReward(GameData.JsonObject.LoginEventReward dLER, System.Action<FF.Res.EventTakeLoginEventReward> cbSuccess) {
        var param = new FF.Param.EventTakeLoginEventReward() { eventID = dLER.eventID, day = dLER.day };
        Contexts.Start.Server.CallSeqNoAPI<FF.Param.EventTakeLoginEventReward>(
            "event/takeLoginEventReward",
            param,
            l3FuncRes => {
                var res = FENVOLIA.Backend.FuncHelper.FuncResFromL3Res<FF.Res.EventTakeLoginEventReward>(l3FuncRes);
                if (res.IsOK) {
                    // Logged before ApplyChanges, using the day from the game-data row rather than
                    // anything in the reply.
                    FF.GameLog.GameLog.Log(new FF.GameLog.LogData.reward.event_reward(1, dLER.eventID, 0, dLER.day, res.addValuResults));
                    Contexts.World.ApplyChanges(res);
                    var eventE = Contexts.World.GetLoginEventEntity(dLER.eventID);
                    // The whole LoginEvent is replaced with the server's copy, which is what
                    // IsLoginEventRewardTaken later reads daysRcvd from.
                    eventE.ReplaceWorldEventMgrLoginEvent(res.loginEvent);
                    cbSuccess(res);
                }
                return;
            },
            null
            );
    }
}

// ----------------------------------------------------------------------------------------------------------------------- //
public partial class WorldContext
{
    /// <summary>
    /// Done as soon as any account link exists according to the start context; nothing here stores
    /// that state.
    /// </summary>
    public bool IsConnAccountEventDone() {
        return Contexts.Start.IsAccountAnyConnected();
    }

    public bool IsConnAccountEventRewardTaken() {
        return IsOneTimeRewardTaken(ConnAccountEventRewardOTRID);
    }

    /// <summary>
    /// Expiry is counted in epoch days from the player's game begin day. With beginDay 100 and a
    /// constant of 7, day 106 is still active and day 107 is expired, since 107 &lt;= 107.
    /// </summary>
    public bool IsNewbieAchiEventExpired() {
        int currDay = Contexts.Start.GetCurrEpochDay();
        int beginDay = Contexts.World.GetGameBeginDay();
        int numDays = Contexts.GetConstant<int>(NBAchiEventDayCountConstantID);
        return beginDay + numDays <= currDay;
    }

    public bool IsNightmareEventReady() {
        return Contexts.World.IsUnlocked(NightmareEventUnlockID);
    }
    
    /// <summary>
    /// The mission counts as done once the world-state integer for nightmare group clears reaches
    /// at least 1.
    /// </summary>
    public bool IsNightmareEventMissionDone() {
        return Contexts.World.GetWSInt("play#nightmare#clear_group") >= 1;
    }
    
    public bool IsNightmareEventRewardTaken() {
        return IsOneTimeRewardTaken(NightmareEventRewardOTRID);
    }

    /// <summary>
    /// Same day arithmetic as the newbie check, but with the nightmare day-count constant.
    /// </summary>
    public bool IsNightmareEventExpired() {
        int currDay = Contexts.Start.GetCurrEpochDay();
        int beginDay = Contexts.World.GetGameBeginDay();
        int numDays = Contexts.GetConstant<int>(NightmareEventDayCountConstantID);
        return beginDay + numDays <= currDay;
    }

    /// <summary>
    /// Returns the start of day beginDay + numDays, which is the same day on which
    /// IsNightmareEventExpired first turns true.
    /// </summary>
    public double GetNightmareEventEndTime() {
        int beginDay = Contexts.World.GetGameBeginDay();
        int numDays = Contexts.GetConstant<int>(NightmareEventDayCountConstantID);
        return FENVOLIA.Helper.Utils.GetEpochTimeOfDayStart(beginDay + numDays);
    }
    
    /// <summary>
    /// Same end-time calculation, with the day count read from a constant named inline instead of a
    /// shared ID field.
    /// </summary>
    public double GetFreshmanRepresentEventEndTime() {
        int beginDay = Contexts.World.GetGameBeginDay();
        int numDays = Contexts.GetConstant<int>("EVENT_FRESHMAN_REPRESENT_EXPIRE_DAY");
        return FENVOLIA.Helper.Utils.GetEpochTimeOfDayStart(beginDay + numDays);
    }

    /// <summary>
    /// Field : Current zone
    /// </summary>
    public int GetCurrZone() {
        return Contexts.World.worldMainDungeonZone.Zone;
    }

    /// <summary>
    /// Can return null when the current zone number has no FieldZoneV2 entry; the callers below
    /// treat that as not reached.
    /// </summary>
    public GameData.JsonObject.FieldZoneV2 GetCurrGDZone() {
        return Contexts.GameData.Get<GameData.JsonObject.FieldZoneV2>(GetCurrZone());
    }
    
    /// <summary>
    /// True only on an exact match of both area and wave of the current zone.
    /// </summary>
    public bool IsFieldInAreaWave(int area, int wave) {
        var gdz = GetCurrGDZone();
        if( gdz == null ) {
            return false;
        }
        
        return gdz.AreaNo == area && gdz.Wave == wave;
    }
    
    /// <summary>
    /// Compares area first, then wave, with a strict wave test. From area 2 wave 4, the call (2, 3)
    /// is true, (2, 4) is false, (1, 9) is true and (3, 0) is false.
    /// </summary>
    public bool IsFieldCleared(int area, int wave) {
        var gdz = GetCurrGDZone();
        if( gdz == null ) {
            return false;
        }

        if( gdz.AreaNo > area ) {
            return true;
        }
        if( gdz.AreaNo < area ) {
            return false;
        }

        return gdz.Wave > wave;
    }
    
    /// <summary>
    /// Passes wave 0, so when the area equals the current one the result is order + 1 &gt; 0, which
    /// is true for any order of 0 or more.
    /// </summary>
    public bool IsFieldAreaCleared(int area) {
        return IsFieldWaveCleared(area, 0);
    }

    /// <summary>
    /// Unlike IsFieldCleared this reads the zone's order, not its Wave, and the equal-area test is
    /// inclusive: with order 2, wave 2 is true and wave 3 is false.
    /// </summary>
    public bool IsFieldWaveCleared(int area, int wave) {
        var currZoneNo = Contexts.World.worldMainDungeonZone.Zone;
        var currZone = Contexts.GameData.Get<GameData.JsonObject.FieldZoneV2>(currZoneNo);
        if( area < currZone.AreaNo) {
            return true;
        }
        if( area > currZone.AreaNo) {
            return false;
        }
        return currZone.order + 1 > wave;
    }
}

// ----------------------------------------------------------------------------------------------------------------------- //

public partial class WorldContext
{
    /// <summary>
    /// Keyed by the friend record's UIDKey; a new entity receives the record here, while an
    /// existing one is left unchanged, so callers that need fresh data must replace it.
    /// </summary>
    public WorldEntity GetFriendEntity(FF.Res.Friend friend) {
        var entity = GetEntityWithWorldFriendUIDKey(friend.UIDKey);  // assuming UIDKey is primary key
        if (entity == null) {
            entity = CreateEntity();
            entity.AddWorldFriendUIDKey(friend.UIDKey);
            entity.AddWorldFriendFriend(friend);
        }
        return entity;
    }

    /// <summary>
    /// Builds the relation key from the player's own game user ID and the other player's ID. An
    /// entity created here holds only the key and no Friend record.
    /// </summary>
    public WorldEntity GetFriendEntity(string otherPlGaUID) {
        var uidKey = FF.Res.Friend.MakeUIDKey(Contexts.World.GetUserSelf().worldUserGameUserID.Value, otherPlGaUID);
        var entity = GetEntityWithWorldFriendUIDKey(uidKey);  // assuming UIDKey is primary key
        if (entity == null) {
            entity = CreateEntity();
            entity.AddWorldFriendUIDKey(uidKey);
        }
        return entity;
    }

    /// <summary>
    /// Replacement is needed even after GetFriendEntity, because an entity that already existed
    /// still holds the old record. Each updated friend also triggers a social user query for the
    /// other player.
    /// </summary>
    public void UpdateFriendEntities(System.Collections.Generic.List<FF.Res.Friend> friends) {
        foreach (var friend in friends) {
            var oE = Contexts.World.GetFriendEntity(friend);
            oE.ReplaceWorldFriendFriend(friend);

            var otherPlGaUID = oE.GetFriendOtherPlGaUID();
            TriggerSocialUserQuery(otherPlGaUID);
        }
    }
    
    // ---- ---- ---- ---- //
    
    public bool IsFriendInfoValid() {
        // Recommendation data counts as loaded once its listDay is above 0.
        return Contexts.World.worldFriendFrReco.Value.listDay > 0;
    }
    
    /// <summary>
    /// Entities for which HasFriendInfo is false, such as key-only ones made by the string
    /// overload, are skipped before the connection state is checked.
    /// </summary>
    public int GetFriendCountConnected() {
        var fs = Contexts.World.GetGroup(WorldMatcher.WorldFriendUIDKey).GetEntities();
        var count = 0;
        foreach (var f in fs) {
            if (!f.HasFriendInfo()) {
                continue;
            }
            
            if (f.GetFriendConnState() == GameEnums.FriendConnState.Connected) {
                count++;
            }
        }
        return count;
    }
    
    /// <summary>
    /// Which request state means "sent by me" depends on which slot this player holds in the
    /// relation: slot 1 matches ReqBy1, any other slot matches ReqBy2.
    /// </summary>
    public int GetFriendCountReqSent() {
        var fs = Contexts.World.GetGroup(WorldMatcher.WorldFriendUIDKey).GetEntities();
        var count = 0;
        foreach (var f in fs) {
            if (!f.HasFriendInfo()) {
                continue;
            }

            var noOfMe = f.GetFriendPlGaUIDNoOfMe();
            var targetState = noOfMe == 1 ? GameEnums.FriendConnState.ReqBy1 : GameEnums.FriendConnState.ReqBy2;

            if (f.GetFriendConnState() == targetState) {
                count++;
            }
        }
        return count;
    }
    
    /// <summary>
    /// Mirror of the sent count: slot 1 matches ReqBy2 and any other slot matches ReqBy1, so each
    /// pending request is counted on exactly one side.
    /// </summary>
    public int GetFriendCountReqReceived() {
        var fs = Contexts.World.GetGroup(WorldMatcher.WorldFriendUIDKey).GetEntities();
        var count = 0;
        foreach (var f in fs) {
            if (!f.HasFriendInfo()) {
                continue;
            }

            var noOfMe = f.GetFriendPlGaUIDNoOfMe();
            var targetState = noOfMe == 1 ? GameEnums.FriendConnState.ReqBy2 : GameEnums.FriendConnState.ReqBy1;

            if (f.GetFriendConnState() == targetState) {
                count++;
            }
        }
        return count;
    }
    
    /// <summary>
    /// The stored amount belongs to rcvDay only; on any other day 0 is reported without touching
    /// the stored value.
    /// </summary>
    public int GetFrPointReceivedToday() {
        var currDay = Contexts.Start.GetCurrEpochDay();
        if (Contexts.World.worldFriendFrPoint.Value.rcvDay != currDay) {    // need refreshing
            return 0;
        }
        return Contexts.World.worldFriendFrPoint.Value.rcvAmt;
    }
    
    // ---- ---- ---- ---- //
    
    public void SendFriendQueryFriends(System.Action<FF.Res.FriendQueryFriends> cbSuccess) {
        var param = new FF.Param.FriendQueryFriends();
        Contexts.Start.Server.CallSeqNoAPI<FF.Param.FriendQueryFriends>(
            "friend/queryFriends",
            param,
            l3FuncRes => {
                var res = FENVOLIA.Backend.FuncHelper.FuncResFromL3Res<FF.Res.FriendQueryFriends>(l3FuncRes);
                if (res.IsOK) {
                    Contexts.World.UpdateFriendEntities(res.friends);
                    Contexts.World.ReplaceWorldFriendFrReco(res.frReco);
                    cbSuccess(res);
                }
                return;
            },
            null
            );
    }

    /// <summary>
    /// Touches only the recommendation block; friend entities are left as they are.
    /// </summary>
    public void SendFriendRefreshFrReco(System.Action<FF.Res.FriendRefreshFrRecoV2> cbSuccess) {
        var param = new FF.Param.FriendRefreshFrRecoV2();
        Contexts.Start.Server.CallSeqNoAPI<FF.Param.FriendRefreshFrRecoV2>(
            "friend/refreshFrRecoV2",
            param,
            l3FuncRes => {
                var res = FENVOLIA.Backend.FuncHelper.FuncResFromL3Res<FF.Res.FriendRefreshFrRecoV2>(l3FuncRes);
                if (res.IsOK) {
                    Contexts.World.ReplaceWorldFriendFrReco(res.frReco);
                    cbSuccess(res);
                }
                return;
            },
            null
            );
    }

    /// <summary>
    /// Every single-friend action goes through here. The target's ID is written into the parameter
    /// object, and cheatReverse swaps the roles so the request carries this player's ID as the
    /// friend and the given ID in cheat_myGaUID. On success the returned relation is applied when
    /// it names a first player; on failure only the error info string reaches the caller.
    /// </summary>
    void SendFriendActionAPI<T_PARAM, T_RES>(
        string plGaUID,
        T_PARAM prmFunc,
        string api,
        System.Action<T_RES> cbSuccess,
        System.Action<string> cbFailure,
        bool cheatReverse
        )
        where T_PARAM: FF.Param.FriendActionBase
        where T_RES: FF.Res.FriendActionBase
    {
        prmFunc.frGaUID = plGaUID;
        if (cheatReverse) {
            // plGaUID contains my gaUID
            var myGaUID = GetUserIDSelf();
            prmFunc.frGaUID = myGaUID;
            prmFunc.cheat_myGaUID = plGaUID;
        }
        Contexts.Start.Server.CallSeqNoAPI<T_PARAM>(
            api,
            prmFunc,
            l3FuncRes => {
                var res = FENVOLIA.Backend.FuncHelper.FuncResFromL3Res<T_RES>(l3FuncRes);
                if (res.IsOK) {
                    // the relation as the action left it (requested, connected, ended)
                    if (!string.IsNullOrEmpty(res.friend?.plGaUID1))
                        UpdateFriendEntities(new System.Collections.Generic.List<FF.Res.Friend> { res.friend });
                    cbSuccess(res);
                } else {
                    cbFailure(res.ErrInfo);
                }
                return;
            },
            null
            );
    }

    /// <summary>
    /// The send log is written only when the target's social info is already loaded; the caller's
    /// callback runs either way.
    /// </summary>
    public void SendFriendSendFrReq(string plGaUID, System.Action<FF.Res.FriendSendFrReq> cbSuccess, System.Action<string> cbFailure, bool cheatReverse = false) {
        SendFriendActionAPI<FF.Param.FriendSendFrReq, FF.Res.FriendSendFrReq>(
            plGaUID,
            new FF.Param.FriendSendFrReq(),
            "friend/sendFrReq",
            res => {
                var e = GetSocialUserEntity(plGaUID);
                if (e.IsSocialPlInfoReady) {
                    FF.GameLog.GameLog.Log(new FF.GameLog.LogData.friend.friend_send( 1, e.worldSocialPlayerInfo.Value.playerGUID, e.worldSocialPlayerInfo.Value.accountGUID ));
                }
                cbSuccess(res);
            },
            cbFailure,
            cheatReverse
            );
    }

    /// <summary>
    /// Logs an accept with first argument 1 when social info is ready, then forwards the result.
    /// </summary>
    public void SendFriendAcceptFrReq(string plGaUID, System.Action<FF.Res.FriendAcceptFrReq> cbSuccess, System.Action<string> cbFailure, bool cheatReverse = false) {
        SendFriendActionAPI<FF.Param.FriendAcceptFrReq, FF.Res.FriendAcceptFrReq>(
            plGaUID,
            new FF.Param.FriendAcceptFrReq(),
            "friend/acceptFrReq",
            res => {
                var e = GetSocialUserEntity(plGaUID);
                if (e.IsSocialPlInfoReady) {
                    FF.GameLog.GameLog.Log(new FF.GameLog.LogData.friend.friend_accept( 1, e.worldSocialPlayerInfo.Value.playerGUID, e.worldSocialPlayerInfo.Value.accountGUID ));
                }
                cbSuccess(res);
            },
            cbFailure,
            cheatReverse
            );
    }

    /// <summary>
    /// Uses the same accept log type as acceptance but with first argument 0.
    /// </summary>
    public void SendFriendRejectFrReq(string plGaUID, System.Action<FF.Res.FriendRejectFrReq> cbSuccess, System.Action<string> cbFailure, bool cheatReverse = false) {
        SendFriendActionAPI<FF.Param.FriendRejectFrReq, FF.Res.FriendRejectFrReq>(
            plGaUID,
            new FF.Param.FriendRejectFrReq(),
            "friend/rejectFrReq",
            res => {
                var e = GetSocialUserEntity(plGaUID);
                if (e.IsSocialPlInfoReady) {
                    FF.GameLog.GameLog.Log(new FF.GameLog.LogData.friend.friend_accept( 0, e.worldSocialPlayerInfo.Value.playerGUID, e.worldSocialPlayerInfo.Value.accountGUID ));
                }
                cbSuccess(res);
            },
            cbFailure,
            cheatReverse
            );
    }

    /// <summary>
    /// Uses the send log type with first argument 0.
    /// </summary>
    public void SendFriendCancelFrReq(string plGaUID, System.Action<FF.Res.FriendCancelFrReq> cbSuccess, System.Action<string> cbFailure, bool cheatReverse = false) {
        SendFriendActionAPI<FF.Param.FriendCancelFrReq, FF.Res.FriendCancelFrReq>(
            plGaUID,
            new FF.Param.FriendCancelFrReq(),
            "friend/cancelFrReq",
            res => {
                var e = GetSocialUserEntity(plGaUID);
                if (e.IsSocialPlInfoReady) {
                    FF.GameLog.GameLog.Log(new FF.GameLog.LogData.friend.friend_send( 0, e.worldSocialPlayerInfo.Value.playerGUID, e.worldSocialPlayerInfo.Value.accountGUID ));
                }
                cbSuccess(res);
            },
            cbFailure,
            cheatReverse
            );
    }

    /// <summary>
    /// Logs a deletion when social info is ready; the relation update from the reply is handled by
    /// SendFriendActionAPI.
    /// </summary>
    public void SendFriendUnfriend(string plGaUID, System.Action<FF.Res.FriendUnfriend> cbSuccess, System.Action<string> cbFailure, bool cheatReverse = false) {
        SendFriendActionAPI<FF.Param.FriendUnfriend, FF.Res.FriendUnfriend>(
            plGaUID,
            new FF.Param.FriendUnfriend(),
            "friend/unfriend",
            res => {
                var e = GetSocialUserEntity(plGaUID);
                if (e.IsSocialPlInfoReady) {
                    FF.GameLog.GameLog.Log(new FF.GameLog.LogData.friend.friend_delete( e.worldSocialPlayerInfo.Value.playerGUID, e.worldSocialPlayerInfo.Value.accountGUID ));
                }
                cbSuccess(res);
            },
            cbFailure,
            cheatReverse
            );
    }

    /// <summary>
    /// The caller's callback is passed straight through, so no log is written and the friend-point
    /// block is not replaced here.
    /// </summary>
    public void SendFriendSendFrPoint(string plGaUID, System.Action<FF.Res.FriendSendFrPoint> cbSuccess, System.Action<string> cbFailure, bool cheatReverse = false) {
        SendFriendActionAPI<FF.Param.FriendSendFrPoint, FF.Res.FriendSendFrPoint>(
            plGaUID,
            new FF.Param.FriendSendFrPoint(),
            "friend/sendFrPoint",
            cbSuccess,
            cbFailure,
            cheatReverse
            );
    }

    /// <summary>
    /// After the optional gift log, the player's friend-point block is replaced from the reply
    /// before the caller's callback.
    /// </summary>
    public void SendFriendReceiveFrPoint(string plGaUID, System.Action<FF.Res.FriendReceiveFrPoint> cbSuccess, System.Action<string> cbFailure, bool cheatReverse = false) {
        SendFriendActionAPI<FF.Param.FriendReceiveFrPoint, FF.Res.FriendReceiveFrPoint>(
            plGaUID,
            new FF.Param.FriendReceiveFrPoint(),
            "friend/receiveFrPoint",
            res => {
                var e = GetSocialUserEntity(plGaUID);
                if (e.IsSocialPlInfoReady) {
                    var log = new FF.GameLog.LogData.friend.friend_gift( 1 );
                    log.AddFriendData( e.worldSocialPlayerInfo.Value.playerGUID, e.worldSocialPlayerInfo.Value.accountGUID );
                    FF.GameLog.GameLog.Log(log);
                }

                Contexts.World.ReplaceWorldFriendFrPoint(res.frPoint);
                cbSuccess(res);
            },
            cbFailure,
            cheatReverse
            );
    }

    /// <summary>
    /// The gift log collects every returned friend whose social info is ready and is written only
    /// if at least one was added. GetFriendEntity creates entities for friends not seen before, so
    /// GetFriendOtherPlGaUID has an entity to read even for new relations.
    /// </summary>
    public void CallFriendSendRcvAllPoints(System.Action<FF.Res.FriendSendRcvAllFrPoints> cbSuccess, bool cheatNoCount = false) {
        var param = new FF.Param.FriendSendRcvAllFrPoints();
        Contexts.Start.Server.CallSeqNoAPI<FF.Param.FriendSendRcvAllFrPoints>(
            "friend/sendRcvAllFrPoints",
            param,
            l3FuncRes => {
                var res = FENVOLIA.Backend.FuncHelper.FuncResFromL3Res<FF.Res.FriendSendRcvAllFrPoints>(l3FuncRes);
                if (res.IsOK) {
                    var log = new FF.GameLog.LogData.friend.friend_gift( res.pointAdded );
                    foreach (var f in res.friends) {
                        var oE = Contexts.World.GetFriendEntity(f);
                        var e = GetSocialUserEntity(oE.GetFriendOtherPlGaUID());
                        if (e.IsSocialPlInfoReady) {
                            log.AddFriendData(e.worldSocialPlayerInfo.Value.playerGUID, e.worldSocialPlayerInfo.Value.accountGUID);
                        }
                    }
                    if (!log.IsEmptyFriend()) {
                        FF.GameLog.GameLog.Log(log);
                    }

                    // Friend entities, the point block and general changes are all applied before
                    // the callback.
                    Contexts.World.UpdateFriendEntities(res.friends);
                    Contexts.World.ReplaceWorldFriendFrPoint(res.frPoint);
                    Contexts.World.ApplyChanges(res);
                    cbSuccess(res);
                }
                return;
            },
            null
            );
    }

    /// <summary>
    /// Updates only the friend entities from the reply; a failed reply invokes nothing.
    /// </summary>
    public void CallFriendAcceptAllFrReqs(System.Action<FF.Res.FriendAcceptAllFrReqs> cbSuccess) {
        var param = new FF.Param.FriendAcceptAllFrReqs();
        Contexts.Start.Server.CallSeqNoAPI<FF.Param.FriendAcceptAllFrReqs>(
            "friend/acceptAllFrReqs",
            param,
            l3FuncRes => {
                var res = FENVOLIA.Backend.FuncHelper.FuncResFromL3Res<FF.Res.FriendAcceptAllFrReqs>(l3FuncRes);
                if (res.IsOK) {
                    Contexts.World.UpdateFriendEntities(res.friends);
                    cbSuccess(res);
                }
                return;
            },
            null
            );
    }

    /// <summary>
    /// Same shape as accept-all, applying the returned relations to friend entities.
    /// </summary>
    public void CallFriendRejectAllFrReqs(System.Action<FF.Res.FriendRejectAllFrReqs> cbSuccess) {
        var param = new FF.Param.FriendRejectAllFrReqs();
        Contexts.Start.Server.CallSeqNoAPI<FF.Param.FriendRejectAllFrReqs>(
            "friend/rejectAllFrReqs",
            param,
            l3FuncRes => {
                var res = FENVOLIA.Backend.FuncHelper.FuncResFromL3Res<FF.Res.FriendRejectAllFrReqs>(l3FuncRes);
                if (res.IsOK) {
                    Contexts.World.UpdateFriendEntities(res.friends);
                    cbSuccess(res);
                }
                return;
            },
            null
            );
    }
    
    /// <summary>
    /// Each found player's info is stored on its social user entity, creating one if needed, so the
    /// results can be shown without a further query.
    /// </summary>
    public void CallFriendSearch(string keyword, System.Action<FF.Res.FriendSearch> cbSuccess) {
        var param = new FF.Param.FriendSearch() { keyword =  keyword};
        Contexts.Start.Server.CallSeqNoAPI<FF.Param.FriendSearch>(
            "friend/search",
            param,
            l3FuncRes => {
                var res = FENVOLIA.Backend.FuncHelper.FuncResFromL3Res<FF.Res.FriendSearch>(l3FuncRes);
                if (res.IsOK) {
                    foreach (var plI in res.plInfos) {
                        var oE = Contexts.World.GetSocialUserEntity(plI.plGaUID);
                        oE.SetSocialPlayerInfo(plI);
                    }
                    Contexts.World.ApplyChanges(res);
                    cbSuccess(res);
                }
                return;
            },
            null
            );
    }
}

// ----------------------------------------------------------------------------------------------------------------------- //
public partial class WorldContext
{
    public string RegionTrainGachaSelectedRegion { get; set; }

    /// <summary>
    /// Picks the second cost when the run defines one and the player holds enough of it, otherwise
    /// the first; with no second cost the answer is always 1.
    /// </summary>
    public int GetCurrentCostNoForGacha(
        GameData.JsonObject.GachaRun dGachaRun
        ) {
        if (dGachaRun.Cost2Valu != null && HasConsumable(dGachaRun.Cost2Valu)) {
            return 2;
        }
        return 1;
    }

    /// <summary>
    /// Returns 0 when the train type has no game data. Otherwise it sums, over every run of every
    /// menu, how many times each item-category cost can be paid, so two runs whose item costs can
    /// be paid 3 and 1 times give 4.
    /// </summary>
    public long GetGachaAvailCountByItemCost(GameEnums.ETrainType trainType) {
        var gdTT = Contexts.GameData.Get<GameData.JsonObject.GachaTrainType>(trainType.ToString());
        if (gdTT == null) {
            return 0;
        }

        long sum = 0;
        foreach (var menu in gdTT.Menus) {
            foreach (var run in menu.Runs) {
                if (run.Cost1Valu != null && run.Cost1Valu.Category == FF.Types.Valu.Category.ITM) {
                    sum += Contexts.World.GetConsumableRepeatCount(run.Cost1Valu);
                }
                if (run.Cost2Valu != null && run.Cost2Valu.Category == FF.Types.Valu.Category.ITM) {
                    sum += Contexts.World.GetConsumableRepeatCount(run.Cost2Valu);
                }
            }
        }
        return sum;
    }
}
