/*
 * Licence dialog: the caller sets intext and right after construction and reads ok once the form
 * closes. The load handler shows intext in the read-only box, and OK closes the form only when the
 * typed key matches right.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NorreTec
{
	/// <summary>
	/// Licence dialog. Shows the machine key (intext) read-only, so that the user can send it, and
	/// accepts a typed licence key only when it equals right.
	/// </summary>
	public class Licence : Form
	{
		private Label labelKlic;
		private TextBox textBoxKlic;
		private Label labelLicence;
		private TextBox textBoxLicence;
		private Button buttonOK;
		private Button buttonCancel;

		public string intext = "";
		public string right = "";
		public bool ok = false;

		public Licence()
		{
			InitializeComponent();
		}

		private void Licence_Load(object sender, EventArgs e)
		{
			// The caller sets intext after construction, so it is shown only now.
			textBoxKlic.Text = intext;
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			// Only leading and trailing spaces are ignored. A wrong key leaves the form open with
			// the entry selected for retyping, and Cancel never sets ok.
			ok = (textBoxLicence.Text.Trim() == right);
			if (ok)
				Close();
			else
				textBoxLicence.SelectAll();
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.labelKlic = new System.Windows.Forms.Label();
			this.textBoxKlic = new System.Windows.Forms.TextBox();
			this.labelLicence = new System.Windows.Forms.Label();
			this.textBoxLicence = new System.Windows.Forms.TextBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelKlic
			// 
			this.labelKlic.AutoSize = true;
			this.labelKlic.Location = new System.Drawing.Point(12, 15);
			this.labelKlic.Name = "labelKlic";
			this.labelKlic.Text = "Machine key:";
			// 
			// textBoxKlic
			// 
			this.textBoxKlic.Location = new System.Drawing.Point(100, 12);
			this.textBoxKlic.Name = "textBoxKlic";
			this.textBoxKlic.ReadOnly = true;
			this.textBoxKlic.Size = new System.Drawing.Size(260, 20);
			this.textBoxKlic.TabIndex = 2;
			// 
			// labelLicence
			// 
			this.labelLicence.AutoSize = true;
			this.labelLicence.Location = new System.Drawing.Point(12, 45);
			this.labelLicence.Name = "labelLicence";
			this.labelLicence.Text = "Licence key:";
			// 
			// textBoxLicence
			// 
			this.textBoxLicence.Location = new System.Drawing.Point(100, 42);
			this.textBoxLicence.Name = "textBoxLicence";
			this.textBoxLicence.Size = new System.Drawing.Size(260, 20);
			this.textBoxLicence.TabIndex = 0;
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(204, 75);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 1;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(285, 75);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 3;
			this.buttonCancel.Text = "Cancel";
			// 
			// Licence
			// 
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(374, 110);
			this.Controls.Add(this.labelKlic);
			this.Controls.Add(this.textBoxKlic);
			this.Controls.Add(this.labelLicence);
			this.Controls.Add(this.textBoxLicence);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Licence";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Licence";
			this.Load += new System.EventHandler(this.Licence_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
