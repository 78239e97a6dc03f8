/*
 * A fixed, always-on-top dialog shows the read-only terms; Accept and Decline close it with OK or
 * Cancel through their DialogResult, and Enter and Escape press them. HideButtons turns it into a
 * plain notice.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace VelvaVik
{
	/// <summary>
	/// The catalogue's terms of use: Accept answers OK, Decline answers Cancel.
	/// </summary>
	public class CopyRight : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox textTerms;
		private System.Windows.Forms.Button buttonAccept;
		private System.Windows.Forms.Button buttonDecline;

		public CopyRight()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.textTerms = new System.Windows.Forms.TextBox();
			this.buttonAccept = new System.Windows.Forms.Button();
			this.buttonDecline = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// textTerms
			// 
			this.textTerms.Location = new System.Drawing.Point(12, 12);
			this.textTerms.Multiline = true;
			this.textTerms.Name = "textTerms";
			this.textTerms.ReadOnly = true;
			this.textTerms.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textTerms.Size = new System.Drawing.Size(456, 200);
			this.textTerms.TabIndex = 0;
			this.textTerms.Text = "Harbour Motor Parts Catalogue\r\n\r\n" +
				"The catalogue, its pictures and its data are copyright and are supplied for use by the customer named " +
				"in it when ordering parts. They may not be copied, passed to others or used for any other purpose.\r\n\r\n" +
				"Prices and stock levels are given as a guide and are confirmed when the order is accepted.";
			// 
			// buttonAccept
			// 
			this.buttonAccept.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonAccept.Location = new System.Drawing.Point(312, 224);
			this.buttonAccept.Name = "buttonAccept";
			this.buttonAccept.Size = new System.Drawing.Size(75, 24);
			this.buttonAccept.TabIndex = 1;
			this.buttonAccept.Text = "Accept";
			// 
			// buttonDecline
			// 
			this.buttonDecline.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonDecline.Location = new System.Drawing.Point(393, 224);
			this.buttonDecline.Name = "buttonDecline";
			this.buttonDecline.Size = new System.Drawing.Size(75, 24);
			this.buttonDecline.TabIndex = 2;
			this.buttonDecline.Text = "Decline";
			// 
			// CopyRight
			// 
			this.AcceptButton = this.buttonAccept;
			this.CancelButton = this.buttonDecline;
			this.ClientSize = new System.Drawing.Size(480, 260);
			this.Controls.Add(this.textTerms);
			this.Controls.Add(this.buttonAccept);
			this.Controls.Add(this.buttonDecline);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "CopyRight";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "CopyRight Notice";
			this.TopMost = true;
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Shows the terms as a notice only: nothing to accept or decline.
		/// </summary>
		public void HideButtons()
		{
			// The form's AcceptButton and CancelButton still point at these buttons once they are
			// hidden.
			buttonAccept.Visible = false;
			buttonDecline.Visible = false;
		}
	}
}
