/// <summary>
/// Provides Entitas matchers for entities of the Start context, along with the table that ties each
/// component slot to a name and a type. On first read, each property builds an AllOf matcher over
/// one index from StartComponentsLookup. It then attaches the shared name array so the matcher
/// prints readable names, and caches the matcher in a static field, so every later read returns
/// that same object. The AllOf and AnyOf helpers at the end forward to Entitas for queries over
/// several components. StartAttribute tags component classes with the context name "Start", and
/// StartComponentsLookup keeps its constants, names and types in matching index order.
/// </summary>
public sealed class StartMatcher {

	/// <summary>
	/// Cache slots for the single-component matchers, one per property below, each null until its
	/// property is first read. Their order here is not the index order of StartComponentsLookup:
	/// StartAccPolicyInfo is listed before StartAccountAgrees, yet their constants are 6 and 4.
	/// Always take an index from the lookup, never from field position.
	/// </summary>
	static Entitas.IMatcher<StartEntity> _matcherStartABDownloadInfo;
	static Entitas.IMatcher<StartEntity> _matcherStartABDownloadState;
	static Entitas.IMatcher<StartEntity> _matcherStartAccConnect;
	static Entitas.IMatcher<StartEntity> _matcherStartAccInfoService;
	static Entitas.IMatcher<StartEntity> _matcherStartAccPolicyInfo;
	static Entitas.IMatcher<StartEntity> _matcherStartAccPolicyState;
	static Entitas.IMatcher<StartEntity> _matcherStartAccountAgrees;
	static Entitas.IMatcher<StartEntity> _matcherStartAccountPlayers;
	static Entitas.IMatcher<StartEntity> _matcherStartAnyAccConnectListener;
	static Entitas.IMatcher<StartEntity> _matcherStartAnyGameOperaStateListener;
	static Entitas.IMatcher<StartEntity> _matcherStartAnyLaunchStateListener;
	static Entitas.IMatcher<StartEntity> _matcherStartAnyLoginStateListener;
	static Entitas.IMatcher<StartEntity> _matcherStartAnyNetworkStatusListener;
	static Entitas.IMatcher<StartEntity> _matcherStartAnyUnitViewWorldListener;
	static Entitas.IMatcher<StartEntity> _matcherStartBackendService;
	static Entitas.IMatcher<StartEntity> _matcherStartContOpenAnyFeatInstKeyListener;
	static Entitas.IMatcher<StartEntity> _matcherStartContOpenAnyHashObjListener;
	static Entitas.IMatcher<StartEntity> _matcherStartContOpenAnyTimeStateListener;
	static Entitas.IMatcher<StartEntity> _matcherStartContOpenFeatInstKey;
	static Entitas.IMatcher<StartEntity> _matcherStartContOpenHashObj;
	static Entitas.IMatcher<StartEntity> _matcherStartContOpenHashObjListener;
	static Entitas.IMatcher<StartEntity> _matcherStartContOpenTimeState;
	static Entitas.IMatcher<StartEntity> _matcherStartContOpenTimeStateListener;
	static Entitas.IMatcher<StartEntity> _matcherStartEstimatedServerTime;
	static Entitas.IMatcher<StartEntity> _matcherStartGDDownloadState;
	static Entitas.IMatcher<StartEntity> _matcherStartGameOperaState;
	static Entitas.IMatcher<StartEntity> _matcherStartGameTime;
	static Entitas.IMatcher<StartEntity> _matcherStartJoinState;
	static Entitas.IMatcher<StartEntity> _matcherStartLaunch3SceneState;
	static Entitas.IMatcher<StartEntity> _matcherStartLaunchState;
	static Entitas.IMatcher<StartEntity> _matcherStartListener;
	static Entitas.IMatcher<StartEntity> _matcherStartLocationQueryState;
	static Entitas.IMatcher<StartEntity> _matcherStartLoginServerInfo;
	static Entitas.IMatcher<StartEntity> _matcherStartLoginState;
	static Entitas.IMatcher<StartEntity> _matcherStartNetworkStatus;
	static Entitas.IMatcher<StartEntity> _matcherStartPlayerInst;
	static Entitas.IMatcher<StartEntity> _matcherStartQueryAccountStatusState;
	static Entitas.IMatcher<StartEntity> _matcherStartQueryServerListState;
	static Entitas.IMatcher<StartEntity> _matcherStartQueryStatusState;
	static Entitas.IMatcher<StartEntity> _matcherStartSavedTimes;
	static Entitas.IMatcher<StartEntity> _matcherStartServerState;
	static Entitas.IMatcher<StartEntity> _matcherStartTitleAnimState;
	static Entitas.IMatcher<StartEntity> _matcherStartUnitViewWorld;
	/// <summary>
	/// The cache slot for StartLaunchStateTitleImage is not in this block; it is declared further
	/// down, next to its property.
	/// </summary>
	static Entitas.IMatcher<StartEntity> _matcherStartUserTimeSlip;

