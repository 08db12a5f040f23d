/*
 * Shows one MAPI mail message in a Windows Forms window, with header labels, the HTML body
 * rendered in a WebBrowser, and a tab that lists the attachments with icons picked by file
 * extension. The constructor fills every control from the message. It also fills the attachments
 * list in the same order as the list view items, so a selected item's index finds its
 * MapiAttachment. Each save action checks the restricted flag first and shows a notice dialog
 * instead of writing anything when it is set. All files written to disk pass through CheckFile,
 * which adds a " (n)" counter when a name already exists.
 */
using System;
using System.IO;
using System.Linq;
using System.Drawing;
using System.Resources;
using System.Diagnostics;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using Aspose.Email.Mapi;
using Aspose.Email;
using System.Text.RegularExpressions;
using Ganss.Xss;

/// <summary>
/// Window that holds one message, plus the restricted flag that decides whether save and export
/// actions run.
/// </summary>
public sealed class MessageViewForm : Form
{
    #region Properties

    /// <summary>
    /// Message shown in the window and returned by GetMessage to the export and extract actions.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private MapiMessage _item = null;

    /// <summary>
    /// When true, every save or export click shows the notice dialog instead of writing files.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private bool _nolaunch = false;

    /// <summary>
    /// Kept index-aligned with the list view items, because SaveFileOnDoubleClick looks attachments
    /// up by item index.
    /// </summary>
    private List<MapiAttachment> attachments = new List<MapiAttachment>();

    /// <summary>
    /// Each of these characters is replaced with '-' when the subject becomes a folder name.
    /// </summary>
    private char[] invalidCharacters = new char[] { '\\', '/', ':', '*', '?', '"', '<', '>', '|', '[', ']', '^', '`', '~' };

    #endregion Properties

    #region Controls

    /// <summary>
    /// Owns the context menu and image list, which are created with this container, so Dispose
    /// releases them.
    /// </summary>
    private IContainer components = null;
    private SplitContainer _splitContainer;
    private Panel _headerPanel;
    private Label _infoLabel;
    private Label _attachmentsLabel;
    private Label _subject;
    private Label _date;
    private PictureBox _pictureBox;
    private ToolStrip _toolStrip;
    private ToolStripButton _exportEml;
    private ToolStripSeparator _toolStripSeparator;
    private ToolStripButton _extractAttachments;
    private TabControl tabControl1;
    private TabPage tabPage1;
    private Panel _infopanel;
    private Label _from;
    private Label _bcc;
    private Label _to;
    private Label _cc;
    private WebBrowser _webBrowser1;
    private TabPage tabPage2;
    private ListView _attachmentsListView;
    private ContextMenuStrip _contextMenuStrip;
    private ToolStripMenuItem _saveMenuItem;
    private ImageList _imageList;
    private SaveFileDialog _saveFileDialog1;
    private FolderBrowserDialog folderOfSave;

    #endregion Controls

    #region Constructors

    //Constructors
    public MessageViewForm(MapiMessage mailItem, bool nolaunch)
        : base()
    {
        InitializeComponent();

        this._item = mailItem;
        this._nolaunch = nolaunch;

        MailMessage msg = mailItem.ToMailMessage(new MailConversionOptions { ConvertAsTnef = true });
        this._date.Text = mailItem.DeliveryTime.ToLongDateString() + " " + _item.DeliveryTime.ToLongTimeString();
        this._from.Text = ResourceStrings.LookupString(397101526) + mailItem.SenderName;
        this._to.Text = ResourceStrings.LookupString(397101512) + mailItem.DisplayTo;
        this._cc.Text = ResourceStrings.LookupString(397101500) + mailItem.DisplayCc;
        this._bcc.Text = ResourceStrings.LookupString(397101488) + mailItem.DisplayBcc;
        this._subject.Text = ResourceStrings.LookupString(397101475) + mailItem.Subject;
        // The body HTML goes through HtmlSanitizer before the WebBrowser renders it, so the
        // sanitizer's rules decide which markup is displayed.
        this._webBrowser1.DocumentText = new HtmlSanitizer().SanitizeDocument(mailItem.BodyHtml);
        this._headerPanel.Visible = true;

        // The attachments tab is filled only when the message carries the has-attachments flag;
        // otherwise the list view stays empty.
        if (mailItem.Flags.HasFlag(MapiMessageFlags.MSGFLAG_HASATTACH))
        {
            attachments.Clear();
            DisplayAttachments(mailItem);
        }
    }

