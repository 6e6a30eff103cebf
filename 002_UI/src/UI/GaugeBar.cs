/*
 * Sets the fill amount of the Image on the same object; SetRate does nothing when no Image was
 * found in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UI
{
	public class GaugeBar : MonoBehaviour
	{
		protected Image _barImage;

		void Awake()
		{
			_barImage = GetComponent<Image>();
		}

		public virtual void SetRate(float rate)
		{
			if (_barImage)
			{
				_barImage.fillAmount = rate;
			}
		}

		public void SetColor(Color color)
		{
			_barImage.color = color;
		}
	}
}