	/// <summary>
	/// Matches any Start entity that holds the component at index 0 (StartABDownloadInfo), whatever
	/// other components it also holds.
	/// </summary>
	public static Entitas.IMatcher<StartEntity> StartABDownloadInfo {
		get {
			// Nothing is built until the first read. Once the static field is set, this branch is
			// skipped from then on, because nothing in this class resets the field.
			if (_matcherStartABDownloadInfo == null) {
				// Entitas hands the matcher back through its IAllOfMatcher interface, and the cast
				// to the concrete Matcher type is what exposes the componentNames member set on
				// the next line. The single index passed is 0, so the matcher requires exactly
				// that component.
				var matcher = (Entitas.Matcher<StartEntity>)Entitas.Matcher<StartEntity>.AllOf(StartComponentsLookup.StartABDownloadInfo);
				// Sharing the lookup's name array lets the matcher print names instead of bare
				// numbers, for example StartABDownloadInfo rather than 0. It affects only text
				// output, not which entities match.
				matcher.componentNames = StartComponentsLookup.componentNames;
				// The field is assigned only after componentNames is set, so within one thread a
				// caller never receives the cached matcher without its names.
				_matcherStartABDownloadInfo = matcher;
			}
			return _matcherStartABDownloadInfo;
		}
	}

	/// <summary>
	/// Same pattern for index 1. Only the lookup constant and the cache field change from property
	/// to property, so a new component needs both a new field and its own constant.
	/// </summary>
	public static Entitas.IMatcher<StartEntity> StartABDownloadState {
		get {
			if (_matcherStartABDownloadState == null) {
				var matcher = (Entitas.Matcher<StartEntity>)Entitas.Matcher<StartEntity>.AllOf(StartComponentsLookup.StartABDownloadState);
				matcher.componentNames = StartComponentsLookup.componentNames;
				_matcherStartABDownloadState = matcher;
			}
			return _matcherStartABDownloadState;
		}
	}

	/// <summary>
	/// Index 2. Because every property here passes exactly one index, the match reduces to a single
	/// has-component test for that slot.
	/// </summary>
	public static Entitas.IMatcher<StartEntity> StartAccConnect {
		get {
			if (_matcherStartAccConnect == null) {
				var matcher = (Entitas.Matcher<StartEntity>)Entitas.Matcher<StartEntity>.AllOf(StartComponentsLookup.StartAccConnect);
				matcher.componentNames = StartComponentsLookup.componentNames;
				_matcherStartAccConnect = matcher;
			}
			return _matcherStartAccConnect;
		}
	}

	public static Entitas.IMatcher<StartEntity> StartAccInfoService {
		get {
			if (_matcherStartAccInfoService == null) {
				var matcher = (Entitas.Matcher<StartEntity>)Entitas.Matcher<StartEntity>.AllOf(StartComponentsLookup.StartAccInfoService);
				matcher.componentNames = StartComponentsLookup.componentNames;
				_matcherStartAccInfoService = matcher;
			}
			return _matcherStartAccInfoService;
		}
	}

	/// <summary>
	/// Although this property comes before StartAccountAgrees here, its constant is 6 while
	/// StartAccountAgrees is 4. Reading the properties top to bottom therefore does not visit
	/// indices in ascending order.
	/// </summary>
	public static Entitas.IMatcher<StartEntity> StartAccPolicyInfo {
		get {
			if (_matcherStartAccPolicyInfo == null) {
				var matcher = (Entitas.Matcher<StartEntity>)Entitas.Matcher<StartEntity>.AllOf(StartComponentsLookup.StartAccPolicyInfo);
				matcher.componentNames = StartComponentsLookup.componentNames;
				_matcherStartAccPolicyInfo = matcher;
			}
			return _matcherStartAccPolicyInfo;
		}
	}

	public static Entitas.IMatcher<StartEntity> StartAccPolicyState {
		get {
			if (_matcherStartAccPolicyState == null) {
				var matcher = (Entitas.Matcher<StartEntity>)Entitas.Matcher<StartEntity>.AllOf(StartComponentsLookup.StartAccPolicyState);
				matcher.componentNames = StartComponentsLookup.componentNames;
				_matcherStartAccPolicyState = matcher;
			}
			return _matcherStartAccPolicyState;
		}
	}

	/// <summary>
	/// Index 4, which also selects componentNames[4] "StartAccountAgrees" and componentTypes[4]
	/// Start.AccountAgreesComponent. The three entries agree only by position.
	/// </summary>
	public static Entitas.IMatcher<StartEntity> StartAccountAgrees {
		get {
			if (_matcherStartAccountAgrees == null) {
				var matcher = (Entitas.Matcher<StartEntity>)Entitas.Matcher<StartEntity>.AllOf(StartComponentsLookup.StartAccountAgrees);
				matcher.componentNames = StartComponentsLookup.componentNames;
				_matcherStartAccountAgrees = matcher;
			}
			return _matcherStartAccountAgrees;
		}
	}

	public static Entitas.IMatcher<StartEntity> StartAccountPlayers {
		get {
			if (_matcherStartAccountPlayers == null) {
				var matcher = (Entitas.Matcher<StartEntity>)Entitas.Matcher<StartEntity>.AllOf(StartComponentsLookup.StartAccountPlayers);
				matcher.componentNames = StartComponentsLookup.componentNames;
				_matcherStartAccountPlayers = matcher;
			}
			return _matcherStartAccountPlayers;
		}
	}

