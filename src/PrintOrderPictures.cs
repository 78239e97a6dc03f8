/*
 * Prints a picture sheet for the order through a PrintDocument. BeginPrint resets the counters and
 * creates two fonts, and EndPrint disposes them. Each PrintPage call heads the page with the first
 * customer row's name and order number and the page number. It then fills up to six slots from the
 * order lines, starting at lineCount, which carries over between pages. Each picture is downloaded
 * from the line's Picture address, or taken from the embedded Unavailable.jpg when loading fails.
 * It is scaled to fit its box and drawn with the part number and description under it. Preview and
 * Print each run the full cycle, so each restarts at the first line.
 */
using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Data;

namespace VelvaVik
{
	/// <summary>
	/// Prints the picture of each order line with its part number and description, six to a page,
	/// under the customer's name and order number.
	/// </summary>
	public class PrintOrderPictures : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PrintDialog printDialog1;
		private System.Drawing.Printing.PrintDocument printDocument1;
		private System.Windows.Forms.PrintPreviewDialog printPreviewDialog1;
		private System.Windows.Forms.Button cmdPrint;
		private System.Windows.Forms.Button cmdPrintPreview;
		private System.Data.DataTable orderLines;
		private System.Data.DataTable customer;
		private System.Drawing.Font TitleFont;
		private System.Drawing.Font CaptionFont;
		private int pageCount;
		/// <summary>
		/// The index of the next order line, advanced with each slot and kept across pages.
		/// </summary>
		private int lineCount;

		public PrintOrderPictures(System.Data.DataTable orderLinesIn, System.Data.DataTable customerIn)
		{
			InitializeComponent();
			orderLines = orderLinesIn;
			customer = customerIn;
		}

