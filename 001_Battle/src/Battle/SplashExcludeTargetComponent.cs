namespace Battle
{
    /// <summary>
    /// Tag component; entities holding it are marked for exclusion from splash targeting.
    /// </summary>
    [Battle]
    public class SplashExcludeTargetComponent : Entitas.IComponent
    {
        // This is just a tag
    }
}
