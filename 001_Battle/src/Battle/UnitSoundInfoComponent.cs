/*
 * Holds an IUnitSoundInfo implementation for a battle entity in the Battle context.
 */
using FF.EntitasBase.ViewInterface;

namespace Battle
{
    [Battle]
    public sealed class UnitSoundInfoComponent : Entitas.IComponent
    {
        public IUnitSoundInfo Value;
    }
}
