using System;
using GameData.JsonObject;

namespace Meta
{
    /// <summary>
    /// The abyss (infinite dungeon) rooms of the game data, as the abyss battles look them up (Contexts.Meta.InfinteDungeon).
    /// </summary>
    public class InfinteDungeonService
    {
        /// <summary>
        /// The first RoomAbyss row that match accepts, or null when none does.
        /// </summary>
        public RoomAbyss GetRoomAbyssBy(Predicate<RoomAbyss> match)
        {
            return Contexts.GameData.Get<RoomAbyss>(match);
        }
    }
}

public sealed partial class MetaContext {
    public Meta.InfinteDungeonService InfinteDungeon { get; } = new Meta.InfinteDungeonService();
}
