/*
 * Carries an effect id, a duration and a prefab name; Any-target events fire whenever the
 * component is added or replaced.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Battle.Unit.PassiveEffect
{
    [Battle]
    [Event(EventTarget.Any)]
    public class ActiveTypeComponent : IComponent
    {
        /// <summary>
        /// Indexed, so every entity that shares one effect id can be looked up at once.
        /// </summary>
        [EntityIndex]
        public string EffectID;
        public float Duration = 0f;
        public string EffectPrefab;
    }
}
