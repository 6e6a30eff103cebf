/*
 * Internal Unity event handler asked to confirm a hero level-up.
 */
using UnityEngine.EventSystems;

interface IConfirmHeroLevelUpEventHandler : IEventSystemHandler
{
    void ConfirmHeroLevelUp();
}
