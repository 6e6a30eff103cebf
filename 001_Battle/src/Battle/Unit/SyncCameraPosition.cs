/*
 * Declares a field-less marker component that BattleEntity exposes as the
 * isBattleUnitSyncCameraPosition flag.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

///用于界面表现同步
namespace Battle.Unit
{
    [Unique]
    public sealed class SyncCameraPosition : IComponent
    {

    }
}
