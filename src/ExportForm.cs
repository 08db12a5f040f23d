using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Aspose.Email;
using Aspose.Email.Mapi;
using QualaTro.Properties;

/// <summary>
/// Converts the given messages to one file each in the chosen format and folder. Files are named
/// from the subject, cleaned the way the save handlers clean it, and never overwrite one that is
/// already there: a number is added instead.
/// </summary>
public sealed class ExportForm : Form
{
	/// <summary>
	/// Both arrays are indexed by cmbFormat.SelectedIndex, so they must keep the order of its
	/// items: MSG, EML, HTML, MHTML.
	/// </summary>
	private static readonly string[] extensions = { ".msg", ".eml", ".html", ".mhtml" };
	private static readonly SaveOptions[] saveOptions = { SaveOptions.DefaultMsg, SaveOptions.DefaultEml, SaveOptions.DefaultHtml, SaveOptions.DefaultMhtml };
	private char[] invalidCharacters = new char[] { '\\', '/', ':', '*', '?', '"', '<', '>', '|', '[', ']', '^', '`', '~', '\t', '\n' };
	private List<MapiMessage> messages;

	private Label formatLabel;
	private ComboBox cmbFormat;
	private Label folderLabel;
	private TextBox txtFolder;
	private Button btnBrowse;
	private ProgressBar pdExport;
	private Button btnConvert;
	private Button btnCancel;
	private FolderBrowserDialog folderBrowserDialog;

	public ExportForm(List<MapiMessage> messages)
	{
		InitializeComponent();
		this.messages = messages;
		// Starting at index 0 means the drop-down list never leaves SelectedIndex at -1 when
		// Convert reads the arrays.
		cmbFormat.SelectedIndex = 0;
		txtFolder.Text = Settings.Default.OutputFolder != string.Empty ? Settings.Default.OutputFolder : Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
	}

	private void btnBrowse_Click(object sender, EventArgs e)
	{
		folderBrowserDialog.SelectedPath = txtFolder.Text;
		if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
		{
			txtFolder.Text = folderBrowserDialog.SelectedPath;
		}
	}

	/// <summary>A message that fails is counted out and the others go on.</summary>
	private void btnConvert_Click(object sender, EventArgs e)
	{
		string folder = txtFolder.Text;
		string extension = extensions[cmbFormat.SelectedIndex];
		int written = 0;
		pdExport.Maximum = messages.Count;
		pdExport.Value = 0;

		foreach (MapiMessage message in messages)
		{
			try
			{
				string subject = message.Subject;
				if (subject == string.Empty || subject == null)
				{
					subject = "NoSubject";
				}
				else
				{
					foreach (char ch in invalidCharacters)
					{
						subject = subject.Replace(ch, '-');
					}
				}

				// The cap comes before the extension and any number is added: a 250-character
				// subject keeps its first 200 characters.
				if (subject.Length > 200)
				{
					subject = subject.Remove(200, subject.Length - 200);
				}

				// This runs inside the try, so a folder that cannot be created makes each message
				// fail in turn.
				Directory.CreateDirectory(folder);
				string path = Path.Combine(folder, subject + extension);
				// If Report.eml exists, the next name tried is Report (1).eml, then Report
				// (2).eml, until one is free.
				for (int i = 1; File.Exists(path); i++)
				{
					path = Path.Combine(folder, subject + " (" + i + ")" + extension);
				}

				message.ToMailMessage(new MailConversionOptions()).Save(path, saveOptions[cmbFormat.SelectedIndex]);
				written++;
			}
			catch (Exception)
			{
			}
			// Failed messages advance the bar too, so it always ends at Maximum.
			pdExport.Value++;
			pdExport.Refresh();
		}

		MessageBox.Show(written + " of " + messages.Count + " messages written to " + folder, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
		DialogResult = DialogResult.OK;
	}

	private void btnCancel_Click(object sender, EventArgs e)
	{
		DialogResult = DialogResult.Cancel;
	}

	private void InitializeComponent()
	{
		formatLabel = new Label();
		cmbFormat = new ComboBox();
		folderLabel = new Label();
		txtFolder = new TextBox();
		btnBrowse = new Button();
		pdExport = new ProgressBar();
		btnConvert = new Button();
		btnCancel = new Button();
		folderBrowserDialog = new FolderBrowserDialog();
		this.SuspendLayout();
		formatLabel.Location = new Point(12, 15);
		formatLabel.Size = new Size(100, 18);
		formatLabel.Text = "Format:";
		cmbFormat.DropDownStyle = ComboBoxStyle.DropDownList;
		cmbFormat.Items.AddRange(new object[] { "MSG", "EML", "HTML", "MHTML" });
		cmbFormat.Location = new Point(118, 12);
		cmbFormat.Size = new Size(120, 21);
		folderLabel.Location = new Point(12, 48);
		folderLabel.Size = new Size(100, 18);
		folderLabel.Text = "Destination:";
		txtFolder.Location = new Point(118, 45);
		txtFolder.Size = new Size(208, 20);
		btnBrowse.Location = new Point(332, 43);
		btnBrowse.Size = new Size(80, 24);
		btnBrowse.Text = "Browse...";
		btnBrowse.Click += new EventHandler(btnBrowse_Click);
		pdExport.Location = new Point(12, 80);
		pdExport.Size = new Size(400, 18);
		btnConvert.Location = new Point(226, 110);
		btnConvert.Size = new Size(90, 28);
		btnConvert.Text = "Convert";
		btnConvert.Click += new EventHandler(btnConvert_Click);
		btnCancel.Location = new Point(322, 110);
		btnCancel.Size = new Size(90, 28);
		btnCancel.Text = "Cancel";
		btnCancel.Click += new EventHandler(btnCancel_Click);
		ClientSize = new Size(424, 150);
		this.Controls.Add(formatLabel);
		this.Controls.Add(cmbFormat);
		this.Controls.Add(folderLabel);
		this.Controls.Add(txtFolder);
		this.Controls.Add(btnBrowse);
		this.Controls.Add(pdExport);
		this.Controls.Add(btnConvert);
		this.Controls.Add(btnCancel);
		FormBorderStyle = FormBorderStyle.FixedDialog;
		MaximizeBox = false;
		MinimizeBox = false;
		StartPosition = FormStartPosition.CenterScreen;
		this.Text = "Convert messages";
		this.ResumeLayout(false);
	}
}
