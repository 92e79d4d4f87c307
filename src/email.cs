using System;
using System.Linq;
using System.Net.Mail;
using Mapi;

namespace DALROTIX
{
    /// <summary>
    /// A message to send with a printed form attached: through the user's mail program (MAPI), or
    /// through the SMTP server that the company settings name.
    /// </summary>
    public class email
    {
        /// <summary>The name the attached file goes under, e.g. "Order.pdf".</summary>
        public string AttachmentName { get; set; }
        public string FromAddress { get; set; }
        public string FromName { get; set; }
        /// <summary>One address, or several separated by commas or semicolons.</summary>
        public string ToAddress { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
        /// <summary>The SMTP server's host name (SMTP only).</summary>
        public string SmtpServer { get; set; }
        /// <summary>A blind copy address (SMTP only); blank for none.</summary>
        public string BCCAddress { get; set; }

        /// <summary>Hands the message, with the file attached, to the user's mail program.</summary>
        public void SendMAPI(string attachmentFile)
        {
            MapiMailMessage message = new MapiMailMessage(Subject, Body);
            message.FromName = FromName;
            message.FromAddress = FromAddress;
            message.Recipients.AddRange(ToAddress.Split(',', ';').Select(address => address.Trim()).Where(address => address != ""));
            message.Files.Add(attachmentFile);
            message.Send();
        }

        /// <summary>Sends the message, with the file attached, through the SMTP server.</summary>
        public void SendSMTP(string attachmentFile)
        {
            using (MailMessage message = new MailMessage())
            using (SmtpClient client = new SmtpClient(SmtpServer))
            {
                message.From = new MailAddress(FromAddress, FromName);
                message.To.Add(ToAddress.Replace(';', ','));
                if (!string.IsNullOrEmpty(BCCAddress))
                {
                    message.Bcc.Add(BCCAddress);
                }
                message.Subject = Subject;
                message.Body = Body;
                message.Attachments.Add(new Attachment(attachmentFile));
                client.Send(message);
            }
        }
    }
}
