/*
 * Maintenance notice with a live countdown. Build takes a title, a description, a click callback
 * and an end time in seconds. Update redraws the remaining time every frame while the end time is
 * not negative. Closing runs the base close callback first, then the click callback.
 */
using System;
using FF;
using FENVOLIA.Helper;
using UnityEngine;
using UnityEngine.Events;

namespace UI.Popup
{
	public class ServerCheckPopup : PopupBase
	{
		public override void Build(params object[] _params)
		{
			string title = _params[0].ToString();
			string desc = _params[1].ToString();
			this.clickCB = (_params[2] as UnityAction);
			// This is an unboxing cast, so _params[3] must be a boxed double; a boxed int or long
			// throws InvalidCastException.
			this.endTime = (double)_params[3];
			this.textTitle.SetText(title);
			this.textDesc.SetText(desc);
			this.RefreshTimeText();
		}

		public void Update()
		{
			if (this.endTime >= 0.0)
			{
				this.RefreshTimeText();
			}
		}

		private void RefreshTimeText()
		{
			double now = Utils.CurrentSystemTimeInSec();
			// The value is clamped at zero, so the display stops at 00:00:00 instead of counting
			// below zero.
			double timeLeft = Math.Max(this.endTime - now, 0.0);
			this.textTimeLeft.SetText(this.FormatTime(timeLeft));
		}

		private string FormatTime(double timeSec)
		{
			TimeSpan timeSpan = TimeSpan.FromSeconds(timeSec);
			int hours = 0;
			// Days are folded into the hour field: 90061 seconds is 1 day 1:01:01 and prints as
			// 25:01:01.
			if (timeSpan.Days > 0)
			{
				hours = 24 * timeSpan.Days + timeSpan.Hours;
			}
			else
			{
				hours = timeSpan.Hours;
			}
			return string.Format("{0:D2}:{1:D2}:{2:D2}", hours, timeSpan.Minutes, timeSpan.Seconds);
		}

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