	/// <summary>
	/// The Any...Listener matchers select entities holding a listener component, at indices 33 to
	/// 38 here. These slots come after the 33 components at 0 to 32 rather than in name order among
	/// them.
	/// </summary>
	public static Entitas.IMatcher<StartEntity> StartAnyAccConnectListener {
		get {
			if (_matcherStartAnyAccConnectListener == null) {
				var matcher = (Entitas.Matcher<StartEntity>)Entitas.Matcher<StartEntity>.AllOf(StartComponentsLookup.StartAnyAccConnectListener);
				matcher.componentNames = StartComponentsLookup.componentNames;
				_matcherStartAnyAccConnectListener = matcher;
			}
			return _matcherStartAnyAccConnectListener;
		}
	}

	public static Entitas.IMatcher<StartEntity> StartAnyGameOperaStateListener {
		get {
			if (_matcherStartAnyGameOperaStateListener == null) {
				var matcher = (Entitas.Matcher<StartEntity>)Entitas.Matcher<StartEntity>.AllOf(StartComponentsLookup.StartAnyGameOperaStateListener);
				matcher.componentNames = StartComponentsLookup.componentNames;
				_matcherStartAnyGameOperaStateListener = matcher;
			}
			return _matcherStartAnyGameOperaStateListener;
		}
	}

	public static Entitas.IMatcher<StartEntity> StartAnyLaunchStateListener {
		get {
			if (_matcherStartAnyLaunchStateListener == null) {
				var matcher = (Entitas.Matcher<StartEntity>)Entitas.Matcher<StartEntity>.AllOf(StartComponentsLookup.StartAnyLaunchStateListener);
				matcher.componentNames = StartComponentsLookup.componentNames;
				_matcherStartAnyLaunchStateListener = matcher;
			}
			return _matcherStartAnyLaunchStateListener;
		}
	}

	/// <summary>
	/// Index 36. This matcher tests only for the listener component itself; an entity holding only
	/// the StartLoginState component at 22 does not match it.
	/// </summary>
	public static Entitas.IMatcher<StartEntity> StartAnyLoginStateListener {
		get {
			if (_matcherStartAnyLoginStateListener == null) {
				var matcher = (Entitas.Matcher<StartEntity>)Entitas.Matcher<StartEntity>.AllOf(StartComponentsLookup.StartAnyLoginStateListener);
				matcher.componentNames = StartComponentsLookup.componentNames;
				_matcherStartAnyLoginStateListener = matcher;
			}
			return _matcherStartAnyLoginStateListener;
		}
	}

	public static Entitas.IMatcher<StartEntity> StartAnyNetworkStatusListener {
		get {
			if (_matcherStartAnyNetworkStatusListener == null) {
				var matcher = (Entitas.Matcher<StartEntity>)Entitas.Matcher<StartEntity>.AllOf(StartComponentsLookup.StartAnyNetworkStatusListener);
				matcher.componentNames = StartComponentsLookup.componentNames;
				_matcherStartAnyNetworkStatusListener = matcher;
			}
			return _matcherStartAnyNetworkStatusListener;
		}
	}

	public static Entitas.IMatcher<StartEntity> StartAnyUnitViewWorldListener {
		get {
			if (_matcherStartAnyUnitViewWorldListener == null) {
				var matcher = (Entitas.Matcher<StartEntity>)Entitas.Matcher<StartEntity>.AllOf(StartComponentsLookup.StartAnyUnitViewWorldListener);
				matcher.componentNames = StartComponentsLookup.componentNames;
				_matcherStartAnyUnitViewWorldListener = matcher;
			}
			return _matcherStartAnyUnitViewWorldListener;
		}
	}

	public static Entitas.IMatcher<StartEntity> StartBackendService {
		get {
			if (_matcherStartBackendService == null) {
				var matcher = (Entitas.Matcher<StartEntity>)Entitas.Matcher<StartEntity>.AllOf(StartComponentsLookup.StartBackendService);
				matcher.componentNames = StartComponentsLookup.componentNames;
				_matcherStartBackendService = matcher;
			}
			return _matcherStartBackendService;
		}
	}

	/// <summary>
	/// The ContOpen listener matchers use indices 39 to 43. The Start.ContOpen components sit at 9
	/// to 11, and the two ranges are separate slots.
	/// </summary>
	public static Entitas.IMatcher<StartEntity> StartContOpenAnyFeatInstKeyListener {
		get {
			if (_matcherStartContOpenAnyFeatInstKeyListener == null) {
				var matcher = (Entitas.Matcher<StartEntity>)Entitas.Matcher<StartEntity>.AllOf(StartComponentsLookup.StartContOpenAnyFeatInstKeyListener);
				matcher.componentNames = StartComponentsLookup.componentNames;
				_matcherStartContOpenAnyFeatInstKeyListener = matcher;
			}
			return _matcherStartContOpenAnyFeatInstKeyListener;
		}
	}

