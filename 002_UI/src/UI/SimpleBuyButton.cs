/*
 * A buy button that swaps in a currency icon prefab, shows a count badge and can switch to a
 * free-purchase look.
 */
using UnityEngine;
using UnityEngine.Events;

namespace UI
{
    public class SimpleBuyButton : BuyButton
    {
        public CrnType CrnType = CrnType.COIN_CITY;

        public Transform valuTransform;
        public LocalizedText priceText;

        public GameObject notiIcon;
        public LocalizedText notiText;
			bool _isFree;

			/// <summary>
			/// Applies the inspector's CrnType after the base class has found the label.
			/// </summary>
			protected override void Awake()
        {
            base.Awake();

            SetCrnType(CrnType);
        }

        public void SetCrnType(CrnType crnType)
        {
            // The old icon is removed as the first child. Unity destroys it at the end of the
            // frame, so the new icon sits beside it until then.
            Destroy(valuTransform.GetChild(0).gameObject);

            var prefab = Contexts.Meta.AssetService.LoadAssetPrefab("ui", "UIImage/ValuIcons/" + crnType);

            prefab.CreateInst(valuTransform);
        }

        public void SetNotiIcon(int count)
        {
            notiIcon.SetActive(count > 0);
            // A count of 0 or less hides the badge. Once SetFreeBuy has run, the badge shows no
            // number.
            notiText.SetText(_isFree ? "" : count.ToString());
        }
		
	    public void SetFreeBuy()
	    {
		    // 가격 안보이게 처리
		    valuTransform.gameObject.SetActive(false);

		    // 구매버튼 텍스트 변경
		    SetText("MARKET_BUY_BTN_FREE");

		    _isFree = true;
	    }
    }
}
