/*
 * Serializable UnityEvent carrying a Region, so listeners can be wired in the Inspector.
 */
using Entitas;
using GameEnums;
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace UI.RegionFilterComponent
{
    [Serializable]
    public class RegionChangedEvent : UnityEvent<Region> { }
}