	public static Entitas.IMatcher<StartEntity> StartContOpenAnyHashObjListener {
		get {
			if (_matcherStartContOpenAnyHashObjListener == null) {
				var matcher = (Entitas.Matcher<StartEntity>)Entitas.Matcher<StartEntity>.AllOf(StartComponentsLookup.StartContOpenAnyHashObjListener);
				matcher.componentNames = StartComponentsLookup.componentNames;
				_matcherStartContOpenAnyHashObjListener = matcher;
			}
			return _matcherStartContOpenAnyHashObjListener;
		}
	}

	public static Entitas.IMatcher<StartEntity> StartContOpenAnyTimeStateListener {
		get {
			if (_matcherStartContOpenAnyTimeStateListener == null) {
				var matcher = (Entitas.Matcher<StartEntity>)Entitas.Matcher<StartEntity>.AllOf(StartComponentsLookup.StartContOpenAnyTimeStateListener);
				matcher.componentNames = StartComponentsLookup.componentNames;
				_matcherStartContOpenAnyTimeStateListener = matcher;
			}
			return _matcherStartContOpenAnyTimeStateListener;
		}
	}

	/// <summary>
	/// Index 9, whose type Start.ContOpen.FeatInstKeyComponent lives in a nested namespace. The
	/// matcher sees only the index, so namespace depth makes no difference to matching.
	/// </summary>
	public static Entitas.IMatcher<StartEntity> StartContOpenFeatInstKey {
		get {
			if (_matcherStartContOpenFeatInstKey == null) {
				var matcher = (Entitas.Matcher<StartEntity>)Entitas.Matcher<StartEntity>.AllOf(StartComponentsLookup.StartContOpenFeatInstKey);
				matcher.componentNames = StartComponentsLookup.componentNames;
				_matcherStartContOpenFeatInstKey = matcher;
			}
			return _matcherStartContOpenFeatInstKey;
		}
	}

	public static Entitas.IMatcher<StartEntity> StartContOpenHashObj {
		get {
			if (_matcherStartContOpenHashObj == null) {
				var matcher = (Entitas.Matcher<StartEntity>)Entitas.Matcher<StartEntity>.AllOf(StartComponentsLookup.StartContOpenHashObj);
				matcher.componentNames = StartComponentsLookup.componentNames;
				_matcherStartContOpenHashObj = matcher;
			}
			return _matcherStartContOpenHashObj;
		}
	}

	public static Entitas.IMatcher<StartEntity> StartContOpenHashObjListener {
		get {
			if (_matcherStartContOpenHashObjListener == null) {
				var matcher = (Entitas.Matcher<StartEntity>)Entitas.Matcher<StartEntity>.AllOf(StartComponentsLookup.StartContOpenHashObjListener);
				matcher.componentNames = StartComponentsLookup.componentNames;
				_matcherStartContOpenHashObjListener = matcher;
			}
			return _matcherStartContOpenHashObjListener;
		}
	}

	public static Entitas.IMatcher<StartEntity> StartContOpenTimeState {
		get {
			if (_matcherStartContOpenTimeState == null) {
				var matcher = (Entitas.Matcher<StartEntity>)Entitas.Matcher<StartEntity>.AllOf(StartComponentsLookup.StartContOpenTimeState);
				matcher.componentNames = StartComponentsLookup.componentNames;
				_matcherStartContOpenTimeState = matcher;
			}
			return _matcherStartContOpenTimeState;
		}
	}

	public static Entitas.IMatcher<StartEntity> StartContOpenTimeStateListener {
		get {
			if (_matcherStartContOpenTimeStateListener == null) {
				var matcher = (Entitas.Matcher<StartEntity>)Entitas.Matcher<StartEntity>.AllOf(StartComponentsLookup.StartContOpenTimeStateListener);
				matcher.componentNames = StartComponentsLookup.componentNames;
				_matcherStartContOpenTimeStateListener = matcher;
			}
			return _matcherStartContOpenTimeStateListener;
		}
	}

	/// <summary>
	/// Index 12, resolved through the same lookup constant; the value stored in the component plays
	/// no part in whether an entity matches.
	/// </summary>
	public static Entitas.IMatcher<StartEntity> StartEstimatedServerTime {
		get {
			if (_matcherStartEstimatedServerTime == null) {
				var matcher = (Entitas.Matcher<StartEntity>)Entitas.Matcher<StartEntity>.AllOf(StartComponentsLookup.StartEstimatedServerTime);
				matcher.componentNames = StartComponentsLookup.componentNames;
				_matcherStartEstimatedServerTime = matcher;
			}
			return _matcherStartEstimatedServerTime;
		}
	}

	public static Entitas.IMatcher<StartEntity> StartGDDownloadState {
		get {
			if (_matcherStartGDDownloadState == null) {
				var matcher = (Entitas.Matcher<StartEntity>)Entitas.Matcher<StartEntity>.AllOf(StartComponentsLookup.StartGDDownloadState);
				matcher.componentNames = StartComponentsLookup.componentNames;
				_matcherStartGDDownloadState = matcher;
			}
			return _matcherStartGDDownloadState;
		}
	}

