/*
 * Serializable Unity event carrying a region, relic part and string.
 */
using GameEnums;
using System;
using UnityEngine.Events;

namespace UI
{
    [Serializable]
    public class RelicMountedEvent : UnityEvent<Region, RelicPart, string>
    { }
}
