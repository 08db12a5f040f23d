/*
 * Searches mailbox files that the user ticks in a copy of a caller's folder tree, using one filter
 * chosen by radio button, and lists the matching messages. Clicking btnStart starts RunSearch on a
 * worker thread. RunSearch clears the old results, then searchMails takes one of two walks. One
 * walk uses node Names, with isMailStoreNode and the search...InFolder methods; the other uses
 * node Tags, through expandNode and the search...InMailbox methods. Each match goes into lstMapi
 * and, through CreateListItem on the UI thread, into listViewResults and lstMapiItems, so a row's
 * position also indexes those lists. Results can be opened, passed to ExportForm, or saved one at
 * a time from the context menu, which is gated by the license.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using TreeksLicensingLibrary2.EasyIntegration;

using Aspose.Email;
using Aspose.Email.Mapi;
using Aspose.Email.Storage.Mbox;

/// <summary>
/// State here is shared between the UI thread and the search worker. The worker reads the radio
/// buttons, text boxes, date pickers and tree nodes directly and appends to lstMapi from its own
/// thread. Its changes to listViewResults, the spinner and btnUnStart go through Invoke.
/// </summary>
public sealed class MboxSearchForm : Form
{
    #region Variables Declaration

    /// <summary>
    /// Holds the most recent search worker. btnStart_Click, btnClear_Click and btnUnStart_Click
    /// call Abort on it whenever it is set. It is not set back to null when a search finishes, so
    /// those stop paths also reach Abort for a worker that has already ended.
    /// </summary>
    private System.Threading.Thread threadSearchInMBox;
    /// <summary>
    /// Captured once in the constructor and handed to MessageViewForm. The save handlers do not use
    /// it; they read licenseInterface.MyLicense again on each click.
    /// </summary>
    private bool isDemoMode = false;
    /// <summary>
    /// Every matched message in match order, appended by the search methods on the worker thread.
    /// The save handlers index it by the position of the selected row, and clearResults empties it
    /// at the start of each RunSearch.
    /// </summary>
    private List<MapiMessage> lstMapi = new List<MapiMessage>();
    /// <summary>
    /// Filled only by CreateListItem, one entry per row added to listViewResults. Row positions
    /// index it directly; double-click and convert rely on this.
    /// </summary>
    private List<MapiMessage> lstMapiItems = new List<MapiMessage>();
    private int intExpanded = 0;
    private string strView = string.Empty;
    /// <summary>
    /// Built once per form from the public key image and a looked-up string. The constructor and
    /// each save handler read MyLicense from it.
    /// </summary>
    private TLLInterface licenseInterface = new TLLInterface(ResourceImages.LicensePublicKey(), ResourceStrings.LookupString(397099150));
    /// <summary>
    /// Result flag for getIsMarked, which can set it to true but never back to false. Every caller
    /// therefore resets it, calls getIsMarked, and reads it right away. expandNode reuses the same
    /// field on the worker thread.
    /// </summary>
    private bool isMarked = false;
    
    /// <summary>
    /// Each of these is replaced by '-' when a subject becomes the default save name. For example,
    /// "Re: [x]" becomes "Re- -x-": the colon and both brackets are replaced, while the spaces
    /// stay.
    /// </summary>
    char[] invalidCharacters = { '\\', '/', ':', '*', '?', '"', '<', '>', '|', '[', ']', '^', '`', '~', '\t', '\n' };
    
    private SplitContainer splitContainer1;

    /// <summary>
    /// Holds the clone made in the constructor and shows check boxes. AfterCheck pushes each tick
    /// down to all descendants, and both search walks read Checked from these nodes.
    /// </summary>
    private TreeView treeViewFolder;

    private RadioButton rdoSubjectClicked;
    private TextBox txtToName;
    private TextBox txtFromName;
    private TextBox txtSubject;
    private RadioButton rdoBeforeClicked;
    private RadioButton rdoSameClicked;
    private DateTimePicker dateTimePickersameclicked;
    private Button btnStart;
    private RadioButton rdoToClicked;
    private RadioButton rdoAfterClicked;
    private DateTimePicker dateTimePickerafterclicked;
    private Button btnUnStart;
    private RadioButton rdoFromClicked;
    private Button btnClear;
    private DateTimePicker dateTimePickerbeforeclicked;
    private RadioButton rdoAttachClicked;
    private ListView listViewResults;
    private ColumnHeader columnHeader1;
    private ColumnHeader columnHeader2;
    private ColumnHeader columnHeader3;
    private ColumnHeader columnHeader4;
    private ColumnHeader columnHeader5;
    private Button btnExit;
    private Button btnConvert;
    private CheckBox checkBoxSelectAll;
    private ImageList imageList1;
    private PictureBox picLoading;
    private ContextMenuStrip resultsContextMenuStrip;
    private ToolStripMenuItem saveAsMSGToolStripMenuItem;
    private ToolStripMenuItem saveAsEMLToolStripMenuItem;
    private ToolStripMenuItem saveAsTXTToolStripMenuItem;
    private ToolStripMenuItem saveAsHTMLToolStripMenuItem;
    private ToolStripMenuItem saveAsMHTMLToolStripMenuItem;
    private SaveFileDialog saveFileDialog1;
    private ImageList imageList2;

    private System.ComponentModel.IContainer components = null;
    #endregion
    #region ~ MboxSearchForm
    /// <summary>
    /// The caller's root node is cloned, so ticking boxes here never changes the caller's tree.
    /// View chooses the search path in searchMails: the Thunderbird view (the value Dashboard sets,
    /// ResourceStrings.LookupString(397101577)) walks ticked nodes by Name, and anything else goes
    /// through expandNode.
    /// </summary>
    public MboxSearchForm(TreeView treeView, string View)
    {
        // Must run first, because treeViewFolder and every other control used below are created in
        // InitializeComponent.
        InitializeComponent();
        strView = View;
        
        if (strView == ResourceStrings.LookupString(397101577))
        {
            this.treeViewFolder.Nodes.Add((TreeNode)treeView.Nodes[0].Clone());
        }
        else
        {
            // In any view other than the one tested above, the caller's root node must clone to a
            // TextTreeNode; otherwise the cast throws out of the constructor. Only the root's
            // clone is added, so the caller's tree is not changed by later ticks.
            this.treeViewFolder.Nodes.Add((TreeNode)(TextTreeNode)treeView.Nodes[0].Clone());
        }

        if (treeViewFolder.Nodes.Count > 0)
        {
            // Expands every branch so that nested mailboxes can be ticked without opening them by
            // hand, then scrolls back so the root is in view.
            treeViewFolder.ExpandAll();
            treeViewFolder.Nodes[0].EnsureVisible();
        }

        // Read once here, so a license change after the form opens does not reach the
        // MessageViewForm instances opened by double-click.
        isDemoMode = licenseInterface.MyLicense.IsDemo;
    }
    #endregion

    #region btnStart_MouseHover ~
    /// <summary>
    /// Each MouseHover and MouseLeave pair swaps a blue background with white text for a white
    /// background with blue text. The designer starts these buttons Navy with white text, so a
    /// button looks different before its first hover than after it.
    /// </summary>
    private void btnStart_MouseHover(object sender, EventArgs e)
    {
        btnStart.BackColor = Color.FromArgb(67, 130, 197);
        btnStart.ForeColor = Color.White;
    }
    #endregion

    #region btnStart_MouseLeave ~
    private void btnStart_MouseLeave(object sender, EventArgs e)
    {
        btnStart.BackColor = Color.White;
        btnStart.ForeColor = Color.FromArgb(67, 130, 197);
    }
    #endregion

    #region btnStart_Click ~
    private void btnStart_Click(object sender, EventArgs e)
    {
        // Disabled only while this handler runs; the last line enables it again on every path,
        // including when the worker has just started. Clicking again during a search therefore
        // aborts the running worker and starts a new one.
        btnStart.Enabled = false;

        isMarked = false;

        // Nodes[0] is typed TreeNode, so this picks the TreeNode overload whatever the node's
        // runtime type. isMarked is set only if the root or some node below it is ticked.
        getIsMarked(this.treeViewFolder.Nodes[0]);

        if (isMarked == false)
        {
            MessageBox.Show(ResourceStrings.LookupString(397115022), ResourceStrings.LookupString(397102019), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        else if (txtToName.Text == string.Empty && txtFromName.Text == string.Empty && txtSubject.Text == string.Empty && rdoBeforeClicked.Checked == false && rdoAfterClicked.Checked == false && rdoSameClicked.Checked == false && rdoAttachClicked.Checked == false)
        {
            MessageBox.Show(ResourceStrings.LookupString(397114963), ResourceStrings.LookupString(397102019), MessageBoxButtons.OK, MessageBoxIcon.Information);
            btnStart.Enabled = true;
        }
        else
        {
            
            // The search runs on its own thread so the form keeps responding; controls are changed
            // from it only through Invoke. It is a foreground thread, so a running search keeps
            // the process alive after the form closes. A search still running is stopped first,
            // so only one worker fills the rows and the message lists.
            if (threadSearchInMBox != null)
            {
                threadSearchInMBox.Abort();
            }
            // Enabled for the life of the worker. RunSearch disables it again through
            // disablebtnUnStart once searchMails returns.
            btnUnStart.Enabled = true;
            threadSearchInMBox = new Thread(new ThreadStart(RunSearch));
            threadSearchInMBox.Start();
          
        }
        btnStart.Enabled = true;
    }
    #endregion

    /// <summary>
    /// Runs on the worker thread in a fixed order: clear the old results, search, disable the stop
    /// button, then report the number of rows. Each Invoke waits for the UI thread, so every row
    /// has been added before Items.Count is read. An abort or any other exception lands in the
    /// empty catch, so an aborted search shows no summary from here; btnUnStart_Click shows its
    /// own.
    /// </summary>
    public void RunSearch()
    {
        try
        {
            // Clears the rows and both message lists in one UI-thread step before any new match
            // arrives. Row positions and list indexes then start again at zero together.
            this.Invoke(new MethodInvoker(delegate() { clearResults(); }));
            searchMails();
            this.Invoke(new MethodInvoker(delegate() { disablebtnUnStart(); }));

            if (listViewResults.Items.Count > 0)
            {
                // The count is joined in front of a looked-up suffix. The box is shown from the
                // worker thread, so it has no owner window.
                MessageBox.Show((listViewResults.Items.Count) + ResourceStrings.LookupString(397114924), ResourceStrings.LookupString(397106508), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBox.Show(ResourceStrings.LookupString(397114901), ResourceStrings.LookupString(397106508), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        catch (Exception)
        {

        }
    }

    #region // >> Search in Mail Box
    private void searchMails(){
        try
        {
            // The Name-based branch shows the spinner once for the whole walk. The other branch
            // leaves the spinner to expandNode, which shows it per mailbox.
            if (strView == ResourceStrings.LookupString(397101577))
            {
                this.Invoke(new MethodInvoker(showPicLoadingInStart));

                // The seven radios share one panel, so WinForms keeps at most one of them checked,
                // and rdoToClicked starts checked. Each branch still tests all seven, and if none
                // matches, no file is read and the spinner is only flashed.
                if (rdoToClicked.Checked == true && rdoFromClicked.Checked == false && rdoSubjectClicked.Checked == false && rdoBeforeClicked.Checked == false && rdoAfterClicked.Checked == false && rdoSameClicked.Checked == false && rdoAttachClicked.Checked == false)
                {
                    // Each InFolder method walks the children of the node it is given, so the root
                    // itself is never tested as a mailbox file.
                    searchToInFolder(this.treeViewFolder.Nodes[0]);
                }
                else if (rdoToClicked.Checked == false && rdoFromClicked.Checked == true && rdoSubjectClicked.Checked == false && rdoBeforeClicked.Checked == false && rdoAfterClicked.Checked == false && rdoSameClicked.Checked == false && rdoAttachClicked.Checked == false)
                {
                    searchFromInFolder(this.treeViewFolder.Nodes[0]);
                }
                else if (rdoToClicked.Checked == false && rdoFromClicked.Checked == false && rdoSubjectClicked.Checked == true && rdoBeforeClicked.Checked == false && rdoAfterClicked.Checked == false && rdoSameClicked.Checked == false && rdoAttachClicked.Checked == false)
                {
                    searchSubjectInFolder(this.treeViewFolder.Nodes[0]);
                }
                else if (rdoToClicked.Checked == false && rdoFromClicked.Checked == false && rdoSubjectClicked.Checked == false && rdoBeforeClicked.Checked == true && rdoAfterClicked.Checked == false && rdoSameClicked.Checked == false && rdoAttachClicked.Checked == false)
                {
                    searchBeforeDateInFolder(this.treeViewFolder.Nodes[0]);
                }
                else if (rdoToClicked.Checked == false && rdoFromClicked.Checked == false && rdoSubjectClicked.Checked == false && rdoBeforeClicked.Checked == false && rdoAfterClicked.Checked == true && rdoSameClicked.Checked == false && rdoAttachClicked.Checked == false)
                {
                    searchAfterDateInFolder(this.treeViewFolder.Nodes[0]);
                }
                else if (rdoToClicked.Checked == false && rdoFromClicked.Checked == false && rdoSubjectClicked.Checked == false && rdoBeforeClicked.Checked == false && rdoAfterClicked.Checked == false && rdoSameClicked.Checked == true && rdoAttachClicked.Checked == false)
                {
                    searchSameDateInFolder(this.treeViewFolder.Nodes[0]);
                }
                else if (rdoToClicked.Checked == false && rdoFromClicked.Checked == false && rdoSubjectClicked.Checked == false && rdoBeforeClicked.Checked == false && rdoAfterClicked.Checked == false && rdoSameClicked.Checked == false && rdoAttachClicked.Checked == true)
                {
                    searchAttachmentInFolder(this.treeViewFolder.Nodes[0]);
                }
                this.Invoke(new MethodInvoker(hidePicLoadingInStart));                
            }
            else
            {
                // expandNode is first applied to the root's grandchildren. The root and its direct
                // children are treated only as containers on this path and are never opened
                // themselves.
                foreach (TreeNode node in this.treeViewFolder.Nodes[0].Nodes)
                {
                    foreach (TreeNode child in node.Nodes)
                    {
                        expandNode(child);
                    }

                }
            }
        }
        catch (Exception)
        {
        }
    }
    #endregion

    #region CreateListItem ~
    /// <summary>
    /// Within this form it is called only inside the search methods' Invoke delegates. It therefore
    /// runs on the UI thread, and lstMapiItems changes there in step with the Items.Add that takes
    /// the returned row.
    /// </summary>
    public System.Windows.Forms.ListViewItem CreateListItem(MapiMessage iMapiMessage)
    {
        // Added before the try so every returned row has exactly one entry here, even when filling
        // the columns throws. Row i of listViewResults and entry i of this list then refer to the
        // same message.
        lstMapiItems.Add(iMapiMessage);

        // The row's own Text stays empty, so the narrow first column shows only the icon. The four
        // sub-items below fill From, To(Name), Subject(Name) and DateTime in that order.
        System.Windows.Forms.ListViewItem item = new System.Windows.Forms.ListViewItem();

        try
        {
            // The four branches cover every read/attachment combination, so exactly one sets the
            // icon. The index points into imageList1, whose keys 0 to 3 are normal, normal with
            // attachment, unread, and unread with attachment. For example, an unread message with
            // an attachment gets 3.
            if (iMapiMessage.Flags.HasFlag(MapiMessageFlags.MSGFLAG_READ) && !iMapiMessage.Flags.HasFlag(MapiMessageFlags.MSGFLAG_HASATTACH))
            {
                item.ImageIndex = 0;
            }
            else if (iMapiMessage.Flags.HasFlag(MapiMessageFlags.MSGFLAG_READ) && iMapiMessage.Flags.HasFlag(MapiMessageFlags.MSGFLAG_HASATTACH))
            {
                item.ImageIndex = 1;
            }
            else if (!iMapiMessage.Flags.HasFlag(MapiMessageFlags.MSGFLAG_READ) && !iMapiMessage.Flags.HasFlag(MapiMessageFlags.MSGFLAG_HASATTACH))
            {
                item.ImageIndex = 2;
            }
            else if (!iMapiMessage.Flags.HasFlag(MapiMessageFlags.MSGFLAG_READ) && iMapiMessage.Flags.HasFlag(MapiMessageFlags.MSGFLAG_HASATTACH))
            {
                item.ImageIndex = 3;
            }

            // The sender column reads "Name(address)". A null name or address shows as nothing
            // inside the concatenation.
            item.SubItems.Add(iMapiMessage.SenderName + "(" + iMapiMessage.SenderEmailAddress + ")");
            // Recipients[0] throws when a message has no recipients. The catch then returns the
            // row with only the sender column filled, and the icon already set.
            item.SubItems.Add(iMapiMessage.DisplayTo.ToString() + "(" + iMapiMessage.Recipients[0].EmailAddress + ")");
            item.SubItems.Add(iMapiMessage.Subject);
            // Formatted with the current culture's long date and long time patterns, the same
            // pattern the same-date filter compares against.
            item.SubItems.Add(iMapiMessage.DeliveryTime.ToLongDateString() + " " + iMapiMessage.DeliveryTime.ToLongTimeString());
        }
        catch (Exception)
        {

        }

        // Returned even after an exception, so every call still yields exactly one row to match
        // its one lstMapiItems entry.
        return item;
    }
    #endregion

    #region expandNode ~
    /// <summary>
    /// Searches the files below iTreeNode when it or a descendant is ticked. Nodes whose Name
    /// equals the looked-up container name are only descended into. Nodes tagged as mailboxes the
    /// way Dashboard tags them (ResourceStrings.LookupString(397101979)) are opened and searched
    /// with the filter chosen by the radio buttons.
    /// </summary>
    private void expandNode(TreeNode iTreeNode)
    {
        try
        {
            isMarked = false;
            // Each call re-walks its own subtree, because iTreeNode is typed TreeNode and uses the
            // TreeNode overload. A node is processed when it or any descendant is ticked. So an
            // unticked mailbox-tagged node whose child is ticked is still opened and searched.
            getIsMarked(iTreeNode);

            if (isMarked)
            {
                // Container nodes are matched by Name and never opened; the walk goes straight
                // into their children.
                if (iTreeNode.Name == ResourceStrings.LookupString(397101268))
                {
                    if (iTreeNode.Nodes.Count > 0)
                    {
                        foreach (TreeNode node in iTreeNode.Nodes)
                        {
                            expandNode(node);
                        }
                    }
                }
                else
                {
                    // A null Tag throws here. The outer catch then skips this node's file and its
                    // whole subtree, and the walk continues with the caller's next sibling.
                    if (iTreeNode.Tag.ToString() == ResourceStrings.LookupString(397101979))
                    {
                        // On this path the file path comes from ToolTipText, not Name as in the
                        // InFolder methods.
                        FileStream fs = new FileStream(iTreeNode.ToolTipText, FileMode.Open, FileAccess.Read);

                        MboxrdStorageReader mboxReader = new MboxrdStorageReader(fs, false);

                        // Shown before and hidden after each opened mailbox, so the spinner
                        // flickers between files rather than staying up for the whole search.
                        this.Invoke(new MethodInvoker(showPicLoadingAfterSearch));

                        if (rdoToClicked.Checked == true && rdoFromClicked.Checked == false && rdoSubjectClicked.Checked == false && rdoBeforeClicked.Checked == false && rdoAfterClicked.Checked == false && rdoSameClicked.Checked == false && rdoAttachClicked.Checked == false)
                        {
                            searchToInMailbox(mboxReader);
                        }
                        else if (rdoToClicked.Checked == false && rdoFromClicked.Checked == true && rdoSubjectClicked.Checked == false && rdoBeforeClicked.Checked == false && rdoAfterClicked.Checked == false && rdoSameClicked.Checked == false && rdoAttachClicked.Checked == false)
                        {
                            searchFromInMailbox(mboxReader);
                        }
                        else if (rdoToClicked.Checked == false && rdoFromClicked.Checked == false && rdoSubjectClicked.Checked == true && rdoBeforeClicked.Checked == false && rdoAfterClicked.Checked == false && rdoSameClicked.Checked == false && rdoAttachClicked.Checked == false)
                        {
                            searchSubjectInMailbox(mboxReader);
                        }
                        else if (rdoToClicked.Checked == false && rdoFromClicked.Checked == false && rdoSubjectClicked.Checked == false && rdoBeforeClicked.Checked == true && rdoAfterClicked.Checked == false && rdoSameClicked.Checked == false && rdoAttachClicked.Checked == false)
                        {
                            searchBeforeDateInMailbox(mboxReader);
                        }
                        else if (rdoToClicked.Checked == false && rdoFromClicked.Checked == false && rdoSubjectClicked.Checked == false && rdoBeforeClicked.Checked == false && rdoAfterClicked.Checked == true && rdoSameClicked.Checked == false && rdoAttachClicked.Checked == false)
                        {
                            searchAfterDateInMailbox(mboxReader);
                        }
                        else if (rdoToClicked.Checked == false && rdoFromClicked.Checked == false && rdoSubjectClicked.Checked == false && rdoBeforeClicked.Checked == false && rdoAfterClicked.Checked == false && rdoSameClicked.Checked == true && rdoAttachClicked.Checked == false)
                        {
                            searchSameDateInMailbox(mboxReader);
                        }
                        else if (rdoToClicked.Checked == false && rdoFromClicked.Checked == false && rdoSubjectClicked.Checked == false && rdoBeforeClicked.Checked == false && rdoAfterClicked.Checked == false && rdoSameClicked.Checked == false && rdoAttachClicked.Checked == true)
                        {
                            searchAttachmentInMailbox(mboxReader);
                        }
                        // Runs after the chosen filter has read to the end of the file or stopped
                        // on an exception, since each filter method catches its own errors.
                        fs.Close();

                        this.Invoke(new MethodInvoker(hidePicLoadingAfterSearch));                    
                    }

                    // Children are visited after this node's own file, so results appear in
                    // depth-first order with a parent's messages before its descendants'.
                    if (iTreeNode.Nodes.Count > 0)
                    {
                        foreach (TreeNode node in iTreeNode.Nodes)
                        {
                            expandNode(node);
                        }
                    }
                }
            }
        }
        catch (Exception)
        {

        }
    }

    /// <summary>
    /// searchToInMailbox to searchAttachmentInMailbox each scan one opened mailbox to its end. Each
    /// lists every message that passes one filter, in order: To, From, Subject, before date, after
    /// date, same date, attachment.
    /// </summary>
    private void searchToInMailbox(MboxrdStorageReader mboxReader)
    {
        try
        {
            // The loop ends when the converted message is null. It also ends when reading or
            // converting throws, because the catch then leaves the method and the rest of that
            // file is skipped.
            MapiMessage message = MapiMessage.FromMailMessage(mboxReader.ReadNextMessage());

            while (message != null)
            {                
                // Both sides are lowered with the current culture, so the match ignores case. For
                // example, "Alice" matches a DisplayTo of "alice smith". An empty text box matches
                // every message, and a null DisplayTo throws and ends this file.
                if (message.DisplayTo.ToLower().Contains(txtToName.Text.ToLower()))
                {
                    // On this path the message enters lstMapi before its row is added. The
                    // InFolder methods add the row first.
                    lstMapi.Add(message);
                    // Invoke waits until the row is added. That matters because the delegate
                    // captures the variable message, which is reassigned a few lines below; an
                    // asynchronous call could add a later message instead.
                    this.Invoke(new MethodInvoker(delegate() 
                    { 
                        listViewResults.Items.Add(CreateListItem(message)); 
                    }
                    ));
                }

                message = MapiMessage.FromMailMessage(mboxReader.ReadNextMessage());
            }
        }
        catch (Exception)
        {

        }
    }

    private void searchFromInMailbox(MboxrdStorageReader mboxReader)
    {
        try
        {
            MapiMessage message = MapiMessage.FromMailMessage(mboxReader.ReadNextMessage());

            while (message != null)
            {
                // Uses SenderName when it is not null and falls back to SenderEmailAddress only
                // when it is null. A sender with an empty name but a matching address is therefore
                // not listed unless the box is empty too.
                if ((message.SenderName != null ? message.SenderName.ToLower().Contains(txtFromName.Text.ToLower()) : message.SenderEmailAddress.ToLower().Contains(txtFromName.Text.ToLower())))
                {
                    lstMapi.Add(message);
                    this.Invoke(new MethodInvoker(delegate() 
                    { 
                        listViewResults.Items.Add(CreateListItem(message)); 
                    }
                    ));
                }

                message = MapiMessage.FromMailMessage(mboxReader.ReadNextMessage());
            }
        }
        catch (Exception)
        {

        }
    }

    private void searchSubjectInMailbox(MboxrdStorageReader mboxReader)
    {
        try
        {
            MapiMessage message = MapiMessage.FromMailMessage(mboxReader.ReadNextMessage());

            while (message != null)
            {
                // Case-insensitive substring match. A null Subject throws, ending the scan of this
                // file.
                if (message.Subject.ToLower().Contains(txtSubject.Text.ToLower()))
                {
                    lstMapi.Add(message);
                    this.Invoke(new MethodInvoker(delegate() 
                    { 
                        listViewResults.Items.Add(CreateListItem(message)); 
                    }
                    ));
                }

                message = MapiMessage.FromMailMessage(mboxReader.ReadNextMessage());
            }
        }
        catch (Exception)
        {

        }
    }

    private void searchBeforeDateInMailbox(MboxrdStorageReader mboxReader)
    {
        try
        {
            MapiMessage message = MapiMessage.FromMailMessage(mboxReader.ReadNextMessage());

            while (message != null)
            {
                // A strict comparison against the picker's full value, time of day included. With
                // the picker at 15:00 on some day, a message delivered at 09:00 that day matches.
                if (message.DeliveryTime < dateTimePickerbeforeclicked.Value)
                {
                    lstMapi.Add(message);
                    this.Invoke(new MethodInvoker(delegate() 
                    { 
                        listViewResults.Items.Add(CreateListItem(message)); 
                    }
                    ));
                }

                message = MapiMessage.FromMailMessage(mboxReader.ReadNextMessage());
            }
        }
        catch (Exception)
        {

        }
    }

    private void searchAfterDateInMailbox(MboxrdStorageReader mboxReader)
    {
        try
        {
            MapiMessage message = MapiMessage.FromMailMessage(mboxReader.ReadNextMessage());

            while (message != null)
            {
                // Strictly later than the picker value, time of day included. With the picker at
                // 15:00, a message delivered at 09:00 on the same day does not match.
                if (message.DeliveryTime > dateTimePickerafterclicked.Value)
                {
                    lstMapi.Add(message);
                    this.Invoke(new MethodInvoker(delegate() 
                    { 
                        listViewResults.Items.Add(CreateListItem(message)); 
                    }
                    ));
                }

                message = MapiMessage.FromMailMessage(mboxReader.ReadNextMessage());
            }
        }
        catch (Exception)
        {

        }
    }

    private void searchSameDateInMailbox(MboxrdStorageReader mboxReader)
    {
        try
        {
            MapiMessage message = MapiMessage.FromMailMessage(mboxReader.ReadNextMessage());

            while (message != null)
            {
                // Both sides are compared as current-culture long date strings, so the time of day
                // plays no part and any delivery on the picked calendar day matches.
                if (message.DeliveryTime.ToLongDateString() == dateTimePickersameclicked.Value.ToLongDateString())
                {
                    lstMapi.Add(message);
                    this.Invoke(new MethodInvoker(delegate() 
                    { 
                        listViewResults.Items.Add(CreateListItem(message)); 
                    }
                    ));
                }

                message = MapiMessage.FromMailMessage(mboxReader.ReadNextMessage());
            }
        }
        catch (Exception)
        {

        }
    }

    private void searchAttachmentInMailbox(MboxrdStorageReader mboxReader)
    {
        try
        {
            MapiMessage message = MapiMessage.FromMailMessage(mboxReader.ReadNextMessage());

            while (message != null)
            {
                // Relies on the MSGFLAG_HASATTACH flag that the conversion sets, not on counting
                // the message's attachments.
                if (message.Flags.HasFlag(MapiMessageFlags.MSGFLAG_HASATTACH))
                {
                    lstMapi.Add(message);
                    this.Invoke(new MethodInvoker(delegate() 
                    { 
                        listViewResults.Items.Add(CreateListItem(message)); 
                    }
                    ));
                }

                message = MapiMessage.FromMailMessage(mboxReader.ReadNextMessage());
            }
        }
        catch (Exception)
        {

        }
    }

    #endregion

    #region isMailStoreNode ~
    /// <summary>
    /// Decides which ticked nodes the Thunderbird search opens as files, by the suffixes that
    /// Dashboard's foldersTreeview_AfterSelect loads. EndsWith is case-sensitive.
    /// </summary>
    private bool isMailStoreNode(TreeNode iTreeNode)
    {
        return iTreeNode.Name.EndsWith(ResourceStrings.LookupString(397101979)) || iTreeNode.Name.EndsWith(ResourceStrings.LookupString(397101968)) || iTreeNode.Name.EndsWith(ResourceStrings.LookupString(397101956)) || iTreeNode.Name.EndsWith(ResourceStrings.LookupString(397101186)) || iTreeNode.Name.EndsWith(ResourceStrings.LookupString(397101933)) || iTreeNode.Name.EndsWith(ResourceStrings.LookupString(397101944)) || iTreeNode.Name.EndsWith(ResourceStrings.LookupString(397101922)) || iTreeNode.Name.EndsWith(ResourceStrings.LookupString(397101910)) || iTreeNode.Name.EndsWith(ResourceStrings.LookupString(397101898)) || iTreeNode.Name.EndsWith(ResourceStrings.LookupString(397101885)) || iTreeNode.Name.EndsWith(ResourceStrings.LookupString(397101872)) || iTreeNode.Name.EndsWith(ResourceStrings.LookupString(397101861)) || iTreeNode.Name.EndsWith(ResourceStrings.LookupString(397101850)) || iTreeNode.Name.EndsWith(ResourceStrings.LookupString(397101839));
    }
    #endregion

    #region searchToInFolder ~
    /// <summary>
    /// The six InFolder methods share one shape and differ only in the test. Each ticked child
    /// whose Name passes isMailStoreNode is opened by that Name and read to its end, and recursion
    /// then goes into every child that has children, ticked or not.
    /// </summary>
    private void searchToInFolder(TreeNode iTreeNode)
    {
        foreach (TreeNode node in iTreeNode.Nodes)
        {
            try
            {
                // Ticks come from the tree's own check boxes, which AfterCheck has already pushed
                // down to all descendants.
                if (node.Checked && isMailStoreNode(node))
                {
                    FileStream fs = new FileStream(node.Name, FileMode.Open, FileAccess.Read);
                    MboxrdStorageReader mboxReader = new MboxrdStorageReader(fs, false);

                    MapiMessage message = MapiMessage.FromMailMessage(mboxReader.ReadNextMessage());

                    while (message != null)
                    {
                        // The same test as searchToInMailbox. An empty txtToName matches every
                        // message whose DisplayTo is not null.
                        if (message.DisplayTo.ToLower().Contains(txtToName.Text.ToLower()))
                        {
                            // Here the row is added before the message goes into lstMapi. Invoke
                            // is synchronous, so the captured message variable still holds this
                            // match.
                            this.Invoke(new MethodInvoker(delegate()
                            {
                                listViewResults.Items.Add(CreateListItem(message));
                            }
                            ));
                            lstMapi.Add(message);
                        }

                        message = MapiMessage.FromMailMessage(mboxReader.ReadNextMessage());
                    }
                    fs.Close();
                }
            }
            catch (Exception)
            {

            }

            // Kept outside the try, so recursion still happens when this node is unticked or its
            // file failed to open or read. A failure in one file does not stop its siblings or
            // descendants.
            if (node.Nodes.Count > 0)
            {
                searchToInFolder(node);
            }
        }
    }
    #endregion

    #region searchFromInFolder ~
    /// <summary>
    /// Same shape as searchToInFolder; only the sender test below differs.
    /// </summary>
    private void searchFromInFolder(TreeNode iTreeNode)
    {
        foreach (TreeNode node in iTreeNode.Nodes)
        {
            try
            {
                if (node.Checked && isMailStoreNode(node))
                {
                    FileStream fs = new FileStream(node.Name, FileMode.Open, FileAccess.Read);
                    MboxrdStorageReader mboxReader = new MboxrdStorageReader(fs, false);

                    MapiMessage message = MapiMessage.FromMailMessage(mboxReader.ReadNextMessage());

                    while (message != null)
                    {
                        // Same fallback as searchFromInMailbox: the address is consulted only when
                        // SenderName is null.
                        if ((message.SenderName != null ? message.SenderName.ToLower().Contains(txtFromName.Text.ToLower()) : message.SenderEmailAddress.ToLower().Contains(txtFromName.Text.ToLower())))
                        {
                            this.Invoke(new MethodInvoker(delegate()
                            {
                                listViewResults.Items.Add(CreateListItem(message));
                            }
                            ));
                            lstMapi.Add(message);
                        }

                        message = MapiMessage.FromMailMessage(mboxReader.ReadNextMessage());
                    }
                    fs.Close();
                }
            }
            catch (Exception)
            {

            }

            if (node.Nodes.Count > 0)
            {
                searchFromInFolder(node);
            }
        }
    }
    #endregion

    #region searchSubjectInFolder ~
    /// <summary>
    /// Same shape as searchToInFolder, with a case-insensitive test on Subject.
    /// </summary>
    private void searchSubjectInFolder(TreeNode iTreeNode)
    {
        foreach (TreeNode node in iTreeNode.Nodes)
        {
            try
            {
                if (node.Checked && isMailStoreNode(node))
                {
                    FileStream fs = new FileStream(node.Name, FileMode.Open, FileAccess.Read);
                    MboxrdStorageReader mboxReader = new MboxrdStorageReader(fs, false);

                    MapiMessage message = MapiMessage.FromMailMessage(mboxReader.ReadNextMessage());

                    while (message != null)
                    {
                        if (message.Subject.ToLower().Contains(txtSubject.Text.ToLower()))
                        {
                            this.Invoke(new MethodInvoker(delegate()
                            {
                                listViewResults.Items.Add(CreateListItem(message));
                            }
                            ));
                            lstMapi.Add(message);
                        }

                        message = MapiMessage.FromMailMessage(mboxReader.ReadNextMessage());
                    }
                    fs.Close();
                }
            }
            catch (Exception)
            {

            }

            if (node.Nodes.Count > 0)
            {
                searchSubjectInFolder(node);
            }
        }
    }
    #endregion

    #region searchBeforeDateInFolder ~
    /// <summary>
    /// Same shape as searchToInFolder, keeping messages delivered strictly before the picker value,
    /// time of day included.
    /// </summary>
    private void searchBeforeDateInFolder(TreeNode iTreeNode)
    {
        foreach (TreeNode node in iTreeNode.Nodes)
        {
            try
            {
                if (node.Checked && isMailStoreNode(node))
                {
                    FileStream fs = new FileStream(node.Name, FileMode.Open, FileAccess.Read);
                    MboxrdStorageReader mboxReader = new MboxrdStorageReader(fs, false);

                    MapiMessage message = MapiMessage.FromMailMessage(mboxReader.ReadNextMessage());

                    while (message != null)
                    {
                        if (message.DeliveryTime < dateTimePickerbeforeclicked.Value)
                        {
                            this.Invoke(new MethodInvoker(delegate()
                            {
                                listViewResults.Items.Add(CreateListItem(message));
                            }
                            ));
                            lstMapi.Add(message);
                        }

                        message = MapiMessage.FromMailMessage(mboxReader.ReadNextMessage());
                    }
                    fs.Close();
                }
            }
            catch (Exception)
            {

            }

            if (node.Nodes.Count > 0)
            {
                searchBeforeDateInFolder(node);
            }
        }
    }
    #endregion

    #region searchAfterDateInFolder ~
    /// <summary>
    /// Same shape as searchToInFolder, keeping messages delivered strictly after the picker value,
    /// time of day included.
    /// </summary>
    private void searchAfterDateInFolder(TreeNode iTreeNode)
    {
        foreach (TreeNode node in iTreeNode.Nodes)
        {
            try
            {
                if (node.Checked && isMailStoreNode(node))
                {
                    FileStream fs = new FileStream(node.Name, FileMode.Open, FileAccess.Read);
                    MboxrdStorageReader mboxReader = new MboxrdStorageReader(fs, false);

                    MapiMessage message = MapiMessage.FromMailMessage(mboxReader.ReadNextMessage());

                    while (message != null)
                    {
                        if (message.DeliveryTime > dateTimePickerafterclicked.Value)
                        {
                            this.Invoke(new MethodInvoker(delegate()
                            {
                                listViewResults.Items.Add(CreateListItem(message));
                            }
                            ));
                            lstMapi.Add(message);
                        }

                        message = MapiMessage.FromMailMessage(mboxReader.ReadNextMessage());
                    }
                    fs.Close();
                }
            }
            catch (Exception)
            {

            }

            if (node.Nodes.Count > 0)
            {
                searchAfterDateInFolder(node);
            }
        }
    }
    #endregion

    #region searchSameDateInFolder ~
    /// <summary>
    /// Same shape as searchToInFolder, comparing long date strings so that only the calendar day
    /// counts.
    /// </summary>
    private void searchSameDateInFolder(TreeNode iTreeNode)
    {
        foreach (TreeNode node in iTreeNode.Nodes)
        {
            try
            {
                if (node.Checked && isMailStoreNode(node))
                {
                    FileStream fs = new FileStream(node.Name, FileMode.Open, FileAccess.Read);
                    MboxrdStorageReader mboxReader = new MboxrdStorageReader(fs, false);

                    MapiMessage message = MapiMessage.FromMailMessage(mboxReader.ReadNextMessage());

                    while (message != null)
                    {
                        if (message.DeliveryTime.ToLongDateString() == dateTimePickersameclicked.Value.ToLongDateString())
                        {
                            this.Invoke(new MethodInvoker(delegate()
                            {
                                listViewResults.Items.Add(CreateListItem(message));
                            }
                            ));
                            lstMapi.Add(message);
                        }

                        message = MapiMessage.FromMailMessage(mboxReader.ReadNextMessage());
                    }
                    fs.Close();
                }
            }
            catch (Exception)
            {

            }

            if (node.Nodes.Count > 0)
            {
                searchSameDateInFolder(node);
            }
        }
    }
    #endregion

    #region searchAttachmentInFolder ~
    /// <summary>
    /// Same shape as searchToInFolder, keeping messages whose flags include MSGFLAG_HASATTACH.
    /// </summary>
    private void searchAttachmentInFolder(TreeNode iTreeNode)
    {
        foreach (TreeNode node in iTreeNode.Nodes)
        {
            try
            {
                if (node.Checked && isMailStoreNode(node))
                {
                    FileStream fs = new FileStream(node.Name, FileMode.Open, FileAccess.Read);
                    MboxrdStorageReader mboxReader = new MboxrdStorageReader(fs, false);

                    MapiMessage message = MapiMessage.FromMailMessage(mboxReader.ReadNextMessage());

                    while (message != null)
                    {
                        if (message.Flags.HasFlag(MapiMessageFlags.MSGFLAG_HASATTACH))
                        {
                            this.Invoke(new MethodInvoker(delegate()
                            {
                                listViewResults.Items.Add(CreateListItem(message));
                            }
                            ));
                            lstMapi.Add(message);
                        }

                        message = MapiMessage.FromMailMessage(mboxReader.ReadNextMessage());
                    }
                    fs.Close();
                }
            }
            catch (Exception)
            {

            }

            if (node.Nodes.Count > 0)
            {
                searchAttachmentInFolder(node);
            }
        }
    }
    #endregion

    #region btnUnStart_MouseHover ~
    private void btnUnStart_MouseHover(object sender, EventArgs e)
    {
        btnUnStart.BackColor = Color.FromArgb(67, 130, 197);
        btnUnStart.ForeColor = Color.White;
    }
    #endregion

    #region btnUnStart_MouseLeave ~
    private void btnUnStart_MouseLeave(object sender, EventArgs e)
    {
        btnUnStart.BackColor = Color.White;
        btnUnStart.ForeColor = Color.FromArgb(67, 130, 197);
    }
    #endregion

    #region btnClear_Click ~
    /// <summary>
    /// Empties the inputs and the rows, but lstMapi and lstMapiItems keep their entries until the
    /// next RunSearch clears them. Until then btnConvert_Click stops at its check for ticked rows.
    /// </summary>
    private void btnClear_Click(object sender, EventArgs e)
    {
        
        txtToName.Text = string.Empty;
        txtFromName.Text = string.Empty;
        txtSubject.Text = string.Empty;
        dateTimePickerbeforeclicked.ResetText();
        dateTimePickerafterclicked.ResetText();
        dateTimePickersameclicked.ResetText();
        listViewResults.Items.Clear();
        if (threadSearchInMBox!=null) 
        {
            // Runs after the rows are cleared. btnUnStart stays enabled here, unlike after
            // btnUnStart_Click.
            threadSearchInMBox.Abort();
        }

        picLoading.Visible = false;
    }
    #endregion

    #region btnClear_MouseHover ~
    private void btnClear_MouseHover(object sender, EventArgs e)
    {
        btnClear.BackColor = Color.FromArgb(67, 130, 197);
        btnClear.ForeColor = Color.White;
    }
    #endregion

    #region btnClear_MouseLeave ~
    private void btnClear_MouseLeave(object sender, EventArgs e)
    {
        btnClear.BackColor = Color.White;
        btnClear.ForeColor = Color.FromArgb(67, 130, 197);
    }
    #endregion

    #region btnExit_Click ~
    private void btnExit_Click(object sender, EventArgs e)
    {
        // Setting DialogResult closes a form shown with ShowDialog. threadSearchInMBox is not
        // touched, so a running search keeps going.
        this.DialogResult = DialogResult.Cancel;        
    }
    #endregion

    #region btnExit_MouseHover ~
    private void btnExit_MouseHover(object sender, EventArgs e)
    {
        btnExit.BackColor = Color.FromArgb(67, 130, 197);
        btnExit.ForeColor = Color.White;
    }
    #endregion

    #region btnExit_MouseLeave ~
    private void btnExit_MouseLeave(object sender, EventArgs e)
    {
        btnExit.BackColor = Color.White;
        btnExit.ForeColor = Color.FromArgb(67, 130, 197);
    }
    #endregion

    #region btnConvert_MouseHover ~
    private void btnConvert_MouseHover(object sender, EventArgs e)
    {
        btnConvert.BackColor = Color.FromArgb(67, 130, 197);
        btnConvert.ForeColor = Color.White;
    }
    #endregion

    #region btnConvert_MouseLeave ~
    private void btnConvert_MouseLeave(object sender, EventArgs e)
    {
        btnConvert.BackColor = Color.White;
        btnConvert.ForeColor = Color.FromArgb(67, 130, 197);
    }
    #endregion

    #region btnConvert_Click ~
    private void btnConvert_Click(object sender, EventArgs e)
    {
        btnConvert.Enabled = false;
        try
        {
            // Checked rows are tested first, so an empty result list shows this message rather
            // than the one below.
            if (listViewResults.CheckedItems.Count <= 0)
            {
                MessageBox.Show(ResourceStrings.LookupString(397115389), ResourceStrings.LookupString(397102019), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (lstMapiItems.Count <= 0)
            {
                MessageBox.Show(ResourceStrings.LookupString(397115338), ResourceStrings.LookupString(397102019), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                List<MapiMessage> lstMessages = new List<MapiMessage>();
                // Relies on row i matching lstMapiItems[i], as set up by CreateListItem.
                // CheckedIndices come in ascending row order; for example, ticking rows 0 and 2
                // passes lstMapiItems[0] and lstMapiItems[2].
                foreach (int iIndex in listViewResults.CheckedIndices)
                {
                    lstMessages.Add(lstMapiItems[iIndex]);
                }

                ExportForm uExportForm = new ExportForm(lstMessages);
                uExportForm.ShowDialog();                
            }
        }
        catch (Exception)
        {

        }
        // Runs after the dialog closes or after any exception, so the button is always enabled
        // again.
        btnConvert.Enabled = true;
    }
    #endregion

    #region checkBoxSelectAll_CheckedChanged ~
    private void checkBoxSelectAll_CheckedChanged(object sender, EventArgs e)
    {
        // Applies only to rows that exist now. Rows added later by a running search start
        // unticked.
        foreach (ListViewItem lvi in listViewResults.Items)
        {
            lvi.Checked = checkBoxSelectAll.Checked;
        }
    }
    #endregion

    #region rdoSubjectClicked_CheckedChanged ~
    /// <summary>
    /// WinForms raises CheckedChanged on both the radio being cleared and the one being set, so one
    /// click disables the old input and enables the new one. rdoAttachClicked has no input and no
    /// handler.
    /// </summary>
    private void rdoSubjectClicked_CheckedChanged(object sender, EventArgs e)
    {
        txtSubject.Enabled = rdoSubjectClicked.Checked;
    }
    #endregion

    #region rdoFromClicked_CheckedChanged ~
    private void rdoFromClicked_CheckedChanged(object sender, EventArgs e)
    {
        txtFromName.Enabled = rdoFromClicked.Checked;
    }
    #endregion

    #region rdoToClicked_CheckedChanged ~
    private void rdoToClicked_CheckedChanged(object sender, EventArgs e)
    {
        txtToName.Enabled = rdoToClicked.Checked;
    }
    #endregion

    #region rdoBeforeClicked_CheckedChanged ~
    private void rdoBeforeClicked_CheckedChanged(object sender, EventArgs e)
    {
        dateTimePickerbeforeclicked.Enabled = rdoBeforeClicked.Checked;
    }
    #endregion

    #region rdoAfterClicked_CheckedChanged ~
    private void rdoAfterClicked_CheckedChanged(object sender, EventArgs e)
    {
        dateTimePickerafterclicked.Enabled = rdoAfterClicked.Checked;
    }
    #endregion

    #region rdoSameClicked_CheckedChanged ~
    private void rdoSameClicked_CheckedChanged(object sender, EventArgs e)
    {
        dateTimePickersameclicked.Enabled = rdoSameClicked.Checked;
    }
    #endregion

    #region listViewResults_MouseDoubleClick ~
    private void listViewResults_MouseDoubleClick(object sender, MouseEventArgs e)
    {
        if (listViewResults.SelectedItems.Count > 0)
        {
            // MultiSelect is off, so SelectedItems holds at most one row. Its position indexes
            // lstMapiItems.
            int Index = listViewResults.Items.IndexOf(listViewResults.SelectedItems[0]);

            MapiMessage message = lstMapiItems[Index];

            MessageViewForm uMessageViewForm = new MessageViewForm(message, isDemoMode);
            uMessageViewForm.ShowDialog();
        }
        else
        {
            // Reached when the double-click selected no row.
            MessageBox.Show(ResourceStrings.LookupString(397103042), ResourceStrings.LookupString(397102019), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
    #endregion

    #region treeViewFolder_AfterCheck ~
    private void treeViewFolder_AfterCheck(object sender, TreeViewEventArgs e)
    {
        intExpanded++;
        // Setting Checked on a child raises AfterCheck for that child, so the tick spreads down
        // the whole subtree. For example, ticking a node with two children, each with three
        // children, raises 1 + 2 + 6 = 9 events.
        foreach (TreeNode child in e.Node.Nodes)
        {
            child.Checked = e.Node.Checked;
        }

        // Decides the image shown when the node is selected, not its check state. It runs on both
        // tick and untick. Listed Texts and FullPath suffixes get imageList2 entry 3 and every
        // other node gets entry 1, overriding the tree's default for that node.
        if (e.Node.Text == ".msf" || e.Node.FullPath.EndsWith(".wab") || e.Node.FullPath.EndsWith(".wdseml") || e.Node.FullPath.EndsWith(".wdsmap") || e.Node.FullPath.EndsWith(".wdsvcf") || e.Node.FullPath.EndsWith(".wdsvmsg") || e.Node.Text == "WABFile" || e.Node.Text == "VCardFile" || e.Node.Text == "OlkTASK" || e.Node.Text == "OlkCONTACT" || e.Node.Text == "OlkAPPOINTMENT" || e.Node.Text == "OlkNote" || e.Node.Text == ResourceStrings.LookupString(397101850) || e.Node.Text == ResourceStrings.LookupString(397101839))
        {
            e.Node.SelectedImageIndex = 3;
        }
        else
        {
            e.Node.SelectedImageIndex = 1;
        }
    }
    #endregion

    #region saveAsMSGToolStripMenuItem_Click ~
    private void saveAsMSGToolStripMenuItem_Click(object sender, EventArgs e)
    {
        // Checked on every click. A missing license is treated the same as a demo one, and the
        // notice replaces the save.
        if (licenseInterface.MyLicense == null || licenseInterface.MyLicense.IsDemo)
        {
            DemoNoticeDialog obj = new DemoNoticeDialog();
            obj.ShowDialog();
        }
        else if (listViewResults.SelectedItems.Count > 0)
        {
            // The selected row's position indexes lstMapi, which the search methods fill in match
            // order. The message is converted with ConvertAsTnef set before saving.
            MailMessage msg = lstMapi[listViewResults.Items.IndexOf(listViewResults.SelectedItems[0])].ToMailMessage(new Aspose.Email.Mapi.MailConversionOptions() { ConvertAsTnef = true });

            string fileName = msg.Subject;

            // A missing or empty subject becomes a fixed name; any other subject has every
            // character in invalidCharacters replaced.
            if (fileName == string.Empty || fileName == null)
            {
                fileName = "NoSubject";
            }
            else
            {
                foreach (char chr in invalidCharacters)
                {
                    fileName = fileName.Replace(chr, '-');
                }
            }

            if (fileName.Length > 200)
            {
                // Keeps the first 200 characters. For example, a 250-character name loses its last
                // 50.
                fileName = fileName.Remove(200, fileName.Length - 200);
            }

            // The dialog is shared by all five save handlers, so FileName and Filter are set again
            // on each click.
            saveFileDialog1.FileName = fileName;
            saveFileDialog1.Filter = "Message Files (*.msg)|*.msg";

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                msg.Save(saveFileDialog1.FileName, SaveOptions.DefaultMsg);
            }
        }
    }
    #endregion

    #region saveAsEMLToolStripMenuItem_Click ~
    /// <summary>
    /// Same steps as saveAsMSGToolStripMenuItem_Click, saving as EML.
    /// </summary>
    private void saveAsEMLToolStripMenuItem_Click(object sender, EventArgs e)
    {
        if (licenseInterface.MyLicense == null || licenseInterface.MyLicense.IsDemo)
        {
            DemoNoticeDialog obj = new DemoNoticeDialog();
            obj.ShowDialog();
        }
        else if (listViewResults.SelectedItems.Count > 0)
        {
            MailMessage msg = lstMapi[listViewResults.Items.IndexOf(listViewResults.SelectedItems[0])].ToMailMessage(new Aspose.Email.Mapi.MailConversionOptions() { ConvertAsTnef = true });

            string fileName = msg.Subject;

            if (fileName == string.Empty || fileName == null)
            {
                fileName = "NoSubject";
            }
            else
            {
                foreach (char chr in invalidCharacters)
                {
                    fileName = fileName.Replace(chr, '-');
                }
            }

            if (fileName.Length > 200)
            {
                fileName = fileName.Remove(200, fileName.Length - 200);
            }

            saveFileDialog1.FileName = fileName;
            saveFileDialog1.Filter = "Email Files (*.eml)|*.eml";

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                msg.Save(saveFileDialog1.FileName, SaveOptions.DefaultEml);
            }
        }
    }
    #endregion

    #region saveAsTXTToolStripMenuItem_Click ~
    /// <summary>
    /// Same steps as saveAsMSGToolStripMenuItem_Click, but writes a plain text file.
    /// </summary>
    private void saveAsTXTToolStripMenuItem_Click(object sender, EventArgs e)
    {
        if (licenseInterface.MyLicense == null || licenseInterface.MyLicense.IsDemo)
        {
            DemoNoticeDialog obj = new DemoNoticeDialog();
            obj.ShowDialog();
        }       
        else if (listViewResults.SelectedItems.Count > 0)
        {
            MailMessage msg = lstMapi[listViewResults.Items.IndexOf(listViewResults.SelectedItems[0])].ToMailMessage(new Aspose.Email.Mapi.MailConversionOptions() { ConvertAsTnef = true });

            string fileName = msg.Subject;

            if (fileName == string.Empty || fileName == null)
            {
                fileName = "NoSubject";
            }
            else
            {
                foreach (char chr in invalidCharacters)
                {
                    fileName = fileName.Replace(chr, '-');
                }
            }

            if (fileName.Length > 200)
            {
                fileName = fileName.Remove(200, fileName.Length - 200);
            }

            saveFileDialog1.FileName = fileName;
            saveFileDialog1.Filter = "Text Files (*.txt)|*.txt";

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // FileMode.Create replaces an existing file. Only msg.Body is written, without
                // headers, through a StreamWriter whose default encoding is UTF-8. Closing the
                // writer also closes fs.
                FileStream fs = new FileStream(saveFileDialog1.FileName, FileMode.Create);
                TextWriter tw = new StreamWriter(fs);
                tw.Write(msg.Body);
                tw.Flush();
                tw.Close();
            }
        }
    }
    #endregion

    #region saveAsHTMLToolStripMenuItem_Click ~
    /// <summary>
    /// Same steps as saveAsMSGToolStripMenuItem_Click, saving as HTML.
    /// </summary>
    private void saveAsHTMLToolStripMenuItem_Click(object sender, EventArgs e)
    {
        if (licenseInterface.MyLicense == null || licenseInterface.MyLicense.IsDemo)
        {
            DemoNoticeDialog obj = new DemoNoticeDialog();
            obj.ShowDialog();
        }
        else if (listViewResults.SelectedItems.Count > 0)
        {
            MailMessage msg = lstMapi[listViewResults.Items.IndexOf(listViewResults.SelectedItems[0])].ToMailMessage(new Aspose.Email.Mapi.MailConversionOptions() { ConvertAsTnef = true });

            string fileName = msg.Subject;

            if (fileName == string.Empty || fileName == null)
            {
                fileName = "NoSubject";
            }
            else
            {
                foreach (char chr in invalidCharacters)
                {
                    fileName = fileName.Replace(chr, '-');
                }
            }

            if (fileName.Length > 200)
            {
                fileName = fileName.Remove(200, fileName.Length - 200);
            }

            saveFileDialog1.FileName = fileName;
            saveFileDialog1.Filter = "Html Files (*.html)|*.html";

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                msg.Save(saveFileDialog1.FileName, SaveOptions.DefaultHtml);
            }
        }
    }
    #endregion

    #region saveAsMHTMLToolStripMenuItem_Click ~
    /// <summary>
    /// Same steps as saveAsMSGToolStripMenuItem_Click, saving as MHTML.
    /// </summary>
    private void saveAsMHTMLToolStripMenuItem_Click(object sender, EventArgs e)
    {
        if (licenseInterface.MyLicense == null || licenseInterface.MyLicense.IsDemo)
        {
            DemoNoticeDialog obj = new DemoNoticeDialog();
            obj.ShowDialog();
        }
        else if (listViewResults.SelectedItems.Count > 0)
        {
            MailMessage msg = lstMapi[listViewResults.Items.IndexOf(listViewResults.SelectedItems[0])].ToMailMessage(new Aspose.Email.Mapi.MailConversionOptions() { ConvertAsTnef = true });

            string fileName = msg.Subject;

            if (fileName == string.Empty || fileName == null)
            {
                fileName = "NoSubject";
            }
            else
            {
                foreach (char chr in invalidCharacters)
                {
                    fileName = fileName.Replace(chr, '-');
                }
            }

            if (fileName.Length > 200)
            {
                fileName = fileName.Remove(200, fileName.Length - 200);
            }

            saveFileDialog1.FileName = fileName;
            saveFileDialog1.Filter = "MHTML Files (*.mhtml)|*.mhtml";

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                msg.Save(saveFileDialog1.FileName, SaveOptions.DefaultMhtml);
            }
        }
    }
    #endregion

  #region getIsMarked ~
    /// <summary>
    /// Marks true at the first ticked node and stops going below it, but the foreach still visits
    /// that node's siblings. For example, with children A unticked and B ticked, A's whole subtree
    /// is walked before B sets the flag.
    /// </summary>
    private void getIsMarked(TreeNode iTreeNode)
    {
        
        if (iTreeNode.Checked)
        {
               isMarked = true;
        }
        else
        {
            if (iTreeNode.Nodes.Count > 0)
            {
                foreach (TreeNode child in iTreeNode.Nodes)
                {
                    getIsMarked(child);
                }
            }
        }
    }
    #endregion
    #region getIsMarked ~
    /// <summary>
    /// Chosen only when the argument's static type is TextTreeNode. Its recursion passes children
    /// typed TreeNode, so every level below uses the other overload.
    /// </summary>
    private void getIsMarked(TextTreeNode iTreeNode)
    {

        if (iTreeNode.Checked)
        {
            isMarked = true;
        }
        else
        {
            if (iTreeNode.Nodes.Count > 0)
            {
                foreach (TreeNode child in iTreeNode.Nodes)
                {
                    getIsMarked(child);
                }
            }
        }
    }
    #endregion
    #region Dispose ~
    /// <summary>
    /// components owns the two image lists and the context menu created with it. Disposing the form
    /// does not stop threadSearchInMBox.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
    #endregion

    #region InitializeComponent ~
    /// <summary>
    /// Lays out the form at a fixed size. Enter triggers btnStart, rdoToClicked starts checked with
    /// its text box enabled, and btnUnStart and the other inputs start disabled. imageList1
    /// supplies CreateListItem's icons 0 to 3. imageList2 gives tree nodes image 1 and selected
    /// image 3, which AfterCheck overrides per node.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MboxSearchForm));
        this.splitContainer1 = new System.Windows.Forms.SplitContainer();
        this.treeViewFolder = new System.Windows.Forms.TreeView();
        this.imageList2 = new System.Windows.Forms.ImageList(this.components);
        this.picLoading = new System.Windows.Forms.PictureBox();
        this.rdoSubjectClicked = new System.Windows.Forms.RadioButton();
        this.txtFromName = new System.Windows.Forms.TextBox();
        this.checkBoxSelectAll = new System.Windows.Forms.CheckBox();
        this.txtToName = new System.Windows.Forms.TextBox();
        this.rdoAttachClicked = new System.Windows.Forms.RadioButton();
        this.btnExit = new System.Windows.Forms.Button();
        this.dateTimePickerbeforeclicked = new System.Windows.Forms.DateTimePicker();
        this.btnConvert = new System.Windows.Forms.Button();
        this.txtSubject = new System.Windows.Forms.TextBox();
        this.listViewResults = new System.Windows.Forms.ListView();
        this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
        this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
        this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
        this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
        this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
        this.resultsContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.saveAsMSGToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.saveAsEMLToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.saveAsTXTToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.saveAsHTMLToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.saveAsMHTMLToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.imageList1 = new System.Windows.Forms.ImageList(this.components);
        this.btnClear = new System.Windows.Forms.Button();
        this.rdoToClicked = new System.Windows.Forms.RadioButton();
        this.rdoBeforeClicked = new System.Windows.Forms.RadioButton();
        this.rdoAfterClicked = new System.Windows.Forms.RadioButton();
        this.rdoFromClicked = new System.Windows.Forms.RadioButton();
        this.btnStart = new System.Windows.Forms.Button();
        this.rdoSameClicked = new System.Windows.Forms.RadioButton();
        this.dateTimePickerafterclicked = new System.Windows.Forms.DateTimePicker();
        this.btnUnStart = new System.Windows.Forms.Button();
        this.dateTimePickersameclicked = new System.Windows.Forms.DateTimePicker();
        this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
        ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
        this.splitContainer1.Panel1.SuspendLayout();
        this.splitContainer1.Panel2.SuspendLayout();
        this.splitContainer1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.picLoading)).BeginInit();
        this.resultsContextMenuStrip.SuspendLayout();
        this.SuspendLayout();
        // 
        // splitContainer1
        // 
        this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.splitContainer1.IsSplitterFixed = true;
        this.splitContainer1.Location = new System.Drawing.Point(0, 0);
        this.splitContainer1.Name = "splitContainer1";
        // 
        // splitContainer1.Panel1
        // 
        this.splitContainer1.Panel1.Controls.Add(this.treeViewFolder);
        // 
        // splitContainer1.Panel2
        // 
        this.splitContainer1.Panel2.BackColor = System.Drawing.Color.White;
        this.splitContainer1.Panel2.Controls.Add(this.picLoading);
        this.splitContainer1.Panel2.Controls.Add(this.rdoSubjectClicked);
        this.splitContainer1.Panel2.Controls.Add(this.txtFromName);
        this.splitContainer1.Panel2.Controls.Add(this.checkBoxSelectAll);
        this.splitContainer1.Panel2.Controls.Add(this.txtToName);
        this.splitContainer1.Panel2.Controls.Add(this.rdoAttachClicked);
        this.splitContainer1.Panel2.Controls.Add(this.btnExit);
        this.splitContainer1.Panel2.Controls.Add(this.dateTimePickerbeforeclicked);
        this.splitContainer1.Panel2.Controls.Add(this.btnConvert);
        this.splitContainer1.Panel2.Controls.Add(this.txtSubject);
        this.splitContainer1.Panel2.Controls.Add(this.listViewResults);
        this.splitContainer1.Panel2.Controls.Add(this.btnClear);
        this.splitContainer1.Panel2.Controls.Add(this.rdoToClicked);
        this.splitContainer1.Panel2.Controls.Add(this.rdoBeforeClicked);
        this.splitContainer1.Panel2.Controls.Add(this.rdoAfterClicked);
        this.splitContainer1.Panel2.Controls.Add(this.rdoFromClicked);
        this.splitContainer1.Panel2.Controls.Add(this.btnStart);
        this.splitContainer1.Panel2.Controls.Add(this.rdoSameClicked);
        this.splitContainer1.Panel2.Controls.Add(this.dateTimePickerafterclicked);
        this.splitContainer1.Panel2.Controls.Add(this.btnUnStart);
        this.splitContainer1.Panel2.Controls.Add(this.dateTimePickersameclicked);
        this.splitContainer1.Size = new System.Drawing.Size(872, 551);
        this.splitContainer1.SplitterDistance = 252;
        this.splitContainer1.TabIndex = 1;
        // 
        // treeViewFolder
        // 
        this.treeViewFolder.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.treeViewFolder.CheckBoxes = true;
        this.treeViewFolder.Dock = System.Windows.Forms.DockStyle.Fill;
        this.treeViewFolder.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.treeViewFolder.ImageIndex = 1;
        this.treeViewFolder.ImageList = this.imageList2;
        this.treeViewFolder.Location = new System.Drawing.Point(0, 0);
        this.treeViewFolder.Name = "treeViewFolder";
        this.treeViewFolder.SelectedImageIndex = 3;
        this.treeViewFolder.ShowNodeToolTips = true;
        this.treeViewFolder.Size = new System.Drawing.Size(252, 551);
        this.treeViewFolder.TabIndex = 0;
        this.treeViewFolder.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeViewFolder_AfterCheck);
        // 
        // imageList2
        // 
        this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
        this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
        this.imageList2.Images.SetKeyName(0, "MboxFileType.ico");
        this.imageList2.Images.SetKeyName(1, "FolderType.ICO");
        this.imageList2.Images.SetKeyName(2, "OutlookIco.ico");
        this.imageList2.Images.SetKeyName(3, "drive.ico");
        this.imageList2.Images.SetKeyName(4, "MIMEFileType.ICO");
        // 
        // picLoading
        // 
        this.picLoading.Image = ((System.Drawing.Image)(resources.GetObject("picLoading.Image")));
        this.picLoading.Location = new System.Drawing.Point(14, 493);
        this.picLoading.Name = "picLoading";
        this.picLoading.Size = new System.Drawing.Size(168, 49);
        this.picLoading.TabIndex = 19;
        this.picLoading.TabStop = false;
        this.picLoading.Visible = false;
        // 
        // rdoSubjectClicked
        // 
        this.rdoSubjectClicked.AutoSize = true;
        this.rdoSubjectClicked.Location = new System.Drawing.Point(9, 125);
        this.rdoSubjectClicked.Name = "rdoSubjectClicked";
        this.rdoSubjectClicked.Size = new System.Drawing.Size(73, 17);
        this.rdoSubjectClicked.TabIndex = 17;
        this.rdoSubjectClicked.Text = "Subject(Name)";
        this.rdoSubjectClicked.UseVisualStyleBackColor = true;
        this.rdoSubjectClicked.CheckedChanged += new System.EventHandler(this.rdoSubjectClicked_CheckedChanged);
        // 
        // txtFromName
        // 
        this.txtFromName.Enabled = false;
        this.txtFromName.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.txtFromName.Location = new System.Drawing.Point(85, 69);
        this.txtFromName.Name = "txtFromName";
        this.txtFromName.Size = new System.Drawing.Size(401, 26);
        this.txtFromName.TabIndex = 1;
        // 
        // checkBoxSelectAll
        // 
        this.checkBoxSelectAll.AutoSize = true;
        this.checkBoxSelectAll.Location = new System.Drawing.Point(10, 242);
        this.checkBoxSelectAll.Name = "checkBoxSelectAll";
        this.checkBoxSelectAll.Size = new System.Drawing.Size(15, 14);
        this.checkBoxSelectAll.TabIndex = 2;
        this.checkBoxSelectAll.Tag = "";
        this.checkBoxSelectAll.UseVisualStyleBackColor = true;
        this.checkBoxSelectAll.CheckedChanged += new System.EventHandler(this.checkBoxSelectAll_CheckedChanged);
        // 
        // txtToName
        // 
        this.txtToName.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.txtToName.Location = new System.Drawing.Point(84, 20);
        this.txtToName.Name = "txtToName";
        this.txtToName.Size = new System.Drawing.Size(402, 26);
        this.txtToName.TabIndex = 1;
        // 
        // rdoAttachClicked
        // 
        this.rdoAttachClicked.AutoSize = true;
        this.rdoAttachClicked.Location = new System.Drawing.Point(319, 200);
        this.rdoAttachClicked.Name = "rdoAttachClicked";
        this.rdoAttachClicked.Size = new System.Drawing.Size(106, 17);
        this.rdoAttachClicked.TabIndex = 15;
        this.rdoAttachClicked.Text = "Has Attachment";
        this.rdoAttachClicked.UseVisualStyleBackColor = true;
        // 
        // btnExit
        // 
        this.btnExit.BackColor = System.Drawing.Color.Navy;
        this.btnExit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btnExit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.btnExit.ForeColor = System.Drawing.Color.White;
        this.btnExit.Location = new System.Drawing.Point(344, 501);
        this.btnExit.Name = "btnExit";
        this.btnExit.Size = new System.Drawing.Size(105, 31);
        this.btnExit.TabIndex = 17;
        this.btnExit.Text = "Cancel";
        this.btnExit.UseVisualStyleBackColor = false;
        this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
        // 
        // dateTimePickerbeforeclicked
        // 
        this.dateTimePickerbeforeclicked.Enabled = false;
        this.dateTimePickerbeforeclicked.Location = new System.Drawing.Point(114, 161);
        this.dateTimePickerbeforeclicked.Name = "dateTimePickerbeforeclicked";
        this.dateTimePickerbeforeclicked.Size = new System.Drawing.Size(200, 20);
        this.dateTimePickerbeforeclicked.TabIndex = 14;
        // 
        // btnConvert
        // 
        this.btnConvert.BackColor = System.Drawing.Color.Navy;
        this.btnConvert.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btnConvert.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.btnConvert.ForeColor = System.Drawing.Color.White;
        this.btnConvert.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
        this.btnConvert.Location = new System.Drawing.Point(500, 501);
        this.btnConvert.Name = "btnConvert";
        this.btnConvert.Size = new System.Drawing.Size(105, 31);
        this.btnConvert.TabIndex = 18;
        this.btnConvert.Text = ResourceStrings.LookupString(397102491);
        this.btnConvert.UseVisualStyleBackColor = false;
        this.btnConvert.Click += new System.EventHandler(this.btnConvert_Click);
        // 
        // txtSubject
        // 
        this.txtSubject.Enabled = false;
        this.txtSubject.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.txtSubject.Location = new System.Drawing.Point(84, 120);
        this.txtSubject.Name = "txtSubject";
        this.txtSubject.Size = new System.Drawing.Size(402, 26);
        this.txtSubject.TabIndex = 1;
        // 
        // listViewResults
        // 
        this.listViewResults.AllowColumnReorder = true;
        this.listViewResults.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.listViewResults.CheckBoxes = true;
        this.listViewResults.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5});
        this.listViewResults.ContextMenuStrip = this.resultsContextMenuStrip;
        this.listViewResults.FullRowSelect = true;
        this.listViewResults.GridLines = true;
        this.listViewResults.HideSelection = false;
        this.listViewResults.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        this.listViewResults.LargeImageList = this.imageList1;
        this.listViewResults.Location = new System.Drawing.Point(5, 235);
        this.listViewResults.MultiSelect = false;
        this.listViewResults.Name = "listViewResults";
        this.listViewResults.ShowItemToolTips = true;
        this.listViewResults.Size = new System.Drawing.Size(603, 248);
        this.listViewResults.SmallImageList = this.imageList1;
        this.listViewResults.TabIndex = 1;
        this.listViewResults.UseCompatibleStateImageBehavior = false;
        this.listViewResults.View = System.Windows.Forms.View.Details;
        this.listViewResults.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listViewResults_MouseDoubleClick);
        // 
        // columnHeader1
        // 
        this.columnHeader1.Text = "";
        this.columnHeader1.Width = 41;
        // 
        // columnHeader2
        // 
        this.columnHeader2.Text = "From";
        this.columnHeader2.Width = 100;
        // 
        // columnHeader3
        // 
        this.columnHeader3.Text = "To(Name)";
        this.columnHeader3.Width = 130;
        // 
        // columnHeader4
        // 
        this.columnHeader4.Text = "Subject(Name)";
        this.columnHeader4.Width = 120;
        // 
        // columnHeader5
        // 
        this.columnHeader5.Text = "DateTime";
        this.columnHeader5.Width = 220;
        // 
        // resultsContextMenuStrip
        // 
        this.resultsContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveAsMSGToolStripMenuItem,
            this.saveAsEMLToolStripMenuItem,
            this.saveAsTXTToolStripMenuItem,
            this.saveAsHTMLToolStripMenuItem,
            this.saveAsMHTMLToolStripMenuItem});
        this.resultsContextMenuStrip.Name = "resultsContextMenuStrip";
        this.resultsContextMenuStrip.Size = new System.Drawing.Size(177, 214);
        // 
        // saveAsMSGToolStripMenuItem
        // 
        this.saveAsMSGToolStripMenuItem.Image = ResourceImages.SaveAsMsgIcon();
        this.saveAsMSGToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
        this.saveAsMSGToolStripMenuItem.Name = "saveAsMSGToolStripMenuItem";
        this.saveAsMSGToolStripMenuItem.Size = new System.Drawing.Size(176, 42);
        this.saveAsMSGToolStripMenuItem.Text = "Save As MSG";
        this.saveAsMSGToolStripMenuItem.Click += new System.EventHandler(this.saveAsMSGToolStripMenuItem_Click);
        // 
        // saveAsEMLToolStripMenuItem
        // 
        this.saveAsEMLToolStripMenuItem.Image = ResourceImages.SaveAsEmlIcon();
        this.saveAsEMLToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
        this.saveAsEMLToolStripMenuItem.Name = "saveAsEMLToolStripMenuItem";
        this.saveAsEMLToolStripMenuItem.Size = new System.Drawing.Size(176, 42);
        this.saveAsEMLToolStripMenuItem.Text = "Save As EML";
        this.saveAsEMLToolStripMenuItem.Click += new System.EventHandler(this.saveAsEMLToolStripMenuItem_Click);
        // 
        // saveAsTXTToolStripMenuItem
        // 
        this.saveAsTXTToolStripMenuItem.Image = ResourceImages.SaveAsTxtIcon();
        this.saveAsTXTToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
        this.saveAsTXTToolStripMenuItem.Name = "saveAsTXTToolStripMenuItem";
        this.saveAsTXTToolStripMenuItem.Size = new System.Drawing.Size(176, 42);
        this.saveAsTXTToolStripMenuItem.Text = "Save As TXT";
        this.saveAsTXTToolStripMenuItem.Click += new System.EventHandler(this.saveAsTXTToolStripMenuItem_Click);
        // 
        // saveAsHTMLToolStripMenuItem
        // 
        this.saveAsHTMLToolStripMenuItem.Image = ResourceImages.SaveAsHtmlIcon();
        this.saveAsHTMLToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
        this.saveAsHTMLToolStripMenuItem.Name = "saveAsHTMLToolStripMenuItem";
        this.saveAsHTMLToolStripMenuItem.Size = new System.Drawing.Size(176, 42);
        this.saveAsHTMLToolStripMenuItem.Text = "Save As HTML";
        this.saveAsHTMLToolStripMenuItem.Click += new System.EventHandler(this.saveAsHTMLToolStripMenuItem_Click);
        // 
        // saveAsMHTMLToolStripMenuItem
        // 
        this.saveAsMHTMLToolStripMenuItem.Image = ResourceImages.SaveAsMhtmlIcon();
        this.saveAsMHTMLToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
        this.saveAsMHTMLToolStripMenuItem.Name = "saveAsMHTMLToolStripMenuItem";
        this.saveAsMHTMLToolStripMenuItem.Size = new System.Drawing.Size(176, 42);
        this.saveAsMHTMLToolStripMenuItem.Text = "Save As MHTML";
        this.saveAsMHTMLToolStripMenuItem.Click += new System.EventHandler(this.saveAsMHTMLToolStripMenuItem_Click);
        // 
        // imageList1
        // 
        this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
        this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
        this.imageList1.Images.SetKeyName(0, "mails_normal.PNG");
        this.imageList1.Images.SetKeyName(1, "mails_normal_attachment.PNG");
        this.imageList1.Images.SetKeyName(2, "mails_unread.PNG");
        this.imageList1.Images.SetKeyName(3, "mails_unread_Attachment.PNG");
        this.imageList1.Images.SetKeyName(4, "0.png");
        this.imageList1.Images.SetKeyName(5, "1.png");
        this.imageList1.Images.SetKeyName(6, "2.png");
        this.imageList1.Images.SetKeyName(7, "3.png");
        this.imageList1.Images.SetKeyName(8, "4.png");
        this.imageList1.Images.SetKeyName(9, "5.png");
        // 
        // btnClear
        // 
        this.btnClear.BackColor = System.Drawing.Color.Navy;
        this.btnClear.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btnClear.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.btnClear.ForeColor = System.Drawing.Color.White;
        this.btnClear.Location = new System.Drawing.Point(500, 115);
        this.btnClear.Name = "btnClear";
        this.btnClear.Size = new System.Drawing.Size(105, 31);
        this.btnClear.TabIndex = 12;
        this.btnClear.Text = "Clear Values";
        this.btnClear.UseVisualStyleBackColor = false;
        this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
        // 
        // rdoToClicked
        // 
        this.rdoToClicked.AutoSize = true;
        this.rdoToClicked.Checked = true;
        this.rdoToClicked.Location = new System.Drawing.Point(14, 24);
        this.rdoToClicked.Name = "rdoToClicked";
        this.rdoToClicked.Size = new System.Drawing.Size(40, 17);
        this.rdoToClicked.TabIndex = 15;
        this.rdoToClicked.TabStop = true;
        this.rdoToClicked.Text = "To(Name)";
        this.rdoToClicked.UseVisualStyleBackColor = true;
        this.rdoToClicked.CheckedChanged += new System.EventHandler(this.rdoToClicked_CheckedChanged);
        // 
        // rdoBeforeClicked
        // 
        this.rdoBeforeClicked.AutoSize = true;
        this.rdoBeforeClicked.Location = new System.Drawing.Point(9, 161);
        this.rdoBeforeClicked.Name = "rdoBeforeClicked";
        this.rdoBeforeClicked.Size = new System.Drawing.Size(105, 17);
        this.rdoBeforeClicked.TabIndex = 17;
        this.rdoBeforeClicked.Text = "Arrived before";
        this.rdoBeforeClicked.UseVisualStyleBackColor = true;
        this.rdoBeforeClicked.CheckedChanged += new System.EventHandler(this.rdoBeforeClicked_CheckedChanged);
        // 
        // rdoAfterClicked
        // 
        this.rdoAfterClicked.AutoSize = true;
        this.rdoAfterClicked.Location = new System.Drawing.Point(10, 200);
        this.rdoAfterClicked.Name = "rdoAfterClicked";
        this.rdoAfterClicked.Size = new System.Drawing.Size(96, 17);
        this.rdoAfterClicked.TabIndex = 15;
        this.rdoAfterClicked.Text = "On or After Date";
        this.rdoAfterClicked.UseVisualStyleBackColor = true;
        this.rdoAfterClicked.CheckedChanged += new System.EventHandler(this.rdoAfterClicked_CheckedChanged);
        // 
        // rdoFromClicked
        // 
        this.rdoFromClicked.AutoSize = true;
        this.rdoFromClicked.Location = new System.Drawing.Point(13, 73);
        this.rdoFromClicked.Name = "rdoFromClicked";
        this.rdoFromClicked.Size = new System.Drawing.Size(56, 17);
        this.rdoFromClicked.TabIndex = 15;
        this.rdoFromClicked.Text = "From";
        this.rdoFromClicked.UseVisualStyleBackColor = true;
        this.rdoFromClicked.CheckedChanged += new System.EventHandler(this.rdoFromClicked_CheckedChanged);
        // 
        // btnStart
        // 
        this.btnStart.BackColor = System.Drawing.Color.Navy;
        this.btnStart.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btnStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.btnStart.ForeColor = System.Drawing.Color.White;
        this.btnStart.Location = new System.Drawing.Point(500, 17);
        this.btnStart.Name = "btnStart";
        this.btnStart.Size = new System.Drawing.Size(105, 31);
        this.btnStart.TabIndex = 12;
        this.btnStart.Text = "Start Search";
        this.btnStart.UseVisualStyleBackColor = false;
        this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
        // 
        // rdoSameClicked
        // 
        this.rdoSameClicked.AutoSize = true;
        this.rdoSameClicked.Location = new System.Drawing.Point(317, 163);
        this.rdoSameClicked.Name = "rdoSameClicked";
        this.rdoSameClicked.Size = new System.Drawing.Size(88, 17);
        this.rdoSameClicked.TabIndex = 15;
        this.rdoSameClicked.Text = "On Same Date";
        this.rdoSameClicked.UseVisualStyleBackColor = true;
        this.rdoSameClicked.CheckedChanged += new System.EventHandler(this.rdoSameClicked_CheckedChanged);
        // 
        // dateTimePickerafterclicked
        // 
        this.dateTimePickerafterclicked.Enabled = false;
        this.dateTimePickerafterclicked.Location = new System.Drawing.Point(114, 199);
        this.dateTimePickerafterclicked.Name = "dateTimePickerafterclicked";
        this.dateTimePickerafterclicked.Size = new System.Drawing.Size(200, 20);
        this.dateTimePickerafterclicked.TabIndex = 14;
        // 
        // btnUnStart
        // 
        this.btnUnStart.BackColor = System.Drawing.Color.Navy;
        this.btnUnStart.Enabled = false;
        this.btnUnStart.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btnUnStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.btnUnStart.ForeColor = System.Drawing.Color.White;
        this.btnUnStart.Location = new System.Drawing.Point(500, 66);
        this.btnUnStart.Name = "btnUnStart";
        this.btnUnStart.Size = new System.Drawing.Size(105, 31);
        this.btnUnStart.TabIndex = 12;
        this.btnUnStart.Text = "Stop Search";
        this.btnUnStart.UseVisualStyleBackColor = false;
        this.btnUnStart.Click += new System.EventHandler(this.btnUnStart_Click);
        // 
        // dateTimePickersameclicked
        // 
        this.dateTimePickersameclicked.Enabled = false;
        this.dateTimePickersameclicked.Location = new System.Drawing.Point(407, 161);
        this.dateTimePickersameclicked.Name = "dateTimePickersameclicked";
        this.dateTimePickersameclicked.Size = new System.Drawing.Size(200, 20);
        this.dateTimePickersameclicked.TabIndex = 14;
        // 
        // MboxSearchForm
        // 
        this.AcceptButton = this.btnStart;
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(872, 551);
        this.Controls.Add(this.splitContainer1);
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.MaximizeBox = false;
        this.MaximumSize = new System.Drawing.Size(888, 590);
        this.MinimizeBox = false;
        this.MinimumSize = new System.Drawing.Size(888, 590);
        this.Name = "MboxSearchForm";
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "Convert Mbox By Name";
        this.splitContainer1.Panel1.ResumeLayout(false);
        this.splitContainer1.Panel2.ResumeLayout(false);
        this.splitContainer1.Panel2.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
        this.splitContainer1.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.picLoading)).EndInit();
        this.resultsContextMenuStrip.ResumeLayout(false);
        this.ResumeLayout(false);

    }
    #endregion

    #region clearResults ~
    /// <summary>
    /// Called through Invoke at the start of RunSearch. It is the only place in this form that
    /// empties lstMapi and lstMapiItems.
    /// </summary>
    private void clearResults()
    {
        listViewResults.Items.Clear();
        lstMapiItems.Clear();
        lstMapi.Clear();
    }
    #endregion

    #region disablebtnUnStart ~
    /// <summary>
    /// Invoked by RunSearch after searchMails returns.
    /// </summary>
    private void disablebtnUnStart()
    {
        btnUnStart.Enabled = false;
    }
    #endregion

    #region showPicLoadingInStart ~
    /// <summary>
    /// The InStart pair runs once per Name-based walk from searchMails; the AfterSearch pair below
    /// runs per mailbox from expandNode. Their bodies are the same.
    /// </summary>
    private void showPicLoadingInStart()
    {
        picLoading.Visible = true;
    }
    #endregion

    #region hidePicLoadingInStart ~
    private void hidePicLoadingInStart()
    {
        picLoading.Visible = false;
    }
    #endregion

    #region showPicLoadingAfterSearch ~
    private void showPicLoadingAfterSearch()
    {
        picLoading.Visible = true;
    }
    #endregion

    #region hidePicLoadingAfterSearch ~
    private void hidePicLoadingAfterSearch()
    {
        picLoading.Visible = false;
    }
    #endregion

    #region hidePicLoadingAfterStop ~
    /// <summary>
    /// Also disables the stop button, since this runs after an abort rather than through
    /// RunSearch's own ending.
    /// </summary>
    private void hidePicLoadingAfterStop()
    {
        btnUnStart.Enabled = false;
        picLoading.Visible = false;
    }
    #endregion

    #region btnUnStart_Click ~
    private void btnUnStart_Click(object sender, EventArgs e)
    {
        if (threadSearchInMBox != null)
        {
            // The count below covers only rows added before the abort. RunSearch's own summary is
            // skipped, because the abort lands in its catch.
            threadSearchInMBox.Abort();
            if (listViewResults.Items.Count > 0)
            {
                MessageBox.Show((listViewResults.Items.Count) + ResourceStrings.LookupString(397114924), ResourceStrings.LookupString(397106508), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBox.Show(ResourceStrings.LookupString(397114901), ResourceStrings.LookupString(397106508), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }           
        }
        // Called on the UI thread itself, where Control.Invoke runs the delegate directly. The
        // spinner is hidden and the stop button disabled even when no worker was set.
        this.Invoke(new MethodInvoker(hidePicLoadingAfterStop));
    }
    #endregion
}
