using System;
using System.Drawing;
using System.Windows.Forms;
using QualaTro.Properties;

/// <summary>
/// Sets the default output folder for conversions, kept as a user setting. OK saves it; Cancel
/// leaves it as it was.
/// </summary>
public sealed class OptionsDialog : Form
{
	private Label folderLabel;
	private TextBox txtFolder;
	private Button btnBrowse;
	private Button btnOk;
	private Button btnCancel;
	private FolderBrowserDialog folderBrowserDialog;

	public OptionsDialog()
	{
		InitializeComponent();
		txtFolder.Text = Settings.Default.OutputFolder;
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
		// The text is saved unchecked; an empty value makes ExportForm start in My Documents
		// instead.
		Settings.Default.OutputFolder = txtFolder.Text;
		// Save keeps the value for later runs; without it the change lasts only this session.
		Settings.Default.Save();
		DialogResult = DialogResult.OK;
	}

	private void btnCancel_Click(object sender, EventArgs e)
	{
		DialogResult = DialogResult.Cancel;
	}

	private void InitializeComponent()
	{
		folderLabel = new Label();
		txtFolder = new TextBox();
		btnBrowse = new Button();
		btnOk = new Button();
		btnCancel = new Button();
		folderBrowserDialog = new FolderBrowserDialog();
		this.SuspendLayout();
		folderLabel.Location = new Point(12, 12);
		folderLabel.Size = new Size(400, 18);
		folderLabel.Text = "Default output folder for conversions:";
		txtFolder.Location = new Point(12, 34);
		txtFolder.Size = new Size(314, 20);
		btnBrowse.Location = new Point(332, 32);
		btnBrowse.Size = new Size(80, 24);
		btnBrowse.Text = "Browse...";
		btnBrowse.Click += new EventHandler(btnBrowse_Click);
		btnOk.Location = new Point(226, 70);
		btnOk.Size = new Size(90, 28);
		btnOk.Text = "OK";
		btnOk.Click += new EventHandler(btnOk_Click);
		btnCancel.Location = new Point(322, 70);
		btnCancel.Size = new Size(90, 28);
		btnCancel.Text = "Cancel";
		btnCancel.Click += new EventHandler(btnCancel_Click);
		ClientSize = new Size(424, 110);
		this.Controls.Add(folderLabel);
		this.Controls.Add(txtFolder);
		this.Controls.Add(btnBrowse);
		this.Controls.Add(btnOk);
		this.Controls.Add(btnCancel);
		FormBorderStyle = FormBorderStyle.FixedDialog;
		MaximizeBox = false;
		MinimizeBox = false;
		StartPosition = FormStartPosition.CenterScreen;
		this.Text = "Options";
		this.ResumeLayout(false);
	}
}
