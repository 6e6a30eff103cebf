using Entitas;
using CodeStage.AntiCheat.ObscuredTypes;
using Battle;

namespace Battle.ActiveSkill
{
    /// <summary>
    /// Field-less Battle flag component; adding or removing it toggles the mark.
    /// </summary>
    [BattleAttribute]
    public class IsGoodEffectComponent : IComponent
    {
    }
}
