/*
 * Builds mbox files for the tests: Folder makes a unique temporary directory, Message builds one
 * mbox entry as text, and Mbox writes a run of entries to a file. Profile combines them into a
 * small layout of local and IMAP mailboxes.
 */
using System;
using System.IO;

namespace QualaTro.Tests
{
    /// <summary>Mbox files the tests make in a folder of their own.</summary>
    internal static class Mail
    {
        public static string Folder()
        {
            // The GUID in "N" format is 32 hex digits with no hyphens, so each call gets a folder
            // that no other test shares.
            string folder = Path.Combine(Path.GetTempPath(), "qualatro-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        public static string Message(string from, string to, string subject, string date, string attachment = null, bool read = true)
        {
            // X-Mozilla-Status is 0001 for read and 0000 for unread. The Subject header is left
            // out when the subject is null, and every line ends in a bare line feed.
            string head = "From - Mon Jan  1 00:00:00 2024\nX-Mozilla-Status: " + (read ? "0001" : "0000") + "\nFrom: " + from + "\nTo: " + to + "\n"
                + (subject == null ? "" : "Subject: " + subject + "\n") + "Date: " + date + "\nMIME-Version: 1.0\n";
            if (attachment == null)
            {
                // A null subject concatenates as empty, so that body reads just "Body of ".
                return head + "Content-Type: text/plain\n\nBody of " + subject + "\n\n";
            }
            // The multipart uses the boundary "b", with one text part and one base64 attachment of
            // three bytes, closed by "--b--".
            return head + "Content-Type: multipart/mixed; boundary=b\n\n--b\nContent-Type: text/plain\n\nSee the file.\n--b\n"
                + "Content-Type: application/octet-stream\nContent-Disposition: attachment; filename=" + attachment + "\nContent-Transfer-Encoding: base64\n\n"
                + Convert.ToBase64String(new byte[] { 1, 2, 3 }) + "\n--b--\n\n";
        }

        public static string Mbox(string path, params string[] messages)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // The messages are joined with nothing between them. Each Message ends in a blank
            // line, so every "From " separator after the first still starts a line.
            File.WriteAllText(path, string.Concat(messages));
            return path;
        }

        /// <summary>
        /// A profile: Local Folders/Inbox (three messages, one with an attachment and one without a
        /// subject) with its .msf and Inbox.sbd/Sub (one), and an IMAP account's INBOX (two).
        /// </summary>
        public static string Profile()
        {
            string profile = Folder();
            string local = Path.Combine(profile, "Mail", "Local Folders");
            Mbox(Path.Combine(local, "Inbox"),
                Message("Alice <alice@example.com>", "Bob <bob@example.com>", "Hello Bob", "Mon, 01 Jan 2024 10:00:00 +0000"),
                Message("Carol <carol@example.com>", "Dave <dave@example.com>", "Report", "Tue, 02 Jan 2024 11:00:00 +0000", "report.pdf", false),
                Message("Frank <frank@example.com>", "Bob <bob@example.com>", null, "Thu, 04 Jan 2024 13:00:00 +0000"));
            // The .msf holds only the text "index"; the tests expect it to be ignored.
            File.WriteAllText(Path.Combine(local, "Inbox.msf"), "index");
            Mbox(Path.Combine(local, "Inbox.sbd", "Sub"), Message("Gina <gina@example.com>", "Bob <bob@example.com>", "Sub mail", "Fri, 05 Jan 2024 09:00:00 +0000"));
            Mbox(Path.Combine(profile, "ImapMail", "imap.example.com", "INBOX"),
                Message("Hank <hank@example.com>", "Ivy <ivy@example.com>", "Imap one", "Sat, 06 Jan 2024 08:00:00 +0000"),
                Message("Hank <hank@example.com>", "Ivy <ivy@example.com>", "Hello Bob", "Sun, 07 Jan 2024 08:00:00 +0000"));
            return profile;
        }
    }
}
