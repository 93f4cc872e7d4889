/*
 * Sends messages to the Unity console with a local-time suffix, gated by one static switch;
 * GetCodeInfo tags the caller's file, method, line and column.
 */
using System.Diagnostics;
using System.Reflection;
using UnityEngine;

namespace DebugLog_AllPlatform
{
    public static class DebugLog
    {
        /// <summary>
        /// When false, the three log methods drop messages, though a null message still reaches the
        /// error log.
        /// </summary>
        public static bool sm_isUnityLog = true;

        public static void Log(string logStr)
        {
            if (logStr == null)
            {
                UnityEngine.Debug.LogError("logStr == null");
                return;
            }
            // Example: "Start" becomes "Start [ " plus the local time and " ]".
            logStr = logStr + " [ " + System.DateTime.Now.ToLocalTime().ToString() + " ]";
            if (sm_isUnityLog) { UnityEngine.Debug.Log(logStr); }
        }

        public static void LogWarning(string logStr)
        {
            if (logStr == null)
            {
                UnityEngine.Debug.LogError("logStr == null");
                return;
            }
            logStr = logStr + " [ " + System.DateTime.Now.ToLocalTime().ToString() + " ]";
            if (sm_isUnityLog) { UnityEngine.Debug.LogWarning(logStr); }
        }

        public static void LogError(string logStr)
        {
            if (logStr == null)
            {
                UnityEngine.Debug.LogError("logStr == null");
                return;
            }
            logStr = logStr + " [ " + System.DateTime.Now.ToLocalTime().ToString() + " ]";
            if (sm_isUnityLog) { UnityEngine.Debug.LogError(logStr); }
        }

        public static string GetCodeInfo()
        {
            // Skipping one frame makes frame 0 the caller; file and line data need debug symbols,
            // else come back empty or zero.
            StackTrace _st = new StackTrace(1, true);
            StackFrame _sf = _st.GetFrame(0);


            return "[" + _sf.GetFileName() + "]->[" + _sf.GetMethod().Name + "]->[" + _sf.GetFileLineNumber() + " , " + _sf.GetFileColumnNumber() + "]";
        }

    }
}
