/*
 * Holds references to an animation button and its Text for other code to set.
 */
using UnityEngine;
using UnityEngine.UI;
using Text = UnityEngine.UI.Text;

namespace UI
{
	[DisallowMultipleComponent]
	public class TextButton : MonoBehaviour
	{
		public AnimationButton button;
		public Text Text;
	}
}
