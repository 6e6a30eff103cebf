/*
 * A confirm popup that stores an action through Initialize and runs it once on confirm before
 * closing; the back button closes it without running the action.
 */
using UnityEngine;
using UnityEngine.UI;

using UI.ButtonComponents;
using UI.IconGrids;

namespace UI.GearDetailInfoPopup.Enchant
{
public class UIEnchantAlertPopup : T2MenuUI
{
	private System.Action m_funcOnClickConfirm = null;

	public void Initialize(System.Action funcOnClickConfirm)
	{
		m_funcOnClickConfirm = funcOnClickConfirm;
	}

	public void OnClickConfirm()
	{
        m_funcOnClickConfirm?.Invoke();
        Close();
	}

	public override void OnAndroidBackButton()
	{
		Close();
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();

		m_funcOnClickConfirm = null;
	}

}
}
