using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Shown in place of an action that needs the full version while the licence is a demo. It only
/// informs: Buy Now opens the same address as the main window's Buy Now.
/// </summary>
public sealed class DemoNoticeDialog : Form
{
	private Label messageLabel;
	private Button buyNowButton;
	private Button okButton;

	public DemoNoticeDialog()
	{
		InitializeComponent();
	}

	private void BuyNowButton_Click(object sender, EventArgs e)
	{
		System.Diagnostics.Process.Start(ResourceStrings.LookupString(397099112));
	}

	private void OkButton_Click(object sender, EventArgs e)
	{
		DialogResult = DialogResult.OK;
	}

	private void InitializeComponent()
	{
		messageLabel = new Label();
		buyNowButton = new Button();
		okButton = new Button();
		this.SuspendLayout();
		messageLabel.Location = new Point(12, 12);
		messageLabel.Size = new Size(400, 50);
		messageLabel.Text = "This copy runs as a demo. This action needs the full version.";
		buyNowButton.Location = new Point(206, 72);
		buyNowButton.Size = new Size(100, 28);
		buyNowButton.Text = "Buy Now";
		buyNowButton.Click += new EventHandler(BuyNowButton_Click);
		okButton.Location = new Point(312, 72);
		okButton.Size = new Size(100, 28);
		okButton.Text = "OK";
		okButton.Click += new EventHandler(OkButton_Click);
		ClientSize = new Size(424, 112);
		this.Controls.Add(messageLabel);
		this.Controls.Add(buyNowButton);
		this.Controls.Add(okButton);
		FormBorderStyle = FormBorderStyle.FixedDialog;
		MaximizeBox = false;
		MinimizeBox = false;
		StartPosition = FormStartPosition.CenterScreen;
		this.Text = "Demo version";
		this.ResumeLayout(false);
	}
}
