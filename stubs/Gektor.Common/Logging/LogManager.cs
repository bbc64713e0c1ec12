// Replacement of the maker's Gektor.Common library: the log set-up.
using System.IO;
using Serilog;

namespace Gektor.Common.Logging
{
    public static class LogManager
    {
        /// <summary>
        /// Points Serilog's static Log at a file named after the logger in the user's temp folder.
        /// </summary>
        public static void SetUpLogger(string loggerName)
        {
            Log.Logger = new LoggerConfiguration()
                .WriteTo.File(Path.Combine(Path.GetTempPath(), loggerName + ".log"))
                .CreateLogger();
        }
    }
}