	/// <summary>
	/// Index 13. When one component alone selects too many entities, combine this matcher with
	/// others through the AllOf or AnyOf helpers at the end of this class.
	/// </summary>
	public static Entitas.IMatcher<StartEntity> StartGameOperaState {
		get {
			if (_matcherStartGameOperaState == null) {
				var matcher = (Entitas.Matcher<StartEntity>)Entitas.Matcher<StartEntity>.AllOf(StartComponentsLookup.StartGameOperaState);
				matcher.componentNames = StartComponentsLookup.componentNames;
				_matcherStartGameOperaState = matcher;
			}
			return _matcherStartGameOperaState;
		}
	}

	public static Entitas.IMatcher<StartEntity> StartGameTime {
		get {
			if (_matcherStartGameTime == null) {
				var matcher = (Entitas.Matcher<StartEntity>)Entitas.Matcher<StartEntity>.AllOf(StartComponentsLookup.StartGameTime);
				matcher.componentNames = StartComponentsLookup.componentNames;
				_matcherStartGameTime = matcher;
			}
			return _matcherStartGameTime;
		}
	}

	public static Entitas.IMatcher<StartEntity> StartJoinState {
		get {
			if (_matcherStartJoinState == null) {
				var matcher = (Entitas.Matcher<StartEntity>)Entitas.Matcher<StartEntity>.AllOf(StartComponentsLookup.StartJoinState);
				matcher.componentNames = StartComponentsLookup.componentNames;
				_matcherStartJoinState = matcher;
			}
			return _matcherStartJoinState;
		}
	}

	/// <summary>
	/// Declared here rather than with the other cache fields at the top, but it behaves the same: a
	/// static slot that stays null until StartLaunchStateTitleImage is first read.
	/// </summary>
	static Entitas.IMatcher<StartEntity> _matcherStartLaunchStateTitleImage;

	/// <summary>
	/// Matches on index 44, the last slot in StartComponentsLookup and one below TotalComponents
	/// (45).
	/// </summary>
	public static Entitas.IMatcher<StartEntity> StartLaunchStateTitleImage {
		get {
			if (_matcherStartLaunchStateTitleImage == null) {
				var matcher = (Entitas.Matcher<StartEntity>)Entitas.Matcher<StartEntity>.AllOf(StartComponentsLookup.StartLaunchStateTitleImage);
				matcher.componentNames = StartComponentsLookup.componentNames;
				_matcherStartLaunchStateTitleImage = matcher;
			}
			return _matcherStartLaunchStateTitleImage;
		}
	}

	public static Entitas.IMatcher<StartEntity> StartLaunch3SceneState {
		get {
			if (_matcherStartLaunch3SceneState == null) {
				var matcher = (Entitas.Matcher<StartEntity>)Entitas.Matcher<StartEntity>.AllOf(StartComponentsLookup.StartLaunch3SceneState);
				matcher.componentNames = StartComponentsLookup.componentNames;
				_matcherStartLaunch3SceneState = matcher;
			}
			return _matcherStartLaunch3SceneState;
		}
	}

	/// <summary>
	/// Index 18. StartLaunchStateTitleImage (44) is a separate slot, so an entity holding only the
	/// title image component does not match here.
	/// </summary>
	public static Entitas.IMatcher<StartEntity> StartLaunchState {
		get {
			if (_matcherStartLaunchState == null) {
				var matcher = (Entitas.Matcher<StartEntity>)Entitas.Matcher<StartEntity>.AllOf(StartComponentsLookup.StartLaunchState);
				matcher.componentNames = StartComponentsLookup.componentNames;
				_matcherStartLaunchState = matcher;
			}
			return _matcherStartLaunchState;
		}
	}

	/// <summary>
	/// Index 19, the plain StartListener component, distinct from the Any...Listener slots at 33
	/// and above.
	/// </summary>
	public static Entitas.IMatcher<StartEntity> StartListener {
		get {
			if (_matcherStartListener == null) {
				var matcher = (Entitas.Matcher<StartEntity>)Entitas.Matcher<StartEntity>.AllOf(StartComponentsLookup.StartListener);
				matcher.componentNames = StartComponentsLookup.componentNames;
				_matcherStartListener = matcher;
			}
			return _matcherStartListener;
		}
	}

	public static Entitas.IMatcher<StartEntity> StartLocationQueryState {
		get {
			if (_matcherStartLocationQueryState == null) {
				var matcher = (Entitas.Matcher<StartEntity>)Entitas.Matcher<StartEntity>.AllOf(StartComponentsLookup.StartLocationQueryState);
				matcher.componentNames = StartComponentsLookup.componentNames;
				_matcherStartLocationQueryState = matcher;
			}
			return _matcherStartLocationQueryState;
		}
	}

	public static Entitas.IMatcher<StartEntity> StartLoginServerInfo {
		get {
			if (_matcherStartLoginServerInfo == null) {
				var matcher = (Entitas.Matcher<StartEntity>)Entitas.Matcher<StartEntity>.AllOf(StartComponentsLookup.StartLoginServerInfo);
				matcher.componentNames = StartComponentsLookup.componentNames;
				_matcherStartLoginServerInfo = matcher;
			}
			return _matcherStartLoginServerInfo;
		}
	}

