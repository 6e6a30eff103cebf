/*
 * Static logging front end with three levels. Each method passes the message to its matching
 * static handler when one is assigned, and otherwise writes to the Unity console at the matching
 * level. An assigned handler therefore replaces console output rather than adding to it.
 */
using System.Diagnostics;
using UnityEngine;

#pragma warning disable CS1591

namespace Utilities
{
    public static class Log
    {
        public delegate void ErrorDelegate(string msg);
        /// <summary>
        /// Public static fields. Assigning replaces any earlier handler, while += combines handlers
        /// into one multicast delegate.
        /// </summary>
        public static ErrorDelegate ErrorHandler;
        
        public delegate void WarnDelegate(string msg);
        public static WarnDelegate WarnHandler;

        public delegate void DebugDelegate(string msg);
        public static WarnDelegate DebugHandler;

        #region Error
        
        /// <summary>
        /// Conditional attributes make the compiler drop each call, including evaluation of its
        /// argument, unless DEVELOPMENT_BUILD or UNITY_EDITOR is defined where the call is
        /// compiled. In other builds nothing is logged through these methods.
        /// </summary>
        [Conditional("DEVELOPMENT_BUILD"), Conditional("UNITY_EDITOR")]
        public static void Error(string msg)
        {
            if (ErrorHandler != null)
            {
                ErrorHandler(msg);
            }
            else
            {
                UnityEngine.Debug.LogError(msg);
            }
        }

        #endregion
        
        #region Warn
        
        [Conditional("DEVELOPMENT_BUILD"), Conditional("UNITY_EDITOR")]
        public static void Warn(string msg)
        {
            if (WarnHandler != null)
            {
                WarnHandler(msg);
            }
            else
            {
                UnityEngine.Debug.LogWarning(msg);
            }
        }

        #endregion
        
        #region Debug
        
        [Conditional("DEVELOPMENT_BUILD"), Conditional("UNITY_EDITOR")]
        public static void Debug(string msg)
        {
            if (DebugHandler != null)
            {
                DebugHandler(msg);
            }
            else
            {
                UnityEngine.Debug.Log(msg);
            }
        }

        #endregion
    }
}
