/*
 * Shop layout data. ShopDisplayPrdType and ShopDisplaySubSlot are id-only rows, and ShopPage holds
 * two day figures. ShopDisplay places an entry on a page and sub slot with a product type,
 * priority, step count and buy limit. Customize turns the three string ids into row links, and
 * StaticSetupTableCache groups displays by page id.
 */
namespace GameData.JsonObject
{
    using System;
    using UnityEngine;

    [Serializable]
    public class ShopDisplayPrdType : BaseWithStringID
    {
    }

    [Serializable]
    public class ShopDisplaySubSlot : BaseWithStringID
    {
    }

    [Serializable]
    public class ShopPage : BaseGenWithStringID<ShopPage>
    {
        [SerializeField]
        protected int daysSinceStart;
        [SerializeField]
        protected int lastDays;

        public int DaysSinceStart { get { return daysSinceStart; } }
        public int LaysSinceStart { get { return lastDays; } }
    }

    [Serializable]
    public class ShopDisplay : BaseGenWithStringID<ShopDisplay>
    {
        [SerializeField]
        protected string page;
        [NonSerialized]
        protected ShopPage _page;
        [SerializeField]
        protected string subSlot;
        [NonSerialized]
        protected ShopDisplaySubSlot _subSlot;
        public int priority;        // 큰 숫자가 우선 순위 높음
        [SerializeField]
        protected string prdType;
        [NonSerialized]
        protected ShopDisplayPrdType _prdType;
        public int stepCount;
        public int buyCount;        // 0 = 무제한

        public ShopPage Page { get { return _page; } }
        public ShopDisplaySubSlot SubSlot { get { return _subSlot; } }
        public ShopDisplayPrdType PrdType { get { return _prdType; } }
        /// <summary>
        /// A buyCount of 0 means no purchase cap.
        /// </summary>
        public bool IsCountUnlimited { get { return buyCount == 0; } }


        public override void Customize(IGameData gameData)
        {
            base.Customize(gameData);

            // The page is optional, so _page stays null for an entry without one; the sub slot and
            // product type are looked up without that check.
            if (!string.IsNullOrEmpty(page))
                _page = gameData.Get<ShopPage>(page);
            _subSlot = gameData.Get<ShopDisplaySubSlot>(subSlot);
            _prdType = gameData.Get<ShopDisplayPrdType>(prdType);
        }
        public override void StaticSetupTableCache(DataTable<ShopDisplay> dt )
        {
            base.StaticSetupTableCache(dt);
            // After the base cache setup, each row with a page id is added to that page's sub
            // list, and rows without a page id are left out.
            foreach (var row in dt.GetRows())
                if (!string.IsNullOrEmpty(row.page))
                    dt.GetSubList(row.page).Add(row);
        }
    }
}