		private void InitializeComponent()
		{
			this.printDialog1 = new System.Windows.Forms.PrintDialog();
			this.printDocument1 = new System.Drawing.Printing.PrintDocument();
			this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
			this.cmdPrint = new System.Windows.Forms.Button();
			this.cmdPrintPreview = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// printDialog1
			// 
			this.printDialog1.Document = this.printDocument1;
			// 
			// printDocument1
			// 
			this.printDocument1.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.printDocument1_BeginPrint);
			this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
			this.printDocument1.EndPrint += new System.Drawing.Printing.PrintEventHandler(this.printDocument1_EndPrint);
			// 
			// printPreviewDialog1
			// 
			this.printPreviewDialog1.ClientSize = new System.Drawing.Size(400, 300);
			this.printPreviewDialog1.Document = this.printDocument1;
			this.printPreviewDialog1.Name = "printPreviewDialog1";
			// 
			// cmdPrint
			// 
			this.cmdPrint.Location = new System.Drawing.Point(16, 16);
			this.cmdPrint.Name = "cmdPrint";
			this.cmdPrint.Size = new System.Drawing.Size(56, 24);
			this.cmdPrint.TabIndex = 0;
			this.cmdPrint.Text = "Print";
			this.cmdPrint.Click += new System.EventHandler(this.cmdPrint_Click);
			// 
			// cmdPrintPreview
			// 
			this.cmdPrintPreview.Location = new System.Drawing.Point(80, 16);
			this.cmdPrintPreview.Name = "cmdPrintPreview";
			this.cmdPrintPreview.Size = new System.Drawing.Size(80, 24);
			this.cmdPrintPreview.TabIndex = 1;
			this.cmdPrintPreview.Text = "Print Preview";
			this.cmdPrintPreview.Click += new System.EventHandler(this.cmdPrintPreview_Click);
			// 
			// PrintOrderPictures
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(176, 56);
			this.Controls.Add(this.cmdPrintPreview);
			this.Controls.Add(this.cmdPrint);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Name = "PrintOrderPictures";
			this.Text = "Print Order Pictures";
			this.ResumeLayout(false);
		}

		private void printDocument1_BeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
		{
			// This reset lets Print, run after a preview, start again from the first line.
			pageCount = 0;
			lineCount = 0;
			TitleFont = new System.Drawing.Font("Arial", 16, FontStyle.Bold);
			CaptionFont = new System.Drawing.Font("Arial", 10, FontStyle.Bold);
		}

		private void printDocument1_EndPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
		{
			TitleFont.Dispose();
			CaptionFont.Dispose();
		}

		/// <summary>
		/// Loads a picture from its address; one that cannot be loaded is Unavailable.jpg.
		/// </summary>
		private Image LoadPicture(string address)
		{
			try
			{
				// The whole download is read into memory before decoding. Any failure, whether a
				// bad address, a network error or data that is not an image, falls through to the
				// embedded picture.
				using (WebClient client = new WebClient())
					return Image.FromStream(new MemoryStream(client.DownloadData(address)));
			}
			catch
			{
				return Image.FromStream(Assembly.GetEntryAssembly().GetManifestResourceStream("VelvaVik.Unavailable.jpg"));
			}
		}

		/// <summary>
		/// Two pictures across and three down; each fits a 3in by 2.25in box. Positions are in
		/// hundredths of an inch, the printer's own unit.
		/// </summary>
		private void printDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			pageCount++;
			e.Graphics.DrawString(customer.Rows[0]["Name"].ToString() + "   Order No. " + customer.Rows[0]["CustOrderNo"].ToString(),
				TitleFont, Brushes.Black, 75, 50);
			e.Graphics.DrawString("Page " + pageCount, CaptionFont, Brushes.Black, 700, 50);
			// The loop stops at six slots or at the last line, whichever comes first. Slot and
			// lineCount advance together, so the next page resumes at the first line not yet
			// drawn.
			for (int slot = 0; slot < 6 && lineCount < orderLines.Rows.Count; slot++, lineCount++)
			{
				DataRow line = orderLines.Rows[lineCount];
				// Slot 0 is at (75,125), slot 1 at (425,125), slot 2 at (75,435), and slot 5 at
				// (425,745).
				float x = 75 + (slot % 2) * 350;
				float y = 125 + (slot / 2) * 310;
				Image pic = LoadPicture(line["Picture"].ToString());
				// The smaller of the two ratios keeps the aspect ratio inside 300 by 225. A
				// 600x300 picture scales by 0.5 to 300x150, and a 150x100 picture scales up by 2
				// to 300x200.
				float scale = Math.Min(300F / pic.Width, 225F / pic.Height);
				e.Graphics.DrawImage(pic, x, y, pic.Width * scale, pic.Height * scale);
				// Each line loads its own picture, so it is disposed as soon as it is drawn.
				pic.Dispose();
				// The part number sits just under the 225-high picture box. The description wraps
				// inside a 325 by 50 rectangle below it, which ends before the next row 310 down.
				e.Graphics.DrawString(line["PartNumber"].ToString(), CaptionFont, Brushes.Black, x, y + 230);
				e.Graphics.DrawString(line["Description"].ToString(), CaptionFont, Brushes.Black,
					new RectangleF(x, y + 250, 325, 50));
			}
			// Set after the loop, this asks for another page only while lines are left.
			e.HasMorePages = lineCount < orderLines.Rows.Count;
		}

		private void cmdPrintPreview_Click(object sender, System.EventArgs e)
		{
			// Sets a larger window for the preview than the 400 by 300 given in
			// InitializeComponent.
			printPreviewDialog1.Width = 600;
			printPreviewDialog1.Height = 600;
			printPreviewDialog1.ShowDialog();
		}

		private void cmdPrint_Click(object sender, System.EventArgs e)
		{
			// A failed picture load never reaches this catch, because LoadPicture substitutes
			// Unavailable.jpg. Other errors from the dialog or the printer show the message.
			try
			{
				if (printDialog1.ShowDialog() == DialogResult.OK)
					printDocument1.Print();
			}
			catch
			{
				MessageBox.Show("Print Failed");
			}
		}
	}
}
