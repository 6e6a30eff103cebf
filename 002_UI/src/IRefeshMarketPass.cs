/*
 * Unity event handler asked to refresh the market pass panel.
 */
using UnityEngine.EventSystems;

public interface IRefeshMarketPass : IEventSystemHandler
{
    void RefeshPanel();
}
