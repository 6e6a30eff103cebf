/*
 * Serializable request parameter naming one village building by its ID.
 */
using System;
using FF;
using FENVOLIA.Backend;
using UnityEngine;

namespace FF.Param
{
    [System.Serializable]
    public class OpenVillageBuilding : FuncParam
    {
        public string buildingID;
    }
}
