/*
 * Attaches a Views.UnitArtInfo value to a battle entity; it has no event attribute.
 */
using FF.EntitasBase.ViewInterface;
using Entitas;
using Entitas.CodeGeneration.Attributes;
using UnityEngine;

namespace Battle
{
    [Battle]
    public sealed class UnitArtInfoComponent : IComponent
    {
        public Views.UnitArtInfo Value;
    }
}
