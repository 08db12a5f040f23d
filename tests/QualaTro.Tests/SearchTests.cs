/*
 * Checks the MboxSearchForm opened over the main window's folder tree. Each search ticks mailboxes
 * in the form's own tree, sets one criterion through its radio button and input box, and calls
 * btnStart_Click. It then waits for the threadSearchInMBox worker to end before it reads the
 * result list. The expected subjects follow from the Profile fixture: Inbox (days 1, 2 and 4), Sub
 * (day 5) and INBOX (days 6 and 7). Results are sorted before they are compared, because mailbox
 * order is not asserted.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace QualaTro.Tests
{
    public class SearchTests
    {
        /// <summary>Shows the search window over the main window's tree, as its Search button does.</summary>
        private static MboxSearchForm Search(Ui ui, Dashboard dashboard)
        {
            // Own marks the window as the test's own, so the Ui timer does not answer it with
            // Cancel. FileFolder is read from the main window's private field.
            MboxSearchForm search = ui.Own(new MboxSearchForm(Ui.Get<TreeView>(dashboard, "foldersTreeview"), Ui.Get<string>(dashboard, "FileFolder")));
            search.Show();
            return search;
        }

        /// <summary>Runs one search with the given criterion and gives the subjects listed, sorted.</summary>
        private static string[] Find(Ui ui, MboxSearchForm search, string criterion, Action<MboxSearchForm> set = null)
        {
            Ui.Get<RadioButton>(search, criterion).Checked = true;
            set?.Invoke(search);
            Ui.Click(search, "btnStart_Click");
            ui.WaitForThread(search, "threadSearchInMBox");
            // Column 3 holds the subject; sorting makes the comparison independent of search
            // order.
            return Ui.Get<ListView>(search, "listViewResults").Items.Cast<ListViewItem>().Select(i => i.SubItems[3].Text).OrderBy(t => t).ToArray();
        }

        private static void Text(MboxSearchForm search, string box, string text)
        {
            Ui.Get<TextBox>(search, box).Text = text;
        }

        /// <summary>Sets the date box that the checked option enables.</summary>
        private static void Date(MboxSearchForm search, int day)
        {
            // Single throws unless exactly one picker is enabled, which is the one the checked
            // option turns on. The time is noon on the given day.
            Ui.Get<SplitContainer>(search, "splitContainer1").Panel2.Controls.OfType<DateTimePicker>().Single(p => p.Enabled).Value = new DateTime(2024, 1, day, 12, 0, 0);
        }

        /// <summary>The option that shows the given label.</summary>
        private static string Labelled(MboxSearchForm search, string label)
        {
            return Ui.Get<SplitContainer>(search, "splitContainer1").Panel2.Controls.OfType<RadioButton>().Single(r => r.Text == label).Name;
        }

        /// <summary>Every criterion of both views' searches, over Inbox (3), Sub (1) and INBOX (2) or the same files by name.</summary>
        private static void FindsByEveryCriterion(Ui ui, MboxSearchForm search)
        {
            // For "bob" in To, the messages to that name are Hello Bob and the one without a
            // subject in Inbox, plus Sub mail; Report and the INBOX messages go to others.
            Assert.Equal(new[] { "", "Hello Bob", "Sub mail" }, Find(ui, search, "rdoToClicked", s => Text(s, "txtToName", "bob")));
            Assert.Equal(new[] { "Hello Bob", "Imap one" }, Find(ui, search, "rdoFromClicked", s => Text(s, "txtFromName", "hank")));
            // For "b" in Subject, Hello Bob matches in both Inbox and INBOX, and Sub mail matches
            // too; Report and "Imap one" have no b.
            Assert.Equal(new[] { "Hello Bob", "Hello Bob", "Sub mail" }, Find(ui, search, "rdoSubjectClicked", s => Text(s, "txtSubject", "b")));
            // Before day 3 at noon leaves the messages of days 1 and 2.
            Assert.Equal(new[] { "Hello Bob", "Report" }, Find(ui, search, Labelled(search, "Arrived before"), s => Date(s, 3)));
            // From day 4 on gives the unnamed message (day 4), Sub mail (5), Imap one (6) and the
            // IMAP Hello Bob (7).
            Assert.Equal(new[] { "", "Hello Bob", "Imap one", "Sub mail" }, Find(ui, search, Labelled(search, "On or After Date"), s => Date(s, 4)));
            Assert.Equal(new[] { "Report" }, Find(ui, search, "rdoSameClicked", s => Date(s, 2)));
            // Report is the only message with an attachment.
            Assert.Equal(new[] { "Report" }, Find(ui, search, "rdoAttachClicked"));
            Assert.Equal(3, Ui.Get<ListView>(search, "listViewResults").Items[0].ImageIndex);
            // The message box text starts with the result count, 1, followed by the looked-up
            // text.
            Assert.Contains("MessageBox:1" + ResourceStrings.LookupString(397114924), ui.Seen);
        }

        [Fact]
        public void ProfileViewSearchesTickedMailboxes()
        {
            Ui.Run(ui =>
            {
                MboxSearchForm search = Search(ui, ui.Open(ui.Start(), Mail.Profile()));
                Ui.Get<TreeView>(search, "treeViewFolder").Nodes[0].Checked = true;
                FindsByEveryCriterion(ui, search);
            });
        }

        [Fact]
        public void ThunderbirdViewSearchesTickedMailboxes()
        {
            Ui.Run(ui =>
            {
                string profile = Mail.Profile();
                string folder = Mail.Folder();
                foreach (string file in new[] { "Mail/Local Folders/Inbox", "Mail/Local Folders/Inbox.sbd/Sub", "ImapMail/imap.example.com/INBOX" })
                {
                    // Sub is copied with the second suffix and the other two with the first, so
                    // all three are listed in the Thunderbird view.
                    File.Copy(Path.Combine(profile, file), Path.Combine(folder, Path.GetFileName(file) + ResourceStrings.LookupString(file.EndsWith("Sub") ? 397101922 : 397101979)));
                }
                MboxSearchForm search = Search(ui, ui.Open(ui.Start(), folder, thunderbird: true));
                Ui.Get<TreeView>(search, "treeViewFolder").Nodes[0].Checked = true;
                Assert.Equal(new[] { "", "Hello Bob", "Sub mail" }, Find(ui, search, "rdoToClicked", s => Text(s, "txtToName", "bob")));
                Assert.Equal(new[] { "Report" }, Find(ui, search, "rdoAttachClicked"));
            });
        }

        [Fact]
        public void ProfileViewOpensAMailboxWhoseSubfolderAloneIsTicked()
        {
            Ui.Run(ui =>
            {
                MboxSearchForm search = Search(ui, ui.Open(ui.Start(), Mail.Profile()));
                // Ticking only Sub still finds Inbox's Hello Bob but not INBOX's, so the parent
                // mailbox of the ticked subfolder is searched too.
                Ui.Node(Ui.Get<TreeView>(search, "treeViewFolder"), "Sub (").Checked = true;
                Assert.Equal(new[] { "Hello Bob", "Sub mail" }, Find(ui, search, "rdoSubjectClicked", s => Text(s, "txtSubject", "b")));
            });
        }

        [Fact]
        public void StartingAgainReplacesTheRunningSearch()
        {
            Ui.Run(ui =>
            {
                string profile = Mail.Profile();
                // Three hundred messages keep the first search running while Start is clicked
                // again.
                Mail.Mbox(Path.Combine(profile, "Mail", "Local Folders", "Big"), Enumerable.Range(0, 300).Select(i => Mail.Message("A <a@example.com>", "B <b@example.com>", "Big " + i, "Mon, 01 Jan 2024 10:00:00 +0000")).ToArray());
                MboxSearchForm search = Search(ui, ui.Open(ui.Start(), profile));
                Ui.Get<TreeView>(search, "treeViewFolder").Nodes[0].Checked = true;
                Ui.Get<RadioButton>(search, "rdoSubjectClicked").Checked = true;
                Text(search, "txtSubject", "big ");
                Ui.Click(search, "btnStart_Click");
                Thread first = Ui.Get<Thread>(search, "threadSearchInMBox");
                Ui.Click(search, "btnStart_Click");
                // The second Start must end the first worker before its own finishes.
                ui.WaitFor(() => !first.IsAlive);
                ui.WaitForThread(search, "threadSearchInMBox");
                // There are 300 results, not 600, in both the list and lstMapi, so starting again
                // cleared the first run's results.
                Assert.Equal(300, Ui.Get<ListView>(search, "listViewResults").Items.Count);
                Assert.Equal(300, Ui.Get<System.Collections.Generic.List<Aspose.Email.Mapi.MapiMessage>>(search, "lstMapi").Count);
            });
        }

        [Fact]
        public void SearchWithoutTicksOrCriteriaGivesTheirMessages()
        {
            Ui.Run(ui =>
            {
                MboxSearchForm search = Search(ui, ui.Open(ui.Start(), Mail.Profile()));
                // The first click comes with nothing ticked, the second with a tick but no
                // criterion; the two message boxes must appear in that order.
                Ui.Click(search, "btnStart_Click");
                Ui.Get<TreeView>(search, "treeViewFolder").Nodes[0].Checked = true;
                Ui.Click(search, "btnStart_Click");
                Assert.Equal(new[] { "MessageBox:" + ResourceStrings.LookupString(397115022), "MessageBox:" + ResourceStrings.LookupString(397114963) }, ui.Seen.Where(s => s.StartsWith("MessageBox:")));
            });
        }

        [Fact]
        public void ResultsConvertOpenAndClear()
        {
            Ui.Run(ui =>
            {
                MboxSearchForm search = Search(ui, ui.Open(ui.Start(), Mail.Profile()));
                Ui.Get<TreeView>(search, "treeViewFolder").Nodes[0].Checked = true;
                // "hello" matches the Hello Bob in Inbox and the one in INBOX.
                Find(ui, search, "rdoSubjectClicked", s => Text(s, "txtSubject", "hello"));
                Ui.Get<CheckBox>(search, "checkBoxSelectAll").Checked = true;
                string output = Mail.Folder();
                ui.On<ExportForm>(f =>
                {
                    Ui.Get<ComboBox>(f, "cmbFormat").SelectedIndex = 1;
                    Ui.Get<TextBox>(f, "txtFolder").Text = output;
                    Ui.Click(f, "btnConvert_Click");
                });
                Ui.Click(search, "btnConvert_Click");
                // The two exports share a subject, so the second is written with " (1)".
                Assert.Equal(new[] { "Hello Bob (1).eml", "Hello Bob.eml" }, Directory.GetFiles(output).Select(Path.GetFileName).OrderBy(n => n));

                ListView results = Ui.Get<ListView>(search, "listViewResults");
                results.Items[1].Selected = true;
                string window = null;
                ui.On<MessageViewForm>(f => { window = Ui.Get<Label>(f, "_subject").Text; f.Close(); });
                // Click passes a left-button double-click MouseEventArgs, because this handler
                // takes one.
                Ui.Click(search, "listViewResults_MouseDoubleClick");
                Assert.Equal(ResourceStrings.LookupString(397101475) + "Hello Bob", window);

                Ui.Click(search, "saveAsMSGToolStripMenuItem_Click");
                // Saving as MSG stops at the demo notice while the licence reports a demo.
                Assert.Equal("DemoNoticeDialog", ui.Seen.Last());

                Ui.Click(search, "btnUnStart_Click");
                // The message box reports the 2 results, after their count.
                Assert.Equal("MessageBox:2" + ResourceStrings.LookupString(397114924), ui.Seen.Last());

                Ui.Click(search, "btnClear_Click");
                Assert.Empty(results.Items);
                Assert.Equal("", Ui.Get<TextBox>(search, "txtSubject").Text);
            });
        }
    }
}
