using log4net;
using log4net.Config;

namespace Dalmelor.Torterio.Utility
{
    /// <summary>
    /// Writes the program's log through log4net. When the host has not configured log4net,
    /// the messages go to the console.
    /// </summary>
    public static class LogConsole
    {
        #region Fields
        private static readonly ILog m_logLogger = CreateLogger();
        #endregion

        #region Methods
        /// <summary>
        /// Writes an error message.
        /// </summary>
        public static void WriteError(string strMessage)
        {
            m_logLogger.Error(strMessage);
        }

        /// <summary>
        /// Writes an information message.
        /// </summary>
        public static void WriteInfo(string strMessage)
        {
            m_logLogger.Info(strMessage);
        }

        /// <summary>
        /// Writes a debug message.
        /// </summary>
        public static void LogDebug(string strMessage)
        {
            m_logLogger.Debug(strMessage);
        }

        /// <summary>
        /// The logger of this class; log4net without a configuration writes to the console.
        /// </summary>
        private static ILog CreateLogger()
        {
            if (!LogManager.GetRepository(typeof(LogConsole).Assembly).Configured)
            {
                BasicConfigurator.Configure(LogManager.GetRepository(typeof(LogConsole).Assembly));
            }

            return LogManager.GetLogger(typeof(LogConsole));
        }
        #endregion
    }
}
