/*
 * Lays out the order for faxing as a PrintDocument. BeginPrint resets the page and line counters
 * and the running total, takes Tables[0] as the customer and Tables[1] as the order lines, and
 * creates the fonts. PrintPage is then called once per page. Each page draws the title and page
 * number; the first page also draws the address and reference blocks. Then come the column
 * headings and as many order lines as fit, with lineCount carrying the position from one page to
 * the next. EndPrint disposes the fonts. Preview and Print each run a full BeginPrint-to-EndPrint
 * cycle over the same document.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Data;

namespace VelvaVik
{
	/// <summary>
	/// Prints the order for faxing: both addresses, the ship-to address, the order's references,
	/// then the order lines and the order total, over as many pages as the lines need.
	/// </summary>
	public class PrintOrder : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PrintDialog printOrderDialog;
		private System.Drawing.Printing.PrintDocument printOrderDocument;
		private System.Windows.Forms.PrintPreviewDialog printPreviewOrderDialog;
		private System.Windows.Forms.Button cmdPrint;
		private System.Windows.Forms.Button cmdPrintPreview;
		private System.Windows.Forms.Label label1;
		private System.Data.DataSet OrdersToPrint;
		private System.Drawing.Font TitleFont;
		private System.Drawing.Font HeaderFont;
		private System.Drawing.Font ColumnFont;
		private System.Drawing.Font CaptionFont;
		/// <summary>
		/// The running vertical position on the current page, reset to 125 at the start of every
		/// page.
		/// </summary>
		private float yPos;
		private int pageCount;
		/// <summary>
		/// The index of the next order line to print, kept across PrintPage calls.
		/// </summary>
		private int lineCount;
		/// <summary>
		/// The sum of the Total column over the lines printed so far, drawn after the last line.
		/// </summary>
		private decimal orderTotal;
		private System.Data.DataTable customer;
		private System.Data.DataTable orderLines;

		/// <summary>
		/// Column positions of the order lines, in hundredths of an inch, the printer's own unit
		/// (Mono's preview places text drawn in inches at the page's corner).
		/// </summary>
		private float[] columnX = {75, 185, 235, 560, 620, 710};
		private string[] columnNames = {"Part No", "Side", "Description", "Qty", "Unit Price", "Total"};

		public PrintOrder(System.Data.DataSet OrderDatasetIn)
		{
			InitializeComponent();
			OrdersToPrint = OrderDatasetIn;
		}

		private void InitializeComponent()
		{
			this.printOrderDialog = new System.Windows.Forms.PrintDialog();
			this.printOrderDocument = new System.Drawing.Printing.PrintDocument();
			this.printPreviewOrderDialog = new System.Windows.Forms.PrintPreviewDialog();
			this.cmdPrint = new System.Windows.Forms.Button();
			this.cmdPrintPreview = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// printOrderDialog
			// 
			this.printOrderDialog.Document = this.printOrderDocument;
			// 
			// printOrderDocument
			// 
			this.printOrderDocument.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.printOrderDocument_BeginPrint);
			this.printOrderDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printOrderDocument_PrintPage);
			this.printOrderDocument.EndPrint += new System.Drawing.Printing.PrintEventHandler(this.printOrderDocument_EndPrint);
			// 
			// printPreviewOrderDialog
			// 
			this.printPreviewOrderDialog.ClientSize = new System.Drawing.Size(400, 300);
			this.printPreviewOrderDialog.Document = this.printOrderDocument;
			this.printPreviewOrderDialog.Name = "printPreviewOrderDialog";
			// 
			// cmdPrint
			// 
			this.cmdPrint.Location = new System.Drawing.Point(112, 64);
			this.cmdPrint.Name = "cmdPrint";
			this.cmdPrint.Size = new System.Drawing.Size(56, 24);
			this.cmdPrint.TabIndex = 0;
			this.cmdPrint.Text = "Print";
			this.cmdPrint.Click += new System.EventHandler(this.cmdPrint_Click);
			// 
			// cmdPrintPreview
			// 
			this.cmdPrintPreview.Location = new System.Drawing.Point(176, 64);
			this.cmdPrintPreview.Name = "cmdPrintPreview";
			this.cmdPrintPreview.Size = new System.Drawing.Size(80, 24);
			this.cmdPrintPreview.TabIndex = 1;
			this.cmdPrintPreview.Text = "Print Preview";
			this.cmdPrintPreview.Click += new System.EventHandler(this.cmdPrintPreview_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(240, 40);
			this.label1.Text = "Print the order to fax it to Example Supplies Ltd on 01632 960001";
			// 
			// PrintOrder
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(272, 100);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.cmdPrintPreview);
			this.Controls.Add(this.cmdPrint);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Name = "PrintOrder";
			this.Text = "Print Order For Faxing";
			this.ResumeLayout(false);
		}

		private void printOrderDocument_BeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
		{
			// These resets are needed because the same document is run once by the preview and
			// again by Print. Without them, the second run would start after the last line and add
			// to the old total.
			pageCount = 0;
			lineCount = 0;
			orderTotal = 0;
			customer = OrdersToPrint.Tables[0];
			orderLines = OrdersToPrint.Tables[1];
			TitleFont = new Font("Arial", 22, FontStyle.Bold);
			HeaderFont = new Font("Arial", 12, FontStyle.Bold);
			ColumnFont = new Font("Arial", 9);
			CaptionFont = new System.Drawing.Font("Arial", 9, FontStyle.Bold);
		}

		private void printOrderDocument_EndPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
		{
			TitleFont.Dispose();
			HeaderFont.Dispose();
			ColumnFont.Dispose();
			CaptionFont.Dispose();
		}

		/// <summary>
		/// Draws the lines of one text block downwards from x, y; blank lines are left out.
		/// </summary>
		private void DrawBlock(Graphics g, float x, float y, params string[] lines)
		{
			foreach (string line in lines)
			{
				if (line == "")
					continue;
				g.DrawString(line, HeaderFont, Brushes.Black, x, y);
				y += HeaderFont.GetHeight(g);
			}
		}

		private void printOrderDocument_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			pageCount++;
			// Only the first customer row is read.
			DataRow cust = customer.Rows[0];
			StringFormat sf = new StringFormat(StringFormatFlags.NoWrap);
			sf.Alignment = StringAlignment.Center;
			// Centring in a rectangle from x 0 to 820 puts the title in the middle of the page
			// width.
			e.Graphics.DrawString("Order", TitleFont, Brushes.Black, new RectangleF(0, 50, 820, 50), sf);
			e.Graphics.DrawString("Page " + pageCount, CaptionFont, Brushes.Black, 700, 50);
			yPos = 125;
			if (pageCount == 1)
			{
				DrawBlock(e.Graphics, 75, yPos, "Example Supplies Limited", "Unit 1", "Sample Road", "Westfield",
					"Exampletown", "EX1 2AB", "Fax: 01632 960001");
				DrawBlock(e.Graphics, 450, yPos, cust["Name"].ToString(), cust["Address1"].ToString(), cust["Address2"].ToString(),
					cust["Town"].ToString(), cust["PostCode"].ToString(), "Telephone: " + cust["CustPhone"].ToString());
				// Eight header-line heights clear the taller block, since the supplier block has
				// seven lines and the customer block at most six. The reference block (three
				// lines) and the ship-to block (seven lines) below use the same step.
				yPos += HeaderFont.GetHeight(e.Graphics) * 8;
				DrawBlock(e.Graphics, 75, yPos, "Customer Code: " + cust["CustCode"].ToString(),
					"Order No.: " + cust["CustOrderNo"].ToString(), "Required By: " + cust["ExpectedDate"].ToString());
				DrawBlock(e.Graphics, 450, yPos, "Deliver To:", cust["ShipToName"].ToString(), cust["ShipToAddress1"].ToString(),
					cust["ShipToAddress2"].ToString(), cust["ShipToTown"].ToString(), cust["ShipToPostCode"].ToString(),
					"Telephone: " + cust["ShipToPhone"].ToString());
				yPos += HeaderFont.GetHeight(e.Graphics) * 8;
			}
			// Headings are repeated on every page, so the columns of a later page stay labelled.
			for (int i = 0; i < columnNames.Length; i++)
				e.Graphics.DrawString(columnNames[i], CaptionFont, Brushes.Black, columnX[i], yPos);
			yPos += CaptionFont.GetHeight(e.Graphics) * 1.5F;
			float lineHeight = ColumnFont.GetHeight(e.Graphics) * 1.5F;
			// The margin bottom is in hundredths of an inch. With a bottom of 1000 and a
			// lineHeight of 21, a new line starts only while yPos is 958 or less.
			float pageBottom = e.MarginBounds.Bottom;
			StringFormat cellFormat = new StringFormat(StringFormatFlags.NoWrap);
			// A line's room is kept below the last line, for the order total.
			while (lineCount < orderLines.Rows.Count && yPos + lineHeight * 2 <= pageBottom)
			{
				DataRow line = orderLines.Rows[lineCount];
				string[] values = {line["PartNumber"].ToString(), line["Side"].ToString(), line["Description"].ToString(),
					line["Quantity"].ToString(), line["Price"].ToString(), line["Total"].ToString()};
				for (int i = 0; i < values.Length; i++)
					e.Graphics.DrawString(values[i], ColumnFont, Brushes.Black,
						new RectangleF(columnX[i], yPos, (i + 1 < columnX.Length ? columnX[i + 1] : 800) - columnX[i], lineHeight), cellFormat);
				// The total is built only from the lines actually drawn, so across pages it sums
				// every line exactly once.
				orderTotal += System.Convert.ToDecimal(line["Total"]);
				yPos += lineHeight;
				lineCount++;
			}
			// While lines remain, HasMorePages is true and PrintPage is called again. The total is
			// drawn once, on the last page, one line below the last line, in the room the loop
			// condition kept free.
			e.HasMorePages = lineCount < orderLines.Rows.Count;
			if (!e.HasMorePages)
				e.Graphics.DrawString("Order Total: " + orderTotal.ToString(), HeaderFont, Brushes.Black, 560, yPos + lineHeight);
		}

		private void cmdPrintPreview_Click(object sender, System.EventArgs e)
		{
			// Sets a larger window for the preview than the 400 by 300 given in
			// InitializeComponent.
			printPreviewOrderDialog.Width = 600;
			printPreviewOrderDialog.Height = 600;
			printPreviewOrderDialog.ShowDialog();
		}

		private void cmdPrint_Click(object sender, System.EventArgs e)
		{
			// Errors from the dialog or from printing end in a message. Cancelling the print
			// dialog prints nothing.
			try
			{
				if (printOrderDialog.ShowDialog() == DialogResult.OK)
					printOrderDocument.Print();
			}
			catch
			{
				MessageBox.Show("Print Failed");
			}
		}
	}
}
