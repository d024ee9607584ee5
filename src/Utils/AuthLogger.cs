using System;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Diagnostics;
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

        public static AuthLogger Instance
        {
            get
            {
                // Created lazily without locking; each construction subscribes the handlers again,
                // so two racing threads would log every exception twice.
                return _instance ?? (_instance = new AuthLogger());
            }
        }

        private AuthLogger()
        {
            // First-chance events fire for every thrown exception, including ones that are caught
            // later, so the log also holds handled errors.
            AppDomain.CurrentDomain.FirstChanceException += new System.EventHandler<System.Runtime.ExceptionServices.FirstChanceExceptionEventArgs>((object sender, System.Runtime.ExceptionServices.FirstChanceExceptionEventArgs ex) =>
            {
                logger.WriteExceptionLog((Exception)ex.Exception);
            });

            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler((object sender, UnhandledExceptionEventArgs ex) =>
            {
                // ExceptionObject need not be an Exception, so it is turned into text and wrapped.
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

            // True collects file names and line numbers, which are present only where debug
            // symbols exist.
            StackTrace trace = new StackTrace(true);
            StackFrame[] stFrames = trace.GetFrames();
            for (int i = 0; stFrames != null && i < stFrames.Length; i++)
            {
                var stFrame = stFrames[i];
                var method = stFrame.GetMethod();
                // Frames are appended without separators and the message goes after the whole
                // stack.
                sb.AppendFormat("执行到{0}文件第{1}行{2}方法",
                    stFrame.GetFileName(),
                    stFrame.GetFileLineNumber(),
                    method != null ? method.Name : string.Empty);
            }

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
    }
}
