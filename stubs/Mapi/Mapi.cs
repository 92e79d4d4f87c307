// Stand-in for MAPI, the Windows mail facility that hands a message to the user's mail program. There
// is none here: each message sent is dropped, with its attachments, as a MIME message file (.eml) in
// the outbox folder that the setting TALVORO_OUTBOX names.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Mapi
{
    public class MapiMailMessage
    {
        public MapiMailMessage(string subject, string body)
        {
            Subject = subject;
            Body = body;
            Recipients = new List<string>();
            Files = new List<string>();
        }

        public string Subject { get; private set; }
        public string Body { get; private set; }
        /// <summary>The sender; when blank the mail program's own account sends.</summary>
        public string FromName { get; set; }
        public string FromAddress { get; set; }
        public List<string> Recipients { get; private set; }
        /// <summary>The files to attach, each under its own file name.</summary>
        public List<string> Files { get; private set; }

        /// <summary>Drops the message into the outbox folder.</summary>
        public void Send()
        {
            string boundary = "part-" + Guid.NewGuid().ToString("N");
            StringBuilder message = new StringBuilder();
            if (!string.IsNullOrEmpty(FromAddress))
            {
                message.AppendFormat("From: \"{0}\" <{1}>\r\n", FromName, FromAddress);
            }
            message.AppendFormat("To: {0}\r\nSubject: {1}\r\nDate: {2:R}\r\nMIME-Version: 1.0\r\n", string.Join(", ", Recipients), Subject, DateTime.UtcNow);
            message.AppendFormat("Content-Type: multipart/mixed; boundary=\"{0}\"\r\n\r\n", boundary);
            message.AppendFormat("--{0}\r\nContent-Type: text/plain; charset=utf-8\r\n\r\n{1}\r\n", boundary, Body);
            foreach (string file in Files)
            {
                message.AppendFormat("--{0}\r\nContent-Type: application/octet-stream; name=\"{1}\"\r\n", boundary, Path.GetFileName(file));
                message.AppendFormat("Content-Disposition: attachment; filename=\"{0}\"\r\nContent-Transfer-Encoding: base64\r\n\r\n", Path.GetFileName(file));
                message.Append(Convert.ToBase64String(File.ReadAllBytes(file), Base64FormattingOptions.InsertLineBreaks)).Append("\r\n");
            }
            message.AppendFormat("--{0}--\r\n", boundary);
            string outbox = Directory.CreateDirectory(Stubs.StubSetting.Path("TALVORO_OUTBOX", "Outbox")).FullName;
            File.WriteAllText(Path.Combine(outbox, boundary + ".eml"), message.ToString());
        }
    }
}
