using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace FF
{
	/// <summary>
	/// Timers run as coroutines on one host MonoBehaviour (GameInit sets it): each timer is a named driver that
	/// calls back every interval seconds after a first delay, until it is removed.
	/// </summary>
	public static class QKCoroutiner
	{
		static MonoBehaviour s_host;
		static readonly Dictionary<string, Coroutine> s_drivers = new Dictionary<string, Coroutine>();
		static int s_nextID;

		public static void SetCoroutiner(MonoBehaviour host)
		{
			s_host = host;
		}

		public static string AddTimer(Action callback, float interval, float delay)
		{
			var name = "timer" + (++s_nextID);
			s_drivers[name] = s_host.StartCoroutine(RunTimer(callback, interval, delay));
			return name;
		}

		static IEnumerator RunTimer(Action callback, float interval, float delay)
		{
			yield return new WaitForSeconds(delay);
			while (true)
			{
				callback();
				yield return new WaitForSeconds(interval);
			}
		}

		public static void RemoveDriver(string name)
		{
			if (name != null && s_drivers.TryGetValue(name, out var driver))
			{
				if (driver != null)
					s_host.StopCoroutine(driver);
				s_drivers.Remove(name);
			}
		}
	}
}
