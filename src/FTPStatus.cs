/*
 * A small fixed-border window that shows one bold line of text, which callers change by assigning
 * the write-only Status property.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
namespace VelvaVik
{
	/// <summary>
	/// Summary description for FTPStatus.
	/// </summary>
	public class FTPStatus : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label ConnectText;

		private System.ComponentModel.Container components = null;

		public FTPStatus()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.ConnectText = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// ConnectText
			// 
			this.ConnectText.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ConnectText.Location = new System.Drawing.Point(16, 16);
			this.ConnectText.Name = "ConnectText";
			this.ConnectText.Size = new System.Drawing.Size(328, 40);
			this.ConnectText.TabIndex = 0;
			// 
			// FTPStatus
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(350, 68);
			this.Controls.Add(this.ConnectText);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Name = "FTPStatus";
			this.Text = "FTP Status";
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Write-only: each assignment replaces the label text, and nothing here reads it back.
		/// </summary>
		public string Status 
		{
			set 
			{
				ConnectText.Text = value;
			}

		}


	}
}
