/*
 * A borderless, centred window shows a title above a loading line, and callers set that line to
 * "Loading " plus a manufacturer through the write-only UpdateLoadLabel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace VelvaVik
{
	/// <summary>
	/// Shown while the catalogue is read; names the manufacturer being loaded.
	/// </summary>
	public class SplashScreen : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelTitle;
		private System.Windows.Forms.Label labelLoading;

		public SplashScreen()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.labelTitle = new System.Windows.Forms.Label();
			this.labelLoading = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// labelTitle
			// 
			this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
			this.labelTitle.Location = new System.Drawing.Point(16, 16);
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Size = new System.Drawing.Size(368, 32);
			this.labelTitle.Text = "Harbour Motor Parts Catalogue";
			// 
			// labelLoading
			// 
			this.labelLoading.Location = new System.Drawing.Point(16, 64);
			this.labelLoading.Name = "labelLoading";
			this.labelLoading.Size = new System.Drawing.Size(368, 24);
			this.labelLoading.Text = "Loading...";
			// 
			// SplashScreen
			// 
			this.ClientSize = new System.Drawing.Size(400, 104);
			this.Controls.Add(this.labelTitle);
			this.Controls.Add(this.labelLoading);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "SplashScreen";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "SplashScreen";
			this.ResumeLayout(false);
		}

		/// <summary>
		/// The manufacturer now being loaded.
		/// </summary>
		public string UpdateLoadLabel
		{
			set
			{
				labelLoading.Text = "Loading " + value;
			}
		}
	}
}
