/*
 * A picture fills the window above a bold description. The controls are public, so callers set the
 * image, the text and the size directly.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace VelvaVik
{
	/// <summary>
	/// Shows one picture with its description; the callers size the window from the panel.
	/// </summary>
	public class ViewPart : System.Windows.Forms.Form
	{
		public System.Windows.Forms.Label labelPartDescription;
		public System.Windows.Forms.PictureBox pictureBox1;
		public System.Windows.Forms.Panel panel1;

		public ViewPart()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.labelPartDescription = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// labelPartDescription
			// 
			this.labelPartDescription.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.labelPartDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
			this.labelPartDescription.Name = "labelPartDescription";
			this.labelPartDescription.Size = new System.Drawing.Size(400, 40);
			// 
			// pictureBox1
			// 
			this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(400, 300);
			this.pictureBox1.TabStop = false;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.pictureBox1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(400, 300);
			// 
			// ViewPart
			// 
			this.ClientSize = new System.Drawing.Size(400, 340);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.labelPartDescription);
			this.Name = "ViewPart";
			this.Text = "View Part";
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
