using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

/// <summary>
/// Asks for the mail source and its folder. The Thunderbird source answers with the value the
/// main window compares against; the other source is a profile or a plain folder of mbox files.
/// </summary>
public sealed class PathResolver : Form
{
	private RadioButton rdoThunderbird;
	private RadioButton rdoMbox;
	private TextBox txtFolder;
	private Button btnBrowse;
	private Button btnOk;
	private Button btnCancel;
	private FolderBrowserDialog folderBrowserDialog;

	public PathResolver()
	{
		InitializeComponent();
		// On Windows this is AppData\Thunderbird\Profiles, elsewhere ~/.thunderbird; the field
		// stays empty when that folder is missing.
		string profiles = Environment.OSVersion.Platform == PlatformID.Win32NT
			? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Thunderbird", "Profiles")
			: Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".thunderbird");
		if (Directory.Exists(profiles))
		{
			txtFolder.Text = profiles;
		}
	}

	public string GetSelectedSource()
	{
		// ExportTreeDialog compares its view against the same looked-up string, so both must use
		// the same id.
		return rdoThunderbird.Checked ? ResourceStrings.LookupString(397101577) : "Mbox";
	}

	public string GetSelectedPath()
	{
		return txtFolder.Text;
	}

	private void btnBrowse_Click(object sender, EventArgs e)
	{
		folderBrowserDialog.SelectedPath = txtFolder.Text;
		if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
		{
			txtFolder.Text = folderBrowserDialog.SelectedPath;
		}
	}

	private void btnOk_Click(object sender, EventArgs e)
	{
		// Only an existing folder closes with OK; otherwise the dialog stays open with the text as
		// typed.
		if (Directory.Exists(txtFolder.Text))
		{
			DialogResult = DialogResult.OK;
		}
		else
		{
			MessageBox.Show("The folder does not exist.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
	}

	private void btnCancel_Click(object sender, EventArgs e)
	{
		DialogResult = DialogResult.Cancel;
	}

	private void InitializeComponent()
	{
		rdoThunderbird = new RadioButton();
		rdoMbox = new RadioButton();
		txtFolder = new TextBox();
		btnBrowse = new Button();
		btnOk = new Button();
		btnCancel = new Button();
		folderBrowserDialog = new FolderBrowserDialog();
		this.SuspendLayout();
		rdoThunderbird.Location = new Point(12, 12);
		rdoThunderbird.Size = new Size(400, 20);
		rdoThunderbird.Text = "Thunderbird mail files";
		rdoMbox.Checked = true;
		rdoMbox.Location = new Point(12, 36);
		rdoMbox.Size = new Size(400, 20);
		rdoMbox.Text = "Thunderbird profile or folder of mbox files";
		txtFolder.Location = new Point(12, 66);
		txtFolder.Size = new Size(314, 20);
		btnBrowse.Location = new Point(332, 64);
		btnBrowse.Size = new Size(80, 24);
		btnBrowse.Text = "Browse...";
		btnBrowse.Click += new EventHandler(btnBrowse_Click);
		btnOk.Location = new Point(226, 102);
		btnOk.Size = new Size(90, 28);
		btnOk.Text = "OK";
		btnOk.Click += new EventHandler(btnOk_Click);
		btnCancel.Location = new Point(322, 102);
		btnCancel.Size = new Size(90, 28);
		btnCancel.Text = "Cancel";
		btnCancel.Click += new EventHandler(btnCancel_Click);
		ClientSize = new Size(424, 142);
		this.Controls.Add(rdoThunderbird);
		this.Controls.Add(rdoMbox);
		this.Controls.Add(txtFolder);
		this.Controls.Add(btnBrowse);
		this.Controls.Add(btnOk);
		this.Controls.Add(btnCancel);
		FormBorderStyle = FormBorderStyle.FixedDialog;
		MaximizeBox = false;
		MinimizeBox = false;
		StartPosition = FormStartPosition.CenterScreen;
		this.Text = "Open mail source";
		this.ResumeLayout(false);
	}
}
