/*
 * Runs one-time game startup and hooks into Unity's log stream. A static flag lets only the first
 * instance's Awake set input, frame rate and screen sleep, load streaming assets and build info,
 * and subscribe both log handlers. Update sends the inspector game speed to the time service in
 * test builds and applies any pending speed delta. OnDestroy removes both handlers.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using FF.Events;
using FENVOLIA.Unity;

namespace FF
{
	public partial class GameInit : MonoBehaviour
	{
		/// <summary>
		/// Static across instances, so a later GameInit returns early from Awake, leaving its
		/// _logStack null.
		/// </summary>
		static bool _created = false;

		public const float MinGameSpeed = 0f;
		public const float MaxGameSpeed = 100f;
		
		[Range(MinGameSpeed, MaxGameSpeed)]
		public float GameSpeedRate;
		/// <summary>
		/// A pending change to GameSpeedRate, applied and reset to zero on the next Update.
		/// </summary>
		public static float s_testGameSpeedDelta;

		public GameObject InGameDebugConsole;

		public int CustomBattleSeed = -1;

		const int MAX_LOG_REPORT = 5;
		int _clientLogReportCount;
		
		bool _errorPopupOpen;

		private float _savedSpeedRate = -1;
		private FENVOLIA.Unity.UnityLogStack _logStack;

		void Awake()
		{
			if (_created == true)
				return;
			
			_created = true;
			
			UnityEngine.Debug.Log("GameInit: Starting MissingHeroes - Time=" + Time.realtimeSinceStartup);
		    
			Input.multiTouchEnabled = false;
			Application.targetFrameRate = 30;
			Screen.sleepTimeout = SleepTimeout.NeverSleep;
			
			BetterStreamingAssets.Initialize();
			global::Build.LoadBuildInfo();
			
			UnityEngine.Debug.Log("GameInit: Version " + global::Build.FullVer);

			_clientLogReportCount = 0;
			_errorPopupOpen = false;

			// 로그 대신 HandleException 함수를 사용하는 이유는 로그 버퍼 문제 때문이다.
			// 로그 버퍼 쪽 문제 때문에 에러가 버퍼에 저장되기 전에 무력화되거나 버퍼에서 없어지는 경우가 발생할 수 있다.
			Application.logMessageReceived += HandleException;

			Application.logMessageReceived += HandleStackLog;
			_logStack = new UnityLogStack();
		}

		void Start()
		{
			QKCoroutiner.SetCoroutiner(this);
		}

		void Test2()
		{
		}

		void OnDestroy()
		{
			Application.logMessageReceived -= HandleException;
			Application.logMessageReceived -= HandleStackLog;
		}

		private void HandleStackLog(string condition, string stackTrace, LogType type)
		{
			// Null in an instance whose Awake skipped setup, so its logs are ignored.
			if (_logStack == null)
				return;

			_logStack.AddLog(type, condition, stackTrace);
		}

		void Update()
		{
			if (global::Build.IsTestBuild == true && global::Contexts.Meta.TimeService != null)
			{
				// The time service is written only when its rate differs from the inspector value.
				if(global::Contexts.Meta.TimeService.GetTimeRateForTest().Equals(GameSpeedRate) == false)
				{
					global::Contexts.Meta.TimeService.SetTimeRateForTest(GameSpeedRate);
				}
			}

			if (s_testGameSpeedDelta != 0)
			{
				GameSpeedRate += s_testGameSpeedDelta;
				s_testGameSpeedDelta = 0;
				// Clamps to 0–100. For example, a speed of 98 plus a delta of 5 gives 103, which
				// becomes 100.
				GameSpeedRate = Math.Max(MinGameSpeed, Math.Min(MaxGameSpeed, GameSpeedRate));
			}
		}

		public void OnMemoryHackDetected()
		{
		}

		public void OnSpeedHackDetected()
		{
		}
	}
}
