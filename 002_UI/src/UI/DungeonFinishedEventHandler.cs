using UnityEngine;

namespace UI
{
    /// <summary>
    /// Hears a battle's result window close (its OnDungeonFinishedEvent) on the battle scene UI, beside the menu
    /// handlers UIBattle registers. The teardown of the main, abyss and nightmare battles waits for this mark and
    /// for the finish answer.
    /// </summary>
    public class DungeonFinishedEventHandler : MonoBehaviour, IDungeonFinishedEventHandler
    {
        public void OnDungeonFinishedEvent(string battleName)
        {
            Contexts.BattleManager(battleName).isBtlMgrEntryBattleCompletelyFinishedAtUI = true;
        }
    }
}