    #endregion Constructors

    #region MapiMessage Accessor

    public MapiMessage GetMessage()
    {
        return _item;
    }

    /// <summary>
    /// Replaces only the stored message; labels, body and attachment list keep showing what the
    /// constructor loaded.
    /// </summary>
    public void SetMessage(MapiMessage mailItem)
    {
        _item = mailItem;
    }

    #endregion MapiMessage Accessor

    #region nolaunch Accessor

    public bool IsRestricted()
    {
        return _nolaunch;
    }

    /// <summary>
    /// The flag is read on every click, so a change takes effect on the next save or export action.
    /// </summary>
    public void SetRestricted(bool nolaunch)
    {
        _nolaunch = nolaunch;
    }

    #endregion nolaunch Accessor

    #region _exportEml_Click

    /// <summary>
    /// Button click to export the contents of the email e.g. message body and 
    /// attached media files.
    /// </summary>
    private void SaveFileOnClick(object sender, EventArgs e)
    {
        //Check whether to display the Demo Mode Message
        if (IsRestricted() == true)
        {
            DemoNoticeDialog notice = new DemoNoticeDialog();
            notice.ShowDialog();
            notice.Dispose();
        }
        else
        {
            // The export form takes a list, so the single message shown here is wrapped in a
            // one-item list and shown modally.
            List<MapiMessage> mails = new List<MapiMessage>();
            mails.Add(GetMessage());
            ExportForm exportForm = new ExportForm(mails);
            exportForm.ShowDialog();
            exportForm.Dispose();
        }
    }

    #endregion _exportEml_Click

    

    #region _extractAttachments_Click

