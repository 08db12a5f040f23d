/*
 * Fixed-size, centered dialog with an info icon, a message and two buttons: one passes a looked-up
 * string to Process.Start, the other closes the dialog with OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

public sealed class AboutDialog : Form
{
	private Button websiteButton;
	private Button okButton;
	private PictureBox iconPictureBox;
	private Label messageLabel;
	private System.ComponentModel.IContainer components = null;

	public AboutDialog()
	{
		InitializeComponent();
	}

	private void WebsiteButton_Click(object sender, EventArgs e)
	{
		System.Diagnostics.Process.Start(ResourceStrings.LookupString(397109354));
	}

	private void OkButton_Click(object sender, EventArgs e)
	{
		// Setting DialogResult on a form shown modally closes it and returns OK to the ShowDialog
		// caller.
		DialogResult = DialogResult.OK;
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutDialog));
		websiteButton = new Button();
		okButton = new Button();
		messageLabel = new Label();
		iconPictureBox = new PictureBox();
		((System.ComponentModel.ISupportInitialize)iconPictureBox).BeginInit();
		this.SuspendLayout();
		websiteButton.BackColor = System.Drawing.Color.Navy;
		websiteButton.FlatStyle = FlatStyle.Flat;
		websiteButton.Font = new Font(ResourceStrings.LookupString(397099577), 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
		websiteButton.ForeColor = System.Drawing.Color.White;
		websiteButton.Location = new System.Drawing.Point(365, 77);
		websiteButton.Name = ResourceStrings.LookupString(397109265);
		websiteButton.Size = new System.Drawing.Size(116, 31);
		websiteButton.TabIndex = 48;
		websiteButton.Text = ResourceStrings.LookupString(397109759);
		websiteButton.UseVisualStyleBackColor = false;
		websiteButton.Click += new System.EventHandler(WebsiteButton_Click);
		okButton.BackColor = System.Drawing.Color.Navy;
		okButton.FlatStyle = FlatStyle.Flat;
		okButton.Font = new Font(ResourceStrings.LookupString(397099577), 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
		okButton.ForeColor = System.Drawing.Color.White;
		okButton.Location = new System.Drawing.Point(496, 77);
		okButton.Name = ResourceStrings.LookupString(397109742);
		okButton.Size = new System.Drawing.Size(105, 31);
		okButton.TabIndex = 49;
		okButton.Text = ResourceStrings.LookupString(397099040);
		okButton.UseVisualStyleBackColor = false;
		okButton.Click += new System.EventHandler(OkButton_Click);
		messageLabel.Font = new Font(ResourceStrings.LookupString(397099577), 11f);
		messageLabel.Location = new System.Drawing.Point(60, 17);
		messageLabel.Name = ResourceStrings.LookupString(397099401);
		messageLabel.Size = new System.Drawing.Size(551, 57);
		messageLabel.TabIndex = 46;
		messageLabel.Text = ResourceStrings.LookupString(397109730);
		messageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		iconPictureBox.Image = ResourceImages.InfoImage();
		iconPictureBox.Location = new System.Drawing.Point(8, 28);
		iconPictureBox.Name = ResourceStrings.LookupString(397106821);
		iconPictureBox.Size = new System.Drawing.Size(43, 37);
		iconPictureBox.TabIndex = 47;
		iconPictureBox.TabStop = false;
		this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
		this.AutoScaleMode = AutoScaleMode.Font;
		this.BackColor = System.Drawing.Color.White;
		ClientSize = new System.Drawing.Size(618, 125);
		this.Controls.Add(websiteButton);
		this.Controls.Add(okButton);
		this.Controls.Add(iconPictureBox);
		this.Controls.Add(messageLabel);
		FormBorderStyle = FormBorderStyle.FixedSingle;
		Icon = (System.Drawing.Icon)resources.GetObject(ResourceStrings.LookupString(397099888));
		MaximizeBox = false;
		this.MaximumSize = new System.Drawing.Size(634, 164);
		MinimizeBox = false;
		this.MinimumSize = new System.Drawing.Size(634, 164);
		this.Name = ResourceStrings.LookupString(397109620);
		StartPosition = FormStartPosition.CenterScreen;
		this.Text = ResourceStrings.LookupString(397109620);
		((System.ComponentModel.ISupportInitialize)iconPictureBox).EndInit();
		this.ResumeLayout(false);
	}
}
