using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace World.Proxy
{

    /// <summary>
    /// Spank to Update user's Acount of nightmare buff
    /// </summary>
    [World, Cleanup(CleanupMode.DestroyEntity)]
    public class UpdateUserNightmareBuffComponent : IComponent {}
}
