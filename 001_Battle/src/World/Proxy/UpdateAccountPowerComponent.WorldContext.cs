using Entitas;
using Entitas.CodeGeneration.Attributes;
using GameData.JsonObject;

namespace World.Proxy
{
    /// <summary>
    /// Call sys to Update Current User's Account Power
    /// </summary>
    [World, Cleanup( CleanupMode.DestroyEntity )]
	public class UpdateAccountPowerComponent : IComponent {}
}