    private void _extractAttachments_Click(object sender, EventArgs e)
    {
        if (IsRestricted() == true)
        {
            DemoNoticeDialog notice = new DemoNoticeDialog();
            notice.ShowDialog();
            notice.Dispose();
        }
        else
        {
            try
            {
                //Called folder browser dialog
                if (folderOfSave.ShowDialog() == DialogResult.OK)
                    if (GetMessage().Attachments.Count > 0)
                    {
                        #region Extract attachments.

                        // A null or empty subject falls back to a fixed name so the folder name is
                        // never empty.
                        string fileName = GetMessage().Subject != null && GetMessage().Subject != string.Empty ? GetMessage().Subject : "No Subject";
                        // Subjects longer than 25 characters are cut to their first 24; a
                        // 30-character subject keeps 24, while a 25-character one is kept whole.
                        fileName = fileName.Length > 25 ? fileName.Substring(0, 24) : fileName;
                        if (fileName == string.Empty || fileName == null)
                        {
                            fileName = "No_Subject";
                        }
                        else
                        {
                            foreach (char item in invalidCharacters)
                            {
                                // For example, "Re: Q?" becomes "Re- Q-", so the subject can be
                                // used as a directory name.
                                fileName = fileName.Replace(item, '-');
                            }
                        }

                        Directory.CreateDirectory(folderOfSave.SelectedPath + "\\Raldenor_TB-2-OL_Converter");
                        // Directory.CreateDirectory does nothing when the folder already exists,
                        // so a repeated extraction reuses it.
                        Directory.CreateDirectory(folderOfSave.SelectedPath + "\\Raldenor_TB-2-OL_Converter" + "\\" + fileName + "_Files");

                        foreach (var item in GetMessage().Attachments)
                        {
                            // Attachments with the same file name do not overwrite each other;
                            // CheckFile turns the second "a.pdf" into "a (1).pdf".
                            item.Save(CheckFile(folderOfSave.SelectedPath + "\\Raldenor_TB-2-OL_Converter" + "\\" + fileName + "_Files" + "\\" + Path.GetFileName(item.FileName), Path.GetExtension(item.FileName)));
                        }

                        MessageBox.Show("Successfully extracted all the attachments.", "File Extraction", MessageBoxButtons.OK, MessageBoxIcon.Information);

                        #endregion Extract attachments.
                    }
            }
            catch (Exception ex)
            {
                // Any failure stops the loop and is shown to the user; files saved before the
                // failure remain on disk.
                MessageBox.Show(ex.Message, "File Extraction", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }

    /// <summary>
    /// Always switches to the message tab first, then toggles the recipients panel shown over the
    /// body.
    /// </summary>
    private void _infoLabel_Click(object sender, EventArgs e)
    {
        this.tabControl1.SelectTab(0);
        if (!this._infopanel.Visible)
        {
            this._infopanel.Visible = true;
        }
        else
            this._infopanel.Visible = false;
    }

    private void _attachmentsLabel_Click(object sender, EventArgs e)
    {
        // Clicking the label flips between the attachments tab and the message tab.
        if (this.tabControl1.SelectedTab != this.tabControl1.TabPages[1])
        {
            this.tabControl1.SelectedTab = this.tabControl1.TabPages[1];
        }
        else
            this.tabControl1.SelectedTab = this.tabControl1.TabPages[0];

    }

    #endregion _extractAttachments_Click

    #region _DisplayAttachments_
    private void DisplayAttachments(MapiMessage messageItem)
    {
        if (messageItem.Attachments.Count > 0)
        {
            foreach (var item in messageItem.Attachments)
            {
                // The attachment and its list view item are added together so their indexes stay
                // equal.
                attachments.Add(item);
                ListViewItem lvi = new ListViewItem();
                // The ?? keeps fileExt non-null so the comparisons below work. They are
                // case-sensitive, so ".DOC" falls through to the default icon.
                string fileExt = Path.GetExtension(item.FileName) ?? string.Empty;

                lvi.Text = item.FileName;

                if (fileExt == ".doc")
                {
                    lvi.ImageIndex = 0;
                }
                else if (fileExt == ".docx")
                {
                    lvi.ImageIndex = 1;
                }
                else if (fileExt == ".xls")
                {
                    lvi.ImageIndex = 2;
                }
                else if (fileExt == ".xlsx" || fileExt == ".xlsm")
                {
                    lvi.ImageIndex = 3;
                }
                else if (fileExt == ".pptx" || fileExt == ".zip" || fileExt == ".tar" || fileExt == ".jar" || fileExt == ".rtf" || fileExt == ".rar" || fileExt == ".pst" || fileExt == ".ppt")
                {
                    lvi.ImageIndex = 4;
                }
                else if (fileExt == ".ai" || fileExt == ".svg" || fileExt == ".svgz" || fileExt == ".pdd")
                {
                    lvi.ImageIndex = 5;
                }
                else if (fileExt == ".png" || fileExt == ".gif" || fileExt == ".tiff" || fileExt == ".jpg" || fileExt == ".webp" || fileExt == ".psd")
                {
                    lvi.ImageIndex = 6;
                }
                else if (fileExt == ".vcf" || fileExt == ".vcs")
                {
                    lvi.ImageIndex = 7;
                }
                else if (fileExt == ".eml" || fileExt == ".emlx")
                {
                    lvi.ImageIndex = 8;
                }
                else if (fileExt == ".7z" || fileExt == ".mp3" || fileExt == ".aac" || fileExt == ".flac")
                {
                    lvi.ImageIndex = 9;
                }
                else if (fileExt.StartsWith(".m") && fileExt != ".mov")
                {
                    lvi.ImageIndex = 10;
                }
                else if (fileExt == ".avi" || fileExt == ".wvm" || fileExt == ".wmv" || fileExt == ".mov")
                {
                    lvi.ImageIndex = 11;
                }
                else if (fileExt == ".exe")
                {
                    lvi.ImageIndex = 12;
                }
                else if (fileExt == ".csv" || fileExt == ".xlsv" || fileExt == ".accdb")
                {
                    lvi.ImageIndex = 13;
                }
                else if (fileExt == ".vssx")
                {
                    lvi.ImageIndex = 14;
                }
                else
                {
                    // Unmatched extensions, including an empty one, use the last image slot, 15.
                    lvi.ImageIndex = 15;
                }

                this._attachmentsListView.Items.Add(lvi);
            }
        }
    }
    #endregion _DisplayAttachments_

    #region _SaveFileOnDoubleClick_
    private void SaveFileOnDoubleClick(object sender, MouseEventArgs e)
    {
        //Check whether to display the Demo Mode Message
        if (IsRestricted() == true)
        {
            DemoNoticeDialog notice = new DemoNoticeDialog();
            notice.ShowDialog();
            notice.Dispose();
        }
        else
        {
            if (this._attachmentsListView.SelectedItems.Count > 0)
            {
                // The selected item's position in Items is also its position in the attachments
                // list.
                MapiAttachment attachment = attachments[this._attachmentsListView.Items.IndexOf(this._attachmentsListView.SelectedItems[0])];
                string exten = "*" + Path.GetExtension(attachment.FileName);
                // For "a.pdf" the filter becomes "*.pdf|*.pdf", with the same text as label and
                // pattern; an attachment without an extension gives "*|*".
                this._saveFileDialog1.Filter = exten + "|" + exten;
                this._saveFileDialog1.FileName = Path.GetFileName(attachment.FileName);

                if (this._saveFileDialog1.ShowDialog() == DialogResult.OK)
                    attachment.Save(CheckFile(this._saveFileDialog1.FileName, Path.GetExtension(attachment.FileName)));
            }
            else
            {
                MessageBox.Show("Select a file in the listview to perform export.", "File Extraction", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
    }
    #endregion _SaveFileOnDoubleClick_

    #region CheckFile
    /// <summary>
    /// Returns filepath unchanged when no file exists there; otherwise it counts upward until it
    /// finds a free name in the same folder.
    /// </summary>
    private string CheckFile(string filepath, string defaultExtension)
    {
        if (File.Exists(filepath))
        {
            string Dir = Path.GetDirectoryName(filepath);
            string filename = Path.GetFileNameWithoutExtension(filepath);
            string extension = string.Empty;
            // An empty defaultExtension keeps the extension already in filepath.
            if (defaultExtension == string.Empty)
                extension = Path.GetExtension(filepath);
            else
                extension = defaultExtension;
            int i = 0;

            // Matches a trailing "(digits)" so that an already numbered name continues its count
            // instead of gaining a second counter.
            Regex rx = new Regex(@"\((\d+)\)$");
            Match mt = rx.Match(filename);
            string ini = " ";
            if (mt.Success)
            {
                ini = string.Empty;
                var sres = mt.Groups[1].Captures[0].Value;
                i = int.Parse(sres);
                // For "report (3)", i becomes 3 and the name becomes "report " with its space
                // kept, so ini is empty and the next name is "report (4)".
                filename = filename.Replace("(" + sres + ")", string.Empty);
            }

            do
            {
                ++i;
                // Format order is name, separator, "(i)", extension; for an existing
                // "C:\x\report.pdf" this gives "report (1).pdf", then "report (2).pdf" while those
                // exist.
                filepath = Path.Combine(Dir, string.Format("{0}{3}({1}){2}", filename, i, extension, ini));
            }
            while (File.Exists(filepath));
        }
        return filepath;
    }

    /// <summary>
    /// Copies the stream from its current position to the end and returns it as Base64, for example
    /// 3 bytes become 4 characters. The caller keeps ownership of the stream.
    /// </summary>
    public string ToBase64(Stream ms)
    {
        using (var memoryStream = new MemoryStream())
        {
            ms.CopyTo(memoryStream);
            byte[] _Buffer = memoryStream.ToArray();
            string str = System.Convert.ToBase64String(_Buffer);
            return str;
        }

    }
    #endregion

    #region Windows Form Designer generated code

    /// <summary>
    /// Child controls are disposed by the base class through the Controls tree; components covers
    /// the non-control parts.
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
    /// Builds the layout: a split container whose fixed 148-pixel top panel holds the toolstrip and
    /// header, above a tab control with a message tab and an attachments tab. Layout is suspended
    /// while the controls are configured and resumed at the end. The handlers above are wired here,
    /// and image slots 0 to 15 are set to match the indexes chosen in DisplayAttachments.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new Container();
        ComponentResourceManager resources = new ComponentResourceManager(typeof(MessageViewForm));
        this._splitContainer = new SplitContainer();
        this._headerPanel = new Panel();
        this._infoLabel = new Label();
        this._attachmentsLabel = new Label();
        this._subject = new Label();
        this._date = new Label();
        this._pictureBox = new PictureBox();
        this._toolStrip = new ToolStrip();
        this._exportEml = new ToolStripButton();
        this._toolStripSeparator = new ToolStripSeparator();
        this._extractAttachments = new ToolStripButton();
        this.tabControl1 = new TabControl();
        this.tabPage1 = new TabPage();
        this._infopanel = new Panel();
        this._from = new Label();
        this._bcc = new Label();
        this._to = new Label();
        this._cc = new Label();
        this._webBrowser1 = new WebBrowser();
        this.tabPage2 = new TabPage();
        this._attachmentsListView = new ListView();
        this._contextMenuStrip = new ContextMenuStrip(this.components);
        this._saveMenuItem = new ToolStripMenuItem();
        this._imageList = new ImageList(this.components);
        this._saveFileDialog1 = new SaveFileDialog();
        this.folderOfSave = new FolderBrowserDialog();
        ((ISupportInitialize)this._splitContainer).BeginInit();
        this._splitContainer.Panel1.SuspendLayout();
        this._splitContainer.Panel2.SuspendLayout();
        this._splitContainer.SuspendLayout();
        this._headerPanel.SuspendLayout();
        ((ISupportInitialize)this._pictureBox).BeginInit();
        this._toolStrip.SuspendLayout();
        this.tabControl1.SuspendLayout();
        this.tabPage1.SuspendLayout();
        this._infopanel.SuspendLayout();
        this.tabPage2.SuspendLayout();
        this._contextMenuStrip.SuspendLayout();
        this.SuspendLayout();
        // 
        // _splitContainer
        // 
        this._splitContainer.Dock = DockStyle.Fill;
        this._splitContainer.FixedPanel = FixedPanel.Panel1;
        this._splitContainer.IsSplitterFixed = true;
        this._splitContainer.Location = new Point(0, 0);
        this._splitContainer.Name = ResourceStrings.LookupString(397104804);
        this._splitContainer.Orientation = Orientation.Horizontal;
        this._splitContainer.Panel1.Controls.Add(this._headerPanel);
        this._splitContainer.Panel1.Controls.Add(this._toolStrip);
        this._splitContainer.Panel1MinSize = 148;
        this._splitContainer.Panel2.Controls.Add(this.tabControl1);
        this._splitContainer.Size = new Size(1006, 631);
        this._splitContainer.SplitterDistance = 148;
        this._splitContainer.SplitterWidth = 1;
        this._splitContainer.TabIndex = 0;
        // 
        // _headerPanel
        // 
        this._headerPanel.BackColor = Color.WhiteSmoke;
        this._headerPanel.Controls.Add(this._infoLabel);
        this._headerPanel.Controls.Add(this._attachmentsLabel);
        this._headerPanel.Controls.Add(this._subject);
        this._headerPanel.Controls.Add(this._date);
        this._headerPanel.Controls.Add(this._pictureBox);
        this._headerPanel.Dock = DockStyle.Top;
        this._headerPanel.Font = new Font(ResourceStrings.LookupString(397099577), 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
        this._headerPanel.Location = new Point(0, 32);
        this._headerPanel.Name = ResourceStrings.LookupString(397104782);
        this._headerPanel.Size = new Size(1006, 114);
        this._headerPanel.TabIndex = 19;
        // 
        // _infoLabel
        // 
        this._infoLabel.AutoSize = true;
        this._infoLabel.ForeColor = Color.Blue;
        this._infoLabel.Image = ResourceImages.DetailsImage();
        this._infoLabel.ImageAlign = ContentAlignment.MiddleLeft;
        this._infoLabel.Location = new Point(102, 93);
        this._infoLabel.Name = ResourceStrings.LookupString(397104717);
        this._infoLabel.Size = new Size(72, 15);
        this._infoLabel.TabIndex = 5;
        this._infoLabel.Text = ResourceStrings.LookupString(397104701);
        this._infoLabel.TextAlign = ContentAlignment.MiddleRight;
        this._infoLabel.Click += new EventHandler(this._infoLabel_Click);
        // 
        // _attachmentsLabel
        // 
        this._attachmentsLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this._attachmentsLabel.AutoSize = true;
        this._attachmentsLabel.ForeColor = Color.Blue;
        this._attachmentsLabel.Image = ResourceImages.AttachmentsImage();
        this._attachmentsLabel.ImageAlign = ContentAlignment.MiddleLeft;
        this._attachmentsLabel.Location = new Point(863, 26);
        this._attachmentsLabel.Name = ResourceStrings.LookupString(397104764);
        this._attachmentsLabel.Size = new Size(92, 15);
        this._attachmentsLabel.TabIndex = 4;
        this._attachmentsLabel.Text = ResourceStrings.LookupString(397104741);
        this._attachmentsLabel.TextAlign = ContentAlignment.MiddleRight;
        this._attachmentsLabel.Click += new EventHandler(this._attachmentsLabel_Click);
        // 
        // _subject
        // 
        this._subject.AutoSize = true;
        this._subject.Font = new Font(ResourceStrings.LookupString(397099577), 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
        this._subject.Location = new Point(102, 59);
        this._subject.Name = ResourceStrings.LookupString(397104678);
        this._subject.Size = new Size(70, 15);
        this._subject.TabIndex = 3;
        this._subject.Text = ResourceStrings.LookupString(397101475);
        // 
        // _date
        // 
        this._date.AutoSize = true;
        this._date.Location = new Point(102, 26);
        this._date.Name = ResourceStrings.LookupString(397104659);
        this._date.Size = new Size(64, 15);
        this._date.TabIndex = 2;
        this._date.Text = ResourceStrings.LookupString(397104643);
        // 
        // _pictureBox
        // 
        this._pictureBox.Image = ResourceImages.MailImage();
        this._pictureBox.Location = new Point(14, 14);
        this._pictureBox.Name = ResourceStrings.LookupString(397099906);
        this._pictureBox.Size = new Size(82, 82);
        this._pictureBox.TabIndex = 0;
        this._pictureBox.TabStop = false;
        // 
        // _toolStrip
        // 
        this._toolStrip.ImageScalingSize = new Size(25, 25);
        this._toolStrip.Items.AddRange(new ToolStripItem[] { this._exportEml, this._toolStripSeparator, this._extractAttachments });
        this._toolStrip.Location = new Point(0, 0);
        this._toolStrip.Name = ResourceStrings.LookupString(397111010);
        this._toolStrip.Size = new Size(1006, 32);
        this._toolStrip.TabIndex = 18;
        this._toolStrip.Text = ResourceStrings.LookupString(397102547);
        // 
        // _exportEml
        // 
        this._exportEml.Image = ResourceImages.SaveImage();
        this._exportEml.ImageTransparentColor = Color.Magenta;
        this._exportEml.Name = ResourceStrings.LookupString(397110990);
        this._exportEml.Size = new Size(109, 29);
        this._exportEml.Text = ResourceStrings.LookupString(397110969);
        this._exportEml.Click += new EventHandler(this.SaveFileOnClick);
        // 
        // _toolStripSeparator
        // 
        this._toolStripSeparator.Name = ResourceStrings.LookupString(397110950);
        this._toolStripSeparator.Size = new Size(6, 32);
        // 
        // _extractAttachments
        // 
        this._extractAttachments.Image = ResourceImages.SaveImage();
        this._extractAttachments.ImageTransparentColor = Color.Magenta;
        this._extractAttachments.Name = ResourceStrings.LookupString(397110924);
        this._extractAttachments.Size = new Size(148, 29);
        this._extractAttachments.Text = ResourceStrings.LookupString(397110899);
        this._extractAttachments.Click += new EventHandler(this._extractAttachments_Click);
        // 
        // tabControl1
        // 
        this.tabControl1.Alignment = TabAlignment.Left;
        this.tabControl1.Controls.Add(this.tabPage1);
        this.tabControl1.Controls.Add(this.tabPage2);
        this.tabControl1.Dock = DockStyle.Fill;
        this.tabControl1.Font = new Font(ResourceStrings.LookupString(397099577), 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.tabControl1.HotTrack = true;
        this.tabControl1.Location = new Point(0, 0);
        this.tabControl1.Multiline = true;
        this.tabControl1.Name = ResourceStrings.LookupString(397110872);
        this.tabControl1.SelectedIndex = 0;
        this.tabControl1.ShowToolTips = true;
        this.tabControl1.Size = new Size(1006, 482);
        this.tabControl1.TabIndex = 15;
        // 
        // tabPage1
        // 
        this.tabPage1.Controls.Add(this._infopanel);
        this.tabPage1.Controls.Add(this._webBrowser1);
        this.tabPage1.ImageIndex = 2;
        this.tabPage1.Location = new Point(24, 4);
        this.tabPage1.Name = ResourceStrings.LookupString(397110852);
        this.tabPage1.Padding = new Padding(3);
        this.tabPage1.Size = new Size(978, 474);
        this.tabPage1.TabIndex = 0;
        this.tabPage1.Text = ResourceStrings.LookupString(397110852);
        this.tabPage1.UseVisualStyleBackColor = true;
        // 
        // _infopanel
        // 
        this._infopanel.BackColor = Color.WhiteSmoke;
        this._infopanel.BorderStyle = BorderStyle.FixedSingle;
        this._infopanel.Controls.Add(this._from);
        this._infopanel.Controls.Add(this._bcc);
        this._infopanel.Controls.Add(this._to);
        this._infopanel.Controls.Add(this._cc);
        this._infopanel.Location = new Point(80, 3);
        this._infopanel.Name = ResourceStrings.LookupString(397105118);
        this._infopanel.Size = new Size(572, 90);
        this._infopanel.TabIndex = 5;
        this._infopanel.Visible = false;
        // 
        // _from
        // 
        this._from.AutoSize = true;
        this._from.Location = new Point(7, 5);
        this._from.Name = ResourceStrings.LookupString(397105102);
        this._from.Size = new Size(55, 15);
        this._from.TabIndex = 1;
        this._from.Text = ResourceStrings.LookupString(397105086);
        // 
        // _bcc
        // 
        this._bcc.AutoSize = true;
        this._bcc.Location = new Point(7, 67);
        this._bcc.Name = ResourceStrings.LookupString(397105071);
        this._bcc.Size = new Size(36, 15);
        this._bcc.TabIndex = 1;
        this._bcc.Text = ResourceStrings.LookupString(397101488);
        // 
        // _to
        // 
        this._to.AutoSize = true;
        this._to.Location = new Point(7, 24);
        this._to.Name = ResourceStrings.LookupString(397105056);
        this._to.Size = new Size(32, 15);
        this._to.TabIndex = 1;
        this._to.Text = ResourceStrings.LookupString(397101512);
        // 
        // _cc
        // 
        this._cc.AutoSize = true;
        this._cc.Location = new Point(7, 45);
        this._cc.Name = ResourceStrings.LookupString(397105042);
        this._cc.Size = new Size(30, 15);
        this._cc.TabIndex = 1;
        this._cc.Text = ResourceStrings.LookupString(397101500);
        // 
        // _webBrowser1
        // 
        this._webBrowser1.Dock = DockStyle.Fill;
        this._webBrowser1.Location = new Point(3, 3);
        this._webBrowser1.MinimumSize = new Size(20, 20);
        this._webBrowser1.Name = ResourceStrings.LookupString(397105028);
        this._webBrowser1.Size = new Size(972, 468);
        this._webBrowser1.TabIndex = 0;
        // 
        // tabPage2
        // 
        this.tabPage2.Controls.Add(this._attachmentsListView);
        this.tabPage2.Location = new Point(24, 4);
        this.tabPage2.Name = ResourceStrings.LookupString(397110840);
        this.tabPage2.Size = new Size(978, 474);
        this.tabPage2.TabIndex = 6;
        this.tabPage2.Text = ResourceStrings.LookupString(397110840);
        this.tabPage2.UseVisualStyleBackColor = true;
        // 
        // _attachmentsListView
        // 
        this._attachmentsListView.BorderStyle = BorderStyle.None;
        this._attachmentsListView.ContextMenuStrip = this._contextMenuStrip;
        this._attachmentsListView.Dock = DockStyle.Fill;
        this._attachmentsListView.LargeImageList = this._imageList;
        this._attachmentsListView.Location = new Point(0, 0);
        this._attachmentsListView.Name = ResourceStrings.LookupString(397110823);
        this._attachmentsListView.Size = new Size(978, 474);
        this._attachmentsListView.SmallImageList = this._imageList;
        this._attachmentsListView.TabIndex = 0;
        this._attachmentsListView.UseCompatibleStateImageBehavior = false;
        this._attachmentsListView.MouseDoubleClick += new MouseEventHandler(this.SaveFileOnDoubleClick);
        // 
        // _contextMenuStrip
        // 
        this._contextMenuStrip.Items.AddRange(new ToolStripItem[] { this._saveMenuItem });
        this._contextMenuStrip.Name = ResourceStrings.LookupString(397104375);
        this._contextMenuStrip.RenderMode = ToolStripRenderMode.Professional;
        this._contextMenuStrip.Size = new Size(115, 26);
        this._contextMenuStrip.Text = ResourceStrings.LookupString(397104346);
        // 
        // _saveMenuItem
        // 
        this._saveMenuItem.Image = ResourceImages.SaveImage();
        this._saveMenuItem.Name = ResourceStrings.LookupString(397110802);
        this._saveMenuItem.Size = new Size(114, 22);
        this._saveMenuItem.Text = ResourceStrings.LookupString(397104301);
        // 
        // _imageList
        // 
        this._imageList.ImageStream = (ImageListStreamer)resources.GetObject(ResourceStrings.LookupString(397104287));
        this._imageList.TransparentColor = Color.Transparent;
        this._imageList.Images.SetKeyName(0, ResourceStrings.LookupString(397104253));
        this._imageList.Images.SetKeyName(1, ResourceStrings.LookupString(397104238));
        this._imageList.Images.SetKeyName(2, ResourceStrings.LookupString(397104224));
        this._imageList.Images.SetKeyName(3, ResourceStrings.LookupString(397104210));
        this._imageList.Images.SetKeyName(4, ResourceStrings.LookupString(397104195));
        this._imageList.Images.SetKeyName(5, ResourceStrings.LookupString(397104179));
        this._imageList.Images.SetKeyName(6, ResourceStrings.LookupString(397104165));
        this._imageList.Images.SetKeyName(7, ResourceStrings.LookupString(397104148));
        this._imageList.Images.SetKeyName(8, ResourceStrings.LookupString(397104133));
        this._imageList.Images.SetKeyName(9, ResourceStrings.LookupString(397104629));
        this._imageList.Images.SetKeyName(10, ResourceStrings.LookupString(397104608));
        this._imageList.Images.SetKeyName(11, ResourceStrings.LookupString(397104591));
        this._imageList.Images.SetKeyName(12, ResourceStrings.LookupString(397104573));
        this._imageList.Images.SetKeyName(13, ResourceStrings.LookupString(397104559));
        this._imageList.Images.SetKeyName(14, ResourceStrings.LookupString(397104540));
        this._imageList.Images.SetKeyName(15, ResourceStrings.LookupString(397104526));
        // 
        // MessageViewForm
        // 
        this.AutoScaleDimensions = new SizeF(6F, 13F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.BackColor = Color.White;
        this.ClientSize = new Size(1006, 631);
        this.Controls.Add(this._splitContainer);
        this.Icon = (Icon)resources.GetObject(ResourceStrings.LookupString(397099888));
        this.Name = ResourceStrings.LookupString(397100297);
        this.StartPosition = FormStartPosition.CenterScreen;
        this.Text = ResourceStrings.LookupString(397100297);
        this._splitContainer.Panel1.ResumeLayout(false);
        this._splitContainer.Panel1.PerformLayout();
        this._splitContainer.Panel2.ResumeLayout(false);
        ((ISupportInitialize)this._splitContainer).EndInit();
        this._splitContainer.ResumeLayout(false);
        this._headerPanel.ResumeLayout(false);
        this._headerPanel.PerformLayout();
        ((ISupportInitialize)this._pictureBox).EndInit();
        this._toolStrip.ResumeLayout(false);
        this._toolStrip.PerformLayout();
        this.tabControl1.ResumeLayout(false);
        this.tabPage1.ResumeLayout(false);
        this._infopanel.ResumeLayout(false);
        this._infopanel.PerformLayout();
        this.tabPage2.ResumeLayout(false);
        this._contextMenuStrip.ResumeLayout(false);
        this.ResumeLayout(false);
    }

    #endregion
}
