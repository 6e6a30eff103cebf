/*
 * Serializable request parameter pairing a goHash with an openID, the same pair the arena request
 * classes send.
 */
using System;
using FF;
using FENVOLIA.Backend;
using UnityEngine;

namespace FF.Param
{
    [System.Serializable]
    public class ShopBuyVaryPrice : FuncParam
    {
        public string goHash;
        public string openID;
    }
}
