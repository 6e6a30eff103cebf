/*
 * Base for popups: Build takes positional parameters whose meaning each subclass defines, and
 * OnClose runs closeCallback when one is set. Any override that skips base.OnClose also skips that
 * callback.
 */
using UnityEngine;
using UnityEngine.Events;

namespace UI.Popup
{
	public class PopupBase : MonoBehaviour
	{
		public virtual void Build(params object[] _params)
		{
		}

		public virtual void OnClose()
		{
			UnityAction unityAction = this.closeCallback;
			if (unityAction == null)
			{
				return;
			}
			unityAction();
		}

		public UnityAction closeCallback;
	}
}
