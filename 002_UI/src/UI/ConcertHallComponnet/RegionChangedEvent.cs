/*
 * Declares a serializable UnityEvent that carries a GameEnums.Region value, so region-change
 * callbacks can be assigned in the Unity inspector.
 */
using Entitas;
using FF;
using FF.GameOpera.JsonObject;
using FF.Types.Valu;
using FF.World;
using GameData.JsonObject;
using System;
using UI.Icons;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.Assertions;
using Random = UnityEngine.Random;

namespace UI.ConcertHallComponnet
{
    [Serializable]
    public class RegionChangedEvent : UnityEvent<GameEnums.Region> { }
}
