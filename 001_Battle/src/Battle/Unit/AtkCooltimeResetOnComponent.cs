using Entitas;

namespace Battle.Unit
{
    /// <summary>
    /// sign for effect_atk can reset cooltime
    /// </summary>
    [Battle]
    public class AtkCooltimeResetOnComponent : IComponent
    {
    }
}
