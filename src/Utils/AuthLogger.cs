/*
 * A lazily built singleton wraps the platform logger. When it is constructed, it hooks the app
 * domain's exception events so that first-chance and unhandled exceptions are logged. Callers can
 * write trace entries prefixed with the current call stack, error entries to the system log, or
 * info entries that are also appended to auth.log under the program's Log directory. ClearLogFiles
 * deletes the .log files there, and a shared file lock keeps appends and deletions from
 * overlapping.
 */
using System;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Diagnostics;
using System.IO;
using VALRELIO.Runtime.Common.Logging;

namespace VALRELIO.Auth.Biz.Utils
{
    /// <summary>
    /// 系统级的日志输出管理
    /// </summary>
    public class AuthLogger
    {
        private static readonly IGTPLog logger = VALRELIOLogManager.GetLogger<AuthLogger>();
        private static AuthLogger _instance;
        private static readonly object _sync = new object();

        public static AuthLogger Instance
        {
            get
            {
                // Created lazily under a lock; each construction subscribes the handlers, so only
                // one instance is ever built.
                lock (_sync)
                {
                    return _instance ?? (_instance = new AuthLogger());
                }
            }
        }

        private AuthLogger()
        {
            // FirstChanceException fires for every exception thrown in the domain, even ones that
            // are caught later, so handled exceptions are logged as well.
            AppDomain.CurrentDomain.FirstChanceException += new System.EventHandler<System.Runtime.ExceptionServices.FirstChanceExceptionEventArgs>((object sender, System.Runtime.ExceptionServices.FirstChanceExceptionEventArgs ex) =>
            {
                logger.WriteExceptionLog(ex.Exception);
            });

            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler((object sender, UnhandledExceptionEventArgs ex) =>
            {
                // ExceptionObject is typed as object and need not be an Exception, so its text is
                // wrapped in a new Exception for the logger.
                logger.WriteExceptionLog(new Exception(ex.ExceptionObject.ToString()));
            });
        }

        /// <summary>
        /// 写入调试日志,一般用于测试环境
        /// </summary>
        /// <param name="log">日志内容</param>
        /// <param name="e">日志级别</param>
        public void WriteTraceLog(string log, LogLevel e = LogLevel.Debug)
        {
            StringBuilder sb = new StringBuilder();
            sb.Clear();

            StackTrace trace = new StackTrace(true);
            StackFrame[] stFrames = trace.GetFrames();
            for (int i = 0; stFrames != null && i < stFrames.Length; i++)
            {
                var stFrame = stFrames[i];
                var method = stFrame.GetMethod();
                sb.AppendFormat("执行到{0}文件第{1}行{2}方法",
                    stFrame.GetFileName(),
                    stFrame.GetFileLineNumber(),
                    method != null ? method.Name : string.Empty);
            }

            // The message follows the stack text; a null or empty message leaves only the stack.
            if (!string.IsNullOrEmpty(log)) sb.Append(log);
            logger.WriteTraceLog(e, sb.ToString());
        }

        /// <summary>
        /// 把错误信息记录到数据库中
        /// </summary>
        /// <param name="log">错误内容</param>
        public void WriteSystemLog(string log)
        {
            logger.WriteSystemLog(LogLevel.Error, log);
        }

        /// <summary>
        /// 日志文件目录（程序目录下的 Log）
        /// </summary>
        public static readonly string LogDirectory = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log");

        private static readonly object fileLock = new object();

        /// <summary>
        /// 写入日志：写入系统日志，并追加到日志文件 Log/auth.log
        /// </summary>
        /// <param name="log">日志内容</param>
        public void WriteFileLog(string log)
        {
            // The system log entry is written first, so if the file append then throws, that entry
            // already exists.
            logger.WriteSystemLog(LogLevel.Info, log);
            lock (fileLock)
            {
                // CreateDirectory does nothing when the folder exists, so calling it on every
                // write is harmless.
                Directory.CreateDirectory(LogDirectory);
                File.AppendAllText(Path.Combine(LogDirectory, "auth.log"),
                    DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + log + Environment.NewLine, Encoding.UTF8);
            }
        }

        /// <summary>
        /// 删除日志目录下所有的日志文件，返回删除的文件数
        /// </summary>
        public int ClearLogFiles()
        {
            lock (fileLock)
            {
                // Returns 0 when there is no Log directory. Otherwise only top-level files
                // matching *.log are deleted, and the count is how many were found.
                if (!Directory.Exists(LogDirectory)) return 0;
                string[] files = Directory.GetFiles(LogDirectory, "*.log");
                // A file that cannot be deleted throws, leaving the earlier files deleted and no
                // count returned.
                foreach (string file in files) File.Delete(file);
                return files.Length;
            }
        }
    }
}
