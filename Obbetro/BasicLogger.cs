/*
 * Writes each log entry to the console as white-on-blue text in the form "[level]: source -
 * message".
 */
using System;
using Phoenix;

namespace Obbetro
{
    public sealed class BasicLogger : ILogger
    {
        public void Log(LogLevel level, string source, string message)
        {
            Console.BackgroundColor = ConsoleColor.Blue;
            Console.ForegroundColor = ConsoleColor.White;
            Console.WriteLine("[{0}]: {1} - {2}", level, source, message);
        }
    }
}
