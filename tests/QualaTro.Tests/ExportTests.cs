/*
 * Checks conversion of ticked messages from the main window and of whole mailboxes through the
 * ExportTreeDialog. Each test queues its answers with Ui.On before it clicks the button that opens
 * the modal window, because the click does not return until the Ui timer has answered that window.
 * ConvertTo queues the answer for the ExportForm that the outer window then opens. Output goes to
 * fresh temporary folders, and the files are checked by name, which each export derives from the
 * message subject.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MimeKit;
using Xunit;

namespace QualaTro.Tests
{
    public class ExportTests
    {
        /// <summary>Answers ExportForm with a format and a folder, then Convert.</summary>
        private static void ConvertTo(Ui ui, int format, string folder)
        {
            // The answer is only queued here; it runs when the next ExportForm is shown.
            ui.On<ExportForm>(f =>
            {
                Ui.Get<ComboBox>(f, "cmbFormat").SelectedIndex = format;
                Ui.Get<TextBox>(f, "txtFolder").Text = folder;
                Ui.Click(f, "btnConvert_Click");
            });
        }

        private static Dashboard LoadInbox(Ui ui)
        {
            Dashboard dashboard = ui.Open(ui.Start(), Mail.Profile());
            TreeView tree = Ui.Get<TreeView>(dashboard, "foldersTreeview");
            tree.SelectedNode = Ui.Node(tree, "Inbox (");
            // Waiting until all three Inbox rows are listed means that ticking rows afterwards
            // sees the whole list.
            ui.WaitFor(() => Ui.Get<ToolStripStatusLabel>(dashboard, "lblMessageCount").Text == ResourceStrings.LookupString(397102273) + 3);
            return dashboard;
        }

        [Fact]
        public void ConvertWritesEachTickedMessageInEveryFormat()
        {
            Ui.Run(ui =>
            {
                Dashboard dashboard = LoadInbox(ui);
                foreach (ListViewItem item in Ui.Get<ListView>(dashboard, "ReadMessage").Items) item.Checked = true;
                string output = Mail.Folder();
                // Formats 0 to 3 each write to a subfolder named after their index. ConvertTo is
                // queued again in every round because On answers one window only.
                for (int format = 0; format < 4; format++)
                {
                    ConvertTo(ui, format, Path.Combine(output, format.ToString()));
                    Ui.Click(dashboard, "btnConvert_Click");
                }

                // Files are named after their subjects; the message without a subject becomes
                // NoSubject.
                Assert.Equal(new[] { "Hello Bob.msg", "NoSubject.msg", "Report.msg" }, Directory.GetFiles(Path.Combine(output, "0")).Select(Path.GetFileName).OrderBy(n => n));
                // OpenMcdf opens the .msg as a compound file. __substg1.0_0037001F is the stream
                // holding the MAPI subject as UTF-16, and its trailing null characters are
                // trimmed.
                using (OpenMcdf.RootStorage msg = OpenMcdf.RootStorage.OpenRead(Path.Combine(output, "0", "Report.msg")))
                using (StreamReader subject = new StreamReader(msg.OpenStream("__substg1.0_0037001F"), System.Text.Encoding.Unicode))
                {
                    Assert.Equal("Report", subject.ReadToEnd().TrimEnd('\0'));
                }
                MimeMessage eml = MimeMessage.Load(Path.Combine(output, "1", "Report.eml"));
                // The .eml keeps the attachment as a MIME part with its original file name.
                Assert.Equal("report.pdf", eml.Attachments.OfType<MimePart>().Single().FileName);
                string html = File.ReadAllText(Path.Combine(output, "2", "Hello Bob.html"));
                Assert.Contains("Hello Bob", html);
                Assert.Contains("Body of Hello Bob", html);
                MimeMessage mhtml = MimeMessage.Load(Path.Combine(output, "3", "Hello Bob.mhtml"));
                // The .mhtml is a multipart whose first part is the HTML body.
                Assert.Equal("text/html", ((Multipart)mhtml.Body)[0].ContentType.MimeType);
                // This message box comes from the last round, format 3, and reports written
                // against ticked messages.
                Assert.Contains("MessageBox:3 of 3 messages written to " + Path.Combine(output, "3"), ui.Seen);
            });
        }

        [Fact]
        public void ConvertWithNothingTickedGivesItsMessage()
        {
            Ui.Run(ui =>
            {
                Ui.Click(LoadInbox(ui), "btnConvert_Click");
                Assert.Contains("MessageBox:" + ResourceStrings.LookupString(397102190), ui.Seen);
                // With nothing ticked the message box appears and ExportForm is never opened.
                Assert.DoesNotContain("ExportForm", ui.Seen);
            });
        }

        [Fact]
        public void SaveFoldersConvertsTickedMailboxesKeepingSameSubjects()
        {
            Ui.Run(ui =>
            {
                Dashboard dashboard = ui.Open(ui.Start(), Mail.Profile());
                string output = Mail.Folder();
                ui.On<ExportTreeDialog>(d =>
                {
                    TreeView tree = Ui.Get<TreeView>(d, "treeViewFolder");
                    // Only Inbox and INBOX are ticked, yet "Sub mail" is exported, so ticking
                    // Inbox also takes in its subfolder.
                    Ui.Node(tree, "Inbox (").Checked = true;
                    Ui.Node(tree, "INBOX (").Checked = true;
                    ConvertTo(ui, 1, output);
                    Ui.Click(d, "btnConvert_Click");
                });
                Ui.Click(dashboard, "btnSave_Click");

                // There are six files: 3 from Inbox, 1 from Sub and 2 from INBOX. The second
                // "Hello Bob" gets " (1)" so it does not overwrite the first.
                Assert.Equal(new[] { "Hello Bob (1).eml", "Hello Bob.eml", "Imap one.eml", "NoSubject.eml", "Report.eml", "Sub mail.eml" },
                    Directory.GetFiles(output).Select(Path.GetFileName).OrderBy(n => n));
                // After saving, no node in the main window's tree is left ticked.
                Assert.DoesNotContain(Ui.Nodes(Ui.Get<TreeView>(dashboard, "foldersTreeview").Nodes), n => n.Checked);
            });
        }

        [Fact]
        public void SaveFoldersReadsThunderbirdViewMailboxesByName()
        {
            Ui.Run(ui =>
            {
                string profile = Mail.Profile();
                string folder = Mail.Folder();
                // The looked-up suffix is what makes the Thunderbird view list the copy as a
                // mailbox.
                File.Copy(Path.Combine(profile, "Mail", "Local Folders", "Inbox"), Path.Combine(folder, "Inbox" + ResourceStrings.LookupString(397101979)));
                Dashboard dashboard = ui.Open(ui.Start(), folder, thunderbird: true);
                string output = Mail.Folder();
                ui.On<ExportTreeDialog>(d =>
                {
                    Ui.Get<TreeView>(d, "treeViewFolder").Nodes[0].Checked = true;
                    ConvertTo(ui, 1, output);
                    Ui.Click(d, "btnConvert_Click");
                });
                Ui.Click(dashboard, "btnSave_Click");
                Assert.Equal(new[] { "Hello Bob.eml", "NoSubject.eml", "Report.eml" }, Directory.GetFiles(output).Select(Path.GetFileName).OrderBy(n => n));
            });
        }

        [Fact]
        public void SaveFoldersWithNothingTickedGivesAMessage()
        {
            Ui.Run(ui =>
            {
                Dashboard dashboard = ui.Open(ui.Start(), Mail.Profile());
                ui.On<ExportTreeDialog>(d =>
                {
                    Ui.Click(d, "btnConvert_Click");
                    // With nothing ticked the dialog shows its message and stays open, so the
                    // answer closes it with Cancel.
                    d.DialogResult = DialogResult.Cancel;
                });
                Ui.Click(dashboard, "btnSave_Click");
                Assert.Contains("MessageBox:Tick the mailboxes to convert.", ui.Seen);
                Assert.DoesNotContain("ExportForm", ui.Seen);
            });
        }
    }
}
