/*
 * Pairs a log message with its LogLevel as one value.
 */
using UnityEngine;

namespace TordaTia
{
    public struct LogRecord
    {
        public string message;
        public LogLevel level;

        public LogRecord( string messageInput, LogLevel levelInput ) {
            message = messageInput;
            level = levelInput;
        }
    }
}
