/*
 * UI tests that drive the mail dashboard and its dialogs through the Ui helper. Ui.Run hosts each
 * test. ui.Start and ui.Open create the dashboard and load a mail source. Ui.Get fetches a named
 * member of a form, and Ui.Click calls a named event handler. ui.On<T> registers a callback that
 * runs on the next form of type T, so it must be registered before the action that shows that
 * form. ui.Seen records, in order, the windows and message boxes shown, and most assertions
 * compare slices of it or read control state.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using QualaTro.Properties;
using Xunit;

namespace QualaTro.Tests
{
    public class WindowTests
    {
        /// <summary>
        /// Opens Mail.Profile, selects the node starting with "Inbox (", waits until the status
        /// label reports 3 messages, then selects the second message and waits until its single
        /// attachment is listed. Callers rely on these three messages and on that selection.
        /// </summary>
        private static Dashboard LoadInbox(Ui ui)
        {
            Dashboard dashboard = ui.Open(ui.Start(), Mail.Profile());
            TreeView tree = Ui.Get<TreeView>(dashboard, "foldersTreeview");
            tree.SelectedNode = Ui.Node(tree, "Inbox (");
            // Polls until the count label reads the looked-up text followed by 3, which means
            // loading has finished before any list is read.
            ui.WaitFor(() => Ui.Get<ToolStripStatusLabel>(dashboard, "lblMessageCount").Text == ResourceStrings.LookupString(397102273) + 3);
            ListView list = Ui.Get<ListView>(dashboard, "ReadMessage");
            // Index 1 is the only message with an attachment, which the attachment-selection
            // assertions further down depend on.
            list.Items[1].Selected = true;
            ui.WaitFor(() => Ui.Get<ListView>(dashboard, "lstMailAttachments").Items.Count == 1);
            return dashboard;
        }

        [Fact]
        public void DoubleClickOpensTheMessageWindow()
        {
            Ui.Run(ui =>
            {
                Dashboard dashboard = LoadInbox(ui);
                string subject = null;
                string[] attachments = null;
                // Registered before the double-click so the callback runs on the message window
                // the click opens; the subject and attachment names are captured before the
                // buttons are clicked and the window is closed.
                ui.On<MessageViewForm>(f =>
                {
                    subject = Ui.Get<Label>(f, "_subject").Text;
                    attachments = Ui.Get<ListView>(f, "_attachmentsListView").Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
                    Ui.Click(f, "_infoLabel_Click");
                    Ui.Click(f, "_extractAttachments_Click");
                    Ui.Click(f, "SaveFileOnClick");
                    f.Close();
                });
                // Three handlers are clicked in the message window but only two demo notices are
                // expected after it, so one of those clicks records no window.
                Ui.Click(dashboard, "ReadMessage_MouseDoubleClick");
                Assert.Equal(ResourceStrings.LookupString(397101475) + "Report", subject);
                Assert.Equal(new[] { "report.pdf" }, attachments);
                // Skipping up to MessageViewForm ignores windows recorded while the inbox was
                // loading.
                Assert.Equal(new[] { "MessageViewForm", "DemoNoticeDialog", "DemoNoticeDialog" }, ui.Seen.Skip(ui.Seen.IndexOf("MessageViewForm")));
            });
        }

        [Fact]
        public void DemoLicenceGatesEverySaveAndWritesNothing()
        {
            Ui.Run(ui =>
            {
                Dashboard dashboard = LoadInbox(ui);
                string[] gated = { "saveMessageMSGToolStripMenuItem_Click", "saveMessageEMLToolStripMenuItem_Click", "saveMessageRTFToolStripMenuItem_Click", "saveMessageHTMLToolStripMenuItem_Click",
                    "saveMessageMHTMLToolStripMenuItem_Click", "lstMailAttachments_DoubleClick", "panSaveAttachments_Click", "lblSaveAttachments_Click", "btnLicense_Click" };
                // Only entries added after this count are checked, so each gated handler must
                // record exactly one DemoNoticeDialog and nothing else.
                int before = ui.Seen.Count;
                foreach (string handler in gated) Ui.Click(dashboard, handler);
                Assert.Equal(Enumerable.Repeat("DemoNoticeDialog", gated.Length), ui.Seen.Skip(before));
            });
        }

        [Fact]
        public void SelectMenuAndCheckAllBoxTickMessages()
        {
            Ui.Run(ui =>
            {
                Dashboard dashboard = LoadInbox(ui);
                ListView list = Ui.Get<ListView>(dashboard, "ReadMessage");
                // The menu commands and the chkAll box all act on the check state of every row in
                // the message list.
                Ui.Click(dashboard, "selectAllToolStripMenuItem_Click");
                Assert.All(list.Items.Cast<ListViewItem>(), i => Assert.True(i.Checked));
                Ui.Click(dashboard, "unSelectImageFilesToolStripMenuItem_Click");
                Assert.All(list.Items.Cast<ListViewItem>(), i => Assert.False(i.Checked));
                Ui.Get<CheckBox>(dashboard, "chkAll").Checked = true;
                Assert.All(list.Items.Cast<ListViewItem>(), i => Assert.True(i.Checked));
                Ui.Click(dashboard, "selectWithAttachmentToolStripMenuItem_Click");
                // With three messages and only the second carrying an attachment, selecting with
                // attachments checks just index 1, and selecting without attachments checks just
                // indexes 0 and 2.
                Assert.Equal(new[] { false, true, false }, list.Items.Cast<ListViewItem>().Select(i => i.Checked));
                Ui.Click(dashboard, "selectWithoutAttachmentToolStripMenuItem_Click");
                Assert.Equal(new[] { true, false, true }, list.Items.Cast<ListViewItem>().Select(i => i.Checked));
            });
        }

        [Fact]
        public void DetailsAndAttachmentsLabelsTogglePanelAndTab()
        {
            Ui.Run(ui =>
            {
                Dashboard dashboard = LoadInbox(ui);
                TabControl tabs = Ui.Get<TabControl>(dashboard, "tabDashboard");
                // The attachments label switches to tab 1 and the details label back to tab 0; the
                // panel's visibility must flip between the two clicks.
                Ui.Click(dashboard, "lblAttachments_Click");
                Assert.Equal(1, tabs.SelectedIndex);
                bool shown = Ui.Get<Panel>(dashboard, "panDashboard").Visible;
                Ui.Click(dashboard, "lblDetails_Click");
                Assert.Equal(0, tabs.SelectedIndex);
                Assert.NotEqual(shown, Ui.Get<Panel>(dashboard, "panDashboard").Visible);
            });
        }

        [Fact]
        public void OptionsFolderIsKeptAndStartsTheConverter()
        {
            // Settings.Default is persisted, so the original folder is restored and saved in
            // finally, keeping other tests and later runs unaffected even when an assertion fails.
            string kept = Settings.Default.OutputFolder;
            try
            {
                Ui.Run(ui =>
                {
                    Dashboard dashboard = ui.Start();
                    string folder = Mail.Folder();
                    // Cancel runs first with a different folder, so the later check also shows
                    // that cancelling stores nothing.
                    ui.On<OptionsDialog>(d => { Ui.Get<TextBox>(d, "txtFolder").Text = "elsewhere"; Ui.Click(d, "btnCancel_Click"); });
                    Ui.Click(dashboard, "optionsToolStripMenuItem_Click");
                    ui.On<OptionsDialog>(d => { Ui.Get<TextBox>(d, "txtFolder").Text = folder; Ui.Click(d, "btnOk_Click"); });
                    Ui.Click(dashboard, "optionsToolStripMenuItem_Click");
                    // Reloading drops in-memory values and reads back the saved settings, which
                    // shows that OK saved the folder rather than only setting it.
                    Settings.Default.Reload();
                    Assert.Equal(folder, Settings.Default.OutputFolder);
                    // A new ExportForm built with an empty message list must show the saved folder
                    // in its own folder box.
                    Assert.Equal(folder, Ui.Get<TextBox>(new ExportForm(new System.Collections.Generic.List<Aspose.Email.Mapi.MapiMessage>()), "txtFolder").Text);
                });
            }
            finally
            {
                Settings.Default.OutputFolder = kept;
                Settings.Default.Save();
            }
        }

        [Fact]
        public void AboutOpensAndOkClosesIt()
        {
            Ui.Run(ui =>
            {
                Dashboard dashboard = ui.Start();
                DialogResult result = DialogResult.None;
                // The About dialog's OK handler must leave DialogResult.OK on the dialog.
                ui.On<AboutDialog>(d => { Ui.Click(d, "OkButton_Click"); result = d.DialogResult; });
                Ui.Click(dashboard, "aboutToolStripMenuItem_Click");
                Assert.Equal(DialogResult.OK, result);
                Assert.Contains("AboutDialog", ui.Seen);
            });
        }

        [Fact]
        public void ClosingAsksAndOnlyYesCloses()
        {
            Ui.Run(ui =>
            {
                Dashboard dashboard = ui.Start();
                // Answering No to the close prompt cancels the close, so the dashboard stays
                // visible.
                ui.OnMessage(DialogResult.No);
                dashboard.Close();
                Assert.True(dashboard.Visible);
                ui.OnMessage(DialogResult.Yes);
                dashboard.Close();
                // After Yes the form may be either disposed or only hidden, so both outcomes are
                // accepted.
                Assert.True(dashboard.IsDisposed || !dashboard.Visible);
                // Both close attempts show the same prompt, so it is counted twice.
                Assert.Equal(2, ui.Seen.Count(s => s == "MessageBox:" + ResourceStrings.LookupString(397102107)));
            });
        }

        [Fact]
        public void OpenFilesAtStartGoIntoTheTreeAndLoad()
        {
            Ui.Run(ui =>
            {
                string folder = Mail.Folder();
                string suffix = ResourceStrings.LookupString(397101979);
                Mail.Mbox(Path.Combine(folder, "one." + suffix), Mail.Message("A <a@example.com>", "B <b@example.com>", "First", "Mon, 01 Jan 2024 10:00:00 +0000"),
                    Mail.Message("A <a@example.com>", "B <b@example.com>", "Second", "Mon, 01 Jan 2024 11:00:00 +0000"));
                Mail.Mbox(Path.Combine(folder, "two." + suffix), Mail.Message("A <a@example.com>", "B <b@example.com>", "Third", "Mon, 01 Jan 2024 12:00:00 +0000"));
                // Registered before Start because starting the dashboard shows the file picker;
                // all files in the folder are added and ticked before OK.
                ui.On<OpenFile>(f =>
                {
                    foreach (string file in Directory.GetFiles(folder)) f.AddFile(new FileInfo(file));
                    Ui.Get<CheckBox>(f, "chkAllFiles").Checked = true;
                    Ui.Click(f, "btnOk_Click");
                });
                Dashboard dashboard = ui.Start();
                TreeView tree = Ui.Get<TreeView>(dashboard, "foldersTreeview");
                // Tree children read "name (N items)" and are sorted because their order is not
                // asserted; two messages in one file and one in the other give the counts 2 and 1.
                Assert.Equal(new[] { "one." + suffix + " (2 items)", "two." + suffix + " (1 items)" }, tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text).OrderBy(t => t));
                // Each ticked file is recorded once in the dashboard's list of files to convert.
                Assert.Equal(2, Ui.Get<System.Collections.Generic.List<string>>(dashboard, "FilesToConvertList").Count);

                tree.SelectedNode = Ui.Node(tree, "one.");
                ui.WaitFor(() => Ui.Get<ListView>(dashboard, "ReadMessage").Items.Count == 2);
            });
        }

        [Fact]
        public void FolderWalkListsOnlyTheFilesNamedAsMailFiles()
        {
            Ui.Run(ui =>
            {
                string folder = Mail.Folder();
                // Only files named with the two looked-up names are listed, including one in a
                // subfolder; notes.txt is skipped, and items show the full paths that Mail.Mbox
                // returns.
                string inbox = Mail.Mbox(Path.Combine(folder, ResourceStrings.LookupString(397101979)));
                string sent = Mail.Mbox(Path.Combine(folder, "sub", ResourceStrings.LookupString(397101922)));
                Mail.Mbox(Path.Combine(folder, "notes.txt"));
                OpenFile open = ui.Own(new OpenFile());
                open.Show();
                // The folder walk is private, so it is called by reflection on a shown window.
                typeof(OpenFile).GetMethod("AddFileToList", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(open, new object[] { new DirectoryInfo(folder) });
                Assert.Equal(new[] { inbox, sent }, Ui.Get<ListView>(open, "lvwFiles").Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(t => t));
            });
        }

        [Fact]
        public void FolderScanRunsOneAtATimeAndStopsWithTheWindow()
        {
            Ui.Run(ui =>
            {
                string folder = Mail.Folder();
                // 300 subfolders make the scan long enough to act on while it is still running.
                string[] files = Enumerable.Range(0, 300).Select(i => Mail.Mbox(Path.Combine(folder, "d" + i, ResourceStrings.LookupString(397101979)))).ToArray();
                string other = Mail.Folder();
                Mail.Mbox(Path.Combine(other, ResourceStrings.LookupString(397101979)));
                OpenFile open = ui.Own(new OpenFile());
                open.Show();
                FolderBrowserDialog dialog = Ui.Get<FolderBrowserDialog>(open, "fbdFolder");
                Button scan = Ui.Get<Button>(open, "btnScanFolder");
                ListView list = Ui.Get<ListView>(open, "lvwFiles");

                ui.OnFolder(dialog, folder);
                scan.PerformClick();
                Thread first = Ui.Get<Thread>(open, "scanThread");
                // Once five files are listed, a second scan of another folder is requested
                // mid-scan; the final list must hold exactly the first folder's 300 files, so that
                // click adds nothing from the other folder.
                ui.WhenListed(list, 5, () => { ui.OnFolder(dialog, other); scan.PerformClick(); });
                ui.WaitFor(() => !first.IsAlive);
                ui.WaitForThread(open, "scanThread");
                Assert.Equal(files.OrderBy(f => f), list.Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(t => t));

                // The scan button is re-enabled only after scanning ends, and a new scan waits for
                // it.
                ui.WaitFor(() => scan.Enabled);
                int before = ui.Seen.Count;
                ui.OnFolder(dialog, folder);
                scan.PerformClick();
                // Closing the window after five files are listed must stop the scan without
                // showing any message box.
                ui.WhenListed(list, 5, open.Close);
                ui.WaitForThread(open, "scanThread");
                Assert.DoesNotContain(ui.Seen.Skip(before), s => s.StartsWith("MessageBox:"));
            });
        }

        [Fact]
        public void OpeningAFolderReplacesTheOpenedFilesForSearch()
        {
            Ui.Run(ui =>
            {
                string file = Mail.Mbox(Path.Combine(Mail.Folder(), "one." + ResourceStrings.LookupString(397101979)), Mail.Message("A <a@example.com>", "B <b@example.com>", "First", "Mon, 01 Jan 2024 10:00:00 +0000"));
                ui.On<OpenFile>(f =>
                {
                    f.AddFile(new FileInfo(file));
                    Ui.Get<CheckBox>(f, "chkAllFiles").Checked = true;
                    Ui.Click(f, "btnOk_Click");
                });
                // Opening a folder at start shows the file picker, which adds one file and
                // confirms; the search then runs on the thrBrowser thread.
                Dashboard dashboard = ui.Open(ui.Start(), Mail.Folder());
                int before = ui.Seen.Count;
                Ui.Click(dashboard, "btnSearch_Click");
                ui.WaitForThread(dashboard, "thrBrowser");
                // The first window recorded after the search click must be PathResolver.
                Assert.Equal("PathResolver", ui.Seen[before]);
            });
        }

        [Fact]
        public void ResizingRelaysTheDetailsPane()
        {
            Ui.Run(ui =>
            {
                Dashboard dashboard = ui.Start();
                // At the default size the attachments label sits at x 350; resizing to 900 by 600
                // moves it to x 180 and puts the save label at (75, 8).
                Assert.Equal(new Point(350, 16), Ui.Get<Label>(dashboard, "lblAttachments").Location);
                dashboard.Size = new Size(900, 600);
                Assert.Equal(new Point(180, 16), Ui.Get<Label>(dashboard, "lblAttachments").Location);
                Assert.Equal(new Point(75, 8), Ui.Get<Label>(dashboard, "lblSaveAttachments").Location);
            });
        }
    }
}
