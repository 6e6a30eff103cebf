using FF.GameOpera.JsonObject;

/// <summary>
/// Shortcuts on a content-open entity (one holding FeatInstKey, HashObj and TimeState).
/// </summary>
public sealed partial class StartEntity {

    public ContOpen ContOpen { get { return startContOpenHashObj.Obj; } }

    public Start.ContOpen.TimeState TimeState { get { return startContOpenTimeState.TimeState; } }

    /// <summary>The open ID of the current loop, as ContOpenBase.OpenIDFor builds it.</summary>
    public string OpenID { get { return ContOpenBase.OpenIDFor(ContOpen.Feature, ContOpen.instID, startContOpenTimeState.LoopIdx); } }
}