	public static Entitas.IMatcher<StartEntity> StartLoginState {
		get {
			if (_matcherStartLoginState == null) {
				var matcher = (Entitas.Matcher<StartEntity>)Entitas.Matcher<StartEntity>.AllOf(StartComponentsLookup.StartLoginState);
				matcher.componentNames = StartComponentsLookup.componentNames;
				_matcherStartLoginState = matcher;
			}
			return _matcherStartLoginState;
		}
	}

	public static Entitas.IMatcher<StartEntity> StartNetworkStatus {
		get {
			if (_matcherStartNetworkStatus == null) {
				var matcher = (Entitas.Matcher<StartEntity>)Entitas.Matcher<StartEntity>.AllOf(StartComponentsLookup.StartNetworkStatus);
				matcher.componentNames = StartComponentsLookup.componentNames;
				_matcherStartNetworkStatus = matcher;
			}
			return _matcherStartNetworkStatus;
		}
	}

	public static Entitas.IMatcher<StartEntity> StartPlayerInst {
		get {
			if (_matcherStartPlayerInst == null) {
				var matcher = (Entitas.Matcher<StartEntity>)Entitas.Matcher<StartEntity>.AllOf(StartComponentsLookup.StartPlayerInst);
				matcher.componentNames = StartComponentsLookup.componentNames;
				_matcherStartPlayerInst = matcher;
			}
			return _matcherStartPlayerInst;
		}
	}

	/// <summary>
	/// Index 25. The three Query...State matchers (25, 26 and 27) are independent single-index
	/// matchers, and none of them matches on another's component.
	/// </summary>
	public static Entitas.IMatcher<StartEntity> StartQueryAccountStatusState {
		get {
			if (_matcherStartQueryAccountStatusState == null) {
				var matcher = (Entitas.Matcher<StartEntity>)Entitas.Matcher<StartEntity>.AllOf(StartComponentsLookup.StartQueryAccountStatusState);
				matcher.componentNames = StartComponentsLookup.componentNames;
				_matcherStartQueryAccountStatusState = matcher;
			}
			return _matcherStartQueryAccountStatusState;
		}
	}

	public static Entitas.IMatcher<StartEntity> StartQueryServerListState {
		get {
			if (_matcherStartQueryServerListState == null) {
				var matcher = (Entitas.Matcher<StartEntity>)Entitas.Matcher<StartEntity>.AllOf(StartComponentsLookup.StartQueryServerListState);
				matcher.componentNames = StartComponentsLookup.componentNames;
				_matcherStartQueryServerListState = matcher;
			}
			return _matcherStartQueryServerListState;
		}
	}

	public static Entitas.IMatcher<StartEntity> StartQueryStatusState {
		get {
			if (_matcherStartQueryStatusState == null) {
				var matcher = (Entitas.Matcher<StartEntity>)Entitas.Matcher<StartEntity>.AllOf(StartComponentsLookup.StartQueryStatusState);
				matcher.componentNames = StartComponentsLookup.componentNames;
				_matcherStartQueryStatusState = matcher;
			}
			return _matcherStartQueryStatusState;
		}
	}

	public static Entitas.IMatcher<StartEntity> StartSavedTimes {
		get {
			if (_matcherStartSavedTimes == null) {
				var matcher = (Entitas.Matcher<StartEntity>)Entitas.Matcher<StartEntity>.AllOf(StartComponentsLookup.StartSavedTimes);
				matcher.componentNames = StartComponentsLookup.componentNames;
				_matcherStartSavedTimes = matcher;
			}
			return _matcherStartSavedTimes;
		}
	}

	public static Entitas.IMatcher<StartEntity> StartServerState {
		get {
			if (_matcherStartServerState == null) {
				var matcher = (Entitas.Matcher<StartEntity>)Entitas.Matcher<StartEntity>.AllOf(StartComponentsLookup.StartServerState);
				matcher.componentNames = StartComponentsLookup.componentNames;
				_matcherStartServerState = matcher;
			}
			return _matcherStartServerState;
		}
	}

	public static Entitas.IMatcher<StartEntity> StartTitleAnimState {
		get {
			if (_matcherStartTitleAnimState == null) {
				var matcher = (Entitas.Matcher<StartEntity>)Entitas.Matcher<StartEntity>.AllOf(StartComponentsLookup.StartTitleAnimState);
				matcher.componentNames = StartComponentsLookup.componentNames;
				_matcherStartTitleAnimState = matcher;
			}
			return _matcherStartTitleAnimState;
		}
	}

	public static Entitas.IMatcher<StartEntity> StartUnitViewWorld {
		get {
			if (_matcherStartUnitViewWorld == null) {
				var matcher = (Entitas.Matcher<StartEntity>)Entitas.Matcher<StartEntity>.AllOf(StartComponentsLookup.StartUnitViewWorld);
				matcher.componentNames = StartComponentsLookup.componentNames;
				_matcherStartUnitViewWorld = matcher;
			}
			return _matcherStartUnitViewWorld;
		}
	}

