/*
 * Writes the program's log lines through log4net, which is set up in code by Configure the first
 * time a member of this class is used.
 */
using log4net;
using log4net.Appender;
using log4net.Layout;
using log4net.Repository.Hierarchy;
using System;
using System.IO;

namespace image_translate
{
    /// <summary>
    /// The program's log file, log\image_translate.log beside the program, through log4net.
    /// </summary>
    public static class LogHelper
    {
        /// <summary>
        /// The static initializer runs Configure once per process, so the appender is added to the
        /// root logger a single time, whichever thread logs first.
        /// </summary>
        private static readonly ILog log = Configure();

        private static ILog Configure()
        {
            PatternLayout layout = new PatternLayout("%date [%thread] %message%newline");
            layout.ActivateOptions();
            // The log rolls over at 5 MB and keeps five old files, so it holds at most about 30
            // MB. MinimalLock opens the file only while writing.
            RollingFileAppender appender = new RollingFileAppender
            {
                File = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log", "image_translate.log"),
                AppendToFile = true,
                RollingStyle = RollingFileAppender.RollingMode.Size,
                MaxSizeRollBackups = 5,
                MaximumFileSize = "5MB",
                LockingModel = new FileAppender.MinimalLock(),
                Layout = layout
            };
            appender.ActivateOptions();
            Hierarchy hierarchy = (Hierarchy)LogManager.GetRepository(typeof(LogHelper).Assembly);
            hierarchy.Root.AddAppender(appender);
            hierarchy.Root.Level = log4net.Core.Level.Info;
            hierarchy.Configured = true;
            return LogManager.GetLogger(typeof(LogHelper));
        }

        /// <summary>
        /// WriteLine and WriteLog do the same thing: both log at Info, the root level set above, so
        /// neither is filtered out.
        /// </summary>
        public static void WriteLine(string text)
        {
            log.Info(text);
        }

        public static void WriteLog(string text)
        {
            log.Info(text);
        }
    }
}
