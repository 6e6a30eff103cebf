/*
 * Event interface that starts a PVP test battle from user and enemy unit lists, each side with its
 * own AI flag.
 */
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UI.TestBattle;

namespace FF.Events
{
    public interface IPVPTestStartEventHandler : IEventSystemHandler
    {
        void OnStartPVPTestBattleButton(List<PVPTestUnitData> users, List<PVPTestUnitData> enemies, bool userUseAI, bool enemyUseAI );
    }
}
