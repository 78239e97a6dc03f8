/*
 * A Windows Forms dialog that shows one customer's address details read-only and prints a one-page
 * catalogue re-order letter for them. The constructor binds the text boxes to columns of table 0
 * of the DataSet it receives. Both the Print and Print Preview buttons drive the same
 * PrintDocument. BeginPrint captures the tables and creates the fonts, PrintPage draws the letter
 * from row 0 of the customer table, and EndPrint disposes the fonts. Each print or preview run
 * must therefore pass through BeginPrint before PrintPage uses the fonts.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Data;



namespace VelvaVik
{
	public class PrintReOrder : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PrintDialog printOrderDialog;
		private System.Drawing.Printing.PrintDocument printOrderDocument;
		private System.Windows.Forms.PrintPreviewDialog printPreviewOrderDialog;
		private System.Windows.Forms.Button cmdPrint;
		private System.Windows.Forms.Button cmdPrintPreview;
		private System.Data.DataSet OrdersToPrint;
		private System.Drawing.Printing.PageSettings pageSettings;
		private System.Windows.Forms.PageSetupDialog PageSetup;
		private System.Drawing.Font TitleFont;
		private System.Drawing.Font HeaderFont;
		private System.Drawing.Font ColumnFont;
		private System.Drawing.Font CaptionFont;
		/// <summary>
		/// Print state shared between BeginPrint and PrintPage; BeginPrint resets these at the
		/// start of every run.
		/// </summary>
		private float yPos;
		private int pageCount;
		private System.Data.DataTable customer;
		private System.Data.DataTable orderLines;
		private float TopMargin;
		private float PageWidth;
		private float PageHeight;
		private int linesToPrint;
		private System.Windows.Forms.TextBox TxtCustomerCode;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtCustomerName;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtAddress1;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox txtCity;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox txtAddress2;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox txtPostCode;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.TextBox txtCustPhone;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label10;
		private System.ComponentModel.Container components;

		/// <summary>
		/// Address block positions in inches, because PrintPage switches the page unit to inches
		/// before drawing. The supplier block sits at 1.0 inch across and the customer block at 4.5
		/// inches, both starting 1.75 inches down.
		/// </summary>
		private float impAddrX = 1.0F;
		private float custAddrX = 4.5F;
		private float impAddrY = 1.75F;
		private float custAddrY = 1.75F;


		public PrintReOrder(System.Data.DataSet OrderDatasetIn)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			//Assign Input DataSet
			OrdersToPrint = OrderDatasetIn;

			// Table 0 must have columns with these names. Each box shows the bound row that the
			// form's binding manager treats as current.
			TxtCustomerCode.DataBindings.Add ("Text",OrdersToPrint.Tables[0], "CustCode");
			txtCustomerName.DataBindings.Add ("Text", OrdersToPrint.Tables[0], "Name");
			txtAddress1.DataBindings.Add ("Text", OrdersToPrint.Tables[0], "Address1");
			txtAddress2.DataBindings.Add ("Text", OrdersToPrint.Tables[0], "Address2");
			txtCity.DataBindings.Add ("Text", OrdersToPrint.Tables[0], "Town");
			txtPostCode.DataBindings.Add ("Text", OrdersToPrint.Tables[0], "PostCode");
			txtCustPhone.DataBindings.Add ("Text", OrdersToPrint.Tables[0], "CustPhone");


		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PrintReOrder));
			this.printOrderDialog = new System.Windows.Forms.PrintDialog();
			this.printOrderDocument = new System.Drawing.Printing.PrintDocument();
			this.printPreviewOrderDialog = new System.Windows.Forms.PrintPreviewDialog();
			this.cmdPrint = new System.Windows.Forms.Button();
			this.cmdPrintPreview = new System.Windows.Forms.Button();
			this.TxtCustomerCode = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.txtCustomerName = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.txtAddress1 = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.txtCity = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.txtAddress2 = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.txtPostCode = new System.Windows.Forms.TextBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label9 = new System.Windows.Forms.Label();
			this.txtCustPhone = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// printOrderDialog
			// 
			this.printOrderDialog.Document = this.printOrderDocument;
			// 
			// printOrderDocument
			// 
			this.printOrderDocument.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.printOrderDocument_BeginPrint);
			this.printOrderDocument.EndPrint += new System.Drawing.Printing.PrintEventHandler(this.printOrderDocument_EndPrint);
			this.printOrderDocument.QueryPageSettings += new System.Drawing.Printing.QueryPageSettingsEventHandler(this.printOrderDocument_QueryPageSettings);
			this.printOrderDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printOrderDocument_PrintPage);
			// 
			// printPreviewOrderDialog
			// 
			this.printPreviewOrderDialog.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.printPreviewOrderDialog.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.printPreviewOrderDialog.ClientSize = new System.Drawing.Size(400, 300);
			this.printPreviewOrderDialog.Document = this.printOrderDocument;
			this.printPreviewOrderDialog.Enabled = true;
			this.printPreviewOrderDialog.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewOrderDialog.Icon")));
			this.printPreviewOrderDialog.Location = new System.Drawing.Point(44, 58);
			this.printPreviewOrderDialog.MinimumSize = new System.Drawing.Size(375, 250);
			this.printPreviewOrderDialog.Name = "printPreviewOrderDialog";
			this.printPreviewOrderDialog.TransparencyKey = System.Drawing.Color.Empty;
			this.printPreviewOrderDialog.Visible = false;
			// 
			// cmdPrint
			// 
			this.cmdPrint.Location = new System.Drawing.Point(192, 352);
			this.cmdPrint.Name = "cmdPrint";
			this.cmdPrint.Size = new System.Drawing.Size(56, 24);
			this.cmdPrint.TabIndex = 0;
			this.cmdPrint.Text = "Print";
			this.cmdPrint.Click += new System.EventHandler(this.cmdPrint_Click);
			// 
			// cmdPrintPreview
			// 
			this.cmdPrintPreview.Location = new System.Drawing.Point(256, 352);
			this.cmdPrintPreview.Name = "cmdPrintPreview";
			this.cmdPrintPreview.Size = new System.Drawing.Size(80, 24);
			this.cmdPrintPreview.TabIndex = 1;
			this.cmdPrintPreview.Text = "Print Preview";
			this.cmdPrintPreview.Click += new System.EventHandler(this.cmdPrintPreview_Click);
			// 
			// TxtCustomerCode
			// 
			this.TxtCustomerCode.Location = new System.Drawing.Point(128, 56);
			this.TxtCustomerCode.Name = "TxtCustomerCode";
			this.TxtCustomerCode.ReadOnly = true;
			this.TxtCustomerCode.Size = new System.Drawing.Size(184, 20);
			this.TxtCustomerCode.TabIndex = 3;
			this.TxtCustomerCode.Text = "textBox1";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 56);
			this.label1.Name = "label1";
			this.label1.TabIndex = 4;
			this.label1.Text = "Customer Code";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 80);
			this.label2.Name = "label2";
			this.label2.TabIndex = 6;
			this.label2.Text = "Name";
			// 
			// txtCustomerName
			// 
			this.txtCustomerName.Location = new System.Drawing.Point(128, 80);
			this.txtCustomerName.Name = "txtCustomerName";
			this.txtCustomerName.ReadOnly = true;
			this.txtCustomerName.Size = new System.Drawing.Size(184, 20);
			this.txtCustomerName.TabIndex = 5;
			this.txtCustomerName.Text = "textBox1";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 104);
			this.label3.Name = "label3";
			this.label3.TabIndex = 8;
			this.label3.Text = "Address 1";
			// 
			// txtAddress1
			// 
			this.txtAddress1.Location = new System.Drawing.Point(128, 104);
			this.txtAddress1.Name = "txtAddress1";
			this.txtAddress1.ReadOnly = true;
			this.txtAddress1.Size = new System.Drawing.Size(184, 20);
			this.txtAddress1.TabIndex = 7;
			this.txtAddress1.Text = "textBox1";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(16, 176);
			this.label4.Name = "label4";
			this.label4.TabIndex = 14;
			this.label4.Text = "Town";
			// 
			// txtCity
			// 
			this.txtCity.Location = new System.Drawing.Point(128, 176);
			this.txtCity.Name = "txtCity";
			this.txtCity.ReadOnly = true;
			this.txtCity.Size = new System.Drawing.Size(184, 20);
			this.txtCity.TabIndex = 13;
			this.txtCity.Text = "textBox1";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(16, 152);
			this.label5.Name = "label5";
			this.label5.TabIndex = 12;
			this.label5.Text = "Address 3";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(16, 128);
			this.label6.Name = "label6";
			this.label6.TabIndex = 10;
			this.label6.Text = "Address 2";
			// 
			// txtAddress2
			// 
			this.txtAddress2.Location = new System.Drawing.Point(128, 128);
			this.txtAddress2.Name = "txtAddress2";
			this.txtAddress2.ReadOnly = true;
			this.txtAddress2.Size = new System.Drawing.Size(184, 20);
			this.txtAddress2.TabIndex = 9;
			this.txtAddress2.Text = "textBox1";
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(16, 200);
			this.label8.Name = "label8";
			this.label8.TabIndex = 16;
			this.label8.Text = "Post Code";
			// 
			// txtPostCode
			// 
			this.txtPostCode.Location = new System.Drawing.Point(128, 200);
			this.txtPostCode.Name = "txtPostCode";
			this.txtPostCode.ReadOnly = true;
			this.txtPostCode.Size = new System.Drawing.Size(184, 20);
			this.txtPostCode.TabIndex = 15;
			this.txtPostCode.Text = "textBox4";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label10);
			this.groupBox1.Controls.Add(this.label7);
			this.groupBox1.Controls.Add(this.label9);
			this.groupBox1.Controls.Add(this.txtCustPhone);
			this.groupBox1.Controls.Add(this.txtCity);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.txtCustomerName);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.label8);
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Controls.Add(this.txtPostCode);
			this.groupBox1.Controls.Add(this.TxtCustomerCode);
			this.groupBox1.Controls.Add(this.txtAddress2);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.txtAddress1);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Location = new System.Drawing.Point(8, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(328, 336);
			this.groupBox1.TabIndex = 19;
			this.groupBox1.TabStop = false;
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(16, 240);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(100, 24);
			this.label9.TabIndex = 20;
			this.label9.Text = "Phone No.";
			// 
			// txtCustPhone
			// 
			this.txtCustPhone.Location = new System.Drawing.Point(128, 240);
			this.txtCustPhone.Name = "txtCustPhone";
			this.txtCustPhone.ReadOnly = true;
			this.txtCustPhone.Size = new System.Drawing.Size(184, 20);
			this.txtCustPhone.TabIndex = 19;
			this.txtCustPhone.Text = "textBox1";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(16, 16);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(296, 32);
			this.label7.TabIndex = 21;
			this.label7.Text = "Please check address details before printing. Amendments can only be made on the" +
				" previous form";
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(16, 280);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(296, 40);
			this.label10.TabIndex = 22;
			this.label10.Text = "New Cat Text";
			// 
			// PrintReOrder
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(344, 390);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.cmdPrintPreview);
			this.Controls.Add(this.cmdPrint);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Name = "PrintReOrder";
			this.Text = "Order New Catalogue";
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Runs once per print or preview run, before any page is drawn. The fonts are created here
		/// because EndPrint disposes them, so a preview followed by a print gets fresh fonts.
		/// Tables[1] must exist, or the indexer throws before printing starts.
		/// </summary>
		private void printOrderDocument_BeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
		{
			//Initialise Variables
			yPos =0;
			pageCount = 0;

			//Get Order Datasets
			customer = OrdersToPrint.Tables[0];
			orderLines = OrdersToPrint.Tables[1];

			linesToPrint = orderLines.Rows.Count;

			//Standard Fonts For PRintOut
			TitleFont = new Font("Arial", 22, FontStyle.Bold);
			HeaderFont = new Font("Arial", 15, FontStyle.Bold);
			ColumnFont = new Font("Arial", 9);
			CaptionFont = new System.Drawing.Font("Arial", 9, FontStyle.Bold);



		}

		/// <summary>
		/// Draws the whole letter on one page in inches, always reading customer row 0. The page
		/// count rises on every call.
		/// </summary>
		private void printOrderDocument_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			//Print Page By Page
			pageCount++;



			e.Graphics.PageUnit = GraphicsUnit.Inch;

			//Dimensions
			TopMargin=0.75F;
			// MarginBounds is in hundredths of an inch, so dividing by 100 gives inches. Both
			// operands are integers, so the result is whole inches.
			PageHeight = e.MarginBounds.Height/100;
			PageWidth = 8.2F;
			yPos = TopMargin ;

			// The title box is one TitleFont line high across the full 8.2-inch width, centred,
			// with NoWrap keeping it on a single line.
			RectangleF titleArea = new RectangleF(0,TopMargin,PageWidth,TitleFont.GetHeight(e.Graphics));
			StringFormat sf = new StringFormat(StringFormatFlags.NoWrap);
			sf.Alignment = StringAlignment.Center;
			RectangleF stringArea = new RectangleF(0,0,0,0);

			e.Graphics.DrawString ("Example Supplies Ltd Catalogue RE-Order",TitleFont,Brushes.Black,titleArea,sf);


			//Customer
			sf.Alignment = StringAlignment.Near;


			// Each customer line is one HeaderFont height tall and 2.5 inches wide, starting at
			// 4.5 inches across.
			stringArea.Height =  HeaderFont.GetHeight(e.Graphics);
			stringArea.Width = 2.5F;
			stringArea.X = this.custAddrX;
			stringArea.Y = this.custAddrY;
			

			e.Graphics.DrawString(customer.Rows[0]["Name"].ToString() ,HeaderFont,Brushes.Black,stringArea,sf);
			// The box moves down only when the field is non-empty, so blank lines collapse. A
			// DBNull value also yields an empty string. For example, an empty Address2 makes Town
			// print where Address2 would have gone.
			if (!customer.Rows[0]["Name"].ToString().Equals("")) 
				stringArea.Y +=  stringArea.Height;
			
			
			e.Graphics.DrawString(customer.Rows[0]["Address1"].ToString() ,HeaderFont,Brushes.Black,stringArea,sf);
			if (!customer.Rows[0]["Address1"].ToString().Equals("")) 
				stringArea.Y +=  stringArea.Height;

			e.Graphics.DrawString(customer.Rows[0]["Address2"].ToString() ,HeaderFont,Brushes.Black,stringArea,sf);
			if (!customer.Rows[0]["Address2"].ToString().Equals("")) 
				stringArea.Y +=  stringArea.Height;

			e.Graphics.DrawString(customer.Rows[0]["Town"].ToString() ,HeaderFont,Brushes.Black,stringArea,sf);
			if (!customer.Rows[0]["Town"].ToString().Equals("")) 
				stringArea.Y +=  stringArea.Height;

			e.Graphics.DrawString(customer.Rows[0]["PostCode"].ToString() ,HeaderFont,Brushes.Black,stringArea,sf);
			// Telephone is placed at a fixed offset of seven line heights below 1.75 inches,
			// however many lines collapsed above. With height h, it lands at 1.75 + 7h, so the
			// lines below stay aligned.
			stringArea.Y = stringArea.Height * 7 + this.custAddrY;

			e.Graphics.DrawString("Telephone: " + customer.Rows[0]["CustPhone"].ToString() ,
				HeaderFont,Brushes.Black,stringArea,sf);

			stringArea.Y +=  stringArea.Height;
			e.Graphics.DrawString("Customer Code " + customer.Rows[0]["CustCode"].ToString() ,HeaderFont,Brushes.Black,stringArea,sf);
						 
			stringArea.Y +=  stringArea.Height;
			e.Graphics.DrawString("Request Date  " + DateTime.Now.ToShortDateString(),HeaderFont,Brushes.Black,stringArea,sf);

			// The same box is reused for the supplier block on the left, restarting at 1.0 across
			// and 1.75 down.
			stringArea.Y = this.impAddrY;
			stringArea.X = this.impAddrX;

			e.Graphics.DrawString("Example Supplies Limited" ,HeaderFont,Brushes.Black,stringArea,sf);
			stringArea.Y +=  stringArea.Height;

			e.Graphics.DrawString("Unit 1" ,HeaderFont,Brushes.Black,stringArea,sf);
						
			stringArea.Y +=  stringArea.Height;
			e.Graphics.DrawString("Sample Road",HeaderFont,Brushes.Black,stringArea,sf);
						
			stringArea.Y +=  stringArea.Height;
			e.Graphics.DrawString("Westfield",HeaderFont,Brushes.Black,stringArea,sf);
			
			stringArea.Y +=  stringArea.Height;
			e.Graphics.DrawString("Exampletown",HeaderFont,Brushes.Black,stringArea,sf);
			
			stringArea.Y +=  stringArea.Height;
			e.Graphics.DrawString("EX1 2AB",HeaderFont,Brushes.Black,stringArea,sf);

			// Moves down two line heights, leaving one blank line before the telephone number.
			stringArea.Y +=  stringArea.Height * 2;
			e.Graphics.DrawString("Telephone :01632 960000 ",HeaderFont,Brushes.Black,stringArea,sf);

			stringArea.Y +=  stringArea.Height;
			e.Graphics.DrawString("Fax: 01632 960001",HeaderFont,Brushes.Black,stringArea,sf);

			this.yPos = 4;
			// The message box is 8 by 3 inches and starts 5 inches down. NoWrap stops automatic
			// wrapping, so only the embedded newlines break lines; text past the box edges is
			// clipped.
			RectangleF messageArea = new RectangleF(this.impAddrX, 5.0F, 8.0F, 3.0F);
			e.Graphics.DrawString("Dear Example Supplies\nI would like to request the next version of the parts catalogue\nfor month Commencing December 2005\n\nYours sincerely\n\n\n\n\n" + customer.Rows[0]["Name"].ToString() ,
				HeaderFont,Brushes.Black,messageArea,sf);
						
			// Printing always stops after this single page.
			e.HasMorePages = false;

			
		}


		/// <summary>
		/// Releases the fonts made in BeginPrint. A new run recreates them, so this must not run
		/// before PrintPage finishes.
		/// </summary>
		private void printOrderDocument_EndPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
		{
			TitleFont.Dispose();
			HeaderFont.Dispose();
			ColumnFont.Dispose();
			CaptionFont.Dispose();
		}

		private void cmdPrintPreview_Click(object sender, System.EventArgs e)
		{
			
			// Sizes the preview window to 600 by 600 before showing it. The preview triggers the
			// same BeginPrint, PrintPage and EndPrint sequence.
			printPreviewOrderDialog.Width =600;
			printPreviewOrderDialog.Height =600;
			printPreviewOrderDialog.ShowDialog();
			
		}

		private void cmdPrint_Click(object sender, System.EventArgs e)
		{
			// Any exception from the dialog or from printing is caught and reported as a message
			// box instead of propagating.
			try
			{
				printOrderDialog.Document = printOrderDocument;

				
				// Prints only when the user confirms the dialog; Cancel prints nothing.
				if (printOrderDialog.ShowDialog() == DialogResult.OK) 
				printOrderDocument.Print();

			}
			catch
			{
				MessageBox.Show("Print Failed");
			}			
		}

		private void printOrderDocument_QueryPageSettings(object sender, System.Drawing.Printing.QueryPageSettingsEventArgs e)
		{
		}

		private void cmdPrintSettings_Click(object sender, System.EventArgs e)
		{
			// The PageSettings object is created once and then reused, so choices made in the
			// dialog persist across calls. The dialog itself is rebuilt on every call.
			if (pageSettings == null) 
				pageSettings = new PageSettings();

			PageSetup = new PageSetupDialog();
			PageSetup.PageSettings = pageSettings;
			PageSetup.ShowDialog();
		
		}

	}
}
