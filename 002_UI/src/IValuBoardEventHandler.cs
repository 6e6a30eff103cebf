/*
 * Drives the value board: it toggles touch both normally and inside modals, shows the listed
 * currency types, and can pause mailbox badge updates.
 */
using System.Collections.Generic;
using UnityEngine.EventSystems;

public interface IValuBoardEventHandler : IEventSystemHandler
{
    void DisableTouch();
    void EnableTouch();

    void SetMailboxBadgeUpdateDisabled(bool disabled);

    void ShowValu(List<GameEnums.EValuBoardCurrencyType> listValuTypes);

    void EnableTouchInModal();
    void DisableTouchInModal();
}
