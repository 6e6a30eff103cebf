/*
 * Holds a list of UnitSpawnData entries on a battle entity in the Battle context.
 */
using System.Collections.Generic;

namespace Battle
{
    [Battle]
    public class EndlessSpawnerComponent : Entitas.IComponent
    {
        public List<UnitSpawnData> List;
    }
}
