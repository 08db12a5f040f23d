/*
 * Lets the user build a checklist of files, either picked one by one in a file dialog or gathered
 * by walking a chosen folder or whole drive, and hands back the paths of the checked rows.
 * Matching files become rows of the details list through AddFile, which goes through Invoke to
 * update the list, so both the click handlers and the background scan can call it. A folder scan
 * runs on scanThread: it clears the list, disables both folder buttons and shows the animation,
 * and HideAnimation turns the buttons back on when the walk ends. The caller reads
 * GetSelectedFiles after OK sets DialogResult, and closing the form aborts any scan thread that
 * has been started.
 */
using QualaTro.Properties;
namespace QualaTro
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using System.Windows.Forms;

    public sealed class OpenFile : Form
    {
        /// <summary>
        /// Starts as an empty list from the constructor; OK appends checked paths to whatever list
        /// is held here, so a list passed to SetSelectedFiles keeps its earlier entries.
        /// </summary>
        private List<string> selectedFiles;
        /// <summary>
        /// Null until the first folder scan; each scan replaces it, so only the latest thread is
        /// aborted on close.
        /// </summary>
        private Thread scanThread;
        private Button btnBrowseFiles;
        private OpenFileDialog ofdBrowse;
        private FolderBrowserDialog fbdFolder;
        private ListView lvwFiles;
        private ColumnHeader chFile;
        private ColumnHeader chSize;
        private ColumnHeader chDate;
        private Button btnAddFolder;
        private Button btnCancel;
        private Button btnOk;
        private CheckBox chkAllFiles;
        private Button btnScanFolder;
        private PictureBox pbAnimation;
        private PictureBox pbBanner;
        private IContainer components = null;

        public OpenFile()
        {
            this.InitializeComponent();
            this.SetSelectedFiles(new List<string>());
        }

        public List<string> GetSelectedFiles()
        {
            // Returns the held list itself, so what btnOk_Click appends is seen by any caller
            // holding it.
            return this.selectedFiles;
        }

        public void SetSelectedFiles(List<string> files)
        {
            this.selectedFiles = files;
        }

        public void AddFile(FileInfo f)
        {
            // The item is built on the calling thread and only the add to lvwFiles is marshalled,
            // since the scan thread calls this too.
            ListViewItem item = new ListViewItem();
            try
            {
                item.Text = f.FullName;
                // Sizes under 1,024,000 bytes are divided by 1000 and larger ones by 1,000,000,
                // each with its own resource suffix: 512,000 bytes gives 512, and 2,500,000 bytes
                // gives 2.5.
                if (f.Length < 1024000L)
                {
                    item.SubItems.Add((Convert.ToDouble(f.Length) / 1000).ToString() + ResourceStrings.LookupString(397112173));
                }
                else
                {
                    item.SubItems.Add((Convert.ToDouble(f.Length) / 1000000).ToString() + ResourceStrings.LookupString(397109109));
                }
                item.SubItems.Add(f.LastWriteTime.ToString());
                // Invoke waits until the UI thread has added the row, so rows appear in the order
                // the walk finds files; it needs the form's handle to exist.
                this.Invoke(new MethodInvoker(delegate {
                    this.lvwFiles.Items.Add(item);
                }));
            }
            catch (Exception exception) when (!(exception is ThreadAbortException))
            {
                // A failure on one file is reported and later files still load; a thread abort is
                // left to propagate, so closing the form ends the scan without a message box.
                MessageBox.Show(exception.Message);
            }
        }

        /// <summary>
        /// Walks a directory depth-first: matching files of this folder first, then each subfolder
        /// recursively. Any exception, such as access denied, is swallowed and skips the rest of
        /// that folder, including subfolders not yet visited, while the caller's walk carries on.
        /// </summary>
        private void AddFileToList(DirectoryInfo directory)
        {
            try
            {
                // A file matches when its extension equals one of the listed extensions or its
                // whole name equals one of the listed names; == on strings is an exact,
                // case-sensitive comparison, so letter case matters.
                foreach (FileInfo file in directory.EnumerateFiles(ResourceStrings.LookupString(397102117)).Where(x =>
                    x.Extension == ResourceStrings.LookupString(397101956) || x.Extension == ResourceStrings.LookupString(397101956)
                    || x.Extension == ResourceStrings.LookupString(397101968) || x.Extension == ResourceStrings.LookupString(397101944)
                    || x.Extension == ResourceStrings.LookupString(397101933) || x.Name == ResourceStrings.LookupString(397101979)
                    || x.Name == ResourceStrings.LookupString(397101922) || x.Name == ResourceStrings.LookupString(397101910)
                    || x.Name == ResourceStrings.LookupString(397101898) || x.Name == ResourceStrings.LookupString(397101885)
                    || x.Name == ResourceStrings.LookupString(397101872) || x.Name == ResourceStrings.LookupString(397101861)
                    || x.Name == ResourceStrings.LookupString(397101850) || x.Name == ResourceStrings.LookupString(397101839)
                ))
                {
                    this.AddFile(file);
                }
                if (directory.GetDirectories().Length > 0)
                {
                    foreach (DirectoryInfo subDirectory in directory.GetDirectories())
                    {
                        this.AddFileToList(subDirectory);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Enter sets the hover blue; leave restores the designer's Navy.
        /// </summary>
        private void btnBrowseFiles_MouseEnter(object sender, EventArgs e)
        {
            this.btnBrowseFiles.BackColor = Color.FromArgb(67, 130, 197);
            this.btnBrowseFiles.ForeColor = Color.White;
        }

        private void btnBrowseFiles_MouseLeave(object sender, EventArgs e)
        {
            this.btnBrowseFiles.BackColor = Color.Navy;
            this.btnBrowseFiles.ForeColor = Color.White;
        }

        /// <summary>
        /// Adds picked files to the existing rows without clearing them, unlike a folder scan; this
        /// runs on the UI thread, where AddFile's Invoke runs inline.
        /// </summary>
        private void btnBrowseFiles_Click(object sender, EventArgs e)
        {
            if (this.ofdBrowse.ShowDialog() == DialogResult.OK)
            {
                foreach (string str in this.ofdBrowse.FileNames)
                {
                    // The test is on the end of the full path, so a file is kept when its path
                    // ends with any listed string; anything else is dropped without a message.
                    if (str.EndsWith(ResourceStrings.LookupString(397101979))
                            || str.EndsWith(ResourceStrings.LookupString(397101956))
                            || str.EndsWith(ResourceStrings.LookupString(397101944))
                            || str.EndsWith(ResourceStrings.LookupString(397101933))
                            || str.EndsWith(ResourceStrings.LookupString(397101922))
                            || str.EndsWith(ResourceStrings.LookupString(397101910))
                            || str.EndsWith(ResourceStrings.LookupString(397101898))
                            || str.EndsWith(ResourceStrings.LookupString(397101885))
                            || str.EndsWith(ResourceStrings.LookupString(397101872))
                            || str.EndsWith(ResourceStrings.LookupString(397101861))
                            || str.EndsWith(ResourceStrings.LookupString(397101850))
                            || str.EndsWith(ResourceStrings.LookupString(397101839)))
                    {
                        this.AddFile(new FileInfo(str));
                    }
                }
            }
        }

        private void btnAddFolder_MouseEnter(object sender, EventArgs e)
        {
            this.btnAddFolder.BackColor = Color.FromArgb(67, 130, 197);
            this.btnAddFolder.ForeColor = Color.White;
        }

        private void btnAddFolder_MouseLeave(object sender, EventArgs e)
        {
            this.btnAddFolder.BackColor = Color.Navy;
            this.btnAddFolder.ForeColor = Color.White;
        }

        /// <summary>
        /// Shared by both folder buttons. The list is cleared first, then the scan runs on a
        /// separate thread so the dialog keeps painting; both buttons wait until it ends.
        /// </summary>
        private void btnBrowseFolder_Click(object sender, EventArgs e)
        {
            if (this.fbdFolder.ShowDialog() == DialogResult.OK)
            {
                // Cleared before the walk so a new folder replaces earlier results, including
                // files added by hand.
                this.lvwFiles.Items.Clear();
                // Disabling both buttons keeps a second scan from being started from them while
                // this one runs; HideAnimation is the only place they are turned back on.
                this.btnAddFolder.Enabled = this.btnScanFolder.Enabled = false;
                // A new Thread is a foreground thread by default, so it keeps the process alive
                // until the walk ends unless OnFormClosed aborts it.
                this.scanThread = new Thread(new ThreadStart(this.ScanFolder));
                this.scanThread.Start();
            }
        }

        private void btnCancel_MouseEnter(object sender, EventArgs e)
        {
            this.btnCancel.BackColor = Color.FromArgb(67, 130, 197);
            this.btnCancel.ForeColor = Color.White;
        }

        private void btnCancel_MouseLeave(object sender, EventArgs e)
        {
            this.btnCancel.BackColor = Color.Navy;
            this.btnCancel.ForeColor = Color.White;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a form shown modally closes it with that result.
            base.DialogResult = DialogResult.Cancel;
        }

        private void btnOk_MouseEnter(object sender, EventArgs e)
        {
            this.btnOk.BackColor = Color.FromArgb(67, 130, 197);
            this.btnOk.ForeColor = Color.White;
        }

        private void btnOk_MouseLeave(object sender, EventArgs e)
        {
            this.btnOk.BackColor = Color.Navy;
            this.btnOk.ForeColor = Color.White;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // With an empty list the click does nothing and the dialog stays open.
            if (this.lvwFiles.Items.Count > 0)
            {
                if (this.lvwFiles.CheckedItems.Count > 0)
                {
                    foreach (ListViewItem item in this.lvwFiles.CheckedItems)
                    {
                        if (item.Checked)
                        {
                            // Paths are appended in CheckedItems order, after anything the held
                            // list already contains.
                            this.GetSelectedFiles().Add(item.Text);
                        }
                    }
                base.DialogResult = DialogResult.OK;
                }
                else
                {
                    // Rows exist but none is checked, so the user is told and the dialog stays
                    // open.
                    MessageBox.Show(ResourceStrings.LookupString(397111422));
                }
            }
        }

        private void chkAllFiles_CheckedChanged(object sender, EventArgs e)
        {
            foreach (ListViewItem item in this.lvwFiles.Items)
            {
                // Copies the box's state to every row, so unchecking it clears all checks,
                // including ones set by hand.
                item.Checked = this.chkAllFiles.Checked;
            }
        }

        private void lvwFiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Selecting a row also checks it. When the selection becomes empty the event still
                // fires, indexing [0] throws and the catch ignores it; MultiSelect is off, so at
                // most one row is selected.
                this.lvwFiles.SelectedItems[0].Checked = true;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Runs on scanThread, so control changes go through Invoke; the message boxes are shown
        /// from this thread.
        /// </summary>
        private void ScanFolder()
        {
            try
            {
                this.Invoke(new MethodInvoker(this.ShowAnimation));
                // A drive root such as C:\ equals its own path root while any deeper folder does
                // not, which picks the branch.
                if (Path.GetPathRoot(this.fbdFolder.SelectedPath) == this.fbdFolder.SelectedPath)
                {
                    DriveInfo drive = new DriveInfo(this.fbdFolder.SelectedPath);
                    if (drive.IsReady)
                    {
                        // Only the root's subfolders are walked, each in its own try so one that
                        // fails does not stop the others; files lying directly in the root are not
                        // listed.
                        DirectoryInfo[] directories = drive.RootDirectory.GetDirectories();
                        foreach (DirectoryInfo subDirectory in directories)
                        {
                            try
                            {
                                this.AddFileToList(subDirectory);
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                    else
                    {
                        // After this message the code still hides the animation and reports the
                        // count.
                        MessageBox.Show(ResourceStrings.LookupString(397112164));
                    }
                }
                else
                {
                    // A folder below a root is walked whole, its own files included.
                    this.AddFileToList(new DirectoryInfo(this.fbdFolder.SelectedPath));
                }
                this.Invoke(new MethodInvoker(this.HideAnimation));
                // The count is prefixed to a resource string and shown after the animation is
                // hidden.
                MessageBox.Show(this.lvwFiles.Items.Count + ResourceStrings.LookupString(397112104), ResourceStrings.LookupString(397102131), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception)
            {
            }
            // Runs even when the scan threw, so an empty result always gets its own message; a scan
            // stopped with the window ends before it.
            if (this.lvwFiles.Items.Count <= 0)
            {
                MessageBox.Show(ResourceStrings.LookupString(397112084), ResourceStrings.LookupString(397102131), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void ShowAnimation()
        {
            this.pbAnimation.Visible = true;
        }

        private void HideAnimation()
        {
            this.pbAnimation.Visible = false;
            // Re-enables the folder buttons disabled by btnBrowseFolder_Click, so it must run once
            // per scan for them to work again.
            this.btnAddFolder.Enabled = this.btnScanFolder.Enabled = true;
        }

        /// <summary>
        /// A folder scan still running stops with the window.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (this.scanThread != null)
            {
                // Abort raises ThreadAbortException inside the scan thread; AddFile's exception
                // filter lets it pass, so no error box appears while the window closes.
                this.scanThread.Abort();
            }
            base.OnFormClosed(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                // InitializeComponent never assigns components, so it stays null here and only
                // base.Dispose runs.
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Equal minimum and maximum sizes fix the window at 680 by 515; both folder buttons are
        /// wired to btnBrowseFolder_Click, and the animation starts hidden until a scan shows it.
        /// Control names, captions and the font family come from ResourceStrings.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(OpenFile));
            this.btnBrowseFiles = new Button();
            this.ofdBrowse = new OpenFileDialog();
            this.fbdFolder = new FolderBrowserDialog();
            this.lvwFiles = new ListView();
            this.chFile = new ColumnHeader();
            this.chSize = new ColumnHeader();
            this.chDate = new ColumnHeader();
            this.btnAddFolder = new Button();
            this.btnCancel = new Button();
            this.btnOk = new Button();
            this.chkAllFiles = new CheckBox();
            this.btnScanFolder = new Button();
            this.pbAnimation = new PictureBox();
            this.pbBanner = new PictureBox();
            ((ISupportInitialize)this.pbAnimation).BeginInit();
            ((ISupportInitialize)this.pbBanner).BeginInit();
            this.SuspendLayout();
            // btnBrowseFiles
            this.btnBrowseFiles.BackColor = Color.Navy;
            this.btnBrowseFiles.FlatStyle = FlatStyle.Flat;
            this.btnBrowseFiles.Font = new Font(ResourceStrings.LookupString(397099577), 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btnBrowseFiles.ForeColor = Color.White;
            this.btnBrowseFiles.Location = new Point(12, 212);
            this.btnBrowseFiles.Name = ResourceStrings.LookupString(397111380);
            this.btnBrowseFiles.Size = new Size(102, 33);
            this.btnBrowseFiles.TabIndex = 13;
            this.btnBrowseFiles.Text = ResourceStrings.LookupString(397111363);
            this.btnBrowseFiles.UseVisualStyleBackColor = false;
            this.btnBrowseFiles.Click += new EventHandler(this.btnBrowseFiles_Click);
            this.btnBrowseFiles.MouseEnter += new EventHandler(this.btnBrowseFiles_MouseEnter);
            this.btnBrowseFiles.MouseLeave += new EventHandler(this.btnBrowseFiles_MouseLeave);
            // ofdBrowse
            this.ofdBrowse.DefaultExt = ResourceStrings.LookupString(397101979);
            this.ofdBrowse.Filter = ResourceStrings.LookupString(397111345);
            this.ofdBrowse.Multiselect = true;
            // lvwFiles
            this.lvwFiles.BackColor = Color.White;
            this.lvwFiles.CheckBoxes = true;
            this.lvwFiles.Columns.AddRange(new ColumnHeader[] { this.chFile, this.chSize, this.chDate });
            this.lvwFiles.Font = new Font(ResourceStrings.LookupString(397099577), 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lvwFiles.FullRowSelect = true;
            this.lvwFiles.GridLines = true;
            this.lvwFiles.HideSelection = false;
            this.lvwFiles.Location = new Point(12, 260);
            this.lvwFiles.Margin = new Padding(4);
            this.lvwFiles.MultiSelect = false;
            this.lvwFiles.Name = ResourceStrings.LookupString(397111324);
            this.lvwFiles.Size = new Size(641, 158);
            this.lvwFiles.TabIndex = 15;
            this.lvwFiles.UseCompatibleStateImageBehavior = false;
            this.lvwFiles.View = View.Details;
            this.lvwFiles.SelectedIndexChanged += new EventHandler(this.lvwFiles_SelectedIndexChanged);
            // chFile
            this.chFile.Text = ResourceStrings.LookupString(397111308);
            this.chFile.Width = 297;
            // chSize
            this.chSize.Text = ResourceStrings.LookupString(397111799);
            this.chSize.Width = 101;
            // chDate
            this.chDate.Text = ResourceStrings.LookupString(397111788);
            this.chDate.Width = 238;
            // btnAddFolder
            this.btnAddFolder.BackColor = Color.Navy;
            this.btnAddFolder.FlatStyle = FlatStyle.Flat;
            this.btnAddFolder.Font = new Font(ResourceStrings.LookupString(397099577), 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btnAddFolder.ForeColor = Color.White;
            this.btnAddFolder.Location = new Point(284, 212);
            this.btnAddFolder.Name = ResourceStrings.LookupString(397111768);
            this.btnAddFolder.Size = new Size(102, 33);
            this.btnAddFolder.TabIndex = 17;
            this.btnAddFolder.Text = ResourceStrings.LookupString(397111749);
            this.btnAddFolder.UseVisualStyleBackColor = false;
            this.btnAddFolder.Click += new EventHandler(this.btnBrowseFolder_Click);
            this.btnAddFolder.MouseEnter += new EventHandler(this.btnAddFolder_MouseEnter);
            this.btnAddFolder.MouseLeave += new EventHandler(this.btnAddFolder_MouseLeave);
            // btnCancel
            this.btnCancel.BackColor = Color.Navy;
            this.btnCancel.FlatStyle = FlatStyle.Flat;
            this.btnCancel.Font = new Font(ResourceStrings.LookupString(397099577), 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btnCancel.ForeColor = Color.White;
            this.btnCancel.Location = new Point(12, 435);
            this.btnCancel.Name = ResourceStrings.LookupString(397100104);
            this.btnCancel.Size = new Size(102, 33);
            this.btnCancel.TabIndex = 18;
            this.btnCancel.Text = ResourceStrings.LookupString(397100088);
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.btnCancel.MouseEnter += new EventHandler(this.btnCancel_MouseEnter);
            this.btnCancel.MouseLeave += new EventHandler(this.btnCancel_MouseLeave);
            // btnOk
            this.btnOk.BackColor = Color.Navy;
            this.btnOk.FlatStyle = FlatStyle.Flat;
            this.btnOk.Font = new Font(ResourceStrings.LookupString(397099577), 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btnOk.ForeColor = Color.White;
            this.btnOk.Location = new Point(551, 435);
            this.btnOk.Name = ResourceStrings.LookupString(397111732);
            this.btnOk.Size = new Size(102, 33);
            this.btnOk.TabIndex = 19;
            this.btnOk.Text = ResourceStrings.LookupString(397099040);
            this.btnOk.UseVisualStyleBackColor = false;
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.btnOk.MouseEnter += new EventHandler(this.btnOk_MouseEnter);
            this.btnOk.MouseLeave += new EventHandler(this.btnOk_MouseLeave);
            // chkAllFiles
            this.chkAllFiles.AutoSize = true;
            this.chkAllFiles.Location = new Point(18, 267);
            this.chkAllFiles.Name = ResourceStrings.LookupString(397111720);
            this.chkAllFiles.Size = new Size(15, 14);
            this.chkAllFiles.TabIndex = 20;
            this.chkAllFiles.UseVisualStyleBackColor = true;
            this.chkAllFiles.CheckedChanged += new EventHandler(this.chkAllFiles_CheckedChanged);
            // btnScanFolder
            this.btnScanFolder.BackColor = Color.Navy;
            this.btnScanFolder.FlatStyle = FlatStyle.Flat;
            this.btnScanFolder.Font = new Font(ResourceStrings.LookupString(397099577), 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btnScanFolder.ForeColor = Color.White;
            this.btnScanFolder.Location = new Point(550, 212);
            this.btnScanFolder.Name = ResourceStrings.LookupString(397111701);
            this.btnScanFolder.Size = new Size(102, 33);
            this.btnScanFolder.TabIndex = 22;
            this.btnScanFolder.Text = ResourceStrings.LookupString(397111680);
            this.btnScanFolder.UseVisualStyleBackColor = false;
            this.btnScanFolder.Click += new EventHandler(this.btnBrowseFolder_Click);
            // pbAnimation
            this.pbAnimation.Image = (Image)resources.GetObject(ResourceStrings.LookupString(397111659));
            this.pbAnimation.Location = new Point(252, 422);
            this.pbAnimation.Name = ResourceStrings.LookupString(397111635);
            this.pbAnimation.Size = new Size(168, 49);
            this.pbAnimation.TabIndex = 23;
            this.pbAnimation.TabStop = false;
            this.pbAnimation.Visible = false;
            // pbBanner
            this.pbBanner.Dock = DockStyle.Top;
            this.pbBanner.Image = ResourceImages.HeaderImage();
            this.pbBanner.ImageLocation = string.Empty;
            this.pbBanner.Location = new Point(0, 0);
            this.pbBanner.Name = ResourceStrings.LookupString(397099906);
            this.pbBanner.Size = new Size(664, 200);
            this.pbBanner.TabIndex = 21;
            this.pbBanner.TabStop = false;
            // OpenFile
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(664, 476);
            this.Controls.Add(this.pbAnimation);
            this.Controls.Add(this.btnScanFolder);
            this.Controls.Add(this.pbBanner);
            this.Controls.Add(this.chkAllFiles);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnAddFolder);
            this.Controls.Add(this.lvwFiles);
            this.Controls.Add(this.btnBrowseFiles);
            this.Icon = (Icon)resources.GetObject(ResourceStrings.LookupString(397099888));
            this.MaximizeBox = false;
            this.MaximumSize = new Size(680, 515);
            this.MinimizeBox = false;
            this.MinimumSize = new Size(680, 515);
            this.Name = ResourceStrings.LookupString(397111617);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = ResourceStrings.LookupString(397104398);
            ((ISupportInitialize)this.pbAnimation).EndInit();
            ((ISupportInitialize)this.pbBanner).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
