/*
 * Battle component that stores a reference to an EntityObjectLookup instance.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;


namespace Battle
{
	public class ObjectLookupServiceComponent : IComponent
	{
		public EntityObjectLookup Instance;
	}

}
