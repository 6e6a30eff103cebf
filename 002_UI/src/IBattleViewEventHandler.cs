/*
 * Shows a named battle view, with battle sound by default, and shows or hides the idle battle.
 */
using UnityEngine.EventSystems;

public interface IBattleViewEventHandler : IEventSystemHandler
{
    void ShowBattleView(string battleName, bool playBattleSfx = true);
    void ShowIdleBattle();
    void HideIdleBattle();
}
