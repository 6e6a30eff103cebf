/*
 * Passes a sound id string to the entity's own listeners when it is added or replaced.
 */
namespace Battle.Event
{
    [Battle, Entitas.CodeGeneration.Attributes.Event(Entitas.CodeGeneration.Attributes.EventTarget.Self)]
    public sealed class UnitSoundEffectComponent : Entitas.IComponent
    {
        public string SoundID;
    }
}
