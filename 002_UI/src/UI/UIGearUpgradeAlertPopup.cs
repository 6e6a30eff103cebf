/*
 * A confirmation popup. It stores the callback given to Initialize, runs that callback and closes
 * on confirm, and just closes on the close button or the back key.
 */
using FF;
using UnityEngine;

namespace UI
{
	public class UIGearUpgradeAlertPopup : T2MenuUI
	{
		System.Action m_funcOnClickConfirm = null;

	    public void Initialize(System.Action funcOnClickConfirm)
	    {
			m_funcOnClickConfirm = funcOnClickConfirm;
		}

		public void OnClickConfirmButton()
		{
			// The callback runs before the popup closes.
			m_funcOnClickConfirm();
			this.Close();
		}

		public void OnClickCloseButton()
		{
			this.Close();
		}

		public override void OnAndroidBackButton()
		{
			OnClickCloseButton();
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();
			m_funcOnClickConfirm = null;
		}
	}
}
