using UnityEngine;
using UnityEngine.UI;
using Text = UnityEngine.UI.Text;
using UnityEngine.Events;

namespace UI
{
	/// <summary>
	/// Groups a purchase button with its label and price texts. The setters pass the label text and
	/// the price's decimal string through, and pass the interactable state straight to the
	/// AnimationButton.
	/// </summary>
	public class PurchaseButton : MonoBehaviour
    {
		public AnimationButton button;
		public LocalizedText buttonText;
		public LocalizedText priceText;


		public void SetButtonText(string text)
		{
			buttonText.SetText(text);
		}

		public void SetPrice(int price)
		{
			priceText.SetText(price.ToString());
		}

		public void SetInteractable(bool value)
		{
			button.Interactable = value;
		}

	}
}
