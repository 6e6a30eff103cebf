namespace Views.Effect
{
    /// <summary>
    /// The simple effect that a missile leaves (its own pool, GameObjectPoolController.Pool.MissileEffect):
    /// set up, followed and returned as any simple effect.
    /// </summary>
    public class MissileEffectView : SimpleEffectView
    {
    }
}
