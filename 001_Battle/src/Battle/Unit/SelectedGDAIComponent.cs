using Entitas;
using GameData.JsonObject;

namespace Battle.Unit
{
    /// <summary>
    /// Holds whichever UnitAI is in use now, normal or skill.
    /// </summary>
    [Battle]
    public class SelectedGDAIComponent : IComponent
    {
        public UnitAI Value; // eg. normal attack AI or skill AI
    }
}
