using FF.GameOpera.JsonObject;

/// <summary>
/// Short reads of a content-open entity of the Start context: the opened content it carries and
/// the open ID of its current loop (feature@instID, or feature@instID#n while looping).
/// </summary>
public sealed partial class StartEntity
{
    public ContOpen ContOpen { get { return startContOpenHashObj.Obj; } }

    public string OpenID
    {
        get
        {
            return ContOpenBase.OpenIDFor(startContOpenFeatInstKey.Feature, startContOpenFeatInstKey.InstID, startContOpenTimeState.LoopIdx);
        }
    }
}
