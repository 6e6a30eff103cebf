/*
 * Age entry popup whose plus/minus buttons and scrollbar stay in step. The buttons clamp the age
 * to 0..100 and move the scrollbar, and moving the scrollbar rounds its value back to an age.
 * Closing branches on the age limit of 16.
 */
using FF;
using FENVOLIA.Unity;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace UI.Popup
{
	public class AccGDPRAgePopup : PopupBase
	{
		public override void Build(params object[] _params)
		{
			this.popupCallback = (_params[0] as UnityAction);
			this.scrollBar.numberOfSteps = this.MAX_AGE - this.MIN_AGE;
			this.curAge = 0;
			this.RefreshPopup();
		}

		private void RefreshPopup()
		{
			this.textAge.text = this.curAge.ToString();
			// Maps the age to the range 0..1; for example, 16 gives 0.16.
			this.scrollBar.value = (float)this.curAge / (float)this.MAX_AGE;
		}

		public void OnClickSubAge()
		{
			this.curAge--;
			if (this.curAge <= this.MIN_AGE)
			{
				this.curAge = this.MIN_AGE;
			}
			this.RefreshPopup();
		}

		public void OnClickAddAge()
		{
			this.curAge++;
			if (this.curAge >= this.MAX_AGE)
			{
				this.curAge = this.MAX_AGE;
			}
			this.RefreshPopup();
		}

		public void OnValueChanged()
		{
			// This is the inverse of RefreshPopup: a value of 0.157 gives 15.7, which rounds to
			// 16.
			this.curAge = Mathf.RoundToInt(this.scrollBar.value * (float)this.MAX_AGE);
			this.textAge.text = this.curAge.ToString();
		}

		public override void OnClose()
		{
			// Under 16 the callback does not run and is passed on to GDPR/AgePopup_03 instead. At
			// 16 or more the callback runs before the base close.
			if (this.curAge < this.RESTRICT_AGE)
			{
				base.OnClose();
				SystemPopup.Instance.OpenSceneUIPopup("GDPR/AgePopup_03", new object[]
				{
					this.popupCallback
				});
				return;
			}
			UnityAction unityAction = this.popupCallback;
			if (unityAction != null)
			{
				unityAction();
			}
			base.OnClose();
		}

		private readonly int MAX_AGE = 100;

		private readonly int MIN_AGE;

		private readonly int RESTRICT_AGE = 16;

		public Scrollbar scrollBar;

		public Text textAge;

		private int curAge;

		private UnityAction popupCallback;
	}
}