	/// <summary>
	/// Index 32, the last of the unbroken run 0 to 32 whose component types live directly in the
	/// Start namespace.
	/// </summary>
	public static Entitas.IMatcher<StartEntity> StartUserTimeSlip {
		get {
			if (_matcherStartUserTimeSlip == null) {
				var matcher = (Entitas.Matcher<StartEntity>)Entitas.Matcher<StartEntity>.AllOf(StartComponentsLookup.StartUserTimeSlip);
				matcher.componentNames = StartComponentsLookup.componentNames;
				_matcherStartUserTimeSlip = matcher;
			}
			return _matcherStartUserTimeSlip;
		}
	}

	/// <summary>
	/// Builds a new, uncached matcher that requires every listed index. For example,
	/// AllOf(StartComponentsLookup.StartLoginState, StartComponentsLookup.StartNetworkStatus)
	/// requires 22 and 23 together. Unlike the properties above, it attaches no componentNames, so
	/// printing it shows numbers.
	/// </summary>
	public static Entitas.IAllOfMatcher<StartEntity> AllOf(params int[] indices) {
		return Entitas.Matcher<StartEntity>.AllOf(indices);
	}

	/// <summary>
	/// Merges already-built matchers, such as StartMatcher.StartLoginState and
	/// StartMatcher.StartNetworkStatus, into one AllOf matcher over their indices. Each call
	/// creates a new matcher and nothing is cached.
	/// </summary>
	public static Entitas.IAllOfMatcher<StartEntity> AllOf(params Entitas.IMatcher<StartEntity>[] matchers) {
		return Entitas.Matcher<StartEntity>.AllOf(matchers);
	}

	/// <summary>
	/// Matches entities holding at least one of the listed indices. Like the int overload of AllOf,
	/// it creates a new matcher on each call with no names attached.
	/// </summary>
	public static Entitas.IAnyOfMatcher<StartEntity> AnyOf(params int[] indices) {
		return Entitas.Matcher<StartEntity>.AnyOf(indices);
	}

	/// <summary>
	/// Matcher form of AnyOf. Passing StartMatcher.StartGameOperaState and
	/// StartMatcher.StartLaunchState lets an entity with index 13, 18 or both pass.
	/// </summary>
	public static Entitas.IAnyOfMatcher<StartEntity> AnyOf(params Entitas.IMatcher<StartEntity>[] matchers) {
		return Entitas.Matcher<StartEntity>.AnyOf(matchers);
	}
}

/// <summary>
/// Tags component classes as belonging to the context named "Start". The name handed to the Entitas
/// base attribute is the only data this class carries.
/// </summary>
public sealed class StartAttribute : Entitas.CodeGeneration.Attributes.ContextAttribute {

	/// <summary>
	/// The string "Start" is the context name and matches the prefix used by StartEntity,
	/// StartMatcher and StartComponentsLookup.
	/// </summary>
	public StartAttribute() : base("Start") {
	}
}

/// <summary>
/// Index table for the Start context. Each constant is a component's slot number, and
/// componentNames and componentTypes are parallel arrays read by that same number.
/// </summary>
public static class StartComponentsLookup {

	/// <summary>
	/// Slots run 0 to 44 with no gaps or repeats. Slots 0 to 32 follow a name order that ignores
	/// case (StartAccConnect 2, StartAccInfoService 3, StartAccountAgrees 4, StartAccPolicyInfo 6).
	/// The listener components follow at 33 to 43, and StartLaunchStateTitleImage comes last at 44.
	/// Changing a number means moving the matching entries in both arrays.
	/// </summary>
	public const int StartABDownloadInfo = 0;
	public const int StartABDownloadState = 1;
	public const int StartAccConnect = 2;
	public const int StartAccInfoService = 3;
	public const int StartAccountAgrees = 4;
	public const int StartAccountPlayers = 5;
	public const int StartAccPolicyInfo = 6;
	public const int StartAccPolicyState = 7;
	public const int StartBackendService = 8;
	public const int StartContOpenFeatInstKey = 9;
	public const int StartContOpenHashObj = 10;
	public const int StartContOpenTimeState = 11;
	public const int StartEstimatedServerTime = 12;
	public const int StartGameOperaState = 13;
	public const int StartGameTime = 14;
	public const int StartGDDownloadState = 15;
	public const int StartJoinState = 16;
	public const int StartLaunch3SceneState = 17;
	public const int StartLaunchState = 18;
	public const int StartListener = 19;
	public const int StartLocationQueryState = 20;
	public const int StartLoginServerInfo = 21;
	public const int StartLoginState = 22;
	public const int StartNetworkStatus = 23;
	public const int StartPlayerInst = 24;
	public const int StartQueryAccountStatusState = 25;
	public const int StartQueryServerListState = 26;
	public const int StartQueryStatusState = 27;
	public const int StartSavedTimes = 28;
	public const int StartServerState = 29;
	public const int StartTitleAnimState = 30;
	public const int StartUnitViewWorld = 31;
	public const int StartUserTimeSlip = 32;
	public const int StartAnyAccConnectListener = 33;
	public const int StartAnyGameOperaStateListener = 34;
	public const int StartAnyLaunchStateListener = 35;
	public const int StartAnyLoginStateListener = 36;
	public const int StartAnyNetworkStatusListener = 37;
	public const int StartAnyUnitViewWorldListener = 38;
	public const int StartContOpenAnyFeatInstKeyListener = 39;
	public const int StartContOpenAnyHashObjListener = 40;
	public const int StartContOpenAnyTimeStateListener = 41;
	public const int StartContOpenHashObjListener = 42;
	public const int StartContOpenTimeStateListener = 43;
	public const int StartLaunchStateTitleImage = 44;

