/*
 * Sends plain-text mail to the administrator over SMTP. MailSenderFactory reads the SMTP settings
 * from appSettings, and SmtpMailSender does the sending.
 */
using System;
using System.Configuration;
using System.Net.Mail;

namespace HJFramework.Mail
{
    /// <summary>
    /// 给系统管理员发邮件
    /// </summary>
    public interface IMyMail
    {
        void SendAdminMail(string subject, string body);
    }

    /// <summary>
    /// 按 appSettings 的 SmtpHost / SmtpPort / AdminMail / MailFrom 建立发送者；未配置 AdminMail 时不发送
    /// </summary>
    public sealed class MailSenderFactory
    {
        private MailSenderFactory()
        {
        }

        public static IMyMail CreateMailSender()
        {
            // A missing or empty SmtpPort falls back to 25; any other value goes through
            // int.Parse, so a non-numeric value throws FormatException here.
            string port = ConfigurationManager.AppSettings["SmtpPort"];
            return new SmtpMailSender(ConfigurationManager.AppSettings["SmtpHost"],
                String.IsNullOrEmpty(port) ? 25 : int.Parse(port),
                ConfigurationManager.AppSettings["AdminMail"],
                ConfigurationManager.AppSettings["MailFrom"]);
        }
    }

    public class SmtpMailSender : IMyMail
    {
        private string host;
        private int port;
        private string adminMail;
        private string from;

        public SmtpMailSender(string host, int port, string adminMail, string from)
        {
            this.host = host;
            this.port = port;
            this.adminMail = adminMail;
            // Without MailFrom, the admin address is also used as the sender.
            this.from = String.IsNullOrEmpty(from) ? adminMail : from;
        }

        public void SendAdminMail(string subject, string body)
        {
            if (String.IsNullOrEmpty(host) || String.IsNullOrEmpty(adminMail))
                return;
            // A new SmtpClient is created and disposed for each message, so no client is shared
            // between sends.
            using (SmtpClient client = new SmtpClient(host, port))
            {
                client.Send(from, adminMail, subject, body);
            }
        }
    }
}
