/*
 * Main window of a mailbox viewer. It lets the user pick mbox-style mail files or a profile folder
 * and builds a folder tree of them. It reads the chosen file's messages on a worker thread into a
 * checkable list, then shows the selected message's headers, HTML body and attachments. Tree
 * scanning runs on thrBrowser and message loading on pdThread, and both reach controls only
 * through Invoke. Row i of the message list and mailMessages[i] hold the same message, and the
 * attachment list pairs with MailAttachments the same way, so handlers find items by index.
 * FileFolder decides how a tree node's path is read back on selection, and saving and attachment
 * actions are gated by the license state from TllObject.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Aspose.Email.Mapi;
using Aspose.Email.Storage.Mbox;
using TreeksLicensingLibrary2.EasyIntegration;
using Aspose.Email;
using Ganss.Xss;


namespace QualaTro
{
    /// <summary>
    /// Sealed WinForms form whose fields are read and written both by event handlers on the UI
    /// thread and by the tree-scan and message-load threads started from those handlers.
    /// </summary>
    public sealed class Dashboard : Form
    {
        /// <summary>
        /// Worker thread running ProLoadMessages for the selected tree node. Actions that change or
        /// cover the view abort it first, so only one load fills the message list at a time.
        /// </summary>
        private Thread pdThread;
        /// <summary>
        /// Thread running OpenDir, created fresh and set to STA before each start; apartment state
        /// can only be set before a thread is started.
        /// </summary>
        private Thread thrBrowser;
        private Thread thrDirBrowser;
        /// <summary>
        /// Reader over the currently selected mailbox file. Each selection disposes and replaces
        /// it, then ProLoadMessages reads it sequentially and ShowLoadingProgress asks it for its
        /// item count.
        /// </summary>
        private MboxrdStorageReader newReader;
        /// <summary>
        /// Set in the constructor when there is no license or it is a demo license; passed on to
        /// MessageViewForm when a message is opened.
        /// </summary>
        private bool isDemo;
        /// <summary>
        /// Feature flags read from the license; in this form they only choose the suffix of the
        /// window title.
        /// </summary>
        private bool isMax;
        private bool isNormal;

        /// <summary>
        /// Messages of the loaded file in read order. Index i matches row i of ReadMessage, which
        /// is how the selection, checking, save and export handlers find the message behind a row.
        /// </summary>
        private List<MailMessage> mailMessages = new List<MailMessage>();
        /// <summary>
        /// Attachments of the displayed message, in the same order as the lstMailAttachments items,
        /// so an item's index picks its attachment.
        /// </summary>
        private List<MapiAttachment> MailAttachments = new List<MapiAttachment>();
        /// <summary>
        /// Files chosen in the startup dialog; a non-empty list also lets the search form open
        /// without a browse.
        /// </summary>
        private List<string> FilesToConvertList = new List<string>();
        private DirectoryInfo mboxDir = null;
        /// <summary>
        /// Licensing object built from a public key and a resource string. Everywhere in this form,
        /// a null MyLicense or an IsDemo license is treated as demo.
        /// </summary>
        private TLLInterface TllObject = new TLLInterface(ResourceImages.LicensePublicKey(), ResourceStrings.LookupString(397099150));
        /// <summary>
        /// Number of messages added by the last load, including one stopped early; shown in the
        /// status bar.
        /// </summary>
        private int mailCount = 0;
        /// <summary>
        /// Source marker compared with a resource string. When equal, tree nodes carry their file
        /// path in Name; otherwise the path is in the TextTreeNode's stored text.
        /// </summary>
        private string FileFolder = string.Empty;
        /// <summary>
        /// Mailbox files added to the tree by the last scan. OpenDir resets it,
        /// FindThunderbirdFiles and FindMboxFiles raise it, and zero after a scan means nothing was
        /// found.
        /// </summary>
        private int filesCount = 0;
        /// <summary>
        /// Characters each replaced by '-' in a subject before it becomes the suggested file name
        /// in the save dialogs.
        /// </summary>
        private char[] invalidCharacters = new char[] { '\\', '/', ':', '*', '?', '"', '<', '>', '|', '[', ']', '^', '`', '~', '\t', '\n' };
        /// <summary>
        /// Folder dialog used by OpenDir; besides the path, it reports which kind of source was
        /// selected.
        /// </summary>
        private PathResolver BrowserProfile = new PathResolver();

        private IContainer components = null;
        private ToolStrip toolStrip;
        private ToolStripButton btnOpenFile;
        private ToolStripButton btnSave;
        private ToolStripButton btnSearch;
        private ToolStripButton btnBuyNow;
        private ToolStripButton btnLicense;
        private StatusStrip statusStrip;
        private ToolStripStatusLabel lblMessageCount;
        private ToolStripStatusLabel lblStatus;
        private NotifyIcon notifyIcon;
        private ContextMenuStrip notifyMenu;
        private ToolStripMenuItem exitToolStripMenuItem;
        private LinkLabel lblMainWebSite;
        private SplitContainer mainSplitContainer;
        private TreeView foldersTreeview;
        private SplitContainer messagesSplitContainer;
        private TabControl tabDashboard;
        private TabPage tabMessage;
        private Panel panDashboard;
        private Label lblMailFrom;
        private Label lblMailBcc;
        private Label lblMailTo;
        private Label lblMailCc;
        private WebBrowser mailViewer;
        private TabPage tabAttachments;
        private Panel panSaveAttachments;
        private Label lblSaveAttachments;
        private ListView lstMailAttachments;
        private Panel panHeader;
        private Label lblAttachments;
        private Label lblDetails;
        private Label lblSubject;
        private Label lblDate;
        private PictureBox picMail;
        private OpenFileDialog openFileDialog1;
        private FolderBrowserDialog folderBrowserDialog1;
        private ContextMenuStrip messageMenu;
        private ToolStripMenuItem saveEmlToolStripMenuItem;
        private ToolStripMenuItem saveRtfToolStripMenuItem;
        private ToolStripMenuItem saveHtmlToolStripMenuItem;
        private ToolStripMenuItem saveMhtmlToolStripMenuItem;
        private ContextMenuStrip attachmentMenu;
        private ToolStripMenuItem saveAttachmentToolStripMenuItem;
        private ImageList messageImages;
        private ToolStripMenuItem saveMsgToolStripMenuItem;
        private SaveFileDialog saveFileDialog1;
        private CheckBox chkAll;
        private ListView ReadMessage;
        private ColumnHeader colIcon;
        private ColumnHeader colFrom;
        private ColumnHeader colTo;
        private ColumnHeader colSubject;
        private ColumnHeader colDate;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem openToolStripMenuItem;
        private ToolStripSeparator fileSeparator1;
        private ToolStripMenuItem saveToolStripMenuItem;
        private ToolStripSeparator fileSeparator2;
        private ToolStripMenuItem quitToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem optionsToolStripMenuItem;
        private ToolStripMenuItem helpLinkToolStripMenuItem;
        private MenuStrip mainMenu;
        private ToolStripMenuItem selectToolStripMenuItem;
        private ToolStripMenuItem selectAllToolStripMenuItem;
        private ToolStripMenuItem selectImageFilesToolStripMenuItem;
        private ToolStripMenuItem selectNonImageFilesToolStripMenuItem;
        private ToolStripMenuItem selectWithoutAttachmentToolStripMenuItem;
        private ToolStripMenuItem selectWithAttachmentToolStripMenuItem;
        private ToolStripMenuItem unSelectImageFilesToolStripMenuItem;
        private ImageList attachmentImages2;
        private ImageList menuImages;
        private ImageList attachmentImages;
        private ToolStripButton btnConvert;
        private ImageList treeImages;
        private ToolStripProgressBar pdResult;
        private ToolStripStatusLabel lblStop;
        private PictureBox picLoading;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private SplitContainer detailsSplitContainer;


        #region Dashboard

        /// <summary>
        /// Builds the controls and applies the Aspose.Email license from a resource string. It then
        /// reads feature flags and demo state from TllObject to set the toolbar buttons and the
        /// title.
        /// </summary>
        public Dashboard()
        {
            this.InitializeComponent();

            Aspose.Email.License license = new Aspose.Email.License();
            license.SetLicense(ResourceStrings.LookupString(397101822));
            mailMessages = new List<Aspose.Email.MailMessage>();

            // These values match the else branch of Dashboard_Resize, because InitializeComponent
            // starts the form maximized.
            this.lblAttachments.Location = new Point(350, 16);
            this.tabDashboard.Location = new Point(0, 110);
            this.tabDashboard.Size = new Size(269, 520);
            this.panDashboard.Size = new Size(450, 120);
            FilesToConvertList = new List<string>();

            // The && short-circuits on a null license, so AllowedFeatures is only read when a
            // license object exists; both flags are then false.
            isMax = TllObject.MyLicense != null && TllObject.MyLicense.AllowedFeatures.Contains(ResourceStrings.LookupString(397101799));
            isNormal = TllObject.MyLicense != null && TllObject.MyLicense.AllowedFeatures.Contains(ResourceStrings.LookupString(397101784));


            // Demo mode shows the license and buy buttons and uses the demo title. The gated
            // actions below repeat the same null-or-IsDemo test rather than reading isDemo.
            if (TllObject.MyLicense == null || TllObject.MyLicense.IsDemo)
            {
                btnLicense.Visible = true;
                btnBuyNow.Visible = true;
                isDemo = true;

                this.Text = ResourceStrings.LookupString(397101767);

            }
            else
            {
                btnLicense.Visible = false;
                btnBuyNow.Visible = false;
                isDemo = false;
                // Title is the base string plus one suffix: the Max suffix wins when both flags
                // are set, then Normal, else a third suffix.
                this.Text = ResourceStrings.LookupString(397101699) + (isMax ? ResourceStrings.LookupString(397101601) : isNormal ? ResourceStrings.LookupString(397101626) : ResourceStrings.LookupString(397101645));
            }
        }

        /// <summary>
        /// Runs when the form first appears: offers the file picker and, on OK, lists each chosen
        /// file under a single root node. FileFolder gets the marker value, so
        /// foldersTreeview_AfterSelect opens a node's Name as a file path.
        /// </summary>
        private void Dashboard_Shown(object sender, EventArgs e)
        {
            OpenFile openFileFrm = new OpenFile();
            if (openFileFrm.ShowDialog() == DialogResult.OK)
            {
                FilesToConvertList.AddRange(openFileFrm.GetSelectedFiles());
                FileFolder = ResourceStrings.LookupString(397101577);

                TreeNode trvRoot = new TreeNode(ResourceStrings.LookupString(397100338), 1, 1);
                foreach (string path in FilesToConvertList)
                {
                    // Each file is opened only to count its items for the label. The key passed to
                    // Nodes.Add is the full path, which becomes the node's Name and is what
                    // AfterSelect later opens.
                    var mailreader = new MboxrdStorageReader(new FileStream(path, FileMode.Open, FileAccess.Read), false);
                    trvRoot.Nodes.Add(path, Path.GetFileName(path) + " (" + mailreader.GetTotalItemsCount() + " items)", 3, 3).Tag = ResourceStrings.LookupString(397101979);
                    mailreader.Dispose();
                }

                // Replaces any earlier tree with this root and expands it so every chosen file is
                // visible at once.
                foldersTreeview.Nodes.Clear();
                foldersTreeview.Nodes.Add(trvRoot);
                foldersTreeview.ExpandAll();
            }
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Ends the message loop for the whole application, not just this form.
            Application.Exit();
        }

        /// <summary>
        /// Stops any running load, clears the tree and the chosen-file list, then starts OpenDir on
        /// a new STA thread so the scan does not block the UI.
        /// </summary>
        private void btnOpenFile_Click(object sender, EventArgs e)
        {
            if (pdThread != null)
            {


                if (pdThread.IsAlive)
                {
                    // Aborting mid-load keeps the rows already added. The progress bar and stop
                    // label are hidden here because ProAfterLoadMessages will not run for an
                    // aborted load.
                    pdThread.Abort();
                    this.pdResult.Visible = false;
                    this.lblStop.Visible = false;
                }
            }

            foldersTreeview.Nodes.Clear();
            FilesToConvertList.Clear();

            thrDirBrowser = new Thread(ProFolderTree);
            thrBrowser = new Thread(OpenDir);
            thrBrowser.SetApartmentState(ApartmentState.STA);
            thrBrowser.Start();
        }

        /// <summary>
        /// Runs on thrBrowser: shows the folder dialog on the UI thread, scans the chosen folder on
        /// this thread, then posts the finished tree back through Invoke. The dialog's reported
        /// source picks the scan: a recursive file search with FindThunderbirdFiles, or a
        /// mailbox-folder walk with FindMboxFiles.
        /// </summary>
        private void OpenDir()
        {
            try
            {
                DialogResult result = DialogResult.None;
                // Reset before scanning. The scan methods add one per mailbox file, and the check
                // near the end treats zero as an empty result.
                filesCount = 0;
                // Invoke blocks until the dialog closes on the UI thread, so result is already set
                // when it is tested below.
                this.Invoke(new MethodInvoker(delegate
                {

                    result = BrowserProfile.ShowDialog();
                }));


                if (result == DialogResult.OK)
                {

                    FileFolder = BrowserProfile.GetSelectedSource();
                    // Marker source: nodes get their file path in Name, which matches the first
                    // branch of foldersTreeview_AfterSelect.
                    if (FileFolder == ResourceStrings.LookupString(397101577))
                    {
                        DirectoryInfo rootDir = new DirectoryInfo(BrowserProfile.GetSelectedPath());


                        this.Invoke(new MethodInvoker(ShowLoadingImage));

                        // Only the node tree is built on this thread; it is attached to the
                        // control inside Invoke below. Null means the folder held no files at any
                        // depth, so the tree stays empty.
                        TreeNode trvChildNode = FindThunderbirdFiles(rootDir);

                        this.Invoke(new MethodInvoker(delegate
                        {
                            foldersTreeview.Nodes.Clear();

                            if (trvChildNode != null)
                            {
                                foldersTreeview.Nodes.Add(trvChildNode);
                            }

                        }));

                    }
                    else
                    {
                        // Other sources: FindMboxFiles stores each file path with SetNodeText, and
                        // the second branch of foldersTreeview_AfterSelect reads it back.
                        TextTreeNode mboxFolders = new TextTreeNode(ResourceStrings.LookupString(397100338));
                        mboxFolders.ImageIndex = 0;
                        mboxFolders.SelectedImageIndex = 0;

                        this.Invoke(new MethodInvoker(ShowLoadingImage));

                        mboxDir = new DirectoryInfo(BrowserProfile.GetSelectedPath());


                        // The profile-style scan runs only when the selected path is already in
                        // full form. Otherwise, or when it finds nothing, the fallback below scans
                        // the selected folder as a whole.
                        if (mboxDir != null && mboxDir.FullName == BrowserProfile.GetSelectedPath())
                        {
                            foreach (DirectoryInfo subDir in mboxDir.EnumerateDirectories())
                            {
                                // Only the Mail and ImapMail subfolders are searched. Each folder
                                // directly inside them becomes one branch under the root.
                                if (subDir.Name == "Mail" || subDir.Name == "ImapMail")
                                {

                                    foreach (DirectoryInfo d1 in subDir.EnumerateDirectories())
                                    {
                                        mboxFolders.Nodes.Add(FindMboxFiles(d1, mboxFolders));


                                    }

                                }



                            }
                        }

                        // Fallback when the profile scan added nothing: the selected folder itself
                        // is treated as a mailbox folder and becomes the single branch.
                        if (mboxFolders.Nodes.Count <= 0)
                        {
                            mboxDir = new DirectoryInfo(BrowserProfile.GetSelectedPath());

                            mboxFolders.Nodes.Add(FindMboxFiles(mboxDir, mboxFolders));
                        }



                        this.Invoke(new MethodInvoker(delegate
                        {
                            foldersTreeview.Nodes.Clear();
                            foldersTreeview.Nodes.Add(mboxFolders);
                        }));

                    }
                }

                // Stops any load still running for a node of the old tree, which has just been
                // replaced.
                if (pdThread != null)
                {
                    pdThread.Abort();
                }


                this.Invoke(new MethodInvoker(delegate
                {
                    if (foldersTreeview.Nodes.Count > 0)
                    {



                        foldersTreeview.Nodes[0].EnsureVisible();
                    }


                    // Zero covers both a scan that found no mailbox files and a cancelled dialog,
                    // since filesCount was reset above. Either way the notice shows and the tree
                    // is emptied.
                    if (filesCount <= 0)
                    {

                        MessageBox.Show(ResourceStrings.LookupString(397102078), ResourceStrings.LookupString(397102019),
                            MessageBoxButtons.OK, MessageBoxIcon.Information);

                        foldersTreeview.Nodes.Clear();


                    }
                }));
            }
            catch (Exception ex)
            {
                // An error ends the scan with its message; the finally block still resets the
                // view.
                MessageBox.Show(ex.Message);
            }
            finally
            {

                // Runs whatever the outcome. It hides the loading indicators, clears the message
                // view and expands whatever tree is now shown.
                this.Invoke(new MethodInvoker(ProAfterFileBrowsing));
            }


        }

        /// <summary>
        /// Builds a node for dir with one child per matching mailbox file and one per subfolder
        /// whose subtree holds any file. Returns null when the whole subtree has no files. An
        /// exception ends the scan of this folder and returns the node built so far; a failure
        /// before the folder node is made returns the blank node from the start.
        /// </summary>
        private TreeNode FindThunderbirdFiles(DirectoryInfo dir)
        {
            TreeNode trvNode = new TreeNode();
            TreeNode trvChildNode = new TreeNode();
            try
            {


                // Listing all levels lets a folder whose subtree holds no files be dropped in one
                // test; the recursion below lists each deeper level again.
                string[] mailFiles = Directory.GetFiles(dir.FullName, "*.*",
                SearchOption.AllDirectories);

                if (mailFiles.Length > 0)
                {



                    trvChildNode = new TreeNode(dir.Name);
                    trvChildNode.Name = dir.Name;
                    trvChildNode.Tag = "DIRECTORY";
                    trvChildNode.ImageIndex = 1;
                    trvChildNode.SelectedImageIndex = 1;

                    foreach (FileInfo file in dir.EnumerateFiles())
                    {
                        // A file qualifies when its name ends with any suffix kept in resources.
                        // The first of these is also the tag given to every mailbox node.
                        if (file.Name.EndsWith(ResourceStrings.LookupString(397101979)) || file.Name.EndsWith(ResourceStrings.LookupString(397101968))
                            || file.Name.EndsWith(ResourceStrings.LookupString(397101956)) || file.Name.EndsWith(ResourceStrings.LookupString(397101944))
                            || file.Name.EndsWith(ResourceStrings.LookupString(397101933)) || file.Name.EndsWith(ResourceStrings.LookupString(397101922))
                            || file.Name.EndsWith(ResourceStrings.LookupString(397101910)) || file.Name.EndsWith(ResourceStrings.LookupString(397101898))
                            || file.Name.EndsWith(ResourceStrings.LookupString(397101885)) || file.Name.EndsWith(ResourceStrings.LookupString(397101872))
                            || file.Name.EndsWith(ResourceStrings.LookupString(397101861)) || file.Name.EndsWith(ResourceStrings.LookupString(397101850))
                            || file.Name.EndsWith(ResourceStrings.LookupString(397101839)))
                        {
                            string path = file.FullName;
                            string fileName = file.Name;



                            // Opened only to count items for the label. Node Name holds the full
                            // path, which foldersTreeview_AfterSelect opens on selection.
                            var reader = new FileStream(path, FileMode.Open, FileAccess.Read);
                            var mailreader = new MboxrdStorageReader(reader, false);

                            trvNode = new TreeNode(fileName + " (" + mailreader.GetTotalItemsCount() + " items)");
                            reader.Close();
                            trvNode.Name = path;
                            trvNode.Tag = ResourceStrings.LookupString(397101979);
                            trvNode.ImageIndex = 3;
                            trvNode.SelectedImageIndex = 3;

                            trvChildNode.Nodes.Add(trvNode);
                            filesCount++;



                        }
                    }

                    foreach (var subDir in dir.EnumerateDirectories())
                    {
                        // Subfolders with no files anywhere return null and are left out of the
                        // tree.
                        TreeNode subNode = FindThunderbirdFiles(subDir);
                        if (subNode != null)
                        {
                            trvChildNode.Nodes.Add(subNode);
                        }

                    }


                }
                else
                {
                    trvChildNode = null;
                }

            }

            catch (Exception ex)
            {

            }

            return trvChildNode;


        }

        /// <summary>
        /// Builds the node for one mailbox folder: one child per mailbox file and one per
        /// subfolder. A 'name.sbd' folder nests its contents under the node of its sibling file
        /// 'name' rather than adding a separate folder node, and parentNode is where that sibling's
        /// node is looked up. An empty folder returns the blank node made at the top; an exception
        /// returns the node built so far.
        /// </summary>
        private TextTreeNode FindMboxFiles(DirectoryInfo dir, TextTreeNode parentNode)
        {


            TextTreeNode trvNode = new TextTreeNode();
            TextTreeNode trvChNode = new TextTreeNode();

            try
            {

                FileInfo[] dirFiles = dir.GetFiles();

                // A folder with neither files nor subfolders skips straight to returning the blank
                // node.
                if (dir.GetDirectories().Length != 0 || dirFiles.Length != 0)
                {


                    if (dir.Name.EndsWith(".sbd"))
                    {
                        // A '.sbd' folder pairs with the file in the parent folder whose name is
                        // the folder name without its extension; that name is used as the GetFiles
                        // pattern.
                        var files = dir.Parent.GetFiles(Path.GetFileNameWithoutExtension(dir.Name));


                        if (files.Length != 0)
                        {
                            var reader = new FileStream(files[0].FullName, FileMode.Open, FileAccess.Read);
                            var mailreader = new MboxrdStorageReader(reader, false);

                            // FindChildNode returns a fresh empty node when no child has this
                            // label, so the test below fails and a new node is built. Example: if
                            // Inbox holds 12 items, the parent call's file loop already added
                            // 'Inbox (12 items)', so that node is reused and Inbox.sbd's files
                            // nest under it.
                            var existingNode = FindChildNode(parentNode, files[0].Name.Replace(".sbd", string.Empty) + " (" + mailreader.GetTotalItemsCount() + " items)");
                            reader.Close();
                            if (!(existingNode.Text == files[0].Name.Replace(".sbd", string.Empty) + " (" + mailreader.GetTotalItemsCount() + " items)"))
                            {
                                // Reached only when the parent has no such node. The stored text
                                // is the file's path, so selecting this node loads that file.
                                trvNode = new TextTreeNode(files[0].Name + " (" + mailreader.GetTotalItemsCount() + " items)");
                                trvNode.Name = "Folder";
                                trvNode.SetNodeText(files[0].FullName);
                                trvNode.Tag = ResourceStrings.LookupString(397101979);
                                trvNode.ImageIndex = 1;
                                trvNode.SelectedImageIndex = 2;

                                filesCount++;
                            }
                            else
                            {
                                trvNode = existingNode;
                            }
                        }
                        else
                        {
                            // A '.sbd' folder without a matching file becomes a plain directory
                            // node, named without the extension.
                            trvNode = new TextTreeNode(Path.GetFileNameWithoutExtension(dir.Name));
                            trvNode.Name = "Folder";
                            trvNode.Tag = "DIRECTORY";
                            trvNode.ImageIndex = 1;
                        }
                    }
                    else
                    {
                        trvNode = new TextTreeNode(dir.Name);
                        trvNode.Name = "Folder";
                        trvNode.Tag = "DIRECTORY";
                        trvNode.ImageIndex = 1;
                    }







                    // Files are handled before subfolders, so a file's node already exists here
                    // when its '.sbd' folder is scanned and looks it up in this node.
                    foreach (FileInfo file in dirFiles)
                    {
                        // Files ending in .msf or .dat are left out; every other file is opened as
                        // a mailbox and counted.
                        if (!trvNode.Nodes.ContainsKey(file.Name) && !file.Name.EndsWith(".msf") && !file.Name.EndsWith(".dat"))
                        {
                            var reader = new FileStream(file.FullName, FileMode.Open, FileAccess.Read);
                            var mailreader = new MboxrdStorageReader(reader, false);

                            trvChNode = new TextTreeNode(file.Name.Replace(".sbd", string.Empty) + " (" + mailreader.GetTotalItemsCount() + " items)");
                            reader.Close();
                            trvChNode.SetNodeText(file.FullName);

                            try
                            {
                                // A file with a matching '.sbd' folder beside it is named Folder.
                                // A failed lookup is ignored, and the node keeps its default name.
                                if (dir.GetDirectories(file.Name + ".sbd").Length != 0)
                                {
                                    trvChNode.Name = "Folder";
                                }
                            }
                            catch (Exception ex)
                            {
                            }

                            trvChNode.Tag = ResourceStrings.LookupString(397101979);
                            trvChNode.ToolTipText = file.FullName;
                            trvChNode.ImageIndex = 1;
                            trvChNode.SelectedImageIndex = 2;

                            trvNode.Nodes.Add(trvChNode);
                            filesCount++;
                        }
                    }

                    if (dir.GetDirectories().Length != 0)
                    {
                        foreach (DirectoryInfo subDir in dir.EnumerateDirectories())
                        {
                            // Passing trvNode lets a '.sbd' subfolder reuse the node of its
                            // sibling file in this folder.
                            var subNode = FindMboxFiles(subDir, trvNode);

                            var existingNode = FindChildNode(trvNode, subNode.Text);

                            // Reference test: a reused node is already a child of trvNode and must
                            // not be added twice, while a newly built node is added.
                            if (!(existingNode == subNode))
                            {
                                trvNode.Nodes.Add(subNode);
                            }



                        }


                    }

                }
            }
            catch (Exception ex)
            {
            }

            return trvNode;
        }

        /// <summary>
        /// Returns the first direct child whose label equals text, or a new unattached empty node
        /// when none matches. Callers therefore test the returned Text or reference, never null.
        /// </summary>
        private TextTreeNode FindChildNode(TextTreeNode trvParentNode, string text)
        {
            TextTreeNode trvNode = new TextTreeNode();
            foreach (TextTreeNode child in trvParentNode.Nodes)
            {
                if (child.Text == text)
                {
                    trvNode = child;
                    break;
                }

            }


            return trvNode;
        }

        /// <summary>
        /// Stops a running load, then opens the export dialog over the current tree and source
        /// marker. With an empty tree it starts the folder browse instead.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {


            if (pdThread != null)
            {


                if (pdThread.IsAlive)
                {
                    pdThread.Abort();
                    this.pdResult.Visible = false;
                    this.lblStop.Visible = false;
                }
            }


            if (this.foldersTreeview.Nodes.Count > 0)
            {
                ExportTreeDialog folderSelectFrm = new ExportTreeDialog(this.foldersTreeview, FileFolder);
                folderSelectFrm.ShowDialog();
            }
            else
            {
                thrBrowser = new Thread(OpenDir);
                thrBrowser.SetApartmentState(ApartmentState.STA);
                thrBrowser.Start();
            }
        }

        /// <summary>
        /// Stops a running load, then opens the search form over the current tree and source
        /// marker, or starts the browse when nothing is loaded.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            if (pdThread != null)
            {
                if (pdThread.IsAlive)
                {
                    pdThread.Abort();
                    this.pdResult.Visible = false;
                    this.lblStop.Visible = false;
                }
            }

            // The search form opens when files were chosen at startup or a tree is already shown;
            // otherwise OpenDir runs first.
            if (FilesToConvertList.Count > 0 || this.foldersTreeview.Nodes.Count > 0)
            {
                MboxSearchForm searchFrm = new MboxSearchForm(this.foldersTreeview, FileFolder);
                searchFrm.ShowDialog();
            }
            else
            {
                thrBrowser = new Thread(OpenDir);
                thrBrowser.SetApartmentState(ApartmentState.STA);
                thrBrowser.Start();
            }
        }

        /// <summary>
        /// Opens the selected node's mailbox into newReader and starts ProLoadMessages on a fresh
        /// pdThread. The path comes from node Name when FileFolder holds the marker, else from the
        /// TextTreeNode's stored text. In marker mode, nodes whose Name lacks a mailbox suffix only
        /// change their selected icon.
        /// </summary>
        private void foldersTreeview_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (FileFolder == ResourceStrings.LookupString(397101577))
            {
                try
                {



                    // The status bar shows the last write time of a directory built from the
                    // node's tree path of labels.
                    var dir = new DirectoryInfo(e.Node.FullPath);


                    this.lblStatus.Text = ResourceStrings.LookupString(397101228) + dir.LastWriteTimeUtc.ToLongDateString();



                    // Only nodes whose Name ends with one of the mailbox suffixes are opened;
                    // directory nodes fall to the else branch.
                    if (e.Node.Name.EndsWith(ResourceStrings.LookupString(397101979)) || e.Node.Name.EndsWith(ResourceStrings.LookupString(397101968))
                        || e.Node.Name.EndsWith(ResourceStrings.LookupString(397101956)) || e.Node.Name.EndsWith(ResourceStrings.LookupString(397101186))
                        || e.Node.Name.EndsWith(ResourceStrings.LookupString(397101933)) || e.Node.Name.EndsWith(ResourceStrings.LookupString(397101944))
                        || e.Node.Name.EndsWith(ResourceStrings.LookupString(397101968)) || e.Node.Name.EndsWith(ResourceStrings.LookupString(397101922))
                        || e.Node.Name.EndsWith(ResourceStrings.LookupString(397101910)) || e.Node.Name.EndsWith(ResourceStrings.LookupString(397101898))
                        || e.Node.Name.EndsWith(ResourceStrings.LookupString(397101885)) || e.Node.Name.EndsWith(ResourceStrings.LookupString(397101872))
                        || e.Node.Name.EndsWith(ResourceStrings.LookupString(397101861)) || e.Node.Name.EndsWith(ResourceStrings.LookupString(397101850))
                        || e.Node.Name.EndsWith(ResourceStrings.LookupString(397101839)))
                    {
                        e.Node.SelectedImageIndex = 3;
                        var reader = new FileStream(e.Node.Name, FileMode.Open, FileAccess.Read);
                        // The previous reader is disposed before it is replaced; the old load
                        // thread is aborted just below.
                        newReader?.Dispose();
                        newReader = new MboxrdStorageReader(reader, false);
                    }
                    else
                    {
                        e.Node.SelectedImageIndex = 2;
                        return;
                    }

                    // Only one load may run, because each load clears and refills the shared
                    // mailMessages list and the message rows.
                    if (pdThread != null)
                    {


                        if (pdThread.IsAlive)
                        {
                            pdThread.Abort();
                        }
                    }

                    pdThread = new Thread(ProLoadMessages);
                    pdThread.Start();
                }
                catch (Exception ex)
                {

                    // A file that cannot be opened leaves the current rows in place and only
                    // resets the node's icon.
                    e.Node.SelectedImageIndex = 2;
                }
            }
            else
            {
                try
                {
                    var dir = new DirectoryInfo(e.Node.FullPath);


                    this.lblStatus.Text = ResourceStrings.LookupString(397101228) + dir.LastWriteTimeUtc.ToLongDateString();

                    // In this mode OpenDir builds the tree from TextTreeNode objects, and the
                    // stored text is the mailbox file path set during the scan.
                    var reader = new FileStream(((TextTreeNode)e.Node).GetNodeText(), FileMode.Open, FileAccess.Read);
                    newReader?.Dispose();
                    newReader = new MboxrdStorageReader(reader, false);
                    if (pdThread != null)
                    {


                        if (pdThread.IsAlive)
                        {
                            pdThread.Abort();
                        }
                    }

                    // Directory nodes and unreadable files stop at the empty catch below without
                    // touching the list.
                    pdThread = new Thread(ProLoadMessages);
                    pdThread.Start();

                }
                catch (Exception ex)
                {

                }





            }

        }

        /// <summary>
        /// Runs on pdThread: reads messages one by one from newReader, appends each to
        /// mailMessages, and posts a matching row to ReadMessage through Invoke. This keeps row i
        /// and mailMessages[i] on the same message. It ends by posting ProAfterLoadMessages.
        /// </summary>
        private void ProLoadMessages()
        {
            // Any failure, including an abort, skips ProAfterLoadMessages. That is why the code
            // that aborts this thread hides the progress bar itself.
            try
            {

                // Cleared here, while ShowLoadingProgress clears the rows before any row is added,
                // so both start at index 0 together.
                mailMessages.Clear();
                mailCount = 0;
                this.Invoke(new MethodInvoker(ShowLoadingProgress));

                MailMessage currMessage = newReader.ReadNextMessage();

                while (currMessage != null)
                {

                    mailMessages.Add(currMessage);

                    ListViewItem lstViewItem = new ListViewItem();
                    // Row icon 1 marks a message with attachments and 0 one without; the selection
                    // menu handlers rely on these values.
                    if (currMessage.Attachments.Count > 0)
                    {
                        lstViewItem.ImageIndex = 1;
                    }
                    else
                    {
                        lstViewItem.ImageIndex = 0;
                    }
                    // Sub-items follow the icon column in column order: From, To, Subject, Date.
                    lstViewItem.SubItems.Add(currMessage.From.DisplayName + " <" + currMessage.From.Address + ">");
                    try
                    {
                        // Only the first recipient is shown. A message with no To address throws
                        // on the index and gets an empty cell instead.
                        lstViewItem.SubItems.Add(currMessage.To[0].DisplayName + " <" + currMessage.To[0].Address + ">");
                    }
                    catch
                    {
                        lstViewItem.SubItems.Add(string.Empty);
                    }

                    lstViewItem.SubItems.Add(currMessage.Subject);
                    lstViewItem.SubItems.Add(currMessage.Date.ToLongDateString() + " " + currMessage.Date.ToLongTimeString());
                    this.Invoke(new MethodInvoker(delegate
                    {
                        ReadMessage.Items.Add(lstViewItem);
                    }));

                    try
                    {
                        // A read error on the next message ends the loop and keeps what was read.
                        // Example: a failure on the fourth read leaves three rows and mailCount 3.
                        currMessage = newReader.ReadNextMessage();
                    }
                    catch (Exception ex)
                    {
                        currMessage = null;
                    }

                    mailCount += 1;
                }

                this.Invoke(new MethodInvoker(ProAfterLoadMessages));
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Opens a fixed site address through the shell's default handler.
        /// </summary>
        private void lblMainWebSite_LinkClicked(Object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start("http://www.product-site.example");
        }

        /// <summary>
        /// Normal window state centres the form and uses the short details layout. Maximized or
        /// minimized uses the tall layout also set in the constructor.
        /// </summary>
        private void Dashboard_Resize(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Normal)
            {
                this.CenterToScreen();
                this.tabDashboard.Size = new Size(269, 280);
                this.lblAttachments.Location = new Point(180, 16);
                this.tabDashboard.Location = new Point(0, 110);
                this.panDashboard.Size = new Size(450, 120);
                lblSaveAttachments.Location = new Point(75, 8);
            }
            else
            {
                this.tabDashboard.Size = new Size(269, 520);
                this.lblAttachments.Location = new Point(350, 16);
                this.panDashboard.Size = new Size(450, 120);
                lblSaveAttachments.Location = new Point(166, 8);
            }
        }

        /// <summary>
        /// Switches to the message tab and toggles the panel holding the From, To, Cc and Bcc
        /// labels.
        /// </summary>
        private void lblDetails_Click(object sender, EventArgs e)
        {
            tabDashboard.SelectTab(0);
            if (!panDashboard.Visible)
            {
                panDashboard.Visible = true;
            }
            else
            {
                panDashboard.Visible = false;
            }
        }

        /// <summary>
        /// Toggles between the attachments tab and the message tab.
        /// </summary>
        private void lblAttachments_Click(object sender, EventArgs e)
        {
            if (tabDashboard.SelectedTab != tabDashboard.TabPages[1])
            {
                tabDashboard.SelectedTab = tabDashboard.TabPages[1];
            }
            else
            {
                tabDashboard.SelectedTab = tabDashboard.TabPages[0];
            }
        }

        private void dashboard_Load(object sender, EventArgs e)
        {
        }

        #endregion



        #region Tools DropDown

        #region FileMenu

        private void quitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same action as the tray menu's exit item.
            exitToolStripMenuItem_Click(sender, e);
        }

        #endregion

        #region Help

        /// <summary>
        /// Opens an address held in resources through the shell.
        /// </summary>
        private void btnBuyNow_Click(object sender, EventArgs e)
        {
            Process.Start(ResourceStrings.LookupString(397099112));
        }

        private void helpLinkToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Process.Start(ResourceStrings.LookupString(397102258));
        }

        /// <summary>
        /// Shows the options dialog modally; nothing here reads its result.
        /// </summary>
        private void optionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OptionsDialog optionsFrm = new OptionsDialog();
            optionsFrm.ShowDialog();
        }


        /// <summary>
        /// Stops a running load before showing the demo notice dialog.
        /// </summary>
        private void btnLicense_Click(object sender, EventArgs e)
        {
            if (pdThread != null)
            {


                if (pdThread.IsAlive)
                {
                    pdThread.Abort();
                    this.pdResult.Visible = false;
                    this.lblStop.Visible = false;
                }
            }

            DemoNoticeDialog demoNoticeFrm = new DemoNoticeDialog();
            demoNoticeFrm.ShowDialog();
        }
        #endregion

        #endregion

        #region Browse files

        /// <summary>
        /// Touches a control, so callers on worker threads reach it through Invoke.
        /// </summary>
        private void ShowLoadingImage()
        {
            picLoading.Visible = true;
        }

        /// <summary>
        /// Marshals the loading image onto the UI thread, so it can be started from any thread.
        /// </summary>
        private void ProFolderTree()
        {
            this.Invoke(new MethodInvoker(ShowLoadingImage));
        }

        /// <summary>
        /// Called through Invoke at the start of a load. It clears the rows so they restart at
        /// index 0 along with mailMessages, and sizes the progress bar to the file's item count.
        /// </summary>
        private void ShowLoadingProgress()
        {
            ReadMessage.Items.Clear();
            pdResult.Visible = true;
            pdResult.Value = 0;
            pdResult.Maximum = newReader.GetTotalItemsCount();
            lblStop.Visible = true;
        }

        /// <summary>
        /// Selecting the first row raises ReadMessage_SelectedIndexChanged, which shows that
        /// message. The status bar then gets the final count.
        /// </summary>
        private void ProAfterLoadMessages()
        {
            try
            {
                if (ReadMessage.Items.Count > 0)
                {
                    ReadMessage.Items[0].Selected = true;
                }
                lblMessageCount.Text = ResourceStrings.LookupString(397102273) + mailCount;
                pdResult.Visible = false;
                lblStop.Visible = false;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Stops the load and keeps the rows read so far. On an empty list, selecting row 0 throws,
        /// and the catch ignores it.
        /// </summary>
        private void lblStop_Click(object sender, EventArgs e)
        {
            try
            {
                if (pdThread != null)
                {
                    pdThread.Abort();
                }
                pdResult.Visible = false;
                lblStop.Visible = false;
                lblMessageCount.Text = ResourceStrings.LookupString(397102273) + mailCount;
                ReadMessage.Items[0].Selected = true;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Resets the view after a browse: rows, body and header labels refer to the previous tree,
        /// so they go back to their bare captions.
        /// </summary>
        private void ProAfterFileBrowsing()
        {
            picLoading.Visible = false;
            pdResult.Visible = false;
            lblStop.Visible = false;
            mailViewer.DocumentText = string.Empty;

            ReadMessage.Items.Clear();
            lblDate.Text = ResourceStrings.LookupString(397104643);
            lblSubject.Text = ResourceStrings.LookupString(397101475);
            lblMailFrom.Text = ResourceStrings.LookupString(397101526);
            lblMailTo.Text = ResourceStrings.LookupString(397101512);
            lblMailCc.Text = ResourceStrings.LookupString(397101500);
            lblMailBcc.Text = ResourceStrings.LookupString(397101488);

            this.lblMessageCount.Text = ResourceStrings.LookupString(397102273);
            foldersTreeview.ExpandAll();

            if (foldersTreeview.Nodes.Count > 0)
            {
                foldersTreeview.Nodes[0].EnsureVisible();
            }
        }

        /// <summary>
        /// Shows the selected row's message. The row index picks the MailMessage, which is
        /// converted to MapiMessage for the header fields, body and attachments. With no selection,
        /// only the tab switch happens.
        /// </summary>
        private void ReadMessage_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                tabDashboard.SelectedTab = tabDashboard.TabPages[0];

                if (ReadMessage.SelectedItems.Count > 0)
                {
                    MapiMessage msg = MapiMessage.FromMailMessage(mailMessages[ReadMessage.Items.IndexOf(ReadMessage.SelectedItems[0])]);

                    this.lblDate.Text = msg.DeliveryTime.ToLongDateString() + " " + msg.DeliveryTime.ToLongTimeString();
                    this.lblMailFrom.Text = ResourceStrings.LookupString(397101526) + msg.SenderName;
                    this.lblMailTo.Text = ResourceStrings.LookupString(397101512) + msg.DisplayTo;
                    this.lblMailCc.Text = ResourceStrings.LookupString(397101500) + msg.DisplayCc;
                    this.lblMailBcc.Text = ResourceStrings.LookupString(397101488) + msg.DisplayBcc;
                    this.lblSubject.Text = ResourceStrings.LookupString(397101475) + msg.Subject;

                    // The HTML body is passed through HtmlSanitizer before it is given to the
                    // browser control.
                    mailViewer.DocumentText = new HtmlSanitizer().SanitizeDocument(msg.BodyHtml);
                    ProLoadAttachments(msg);
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Refills the attachment list and MailAttachments in the same order, picking each item's
        /// icon from its file extension.
        /// </summary>
        private void ProLoadAttachments(MapiMessage mapiMsg)
        {
            lstMailAttachments.Items.Clear();
            MailAttachments.Clear();

            try
            {
                if (mapiMsg.Attachments.Count > 0)
                {
                    foreach (MapiAttachment attachment in mapiMsg.Attachments)
                    {
                        MailAttachments.Add(attachment);

                        ListViewItem lstViewItems = new ListViewItem();
                        // A null file name gives a null extension, mapped to empty, which falls to
                        // the last icon. Comparisons are case-sensitive: 'photo.jpg' gets icon 4,
                        // but 'photo.JPG' gets 15.
                        var exten = Path.GetExtension(attachment.FileName) ?? string.Empty;
                        lstViewItems.Text = attachment.FileName;

                        // Icon numbers index attachmentImages, which InitializeComponent fills
                        // with 16 entries, 0 to 15.
                        if (exten == ".mp3")
                        {
                            lstViewItems.ImageIndex = 0;
                        }
                        else if (exten == ".zip")
                        {
                            lstViewItems.ImageIndex = 1;
                        }
                        else if (exten == ".wav")
                        {
                            lstViewItems.ImageIndex = 2;
                        }
                        else if (exten == ".wmv" || exten == ".avi")
                        {
                            lstViewItems.ImageIndex = 3;
                        }
                        else if (exten == ".jpg" || exten == ".bmp" || exten == ".jpeg" || exten == ".gif" || exten == ".png" || exten == ".tif" || exten == ".svg" || exten == ".eps")
                        {
                            lstViewItems.ImageIndex = 4;
                        }
                        else if (exten == ResourceStrings.LookupString(397101312) || exten == ResourceStrings.LookupString(397102837) || exten == ResourceStrings.LookupString(397102826) || exten == ResourceStrings.LookupString(397102815))
                        {
                            lstViewItems.ImageIndex = 5;
                        }
                        else if (exten == ResourceStrings.LookupString(397102804) || exten == ResourceStrings.LookupString(397102792) || exten == ResourceStrings.LookupString(397102781) || exten == ResourceStrings.LookupString(397102770) || exten == ResourceStrings.LookupString(397102759) || exten == ResourceStrings.LookupString(397102748) || exten == ResourceStrings.LookupString(397102804))
                        {
                            lstViewItems.ImageIndex = 6;
                        }
                        else if (exten == ".txt" || exten == ".rtf")
                        {
                            lstViewItems.ImageIndex = 7;
                        }
                        else if (exten == ".html" || exten == ".htm")
                        {
                            lstViewItems.ImageIndex = 8;
                        }
                        else if (exten == ".ke" || exten == ".kp" || exten == ".pps" || exten == ".ppt")
                        {
                            lstViewItems.ImageIndex = 9;
                        }
                        else if (exten.StartsWith(".unk"))
                        {
                            lstViewItems.ImageIndex = 10;
                        }
                        else if (exten == ".fp" || exten == ".chart" || exten == ".qbm" || exten == ".oth")
                        {
                            lstViewItems.ImageIndex = 11;
                        }
                        else if (exten == ".pdf")
                        {
                            lstViewItems.ImageIndex = 12;
                        }
                        else if (exten == ".pst" || exten == ".ost" || exten == ".pab")
                        {
                            lstViewItems.ImageIndex = 13;
                        }
                        else if (exten == ".msg")
                        {
                            lstViewItems.ImageIndex = 14;
                        }
                        else
                        {
                            lstViewItems.ImageIndex = 15;
                        }

                        lstMailAttachments.Items.Add(lstViewItems);
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// A demo license gets the notice instead. Otherwise the selected item's index picks its
        /// MapiAttachment, and a save dialog suggests its file name.
        /// </summary>
        private void lstMailAttachments_DoubleClick(object sender, EventArgs e)
        {
            if (TllObject.MyLicense == null || TllObject.MyLicense.IsDemo)
            {
                DemoNoticeDialog objBuyNow = new DemoNoticeDialog();
                objBuyNow.ShowDialog();
                return;
            }


            if (lstMailAttachments.SelectedItems.Count > 0)
            {
                MapiAttachment attachment = MailAttachments[lstMailAttachments.Items.IndexOf(lstMailAttachments.SelectedItems[0])];
                // The filter is built from the attachment's extension, a resource string and the
                // display name's extension.
                saveFileDialog1.Filter = Path.GetExtension(attachment.FileName) + ResourceStrings.LookupString(397103051) + Path.GetExtension(attachment.DisplayName);
                saveFileDialog1.FileName = Path.GetFileName(attachment.FileName);

                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    attachment.Save(saveFileDialog1.FileName);
                }
            }
            else
            {
                MessageBox.Show(ResourceStrings.LookupString(397103042));
            }
        }

        private void saveAttachmentToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same action as double-clicking an attachment.
            lstMailAttachments_DoubleClick(sender, e);
        }

        #endregion

        #region File save items

        /// <summary>
        /// Stops a running load, then passes every checked message, converted to MapiMessage, to
        /// ExportForm.
        /// </summary>
        private void btnConvert_Click(object sender, EventArgs e)
        {
            if (this.pdThread != null)
            {
                if (this.pdThread.IsAlive)
                {
                    this.pdThread.Abort();
                    this.pdResult.Visible = false;
                    this.lblStop.Visible = false;
                }
            }

            // Rows present but none checked gets the notice; an empty list gets the same notice
            // through the last branch.
            if (this.ReadMessage.CheckedItems.Count <= 0 && this.ReadMessage.Items.Count > 0)
            {
                MessageBox.Show(ResourceStrings.LookupString(397102190), ResourceStrings.LookupString(397102131), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (this.ReadMessage.CheckedItems.Count > 0)
            {
                List<MapiMessage> messageList = new List<MapiMessage>();
                ExportForm convStatusFrm;

                // CheckedIndices are row positions, which equal positions in mailMessages.
                foreach (int p in ReadMessage.CheckedIndices)
                {
                    messageList.Add(MapiMessage.FromMailMessage(mailMessages[p]));
                }

                convStatusFrm = new ExportForm(messageList);
                convStatusFrm.ShowDialog();
            }
            else
            {
                MessageBox.Show(ResourceStrings.LookupString(397102190), ResourceStrings.LookupString(397102131), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        #endregion

        /// <summary>
        /// Only Yes lets the form close; No or Cancel sets e.Cancel and keeps it open.
        /// </summary>
        private void Dashboard_FormClosing(object sender, FormClosingEventArgs e)
        {
            DialogResult dr = MessageBox.Show(ResourceStrings.LookupString(397102107), ResourceStrings.LookupString(397102019), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
            if (dr == DialogResult.No || dr == DialogResult.Cancel)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Stops a running load before showing the about dialog.
        /// </summary>
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AboutDialog aboutFrm;
            if (this.pdThread != null)
            {


                if (this.pdThread.IsAlive)
                {
                    this.pdThread.Abort();
                    this.pdResult.Visible = false;
                    this.lblStop.Visible = false;
                }
            }

            aboutFrm = new AboutDialog();
            aboutFrm.ShowDialog();
        }

        /// <summary>
        /// After the form closes, ends the application, including the tray icon and any other
        /// forms.
        /// </summary>
        private void Dashboard_FormClosed(object sender, FormClosedEventArgs e)
        {
            Application.Exit();
        }

        #region Right Click Context Menu
        private void selectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in this.ReadMessage.Items)
            {
                item.Checked = true;
            }
        }

        /// <summary>
        /// Mirrors the header check box onto every row.
        /// </summary>
        private void chkAll_CheckedChanged(object sender, EventArgs e)
        {
            foreach (ListViewItem item in this.ReadMessage.Items)
            {
                item.Checked = this.chkAll.Checked;
            }
        }

        /// <summary>
        /// Checks rows with icon 1 or 3 and unchecks the rest; ProLoadMessages gives icon 1 to
        /// messages with attachments.
        /// </summary>
        private void selectImageFilesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in this.ReadMessage.Items)
            {
                if (item.ImageIndex == 1 || item.ImageIndex == 3)
                {
                    item.Checked = true;
                }
                else
                {
                    item.Checked = false;
                }
            }
        }

        /// <summary>
        /// Checks rows with icon 0 or 2 and unchecks the rest.
        /// </summary>
        private void selectNonImageFilesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in this.ReadMessage.Items)
            {
                if (item.ImageIndex == 0 || item.ImageIndex == 2)
                {
                    item.Checked = true;
                }
                else
                {
                    item.Checked = false;
                }
            }
        }

        /// <summary>
        /// Checks only rows with icon 0, the value ProLoadMessages gives to messages without
        /// attachments.
        /// </summary>
        private void selectWithoutAttachmentToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in this.ReadMessage.Items)
            {
                if (item.ImageIndex == 0)
                {
                    item.Checked = true;
                }
                else
                {
                    item.Checked = false;
                }
            }
        }

        /// <summary>
        /// Checks only rows with icon 1, messages that have attachments, and unchecks the rest.
        /// </summary>
        private void selectWithAttachmentToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in this.ReadMessage.Items)
            {
                if (item.ImageIndex == 1)
                {
                    item.Checked = true;
                }
                else
                {
                    item.Checked = false;
                }
            }
        }

        /// <summary>
        /// Both branches uncheck, so every row ends unchecked.
        /// </summary>
        private void unSelectImageFilesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in this.ReadMessage.Items)
            {
                if (item.ImageIndex == 1 || item.ImageIndex == 3)
                {
                    item.Checked = false;
                }
                else
                {
                    item.Checked = false;
                }
            }
        }
        #endregion

        #region Export
        /// <summary>
        /// A demo license gets the notice. Otherwise every attachment of the selected message is
        /// saved into a Message_Attachments folder under the chosen path. With no row selected,
        /// SelectedItems[0] throws and the catch ignores it.
        /// </summary>
        private void lblSaveAttachments_Click(object sender, EventArgs e)
        {
            if (TllObject.MyLicense == null || TllObject.MyLicense.IsDemo)
            {
                DemoNoticeDialog objBuyNow = new DemoNoticeDialog();
                objBuyNow.ShowDialog();
                return;
            }

            try
            {
                MapiMessage mapiMsg = MapiMessage.FromMailMessage(mailMessages[this.ReadMessage.Items.IndexOf(this.ReadMessage.SelectedItems[0])]);

                // The folder dialog shows before the count test, so a message without attachments
                // saves nothing and shows no confirmation.
                if (folderBrowserDialog1.ShowDialog() == DialogResult.OK && mapiMsg.Attachments.Count > 0)
                {
                    Directory.CreateDirectory(folderBrowserDialog1.SelectedPath + "\\Message_Attachments\\");

                    foreach (MapiAttachment attachment in mapiMsg.Attachments)
                    {
                        // Path.GetFileName keeps only the last segment of the attachment name, so
                        // each file is written directly into Message_Attachments.
                        attachment.Save(folderBrowserDialog1.SelectedPath + "\\Message_Attachments\\" + Path.GetFileName(attachment.FileName));
                    }


                    MessageBox.Show(ResourceStrings.LookupString(397102973));
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Same steps as lblSaveAttachments_Click for clicks on the panel around the label, with
        /// its own confirmation string.
        /// </summary>
        private void panSaveAttachments_Click(object sender, EventArgs e)
        {
            if (TllObject.MyLicense == null || TllObject.MyLicense.IsDemo)
            {
                DemoNoticeDialog objBuyNow = new DemoNoticeDialog();
                objBuyNow.ShowDialog();
                return;
            }


            try
            {


                MapiMessage mapiMsg = MapiMessage.FromMailMessage(mailMessages[this.ReadMessage.Items.IndexOf(this.ReadMessage.SelectedItems[0])]);

                if (folderBrowserDialog1.ShowDialog() == DialogResult.OK && mapiMsg.Attachments.Count > 0)
                {
                    Directory.CreateDirectory(folderBrowserDialog1.SelectedPath + "\\Message_Attachments\\");

                    foreach (MapiAttachment attachment in mapiMsg.Attachments)
                    {
                        attachment.Save(folderBrowserDialog1.SelectedPath + "\\Message_Attachments\\" + Path.GetFileName(attachment.FileName));
                    }

                    MessageBox.Show(ResourceStrings.LookupString(397102879));
                }
            }
            catch (Exception ex)
            {
            }
        }
        #endregion

        #region File Save
        /// <summary>
        /// A demo license gets the notice. Otherwise the selected message is saved as MSG under a
        /// name built from its subject. With no row selected, SelectedItems[0] throws.
        /// </summary>
        private void saveMessageMSGToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (TllObject.MyLicense == null || TllObject.MyLicense.IsDemo)
            {
                DemoNoticeDialog objBuyNow = new DemoNoticeDialog();
                objBuyNow.ShowDialog();
                return;
            }

            MailMessage mailMsg = mailMessages[ReadMessage.Items.IndexOf(ReadMessage.SelectedItems[0])];
            string subject = mailMsg.Subject;
            // An empty or null subject uses a default name from resources; otherwise each
            // character in invalidCharacters becomes '-'. Example: 'Re: Q1/Q2?' becomes 'Re-
            // Q1-Q2-'.
            if (subject == string.Empty || subject == null)
            {
                subject = ResourceStrings.LookupString(397101124);
            }
            else
            {
                foreach (char ch in invalidCharacters)
                {
                    subject = subject.Replace(ch, '-');
                }
            }

            // Names are capped at 200 characters: a 250-character subject loses its last 50.
            if (subject.Length > 200)
            {
                subject = subject.Remove(200, subject.Length - 200);
            }

            saveFileDialog1.FileName = subject;
            saveFileDialog1.Filter = ResourceStrings.LookupString(397101105);

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                mailMsg.Save(saveFileDialog1.FileName, SaveOptions.DefaultMsg);
            }
        }

        /// <summary>
        /// Same subject-to-name steps as the MSG save, but converts to MapiMessage and writes only
        /// its RTF body text to the chosen file.
        /// </summary>
        private void saveMessageRTFToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (TllObject.MyLicense == null || TllObject.MyLicense.IsDemo)
            {
                DemoNoticeDialog objBuyNow = new DemoNoticeDialog();
                objBuyNow.ShowDialog();
                return;
            }


            MapiMessage mapiMsg = MapiMessage.FromMailMessage(mailMessages[ReadMessage.Items.IndexOf(ReadMessage.SelectedItems[0])]);
            string subject = mapiMsg.Subject;
            if (subject == string.Empty || subject == null)
            {
                subject = ResourceStrings.LookupString(397101124);
            }
            else
            {
                foreach (char ch in invalidCharacters)
                {
                    subject = subject.Replace(ch, '-');
                }
            }

            if (subject.Length > 200)
            {
                subject = subject.Remove(200, subject.Length - 200);
            }

            saveFileDialog1.FileName = subject;
            saveFileDialog1.Filter = ResourceStrings.LookupString(397101071);

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // FileMode.Create replaces an existing file, and closing the writer also closes
                // the underlying stream.
                FileStream stream = new FileStream(saveFileDialog1.FileName, FileMode.Create);
                TextWriter txtWriter = new StreamWriter(stream);
                txtWriter.Write(mapiMsg.BodyRtf);
                txtWriter.Flush();
                txtWriter.Close();
            }

        }

        /// <summary>
        /// Same gating and naming as the MSG save; the message is written with the HTML save
        /// options.
        /// </summary>
        private void saveMessageHTMLToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (TllObject.MyLicense == null || TllObject.MyLicense.IsDemo)
            {
                DemoNoticeDialog objBuyNow = new DemoNoticeDialog();
                objBuyNow.ShowDialog();
                return;
            }

            var msg = mailMessages[ReadMessage.Items.IndexOf(ReadMessage.SelectedItems[0])];
            string subject = msg.Subject;
            if (subject == string.Empty || subject == null)
            {
                subject = ResourceStrings.LookupString(397101124);
            }
            else
            {
                foreach (char ch in invalidCharacters)
                {
                    subject = subject.Replace(ch, '-');
                }
            }

            if (subject.Length > 200)
            {
                subject = subject.Remove(200, subject.Length - 200);
            }

            saveFileDialog1.FileName = subject;
            saveFileDialog1.Filter = ResourceStrings.LookupString(397101566);

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // SaveAs HTML
                msg.Save(saveFileDialog1.FileName, SaveOptions.DefaultHtml);
            }

        }

        /// <summary>
        /// Same gating and naming as the MSG save; the message is written with the MHTML save
        /// options.
        /// </summary>
        private void saveMessageMHTMLToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (TllObject.MyLicense == null || TllObject.MyLicense.IsDemo)
            {
                DemoNoticeDialog objBuyNow = new DemoNoticeDialog();
                objBuyNow.ShowDialog();
                return;
            }

            MailMessage mailMsg = mailMessages[ReadMessage.Items.IndexOf(ReadMessage.SelectedItems[0])];
            string subject = mailMsg.Subject;
            if (subject == string.Empty || subject == null)
            {
                subject = ResourceStrings.LookupString(397101124);
            }
            else
            {
                foreach (char ch in invalidCharacters)
                {
                    subject = subject.Replace(ch, '-');
                }
            }

            if (subject.Length > 200)
            {
                subject = subject.Remove(200, subject.Length - 200);
            }

            saveFileDialog1.FileName = subject;
            saveFileDialog1.Filter = ResourceStrings.LookupString(397101547);

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // SaveAs MHTML
                mailMsg.Save(saveFileDialog1.FileName, SaveOptions.DefaultMhtml);
            }
        }

        /// <summary>
        /// Same gating and naming as the MSG save; the message is written with the EML save
        /// options.
        /// </summary>
        private void saveMessageEMLToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (TllObject.MyLicense == null || TllObject.MyLicense.IsDemo)
            {
                DemoNoticeDialog objBuyNow = new DemoNoticeDialog();
                objBuyNow.ShowDialog();
                return;
            }

            MailMessage mailMsg = mailMessages[ReadMessage.Items.IndexOf(ReadMessage.SelectedItems[0])];
            string subject = mailMsg.Subject;
            if (subject == string.Empty || subject == null)
            {
                subject = ResourceStrings.LookupString(397101124);
            }
            else
            {
                foreach (char ch in invalidCharacters)
                {
                    subject = subject.Replace(ch, '-');
                }
            }

            if (subject.Length > 200)
            {
                subject = subject.Remove(200, subject.Length - 200);
            }

            saveFileDialog1.FileName = subject;
            saveFileDialog1.Filter = ResourceStrings.LookupString(397101088);

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // SaveAs EML
                mailMsg.Save(saveFileDialog1.FileName, SaveOptions.DefaultEml);
            }
        }
        #endregion


        /// <summary>
        /// Opens the selected message in its own window, passing the demo flag so that window can
        /// apply the same limits.
        /// </summary>
        private void ReadMessage_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (this.ReadMessage.SelectedItems.Count > 0)
            {
                int index = ReadMessage.Items.IndexOf(ReadMessage.SelectedItems[0]);

                var mapiMsg = MapiMessage.FromMailMessage(mailMessages[index]);

                MessageViewForm resultFrm = new MessageViewForm(mapiMsg, isDemo);
                resultFrm.ShowDialog();
            }
            else
            {
                MessageBox.Show(ResourceStrings.LookupString(397103042));
            }
        }

        /// <summary>
        /// Disposes the components container, which owns the tray icon, menus and image lists,
        /// before the base form cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls and wires the event handlers. Image list order matters
        /// because handlers pick icons by index: attachmentImages holds the 16 entries used by
        /// ProLoadAttachments, and tree nodes use treeImages indices 1 to 3.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Dashboard));
            this.toolStrip = new ToolStrip();
            this.btnOpenFile = new ToolStripButton();
            this.btnSave = new ToolStripButton();
            this.btnConvert = new ToolStripButton();
            this.btnSearch = new ToolStripButton();
            this.btnBuyNow = new ToolStripButton();
            this.btnLicense = new ToolStripButton();
            this.statusStrip = new StatusStrip();
            this.lblMessageCount = new ToolStripStatusLabel();
            this.lblStatus = new ToolStripStatusLabel();
            this.pdResult = new ToolStripProgressBar();
            this.lblStop = new ToolStripStatusLabel();
            this.notifyIcon = new NotifyIcon(this.components);
            this.notifyMenu = new ContextMenuStrip(this.components);
            this.exitToolStripMenuItem = new ToolStripMenuItem();
            this.mainSplitContainer = new SplitContainer();
            this.picLoading = new PictureBox();
            this.foldersTreeview = new TreeView();
            this.treeImages = new ImageList(this.components);
            this.messagesSplitContainer = new SplitContainer();
            this.chkAll = new CheckBox();
            this.ReadMessage = new ListView();
            this.colIcon = new ColumnHeader();
            this.colFrom = new ColumnHeader();
            this.colTo = new ColumnHeader();
            this.colSubject = new ColumnHeader();
            this.colDate = new ColumnHeader();
            this.messageMenu = new ContextMenuStrip(this.components);
            this.saveMsgToolStripMenuItem = new ToolStripMenuItem();
            this.saveEmlToolStripMenuItem = new ToolStripMenuItem();
            this.saveRtfToolStripMenuItem = new ToolStripMenuItem();
            this.saveHtmlToolStripMenuItem = new ToolStripMenuItem();
            this.saveMhtmlToolStripMenuItem = new ToolStripMenuItem();
            this.messageImages = new ImageList(this.components);
            this.detailsSplitContainer = new SplitContainer();
            this.panHeader = new Panel();
            this.lblAttachments = new Label();
            this.lblDetails = new Label();
            this.lblSubject = new Label();
            this.lblDate = new Label();
            this.picMail = new PictureBox();
            this.tabDashboard = new TabControl();
            this.tabMessage = new TabPage();
            this.panDashboard = new Panel();
            this.lblMailFrom = new Label();
            this.lblMailBcc = new Label();
            this.lblMailTo = new Label();
            this.lblMailCc = new Label();
            this.mailViewer = new WebBrowser();
            this.tabAttachments = new TabPage();
            this.panSaveAttachments = new Panel();
            this.lblSaveAttachments = new Label();
            this.lstMailAttachments = new ListView();
            this.attachmentMenu = new ContextMenuStrip(this.components);
            this.saveAttachmentToolStripMenuItem = new ToolStripMenuItem();
            this.attachmentImages = new ImageList(this.components);
            this.attachmentImages2 = new ImageList(this.components);
            this.openFileDialog1 = new OpenFileDialog();
            this.folderBrowserDialog1 = new FolderBrowserDialog();
            this.saveFileDialog1 = new SaveFileDialog();
            this.fileToolStripMenuItem = new ToolStripMenuItem();
            this.openToolStripMenuItem = new ToolStripMenuItem();
            this.fileSeparator1 = new ToolStripSeparator();
            this.saveToolStripMenuItem = new ToolStripMenuItem();
            this.fileSeparator2 = new ToolStripSeparator();
            this.quitToolStripMenuItem = new ToolStripMenuItem();
            this.helpToolStripMenuItem = new ToolStripMenuItem();
            this.optionsToolStripMenuItem = new ToolStripMenuItem();
            this.helpLinkToolStripMenuItem = new ToolStripMenuItem();
            this.aboutToolStripMenuItem = new ToolStripMenuItem();
            this.mainMenu = new MenuStrip();
            this.selectToolStripMenuItem = new ToolStripMenuItem();
            this.selectAllToolStripMenuItem = new ToolStripMenuItem();
            this.selectImageFilesToolStripMenuItem = new ToolStripMenuItem();
            this.selectNonImageFilesToolStripMenuItem = new ToolStripMenuItem();
            this.selectWithoutAttachmentToolStripMenuItem = new ToolStripMenuItem();
            this.selectWithAttachmentToolStripMenuItem = new ToolStripMenuItem();
            this.unSelectImageFilesToolStripMenuItem = new ToolStripMenuItem();
            this.menuImages = new ImageList(this.components);
            this.lblMainWebSite = new LinkLabel();
            this.toolStrip.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.notifyMenu.SuspendLayout();
            ((ISupportInitialize)this.mainSplitContainer).BeginInit();
            this.mainSplitContainer.Panel1.SuspendLayout();
            this.mainSplitContainer.Panel2.SuspendLayout();
            this.mainSplitContainer.SuspendLayout();
            ((ISupportInitialize)this.picLoading).BeginInit();
            ((ISupportInitialize)this.messagesSplitContainer).BeginInit();
            this.messagesSplitContainer.Panel1.SuspendLayout();
            this.messagesSplitContainer.Panel2.SuspendLayout();
            this.messagesSplitContainer.SuspendLayout();
            this.messageMenu.SuspendLayout();
            ((ISupportInitialize)this.detailsSplitContainer).BeginInit();
            this.detailsSplitContainer.Panel1.SuspendLayout();
            this.detailsSplitContainer.Panel2.SuspendLayout();
            this.detailsSplitContainer.SuspendLayout();
            this.panHeader.SuspendLayout();
            ((ISupportInitialize)this.picMail).BeginInit();
            this.tabDashboard.SuspendLayout();
            this.tabMessage.SuspendLayout();
            this.panDashboard.SuspendLayout();
            this.tabAttachments.SuspendLayout();
            this.panSaveAttachments.SuspendLayout();
            this.attachmentMenu.SuspendLayout();
            this.mainMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip
            // 
            this.toolStrip.ImageScalingSize = new Size(28, 28);
            this.toolStrip.Items.AddRange(new ToolStripItem[] { this.btnOpenFile, this.btnSave, this.btnConvert, this.btnSearch, this.btnBuyNow, this.btnLicense });
            this.toolStrip.Location = new Point(0, 24);
            this.toolStrip.Name = ResourceStrings.LookupString(397102566);
            this.toolStrip.Size = new Size(1028, 35);
            this.toolStrip.TabIndex = 2;
            this.toolStrip.Text = ResourceStrings.LookupString(397102547);
            // 
            // btnOpenFile
            // 
            this.btnOpenFile.Image = ResourceImages.OpenImage();
            this.btnOpenFile.ImageTransparentColor = Color.Magenta;
            this.btnOpenFile.Name = ResourceStrings.LookupString(397102530);
            this.btnOpenFile.Size = new Size(77, 32);
            this.btnOpenFile.Text = ResourceStrings.LookupString(397100535);
            this.btnOpenFile.Click += new EventHandler(this.btnOpenFile_Click);
            // 
            // btnSave
            // 
            this.btnSave.Image = ResourceImages.SaveImage();
            this.btnSave.ImageTransparentColor = Color.Magenta;
            this.btnSave.Name = ResourceStrings.LookupString(397102511);
            this.btnSave.Size = new Size(73, 32);
            this.btnSave.Text = ResourceStrings.LookupString(397102491);
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // btnConvert
            // 
            this.btnConvert.Image = ResourceImages.ConvertImage();
            this.btnConvert.ImageTransparentColor = Color.Magenta;
            this.btnConvert.Name = ResourceStrings.LookupString(397102478);
            this.btnConvert.Size = new Size(110, 32);
            this.btnConvert.Text = ResourceStrings.LookupString(397102450);
            this.btnConvert.Click += new EventHandler(this.btnConvert_Click);
            // 
            // btnSearch
            // 
            this.btnSearch.Image = ResourceImages.SearchImage();
            this.btnSearch.ImageTransparentColor = Color.Magenta;
            this.btnSearch.Name = ResourceStrings.LookupString(397102430);
            this.btnSearch.Size = new Size(116, 32);
            this.btnSearch.Text = ResourceStrings.LookupString(397102408);
            this.btnSearch.Click += new EventHandler(this.btnSearch_Click);
            // 
            // btnBuyNow
            // 
            this.btnBuyNow.Image = ResourceImages.BuyNowImage();
            this.btnBuyNow.ImageTransparentColor = Color.Magenta;
            this.btnBuyNow.Name = ResourceStrings.LookupString(397102386);
            this.btnBuyNow.Size = new Size(87, 32);
            this.btnBuyNow.Text = ResourceStrings.LookupString(397102367);
            this.btnBuyNow.Click += new EventHandler(this.btnBuyNow_Click);
            // 
            // btnLicense
            // 
            this.btnLicense.Image = ResourceImages.LicenseImage();
            this.btnLicense.ImageTransparentColor = Color.Magenta;
            this.btnLicense.Name = ResourceStrings.LookupString(397102353);
            this.btnLicense.Size = new Size(82, 32);
            this.btnLicense.Text = ResourceStrings.LookupString(397099416);
            this.btnLicense.Click += new EventHandler(this.btnLicense_Click);
            // 
            // statusStrip
            // 
            this.statusStrip.BackColor = Color.Navy;
            this.statusStrip.ImageScalingSize = new Size(20, 20);
            this.statusStrip.Items.AddRange(new ToolStripItem[] { this.lblMessageCount, this.lblStatus, this.pdResult, this.lblStop });
            this.statusStrip.Location = new Point(0, 586);
            this.statusStrip.Name = ResourceStrings.LookupString(397103865);
            this.statusStrip.Size = new Size(1028, 22);
            this.statusStrip.TabIndex = 8;
            // 
            // lblMessageCount
            // 
            this.lblMessageCount.ForeColor = Color.White;
            this.lblMessageCount.Name = ResourceStrings.LookupString(397103847);
            this.lblMessageCount.Size = new Size(51, 17);
            this.lblMessageCount.Text = ResourceStrings.LookupString(397103829);
            // 
            // lblStatus
            // 
            this.lblStatus.ForeColor = Color.White;
            this.lblStatus.Margin = new Padding(200, 3, 0, 2);
            this.lblStatus.Name = ResourceStrings.LookupString(397103813);
            this.lblStatus.Size = new Size(219, 17);
            this.lblStatus.Text = ResourceStrings.LookupString(397101228);
            // 
            // pdResult
            // 
            this.pdResult.Margin = new Padding(400, 3, 1, 3);
            this.pdResult.Name = ResourceStrings.LookupString(397103788);
            this.pdResult.Size = new Size(200, 19);
            this.pdResult.Visible = false;
            // 
            // lblStop
            // 
            this.lblStop.BackColor = Color.FromArgb(192, 0, 0);
            this.lblStop.ForeColor = Color.White;
            this.lblStop.Image = ResourceImages.StopImage();
            this.lblStop.ImageAlign = ContentAlignment.MiddleLeft;
            this.lblStop.Margin = new Padding(10, 3, 0, 2);
            this.lblStop.Name = ResourceStrings.LookupString(397103769);
            this.lblStop.Size = new Size(54, 20);
            this.lblStop.Text = ResourceStrings.LookupString(397103751);
            this.lblStop.Visible = false;
            this.lblStop.Click += new EventHandler(this.lblStop_Click);
            // 
            // notifyIcon
            // 
            this.notifyIcon.ContextMenuStrip = this.notifyMenu;
            this.notifyIcon.Icon = (Icon)resources.GetObject(ResourceStrings.LookupString(397103740));
            this.notifyIcon.Visible = true;
            // 
            // notifyMenu
            // 
            this.notifyMenu.Items.AddRange(new ToolStripItem[] { this.exitToolStripMenuItem });
            this.notifyMenu.Name = ResourceStrings.LookupString(397103718);
            this.notifyMenu.Size = new Size(94, 26);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Image = ResourceImages.ExitImage();
            this.exitToolStripMenuItem.Name = ResourceStrings.LookupString(397103689);
            this.exitToolStripMenuItem.Size = new Size(93, 22);
            this.exitToolStripMenuItem.Text = ResourceStrings.LookupString(397103661);
            this.exitToolStripMenuItem.Click += new EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // mainSplitContainer
            // 
            this.mainSplitContainer.Dock = DockStyle.Fill;
            this.mainSplitContainer.Location = new Point(0, 59);
            this.mainSplitContainer.Name = ResourceStrings.LookupString(397103650);
            this.mainSplitContainer.Panel1.Controls.Add(this.picLoading);
            this.mainSplitContainer.Panel1.Controls.Add(this.foldersTreeview);
            this.mainSplitContainer.Panel2.Controls.Add(this.messagesSplitContainer);
            this.mainSplitContainer.Size = new Size(1028, 527);
            this.mainSplitContainer.SplitterDistance = 199;
            this.mainSplitContainer.TabIndex = 14;
            // 
            // picLoading
            // 
            this.picLoading.Image = (Image)resources.GetObject(ResourceStrings.LookupString(397103625));
            this.picLoading.Location = new Point(51, 124);
            this.picLoading.Name = ResourceStrings.LookupString(397104113);
            this.picLoading.Size = new Size(156, 54);
            this.picLoading.TabIndex = 3;
            this.picLoading.TabStop = false;
            this.picLoading.Visible = false;
            // 
            // foldersTreeview
            // 
            this.foldersTreeview.Dock = DockStyle.Fill;
            this.foldersTreeview.Font = new Font(ResourceStrings.LookupString(397099577), 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.foldersTreeview.ImageIndex = 1;
            this.foldersTreeview.ImageList = this.treeImages;
            this.foldersTreeview.Location = new Point(0, 0);
            this.foldersTreeview.Name = ResourceStrings.LookupString(397104095);
            this.foldersTreeview.SelectedImageIndex = 3;
            this.foldersTreeview.Size = new Size(199, 527);
            this.foldersTreeview.TabIndex = 0;
            this.foldersTreeview.AfterSelect += new TreeViewEventHandler(this.foldersTreeview_AfterSelect);
            // 
            // treeImages
            // 
            this.treeImages.ImageStream = (ImageListStreamer)resources.GetObject(ResourceStrings.LookupString(397104076));
            this.treeImages.TransparentColor = Color.Transparent;
            this.treeImages.Images.SetKeyName(0, ResourceStrings.LookupString(397104044));
            this.treeImages.Images.SetKeyName(1, ResourceStrings.LookupString(397104017));
            this.treeImages.Images.SetKeyName(2, ResourceStrings.LookupString(397103994));
            this.treeImages.Images.SetKeyName(3, ResourceStrings.LookupString(397103972));
            this.treeImages.Images.SetKeyName(4, ResourceStrings.LookupString(397103952));
            // 
            // messagesSplitContainer
            // 
            this.messagesSplitContainer.BorderStyle = BorderStyle.FixedSingle;
            this.messagesSplitContainer.Dock = DockStyle.Fill;
            this.messagesSplitContainer.Location = new Point(0, 0);
            this.messagesSplitContainer.Name = ResourceStrings.LookupString(397103934);
            this.messagesSplitContainer.Panel1.Controls.Add(this.chkAll);
            this.messagesSplitContainer.Panel1.Controls.Add(this.ReadMessage);
            this.messagesSplitContainer.Panel2.Controls.Add(this.detailsSplitContainer);
            this.messagesSplitContainer.Size = new Size(825, 527);
            this.messagesSplitContainer.SplitterDistance = 455;
            this.messagesSplitContainer.TabIndex = 0;
            // 
            // chkAll
            // 
            this.chkAll.AutoSize = true;
            this.chkAll.Location = new Point(4, 6);
            this.chkAll.Name = ResourceStrings.LookupString(397103912);
            this.chkAll.Size = new Size(15, 14);
            this.chkAll.TabIndex = 1;
            this.chkAll.Tag = ResourceStrings.LookupString(397103888);
            this.chkAll.UseVisualStyleBackColor = true;
            this.chkAll.CheckedChanged += new EventHandler(this.chkAll_CheckedChanged);
            // 
            // ReadMessage
            // 
            this.ReadMessage.AccessibleRole = AccessibleRole.None;
            this.ReadMessage.BorderStyle = BorderStyle.None;
            this.ReadMessage.CheckBoxes = true;
            this.ReadMessage.Columns.AddRange(new ColumnHeader[] { this.colIcon, this.colFrom, this.colTo, this.colSubject, this.colDate });
            this.ReadMessage.ContextMenuStrip = this.messageMenu;
            this.ReadMessage.Dock = DockStyle.Fill;
            this.ReadMessage.Font = new Font(ResourceStrings.LookupString(397099577), 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ReadMessage.FullRowSelect = true;
            this.ReadMessage.GridLines = true;
            this.ReadMessage.HideSelection = false;
            this.ReadMessage.Location = new Point(0, 0);
            this.ReadMessage.MultiSelect = false;
            this.ReadMessage.Name = ResourceStrings.LookupString(397103359);
            this.ReadMessage.Size = new Size(453, 525);
            this.ReadMessage.SmallImageList = this.messageImages;
            this.ReadMessage.TabIndex = 0;
            this.ReadMessage.UseCompatibleStateImageBehavior = false;
            this.ReadMessage.View = View.Details;
            this.ReadMessage.SelectedIndexChanged += new EventHandler(this.ReadMessage_SelectedIndexChanged);
            this.ReadMessage.MouseDoubleClick += new MouseEventHandler(this.ReadMessage_MouseDoubleClick);
            // 
            // colIcon
            // 
            this.colIcon.Text = string.Empty;
            this.colIcon.Width = 49;
            // 
            // colFrom
            // 
            this.colFrom.Text = ResourceStrings.LookupString(397103340);
            this.colFrom.Width = 150;
            // 
            // colTo
            // 
            this.colTo.Text = ResourceStrings.LookupString(397103329);
            this.colTo.Width = 150;
            // 
            // colSubject
            // 
            this.colSubject.Text = ResourceStrings.LookupString(397103320);
            this.colSubject.Width = 150;
            // 
            // colDate
            // 
            this.colDate.Text = ResourceStrings.LookupString(397103306);
            this.colDate.Width = 150;
            // 
            // messageMenu
            // 
            this.messageMenu.Items.AddRange(new ToolStripItem[] { this.saveMsgToolStripMenuItem, this.saveEmlToolStripMenuItem, this.saveRtfToolStripMenuItem, this.saveHtmlToolStripMenuItem, this.saveMhtmlToolStripMenuItem });
            this.messageMenu.Name = ResourceStrings.LookupString(397103290);
            this.messageMenu.Size = new Size(177, 214);
            // 
            // saveMsgToolStripMenuItem
            // 
            this.saveMsgToolStripMenuItem.Image = ResourceImages.MsgImage();
            this.saveMsgToolStripMenuItem.ImageScaling = ToolStripItemImageScaling.None;
            this.saveMsgToolStripMenuItem.Name = ResourceStrings.LookupString(397103266);
            this.saveMsgToolStripMenuItem.Size = new Size(176, 42);
            this.saveMsgToolStripMenuItem.Text = ResourceStrings.LookupString(397103233);
            this.saveMsgToolStripMenuItem.Click += new EventHandler(this.saveMessageMSGToolStripMenuItem_Click);
            // 
            // saveEmlToolStripMenuItem
            // 
            this.saveEmlToolStripMenuItem.Image = ResourceImages.EmlImage();
            this.saveEmlToolStripMenuItem.ImageScaling = ToolStripItemImageScaling.None;
            this.saveEmlToolStripMenuItem.Name = ResourceStrings.LookupString(397103215);
            this.saveEmlToolStripMenuItem.Size = new Size(176, 42);
            this.saveEmlToolStripMenuItem.Text = ResourceStrings.LookupString(397103182);
            this.saveEmlToolStripMenuItem.Click += new EventHandler(this.saveMessageEMLToolStripMenuItem_Click);
            // 
            // saveRtfToolStripMenuItem
            // 
            this.saveRtfToolStripMenuItem.Image = ResourceImages.RtfImage();
            this.saveRtfToolStripMenuItem.ImageScaling = ToolStripItemImageScaling.None;
            this.saveRtfToolStripMenuItem.Name = ResourceStrings.LookupString(397103164);
            this.saveRtfToolStripMenuItem.Size = new Size(176, 42);
            this.saveRtfToolStripMenuItem.Text = ResourceStrings.LookupString(397103131);
            this.saveRtfToolStripMenuItem.Click += new EventHandler(this.saveMessageRTFToolStripMenuItem_Click);
            // 
            // saveHtmlToolStripMenuItem
            // 
            this.saveHtmlToolStripMenuItem.Image = ResourceImages.HtmlImage();
            this.saveHtmlToolStripMenuItem.ImageScaling = ToolStripItemImageScaling.None;
            this.saveHtmlToolStripMenuItem.Name = ResourceStrings.LookupString(397103113);
            this.saveHtmlToolStripMenuItem.Size = new Size(176, 42);
            this.saveHtmlToolStripMenuItem.Text = ResourceStrings.LookupString(397103591);
            this.saveHtmlToolStripMenuItem.Click += new EventHandler(this.saveMessageHTMLToolStripMenuItem_Click);
            // 
            // saveMhtmlToolStripMenuItem
            // 
            this.saveMhtmlToolStripMenuItem.Image = ResourceImages.MhtmlImage();
            this.saveMhtmlToolStripMenuItem.ImageScaling = ToolStripItemImageScaling.None;
            this.saveMhtmlToolStripMenuItem.Name = ResourceStrings.LookupString(397103572);
            this.saveMhtmlToolStripMenuItem.Size = new Size(176, 42);
            this.saveMhtmlToolStripMenuItem.Text = ResourceStrings.LookupString(397103537);
            this.saveMhtmlToolStripMenuItem.Click += new EventHandler(this.saveMessageMHTMLToolStripMenuItem_Click);
            // 
            // messageImages
            // 
            this.messageImages.ImageStream = (ImageListStreamer)resources.GetObject(ResourceStrings.LookupString(397103517));
            this.messageImages.TransparentColor = Color.Transparent;
            this.messageImages.Images.SetKeyName(0, ResourceStrings.LookupString(397103485));
            this.messageImages.Images.SetKeyName(1, ResourceStrings.LookupString(397103470));
            this.messageImages.Images.SetKeyName(2, ResourceStrings.LookupString(397103444));
            this.messageImages.Images.SetKeyName(3, ResourceStrings.LookupString(397103427));
            this.messageImages.Images.SetKeyName(4, ResourceStrings.LookupString(397103399));
            this.messageImages.Images.SetKeyName(5, ResourceStrings.LookupString(397103380));
            this.messageImages.Images.SetKeyName(6, ResourceStrings.LookupString(397104885));
            this.messageImages.Images.SetKeyName(7, ResourceStrings.LookupString(397104860));
            this.messageImages.Images.SetKeyName(8, ResourceStrings.LookupString(397104838));
            this.messageImages.Images.SetKeyName(9, ResourceStrings.LookupString(397104823));
            // 
            // detailsSplitContainer
            // 
            this.detailsSplitContainer.Dock = DockStyle.Fill;
            this.detailsSplitContainer.IsSplitterFixed = true;
            this.detailsSplitContainer.Location = new Point(0, 0);
            this.detailsSplitContainer.Name = ResourceStrings.LookupString(397104804);
            this.detailsSplitContainer.Orientation = Orientation.Horizontal;
            this.detailsSplitContainer.Panel1.Controls.Add(this.panHeader);
            this.detailsSplitContainer.Panel1MinSize = 60;
            this.detailsSplitContainer.Panel2.Controls.Add(this.tabDashboard);
            this.detailsSplitContainer.Size = new Size(364, 525);
            this.detailsSplitContainer.SplitterDistance = 83;
            this.detailsSplitContainer.SplitterWidth = 1;
            this.detailsSplitContainer.TabIndex = 0;
            // 
            // panHeader
            // 
            this.panHeader.BackColor = Color.WhiteSmoke;
            this.panHeader.Controls.Add(this.lblAttachments);
            this.panHeader.Controls.Add(this.lblDetails);
            this.panHeader.Controls.Add(this.lblSubject);
            this.panHeader.Controls.Add(this.lblDate);
            this.panHeader.Controls.Add(this.picMail);
            this.panHeader.Dock = DockStyle.Fill;
            this.panHeader.Font = new Font(ResourceStrings.LookupString(397099577), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.panHeader.Location = new Point(0, 0);
            this.panHeader.Name = ResourceStrings.LookupString(397104782);
            this.panHeader.Size = new Size(364, 83);
            this.panHeader.TabIndex = 14;
            // 
            // lblAttachments
            // 
            this.lblAttachments.AutoSize = true;
            this.lblAttachments.Font = new Font(ResourceStrings.LookupString(397099577), 9F);
            this.lblAttachments.ForeColor = Color.Blue;
            this.lblAttachments.ImageAlign = ContentAlignment.MiddleLeft;
            this.lblAttachments.Location = new Point(200, 14);
            this.lblAttachments.Name = ResourceStrings.LookupString(397104764);
            this.lblAttachments.Size = new Size(92, 15);
            this.lblAttachments.TabIndex = 3;
            this.lblAttachments.Text = ResourceStrings.LookupString(397104741);
            this.lblAttachments.TextAlign = ContentAlignment.MiddleRight;
            this.lblAttachments.Click += new EventHandler(this.lblAttachments_Click);
            // 
            // lblDetails
            // 
            this.lblDetails.AutoSize = true;
            this.lblDetails.ForeColor = Color.Blue;
            this.lblDetails.Image = ResourceImages.DetailsImage();
            this.lblDetails.ImageAlign = ContentAlignment.MiddleLeft;
            this.lblDetails.Location = new Point(102, 71);
            this.lblDetails.Name = ResourceStrings.LookupString(397104717);
            this.lblDetails.Size = new Size(72, 15);
            this.lblDetails.TabIndex = 2;
            this.lblDetails.Text = ResourceStrings.LookupString(397104701);
            this.lblDetails.TextAlign = ContentAlignment.MiddleRight;
            this.lblDetails.Click += new EventHandler(this.lblDetails_Click);
            // 
            // lblSubject
            // 
            this.lblSubject.AutoSize = true;
            this.lblSubject.Location = new Point(102, 46);
            this.lblSubject.Name = ResourceStrings.LookupString(397104678);
            this.lblSubject.Size = new Size(70, 15);
            this.lblSubject.TabIndex = 1;
            this.lblSubject.Text = ResourceStrings.LookupString(397101475);
            // 
            // lblDate
            // 
            this.lblDate.AutoSize = true;
            this.lblDate.Location = new Point(102, 16);
            this.lblDate.Name = ResourceStrings.LookupString(397104659);
            this.lblDate.Size = new Size(64, 15);
            this.lblDate.TabIndex = 1;
            this.lblDate.Text = ResourceStrings.LookupString(397104643);
            // 
            // picMail
            // 
            this.picMail.Image = ResourceImages.MailImage();
            this.picMail.Location = new Point(6, 4);
            this.picMail.Name = ResourceStrings.LookupString(397099906);
            this.picMail.Size = new Size(81, 82);
            this.picMail.TabIndex = 0;
            this.picMail.TabStop = false;
            // 
            // tabDashboard
            // 
            this.tabDashboard.Alignment = TabAlignment.Bottom;
            this.tabDashboard.Controls.Add(this.tabMessage);
            this.tabDashboard.Controls.Add(this.tabAttachments);
            this.tabDashboard.Dock = DockStyle.Fill;
            this.tabDashboard.Font = new Font(ResourceStrings.LookupString(397099577), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.tabDashboard.HotTrack = true;
            this.tabDashboard.Location = new Point(0, 0);
            this.tabDashboard.Multiline = true;
            this.tabDashboard.Name = ResourceStrings.LookupString(397105139);
            this.tabDashboard.SelectedIndex = 0;
            this.tabDashboard.ShowToolTips = true;
            this.tabDashboard.Size = new Size(364, 441);
            this.tabDashboard.SizeMode = TabSizeMode.FillToRight;
            this.tabDashboard.TabIndex = 15;
            // 
            // tabMessage
            // 
            this.tabMessage.Controls.Add(this.panDashboard);
            this.tabMessage.Controls.Add(this.mailViewer);
            this.tabMessage.Font = new Font(ResourceStrings.LookupString(397099577), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.tabMessage.Location = new Point(4, 4);
            this.tabMessage.Name = ResourceStrings.LookupString(397100297);
            this.tabMessage.Padding = new Padding(3);
            this.tabMessage.Size = new Size(356, 413);
            this.tabMessage.TabIndex = 0;
            this.tabMessage.Text = ResourceStrings.LookupString(397100297);
            this.tabMessage.UseVisualStyleBackColor = true;
            // 
            // panDashboard
            // 
            this.panDashboard.BackColor = Color.WhiteSmoke;
            this.panDashboard.BorderStyle = BorderStyle.FixedSingle;
            this.panDashboard.Controls.Add(this.lblMailFrom);
            this.panDashboard.Controls.Add(this.lblMailBcc);
            this.panDashboard.Controls.Add(this.lblMailTo);
            this.panDashboard.Controls.Add(this.lblMailCc);
            this.panDashboard.Font = new Font(ResourceStrings.LookupString(397099577), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.panDashboard.Location = new Point(0, 0);
            this.panDashboard.Name = ResourceStrings.LookupString(397105118);
            this.panDashboard.Size = new Size(266, 119);
            this.panDashboard.TabIndex = 17;
            this.panDashboard.Visible = false;
            // 
            // lblMailFrom
            // 
            this.lblMailFrom.AutoSize = true;
            this.lblMailFrom.Location = new Point(12, 9);
            this.lblMailFrom.Name = ResourceStrings.LookupString(397105102);
            this.lblMailFrom.Size = new Size(55, 15);
            this.lblMailFrom.TabIndex = 1;
            this.lblMailFrom.Text = ResourceStrings.LookupString(397105086);
            // 
            // lblMailBcc
            // 
            this.lblMailBcc.AutoSize = true;
            this.lblMailBcc.Location = new Point(13, 93);
            this.lblMailBcc.Name = ResourceStrings.LookupString(397105071);
            this.lblMailBcc.Size = new Size(36, 15);
            this.lblMailBcc.TabIndex = 1;
            this.lblMailBcc.Text = ResourceStrings.LookupString(397101488);
            // 
            // lblMailTo
            // 
            this.lblMailTo.AutoSize = true;
            this.lblMailTo.Location = new Point(12, 37);
            this.lblMailTo.Name = ResourceStrings.LookupString(397105056);
            this.lblMailTo.Size = new Size(32, 15);
            this.lblMailTo.TabIndex = 1;
            this.lblMailTo.Text = ResourceStrings.LookupString(397101512);
            // 
            // lblMailCc
            // 
            this.lblMailCc.AutoSize = true;
            this.lblMailCc.Location = new Point(13, 65);
            this.lblMailCc.Name = ResourceStrings.LookupString(397105042);
            this.lblMailCc.Size = new Size(30, 15);
            this.lblMailCc.TabIndex = 1;
            this.lblMailCc.Text = ResourceStrings.LookupString(397101500);
            // 
            // mailViewer
            // 
            this.mailViewer.Dock = DockStyle.Fill;
            this.mailViewer.Location = new Point(3, 3);
            this.mailViewer.MinimumSize = new Size(20, 20);
            this.mailViewer.Name = ResourceStrings.LookupString(397105028);
            this.mailViewer.Size = new Size(350, 407);
            this.mailViewer.TabIndex = 0;
            // 
            // tabAttachments
            // 
            this.tabAttachments.Controls.Add(this.panSaveAttachments);
            this.tabAttachments.Controls.Add(this.lstMailAttachments);
            this.tabAttachments.ImageIndex = 1;
            this.tabAttachments.Location = new Point(4, 4);
            this.tabAttachments.Name = ResourceStrings.LookupString(397105011);
            this.tabAttachments.Size = new Size(356, 413);
            this.tabAttachments.TabIndex = 6;
            this.tabAttachments.Text = ResourceStrings.LookupString(397105011);
            this.tabAttachments.UseVisualStyleBackColor = true;
            // 
            // panSaveAttachments
            // 
            this.panSaveAttachments.BackColor = Color.SteelBlue;
            this.panSaveAttachments.Controls.Add(this.lblSaveAttachments);
            this.panSaveAttachments.Dock = DockStyle.Bottom;
            this.panSaveAttachments.Location = new Point(0, 381);
            this.panSaveAttachments.Name = ResourceStrings.LookupString(397104993);
            this.panSaveAttachments.Size = new Size(356, 32);
            this.panSaveAttachments.TabIndex = 18;
            this.panSaveAttachments.Click += new EventHandler(this.panSaveAttachments_Click);
            // 
            // lblSaveAttachments
            // 
            this.lblSaveAttachments.AutoSize = true;
            this.lblSaveAttachments.Font = new Font(ResourceStrings.LookupString(397099577), 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblSaveAttachments.ForeColor = Color.White;
            this.lblSaveAttachments.Location = new Point(166, 8);
            this.lblSaveAttachments.Margin = new Padding(200, 0, 3, 0);
            this.lblSaveAttachments.Name = ResourceStrings.LookupString(397104966);
            this.lblSaveAttachments.Size = new Size(137, 16);
            this.lblSaveAttachments.TabIndex = 0;
            this.lblSaveAttachments.Text = ResourceStrings.LookupString(397104941);
            this.lblSaveAttachments.TextAlign = ContentAlignment.MiddleCenter;
            this.lblSaveAttachments.Click += new EventHandler(this.lblSaveAttachments_Click);
            // 
            // lstMailAttachments
            // 
            this.lstMailAttachments.BorderStyle = BorderStyle.None;
            this.lstMailAttachments.ContextMenuStrip = this.attachmentMenu;
            this.lstMailAttachments.Dock = DockStyle.Fill;
            this.lstMailAttachments.HideSelection = false;
            this.lstMailAttachments.LargeImageList = this.attachmentImages;
            this.lstMailAttachments.Location = new Point(0, 0);
            this.lstMailAttachments.Name = ResourceStrings.LookupString(397104913);
            this.lstMailAttachments.Size = new Size(356, 413);
            this.lstMailAttachments.SmallImageList = this.attachmentImages;
            this.lstMailAttachments.TabIndex = 5;
            this.lstMailAttachments.UseCompatibleStateImageBehavior = false;
            this.lstMailAttachments.DoubleClick += new EventHandler(this.lstMailAttachments_DoubleClick);
            // 
            // attachmentMenu
            // 
            this.attachmentMenu.Items.AddRange(new ToolStripItem[] { this.saveAttachmentToolStripMenuItem });
            this.attachmentMenu.Name = ResourceStrings.LookupString(397104375);
            this.attachmentMenu.RenderMode = ToolStripRenderMode.Professional;
            this.attachmentMenu.Size = new Size(115, 26);
            this.attachmentMenu.Text = ResourceStrings.LookupString(397104346);
            // 
            // saveAttachmentToolStripMenuItem
            // 
            this.saveAttachmentToolStripMenuItem.Image = ResourceImages.SaveImage();
            this.saveAttachmentToolStripMenuItem.Name = ResourceStrings.LookupString(397104331);
            this.saveAttachmentToolStripMenuItem.Size = new Size(114, 22);
            this.saveAttachmentToolStripMenuItem.Text = ResourceStrings.LookupString(397104301);
            this.saveAttachmentToolStripMenuItem.Click += new EventHandler(this.saveAttachmentToolStripMenuItem_Click);
            // 
            // attachmentImages
            // 
            this.attachmentImages.ImageStream = (ImageListStreamer)resources.GetObject(ResourceStrings.LookupString(397104287));
            this.attachmentImages.TransparentColor = Color.Transparent;
            this.attachmentImages.Images.SetKeyName(0, ResourceStrings.LookupString(397104253));
            this.attachmentImages.Images.SetKeyName(1, ResourceStrings.LookupString(397104238));
            this.attachmentImages.Images.SetKeyName(2, ResourceStrings.LookupString(397104224));
            this.attachmentImages.Images.SetKeyName(3, ResourceStrings.LookupString(397104210));
            this.attachmentImages.Images.SetKeyName(4, ResourceStrings.LookupString(397104195));
            this.attachmentImages.Images.SetKeyName(5, ResourceStrings.LookupString(397104179));
            this.attachmentImages.Images.SetKeyName(6, ResourceStrings.LookupString(397104165));
            this.attachmentImages.Images.SetKeyName(7, ResourceStrings.LookupString(397104148));
            this.attachmentImages.Images.SetKeyName(8, ResourceStrings.LookupString(397104133));
            this.attachmentImages.Images.SetKeyName(9, ResourceStrings.LookupString(397104629));
            this.attachmentImages.Images.SetKeyName(10, ResourceStrings.LookupString(397104608));
            this.attachmentImages.Images.SetKeyName(11, ResourceStrings.LookupString(397104591));
            this.attachmentImages.Images.SetKeyName(12, ResourceStrings.LookupString(397104573));
            this.attachmentImages.Images.SetKeyName(13, ResourceStrings.LookupString(397104559));
            this.attachmentImages.Images.SetKeyName(14, ResourceStrings.LookupString(397104540));
            this.attachmentImages.Images.SetKeyName(15, ResourceStrings.LookupString(397104526));
            // 
            // attachmentImages2
            // 
            this.attachmentImages2.ImageStream = (ImageListStreamer)resources.GetObject(ResourceStrings.LookupString(397104511));
            this.attachmentImages2.TransparentColor = Color.Transparent;
            this.attachmentImages2.Images.SetKeyName(0, ResourceStrings.LookupString(397104253));
            this.attachmentImages2.Images.SetKeyName(1, ResourceStrings.LookupString(397104238));
            this.attachmentImages2.Images.SetKeyName(2, ResourceStrings.LookupString(397104224));
            this.attachmentImages2.Images.SetKeyName(3, ResourceStrings.LookupString(397104210));
            this.attachmentImages2.Images.SetKeyName(4, ResourceStrings.LookupString(397104195));
            this.attachmentImages2.Images.SetKeyName(5, ResourceStrings.LookupString(397104179));
            this.attachmentImages2.Images.SetKeyName(6, ResourceStrings.LookupString(397104165));
            this.attachmentImages2.Images.SetKeyName(7, ResourceStrings.LookupString(397104148));
            this.attachmentImages2.Images.SetKeyName(8, ResourceStrings.LookupString(397104133));
            this.attachmentImages2.Images.SetKeyName(9, ResourceStrings.LookupString(397104629));
            this.attachmentImages2.Images.SetKeyName(10, ResourceStrings.LookupString(397104608));
            this.attachmentImages2.Images.SetKeyName(11, ResourceStrings.LookupString(397104591));
            this.attachmentImages2.Images.SetKeyName(12, ResourceStrings.LookupString(397104573));
            this.attachmentImages2.Images.SetKeyName(13, ResourceStrings.LookupString(397104559));
            this.attachmentImages2.Images.SetKeyName(14, ResourceStrings.LookupString(397104540));
            this.attachmentImages2.Images.SetKeyName(15, ResourceStrings.LookupString(397104526));
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = ResourceStrings.LookupString(397101979);
            this.openFileDialog1.Filter = ResourceStrings.LookupString(397104477);
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.openToolStripMenuItem, this.fileSeparator1, this.saveToolStripMenuItem, this.fileSeparator2, this.quitToolStripMenuItem });
            this.fileToolStripMenuItem.Name = ResourceStrings.LookupString(397104465);
            this.fileToolStripMenuItem.Size = new Size(37, 20);
            this.fileToolStripMenuItem.Text = ResourceStrings.LookupString(397104437);
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Image = ResourceImages.OpenImage();
            this.openToolStripMenuItem.Name = ResourceStrings.LookupString(397104426);
            this.openToolStripMenuItem.ShortcutKeys = Keys.O | Keys.Control;
            this.openToolStripMenuItem.Size = new Size(167, 22);
            this.openToolStripMenuItem.Text = ResourceStrings.LookupString(397104398);
            this.openToolStripMenuItem.Click += new EventHandler(this.btnOpenFile_Click);
            // 
            // fileSeparator1
            // 
            this.fileSeparator1.Name = ResourceStrings.LookupString(397105918);
            this.fileSeparator1.Size = new Size(164, 6);
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Image = ResourceImages.SaveImage();
            this.saveToolStripMenuItem.Name = ResourceStrings.LookupString(397105892);
            this.saveToolStripMenuItem.ShortcutKeys = Keys.S | Keys.Control;
            this.saveToolStripMenuItem.Size = new Size(167, 22);
            this.saveToolStripMenuItem.Text = ResourceStrings.LookupString(397105860);
            this.saveToolStripMenuItem.Click += new EventHandler(this.btnSave_Click);
            // 
            // fileSeparator2
            // 
            this.fileSeparator2.Name = ResourceStrings.LookupString(397105844);
            this.fileSeparator2.Size = new Size(164, 6);
            // 
            // quitToolStripMenuItem
            // 
            this.quitToolStripMenuItem.Image = ResourceImages.ExitImage();
            this.quitToolStripMenuItem.Name = ResourceStrings.LookupString(397105818);
            this.quitToolStripMenuItem.ShortcutKeys = Keys.F4 | Keys.Alt;
            this.quitToolStripMenuItem.Size = new Size(167, 22);
            this.quitToolStripMenuItem.Text = ResourceStrings.LookupString(397103661);
            this.quitToolStripMenuItem.Click += new EventHandler(this.quitToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.optionsToolStripMenuItem, this.helpLinkToolStripMenuItem, this.aboutToolStripMenuItem });
            this.helpToolStripMenuItem.Name = ResourceStrings.LookupString(397105789);
            this.helpToolStripMenuItem.Size = new Size(44, 20);
            this.helpToolStripMenuItem.Text = ResourceStrings.LookupString(397105761);
            // 
            // optionsToolStripMenuItem
            // 
            this.optionsToolStripMenuItem.Image = (Image)resources.GetObject(ResourceStrings.LookupString(397105750));
            this.optionsToolStripMenuItem.Name = ResourceStrings.LookupString(397105713);
            this.optionsToolStripMenuItem.Size = new Size(167, 22);
            this.optionsToolStripMenuItem.Text = ResourceStrings.LookupString(397105682);
            this.optionsToolStripMenuItem.Click += new EventHandler(this.optionsToolStripMenuItem_Click);
            // 
            // helpLinkToolStripMenuItem
            // 
            this.helpLinkToolStripMenuItem.Image = ResourceImages.HelpImage();
            this.helpLinkToolStripMenuItem.Name = ResourceStrings.LookupString(397105667);
            this.helpLinkToolStripMenuItem.Size = new Size(167, 22);
            this.helpLinkToolStripMenuItem.Text = ResourceStrings.LookupString(397106142);
            this.helpLinkToolStripMenuItem.Click += new EventHandler(this.helpLinkToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Image = ResourceImages.LicenseImage();
            this.aboutToolStripMenuItem.Name = ResourceStrings.LookupString(397106121);
            this.aboutToolStripMenuItem.Size = new Size(167, 22);
            this.aboutToolStripMenuItem.Text = ResourceStrings.LookupString(397106084);
            this.aboutToolStripMenuItem.Click += new EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // mainMenu
            // 
            this.mainMenu.ImageScalingSize = new Size(20, 20);
            this.mainMenu.Items.AddRange(new ToolStripItem[] { this.fileToolStripMenuItem, this.selectToolStripMenuItem, this.helpToolStripMenuItem });
            this.mainMenu.Location = new Point(0, 0);
            this.mainMenu.Name = ResourceStrings.LookupString(397106059);
            this.mainMenu.Size = new Size(1028, 24);
            this.mainMenu.TabIndex = 1;
            this.mainMenu.Text = ResourceStrings.LookupString(397106043);
            // 
            // selectToolStripMenuItem
            // 
            this.selectToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.selectAllToolStripMenuItem, this.selectImageFilesToolStripMenuItem, this.selectNonImageFilesToolStripMenuItem, this.selectWithoutAttachmentToolStripMenuItem, this.selectWithAttachmentToolStripMenuItem, this.unSelectImageFilesToolStripMenuItem });
            this.selectToolStripMenuItem.Name = ResourceStrings.LookupString(397106026);
            this.selectToolStripMenuItem.ShortcutKeys = Keys.A | Keys.Control;
            this.selectToolStripMenuItem.Size = new Size(50, 20);
            this.selectToolStripMenuItem.Text = ResourceStrings.LookupString(397106001);
            // 
            // selectAllToolStripMenuItem
            // 
            this.selectAllToolStripMenuItem.Image = ResourceImages.SelectAllImage();
            this.selectAllToolStripMenuItem.Name = ResourceStrings.LookupString(397105988);
            this.selectAllToolStripMenuItem.ShortcutKeys = Keys.A | Keys.Control;
            this.selectAllToolStripMenuItem.Size = new Size(253, 22);
            this.selectAllToolStripMenuItem.Text = ResourceStrings.LookupString(397105955);
            this.selectAllToolStripMenuItem.Click += new EventHandler(this.selectAllToolStripMenuItem_Click);
            // 
            // selectImageFilesToolStripMenuItem
            // 
            this.selectImageFilesToolStripMenuItem.Image = ResourceImages.SelectImage();
            this.selectImageFilesToolStripMenuItem.Name = ResourceStrings.LookupString(397105936);
            this.selectImageFilesToolStripMenuItem.ShortcutKeys = Keys.A | Keys.Shift | Keys.Control;
            this.selectImageFilesToolStripMenuItem.Size = new Size(253, 22);
            this.selectImageFilesToolStripMenuItem.Text = ResourceStrings.LookupString(397105380);
            this.selectImageFilesToolStripMenuItem.Click += new EventHandler(this.selectImageFilesToolStripMenuItem_Click);
            // 
            // selectNonImageFilesToolStripMenuItem
            // 
            this.selectNonImageFilesToolStripMenuItem.Image = ResourceImages.DeselectImage();
            this.selectNonImageFilesToolStripMenuItem.Name = ResourceStrings.LookupString(397105358);
            this.selectNonImageFilesToolStripMenuItem.ShortcutKeys = Keys.A | Keys.Shift | Keys.Alt;
            this.selectNonImageFilesToolStripMenuItem.Size = new Size(253, 22);
            this.selectNonImageFilesToolStripMenuItem.Text = ResourceStrings.LookupString(397105311);
            this.selectNonImageFilesToolStripMenuItem.Click += new EventHandler(this.selectNonImageFilesToolStripMenuItem_Click);
            // 
            // selectWithoutAttachmentToolStripMenuItem
            // 
            this.selectWithoutAttachmentToolStripMenuItem.Image = ResourceImages.DeselectImage();
            this.selectWithoutAttachmentToolStripMenuItem.Name = ResourceStrings.LookupString(397105286);
            this.selectWithoutAttachmentToolStripMenuItem.ShortcutKeys = Keys.R | Keys.Shift | Keys.Control;
            this.selectWithoutAttachmentToolStripMenuItem.Size = new Size(253, 22);
            this.selectWithoutAttachmentToolStripMenuItem.Text = ResourceStrings.LookupString(397105258);
            this.selectWithoutAttachmentToolStripMenuItem.Click += new EventHandler(this.selectWithoutAttachmentToolStripMenuItem_Click);
            // 
            // selectWithAttachmentToolStripMenuItem
            // 
            this.selectWithAttachmentToolStripMenuItem.Image = ResourceImages.SelectAllImage();
            this.selectWithAttachmentToolStripMenuItem.Name = ResourceStrings.LookupString(397105247);
            this.selectWithAttachmentToolStripMenuItem.ShortcutKeys = Keys.U | Keys.Shift | Keys.Control;
            this.selectWithAttachmentToolStripMenuItem.Size = new Size(253, 22);
            this.selectWithAttachmentToolStripMenuItem.Text = ResourceStrings.LookupString(397105217);
            this.selectWithAttachmentToolStripMenuItem.Click += new EventHandler(this.selectWithAttachmentToolStripMenuItem_Click);
            // 
            // unSelectImageFilesToolStripMenuItem
            // 
            this.unSelectImageFilesToolStripMenuItem.Image = ResourceImages.ClearImage();
            this.unSelectImageFilesToolStripMenuItem.Name = ResourceStrings.LookupString(397105204);
            this.unSelectImageFilesToolStripMenuItem.ShortcutKeys = Keys.C | Keys.Shift | Keys.Control;
            this.unSelectImageFilesToolStripMenuItem.Size = new Size(253, 22);
            this.unSelectImageFilesToolStripMenuItem.Text = ResourceStrings.LookupString(397105166);
            this.unSelectImageFilesToolStripMenuItem.Click += new EventHandler(this.unSelectImageFilesToolStripMenuItem_Click);
            // 
            // menuImages
            // 
            this.menuImages.ImageStream = (ImageListStreamer)resources.GetObject(ResourceStrings.LookupString(397105656));
            this.menuImages.TransparentColor = Color.Transparent;
            this.menuImages.Images.SetKeyName(0, ResourceStrings.LookupString(397105624));
            this.menuImages.Images.SetKeyName(1, ResourceStrings.LookupString(397105607));
            // 
            // lblMainWebSite
            // 
            this.lblMainWebSite.ActiveLinkColor = Color.Transparent;
            this.lblMainWebSite.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.lblMainWebSite.AutoSize = true;
            this.lblMainWebSite.Font = new Font(ResourceStrings.LookupString(397099577), 20.25F);
            this.lblMainWebSite.Image = ResourceImages.LogoImage();
            this.lblMainWebSite.LinkColor = Color.WhiteSmoke;
            this.lblMainWebSite.Location = new Point(866, 26);
            this.lblMainWebSite.Name = ResourceStrings.LookupString(397105589);
            this.lblMainWebSite.Size = new Size(154, 31);
            this.lblMainWebSite.TabIndex = 13;
            this.lblMainWebSite.TabStop = true;
            this.lblMainWebSite.Text = ResourceStrings.LookupString(397105566);
            this.lblMainWebSite.VisitedLinkColor = Color.Transparent;
            this.lblMainWebSite.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lblMainWebSite_LinkClicked);
            // 
            // Dashboard
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1028, 608);
            this.Controls.Add(this.mainSplitContainer);
            this.Controls.Add(this.lblMainWebSite);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.mainMenu);
            this.Icon = (Icon)resources.GetObject(ResourceStrings.LookupString(397099888));
            this.Name = ResourceStrings.LookupString(397105539);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = ResourceStrings.LookupString(397099954);
            this.WindowState = FormWindowState.Maximized;
            this.FormClosing += new FormClosingEventHandler(this.Dashboard_FormClosing);
            this.FormClosed += new FormClosedEventHandler(this.Dashboard_FormClosed);
            this.Load += new EventHandler(this.dashboard_Load);
            this.Shown += new EventHandler(this.Dashboard_Shown);
            this.Resize += new EventHandler(this.Dashboard_Resize);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.notifyMenu.ResumeLayout(false);
            this.mainSplitContainer.Panel1.ResumeLayout(false);
            this.mainSplitContainer.Panel2.ResumeLayout(false);
            ((ISupportInitialize)this.mainSplitContainer).EndInit();
            this.mainSplitContainer.ResumeLayout(false);
            ((ISupportInitialize)this.picLoading).EndInit();
            this.messagesSplitContainer.Panel1.ResumeLayout(false);
            this.messagesSplitContainer.Panel1.PerformLayout();
            this.messagesSplitContainer.Panel2.ResumeLayout(false);
            ((ISupportInitialize)this.messagesSplitContainer).EndInit();
            this.messagesSplitContainer.ResumeLayout(false);
            this.messageMenu.ResumeLayout(false);
            this.detailsSplitContainer.Panel1.ResumeLayout(false);
            this.detailsSplitContainer.Panel2.ResumeLayout(false);
            ((ISupportInitialize)this.detailsSplitContainer).EndInit();
            this.detailsSplitContainer.ResumeLayout(false);
            this.panHeader.ResumeLayout(false);
            this.panHeader.PerformLayout();
            ((ISupportInitialize)this.picMail).EndInit();
            this.tabDashboard.ResumeLayout(false);
            this.tabMessage.ResumeLayout(false);
            this.panDashboard.ResumeLayout(false);
            this.panDashboard.PerformLayout();
            this.tabAttachments.ResumeLayout(false);
            this.panSaveAttachments.ResumeLayout(false);
            this.panSaveAttachments.PerformLayout();
            this.attachmentMenu.ResumeLayout(false);
            this.mainMenu.ResumeLayout(false);
            this.mainMenu.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
