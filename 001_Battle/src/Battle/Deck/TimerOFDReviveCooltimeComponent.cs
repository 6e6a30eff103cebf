/*
 * Holds a per-entity revive-cooldown timer as a plain float, not an obscured type, with no event.
 */
namespace Battle.Deck                    {
    [Battle]
    public class TimerOFDReviveCooltimeComponent : Entitas.IComponent
    {
        public    float   Value;
    }
}
