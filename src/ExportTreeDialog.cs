using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Aspose.Email.Mapi;
using Aspose.Email.Storage.Mbox;

/// <summary>
/// Ticked copy of the caller's folder tree, taken the way MboxSearchForm takes it. Convert reads
/// every message of each ticked mailbox and hands them to ExportForm. The caller's tree is only
/// read: in the Thunderbird view a mailbox's file is its Name, in the others its TextTreeNode's
/// text, which a clone does not carry, so it is read from the caller's node.
/// </summary>
public sealed class ExportTreeDialog : Form
{
	private string strView;
	private TreeNode sourceRoot;

	private TreeView treeViewFolder;
	private Button btnConvert;
	private Button btnCancel;

	public ExportTreeDialog(TreeView treeView, string View)
	{
		InitializeComponent();
		strView = View;
		sourceRoot = treeView.Nodes[0];
		this.treeViewFolder.Nodes.Add((TreeNode)sourceRoot.Clone());
		treeViewFolder.ExpandAll();
		treeViewFolder.Nodes[0].EnsureVisible();
	}

	private void treeViewFolder_AfterCheck(object sender, TreeViewEventArgs e)
	{
		foreach (TreeNode child in e.Node.Nodes)
		{
			child.Checked = e.Node.Checked;
		}
	}

	/// <summary>Copy and source have the same shape, so they are walked side by side.</summary>
	private void getMarkedFiles(TreeNode copy, TreeNode source, List<string> files)
	{
		if (copy.Checked && copy.Tag as string == ResourceStrings.LookupString(397101979))
		{
			files.Add(strView == ResourceStrings.LookupString(397101577) ? source.Name : ((TextTreeNode)source).GetNodeText());
		}

		for (int i = 0; i < copy.Nodes.Count; i++)
		{
			getMarkedFiles(copy.Nodes[i], source.Nodes[i], files);
		}
	}

	private void btnConvert_Click(object sender, EventArgs e)
	{
		List<string> files = new List<string>();
		getMarkedFiles(treeViewFolder.Nodes[0], sourceRoot, files);

		if (files.Count <= 0)
		{
			MessageBox.Show("Tick the mailboxes to convert.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
			return;
		}

		List<MapiMessage> messages = new List<MapiMessage>();
		foreach (string file in files)
		{
			using (FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read))
			{
				MboxrdStorageReader mboxReader = new MboxrdStorageReader(fs, false);
				for (MapiMessage message = MapiMessage.FromMailMessage(mboxReader.ReadNextMessage()); message != null; message = MapiMessage.FromMailMessage(mboxReader.ReadNextMessage()))
				{
					messages.Add(message);
				}
			}
		}

		if (new ExportForm(messages).ShowDialog() == DialogResult.OK)
		{
			DialogResult = DialogResult.OK;
		}
	}

	private void btnCancel_Click(object sender, EventArgs e)
	{
		DialogResult = DialogResult.Cancel;
	}

	private void InitializeComponent()
	{
		treeViewFolder = new TreeView();
		btnConvert = new Button();
		btnCancel = new Button();
		this.SuspendLayout();
		treeViewFolder.CheckBoxes = true;
		treeViewFolder.Location = new Point(12, 12);
		treeViewFolder.Size = new Size(400, 300);
		treeViewFolder.AfterCheck += new TreeViewEventHandler(treeViewFolder_AfterCheck);
		btnConvert.Location = new Point(226, 322);
		btnConvert.Size = new Size(90, 28);
		btnConvert.Text = "Convert";
		btnConvert.Click += new EventHandler(btnConvert_Click);
		btnCancel.Location = new Point(322, 322);
		btnCancel.Size = new Size(90, 28);
		btnCancel.Text = "Cancel";
		btnCancel.Click += new EventHandler(btnCancel_Click);
		ClientSize = new Size(424, 362);
		this.Controls.Add(treeViewFolder);
		this.Controls.Add(btnConvert);
		this.Controls.Add(btnCancel);
		FormBorderStyle = FormBorderStyle.FixedDialog;
		MaximizeBox = false;
		MinimizeBox = false;
		StartPosition = FormStartPosition.CenterScreen;
		this.Text = "Save folders";
		this.ResumeLayout(false);
	}
}
