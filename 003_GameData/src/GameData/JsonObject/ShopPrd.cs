/*
 * Shop product row with display text, reward values and a price that is either free, an in-app
 * string or an inventory value. Customize links the optional ShopDisplay. StaticSetupTableCache
 * files products that have a display id under that id, so each display can list its products.
 */
namespace GameData.JsonObject
{
    using System.Collections.Generic;
    using System;
    using UnityEngine;
    using FF.Types.Valu;

    [Serializable]
	public class ShopPrd : BaseGenWithStringID<ShopPrd>
	{
        [SerializeField]
        protected string display;
        [NonSerialized]
        protected ShopDisplay _dDisplay;

        public int stepIdx;
        public string prefabPath;
		public string nameTextID;

        public string textTag;
        public string text1;
        public string text2;
        public string text3;
        public string text4;
        public string text5;

        public List<int> optionalValuStr;
		public List<ValuObj> arrValus;
		public List<ValuObj> firstBonusValus;

        // 인앱 구매 시 사용
        public string priceInApp;   // 인앱구매 인 경우 이 문자열에 값이 있다.
        public ValuObj priceValu;   // 인앱구매가 아닌 경우 이 ValuObj가 가지고 있는 값을 인벤토리에서 차감한다.

        public bool priceFree;      // 무료인 경우
        public bool sendToMail;         // true : 아이템을 우편으로 보내야 함, false : 아이템을 직접 지급해도 됨

        public string Name { get { return GameData.GetTextResolve(nameTextID); } }
        public ShopDisplay Display { get { return _dDisplay; } }
        /// <summary>
        /// Raw display id; Display stays null when it is empty.
        /// </summary>
        public string DisplayIDOrNull { get { return display; } }

        public bool IsPriceInApp => !string.IsNullOrEmpty(priceInApp);
        /// <summary>
        /// Checks free first, then the in-app string, and otherwise formats priceValu, so a free
        /// product that also has an in-app price still reads FREE.
        /// </summary>
        public string PriceTextForTest
        {
            get
            {
                if (priceFree) return "FREE";
                if (!string.IsNullOrEmpty(priceInApp)) return priceInApp;
                return priceValu.ToString();
            }
        }

        public override void Customize(IGameData gameData)
        {
            base.Customize(gameData);

            // Products without a display id keep Display null.
            if (!string.IsNullOrEmpty(display))
                _dDisplay = gameData.Get<ShopDisplay>(display);
        }
        public override void StaticSetupTableCache(DataTable<ShopPrd> dt )
        {
            base.StaticSetupTableCache(dt);
            // Only products with a display id enter a sub list, and the base setup runs first.
            foreach (var row in dt.GetRows())
                if (!string.IsNullOrEmpty(row.display))
                    dt.GetSubList(row.display).Add(row);
        }
    }
}
