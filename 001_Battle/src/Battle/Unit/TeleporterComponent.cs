/*
 * Teleporter data made of an encoded float delay and a System.Numerics Vector2 position.
 */
using Entitas;
using System.Numerics;

namespace Battle.Unit
{
    [Battle]
    public class TeleporterComponent : IComponent
    {
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat Delay;
        public Vector2 Position;
    }
}
