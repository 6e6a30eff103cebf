/*
 * Serializable response to ShopBuyVaryPrice that carries a single battleID string.
 */
using System;
using FF;
using UnityEngine;
using FF.Types;

namespace FF.Res
{
    [System.Serializable]
    public class ShopBuyVaryPrice : FuncResBase
    {
        public string  battleID;
    }
}
