/*
 * Sends administrator mail through a sender that MailSenderFactory creates on first use and the
 * lazily created shared instance then reuses.
 */
using System;
using HJFramework.Mail;

namespace HJCommon.Helper
{
    public class MailSenderHelper
    {
        private static MailSenderHelper instance = null;
        private IMyMail defaultSender = null;
        public MailSenderHelper() { }

        public static MailSenderHelper Instance
        {
            get
            {
                if (instance == null)
                    instance = new MailSenderHelper();
                return instance;
            }
        }

        public IMyMail DefaultSender
        {
            get
            {
                if (defaultSender == null)
                    defaultSender = MailSenderFactory.CreateMailSender();
                return defaultSender;
            }
        }


        public void SendMailToAdministrator(String subject, String body)
        {
            // Reading DefaultSender here creates the sender on the first call, so no setup is
            // needed before sending.
            DefaultSender.SendAdminMail(subject, body);
        }
    }
}
