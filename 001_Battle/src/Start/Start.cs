/*
 * Start-context state for launch and login, mostly one enum value per step: downloads, account
 * policy, location query, login, server queries and title animation. Every component except
 * AccConnect is unique, so each holds a single context-wide value that is read and replaced
 * through generated context accessors. The components marked with Any events notify every
 * registered listener when the generated event systems process an add or replace. This lets other
 * code react to changes in connections, game-opera hash, launch, login, network and unit view
 * state.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Start
{
    [Start]
    [Unique]
    public class ABDownloadInfoComponent : IComponent
    {
        public float progress;
    }

    [Start]
    [Unique]
    public class ABDownloadStateComponent : IComponent
    {
        public ABDownloadState Value;
    }

    [Start]
    [Event(EventTarget.Any)]
    public class AccConnectComponent : IComponent
    {
        /// <summary>
        /// Primary index on connection type: at most one entity per type, and adding another entity
        /// with the same type throws. To change a connection's ID, find the entity through the
        /// index and replace the component there.
        /// </summary>
        [PrimaryEntityIndex]
        public string connType;
        public string connID;
    }

    [Start]
    [Unique]
    public class AccInfoServiceComponent : IComponent
    {
        public IAccInfoLoadService accInfoLoad;
    }

    [Start]
    [Unique]
    public class AccountPlayersComponent : IComponent
    {
        public System.Collections.Generic.List<FF.Res.AccountPlayer> AccountPlayers;
    }

    [Start]
    [Unique]
    public class PlayerInstComponent : IComponent
    {
        public string guid;
        public string accKey;
    }

    [Start]
    [Unique]
    public class AccPolicyInfoComponent : IComponent
    {
        public string certificateRandomKey;
        public FF.Param.AccountCreate.Agrees agrees;
    }

    [Start]
    [Unique]
    public class AccPolicyStateComponent : IComponent
    {
        public AccPolicyState State;
    }

    [Start]
    [Unique]
    public class AccountAgreesComponent : IComponent
    {
        public FF.Res.AccountAccess.Account.Agrees Agrees;
    }

    [Start]
    [Unique]
    public class BackendServiceComponent : IComponent
    {
        /// <summary>
        /// All three backends live in one component, so the generated Replace method takes all
        /// three fields even when only one of them changes.
        /// </summary>
        public FF.Backend.FFGameServerBase GameServer;
        public FF.GameLog.Server.LogServer LogServer;
        public FENVOLIA.Backend.Chat.ChatManager Chat;
    }

    [Start]
    [Unique]
    [Event(EventTarget.Any)]
    public class GameOperaStateComponent : IComponent
    {
        /// <summary>
        /// Replacing the component notifies Any listeners even when the new hash equals the old
        /// one, because Entitas treats every replace as a change.
        /// </summary>
        public string CurrHash;
    }

    [Start]
    [Unique]
    public sealed class SavedTimesComponent : IComponent
    {
        /// <summary>
        /// These two doubles sit in one component, so one replace always writes them as a pair.
        /// </summary>
        public double Server;
        public double Real;
    }

    [Start]
    [Unique]
    public sealed class EstimatedServerTimeComponent : IComponent
    {
        public double Value;
    }

    [Start]
    [Unique]
    public sealed class UserTimeSlipComponent : IComponent
    {
        public double Value;
    }

    [Start]
    [Unique]
    public sealed class GameTimeComponent : IComponent
    {
        public double Value;
    }

    [Start]
    [Unique]
    public class JoinStateComponent : IComponent
    {
        /// <summary>
        /// The state and the CallingServer flag share a component, so both are written by one
        /// replace and a listener never sees only one of them changed.
        /// </summary>
        public JoinState Value;
        public bool CallingServer;
    }

    /// <summary>
    /// The title scene's picture: Loaded once the loading scene has started.
    /// </summary>
    [Start]
    [Unique]
    public class LaunchStateTitleImageComponent : IComponent
    {
        public LaunchStateTitleImage Value;
    }

    [Start]
    [Unique]
    public class Launch3SceneStateComponent : IComponent
    {
        public Launch3SceneState Value;
    }

    [Start]
    [Unique]
    [Event(EventTarget.Any)]
    public class LaunchStateComponent : IComponent
    {
        public LaunchState Value;
    }

    /// <summary>
    /// This component has no fields, so the generator makes it a boolean flag on the context that
    /// is true while its single entity exists.
    /// </summary>
    [Start]
    [Unique]
    public class ListenerComponent : IComponent
    {
    }

    [Start]
    [Unique]
    public class LocationQueryStateComponent : IComponent
    {
        public LocationQueryState State;
        public string CountryCode;
    }

    [Start]
    [Unique]
    public class LoginServerInfoComponent : IComponent
    {
        public FF.LoginServerInfoParse loginServerInfo;
    }

    [Start]
    [Unique]
    [Event(EventTarget.Any)]
    public class LoginStateComponent : IComponent
    {
        public LoginState Value;
        public FF.Res.LoginRes LoginRes;
    }

    [Start]
    [Unique]
    public class QueryAccountStatusStateComponent : IComponent
    {
        public QueryAccountStatusState Value;
    }

    [Start]
    [Unique]
    public class ServerStateComponent : IComponent
    {
        public ServerState Value;
    }

    [Start]
    [Unique]
    public class QueryServerListStateComponent : IComponent
    {
        public QueryServerListState Value;
    }

    [Start]
    [Unique]
    public class QueryStatusStateComponent : IComponent
    {
        public QueryStatusState Value;
    }

    [Start]
    [Unique]
    public class GDDownloadStateComponent : IComponent
    {
        public GDDownloadState Value;
    }

    [Start]
    [Unique]
    [Event(EventTarget.Any)]
    public class NetworkStatusComponent : IComponent
    {
        /// <summary>
        /// A const is static, so it is the same for every instance and is not one of the fields
        /// that the generated Add and Replace methods set.
        /// </summary>
        public const double NET_BUSY_TIME = 3.0;

        public bool Networking;
        public bool NetworkBusy;
    }

    [Start]
    [Unique]
    public class TitleAnimStateComponent : IComponent
    {
        public TitleAnimState Value;
    }

    [Start]
    [Unique]
    [Event(EventTarget.Any)]
    public class UnitViewWorldComponent : IComponent
    {
        public GameData.JsonObject.Unit GDUnit;
        public float BodyContScale;
        public bool Grayscale;
        public bool ForBoss;
    }
}
