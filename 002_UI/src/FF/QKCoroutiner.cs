using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace FF
{
	/// <summary>
	/// Named repeating timers run as coroutines on one host behaviour (GameInit sets itself): a
	/// timer calls its action every interval seconds, repeatCount times, until it is removed.
	/// </summary>
	public static class QKCoroutiner
	{
		static MonoBehaviour _host;
		static int _lastDriverNo;
		static readonly Dictionary<string, Coroutine> _drivers = new Dictionary<string, Coroutine>();

		public static void SetCoroutiner(MonoBehaviour host)
		{
			_host = host;
		}

		/// <summary>
		/// Starts a timer and gives its driver name, or null without a host.
		/// </summary>
		public static string AddTimer(Action action, int repeatCount, float interval)
		{
			if (_host == null)
				return null;

			string driverName = "QKTimer_" + (++_lastDriverNo);
			_drivers[driverName] = _host.StartCoroutine(RunTimer(driverName, action, repeatCount, interval));
			return driverName;
		}

		public static void RemoveDriver(string driverName)
		{
			if (driverName == null || !_drivers.TryGetValue(driverName, out var coroutine))
				return;

			_drivers.Remove(driverName);
			if (_host != null && coroutine != null)
				_host.StopCoroutine(coroutine);
		}

		static IEnumerator RunTimer(string driverName, Action action, int repeatCount, float interval)
		{
			for (int i = 0; i < repeatCount; i++)
			{
				yield return new WaitForSeconds(interval);
				if (!_drivers.ContainsKey(driverName))
					yield break;
				action();
			}

			_drivers.Remove(driverName);
		}
	}
}
