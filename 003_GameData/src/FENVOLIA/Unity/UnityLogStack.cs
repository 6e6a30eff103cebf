/*
 * Keeps the most recent Unity log entries, up to MaxStackCount. It drops the oldest when full and
 * hands out the newest on request.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace FENVOLIA.Unity
{
  public class UnityLogStack
  {
    public const int MaxStackCount = 16;

    private List<UnityLog> _logs;

    public UnityLogStack()
    {
      _logs = new List<UnityLog>();
    }

    public void AddLog(LogType logType, string condition, string stackTrace)
    {
      // Removing index 0 drops the oldest entry, so at most 16 are kept.
      if (_logs.Count >= MaxStackCount)
        _logs.RemoveAt(0);

      _logs.Add(new UnityLog(logType.ToString(), condition, stackTrace));
    }

    public List<UnityLog> GetLastLogs(int logStackCountToReport)
    {
      // When every entry fits, this returns the live list, so the caller sees later additions.
      // Otherwise GetRange returns a copy of the newest entries: with 16 stored and 4 asked for,
      // indices 12 to 15.
      if (_logs.Count <= logStackCountToReport)
        return _logs;

      return _logs.GetRange(_logs.Count - logStackCountToReport, logStackCountToReport);
    }

    /// <summary>
    /// The log type is stored as the LogType name string, such as "Error", set by AddLog.
    /// </summary>
    [Serializable]
    public class UnityLog
    {
      public string logType;
      public string message;
      public string stackTrace;

      public UnityLog(string logType, string message, string stackTrace)
      {
        this.logType = logType;
        this.message = message;
        this.stackTrace = stackTrace;
      }
    }
  }
}
