// Part of the Aspose.Email replacement (see MailMessage.cs): the message view the forms read.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using MimeKit;

namespace Aspose.Email.Mapi
{
    [Flags]
    public enum MapiMessageFlags
    {
        MSGFLAG_READ = 0x1,
        MSGFLAG_HASATTACH = 0x10
    }

    public sealed class MailConversionOptions
    {
        public bool ConvertAsTnef { get; set; }
    }

    public sealed class MapiRecipient
    {
        internal MapiRecipient(string emailAddress)
        {
            EmailAddress = emailAddress;
        }

        public string EmailAddress { get; }
    }

    public sealed class MapiAttachment
    {
        private readonly MimeEntity entity;

        internal MapiAttachment(MimeEntity entity)
        {
            this.entity = entity;
        }

        public string FileName => entity.ContentDisposition?.FileName ?? entity.ContentType.Name ?? "attachment";

        public string DisplayName => FileName;

        /// <summary>Writes the decoded content; an attached message is written as that message.</summary>
        public void Save(string path)
        {
            using (FileStream file = File.Create(path))
            {
                Save(file);
            }
        }

        internal void Save(Stream stream)
        {
            if (entity is MessagePart attachedMessage)
            {
                attachedMessage.Message.WriteTo(stream);
            }
            else
            {
                ((MimePart)entity).Content.DecodeTo(stream);
            }
        }
    }

    public sealed class MapiMessage
    {
        private readonly MailMessage mail;

        private MapiMessage(MailMessage mail)
        {
            this.mail = mail;
        }

        /// <summary>Null gives null, which is how the readers' loops end.</summary>
        public static MapiMessage FromMailMessage(MailMessage mail)
        {
            return mail == null ? null : new MapiMessage(mail);
        }

        /// <summary>
        /// The options are ignored here and the same MailMessage comes back on every call; Aspose
        /// builds a new MailMessage from the MAPI message.
        /// </summary>
        public MailMessage ToMailMessage(MailConversionOptions options)
        {
            return mail;
        }

        private MailboxAddress Sender => mail.Mime.From.Mailboxes.FirstOrDefault();

        /// <summary>The sender's name, or the address where there is no name; null without a sender.</summary>
        public string SenderName => Sender == null ? null : string.IsNullOrEmpty(Sender.Name) ? Sender.Address : Sender.Name;

        public string SenderEmailAddress => Sender?.Address ?? string.Empty;

        public string DisplayTo => MailMessage.Display(mail.Mime.To);

        public string DisplayCc => MailMessage.Display(mail.Mime.Cc);

        public string DisplayBcc => MailMessage.Display(mail.Mime.Bcc);

        public string Subject => mail.Subject;

        public DateTime DeliveryTime => mail.Date;

        /// <summary>The HTML body, or the text body turned into HTML.</summary>
        public string BodyHtml => mail.BodyHtml;

        /// <summary>An RTF document of the body text.</summary>
        public string BodyRtf
        {
            get
            {
                StringBuilder rtf = new StringBuilder(@"{\rtf1\ansi\deff0{\fonttbl{\f0 Arial;}}\f0\fs20 ");
                foreach (char c in mail.Body.Replace("\r\n", "\n"))
                {
                    if (c == '\\' || c == '{' || c == '}') rtf.Append('\\').Append(c);
                    else if (c == '\n') rtf.Append("\\par\r\n");
                    else if (c > 127) rtf.Append("\\u").Append((int)(short)c).Append('?');
                    else rtf.Append(c);
                }
                return rtf.Append('}').ToString();
            }
        }

        public List<MapiRecipient> Recipients => mail.Mime.To.Mailboxes.Concat(mail.Mime.Cc.Mailboxes).Concat(mail.Mime.Bcc.Mailboxes).Select(m => new MapiRecipient(m.Address)).ToList();

        public List<MapiAttachment> Attachments => mail.Attachments.Select(a => new MapiAttachment(a)).ToList();

        /// <summary>Read comes from the mbox status headers (X-Mozilla-Status bit 1, or R in Status).</summary>
        public MapiMessageFlags Flags
        {
            get
            {
                string mozillaStatus = mail.Mime.Headers["X-Mozilla-Status"];
                string status = mail.Mime.Headers["Status"];
                bool read = mozillaStatus != null
                    ? int.TryParse(mozillaStatus.Trim(), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out int bits) && (bits & 1) != 0
                    : status != null && status.Contains("R");
                return (read ? MapiMessageFlags.MSGFLAG_READ : 0) | (mail.Attachments.Count > 0 ? MapiMessageFlags.MSGFLAG_HASATTACH : 0);
            }
        }
    }
}
