/*
 * Serves as the Entitas context for the game's start-up flow. It is the shared place where the
 * login and launch code finds backend services, account links, chat channels, mission text and
 * content-open schedules. Each piece of state is held as a single entity carrying one component.
 * The state accessors at the end locate that entity through a group; the helper methods above them
 * read and replace those components through the same context. The game server, log server and chat
 * manager all come from the backend-service entity, so most helpers require that entity to exist
 * before they are called. Content-open schedules are merged from game data and from the server's
 * game-opera document for a given hash.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Entitas;
using GameData.JsonObject;
using GameEnums;
using FF;
using FF.Backend;
using FF.GameLog.Server;
using FF.GameOpera.JsonObject;
using static FF.Res.AccountAccess;
using FF.Param;
using GameData;
using FENVOLIA.Backend;
using FENVOLIA.Backend.Chat;
using FENVOLIA.Helper;
using Utilities;
using Rand = UnityEngine.Random;
using OPI = FF.GameOpera.JsonObject.ContOpenInst;

/// <summary>
/// A context holds entities and provides an easy way to create,
/// destroy and manage them as well as accessing the contextInfo,
/// indices and event API.
/// </summary>
public sealed class StartContext : Entitas.Context<StartEntity> {

	/// <summary>
	/// Order matters: GetAccountConnectedTypes returns connected types in this order, and
	/// IsAccountAnyConnected checks them in this order. A type missing here is never reported as
	/// connected, even if SetAccountConnect stored it.
	/// </summary>
	public static readonly string[] ConnTypes = new string[] { "FB", "GG", "GC", "AP" };

	/// <summary>
	/// Passes the component count, a creation index starting at 0, context info with the generated
	/// component names and types, a SafeAERC reference-counter factory per entity, and the factory
	/// used by CreateEntity to build StartEntity instances.
	/// </summary>
	public StartContext()
		: base(
			StartComponentsLookup.TotalComponents,
			0,
			new ContextInfo(
				"Start",
				StartComponentsLookup.componentNames,
				StartComponentsLookup.componentTypes
			),
			(entity) => new Entitas.SafeAERC(entity),
			() => new StartEntity()
		) {}

	/// <summary>
	/// Asks the game server which game-opera hash applies at the current GameTime, so the answer
	/// follows the game-time entity. Most schedule lookups below fall back to it when they receive
	/// an empty hash.
	/// </summary>
	public string GameOperaHashForNow {
		get {
			// Reads through startBackendService and startGameTime, so both singleton entities must
			// exist or the getter fails on a null entity.
			return startBackendService.GameServer.GetGameOperaHashFor(GameTime);
		}
	}

	/// <summary>
	/// Unlike IsServerSessionActive, this has no guard and fails when the backend-service entity
	/// has not been set.
	/// </summary>
	public FFGameServerBase Server {
		get {
			return startBackendService.GameServer;
		}
	}

	/// <summary>
	/// Usable before the backend is set up: hasStartBackendService is checked first and
	/// short-circuits before Server dereferences the missing entity.
	/// </summary>
	public bool IsServerSessionActive {
		get {
			// Each term guards the next one: no backend entity, no server object, or a server
			// without an active session all give false.
			return hasStartBackendService && Server != null && Server.IsSessionActive;
		}
	}

	/// <summary>
	/// Shares the backend-service entity with Server and Chat; SetServerMode and SetBaseURL change
	/// the BaseURL of this same object.
	/// </summary>
	public LogServer LogServer {
		get {
			return startBackendService.LogServer;
		}
	}

	/// <summary>
	/// The chat manager that SetupChatClient fills with channels and StopBackends clears.
	/// </summary>
	public ChatManager Chat {
		get {
			return startBackendService.Chat;
		}
	}

	/// <summary>
	/// Stops the game server first, then drops every chat channel. ResumeServer restarts only the
	/// server, so chat channels must be set up again through SetupChatClient.
	/// </summary>
	public void StopBackends()
	{
		Server.StopServer();
		Chat.ClearChannels();
	}

	/// <summary>
	/// Counterpart of StopBackends for the game server alone; it does not touch chat.
	/// </summary>
	public void ResumeServer()
	{
		Server.ResumeServer();
	}

	/// <summary>
	/// Switches every backend URL to the named server mode. Run it before GetDataCliUrl,
	/// GetDataTxtUrl or GetDataABUrl, because those read GameServer.ServerMode to pick their URL
	/// templates.
	/// </summary>
	public void SetServerMode(string serverMode)
	{
		// Both URLs come from the local configuration held on the meta context, keyed by the same
		// serverMode string.
		var localConfigService = Contexts.Meta.LocalConfigService;

		var baseURL = localConfigService.LocalConfig.GetServerBaseURLFor(serverMode);
		// ServerMode is stored on the game server itself; the data URL helpers read it back from
		// there instead of taking a mode argument.
		startBackendService.GameServer.ServerMode = serverMode;
		startBackendService.GameServer.BaseURL = baseURL;
		// The login URL is set to the same base URL as ordinary API calls.
		startBackendService.GameServer.LoginURL = baseURL;

		// The game-log server has its own base URL for the same mode and is updated in the same
		// call, so the two never point at different modes.
		var gameLogBaseURL = localConfigService.LocalConfig.GetGameLogBaseURLFor(serverMode);
		LogServer.BaseURL = gameLogBaseURL;

		// Logs the values read back from the server objects, so the line shows what they actually
		// hold after assignment.
		UnityEngine.Debug.Log($"-------Server:serverMode={Server.ServerMode}, BaseURL={Server.BaseURL},logUrl={LogServer.BaseURL}");
		// The account-info loader is told about the mode as well, so account data it loads or
		// saves follows the same switch.
		startAccInfoService.accInfoLoad.SetServerMode(serverMode);
	}

	/// <summary>
	/// Points both the game server and the log server at one explicit host, skipping the
	/// configuration lookup done by SetServerMode. ServerMode, LoginURL and the chat settings are
	/// left untouched.
	/// </summary>
	public void SetBaseURL(string ip, string prot)
	{
		var baseURL = "http://" + ip + ":" + prot + "/ff/{0}";
		startBackendService.GameServer.BaseURL = baseURL;
		startBackendService.LogServer.BaseURL = baseURL;
	}

	/// <summary>
	/// Builds the channel list for the chat manager: the server's own channel first, then a
	/// language channel if one matches. The list, the user id and the session key are handed to
	/// EnsureChannels in a single call.
	/// </summary>
	public void SetupChatClient(int serverNo, string langCode, int prefLangCh, string gameUserID, string sesKey)
	{
		// The order of adds fixes the channel order passed to the chat manager: server channel at
		// index 0, language channel after it.
		var chInfos = new List<ChannelInfo>();
		{
			// Built from local configuration and serverNo; the game-opera chat list is not
			// consulted for this channel.
			var newServerChat = GetChatServerForServerChat(serverNo);
			// The channel id used for ChannelInfo is read from the ChatServer object itself.
			if (newServerChat != null)
			{
				var newChatChannel = new ChannelInfo(newServerChat, newServerChat.ChannelID);
				UnityEngine.Debug.Log(string.Format("ChatChannelInfo: {0}", newChatChannel));
				chInfos.Add(newChatChannel);
			}
		}

		{
			// Picks an enabled "lang" channel for langCode, preferring prefLangCh. This may return
			// null when the game opera lists no channel for that language.
			var newServerChat = GetChatServerForLangCode(langCode, prefLangCh);
			if (newServerChat != null)
			{
				var newChatChannel = new ChannelInfo(newServerChat, newServerChat.ChannelID);
				UnityEngine.Debug.Log(string.Format("ChatChannelInfo: {0}", newChatChannel));
				chInfos.Add(newChatChannel);
			}
		}

		// With no channel to join, EnsureChannels is not called, and whatever channels the chat
		// manager already holds stay as they are.
		if (chInfos.Count == 0)
			return;

		// Channels are passed together with the user's id and session key, so one call both
		// authenticates and joins.
		startBackendService.Chat.EnsureChannels(gameUserID, sesKey, chInfos);
	}

	/// <summary>
	/// Fills the hash into the client-data URL template for the current ServerMode. SetServerMode
	/// must have run or the template comes from whatever mode the server already holds.
	/// </summary>
	public string GetDataCliUrl(string hash)
	{
		return string.Format(Contexts.Meta.LocalConfigService.LocalConfig.GetDataCliURLFor(
			startBackendService.GameServer.ServerMode), hash);
	}

	/// <summary>
	/// Same scheme as GetDataCliUrl, with the template taking two arguments: {0} is the hash and
	/// {1} is the language code.
	/// </summary>
	public string GetDataTxtUrl(string hash, string langCode)
	{
		return string.Format(Contexts.Meta.LocalConfigService.LocalConfig.GetDataTxtURLFor(
			startBackendService.GameServer.ServerMode), hash, langCode);
	}

	/// <summary>
	/// Unlike the other data URLs this template gets no hash; {0} is filled with
	/// Build.PlayerPlatform, so each platform has its own asset-bundle location.
	/// </summary>
	public string GetDataABUrl()
	{
		return string.Format(Contexts.Meta.LocalConfigService.LocalConfig.GetDataABURLFor(
			startBackendService.GameServer.ServerMode), Build.PlayerPlatform);
	}

	/// <summary>
	/// Rebuilds the account-link entities from a server Account record. All existing link entities
	/// are destroyed first, so a link removed on the server does not linger locally. After that,
	/// one entity is created per non-empty link ID, and the account's agreement flags are stored.
	/// </summary>
	public void SetAccountConnect(Account account)
	{
		// 기존에 타입키들은 다 지운다.
		foreach (var sCons in GetGroup(StartMatcher.StartAccConnect).GetEntities())
			sCons.Destroy();

		// Each of the four link fields is handled the same way. An empty or null ID creates no
		// entity here; GetAccountConnect later creates a blank one on demand.
		if (!string.IsNullOrEmpty(account.connFB))
			GetAccountConnect("FB").ReplaceStartAccConnect("FB", account.connFB);

		if (!string.IsNullOrEmpty(account.connGG))
			GetAccountConnect("GG").ReplaceStartAccConnect("GG", account.connGG);

		if (!string.IsNullOrEmpty(account.connGC))
			GetAccountConnect("GC").ReplaceStartAccConnect("GC", account.connGC);

		if (!string.IsNullOrEmpty(account.connAP))
			GetAccountConnect("AP").ReplaceStartAccConnect("AP", account.connAP);

		// The agrees object replaces the singleton agreements component, creating it if it is
		// missing.
		Contexts.Start.ReplaceStartAccountAgrees(account.agrees);
	}

	/// <summary>
	/// Looks up the link entity for connType through the StartAccConnect entity index. If none
	/// exists, it creates one with a null connID, so every call returns an entity and never null.
	/// </summary>
	public StartEntity GetAccountConnect(string connType)
	{
		// Querying an unknown type still leaves a new entity behind, so plain reads such as
		// IsAccountConnected add entities to the context as a side effect.
		var sAcc = this.GetEntityWithStartAccConnect(connType);
		// The new entity gets a null connID, which IsAccountConnected reads as not connected.
		if (sAcc == null) {
			sAcc = CreateEntity();
			sAcc.AddStartAccConnect(connType, null);
		}
		return sAcc;
	}

	/// <summary>
	/// Returns the linked types in ConnTypes order. For example, with only GG and AP linked the
	/// result is ["GG", "AP"]; with nothing linked it is an empty list, never null.
	/// </summary>
	public List<string> GetAccountConnectedTypes()
	{
		var rtvList = new List<string>();
		// Every type is checked, so this creates a blank link entity for each type that had none.
		foreach (var connType in ConnTypes) {
			if (IsAccountConnected(connType))
				rtvList.Add(connType);
		}
		return rtvList;
	}

	/// <summary>
	/// Treats both null and empty connID as not connected, which covers the blank entities made by
	/// GetAccountConnect.
	/// </summary>
	public bool IsAccountConnected(string connType)
	{
		// Goes through GetAccountConnect, so the component is always present and the connID read
		// cannot hit a missing entity.
		return !string.IsNullOrEmpty(GetAccountConnect(connType).startAccConnect.connID);
	}

	/// <summary>
	/// Stops at the first linked type in ConnTypes order. When nothing is linked it has visited,
	/// and therefore created, a link entity for all four types.
	/// </summary>
	public bool IsAccountAnyConnected()
	{
		foreach (var connType in ConnTypes) {
			if (IsAccountConnected(connType))
				return true;
		}
		return false;
	}

	/// <summary>
	/// Sends the e-mail and country code without a session. The outcome goes to exactly one of the
	/// two callbacks: the server's authKey on success, or the server's fec failure code otherwise.
	/// </summary>
	public void CallAccountSendGdprAuthEmail(string email, string countryCode, Action<string> cbSuccess, Action<string> cbFailure)
	{
		var accountSendPlayInfoParam = new AccountSendGdprAuthEmail() {
			email = email,
			countryCode = countryCode
		};
		// CallBareAPI is used here, while the report calls further down use CallSessionAPI.
		Contexts.Start.Server.CallBareAPI<AccountSendGdprAuthEmail>(
			"account/sendGdprAuthEmail",
			accountSendPlayInfoParam,
			(l3FuncRes) => {
				// The response body is decoded before the status is checked, so the same object
				// supplies authKey on success and fec on failure.
				var sendGdprAuthEmail = l3FuncRes.FuncResFromL3Res<FF.Res.AccountSendGdprAuthEmail>();
				// IsOK on the wrapper decides which callback runs; the callbacks are invoked
				// directly, with no null check.
				if (l3FuncRes.IsOK()) {
					cbSuccess(sendGdprAuthEmail.authKey);
				} else {
					// On failure only the fec string is passed back; the other response fields are
					// dropped.
					cbFailure(sendGdprAuthEmail.fec);
				}
			}
		);
	}

	/// <summary>
	/// Confirms an auth key with the server. On success it hands back the same authKey the caller
	/// passed in, not a value from the response; on failure it passes the response's fec code.
	/// </summary>
	public void CallAccountCheckGdprAuthEmail(string authKey, Action<string> cbSuccess, Action<string> cbFailure)
	{
		var sCheckGdprAuthEmailParam = new AccountCheckGdprAuthEmail() {
			authKey = authKey
		};

		Contexts.Start.Server.CallBareAPI<AccountCheckGdprAuthEmail>(
			"account/checkGdprAuthEmail",
			sCheckGdprAuthEmailParam,
			(l3FuncRes) => {
				var verifyEmailRes = l3FuncRes.FuncResFromL3Res<FF.Res.AccountCheckGdprAuthEmail>();
				// The success path ignores verifyEmailRes; only the failure path reads its fec.
				if (l3FuncRes.IsOK())
					cbSuccess(authKey);
				else
					cbFailure(verifyEmailRes.fec);
			}
		);
	}

	/// <summary>
	/// Returns the play-server list straight from the game opera for the current hash, so the list
	/// is the same object held by the server.
	/// </summary>
	public List<PlayServer> GetPlayServers()
	{
		var goHash = Contexts.Start.GameOperaHashForNow;
		return Contexts.Start.Server.GetGameOpera(goHash).PlayServer;
	}

	/// <summary>
	/// Linear search of the current game opera's play-server list; returns null when no entry has
	/// that serverID.
	/// </summary>
	public PlayServer GetPlayServer(string serverID)
	{
		var goHash = Contexts.Start.GameOperaHashForNow;
		// FirstOrDefault means that if two entries shared an ID, the earlier one in the list is
		// returned.
		return Contexts.Start.Server.GetGameOpera(goHash).PlayServer.FirstOrDefault((ps) => {
			return ps.serverID == serverID;
		});
	}

	/// <summary>
	/// Only stores the chosen ID as the last server in the account-info loader; no connection or
	/// state change happens here.
	/// </summary>
	public void GotoServer(string serverID)
	{
		Contexts.Start.startAccInfoService.accInfoLoad.SetLastServerID(serverID);
	}

	/// <summary>
	/// Chat servers listed in the game opera for the current hash; GetChatServerForLangCode filters
	/// this list.
	/// </summary>
	public List<ChatServer> GetChatServers()
	{
		var goHash = Contexts.Start.GameOperaHashForNow;
		return Contexts.Start.Server.GetGameOpera(goHash).ChatServer;
	}

	/// <summary>
	/// Builds a server-chat entry rather than looking one up: category "server", an empty type, and
	/// channelNo equal to serverNo. It never returns null.
	/// </summary>
	public ChatServer GetChatServerForServerChat(int serverNo)
	{
		// The chat section of local configuration may be absent; the null-conditional reads below
		// fall back to built-in defaults in that case.
		var chatConfig = Contexts.Meta.LocalConfigService.LocalConfig.chat;
		// The address default is used when the configured address is null or empty, and the port
		// default when the configured port is missing, zero or negative.
		return new ChatServer() {
			category = "server",
			type = "",
			channelNo = serverNo,
			address = string.IsNullOrEmpty(chatConfig?.address) ? "203.0.113.1" : chatConfig.address,
			port = chatConfig?.port > 0 ? chatConfig.port : 53011,
			enabled = true
		};
	}

	/// <summary>
	/// Filters the game-opera chat list to enabled "lang" entries whose type equals langCode. An
	/// exact channel match returns at once; otherwise one of the matches is picked at random, and
	/// null is returned when nothing matched.
	/// </summary>
	public ChatServer GetChatServerForLangCode(string langCode, int prefChannelNo)
	{
		var list = new List<ChatServer>();

		// List order matters: the first enabled entry whose channelNo equals prefChannelNo wins
		// even if later entries also match.
		foreach (var sChatServer in GetChatServers()) {
			if (!sChatServer.enabled)
				continue;
			if (sChatServer.category != "lang")
				continue;
			if (sChatServer.type != langCode)
				continue;
			list.Add(sChatServer);

			// The preferred channel is returned as soon as it is seen, so entries after it are
			// never added to the list. That does not affect the result.
			if (sChatServer.channelNo == prefChannelNo)
				return sChatServer;
		}

		// No enabled language channel for langCode gives null, which SetupChatClient skips.
		if (list.Count == 0)
			return null;

		// Rand.Range with ints excludes the upper bound. For example, 3 matches give an index of
		// 0, 1 or 2, so each one is equally likely.
		var rand = Rand.Range(0, list.Count);
		return list[rand];
	}

	/// <summary>
	/// Chooses which text describes an assignment. Feat-type assignments use their first mission's
	/// condition text when they hold a single mission, or a fixed description ID otherwise; every
	/// other type formats its own mission condition.
	/// </summary>
	public string GetAsmtDescText(GameData.JsonObject.Asmt dAsmt)
	{
		// Only featachi assignments use the feat fields; every other AsmtType goes through
		// Mission.
		if (dAsmt.Type == AsmtType.featachi) {
			if (dAsmt.IsFeatSingleMission)
				return GetWSCondText(dAsmt.FeatFirstMissionForText);
			else
				return Contexts.Meta.TextService.Get(dAsmt.FeatDescTextID);
		}
		// Non-feat assignments format their Mission with GetWSCondText.
		return GetWSCondText(dAsmt.Mission);
	}

	/// <summary>
	/// Unpacks a mission into its text key and the world-state condition of its objective.
	/// </summary>
	public string GetWSCondText(GameData.JsonObject.Asmt.MissionData mission)
	{
		return GetWSCondText(mission.text, mission.obj.cond);
	}

	/// <summary>
	/// Formats mission text for a world-state condition. The text template is looked up first, and
	/// the condition's lv key picks which names are inserted before the formatted target value. The
	/// first matching prefix branch wins and returns; keys that match no branch get only the value.
	/// </summary>
	public string GetWSCondText(string textOrID, FF.Types.WorldState.Cond cond)
	{
		// The template is looked up once and reused by every branch; its placeholders must match
		// the argument count of the branch that handles the condition.
		var txtForm = Contexts.Meta.TextService.Get(textOrID);

		// Without a condition, or when rvT is not "i", the template is returned unformatted, so
		// any placeholders in it stay literal.
		if (cond == null || cond.rvT != "i")
			return txtForm;

		// The integer target is formatted once up front; most branches pass it as the last
		// argument.
		var fmtInt = FFInteger.FormattedStr(cond.rvInt);
		// Only the exact key "high#party#power" uses the oneDigitK format type; other keys use the
		// default formatting of rvInt.
		if (cond.lv == "high#party#power")
			fmtInt = FFInteger.FormattedStr(cond.rvInt, FFInteger.FormatType.oneDigitK);//0.1만 단위

		// Prefix branches take the text after the first '#' as their key. For example, "crn#gold"
		// gives "gold", whose currency name text becomes {0} and the formatted value {1}.
		if (cond.lv.StartsWith("crn#"))
		{
			// "crn#%s" % currency
			var crnName = cond.lv.Split('#')[1];
			var crnText = Contexts.Meta.TextService.Get(GameData.JsonObject.Currency.GetNameTextID(crnName));
			return string.Format(txtForm, crnText, fmtInt);
		}
		// If no "ITEM_CAT_" + category text exists, the raw category string is shown instead, so
		// an unknown category still formats without failing.
		if (cond.lv.StartsWith("itemcat#")) {
			// "itemcat#%s" % itemCat
			var itemCat = cond.lv.Split('#')[1];
			var itemCatTxt = itemCat;
			// Has is checked before Get so the fallback raw name stays in place when no text
			// exists.
			if (Contexts.Meta.TextService.Has("ITEM_CAT_" + itemCat))
				itemCatTxt = Contexts.Meta.TextService.Get("ITEM_CAT_" + itemCat);
			return string.Format(txtForm, itemCatTxt, fmtInt);
		}
		// Both "region#" and "regionfam#" use the region's NameText. "regiongr#" does not match
		// here, because its character after "region" is 'g', not '#'.
		if (cond.lv.StartsWith("region#") || cond.lv.StartsWith("regionfam#"))
		{
			// "regionfam#%s" % region  "region#%s" % region
			var regionID = cond.lv.Split('#')[1];
			var region = Contexts.GameData.Get<GameData.JsonObject.Region>(regionID);
			return string.Format(txtForm, region.NameText, fmtInt);
		}
		// "grade#" and "gradeset#" share handling: the name is parsed to a grade ID and then
		// turned into its display text.
		if (cond.lv.StartsWith("grade#") || cond.lv.StartsWith("gradeset#"))
		{
			// "gradeset#%s" % gradeID
			// "grade#%s" % gradeID
			var gradeID = GradeConvert.ParseGradeName(cond.lv.Split('#')[1]);
			var gradeTxt = Contexts.Meta.TextService.Get(GradeConvert.ToTextID(gradeID));
			return string.Format(txtForm, gradeTxt, fmtInt);
		}

		// The specialty name is parsed with SpecialtyText.Parse and shown through its name text.
		if (cond.lv.StartsWith("specialty#"))
		{
			var specialty = SpecialtyText.Parse(cond.lv.Split('#')[1]);
			return string.Format(txtForm, Contexts.Meta.TextService.Get(SpecialtyText.ToNameTextID(specialty)), fmtInt);
		}

		// Faction parsing never fails here: an unknown name falls back to Faction.NULL_VAL and is
		// formatted with that value's name text.
		if (cond.lv.StartsWith("faction#"))
		{
			// Enum.TryParse is case-sensitive by default, so the name must match the enum member's
			// casing.
			var faction = Enum.TryParse(cond.lv.Split('#')[1], out Faction conv) ? conv : Faction.NULL_VAL;
			return string.Format(txtForm, Contexts.Meta.TextService.Get(FactionText.ToNameTextID(faction)), fmtInt);
		}

		// Unit keys give three arguments: {0} family name, {1} skin name, {2} value.
		if (cond.lv.StartsWith("unit#"))
		{
			// "unit#%s" % unit
			var unitID = cond.lv.Split('#')[1];
			var gdUnit = Contexts.GameData.Get<GameData.JsonObject.Unit>(unitID);
			var famTxt = Contexts.Meta.TextService.Get(gdUnit.FamilyNameTextID);
			var skinTxt = Contexts.Meta.TextService.Get(gdUnit.SkinNameTextID);
			return string.Format(txtForm, famTxt, skinTxt, fmtInt);
		}

		// "unitlv#" is matched separately from "unit#": the character after "unit" is 'l', so
		// "unit#" never catches it. The level string is inserted unchanged.
		if (cond.lv.StartsWith("unitlv#")) {
			// "unitlv#1"
			var unitLv = cond.lv.Split('#')[1];
			return string.Format(txtForm, unitLv, fmtInt);
		}

		// The family ID itself is used as the text key; no game-data lookup is made.
		if (cond.lv.StartsWith("family#") || cond.lv.StartsWith("famset#"))
		{
			// "famset#%s"
			// "family#%s"
			var famID = cond.lv.Split('#')[1];
			var famTxt = Contexts.Meta.TextService.Get(famID);
			return string.Format(txtForm, famTxt, fmtInt);
		}

		// The part after '#' is split at its last underscore, so family IDs may contain
		// underscores. For example, "famgr#a_b_c" gives family "a_b" and grade name "c". The
		// family argument passed to Format is the family's NameTextID.
		if (cond.lv.StartsWith("famgr#")) {
			// "famgr#%s_%s" % (family, grade)
			var famIDGradeStr = cond.lv.Split('#')[1];
			// Ordinal comparison keeps the search culture-independent.
			var lastIdx = famIDGradeStr.LastIndexOf("_", StringComparison.Ordinal);
			var famID = famIDGradeStr.Substring(0, lastIdx);
			var gradeID = GradeConvert.ParseGradeName(famIDGradeStr.Substring(lastIdx + 1));
			var gradeTxt = Contexts.Meta.TextService.Get(GradeConvert.ToTextID(gradeID));

			var gdFam = Contexts.GameData.Get<GameData.JsonObject.UnitFamily>(famID);
			return string.Format(txtForm, gdFam.NameTextID, gradeTxt, fmtInt);
		}

		// The family, grade and faction are joined with '@' after the '#'. For example,
		// "famgrfac#f@g@h" gives segments f, g and h, inserted as {0} family NameTextID, {1} grade
		// text, {2} faction text and {3} value.
		if (cond.lv.StartsWith("famgrfac#"))
		{
			// "famgrfac#%s" % (family@grade@faction)
			var segments = cond.lv.Split('#')[1].Split('@').ToList();
			var famID = segments[0];
			var gradeID = GradeConvert.ParseGradeName(segments[1]);
			var faction = FactionText.Parse(segments[2]);

			var gdFam = Contexts.GameData.Get<GameData.JsonObject.UnitFamily>(famID);
			var gradeTxt = Contexts.Meta.TextService.Get(GradeConvert.ToTextID(gradeID));
			var factionTxt = Contexts.Meta.TextService.Get(FactionText.ToNameTextID(faction));
			return string.Format(txtForm, gdFam.NameTextID, gradeTxt, factionTxt, fmtInt);
		}

		// The relic ID is looked up in game data, and its name text fills {0}.
		if (cond.lv.StartsWith("relic#"))
		{
			// "relic#%d" % relic
			var relicID = cond.lv.Split('#')[1];
			var gdRelic = Contexts.GameData.Get<GameData.JsonObject.Relic>(relicID);
			var relicTxt = Contexts.Meta.TextService.Get(gdRelic.NameTextID);
			return string.Format(txtForm, relicTxt, fmtInt);
		}

		// Same last-underscore split as "famgr#". For example, "regiongr#r_1_x" gives region "r_1"
		// and grade name "x"; the region's NameText fills {0} and the grade text {1}.
		if (cond.lv.StartsWith("regiongr#"))
		{
			// "regiongr#%s_%s" % (regionID, gradeID)
			var regionIDGradeStr = cond.lv.Split('#')[1];
			var lastIdx = regionIDGradeStr.LastIndexOf("_", StringComparison.Ordinal);
			var regionID = regionIDGradeStr.Substring(0, lastIdx);
			var gradeID = GradeConvert.ParseGradeName(regionIDGradeStr.Substring(lastIdx + 1));
			var gradeTxt = Contexts.Meta.TextService.Get(GradeConvert.ToTextID(gradeID));

			var gdRegionDefine = Contexts.GameData.Get<GameData.JsonObject.Region>(regionID);
			return string.Format(txtForm, gdRegionDefine.NameText, gradeTxt, fmtInt);
		}

		// The text after '#' is inserted raw, with no text lookup.
		if (cond.lv.StartsWith("facfam#"))
		{
			var facFam = cond.lv.Split('#')[1];
			return string.Format(txtForm, facFam, fmtInt);
		}

		// Field keys use rvInt as a game-data ID as well as the value. These branches put the
		// value first: {0} is the value and {1} is the area name.
		if (cond.lv.StartsWith("field#zone#"))
		{
			// Only the exact key "field#zone#unlock" is read as an area ID; every other
			// "field#zone#" key is read as a zone ID.
			if (cond.lv == "field#zone#unlock") {
				var gdArea = Contexts.GameData.Get<FieldArea>((int)cond.rvInt);
				return string.Format(txtForm, fmtInt, gdArea.NameText);
			}
			else {
				// The zone is looked up by the same rvInt, and the template receives only the
				// stage label; fmtInt is not passed.
				var gdZone = Contexts.GameData.Get<FieldZoneV2>((int)cond.rvInt);
				// The order is shown one-based. For example, AreaNo 3 with order 0 gives "3-1".
				var envLv = string.Format("{0}-{1}", gdZone.AreaNo, gdZone.order + 1);
				return string.Format(txtForm, envLv);
			}
		}

		// Area keys mirror the unlock case: {0} is the value and {1} is the area name.
		if (cond.lv.StartsWith("field#area#"))
		{
			var gdArea = Contexts.GameData.Get<FieldArea>((int)cond.rvInt);
			return string.Format(txtForm, fmtInt, gdArea.NameText);
		}

		// The abyss number after '#' is inserted as text, followed by the value.
		if (cond.lv.StartsWith("abyssNo#"))
		{
			var abyssNo = cond.lv.Split('#')[1];
			return string.Format(txtForm, abyssNo, fmtInt);
		}

		// Any lv key that matches no branch above fills only {0}, with the formatted value.
		return string.Format(txtForm, fmtInt);
	}

	/// <summary>
	/// Sends a client log entry with build version, build number and platform. Message and stack
	/// trace are each cut to at most 16384 characters; for example, a 20000-character trace is sent
	/// as its first 16384 characters. The server's reply is ignored.
	/// </summary>
	public void ReportWriteClientLogError(string logType, string condition, string stackTrace)
	{
		// Math.Min keeps Substring within range when the text is shorter than the limit.
		var param = new ReportWriteClientLog() {
			logType = logType,
			message = condition.Substring(0, Math.Min(16384, condition.Length)),
			stackTrace = stackTrace.Substring(0, Math.Min(16384, stackTrace.Length)),
			version = Build.Version,
			buildNo = Build.BuildNo,
			platform = Build.PlayerPlatform
		};

		// Needs an active session, since it goes through CallSessionAPI; the empty callback
		// discards the result.
		Contexts.Start.Server.CallSessionAPI<ReportWriteClientLog>(
			"report/writeClientLog",
			param,
			(l3FuncRes) => {
			}
		);
	}

	/// <summary>
	/// Forwards a purchase log entry the caller has already built. Both the success and error
	/// callbacks are empty, so the caller never learns the outcome.
	/// </summary>
	public void ReportWritePurchaseLog(ReportWritePurchaseLog logParam)
	{
		Contexts.Start.Server.CallSessionAPI<ReportWritePurchaseLog>(
			"report/writePurchaseLog",
			logParam,
			(l3FuncRes) => {
			},
			jsError => {
			}
		);
	}

	/// <summary>
	/// Turns a fixed-schedule entry into an instance with loop index -1. Non-fixed entries give
	/// null.
	/// </summary>
	private ContOpenInst ContOpenToInstSchedFix(ContOpen oContOpen)
	{
		// Entries without a fixed schedule give null; ContOpenToInst falls back to loop scheduling
		// for them.
		if (!oContOpen.IsSchedFix())
			return null;

		// The window is widened by the pre and post seconds. For example, start 1000, end 2000,
		// pre 60 and post 120 give prT 940, stT 1000, edT 2000 and poT 2120.
		return new OPI() {
			oContOpen = oContOpen,
			loopIdx = -1,
			openID = ContOpenBase.OpenIDFor(oContOpen.feature, oContOpen.instID, -1),

			prT = oContOpen.schFixStT - oContOpen.schFixPreSec,
			stT = oContOpen.schFixStT,
			edT = oContOpen.schFixEdT,
			poT = oContOpen.schFixEdT + oContOpen.schFixPostSec
		};
	}

	/// <summary>
	/// Resolves which occurrence of an entry applies at gameTime. A fixed schedule containing
	/// gameTime wins; otherwise the repeating schedule's occurrence is used, and null is returned
	/// when neither applies.
	/// </summary>
	private ContOpenInst ContOpenToInst(ContOpen oContOpen, ContOpenFeat coFeat, double gameTime)
	{
		// Entries of another feature are rejected, so callers may pass unfiltered lists.
		if (!oContOpen.IsFeat(coFeat))
			return null;

		// IsInSchedFix is checked before the loop schedule, so a fixed window overrides any
		// repeating occurrence for the same entry.
		if (oContOpen.IsInSchedFix(gameTime)) {
			return ContOpenToInstSchedFix(oContOpen);
		}

		// The four window times come back as out values together with the loop index.
		var loopIdx = oContOpen.GetSchedLoopIdx(gameTime, out var prT, out var stT, out var edT, out var poT);
		// A non-negative loop index means a repeating occurrence applies. The open ID is built
		// from the requested feature, the instID and that index, so each occurrence gets its own
		// ID.
		if (loopIdx >= 0) {
			return new OPI(oContOpen, loopIdx, ContOpenBase.OpenIDFor(coFeat, oContOpen.instID, loopIdx),
			               prT, stT, edT, poT);
		}

		// A negative loop index means no occurrence applies at gameTime.
		return null;
	}

	/// <summary>
	/// Finds the instance of one feature and instID active at gameTime. An empty hash means the
	/// current game opera. Game-data entries are searched before the game-opera entries, so a data
	/// entry with a usable instance wins over an opera entry with the same instID.
	/// </summary>
	public ContOpenInst GetOpenInst(string goHash, ContOpenFeat coFeat, string instID, double gameTime)
	{
		// An empty or null hash falls back to GameOperaHashForNow, unlike GetOpenInsts, which then
		// skips the game opera entirely.
		goHash = string.IsNullOrEmpty(goHash) ? GameOperaHashForNow : goHash;
		var oGameOpera = Server.GetGameOpera(goHash);
		var oContOpenss = Contexts.GameData.GetList<ContOpen>();

		// A matching entry with no instance at gameTime is skipped, and the search continues to
		// later entries and then to the game opera.
		foreach (var co in oContOpenss)
		{
			if (!co.IsFeat(coFeat)) continue;
			if (co.instID != instID) continue;
			var coInst = ContOpenToInst(co, coFeat, gameTime);
			if (coInst != null)
				return coInst;
		}
		
		// Searched only when no game-data entry produced an instance.
		foreach (var co in oGameOpera.ContOpen)
		{
			if (!co.IsFeat(coFeat)) continue;
			if (co.instID != instID) continue;
			var coInst = ContOpenToInst(co, coFeat, gameTime);
			if (coInst != null)
				return coInst;
		}
		return null;
	}

	/// <summary>
	/// Same search as GetOpenInst, but instIDs are matched by prefix, so the first entry in
	/// data-then-opera order with a usable instance is returned.
	/// </summary>
	public ContOpenInst GetOpenInstWithInstPrefix(string goHash, ContOpenFeat coFeat, string instIDPrefix, double gameTime)
	{
		goHash = string.IsNullOrEmpty(goHash) ? GameOperaHashForNow : goHash;
		var oGameOpera = Server.GetGameOpera(goHash);
		var oContOpenss = Contexts.GameData.GetList<ContOpen>();
		foreach (var co in oContOpenss)
		{
			if (!co.IsFeat(coFeat)) continue;
			// StartsWith with one string argument uses culture-sensitive comparison.
			if (!co.instID.StartsWith(instIDPrefix)) continue;
			var coInst = ContOpenToInst(co, coFeat, gameTime);
			if (coInst != null)
				return coInst;
		}
		
		// Game-opera entries are checked after all game-data entries.
		foreach (var co in oGameOpera.ContOpen)
		{
			if (!co.IsFeat(coFeat)) continue;
			if (!co.instID.StartsWith(instIDPrefix)) continue;
			var coInst = ContOpenToInst(co, coFeat, gameTime);
			if (coInst != null)
				return coInst;
		}
		return null;
	}

	/// <summary>
	/// Collects every instance of a feature at gameTime from game data and, when goHash is given,
	/// from that game opera. Instances whose start-end range contains gameTime are moved to the
	/// front, with order kept within each group.
	/// </summary>
	public List<ContOpenInst> GetOpenInsts(string goHash, ContOpenFeat coFeat, double gameTime)
	{
		var rtvList = new List<ContOpenInst>();
		// A null or empty hash leaves the game opera out entirely, so only game data is used.
		var oGameOpera = !string.IsNullOrEmpty(goHash) ? Server.GetGameOpera(goHash) : null;

		var lstOpenGD = new List<ContOpen>();
		var lstOpenGO = new List<ContOpen>();

		// The feature filter is applied here, and ContOpenToInst checks the feature again.
		foreach (var co in Contexts.GameData.GetList<ContOpen>()) {
			if (!co.IsFeat(coFeat))
				continue;
			lstOpenGD.Add(co);
		}

		// Without a hash this list stays empty.
		if (oGameOpera != null) {
			var lstCO = oGameOpera.ContOpen;
			foreach (var co in lstCO) {
				if (!co.IsFeat(coFeat))
					continue;
				lstOpenGO.Add(co);
			}
		}

		// Game-data instances are added before game-opera instances.
		foreach (var co in lstOpenGD) {
			var coInst = ContOpenToInst(co, coFeat, gameTime);
			if (coInst != null)
				rtvList.Add(coInst);
		}

		foreach (var co in lstOpenGO) {
			var coInst = ContOpenToInst(co, coFeat, gameTime);
			if (coInst != null)
				rtvList.Add(coInst);
		}

		// 현재 시간이 포함된 Inst는 맨 앞으로 이동시킴.
		var lst0 = new List<ContOpenInst>();
		// Two passes make a stable partition. For example, instances [A (ended), B (running), C
		// (running)] become [B, C, A], so index 0 is a running instance whenever one exists.
		foreach (var oCOInst in rtvList) {
			if (oCOInst.InBetweenStartEnd(gameTime))
				lst0.Add(oCOInst);
		}
		// The second pass adds the rest, including instances that are only inside their pre or
		// post time.
		foreach (var oCOInst in rtvList) {
			if (!oCOInst.InBetweenStartEnd(gameTime))
				lst0.Add(oCOInst);
		}
		return lst0;
	}

	/// <summary>
	/// Passes a null hash, so only game-data schedules are used.
	/// </summary>
	public List<ContOpenInst> GetOpenInstsFromData(ContOpenFeat coFeat, double gameTime)
	{
		return GetOpenInsts(null, coFeat, gameTime);
	}

	/// <summary>
	/// Filters the ordered result by cmTypeID; FindAll keeps the running-first order.
	/// </summary>
	public List<ContOpenInst> GetOpenInstsForCmTypeID(string goHash, ContOpenFeat coFeat, double gameTime, string cmTypeID)
	{
		var rtvList = GetOpenInsts(goHash, coFeat, gameTime);
		return rtvList.FindAll(coInst => {
			return coInst.oContOpen.cmTypeID == cmTypeID;
		});
	}

	/// <summary>
	/// Lists every fixed-schedule instance of a feature, game data first, then the game opera for
	/// the hash (current when empty). gameTime is not involved, so past and future windows are all
	/// included.
	/// </summary>
	public List<OPI> GetOpenInstsSchedFix(string goHash, ContOpenFeat coFeat)
	{
		var rtvList = new List<ContOpenInst>();
		// An empty hash falls back to the current game opera, as in GetOpenInst.
		goHash = string.IsNullOrEmpty(goHash) ? GameOperaHashForNow : goHash;
		var oGameOpera = Server.GetGameOpera(goHash);
		var oContOpenss = Contexts.GameData.GetList<ContOpen>();
		foreach (var co in oContOpenss)
		{
			if (!co.IsFeat(coFeat)) continue;
			var coInst = ContOpenToInstSchedFix(co);
			if (coInst != null)
				rtvList.Add(coInst);
		}
		
		// The game-opera entries are appended after the game-data ones.
		foreach (var co in oGameOpera.ContOpen)
		{
			if (!co.IsFeat(coFeat)) continue;
			var coInst = ContOpenToInstSchedFix(co);
			if (coInst != null)
				rtvList.Add(coInst);
		}
		return rtvList;
	}


	/// <summary>
	/// Returns the raw ContOpen definition, not an instance, so no time check applies. Game data is
	/// searched before the game opera, and null is returned when neither has the instID.
	/// </summary>
	public ContOpen GetContOpen(string goHash, ContOpenFeat coFeat, string instID)
	{
		goHash = string.IsNullOrEmpty(goHash) ? GameOperaHashForNow : goHash;
		var oGameOpera = Server.GetGameOpera(goHash);
		var oContOpenss = Contexts.GameData.GetList<ContOpen>();
		foreach (var co in oContOpenss)
		{
			if (!co.IsFeat(coFeat)) continue;
			if (co.instID != instID) continue;
			return co;
		}
		
		// Only reached when no game-data entry matches.
		foreach (var co in oGameOpera.ContOpen) {
			if (!co.IsFeat(coFeat)) continue;
			if (co.instID != instID) continue;
			return co;
		}
		return null;
	}


	/// <summary>
	/// Returns the arena-loop instance to use at gameTime, dropping entries whose instID begins
	/// with "test". Null when nothing remains.
	/// </summary>
	public OPI GetCOArenaLoopInst(string goHash, double gameTime)
	{
		var rtvList = Contexts.Start.GetOpenInsts(goHash, ContOpenFeat.ArenaLoop, gameTime);
		// The filter keeps the running-first order, so rtvList[0] is a running instance when one
		// exists.
		rtvList = rtvList.FindAll(coI => { return !coI.oContOpen.instID.StartsWith("test");});
		if (rtvList.Count <= 0)
			return null;
		// Any further instances are ignored.
		return rtvList[0];
	}

	/// <summary>
	/// Reads the time from the game-time entity and passes a null hash, so only game data is
	/// searched; the first, running-first, instance is returned.
	/// </summary>
	public OPI GetGDGachaRegionOpenForNow()
	{
		var gameTime = startGameTime.Value;
		var rtvList = GetOpenInsts(null, ContOpenFeat.GDGachaRegionOpen, gameTime);
		if (rtvList.Count <= 0)
			return null;
		return rtvList[0];
	}

	/// <summary>
	/// Same pattern as the gacha region lookup, for the pickup-limit feature.
	/// </summary>
	public OPI GetGDGachaPickupLimitForNow()
	{
		var gameTime = startGameTime.Value;
		var rtvList = GetOpenInsts(null, ContOpenFeat.GDGachaPickupLimit, gameTime);
		if (rtvList.Count <= 0)
			return null;
		return rtvList[0];
	}

	/// <summary>
	/// Finds the shop-pass instance whose cmTypeID equals the pass's StrID, from game data only.
	/// The ShopPass is looked up by index first.
	/// </summary>
	public OPI GetGDShopPassForNow(int passIndex, double gameTime)
	{
		var oShopPass = Contexts.GameData.Get<ShopPass>(passIndex);
		var lstOpis = GetOpenInsts(null, ContOpenFeat.GDShopPass, gameTime);
		foreach (var oCOI in lstOpis)
		{
			// The first match in running-first order is returned.
			if (oCOI.oContOpen.cmTypeID != oShopPass.StrID)
				continue;
			return oCOI;
		}
		return null;
	}

	/// <summary>
	/// Keeps one entity per feature and instID pair, keyed by the string "feature@instID". A new
	/// entity starts with TimeState.None, loop index -1 and zero times. An existing entity only has
	/// its hash and definition replaced when the hash has changed.
	/// </summary>
	public StartEntity CreateOrUpdateContOpenEntity(string goHash, ContOpen oContOpen)
	{
		var coFeat = oContOpen.Feature;
		var instID = oContOpen.instID;
		// The key format must match GetContOpenEntity, or lookups will miss entities made here.
		var coKey = $"{coFeat}@{instID}";

		// GetEntityWithStartContOpenFeatInstKey uses the key index, so it finds at most the one
		// entity per key.
		var sCoEnt = this.GetEntityWithStartContOpenFeatInstKey(coKey);
		{
			// Update or create
			if (sCoEnt == null) {
				// All three components are added together, so every entity from this method has a
				// key, a hash-object and a time-state component.
				sCoEnt = CreateEntity();
				sCoEnt.AddStartContOpenFeatInstKey(coKey, coFeat, instID);
				sCoEnt.AddStartContOpenHashObj(goHash, oContOpen);
				// The time state starts empty. The values given are TimeState.None, -1 and four
				// zeros, which other code updates later.
				sCoEnt.AddStartContOpenTimeState(Start.ContOpen.TimeState.None, -1, 0, 0, 0, 0);
			} else if(sCoEnt.startContOpenHashObj.Hash != goHash) {
				// When the stored hash equals goHash, nothing is replaced, including the ContOpen
				// object; a changed definition with the same hash is not picked up.
				sCoEnt.ReplaceStartContOpenHashObj(goHash, oContOpen);
			}
		}
		return sCoEnt;
	}

	/// <summary>
	/// Read-only lookup with the same key format; returns null when CreateOrUpdateContOpenEntity
	/// never made the entity.
	/// </summary>
	public StartEntity GetContOpenEntity(ContOpenFeat coFeat, string instID)
	{
		// For example, a feature value printing as X and instID "e1" give the key "X@e1".
		var coKey = $"{coFeat}@{instID}";
		return this.GetEntityWithStartContOpenFeatInstKey(coKey);
	}

	/// <summary>
	/// Gives the display name of a mail sender type, falling back to the system mail category name
	/// when game data has no entry.
	/// </summary>
	public string GetMessageFromTypeText(string fromType)
	{
		var sMft = Contexts.GameData.Get<MessageFromType>(fromType);
		// A missing game-data record is treated as a system message.
		if (sMft == null)
			return Contexts.Meta.TextService.Get("MAIL_CAT_NAME_SYSTEM");
		return sMft.Text;
	}

	/// <summary>
	/// Restarts the status query by resetting its state to Init; the launch state is left
	/// unchanged.
	/// </summary>
	public void RetryPendServer()
	{
		var prevState = Contexts.Start.startLaunchState.Value;
		// Replace creates the query-status entity if it does not exist yet.
		Contexts.Start.ReplaceStartQueryStatusState(Start.QueryStatusState.Init);
	}

	/// <summary>
	/// Returns to the title screen without removing player or account data, unlike BackToTitle.
	/// </summary>
	public void CancelStarting()
	{
		var prevState = Contexts.Start.startLaunchState.Value;

		// Login state goes back to INIT, and the stored login result is cleared to null.
		Contexts.Start.ReplaceStartLoginState(Start.LoginState.INIT, null);
		// Join state is reset to PlayerCreatingForSvr, while BackToTitle resets it to
		// AccountCreating.
		Contexts.Start.ReplaceStartJoinState(Start.JoinState.PlayerCreatingForSvr, false);

		// The launch state is changed last, after login and join have been reset.
		Contexts.Start.ReplaceStartLaunchState(Start.LaunchState.InTitle);
	}

	/// <summary>
	/// Moves the launch flow to account-status querying and restarts that query from Init in the
	/// same call.
	/// </summary>
	public void GoToQueryAccountStatusState()
	{
		// The launch state is set before the sub-state.
		Contexts.Start.ReplaceStartLaunchState(Start.LaunchState.QueryAccountStatus);
		Contexts.Start.ReplaceStartQueryAccountStatusState(Start.QueryAccountStatusState.Init);
	}

	/// <summary>
	/// Full return to the title: the player instance and the account's player list are removed,
	/// login is reset, and joining restarts from account creation.
	/// </summary>
	public void BackToTitle()
	{
		var prevState = Contexts.Start.startLaunchState.Value;

		var curJoinFormState = Contexts.Start.startJoinState.Value;
		var curLoginState = Contexts.Start.startLoginState.Value;

		// Both removals destroy existing singleton entities, so both must be present before this
		// call.
		Contexts.Start.RemoveStartPlayerInst();
		Contexts.Start.RemoveStartAccountPlayers();

		// Clears the stored login result along with the state.
		Contexts.Start.ReplaceStartLoginState(Start.LoginState.INIT, null);

		// The join state restarts at AccountCreating, with the calling-server flag off.
		Contexts.Start.ReplaceStartJoinState(Start.JoinState.AccountCreating, false);
		// The launch state is changed last, after the other resets.
		Contexts.Start.ReplaceStartLaunchState(Start.LaunchState.InTitle);
	}

	/// <summary>
	/// The game clock used by every schedule helper here, read from the game-time singleton. It
	/// fails if that entity has not been set.
	/// </summary>
	public double GameTime {
		get {
			return startGameTime.Value;
		}
	}

	/// <summary>
	/// Converts GameTime to a day count through Utils.GetDayOfTimeFrom, with 0 as the origin.
	/// </summary>
	public int GetCurrEpochDay()
	{
		var gameTime = GameTime;
		// Reads GameTime once, so a single value is used for the conversion.
		return Utils.GetDayOfTimeFrom(0, gameTime);
	}

	/// <summary>
	/// The singleton accessors follow one pattern. The Entity property finds the only entity with
	/// the component through its group and is null when there is none. The component property
	/// dereferences it, and the has property tests it. Set throws if the entity exists, Replace
	/// creates or updates, and Remove destroys, so Remove requires the entity to exist.
	/// </summary>
	public StartEntity startABDownloadInfoEntity { get { return GetGroup(StartMatcher.StartABDownloadInfo).GetSingleEntity(); } }
	public Start.ABDownloadInfoComponent startABDownloadInfo { get { return startABDownloadInfoEntity.startABDownloadInfo; } }
	public bool hasStartABDownloadInfo { get { return startABDownloadInfoEntity != null; } }

	/// <summary>
	/// Fails with an EntitasException when the entity already exists; Replace avoids that by
	/// checking first.
	/// </summary>
	public StartEntity SetStartABDownloadInfo(float newProgress) {
		// The has check reads the group, so an entity made earlier by Replace also counts.
		if (hasStartABDownloadInfo) {
			throw new Entitas.EntitasException("Could not set StartABDownloadInfo!\n" + this + " already has an entity with Start.ABDownloadInfoComponent!",
				"You should check if the context already has a startABDownloadInfoEntity before setting it or use context.ReplaceStartABDownloadInfo().");
		}
		var entity = CreateEntity();
		entity.AddStartABDownloadInfo(newProgress);
		return entity;
	}

	/// <summary>
	/// Replace is safe to call in either state: with no entity it goes through Set, otherwise it
	/// replaces the component on the existing entity.
	/// </summary>
	public void ReplaceStartABDownloadInfo(float newProgress) {
		var entity = startABDownloadInfoEntity;
		// The Set branch cannot throw, because the entity was just found missing.
		if (entity == null) {
			entity = SetStartABDownloadInfo(newProgress);
		} else {
			entity.ReplaceStartABDownloadInfo(newProgress);
		}
	}

	/// <summary>
	/// Destroys the whole entity, not just the component; calling it with no entity fails on a null
	/// reference.
	/// </summary>
	public void RemoveStartABDownloadInfo() {
		startABDownloadInfoEntity.Destroy();
	}

	/// <summary>
	/// Download state uses the same singleton pattern as the download info above.
	/// </summary>
	public StartEntity startABDownloadStateEntity { get { return GetGroup(StartMatcher.StartABDownloadState).GetSingleEntity(); } }
	public Start.ABDownloadStateComponent startABDownloadState { get { return startABDownloadStateEntity.startABDownloadState; } }
	public bool hasStartABDownloadState { get { return startABDownloadStateEntity != null; } }

	/// <summary>
	/// Throws when the state entity already exists.
	/// </summary>
	public StartEntity SetStartABDownloadState(Start.ABDownloadState newValue) {
		if (hasStartABDownloadState) {
			throw new Entitas.EntitasException("Could not set StartABDownloadState!\n" + this + " already has an entity with Start.ABDownloadStateComponent!",
				"You should check if the context already has a startABDownloadStateEntity before setting it or use context.ReplaceStartABDownloadState().");
		}
		var entity = CreateEntity();
		entity.AddStartABDownloadState(newValue);
		return entity;
	}

	/// <summary>
	/// Creates or updates the download-state singleton.
	/// </summary>
	public void ReplaceStartABDownloadState(Start.ABDownloadState newValue) {
		var entity = startABDownloadStateEntity;
		if (entity == null) {
			entity = SetStartABDownloadState(newValue);
		} else {
			entity.ReplaceStartABDownloadState(newValue);
		}
	}

	public void RemoveStartABDownloadState() {
		startABDownloadStateEntity.Destroy();
	}

	/// <summary>
	/// Holds the account-info loader that SetServerMode and GotoServer call into; those methods
	/// fail if this entity is missing.
	/// </summary>
	public StartEntity startAccInfoServiceEntity { get { return GetGroup(StartMatcher.StartAccInfoService).GetSingleEntity(); } }
	public Start.AccInfoServiceComponent startAccInfoService { get { return startAccInfoServiceEntity.startAccInfoService; } }
	public bool hasStartAccInfoService { get { return startAccInfoServiceEntity != null; } }

	/// <summary>
	/// Throws when an account-info service entity already exists.
	/// </summary>
	public StartEntity SetStartAccInfoService(Start.IAccInfoLoadService newAccInfoLoad) {
		if (hasStartAccInfoService) {
			throw new Entitas.EntitasException("Could not set StartAccInfoService!\n" + this + " already has an entity with Start.AccInfoServiceComponent!",
				"You should check if the context already has a startAccInfoServiceEntity before setting it or use context.ReplaceStartAccInfoService().");
		}
		var entity = CreateEntity();
		entity.AddStartAccInfoService(newAccInfoLoad);
		return entity;
	}

	public void ReplaceStartAccInfoService(Start.IAccInfoLoadService newAccInfoLoad) {
		var entity = startAccInfoServiceEntity;
		if (entity == null) {
			entity = SetStartAccInfoService(newAccInfoLoad);
		} else {
			entity.ReplaceStartAccInfoService(newAccInfoLoad);
		}
	}

	public void RemoveStartAccInfoService() {
		startAccInfoServiceEntity.Destroy();
	}

	/// <summary>
	/// The policy-info singleton keeps a certificate key together with the agreement choices for
	/// account creation.
	/// </summary>
	public StartEntity startAccPolicyInfoEntity { get { return GetGroup(StartMatcher.StartAccPolicyInfo).GetSingleEntity(); } }
	public Start.AccPolicyInfoComponent startAccPolicyInfo { get { return startAccPolicyInfoEntity.startAccPolicyInfo; } }
	public bool hasStartAccPolicyInfo { get { return startAccPolicyInfoEntity != null; } }

	public StartEntity SetStartAccPolicyInfo(string newCertificateRandomKey, FF.Param.AccountCreate.Agrees newAgrees) {
		if (hasStartAccPolicyInfo) {
			throw new Entitas.EntitasException("Could not set StartAccPolicyInfo!\n" + this + " already has an entity with Start.AccPolicyInfoComponent!",
				"You should check if the context already has a startAccPolicyInfoEntity before setting it or use context.ReplaceStartAccPolicyInfo().");
		}
		var entity = CreateEntity();
		entity.AddStartAccPolicyInfo(newCertificateRandomKey, newAgrees);
		return entity;
	}

	public void ReplaceStartAccPolicyInfo(string newCertificateRandomKey, FF.Param.AccountCreate.Agrees newAgrees) {
		var entity = startAccPolicyInfoEntity;
		if (entity == null) {
			entity = SetStartAccPolicyInfo(newCertificateRandomKey, newAgrees);
		} else {
			entity.ReplaceStartAccPolicyInfo(newCertificateRandomKey, newAgrees);
		}
	}

	public void RemoveStartAccPolicyInfo() {
		startAccPolicyInfoEntity.Destroy();
	}

	/// <summary>
	/// Singleton holding the policy flow's state.
	/// </summary>
	public StartEntity startAccPolicyStateEntity { get { return GetGroup(StartMatcher.StartAccPolicyState).GetSingleEntity(); } }
	public Start.AccPolicyStateComponent startAccPolicyState { get { return startAccPolicyStateEntity.startAccPolicyState; } }
	public bool hasStartAccPolicyState { get { return startAccPolicyStateEntity != null; } }

	public StartEntity SetStartAccPolicyState(Start.AccPolicyState newState) {
		if (hasStartAccPolicyState) {
			throw new Entitas.EntitasException("Could not set StartAccPolicyState!\n" + this + " already has an entity with Start.AccPolicyStateComponent!",
				"You should check if the context already has a startAccPolicyStateEntity before setting it or use context.ReplaceStartAccPolicyState().");
		}
		var entity = CreateEntity();
		entity.AddStartAccPolicyState(newState);
		return entity;
	}

	public void ReplaceStartAccPolicyState(Start.AccPolicyState newState) {
		var entity = startAccPolicyStateEntity;
		if (entity == null) {
			entity = SetStartAccPolicyState(newState);
		} else {
			entity.ReplaceStartAccPolicyState(newState);
		}
	}

	public void RemoveStartAccPolicyState() {
		startAccPolicyStateEntity.Destroy();
	}

	/// <summary>
	/// SetAccountConnect writes this singleton through ReplaceStartAccountAgrees.
	/// </summary>
	public StartEntity startAccountAgreesEntity { get { return GetGroup(StartMatcher.StartAccountAgrees).GetSingleEntity(); } }
	public Start.AccountAgreesComponent startAccountAgrees { get { return startAccountAgreesEntity.startAccountAgrees; } }
	public bool hasStartAccountAgrees { get { return startAccountAgreesEntity != null; } }

	/// <summary>
	/// Throws when the agreements entity already exists.
	/// </summary>
	public StartEntity SetStartAccountAgrees(FF.Res.AccountAccess.Account.Agrees newAgrees) {
		if (hasStartAccountAgrees) {
			throw new Entitas.EntitasException("Could not set StartAccountAgrees!\n" + this + " already has an entity with Start.AccountAgreesComponent!",
				"You should check if the context already has a startAccountAgreesEntity before setting it or use context.ReplaceStartAccountAgrees().");
		}
		var entity = CreateEntity();
		entity.AddStartAccountAgrees(newAgrees);
		return entity;
	}

	public void ReplaceStartAccountAgrees(FF.Res.AccountAccess.Account.Agrees newAgrees) {
		var entity = startAccountAgreesEntity;
		if (entity == null) {
			entity = SetStartAccountAgrees(newAgrees);
		} else {
			entity.ReplaceStartAccountAgrees(newAgrees);
		}
	}

	public void RemoveStartAccountAgrees() {
		startAccountAgreesEntity.Destroy();
	}

	/// <summary>
	/// BackToTitle removes this singleton, so it must exist when that method runs.
	/// </summary>
	public StartEntity startAccountPlayersEntity { get { return GetGroup(StartMatcher.StartAccountPlayers).GetSingleEntity(); } }
	public Start.AccountPlayersComponent startAccountPlayers { get { return startAccountPlayersEntity.startAccountPlayers; } }
	public bool hasStartAccountPlayers { get { return startAccountPlayersEntity != null; } }

	public StartEntity SetStartAccountPlayers(List<FF.Res.AccountPlayer> newAccountPlayers) {
		if (hasStartAccountPlayers) {
			throw new Entitas.EntitasException("Could not set StartAccountPlayers!\n" + this + " already has an entity with Start.AccountPlayersComponent!",
				"You should check if the context already has a startAccountPlayersEntity before setting it or use context.ReplaceStartAccountPlayers().");
		}
		var entity = CreateEntity();
		entity.AddStartAccountPlayers(newAccountPlayers);
		return entity;
	}

	public void ReplaceStartAccountPlayers(List<FF.Res.AccountPlayer> newAccountPlayers) {
		var entity = startAccountPlayersEntity;
		if (entity == null) {
			entity = SetStartAccountPlayers(newAccountPlayers);
		} else {
			entity.ReplaceStartAccountPlayers(newAccountPlayers);
		}
	}

	public void RemoveStartAccountPlayers() {
		startAccountPlayersEntity.Destroy();
	}

	/// <summary>
	/// Every backend helper above reads this singleton; GameServer, LogServer and Chat all come
	/// from it.
	/// </summary>
	public StartEntity startBackendServiceEntity { get { return GetGroup(StartMatcher.StartBackendService).GetSingleEntity(); } }
	public Start.BackendServiceComponent startBackendService { get { return startBackendServiceEntity.startBackendService; } }
	public bool hasStartBackendService { get { return startBackendServiceEntity != null; } }

	/// <summary>
	/// Takes the three services together, so they are always replaced as a set.
	/// </summary>
	public StartEntity SetStartBackendService(FF.Backend.FFGameServerBase newGameServer, FF.GameLog.Server.LogServer newLogServer, FENVOLIA.Backend.Chat.ChatManager newChat) {
		if (hasStartBackendService) {
			throw new Entitas.EntitasException("Could not set StartBackendService!\n" + this + " already has an entity with Start.BackendServiceComponent!",
				"You should check if the context already has a startBackendServiceEntity before setting it or use context.ReplaceStartBackendService().");
		}
		var entity = CreateEntity();
		entity.AddStartBackendService(newGameServer, newLogServer, newChat);
		return entity;
	}

	public void ReplaceStartBackendService(FF.Backend.FFGameServerBase newGameServer, FF.GameLog.Server.LogServer newLogServer, FENVOLIA.Backend.Chat.ChatManager newChat) {
		var entity = startBackendServiceEntity;
		if (entity == null) {
			entity = SetStartBackendService(newGameServer, newLogServer, newChat);
		} else {
			entity.ReplaceStartBackendService(newGameServer, newLogServer, newChat);
		}
	}

	public void RemoveStartBackendService() {
		startBackendServiceEntity.Destroy();
	}

	/// <summary>
	/// Singleton for an estimated server time value.
	/// </summary>
	public StartEntity startEstimatedServerTimeEntity { get { return GetGroup(StartMatcher.StartEstimatedServerTime).GetSingleEntity(); } }
	public Start.EstimatedServerTimeComponent startEstimatedServerTime { get { return startEstimatedServerTimeEntity.startEstimatedServerTime; } }
	public bool hasStartEstimatedServerTime { get { return startEstimatedServerTimeEntity != null; } }

	public StartEntity SetStartEstimatedServerTime(double newValue) {
		if (hasStartEstimatedServerTime) {
			throw new Entitas.EntitasException("Could not set StartEstimatedServerTime!\n" + this + " already has an entity with Start.EstimatedServerTimeComponent!",
				"You should check if the context already has a startEstimatedServerTimeEntity before setting it or use context.ReplaceStartEstimatedServerTime().");
		}
		var entity = CreateEntity();
		entity.AddStartEstimatedServerTime(newValue);
		return entity;
	}

	public void ReplaceStartEstimatedServerTime(double newValue) {
		var entity = startEstimatedServerTimeEntity;
		if (entity == null) {
			entity = SetStartEstimatedServerTime(newValue);
		} else {
			entity.ReplaceStartEstimatedServerTime(newValue);
		}
	}

	public void RemoveStartEstimatedServerTime() {
		startEstimatedServerTimeEntity.Destroy();
	}

	/// <summary>
	/// Singleton holding the game-data download state.
	/// </summary>
	public StartEntity startGDDownloadStateEntity { get { return GetGroup(StartMatcher.StartGDDownloadState).GetSingleEntity(); } }
	public Start.GDDownloadStateComponent startGDDownloadState { get { return startGDDownloadStateEntity.startGDDownloadState; } }
	public bool hasStartGDDownloadState { get { return startGDDownloadStateEntity != null; } }

	public StartEntity SetStartGDDownloadState(Start.GDDownloadState newValue) {
		if (hasStartGDDownloadState) {
			throw new Entitas.EntitasException("Could not set StartGDDownloadState!\n" + this + " already has an entity with Start.GDDownloadStateComponent!",
				"You should check if the context already has a startGDDownloadStateEntity before setting it or use context.ReplaceStartGDDownloadState().");
		}
		var entity = CreateEntity();
		entity.AddStartGDDownloadState(newValue);
		return entity;
	}

	public void ReplaceStartGDDownloadState(Start.GDDownloadState newValue) {
		var entity = startGDDownloadStateEntity;
		if (entity == null) {
			entity = SetStartGDDownloadState(newValue);
		} else {
			entity.ReplaceStartGDDownloadState(newValue);
		}
	}

	public void RemoveStartGDDownloadState() {
		startGDDownloadStateEntity.Destroy();
	}

	/// <summary>
	/// Singleton for the current game-opera hash.
	/// </summary>
	public StartEntity startGameOperaStateEntity { get { return GetGroup(StartMatcher.StartGameOperaState).GetSingleEntity(); } }
	public Start.GameOperaStateComponent startGameOperaState { get { return startGameOperaStateEntity.startGameOperaState; } }
	public bool hasStartGameOperaState { get { return startGameOperaStateEntity != null; } }

	public StartEntity SetStartGameOperaState(string newCurrHash) {
		if (hasStartGameOperaState) {
			throw new Entitas.EntitasException("Could not set StartGameOperaState!\n" + this + " already has an entity with Start.GameOperaStateComponent!",
				"You should check if the context already has a startGameOperaStateEntity before setting it or use context.ReplaceStartGameOperaState().");
		}
		var entity = CreateEntity();
		entity.AddStartGameOperaState(newCurrHash);
		return entity;
	}

	public void ReplaceStartGameOperaState(string newCurrHash) {
		var entity = startGameOperaStateEntity;
		if (entity == null) {
			entity = SetStartGameOperaState(newCurrHash);
		} else {
			entity.ReplaceStartGameOperaState(newCurrHash);
		}
	}

	public void RemoveStartGameOperaState() {
		startGameOperaStateEntity.Destroy();
	}

	/// <summary>
	/// GameTime, GameOperaHashForNow and the "ForNow" schedule helpers all read this singleton.
	/// </summary>
	public StartEntity startGameTimeEntity { get { return GetGroup(StartMatcher.StartGameTime).GetSingleEntity(); } }
	public Start.GameTimeComponent startGameTime { get { return startGameTimeEntity.startGameTime; } }
	public bool hasStartGameTime { get { return startGameTimeEntity != null; } }

	public StartEntity SetStartGameTime(double newValue) {
		if (hasStartGameTime) {
			throw new Entitas.EntitasException("Could not set StartGameTime!\n" + this + " already has an entity with Start.GameTimeComponent!",
				"You should check if the context already has a startGameTimeEntity before setting it or use context.ReplaceStartGameTime().");
		}
		var entity = CreateEntity();
		entity.AddStartGameTime(newValue);
		return entity;
	}

	/// <summary>
	/// Replacing the value moves the clock used by every schedule lookup in this context.
	/// </summary>
	public void ReplaceStartGameTime(double newValue) {
		var entity = startGameTimeEntity;
		if (entity == null) {
			entity = SetStartGameTime(newValue);
		} else {
			entity.ReplaceStartGameTime(newValue);
		}
	}

	public void RemoveStartGameTime() {
		startGameTimeEntity.Destroy();
	}

	/// <summary>
	/// CancelStarting and BackToTitle reset this singleton to different join states.
	/// </summary>
	public StartEntity startJoinStateEntity { get { return GetGroup(StartMatcher.StartJoinState).GetSingleEntity(); } }
	public Start.JoinStateComponent startJoinState { get { return startJoinStateEntity.startJoinState; } }
	public bool hasStartJoinState { get { return startJoinStateEntity != null; } }

	public StartEntity SetStartJoinState(Start.JoinState newValue, bool newCallingServer) {
		if (hasStartJoinState) {
			throw new Entitas.EntitasException("Could not set StartJoinState!\n" + this + " already has an entity with Start.JoinStateComponent!",
				"You should check if the context already has a startJoinStateEntity before setting it or use context.ReplaceStartJoinState().");
		}
		var entity = CreateEntity();
		entity.AddStartJoinState(newValue, newCallingServer);
		return entity;
	}

	public void ReplaceStartJoinState(Start.JoinState newValue, bool newCallingServer) {
		var entity = startJoinStateEntity;
		if (entity == null) {
			entity = SetStartJoinState(newValue, newCallingServer);
		} else {
			entity.ReplaceStartJoinState(newValue, newCallingServer);
		}
	}

	public void RemoveStartJoinState() {
		startJoinStateEntity.Destroy();
	}

	/// <summary>
	/// The title-image singleton has no Set or Remove method; Replace alone manages it.
	/// </summary>
	public StartEntity startLaunchStateTitleImageEntity { get { return GetGroup(StartMatcher.StartLaunchStateTitleImage).GetSingleEntity(); } }
	public Start.LaunchStateTitleImageComponent startLaunchStateTitleImage { get { return startLaunchStateTitleImageEntity.startLaunchStateTitleImage; } }
	public bool hasStartLaunchStateTitleImage { get { return startLaunchStateTitleImageEntity != null; } }

	/// <summary>
	/// With no entity, it creates one directly instead of going through a Set method.
	/// </summary>
	public void ReplaceStartLaunchStateTitleImage(Start.LaunchStateTitleImage newValue) {
		var entity = startLaunchStateTitleImageEntity;
		if (entity == null) {
			entity = CreateEntity();
			entity.AddStartLaunchStateTitleImage(newValue);
		} else {
			entity.ReplaceStartLaunchStateTitleImage(newValue);
		}
	}

	/// <summary>
	/// Singleton for the scene state, with the usual Set, Replace and Remove.
	/// </summary>
	public StartEntity startLaunch3SceneStateEntity { get { return GetGroup(StartMatcher.StartLaunch3SceneState).GetSingleEntity(); } }
	public Start.Launch3SceneStateComponent startLaunch3SceneState { get { return startLaunch3SceneStateEntity.startLaunch3SceneState; } }
	public bool hasStartLaunch3SceneState { get { return startLaunch3SceneStateEntity != null; } }

	public StartEntity SetStartLaunch3SceneState(Start.Launch3SceneState newValue) {
		if (hasStartLaunch3SceneState) {
			throw new Entitas.EntitasException("Could not set StartLaunch3SceneState!\n" + this + " already has an entity with Start.Launch3SceneStateComponent!",
				"You should check if the context already has a startLaunch3SceneStateEntity before setting it or use context.ReplaceStartLaunch3SceneState().");
		}
		var entity = CreateEntity();
		entity.AddStartLaunch3SceneState(newValue);
		return entity;
	}

	public void ReplaceStartLaunch3SceneState(Start.Launch3SceneState newValue) {
		var entity = startLaunch3SceneStateEntity;
		if (entity == null) {
			entity = SetStartLaunch3SceneState(newValue);
		} else {
			entity.ReplaceStartLaunch3SceneState(newValue);
		}
	}

	public void RemoveStartLaunch3SceneState() {
		startLaunch3SceneStateEntity.Destroy();
	}

	/// <summary>
	/// The launch-flow state that CancelStarting, BackToTitle and GoToQueryAccountStatusState
	/// replace.
	/// </summary>
	public StartEntity startLaunchStateEntity { get { return GetGroup(StartMatcher.StartLaunchState).GetSingleEntity(); } }
	public Start.LaunchStateComponent startLaunchState { get { return startLaunchStateEntity.startLaunchState; } }
	public bool hasStartLaunchState { get { return startLaunchStateEntity != null; } }

	public StartEntity SetStartLaunchState(Start.LaunchState newValue) {
		if (hasStartLaunchState) {
			throw new Entitas.EntitasException("Could not set StartLaunchState!\n" + this + " already has an entity with Start.LaunchStateComponent!",
				"You should check if the context already has a startLaunchStateEntity before setting it or use context.ReplaceStartLaunchState().");
		}
		var entity = CreateEntity();
		entity.AddStartLaunchState(newValue);
		return entity;
	}

	public void ReplaceStartLaunchState(Start.LaunchState newValue) {
		var entity = startLaunchStateEntity;
		if (entity == null) {
			entity = SetStartLaunchState(newValue);
		} else {
			entity.ReplaceStartLaunchState(newValue);
		}
	}

	public void RemoveStartLaunchState() {
		startLaunchStateEntity.Destroy();
	}

	/// <summary>
	/// Flag component: the flag is on exactly when an entity with it exists.
	/// </summary>
	public StartEntity startListenerEntity { get { return GetGroup(StartMatcher.StartListener).GetSingleEntity(); } }

	/// <summary>
	/// Reading the flag only tests for the entity's presence.
	/// </summary>
	public bool isStartListener {
		get { return startListenerEntity != null; }
		set {
			var entity = startListenerEntity;
			// Only acts when the requested value differs from the current one. Setting true
			// creates a flagged entity; setting false destroys the existing one; repeating the
			// current value does nothing.
			if (value != (entity != null)) {
				if (value) {
					CreateEntity().isStartListener = true;
				} else {
					entity.Destroy();
				}
			}
		}
	}

	/// <summary>
	/// Keeps the location-query state together with the detected country code.
	/// </summary>
	public StartEntity startLocationQueryStateEntity { get { return GetGroup(StartMatcher.StartLocationQueryState).GetSingleEntity(); } }
	public Start.LocationQueryStateComponent startLocationQueryState { get { return startLocationQueryStateEntity.startLocationQueryState; } }
	public bool hasStartLocationQueryState { get { return startLocationQueryStateEntity != null; } }

	public StartEntity SetStartLocationQueryState(Start.LocationQueryState newState, string newCountryCode) {
		if (hasStartLocationQueryState) {
			throw new Entitas.EntitasException("Could not set StartLocationQueryState!\n" + this + " already has an entity with Start.LocationQueryStateComponent!",
				"You should check if the context already has a startLocationQueryStateEntity before setting it or use context.ReplaceStartLocationQueryState().");
		}
		var entity = CreateEntity();
		entity.AddStartLocationQueryState(newState, newCountryCode);
		return entity;
	}

	public void ReplaceStartLocationQueryState(Start.LocationQueryState newState, string newCountryCode) {
		var entity = startLocationQueryStateEntity;
		if (entity == null) {
			entity = SetStartLocationQueryState(newState, newCountryCode);
		} else {
			entity.ReplaceStartLocationQueryState(newState, newCountryCode);
		}
	}

	public void RemoveStartLocationQueryState() {
		startLocationQueryStateEntity.Destroy();
	}

	/// <summary>
	/// Holds the parsed login-server information.
	/// </summary>
	public StartEntity startLoginServerInfoEntity { get { return GetGroup(StartMatcher.StartLoginServerInfo).GetSingleEntity(); } }
	public Start.LoginServerInfoComponent startLoginServerInfo { get { return startLoginServerInfoEntity.startLoginServerInfo; } }
	public bool hasStartLoginServerInfo { get { return startLoginServerInfoEntity != null; } }

	public StartEntity SetStartLoginServerInfo(FF.LoginServerInfoParse newLoginServerInfo) {
		if (hasStartLoginServerInfo) {
			throw new Entitas.EntitasException("Could not set StartLoginServerInfo!\n" + this + " already has an entity with Start.LoginServerInfoComponent!",
				"You should check if the context already has a startLoginServerInfoEntity before setting it or use context.ReplaceStartLoginServerInfo().");
		}
		var entity = CreateEntity();
		entity.AddStartLoginServerInfo(newLoginServerInfo);
		return entity;
	}

	public void ReplaceStartLoginServerInfo(FF.LoginServerInfoParse newLoginServerInfo) {
		var entity = startLoginServerInfoEntity;
		if (entity == null) {
			entity = SetStartLoginServerInfo(newLoginServerInfo);
		} else {
			entity.ReplaceStartLoginServerInfo(newLoginServerInfo);
		}
	}

	public void RemoveStartLoginServerInfo() {
		startLoginServerInfoEntity.Destroy();
	}

	/// <summary>
	/// Stores the login state together with the server's login result; both reset paths above set
	/// the result to null.
	/// </summary>
	public StartEntity startLoginStateEntity { get { return GetGroup(StartMatcher.StartLoginState).GetSingleEntity(); } }
	public Start.LoginStateComponent startLoginState { get { return startLoginStateEntity.startLoginState; } }
	public bool hasStartLoginState { get { return startLoginStateEntity != null; } }

	public StartEntity SetStartLoginState(Start.LoginState newValue, FF.Res.LoginRes newLoginRes) {
		if (hasStartLoginState) {
			throw new Entitas.EntitasException("Could not set StartLoginState!\n" + this + " already has an entity with Start.LoginStateComponent!",
				"You should check if the context already has a startLoginStateEntity before setting it or use context.ReplaceStartLoginState().");
		}
		var entity = CreateEntity();
		entity.AddStartLoginState(newValue, newLoginRes);
		return entity;
	}

	public void ReplaceStartLoginState(Start.LoginState newValue, FF.Res.LoginRes newLoginRes) {
		var entity = startLoginStateEntity;
		if (entity == null) {
			entity = SetStartLoginState(newValue, newLoginRes);
		} else {
			entity.ReplaceStartLoginState(newValue, newLoginRes);
		}
	}

	public void RemoveStartLoginState() {
		startLoginStateEntity.Destroy();
	}

	/// <summary>
	/// Two network flags are kept in one singleton and replaced together.
	/// </summary>
	public StartEntity startNetworkStatusEntity { get { return GetGroup(StartMatcher.StartNetworkStatus).GetSingleEntity(); } }
	public Start.NetworkStatusComponent startNetworkStatus { get { return startNetworkStatusEntity.startNetworkStatus; } }
	public bool hasStartNetworkStatus { get { return startNetworkStatusEntity != null; } }

	public StartEntity SetStartNetworkStatus(bool newNetworking, bool newNetworkBusy) {
		if (hasStartNetworkStatus) {
			throw new Entitas.EntitasException("Could not set StartNetworkStatus!\n" + this + " already has an entity with Start.NetworkStatusComponent!",
				"You should check if the context already has a startNetworkStatusEntity before setting it or use context.ReplaceStartNetworkStatus().");
		}
		var entity = CreateEntity();
		entity.AddStartNetworkStatus(newNetworking, newNetworkBusy);
		return entity;
	}

	public void ReplaceStartNetworkStatus(bool newNetworking, bool newNetworkBusy) {
		var entity = startNetworkStatusEntity;
		if (entity == null) {
			entity = SetStartNetworkStatus(newNetworking, newNetworkBusy);
		} else {
			entity.ReplaceStartNetworkStatus(newNetworking, newNetworkBusy);
		}
	}

	public void RemoveStartNetworkStatus() {
		startNetworkStatusEntity.Destroy();
	}

	/// <summary>
	/// Holds the player instance key pair; BackToTitle destroys it.
	/// </summary>
	public StartEntity startPlayerInstEntity { get { return GetGroup(StartMatcher.StartPlayerInst).GetSingleEntity(); } }
	public Start.PlayerInstComponent startPlayerInst { get { return startPlayerInstEntity.startPlayerInst; } }
	public bool hasStartPlayerInst { get { return startPlayerInstEntity != null; } }

	public StartEntity SetStartPlayerInst(string newGuid, string newAccKey) {
		if (hasStartPlayerInst) {
			throw new Entitas.EntitasException("Could not set StartPlayerInst!\n" + this + " already has an entity with Start.PlayerInstComponent!",
				"You should check if the context already has a startPlayerInstEntity before setting it or use context.ReplaceStartPlayerInst().");
		}
		var entity = CreateEntity();
		entity.AddStartPlayerInst(newGuid, newAccKey);
		return entity;
	}

	public void ReplaceStartPlayerInst(string newGuid, string newAccKey) {
		var entity = startPlayerInstEntity;
		if (entity == null) {
			entity = SetStartPlayerInst(newGuid, newAccKey);
		} else {
			entity.ReplaceStartPlayerInst(newGuid, newAccKey);
		}
	}

	/// <summary>
	/// Destroys the player-instance entity; it must exist.
	/// </summary>
	public void RemoveStartPlayerInst() {
		startPlayerInstEntity.Destroy();
	}

	/// <summary>
	/// GoToQueryAccountStatusState sets this singleton to Init.
	/// </summary>
	public StartEntity startQueryAccountStatusStateEntity { get { return GetGroup(StartMatcher.StartQueryAccountStatusState).GetSingleEntity(); } }
	public Start.QueryAccountStatusStateComponent startQueryAccountStatusState { get { return startQueryAccountStatusStateEntity.startQueryAccountStatusState; } }
	public bool hasStartQueryAccountStatusState { get { return startQueryAccountStatusStateEntity != null; } }

	public StartEntity SetStartQueryAccountStatusState(Start.QueryAccountStatusState newValue) {
		if (hasStartQueryAccountStatusState) {
			throw new Entitas.EntitasException("Could not set StartQueryAccountStatusState!\n" + this + " already has an entity with Start.QueryAccountStatusStateComponent!",
				"You should check if the context already has a startQueryAccountStatusStateEntity before setting it or use context.ReplaceStartQueryAccountStatusState().");
		}
		var entity = CreateEntity();
		entity.AddStartQueryAccountStatusState(newValue);
		return entity;
	}

	public void ReplaceStartQueryAccountStatusState(Start.QueryAccountStatusState newValue) {
		var entity = startQueryAccountStatusStateEntity;
		if (entity == null) {
			entity = SetStartQueryAccountStatusState(newValue);
		} else {
			entity.ReplaceStartQueryAccountStatusState(newValue);
		}
	}

	public void RemoveStartQueryAccountStatusState() {
		startQueryAccountStatusStateEntity.Destroy();
	}

	/// <summary>
	/// Singleton for the server-list query state.
	/// </summary>
	public StartEntity startQueryServerListStateEntity { get { return GetGroup(StartMatcher.StartQueryServerListState).GetSingleEntity(); } }
	public Start.QueryServerListStateComponent startQueryServerListState { get { return startQueryServerListStateEntity.startQueryServerListState; } }
	public bool hasStartQueryServerListState { get { return startQueryServerListStateEntity != null; } }

	public StartEntity SetStartQueryServerListState(Start.QueryServerListState newValue) {
		if (hasStartQueryServerListState) {
			throw new Entitas.EntitasException("Could not set StartQueryServerListState!\n" + this + " already has an entity with Start.QueryServerListStateComponent!",
				"You should check if the context already has a startQueryServerListStateEntity before setting it or use context.ReplaceStartQueryServerListState().");
		}
		var entity = CreateEntity();
		entity.AddStartQueryServerListState(newValue);
		return entity;
	}

	public void ReplaceStartQueryServerListState(Start.QueryServerListState newValue) {
		var entity = startQueryServerListStateEntity;
		if (entity == null) {
			entity = SetStartQueryServerListState(newValue);
		} else {
			entity.ReplaceStartQueryServerListState(newValue);
		}
	}

	public void RemoveStartQueryServerListState() {
		startQueryServerListStateEntity.Destroy();
	}

	/// <summary>
	/// RetryPendServer resets this singleton to Init.
	/// </summary>
	public StartEntity startQueryStatusStateEntity { get { return GetGroup(StartMatcher.StartQueryStatusState).GetSingleEntity(); } }
	public Start.QueryStatusStateComponent startQueryStatusState { get { return startQueryStatusStateEntity.startQueryStatusState; } }
	public bool hasStartQueryStatusState { get { return startQueryStatusStateEntity != null; } }

	public StartEntity SetStartQueryStatusState(Start.QueryStatusState newValue) {
		if (hasStartQueryStatusState) {
			throw new Entitas.EntitasException("Could not set StartQueryStatusState!\n" + this + " already has an entity with Start.QueryStatusStateComponent!",
				"You should check if the context already has a startQueryStatusStateEntity before setting it or use context.ReplaceStartQueryStatusState().");
		}
		var entity = CreateEntity();
		entity.AddStartQueryStatusState(newValue);
		return entity;
	}

	public void ReplaceStartQueryStatusState(Start.QueryStatusState newValue) {
		var entity = startQueryStatusStateEntity;
		if (entity == null) {
			entity = SetStartQueryStatusState(newValue);
		} else {
			entity.ReplaceStartQueryStatusState(newValue);
		}
	}

	public void RemoveStartQueryStatusState() {
		startQueryStatusStateEntity.Destroy();
	}

	/// <summary>
	/// Stores a server time and a real time as a pair, replaced together.
	/// </summary>
	public StartEntity startSavedTimesEntity { get { return GetGroup(StartMatcher.StartSavedTimes).GetSingleEntity(); } }
	public Start.SavedTimesComponent startSavedTimes { get { return startSavedTimesEntity.startSavedTimes; } }
	public bool hasStartSavedTimes { get { return startSavedTimesEntity != null; } }

	public StartEntity SetStartSavedTimes(double newServer, double newReal) {
		if (hasStartSavedTimes) {
			throw new Entitas.EntitasException("Could not set StartSavedTimes!\n" + this + " already has an entity with Start.SavedTimesComponent!",
				"You should check if the context already has a startSavedTimesEntity before setting it or use context.ReplaceStartSavedTimes().");
		}
		var entity = CreateEntity();
		entity.AddStartSavedTimes(newServer, newReal);
		return entity;
	}

	public void ReplaceStartSavedTimes(double newServer, double newReal) {
		var entity = startSavedTimesEntity;
		if (entity == null) {
			entity = SetStartSavedTimes(newServer, newReal);
		} else {
			entity.ReplaceStartSavedTimes(newServer, newReal);
		}
	}

	public void RemoveStartSavedTimes() {
		startSavedTimesEntity.Destroy();
	}

	/// <summary>
	/// Singleton holding the server state.
	/// </summary>
	public StartEntity startServerStateEntity { get { return GetGroup(StartMatcher.StartServerState).GetSingleEntity(); } }
	public Start.ServerStateComponent startServerState { get { return startServerStateEntity.startServerState; } }
	public bool hasStartServerState { get { return startServerStateEntity != null; } }

	public StartEntity SetStartServerState(Start.ServerState newValue) {
		if (hasStartServerState) {
			throw new Entitas.EntitasException("Could not set StartServerState!\n" + this + " already has an entity with Start.ServerStateComponent!",
				"You should check if the context already has a startServerStateEntity before setting it or use context.ReplaceStartServerState().");
		}
		var entity = CreateEntity();
		entity.AddStartServerState(newValue);
		return entity;
	}

	public void ReplaceStartServerState(Start.ServerState newValue) {
		var entity = startServerStateEntity;
		if (entity == null) {
			entity = SetStartServerState(newValue);
		} else {
			entity.ReplaceStartServerState(newValue);
		}
	}

	public void RemoveStartServerState() {
		startServerStateEntity.Destroy();
	}

	/// <summary>
	/// Singleton for the title animation state.
	/// </summary>
	public StartEntity startTitleAnimStateEntity { get { return GetGroup(StartMatcher.StartTitleAnimState).GetSingleEntity(); } }
	public Start.TitleAnimStateComponent startTitleAnimState { get { return startTitleAnimStateEntity.startTitleAnimState; } }
	public bool hasStartTitleAnimState { get { return startTitleAnimStateEntity != null; } }

	public StartEntity SetStartTitleAnimState(Start.TitleAnimState newValue) {
		if (hasStartTitleAnimState) {
			throw new Entitas.EntitasException("Could not set StartTitleAnimState!\n" + this + " already has an entity with Start.TitleAnimStateComponent!",
				"You should check if the context already has a startTitleAnimStateEntity before setting it or use context.ReplaceStartTitleAnimState().");
		}
		var entity = CreateEntity();
		entity.AddStartTitleAnimState(newValue);
		return entity;
	}

	public void ReplaceStartTitleAnimState(Start.TitleAnimState newValue) {
		var entity = startTitleAnimStateEntity;
		if (entity == null) {
			entity = SetStartTitleAnimState(newValue);
		} else {
			entity.ReplaceStartTitleAnimState(newValue);
		}
	}

	public void RemoveStartTitleAnimState() {
		startTitleAnimStateEntity.Destroy();
	}

	/// <summary>
	/// Holds a unit's display settings: game-data unit, body scale, grayscale flag and a boss flag,
	/// always replaced together.
	/// </summary>
	public StartEntity startUnitViewWorldEntity { get { return GetGroup(StartMatcher.StartUnitViewWorld).GetSingleEntity(); } }
	public Start.UnitViewWorldComponent startUnitViewWorld { get { return startUnitViewWorldEntity.startUnitViewWorld; } }
	public bool hasStartUnitViewWorld { get { return startUnitViewWorldEntity != null; } }

	public StartEntity SetStartUnitViewWorld(GameData.JsonObject.Unit newGDUnit, float newBodyContScale, bool newGrayscale, bool newForBoss) {
		if (hasStartUnitViewWorld) {
			throw new Entitas.EntitasException("Could not set StartUnitViewWorld!\n" + this + " already has an entity with Start.UnitViewWorldComponent!",
				"You should check if the context already has a startUnitViewWorldEntity before setting it or use context.ReplaceStartUnitViewWorld().");
		}
		var entity = CreateEntity();
		entity.AddStartUnitViewWorld(newGDUnit, newBodyContScale, newGrayscale, newForBoss);
		return entity;
	}

	public void ReplaceStartUnitViewWorld(GameData.JsonObject.Unit newGDUnit, float newBodyContScale, bool newGrayscale, bool newForBoss) {
		var entity = startUnitViewWorldEntity;
		if (entity == null) {
			entity = SetStartUnitViewWorld(newGDUnit, newBodyContScale, newGrayscale, newForBoss);
		} else {
			entity.ReplaceStartUnitViewWorld(newGDUnit, newBodyContScale, newGrayscale, newForBoss);
		}
	}

	public void RemoveStartUnitViewWorld() {
		startUnitViewWorldEntity.Destroy();
	}

	/// <summary>
	/// Singleton for a user time-slip value, kept apart from the game-time singleton.
	/// </summary>
	public StartEntity startUserTimeSlipEntity { get { return GetGroup(StartMatcher.StartUserTimeSlip).GetSingleEntity(); } }
	public Start.UserTimeSlipComponent startUserTimeSlip { get { return startUserTimeSlipEntity.startUserTimeSlip; } }
	public bool hasStartUserTimeSlip { get { return startUserTimeSlipEntity != null; } }

	public StartEntity SetStartUserTimeSlip(double newValue) {
		if (hasStartUserTimeSlip) {
			throw new Entitas.EntitasException("Could not set StartUserTimeSlip!\n" + this + " already has an entity with Start.UserTimeSlipComponent!",
				"You should check if the context already has a startUserTimeSlipEntity before setting it or use context.ReplaceStartUserTimeSlip().");
		}
		var entity = CreateEntity();
		entity.AddStartUserTimeSlip(newValue);
		return entity;
	}

	public void ReplaceStartUserTimeSlip(double newValue) {
		var entity = startUserTimeSlipEntity;
		if (entity == null) {
			entity = SetStartUserTimeSlip(newValue);
		} else {
			entity.ReplaceStartUserTimeSlip(newValue);
		}
	}

	/// <summary>
	/// Destroys the time-slip entity; it must exist.
	/// </summary>
	public void RemoveStartUserTimeSlip() {
		startUserTimeSlipEntity.Destroy();
	}
}
