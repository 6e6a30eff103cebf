/*
 * Obsolete event interface for notices of legendary token creation and addition.
 */
using System;
using UnityEngine.EventSystems;

namespace UI.Market
{
    [System.Obsolete]
    public interface IMarketEvent : IEventSystemHandler
    {
        void LegendaryTokenCreated();
        void LegendaryTokenAdded();
    }
}
