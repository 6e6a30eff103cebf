/*
 * Each frame, shows three speed values: the test rate and the time rate from the time service, and
 * Unity's Time.timeScale. Each label caches the last value written, so its Text is reassigned only
 * when that number changes. The buttons change nothing but the static
 * GameInit.s_testGameSpeedDelta; the labels read their values back from the time service and
 * Time.timeScale.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace UI.ContTest
{
	public class ContTestSystemSpeed : ContTestWindowBase
	{
		public Text CurrentTestRate;
		public Text CurrentBattleRate;
		public Text CurrentFinalSpeed;

		/// <summary>
		/// Starts at -1, so the first Update writes the label unless the rate happens to be exactly
		/// -1.
		/// </summary>
		private float _lastTestRateUpdatedToText = -1;
		private float _lastBattleRateUpdatedToText = -1;
		private float _lastFinalSpeedUpdatedToText = -1;

		protected void Update()
		{
			UpdateCurrentTestRate();
			UpdateCurrentBattleRate();
			UpdateCurrentFinalSpeed();
		}

		private void UpdateCurrentTestRate()
		{
			float nowTimeRate = Contexts.Meta.TimeService.GetTimeRateForTest();
			// The comparison is exact, so any change rewrites the label, even one that formats to
			// the same two-decimal text.
			if (_lastTestRateUpdatedToText.Equals(nowTimeRate) == false)
			{
				// Update
				CurrentTestRate.text = string.Format("{0:0.##}", nowTimeRate);
				_lastTestRateUpdatedToText = nowTimeRate;
			}
		}

		private void UpdateCurrentBattleRate()
		{
			float nowTimeRate = Contexts.Meta.TimeService.GetTimeRate();
			if (_lastBattleRateUpdatedToText.Equals(nowTimeRate) == false)
			{
				// Update
				CurrentBattleRate.text = string.Format("{0:0.##}", nowTimeRate);
				_lastBattleRateUpdatedToText = nowTimeRate;
			}
		}

		private void UpdateCurrentFinalSpeed()
		{
			float nowTimeRate = Time.timeScale; // (Unity Final Time Scale)
			if (_lastFinalSpeedUpdatedToText.Equals(nowTimeRate) == false)
			{
				// Update
				CurrentFinalSpeed.text = string.Format("{0:0.##}", nowTimeRate);
				_lastFinalSpeedUpdatedToText = nowTimeRate;
			}
		}

		private void SetDelta(float delta)
		{
			// The field is static, so the accumulated delta outlives this window. No bound is
			// applied here.
			FF.GameInit.s_testGameSpeedDelta += delta;
		}

		public void OnSpeedButtonMinus001Pressed()
		{
			SetDelta(-0.01f);
		}
		public void OnSpeedButtonMinus01Pressed()
		{
			SetDelta(-0.1f);
		}
		public void OnSpeedButtonMinus10Pressed()
		{
			SetDelta(-1.0f);
		}
		public void OnSpeedButtonPlus001Pressed()
		{
			SetDelta(0.01f);
		}
		public void OnSpeedButtonPlus01Pressed()
		{
			SetDelta(0.1f);
		}
		public void OnSpeedButtonPlus10Pressed()
		{
			SetDelta(1.0f);
		}
		public void OnSpeedButtonReset()
		{
			float rateForTest = Contexts.Meta.TimeService.GetTimeRateForTest();
			// Adds 1 minus the current test rate; for example, at 1.35 it adds -0.35, which gives
			// 1 when the test rate is a base of 1 plus this delta.
			SetDelta(1 - rateForTest);
		}
	}
}
