// Replacement for the parts of Aspose.Email (a paid library that may not be used) that the
// program calls: own code that hands MIME and mbox work to MimeKit and .msg files to MsgKit.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using MimeKit;

namespace Aspose.Email
{
    /// <summary>Accepts any licence name and stays unlicensed; nothing here depends on it.</summary>
    public sealed class License
    {
        /// <summary>
        /// The empty body never throws, whatever the name; Aspose's SetLicense throws when the
        /// licence cannot be found or read.
        /// </summary>
        public void SetLicense(string licenseName)
        {
        }
    }

    public sealed class MailAddress
    {
        public MailAddress(string displayName, string address)
        {
            DisplayName = displayName;
            Address = address;
        }

        public string DisplayName { get; }

        public string Address { get; }
    }

    public sealed class SaveOptions
    {
        public static readonly SaveOptions DefaultEml = new SaveOptions();
        public static readonly SaveOptions DefaultMsg = new SaveOptions();
        public static readonly SaveOptions DefaultHtml = new SaveOptions();
        public static readonly SaveOptions DefaultMhtml = new SaveOptions();

        private SaveOptions()
        {
        }
    }

    /// <summary>One message of a mailbox, kept as the MIME message it was read as.</summary>
    public sealed class MailMessage
    {
        internal MailMessage(MimeMessage mime)
        {
            Mime = mime;
        }

        internal MimeMessage Mime { get; }

        public MailAddress From
        {
            get
            {
                MailboxAddress sender = Mime.From.Mailboxes.FirstOrDefault();
                return sender == null ? new MailAddress(string.Empty, string.Empty) : new MailAddress(sender.Name, sender.Address);
            }
        }

        public List<MailAddress> To => Mime.To.Mailboxes.Select(m => new MailAddress(m.Name, m.Address)).ToList();

        public string Subject => Mime.Subject ?? string.Empty;

        /// <summary>Local time of the Date header; DateTime.MinValue when there is none.</summary>
        public DateTime Date => Mime.Date == DateTimeOffset.MinValue ? DateTime.MinValue : Mime.Date.LocalDateTime;

        /// <summary>The plain text body, or the HTML body where the message has no text one.</summary>
        public string Body => Mime.TextBody ?? Mime.HtmlBody ?? string.Empty;

        /// <summary>
        /// ToList gives a new list each time, so adding to it changes nothing in the message,
        /// unlike Aspose's Attachments collection.
        /// </summary>
        public List<MimeEntity> Attachments => Mime.Attachments.ToList();

        public void Save(string path, SaveOptions options)
        {
            if (options == SaveOptions.DefaultMsg)
            {
                SaveMsg(path);
            }
            else if (options == SaveOptions.DefaultHtml)
            {
                File.WriteAllText(path, ToHtmlPage());
            }
            else if (options == SaveOptions.DefaultMhtml)
            {
                MimeMessage archive = new MimeMessage();
                archive.From.AddRange(Mime.From);
                archive.To.AddRange(Mime.To);
                archive.Cc.AddRange(Mime.Cc);
                archive.Subject = Subject;
                archive.Date = Mime.Date;
                MultipartRelated related = new MultipartRelated { Root = new TextPart("html") { Text = ToHtmlPage() } };
                foreach (MimePart part in Mime.BodyParts.OfType<MimePart>().Where(p => p.ContentId != null))
                {
                    related.Add(part);
                }
                archive.Body = related;
                archive.WriteTo(path);
            }
            else
            {
                Mime.WriteTo(path);
            }
        }

        /// <summary>An Outlook .msg file written by MsgKit.</summary>
        private void SaveMsg(string path)
        {
            MailAddress sender = From;
            using (MsgKit.Email email = new MsgKit.Email(new MsgKit.Sender(sender.Address, sender.DisplayName), Subject))
            {
                foreach (MailboxAddress m in Mime.To.Mailboxes) email.Recipients.AddTo(m.Address, m.Name);
                foreach (MailboxAddress m in Mime.Cc.Mailboxes) email.Recipients.AddCc(m.Address, m.Name);
                foreach (MailboxAddress m in Mime.Bcc.Mailboxes) email.Recipients.AddBcc(m.Address, m.Name);
                email.SentOn = Mime.Date == DateTimeOffset.MinValue ? (DateTime?)null : Mime.Date.UtcDateTime;
                email.BodyText = Mime.TextBody;
                email.BodyHtml = Mime.HtmlBody;
                foreach (Mapi.MapiAttachment attachment in Attachments.Select(a => new Mapi.MapiAttachment(a)))
                {
                    MemoryStream content = new MemoryStream();
                    attachment.Save(content);
                    content.Position = 0;
                    email.Attachments.Add(content, attachment.FileName);
                }
                email.Save(path);
            }
        }

        internal string BodyHtml => Mime.HtmlBody ?? new MimeKit.Text.TextToHtml().Convert(Mime.TextBody ?? string.Empty);

        internal static string Display(InternetAddressList list)
        {
            return string.Join("; ", list.Mailboxes.Select(m => string.IsNullOrEmpty(m.Name) ? m.Address : m.Name));
        }

        /// <summary>A web page with the message's headers above its body.</summary>
        private string ToHtmlPage()
        {
            string[,] rows = { { "From", Mime.From.ToString() }, { "To", Mime.To.ToString() }, { "Cc", Mime.Cc.ToString() }, { "Date", Date.ToString() }, { "Subject", Subject } };
            System.Text.StringBuilder page = new System.Text.StringBuilder("<!DOCTYPE html>\n<html><head><meta charset=\"utf-8\"><title>" + WebUtility.HtmlEncode(Subject) + "</title></head><body>\n<table>\n");
            for (int i = 0; i < rows.GetLength(0); i++)
            {
                page.Append("<tr><th align=\"left\">" + rows[i, 0] + ":</th><td>" + WebUtility.HtmlEncode(rows[i, 1]) + "</td></tr>\n");
            }
            return page.Append("</table>\n<hr>\n").Append(BodyHtml).Append("\n</body></html>\n").ToString();
        }
    }
}
