using System;
using FF;
using FENVOLIA.Helper;
using UnityEngine;
using UnityEngine.Events;

namespace UI.Popup
{
	public class ServerCheckPopup : PopupBase
	{
		/// <summary>
		/// _params holds the title, description, click callback and end time in seconds, which must
		/// be a boxed double or the cast throws.
		/// </summary>
		public override void Build(params object[] _params)
		{
			string text = _params[0].ToString();
			string text2 = _params[1].ToString();
			this.clickCB = (_params[2] as UnityAction);
			this.endTime = (double)_params[3];
			this.textTitle.SetText(text);
			this.textDesc.SetText(text2);
			this.RefreshTimeText();
		}

		public void Update()
		{
			// A negative endTime stops the countdown updating after the first text set in Build.
			if (this.endTime >= 0.0)
			{
				this.RefreshTimeText();
			}
		}

		private void RefreshTimeText()
		{
			double num = Utils.CurrentSystemTimeInSec();
			double num2 = Math.Max(this.endTime - num, 0.0);
			this.textTimeLeft.SetText(this.FormatTime(num2));
		}

		/// <summary>
		/// Hours are counted past 24, e.g. 90061 s gives "25:01:01".
		/// </summary>
		private string FormatTime(double timeSec)
		{
			TimeSpan timeSpan = TimeSpan.FromSeconds(timeSec);
			int num = 0;
			if (timeSpan.Days > 0)
			{
				num = 24 * timeSpan.Days + timeSpan.Hours;
			}
			else
			{
				num = timeSpan.Hours;
			}
			return string.Format("{0:D2}:{1:D2}:{2:D2}", num, timeSpan.Minutes, timeSpan.Seconds);
		}

		/// <summary>
		/// closeCallback runs first, then clickCB.
		/// </summary>
		public override void OnClose()
		{
			base.OnClose();
			UnityAction unityAction = this.clickCB;
			if (unityAction == null)
			{
				return;
			}
			unityAction();
		}

		public LocalizedText textTitle;

		public LocalizedText textDesc;

		public LocalizedText textTimeLeft;

		private double endTime;

		private UnityAction clickCB;
	}
}
