/*
 * Routes each message by the current loggerType: Console prints it with its Type as prefix, Custom
 * hands it to onLogMessage's subscribers.
 */
using System;

namespace Ixdedex.Logging
{
    /// <summary>
    /// Ixdedex's log: writes to the console until loggerType is Custom, then raises onLogMessage.
    /// </summary>
    public static class Log
    {
        public enum Type
        {
            Debug,
            Info,
            Warning,
            Error
        }

        public enum LoggerType
        {
            Console,
            Custom
        }

        /// <summary>
        /// Public and static, so a change holds for every later Write in the process.
        /// </summary>
        public static LoggerType loggerType = LoggerType.Console;

        public static event Action<Type, string> onLogMessage;

        public static void Write(Type type, string message)
        {
            if (loggerType == LoggerType.Custom)
            {
                // With no subscriber the message is dropped, nothing is thrown.
                onLogMessage?.Invoke(type, message);
            }
            else
            {
                // Enum ToString gives the name, so Info with "ready" prints "Info: ready".
                System.Console.WriteLine(type + ": " + message);
            }
        }
    }
}
