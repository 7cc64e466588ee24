/*
 * Routes game logging to Unity's Debug output behind static switches; a call forwards only when
 * GlobalEnableLog and the switch for its level are both true.
 */
using System;

namespace HayUtil
{
    /// <summary>
    /// 游戏日志: 总开关GlobalEnableLog, 以及普通/警告/错误各自的开关, 开启时交给引擎的Debug输出
    /// </summary>
    public static class Debug
    {
        public static bool GlobalEnableLog = true;
        public static bool EnableLog = true;
        public static bool EnableWarning = true;
        public static bool EnableError = true;

        public static void Log(object message)
        {
            if (GlobalEnableLog && EnableLog)
            {
                UnityEngine.Debug.Log(message);
            }
        }

        public static void LogWarning(object message)
        {
            if (GlobalEnableLog && EnableWarning)
            {
                UnityEngine.Debug.LogWarning(message);
            }
        }

        public static void LogError(object message)
        {
            if (GlobalEnableLog && EnableError)
            {
                UnityEngine.Debug.LogError(message);
            }
        }

        public static void LogException(Exception exception)
        {
            // Exceptions share the error switch, so turning off EnableError also silences
            // LogException.
            if (GlobalEnableLog && EnableError)
            {
                UnityEngine.Debug.LogException(exception);
            }
        }
    }
}
