using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace FF
{
    /// <summary>
    /// Named repeating timers run as coroutines on one host MonoBehaviour (GameInit sets it at
    /// start). AddTimer runs the action after firstDelay seconds and then every interval seconds
    /// until RemoveDriver is called with the name it returned.
    /// </summary>
    public static class QKCoroutiner
    {
        private static MonoBehaviour s_coroutiner;
        private static readonly Dictionary<string, Coroutine> s_drivers = new Dictionary<string, Coroutine>();
        private static int s_nextID;

        public static void SetCoroutiner(MonoBehaviour coroutiner)
        {
            s_coroutiner = coroutiner;
        }

        public static string AddTimer(Action action, float interval, float firstDelay)
        {
            string name = $"QKTimer_{++s_nextID}";
            if (s_coroutiner == null)
            {
                UnityEngine.Debug.LogWarning($"QKCoroutiner: no host set, timer {name} does not run.");
                return name;
            }
            s_drivers[name] = s_coroutiner.StartCoroutine(RunTimer(name, action, interval, firstDelay));
            return name;
        }

        public static void RemoveDriver(string name)
        {
            if (string.IsNullOrEmpty(name) || !s_drivers.TryGetValue(name, out var coroutine))
            {
                return;
            }
            s_drivers.Remove(name);
            if (s_coroutiner != null && coroutine != null)
            {
                s_coroutiner.StopCoroutine(coroutine);
            }
        }

        private static IEnumerator RunTimer(string name, Action action, float interval, float firstDelay)
        {
            yield return new WaitForSecondsRealtime(firstDelay);
            while (s_drivers.ContainsKey(name))
            {
                action();
                yield return new WaitForSecondsRealtime(interval);
            }
        }
    }
}
