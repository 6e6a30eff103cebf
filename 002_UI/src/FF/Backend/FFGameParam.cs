/*
 * Declares FFGameParam, a serializable class that has no fields or methods.
 */
using System;
using System.Numerics;
using FF.GameOpera;
using FENVOLIA.Backend;
using FENVOLIA.Helper;
using UnityEngine;
using UnityEngine.Events;

namespace FF.Backend
{
    [Serializable]
    public class FFGameParam
    {
    }
}
