/*
 * Read-only row that ties a mission to a shop product id, together with an expiry in seconds and a
 * numeric type, each exposed through a getter.
 */
namespace GameData.JsonObject
{
    using System;
    using UnityEngine;
    using FF.Types;
    using FF.Types.WorldState;

    [Serializable]
    public class ShopCRM : BaseGenWithStringID<ShopCRM>
    {
        [SerializeField]
        protected MissionObj mission;
        [SerializeField]
        protected string shopPrdID;
        [SerializeField]
        protected double expireSec;
        [SerializeField]
        protected int crmType;

        public MissionObj Mission { get { return mission; } }
        public string ShopPrdID { get { return shopPrdID; } }
        public double ExpireSec { get { return expireSec; } }
        public int CrmType { get { return crmType; } }
    }
}
