/*
 * Serializable request parameter that names one unit by its GUID.
 */
using System;
using FF;
using FENVOLIA.Backend;
using UnityEngine;

namespace FF.Param
{
    [System.Serializable]
    public class LeavePartyAll : FuncParam
    {
        public string unitGuid;
    }
}
