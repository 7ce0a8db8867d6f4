/*
 * Routes exceptions through a policy that formats them into text and hands the text to one
 * handler: a log file, an admin e-mail or the Windows event log. ExceptionPolicy joins one
 * formatter and one handler behind an enabled switch. DefaultExceptionPolicy is a process-wide
 * singleton that wires the file handler to the default formatter.
 */
using System;
using System.Diagnostics;
using HJFramework.HJLogger;
using HJFramework.Mail;

namespace HJFramework.HJException
{
    /// <summary>
    /// 异常处理策略：格式化异常后交给处理器
    /// </summary>
    public interface IExceptionPolicy
    {
        void ProcessException(Exception ex);
    }

    /// <summary>
    /// 异常格式化
    /// </summary>
    public interface IExceptionFormatter
    {
        string Format(Exception ex);
    }

    /// <summary>
    /// 异常处理器（写文件、发邮件、写事件日志）
    /// </summary>
    public interface IExceptionHandler
    {
        void HandleException(string formattedException);
    }

    /// <summary>
    /// A policy built with enabled set to false ignores every exception; name appears only in the
    /// console message when handling fails.
    /// </summary>
    public class ExceptionPolicy : IExceptionPolicy
    {
        private string name;
        private bool enabled;
        private IExceptionHandler handler;
        private IExceptionFormatter formatter;

        public ExceptionPolicy(string name, bool enabled, IExceptionHandler handler, IExceptionFormatter formatter)
        {
            this.name = name;
            this.enabled = enabled;
            this.handler = handler;
            this.formatter = formatter;
        }

        /// <summary>
        /// 记录失败不再抛出，避免在异常处理中再产生异常
        /// </summary>
        public void ProcessException(Exception ex)
        {
            // Null exceptions are dropped here, so formatters never receive null.
            if (!enabled || ex == null)
                return;
            try
            {
                handler.HandleException(formatter.Format(ex));
            }
            catch (Exception err)
            {
                // Failures from the formatter or the handler, such as a file write error or an
                // SMTP error, end here and go only to the console.
                Console.WriteLine("异常策略[" + name + "]处理失败：" + err.Message);
            }
        }
    }

    /// <summary>
    /// 默认格式：时间、机器、异常全文
    /// </summary>
    public class ExceptionDefaultFormatter : IExceptionFormatter
    {
        public string Format(Exception ex)
        {
            // Produces the local time as yyyy-MM-dd HH:mm:ss, three spaces and the machine name on
            // one line. Then comes ex.ToString(), which includes the message, stack trace and
            // inner exceptions, followed by a line break.
            return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "   " + Environment.MachineName
                + Environment.NewLine + ex.ToString() + Environment.NewLine;
        }
    }

    /// <summary>
    /// 写入程序目录下的日志文件
    /// </summary>
    public class ExceptionFileHandler : IExceptionHandler
    {
        private FileLogger logger;

        public ExceptionFileHandler(FileLogger logger)
        {
            this.logger = logger;
        }

        public void HandleException(string formattedException)
        {
            logger.Write(formattedException);
        }
    }

    /// <summary>
    /// 以邮件发送给管理员
    /// </summary>
    public class ExceptionEmailHandler : IExceptionHandler
    {
        private IMyMail mail;

        public ExceptionEmailHandler(IMyMail mail)
        {
            this.mail = mail;
        }

        public void HandleException(string formattedException)
        {
            // Every report uses the same subject; whether mail is actually sent depends on the
            // IMyMail implementation.
            mail.SendAdminMail("HJLiveChat 异常", formattedException);
        }
    }

    /// <summary>
    /// 写入系统事件日志
    /// </summary>
    public class ExceptionEventHandler : IExceptionHandler
    {
        public void HandleException(string formattedException)
        {
            EventLog.WriteEntry("HJLiveChat", formattedException, EventLogEntryType.Error);
        }
    }

    /// <summary>
    /// 默认策略：写日志文件
    /// </summary>
    public sealed class DefaultExceptionPolicy
    {
        private static DefaultExceptionPolicy instance = null;
        private IExceptionPolicy defaultPolicy;

        private DefaultExceptionPolicy()
        {
            // Built once, on first access to Instance. The parameterless FileLogger targets
            // trace.txt in the application base directory.
            defaultPolicy = new ExceptionPolicy("File", true, new ExceptionFileHandler(new FileLogger()), new ExceptionDefaultFormatter());
        }

        public static DefaultExceptionPolicy Instance
        {
            get
            {
                if (instance == null)
                    instance = new DefaultExceptionPolicy();
                return instance;
            }
        }

        public IExceptionPolicy DefaultPolicy
        {
            get { return defaultPolicy; }
        }
    }
}
