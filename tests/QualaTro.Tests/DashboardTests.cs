/*
 * Drives the main window through the Ui and Mail helpers and checks the folder tree, the message
 * list and the status label. Each test opens a new temporary profile or folder with Ui.Open, which
 * answers the PathResolver dialog and waits for the thrBrowser thread. It then reads private
 * controls and fields by name. Selecting a mailbox starts the pdThread loader in the background,
 * so the tests poll the count label with WaitFor instead of asserting at once. Expected texts are
 * built from the ResourceStrings lookups just as the program builds them.
 */
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace QualaTro.Tests
{
    public class DashboardTests
    {
        /// <summary>Fails while the program still holds the file open.</summary>
        private static void AssertClosed(string file)
        {
            // FileShare.None refuses to open while any other handle on the file is still open, so
            // this throws an IOException if counting left the mbox open.
            using (new FileStream(file, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
            {
            }
        }

        [Fact]
        public void OpenBuildsTheProfileTreeWithItemCounts()
        {
            Ui.Run(ui =>
            {
                string profile = Mail.Profile();
                Dashboard dashboard = ui.Open(ui.Start(), profile);
                // Counting the Inbox while the tree is built must release the file before Open
                // returns.
                AssertClosed(Path.Combine(profile, "Mail", "Local Folders", "Inbox"));
                TreeView tree = Ui.Get<TreeView>(dashboard, "foldersTreeview");
                // Nodes flattens every level of the tree, so Sub under Inbox and the IMAP INBOX
                // are found however deep they sit.
                string[] texts = Ui.Nodes(tree.Nodes).Select(n => n.Text).ToArray();
                Assert.Contains("Inbox (3 items)", texts);
                Assert.Contains("Sub (1 items)", texts);
                Assert.Contains("INBOX (2 items)", texts);
                // The Inbox.msf beside the mailbox must not become a node.
                Assert.DoesNotContain(texts, t => t.StartsWith("Inbox.msf"));
            });
        }

        [Fact]
        public void ThunderbirdSourceListsFilesWithTheHiddenSuffixes()
        {
            Ui.Run(ui =>
            {
                string folder = Mail.Folder();
                // In the Thunderbird view a file counts as a mailbox only if its name ends in one
                // of the two looked-up suffixes; "plain" has neither, so it must not be listed.
                Mail.Mbox(Path.Combine(folder, "a" + ResourceStrings.LookupString(397101979)), Mail.Message("A <a@example.com>", "B <b@example.com>", "One", "Mon, 01 Jan 2024 10:00:00 +0000"));
                Mail.Mbox(Path.Combine(folder, "plain"), Mail.Message("A <a@example.com>", "B <b@example.com>", "Two", "Mon, 01 Jan 2024 10:00:00 +0000"));
                Mail.Mbox(Path.Combine(folder, "s" + ResourceStrings.LookupString(397101922)), Mail.Message("A <a@example.com>", "B <b@example.com>", "Three", "Mon, 01 Jan 2024 10:00:00 +0000"), Mail.Message("A <a@example.com>", "B <b@example.com>", "Four", "Mon, 01 Jan 2024 10:00:00 +0000"));
                Dashboard dashboard = ui.Open(ui.Start(), folder, thunderbird: true);
                TreeView tree = Ui.Get<TreeView>(dashboard, "foldersTreeview");
                // Only the first root's children are compared, sorted so their order in the tree
                // does not matter. The two files hold 1 and 2 messages.
                Assert.Equal(new[] { "a" + ResourceStrings.LookupString(397101979) + " (1 items)", "s" + ResourceStrings.LookupString(397101922) + " (2 items)" }, tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text).OrderBy(t => t));
                AssertClosed(Path.Combine(folder, "a" + ResourceStrings.LookupString(397101979)));

                tree.SelectedNode = Ui.Node(tree, "s" + ResourceStrings.LookupString(397101922));
                // Selecting the node starts loading in the background; the label then shows the
                // looked-up prefix followed by 2.
                ui.WaitFor(() => Ui.Get<ToolStripStatusLabel>(dashboard, "lblMessageCount").Text == ResourceStrings.LookupString(397102273) + 2);
            });
        }

        [Fact]
        public void FolderWithoutMailGivesTheMessageAndAnEmptyTree()
        {
            // CheckForIllegalCrossThreadCalls is static for the whole process. Set to true, it
            // makes any control touched from the browsing thread throw, so the message and the
            // empty tree must reach the controls through the UI thread. The finally block turns it
            // off again for the tests that follow.
            Control.CheckForIllegalCrossThreadCalls = true;
            try
            {
                Ui.Run(ui =>
                {
                    Dashboard dashboard = ui.Open(ui.Start(), Mail.Folder());
                    // Exactly one message box is allowed, and it must carry the looked-up text.
                    Assert.Equal(new[] { "MessageBox:" + ResourceStrings.LookupString(397102078) }, ui.Seen.Where(s => s.StartsWith("MessageBox:")));
                    Assert.Empty(Ui.Get<TreeView>(dashboard, "foldersTreeview").Nodes);
                });
            }
            finally
            {
                Control.CheckForIllegalCrossThreadCalls = false;
            }
        }

        [Fact]
        public void SelectingAMailboxListsAndPreviewsItsMessages()
        {
            Ui.Run(ui =>
            {
                Dashboard dashboard = ui.Open(ui.Start(), Mail.Profile());
                TreeView tree = Ui.Get<TreeView>(dashboard, "foldersTreeview");
                ListView list = Ui.Get<ListView>(dashboard, "ReadMessage");
                // StartsWith is case-sensitive, so "Inbox (" picks the Local Folders Inbox and not
                // the IMAP "INBOX".
                tree.SelectedNode = Ui.Node(tree, "Inbox (");
                ui.WaitFor(() => Ui.Get<ToolStripStatusLabel>(dashboard, "lblMessageCount").Text == ResourceStrings.LookupString(397102273) + 3);

                // Column 3 holds the subject. The third message has no Subject header and shows an
                // empty string.
                Assert.Equal(new[] { "Hello Bob", "Report", "" }, list.Items.Cast<ListViewItem>().Select(i => i.SubItems[3].Text));
                // Column 1 shows the From header whole, name and address together.
                Assert.Equal("Carol <carol@example.com>", list.Items[1].SubItems[1].Text);
                // Only the second row gets image 1; that message is the unread one with an
                // attachment.
                Assert.Equal(new[] { 0, 1, 0 }, list.Items.Cast<ListViewItem>().Select(i => i.ImageIndex));

                list.Items[1].Selected = true;
                // Selecting a row fills the preview asynchronously, so the test waits on the
                // subject label before reading the others.
                ui.WaitFor(() => Ui.Get<Label>(dashboard, "lblSubject").Text == ResourceStrings.LookupString(397101475) + "Report");
                // The From label in the preview holds the display name alone, after its looked-up
                // prefix.
                Assert.Equal(ResourceStrings.LookupString(397101526) + "Carol", Ui.Get<Label>(dashboard, "lblMailFrom").Text);
                ListView attachments = Ui.Get<ListView>(dashboard, "lstMailAttachments");
                Assert.Equal("report.pdf", attachments.Items.Cast<ListViewItem>().Single().Text);
                Assert.Equal(12, attachments.Items[0].ImageIndex);
            });
        }

        [Fact]
        public void LoadingStopsWhenAnotherMailboxIsSelectedOrAReadFails()
        {
            Ui.Run(ui =>
            {
                string folder = Mail.Folder();
                // Five hundred messages make loading last long enough to be interrupted.
                Mail.Mbox(Path.Combine(folder, "Big"), Enumerable.Range(0, 500).Select(i => Mail.Message("A <a@example.com>", "B <b@example.com>", "Big " + i, "Mon, 01 Jan 2024 10:00:00 +0000")).ToArray());
                Mail.Mbox(Path.Combine(folder, "Small"), Mail.Message("A <a@example.com>", "B <b@example.com>", "Small one", "Mon, 01 Jan 2024 10:00:00 +0000"),
                    Mail.Message("A <a@example.com>", "B <b@example.com>", "Small two", "Mon, 01 Jan 2024 11:00:00 +0000"));
                Dashboard dashboard = ui.Open(ui.Start(), folder);
                TreeView tree = Ui.Get<TreeView>(dashboard, "foldersTreeview");
                ListView list = Ui.Get<ListView>(dashboard, "ReadMessage");
                ToolStripStatusLabel count = Ui.Get<ToolStripStatusLabel>(dashboard, "lblMessageCount");

                tree.SelectedNode = Ui.Node(tree, "Big (");
                // The sleep lets the Big loader start, so pdThread holds that loader and not an
                // earlier thread.
                Thread.Sleep(200);
                Thread first = Ui.Get<Thread>(dashboard, "pdThread");
                tree.SelectedNode = Ui.Node(tree, "Small (");
                // Selecting another mailbox must end the running loader; Join gives it five
                // seconds.
                Assert.True(first.Join(5000), "the first mailbox's loader still runs");
                ui.WaitFor(() => count.Text == ResourceStrings.LookupString(397102273) + 2);
                // Only Small's two rows remain, in file order; none of Big's rows are left over.
                Assert.Equal(new[] { "Small one", "Small two" }, list.Items.Cast<ListViewItem>().Select(i => i.SubItems[3].Text));

                // The file fails to read part way through the mailbox.
                tree.SelectedNode = Ui.Node(tree, "Big (");
                // Once five rows are listed, the stream inside the loader's newReader is disposed,
                // so the next read fails part way through the file.
                ui.WhenListed(list, 5, () => Ui.Get<Stream>(Ui.Get<object>(dashboard, "newReader"), "stream").Dispose());
                ui.WaitForThread(dashboard, "pdThread");
                // After a failed read the loader keeps what it listed. The count label must match
                // the rows shown, there must be between 1 and 499 of them, and every subject must
                // be distinct, so no message is listed twice.
                Assert.Equal(ResourceStrings.LookupString(397102273) + list.Items.Count, count.Text);
                Assert.InRange(list.Items.Count, 1, 499);
                Assert.Equal(list.Items.Count, list.Items.Cast<ListViewItem>().Select(i => i.SubItems[3].Text).Distinct().Count());
            });
        }

        [Fact]
        public void FileThatIsNoMboxCountsNothingAndListsNothing()
        {
            Ui.Run(ui =>
            {
                string folder = Mail.Folder();
                // A text file with no "From " separator line, so it holds no mbox message.
                File.WriteAllText(Path.Combine(folder, "notes.txt"), "no mail here\n");
                Dashboard dashboard = ui.Open(ui.Start(), folder);
                TreeView tree = Ui.Get<TreeView>(dashboard, "foldersTreeview");
                // Such a file is still listed as a mailbox, with 0 items.
                tree.SelectedNode = Ui.Node(tree, "notes.txt (0 items)");
                ui.WaitFor(() => Ui.Get<ToolStripStatusLabel>(dashboard, "lblMessageCount").Text == ResourceStrings.LookupString(397102273) + 0);
                Assert.Empty(Ui.Get<ListView>(dashboard, "ReadMessage").Items);
            });
        }
    }
}
