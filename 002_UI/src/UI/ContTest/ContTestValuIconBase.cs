/*
 * A base for rows that show one pooled icon under IconBase. SetValuIcon returns any current icon
 * to the pool and then, unless given null, takes a new one; OnDestroy releases the icon.
 */
using UI.Icons;
using UnityEngine;
using UnityEngine.UI;

namespace UI.ContTest
{
	public class ContTestValuIconBase : MonoBehaviour
	{
		private Icon _valuIcon;

		public Transform IconBase;

		protected void SetValuIcon(FF.Types.Valu.ValuObj valuObj)
		{
			// 원래 있던건 삭제
			if (_valuIcon)
			{
				_valuIcon.transform.SetParent(null, false);
				Utilities.GameObjectPool<string, Icon>.Return(_valuIcon);
				_valuIcon = null;
			}

			if (valuObj != null)
			{
				Icon icon = IconPool.Instance.Get(valuObj, null);
				icon.transform.SetParent(IconBase, false);
				_valuIcon = icon;
			}
		}

		protected virtual void OnDestroy()
		{
			SetValuIcon(null);
		}
	}
}