	/// <summary>
	/// Equals one past the highest slot (44) and the length of both arrays below. Adding a
	/// component means raising it together with the new constant and both new array entries.
	/// </summary>
	public const int TotalComponents = 45;

	/// <summary>
	/// Names by slot, so componentNames[22] is "StartLoginState". The matcher properties above
	/// attach this same array, and it serves only for display, never to decide a match.
	/// </summary>
	public static readonly string[] componentNames = {
		"StartABDownloadInfo",
		"StartABDownloadState",
		"StartAccConnect",
		"StartAccInfoService",
		"StartAccountAgrees",
		"StartAccountPlayers",
		"StartAccPolicyInfo",
		"StartAccPolicyState",
		"StartBackendService",
		"StartContOpenFeatInstKey",
		"StartContOpenHashObj",
		"StartContOpenTimeState",
		"StartEstimatedServerTime",
		"StartGameOperaState",
		"StartGameTime",
		"StartGDDownloadState",
		"StartJoinState",
		"StartLaunch3SceneState",
		"StartLaunchState",
		"StartListener",
		"StartLocationQueryState",
		"StartLoginServerInfo",
		"StartLoginState",
		"StartNetworkStatus",
		"StartPlayerInst",
		"StartQueryAccountStatusState",
		"StartQueryServerListState",
		"StartQueryStatusState",
		"StartSavedTimes",
		"StartServerState",
		"StartTitleAnimState",
		"StartUnitViewWorld",
		"StartUserTimeSlip",
		"StartAnyAccConnectListener",
		"StartAnyGameOperaStateListener",
		"StartAnyLaunchStateListener",
		"StartAnyLoginStateListener",
		"StartAnyNetworkStatusListener",
		"StartAnyUnitViewWorldListener",
		"StartContOpenAnyFeatInstKeyListener",
		"StartContOpenAnyHashObjListener",
		"StartContOpenAnyTimeStateListener",
		"StartContOpenHashObjListener",
		"StartContOpenTimeStateListener",
		"StartLaunchStateTitleImage"
	};

	/// <summary>
	/// Component types by slot: componentTypes[18] is Start.LaunchStateComponent and
	/// componentTypes[44] is Start.LaunchStateTitleImageComponent. The listener types at 33 to 43
	/// sit outside the Start namespace, while entry 44 is back inside it.
	/// </summary>
	public static readonly System.Type[] componentTypes = {
		typeof(Start.ABDownloadInfoComponent),
		typeof(Start.ABDownloadStateComponent),
		typeof(Start.AccConnectComponent),
		typeof(Start.AccInfoServiceComponent),
		typeof(Start.AccountAgreesComponent),
		typeof(Start.AccountPlayersComponent),
		typeof(Start.AccPolicyInfoComponent),
		typeof(Start.AccPolicyStateComponent),
		typeof(Start.BackendServiceComponent),
		typeof(Start.ContOpen.FeatInstKeyComponent),
		typeof(Start.ContOpen.HashObjComponent),
		typeof(Start.ContOpen.TimeStateComponent),
		typeof(Start.EstimatedServerTimeComponent),
		typeof(Start.GameOperaStateComponent),
		typeof(Start.GameTimeComponent),
		typeof(Start.GDDownloadStateComponent),
		typeof(Start.JoinStateComponent),
		typeof(Start.Launch3SceneStateComponent),
		typeof(Start.LaunchStateComponent),
		typeof(Start.ListenerComponent),
		typeof(Start.LocationQueryStateComponent),
		typeof(Start.LoginServerInfoComponent),
		typeof(Start.LoginStateComponent),
		typeof(Start.NetworkStatusComponent),
		typeof(Start.PlayerInstComponent),
		typeof(Start.QueryAccountStatusStateComponent),
		typeof(Start.QueryServerListStateComponent),
		typeof(Start.QueryStatusStateComponent),
		typeof(Start.SavedTimesComponent),
		typeof(Start.ServerStateComponent),
		typeof(Start.TitleAnimStateComponent),
		typeof(Start.UnitViewWorldComponent),
		typeof(Start.UserTimeSlipComponent),
		typeof(StartAnyAccConnectListenerComponent),
		typeof(StartAnyGameOperaStateListenerComponent),
		typeof(StartAnyLaunchStateListenerComponent),
		typeof(StartAnyLoginStateListenerComponent),
		typeof(StartAnyNetworkStatusListenerComponent),
		typeof(StartAnyUnitViewWorldListenerComponent),
		typeof(StartContOpenAnyFeatInstKeyListenerComponent),
		typeof(StartContOpenAnyHashObjListenerComponent),
		typeof(StartContOpenAnyTimeStateListenerComponent),
		typeof(StartContOpenHashObjListenerComponent),
		typeof(StartContOpenTimeStateListenerComponent),
		typeof(Start.LaunchStateTitleImageComponent)
	};
}
