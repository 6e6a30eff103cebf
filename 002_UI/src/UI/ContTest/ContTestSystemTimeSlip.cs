/*
 * Each frame, reads the estimated server time, the game time and the user time slip (in seconds)
 * from the Start context. It shows each one both formatted and as a raw number. The buttons pass
 * fixed second counts, positive or negative, to AddSlip: 2592000 (30 days), 604800 (7 days), 86400
 * (1 day), 3600 (1 hour), 900 (15 minutes) and 60 (1 minute).
 */
using UnityEngine;
using UnityEngine.UI;
using System;


namespace UI.ContTest
{
	public partial class ContTestSystemTimeSlip : ContTestWindowBase
	{
		public Text ServerTimeFormat;
		public Text ServerTimeSec;
		public Text GameTimeFormat;
		public Text GameTimeSec;
		public Text SlipDeltaFormat;
		public Text SlipDeltaSec;

		protected void Update()
		{
			UpdateCurrentTimeTexts();
		}

		private void UpdateCurrentTimeTexts()
		{
			double estimatedServerTime = Contexts.Start.startEstimatedServerTime.Value;
			double gameTime = Contexts.Start.startGameTime.Value;
			double userTimeSlipInSec = Contexts.Start.startUserTimeSlip.Value;

			// The cast to long drops fractional seconds, and FromUnixTimeSeconds throws outside
			// years 0001 to 9999. The format below prints the UTC date and time joined by a
			// literal T.
			DateTimeOffset serverTime = DateTimeOffset.FromUnixTimeSeconds((long)estimatedServerTime).ToUniversalTime();
			DateTimeOffset gameTimeDate = DateTimeOffset.FromUnixTimeSeconds((long)gameTime).ToUniversalTime();
			TimeSpan slipTimeSpan = TimeSpan.FromSeconds(userTimeSlipInSec);

			ServerTimeFormat.text = string.Format("{0:yyyy-MM-dd\\THH:mm:ss}", serverTime);
			ServerTimeSec.text = string.Format("{0}", (long)estimatedServerTime);

			GameTimeFormat.text = string.Format("{0:yyyy-MM-dd\\THH:mm:ss}", gameTimeDate);
			GameTimeSec.text = string.Format("{0}", (long)gameTime);

			// Splits the slip into components; for example, 90061 s prints "1 Day 01:01:01". A
			// negative slip makes every component negative, so -3600 prints "0 Day -01:00:00".
			SlipDeltaFormat.text = string.Format("{0} Day {1:D2}:{2:D2}:{3:D2}", slipTimeSpan.Days, slipTimeSpan.Hours, slipTimeSpan.Minutes, slipTimeSpan.Seconds);
			// With the "#.##" format, 0 prints as an empty string and 1.5 prints as "1.5".
			SlipDeltaSec.text = string.Format("{0:#.##}", userTimeSlipInSec);
		}

		public void OnDeltaMonthAddPressed()
		{
			AddSlip(+2592000d);
		}
		public void OnDeltaMonthSubPressed()
		{
			AddSlip(-2592000d);
		}
		public void OnDeltaWeekAddPressed()
		{
			AddSlip(+604800d);
		}
		public void OnDeltaWeekSubPressed()
		{
			AddSlip(-604800d);
		}
		public void OnDeltaDayAddPressed()
		{
			AddSlip(+86400d);
		}
		public void OnDeltaDaySubPressed()
		{
			AddSlip(-86400d);
		}
		public void OnDeltaHourAddPressed()
		{
			AddSlip(+3600d);
		}
		public void OnDeltaHourSubPressed()
		{
			AddSlip(-3600d);
		}
		public void OnDeltaQuarterAddPressed()
		{
			AddSlip(+900d);
		}
		public void OnDeltaQuarterSubPressed()
		{
			AddSlip(-900d);
		}
		public void OnDeltaMinuteAddPressed()
		{
			AddSlip(+60d);
		}
		public void OnDeltaMinuteSubPressed()
		{
			AddSlip(-60d);
		}
	}
}
