/*
 * Unity event handler asked to refresh the assault and clash views.
 */
using UnityEngine.EventSystems;

public interface IAssaultClashRefreshEventHandler : IEventSystemHandler
{
    void AssaultClashRefresh();
}
