/*
 * Battle component bundling a plain int OwnerEID with obscured MaxProtectCount and Duration
 * values.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;

namespace Battle
{
	[AN.Aqua.Battle]
	public class ProtectorInstComponent : IComponent
	{
		public int OwnerEID;
		public ObscuredInt MaxProtectCount;
		public ObscuredFloat Duration;
	}
}
