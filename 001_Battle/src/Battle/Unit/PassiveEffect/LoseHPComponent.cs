/*
 * HP-loss passive that splits HP into HPPct-sized steps and maps an HP rate to a step.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Battle.Unit.PassiveEffect
{
	[Battle]
	public class LoseHPComponent : IComponent
	{
		public ObscuredFloat HPPct;
		public ObscuredString EffectSetID;
		public ObscuredFloat ResetCool;

		public int GetTotalStepCount()
		{
			return 100 / (int)(float)this.HPPct;
		}

		public int GetCurStepByHPRate(float hpRate)
		{
			// For example, hpRate 0.5 with HPPct 20 gives (100 - 50) / 20 = 2.5, which truncates
			// to 2.
			int curStepCount = (int)((100.0f - (hpRate * 100.0f)) / (float)this.HPPct);
			return curStepCount;
		}
	}
}
