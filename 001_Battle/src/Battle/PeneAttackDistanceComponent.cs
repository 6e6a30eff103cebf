/*
 * Battle component grouping three ObscuredFloat values, StartXPos, Distance and Speed, set
 * together.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;


namespace Battle
{
	[AN.Aqua.Battle]
	public class PeneAttackDistanceComponent: IComponent
	{
		public ObscuredFloat StartXPos;
		public ObscuredFloat Distance;
		public ObscuredFloat Speed;
	}

}
