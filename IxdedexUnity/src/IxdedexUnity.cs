using Ixdedex.Logging;
using UnityEngine;

namespace Ixdedex.Unity
{
    /// <summary>
    /// Forwards Ixdedex log messages to the Unity console; Initialize must run before logging, and
    /// each call adds another handler, duplicating output.
    /// </summary>
    internal class IxdedexUnity
    {
        public static void Initialize()
        {
            Log.onLogMessage += OnLogMessage;
            Log.loggerType = Log.LoggerType.Custom;
        }

        private static void OnLogMessage(Log.Type logType, string message)
        {
            // Debug and Info both map to Debug.Log; any other Log.Type value is silently dropped.
            switch (logType)
            {
                case Log.Type.Debug:
                    Debug.Log(message);
                    break;
                case Log.Type.Info:
                    Debug.Log(message);
                    break;
                case Log.Type.Warning:
                    Debug.LogWarning(message);
                    break;
                case Log.Type.Error:
                    Debug.LogError(message);
                    break;
            }
        }
    }
}
