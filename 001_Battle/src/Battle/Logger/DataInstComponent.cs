/*
 * Base component for battle log entries. It holds the unit data on both sides, the team of
 * AttackerUnit and a timestamp, and subclasses override GetText to render themselves.
 */
using Entitas.CodeGeneration.Attributes;

namespace Battle.Logger
{
    [Battle]
    public class DataInstComponent    : Entitas.IComponent, ILoggerInterface
    {
        /// <summary>
        /// Returns null here; the damage, dodge, miss and protect entries each override it with
        /// their own text.
        /// </summary>
        public virtual string GetText() { return null; }

        /// <summary>
        /// Formats Now as 24-hour time down to hundredths of a second; an unset Now prints as
        /// midnight.
        /// </summary>
        public string GetTimestamp() { return string.Format("{0:HH:mm: ss.ff}", Now); }

        public GameData.JsonObject.Unit AttackerUnit;
        public GameData.JsonObject.Unit TargetUnit;
        public GameEnums.TeamType AttackerTeam;

        public System.DateTime Now;
    }
}
