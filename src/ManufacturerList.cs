/*
 * Lets the user tick parts of a catalogue tree and prints the ticked models as a picture
 * catalogue, either in a preview or on a printer. The constructor copies a four-level tree of
 * catalogue, manufacturer, model and year nodes into a checkbox tree, and ticking a manufacturer
 * or model ticks the nodes below it. PreparePrint turns the parts of each ticked year node into
 * PrintCatalogue table rows, so it runs before every print. BeginPrint then sets up the fonts and
 * counters that each PrintPage call shares as it draws up to eight slots, and EndPrint frees the
 * fonts.
 */
using System;
using System.Reflection;
using System.IO.Compression;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Drawing.Text;
using System.Drawing.Printing;
namespace VelvaVik
{
	/// <summary>
	/// Summary description for ManufacturerList.
	/// </summary>
	public class ManufacturerList : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button OKButton;
		private System.Windows.Forms.Button ButtonCancel;
		private System.Windows.Forms.TreeView treeView1;
		private System.Windows.Forms.Button CatPrintButton;
		private PrintCatalogue printCatalogue1;
		private System.Windows.Forms.PrintDialog printDialog1;
		private System.Windows.Forms.PrintPreviewDialog printPreviewDialog1;
		private System.Drawing.Printing.PrintDocument printDocument1;
		private System.Drawing.Font TitleFont, TextFont, CaptionFont, FooterFont;
		/// <summary>
		/// Page geometry in inches, set again at the start of each page.
		/// </summary>
		private float TopMargin, PageWidth, PageHeight;
		private float yPos;
		/// <summary>
		/// Manufacturer and model type of the last heading drawn; a row whose values differ gets a
		/// new heading. These values persist from one page to the next.
		/// </summary>
		private string LastMan="";
		private string LastModel="";
		/// <summary>
		/// rowCount is the next CatTable row to draw and maxLines is the table's row count; these
		/// and pageCount carry over between PrintPage calls and are reset in BeginPrint.
		/// </summary>
		private int rowCount, maxLines, pageCount;
		private System.Windows.Forms.Button PrintHard;

		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Builds a separate copy of the source tree; only the source nodes' text, and the year
		/// nodes' tags, are taken over.
		/// </summary>
		public ManufacturerList(System.Windows.Forms.TreeView CatIn)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Loads the table layout from a schema embedded in the entry assembly, before any rows
			// are added.
			printCatalogue1.ReadXmlSchema(Assembly.GetEntryAssembly().GetManifestResourceStream("VelvaVik.PrintCatalogue.xsd"));
			

			// An exception while copying one top-level node is swallowed, and the rest of that
			// node's branch is left out.
			foreach (TreeNode CatNode in CatIn.Nodes)
				try
				{
					TreeNode MCatNode = new TreeNode(CatNode.Text);
					treeView1.Nodes.Add(MCatNode);
					MCatNode.Tag = "Catalogue";
				
					foreach (TreeNode ManNode in CatNode.Nodes)
					{
						TreeNode MManNode = new TreeNode(ManNode.Text);
						// Manufacturer copies go under the first root node, and lower levels are
						// found again by the source nodes' Index, which matches because children
						// are added in the same order.
						treeView1.Nodes[0].Nodes.Add(MManNode);
						MManNode.Tag = "Manufacturer";
						
						foreach (TreeNode ModNode in ManNode.Nodes)
						{
							TreeNode MModNode = new TreeNode(ModNode.Text);
							treeView1.Nodes[0].Nodes[ManNode.Index].Nodes.Add(MModNode);
							MModNode.Tag = "Model";

							foreach (TreeNode YrNode in ModNode.Nodes)
							{
								TreeNode MYrNode = new TreeNode(YrNode.Text);
								treeView1.Nodes[0].Nodes[ManNode.Index].Nodes[ModNode.Index].Nodes.Add(MYrNode);
								// Year nodes keep the source tag object, which PreparePrint later
								// reads as a Catalogue.Model; the other levels get string tags
								// that the check handler switches on.
								MYrNode.Tag = YrNode.Tag;
							}
						}
					}
				}
				catch{}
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VelvaVik.ManufacturerList));
			this.panel1 = new System.Windows.Forms.Panel();
			this.treeView1 = new System.Windows.Forms.TreeView();
			this.OKButton = new System.Windows.Forms.Button();
			this.ButtonCancel = new System.Windows.Forms.Button();
			this.CatPrintButton = new System.Windows.Forms.Button();
			this.printCatalogue1 = new VelvaVik.PrintCatalogue();
			this.printDialog1 = new System.Windows.Forms.PrintDialog();
			this.printDocument1 = new System.Drawing.Printing.PrintDocument();
			this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
			this.PrintHard = new System.Windows.Forms.Button();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.printCatalogue1)).BeginInit();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.panel1.Controls.Add(this.treeView1);
			this.panel1.Location = new System.Drawing.Point(10, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(524, 288);
			this.panel1.TabIndex = 1;
			// 
			// treeView1
			// 
			this.treeView1.AllowDrop = true;
			this.treeView1.CheckBoxes = true;
			this.treeView1.Cursor = System.Windows.Forms.Cursors.Default;
			this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeView1.FullRowSelect = true;
			this.treeView1.HideSelection = false;
			this.treeView1.Location = new System.Drawing.Point(0, 0);
			this.treeView1.Name = "treeView1";
			this.treeView1.Size = new System.Drawing.Size(524, 288);
			this.treeView1.TabIndex = 0;
			this.treeView1.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterCheck);
			// 
			// OKButton
			// 
			this.OKButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OKButton.Location = new System.Drawing.Point(448, 306);
			this.OKButton.Name = "OKButton";
			this.OKButton.Size = new System.Drawing.Size(90, 27);
			this.OKButton.TabIndex = 2;
			this.OKButton.Text = "OK";
			// 
			// ButtonCancel
			// 
			this.ButtonCancel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.ButtonCancel.Location = new System.Drawing.Point(352, 306);
			this.ButtonCancel.Name = "ButtonCancel";
			this.ButtonCancel.Size = new System.Drawing.Size(90, 27);
			this.ButtonCancel.TabIndex = 3;
			this.ButtonCancel.Text = "Cancel";
			// 
			// CatPrintButton
			// 
			this.CatPrintButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.CatPrintButton.Location = new System.Drawing.Point(246, 306);
			this.CatPrintButton.Name = "CatPrintButton";
			this.CatPrintButton.Size = new System.Drawing.Size(96, 27);
			this.CatPrintButton.TabIndex = 4;
			this.CatPrintButton.Text = "Print Preview";
			this.CatPrintButton.Click += new System.EventHandler(this.CatPrintButton_Click);
			// 
			// printCatalogue1
			// 
			this.printCatalogue1.DataSetName = "PrintCatalogue";
			this.printCatalogue1.Locale = new System.Globalization.CultureInfo("en-GB");
			this.printCatalogue1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			// 
			// printDialog1
			// 
			this.printDialog1.AllowSomePages = true;
			this.printDialog1.Document = this.printDocument1;
			// 
			// printDocument1
			// 
			this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
			this.printDocument1.EndPrint += new System.Drawing.Printing.PrintEventHandler(this.printDocument1_EndPrint);
			this.printDocument1.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.printDocument1_BeginPrint);
			// 
			// printPreviewDialog1
			// 
			this.printPreviewDialog1.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.printPreviewDialog1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.printPreviewDialog1.ClientSize = new System.Drawing.Size(400, 300);
			this.printPreviewDialog1.Document = this.printDocument1;
			this.printPreviewDialog1.Enabled = true;
			this.printPreviewDialog1.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewDialog1.Icon")));
			this.printPreviewDialog1.Name = "printPreviewDialog1";
			this.printPreviewDialog1.Visible = false;
			// 
			// PrintHard
			// 
			this.PrintHard.Location = new System.Drawing.Point(144, 306);
			this.PrintHard.Name = "PrintHard";
			this.PrintHard.Size = new System.Drawing.Size(96, 28);
			this.PrintHard.TabIndex = 5;
			this.PrintHard.Text = "Print";
			this.PrintHard.Click += new System.EventHandler(this.PrintHard_Click);
			// 
			// ManufacturerList
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.ClientSize = new System.Drawing.Size(544, 350);
			this.Controls.Add(this.PrintHard);
			this.Controls.Add(this.CatPrintButton);
			this.Controls.Add(this.ButtonCancel);
			this.Controls.Add(this.OKButton);
			this.Controls.Add(this.panel1);
			this.Name = "ManufacturerList";
			this.Text = "Please Select Manufacturers To Print";
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.printCatalogue1)).EndInit();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Runs for user clicks and also for Checked changes made in code, so ticking a
		/// manufacturer's models here runs the Model case for each of them in turn.
		/// </summary>
		private void treeView1_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			TreeNode node = e.Node ;

			// Year nodes carry a Catalogue.Model tag rather than a string, so they fall through
			// without any action.
			if (node.Tag.GetType().Equals(typeof(System.String)))
				switch ((string)node.Tag)
				{
					case "Catalogue":
						
						break;

					case "Manufacturer":
						// Copies the manufacturer's state to each model and each year below it,
						// reaching them through the first root node.
						foreach (TreeNode subNode in node.Nodes)
						{
							treeView1.Nodes[0].Nodes[node.Index].Nodes[subNode.Index].Checked = 
								node.Checked;
							foreach (TreeNode subSubNode in subNode.Nodes)
							{
								treeView1.Nodes[0].Nodes[node.Index].Nodes[subNode.Index].Nodes[subSubNode.Index].Checked = 
									node.Checked;
								// The manufacturer turns dark red when checked and black when not,
								// but only if at least one model under it has year nodes.
								if (node.Checked)
									node.ForeColor = Color.DarkRed;
								else
									node.ForeColor = Color.Black;
									
							}
						}
						break;

					case "Model":
						
						foreach (TreeNode subNode in node.Nodes)
						{
							// Copies the model's state to its year nodes, found through the parent
							// manufacturer's index under the first root.
							treeView1.Nodes[0].Nodes[node.Parent.Index].Nodes[node.Index].Nodes[subNode.Index].Checked = 
								node.Checked;
						}
						break;

					case "Year":
						break;


				}

		}

		/// <summary>
		/// Shows the preview with this form hidden, then closes the form once the preview is
		/// dismissed.
		/// </summary>
		private void CatPrintButton_Click(object sender, System.EventArgs e)
		{
			PreparePrint();
			this.Visible = false;
			printPreviewDialog1.Height = 600;
			printPreviewDialog1.Width = 800;
			printPreviewDialog1.ShowDialog();
			this.Visible = true;
			Close();

		}

		private void printDocument1_BeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
		{
			TitleFont = new System.Drawing.Font("Arial",16,FontStyle.Bold);
			TextFont = new System.Drawing.Font("Arial",14);
			CaptionFont = new System.Drawing.Font("Arial",12,FontStyle.Bold);
			FooterFont = new System.Drawing.Font("Arial",10);
			pageCount=0;
			rowCount = 0;
			// maxLines is read from the table as PreparePrint left it, which fixes how many rows
			// this print run draws.
			maxLines = printCatalogue1.CatTable.Rows.Count;
		}

		/// <summary>
		/// Frees the fonts made in BeginPrint; they are created again on the next print run.
		/// </summary>
		private void printDocument1_EndPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
		{
			TitleFont.Dispose();
			TextFont.Dispose();
			CaptionFont.Dispose();
			FooterFont.Dispose();
		}
    
		/// <summary>
		/// Draws one page in inches: the logo, page number and title at the top, then up to eight
		/// slots 1.25in apart from yVal, each holding either a model heading or one part row, then
		/// the footer. For example, a new model on an empty page puts its heading in slot 0 at 1in
		/// and its first seven rows in slots 1 to 7.
		/// </summary>
		private void printDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			pageCount++;
			int itemsPerPage=0;
			e.Graphics.PageUnit = GraphicsUnit.Inch;
			TopMargin = 0.75f;
			PageHeight = e.MarginBounds.Height/100;
			PageWidth = 8.2f;
			yPos = TopMargin;
			float imageheight = 1.25f;
			float imagewidth = 2;
			float x = 1f;
			float y = 2f;
			// Pictures use xVal[h] with h left at 0, so they sit 0.75in from the left edge.
			float[] xVal = new float[3]{.75f,3.25f,5.75f};
			float[] yVal = new float[8]{1f,2.25f,3.5f,4.75f,6f,7.25f,8.5f,9.75f};
			int h = 0;
			int v = 0;
			float[] tabVal = new float[8]{1,2,3,4,5,6,7,8};
			Pen lineSeperator = new Pen(Brushes.Black, 0.02f);
			// The logo is read from an embedded resource for each page and disposed once drawn.
			Image manFile=Image.FromStream(Assembly.GetEntryAssembly().GetManifestResourceStream("VelvaVik.DirectLogo.JPG"));
			
			RectangleF manLoc = new RectangleF(0.5f,.4f,1.5f,.4f);
			e.Graphics.DrawImage(manFile,manLoc);
			manFile.Dispose();
			RectangleF title = new RectangleF(0,TopMargin,PageWidth,TitleFont.GetHeight(e.Graphics));
			StringFormat titleFormat = new StringFormat(StringFormatFlags.NoWrap);
			titleFormat.Alignment = StringAlignment.Center;
			e.Graphics.DrawString("Page No. "+pageCount.ToString(),CaptionFont,Brushes.Black,6.5f,.5f);
			e.Graphics.DrawString("Example Motors Parts Catalogue", TitleFont, Brushes.Black, title, titleFormat);
			title.Y = title.Bottom;

			while (itemsPerPage<8 & rowCount < maxLines)
			{
				// A heading goes before a row when its manufacturer or model type differs from the
				// last heading, or when the page is still empty, so a model carried onto a new
				// page gets its heading again.
				if (LastMan != printCatalogue1.CatTable[rowCount]["Manufacturer"].ToString()|LastModel != printCatalogue1.CatTable[rowCount]["ModelType"].ToString()|itemsPerPage<1)
				{
					if (v==8)
					{
						itemsPerPage = 0;
						v=0;
						break;
					}
					LastMan = printCatalogue1.CatTable[rowCount]["Manufacturer"].ToString();
					LastModel = printCatalogue1.CatTable[rowCount]["ModelType"].ToString();

					RectangleF manTitle = new RectangleF(0.75f,yVal[v]+.4f,6,TitleFont.GetHeight(e.Graphics));
					e.Graphics.DrawString(LastModel, TitleFont, Brushes.Black, manTitle);
					e.Graphics.DrawLine(lineSeperator,0.75f,yVal[v]+TitleFont.GetHeight(e.Graphics),8f,yVal[v]+TitleFont.GetHeight(e.Graphics));
					RectangleF headings = new RectangleF(tabVal[2],manTitle.Y+.45f,1,.25f);
					StringFormat vert = new StringFormat();
					vert.Alignment= StringAlignment.Near;
					e.Graphics.DrawString("Passenger", CaptionFont, Brushes.Black , headings, vert);
					headings.X=tabVal[3];
					e.Graphics.DrawString("Non Sided", CaptionFont, Brushes.Black , headings, vert);
					headings.X=tabVal[4];
					e.Graphics.DrawString("Driver", CaptionFont, Brushes.Black , headings, vert);
					e.Graphics.DrawLine(lineSeperator,0.75f,manTitle.Bottom + .15f,8f,manTitle.Bottom + .15f);
					
					itemsPerPage++;
					v++;
				
					// A heading in the last slot ends the page with no row under it; the next page
					// is empty, so it starts by drawing the same heading again.
					if (v==8)
					{
						v = 0;
						break;
					}
				}
				x = xVal[h];
				y = yVal[v];
				try
				{
					Image pic;
					try
					{
						// PictureFile is read as a file path; if loading fails for any reason, the
						// embedded placeholder image is drawn instead.
						pic = Image.FromFile(printCatalogue1.CatTable.Rows[rowCount]["PictureFile"].ToString());
					}
					catch
					{
						pic = Image.FromStream(Assembly.GetEntryAssembly().GetManifestResourceStream("VelvaVik.Unavailable.jpg"));
					}

					int height = pic.Height;
					int width = pic.Width;
					float picoffsetX =0f;
					float picoffsetY =0f;

					if (height !=0)
					{

						// Fits the picture inside a 2in by 1.25in box. A 400x200 picture has a
						// ratio of 2, giving 2in by 1in, shifted 0.125in down to centre it. A
						// 100x200 picture has a ratio of 0.5, giving 0.625in by 1.25in, shifted
						// 0.6875in right to centre it.
						float ratio=(float)width/height;
						
						// 1.6 is the ratio of the 2in by 1.25in box itself, so wider pictures are
						// limited by width and the rest by height.
						if (ratio >= 1.6f)
						{
							imagewidth =2f;
							imageheight = 2f/ratio;
							picoffsetY = (1.25f-imageheight)/2;
						}
						else
						{
							imageheight = 1.25f;
							imagewidth = 1.25f*ratio;
							picoffsetX = (2-imagewidth)/2;
						}
					}

					// A picture with zero height keeps the size of the previous picture on this
					// page, or the full 2in by 1.25in box.
					RectangleF partImage = new RectangleF(x+picoffsetX,y+picoffsetY,imagewidth,imageheight);
					e.Graphics.DrawImage(pic, partImage);
					pic.Dispose();
					
					RectangleF partno = new RectangleF(tabVal[2],y+.25f,1,.25f);
					StringFormat verta = new StringFormat();
					verta.Alignment= StringAlignment.Near;
					// The left, unsided and right part numbers go under the Passenger, Non Sided
					// and Driver headings at 3in, 4in and 5in.
					e.Graphics.DrawString(printCatalogue1.CatTable[rowCount]["PartNoLeft"].ToString(), CaptionFont, Brushes.Black , partno, verta);
					partno.X=tabVal[3];
					e.Graphics.DrawString(printCatalogue1.CatTable[rowCount]["PartNoNone"].ToString(), CaptionFont, Brushes.Black , partno, verta);
					partno.X=tabVal[4];
					e.Graphics.DrawString(printCatalogue1.CatTable[rowCount]["PartNoRight"].ToString(), CaptionFont, Brushes.Black , partno, verta);
					
					RectangleF description = new RectangleF(tabVal[2],y+.75f,6,1);
					StringFormat descFormat = new StringFormat();
					descFormat.Alignment= StringAlignment.Near;
					e.Graphics.DrawString(printCatalogue1.CatTable[rowCount]["Description"].ToString(), CaptionFont, Brushes.Black, description, descFormat);
				}
				catch 
				{

				}

				// inc Count 
				v++;
				// An error while drawing a row leaves its slot blank, but the slot and the row
				// still count, so the row is not drawn again.
				if (v==8)
				{
					v = 0;
				
				}

				itemsPerPage++;
				rowCount++;
				
			}
			// The footer sits at a fixed 11in from the top of the page, below every slot.
			RectangleF footer = new RectangleF(1,11,PageWidth,FooterFont.GetHeight(e.Graphics));
			e.Graphics.DrawString("www.", FooterFont, Brushes.Black, footer);
			lineSeperator.Dispose();


			// Another page is requested while table rows remain; rowCount keeps its place for the
			// next call.
			if (rowCount<maxLines)
				e.HasMorePages = true;

			else
				e.HasMorePages = false;
		}

		/// <summary>
		/// Fills the table, then prints to the printer chosen in the dialog; an exception from the
		/// dialog or from printing shows one message.
		/// </summary>
		private void PrintHard_Click(object sender, System.EventArgs e)
		{
			PreparePrint();
			try
			{
				printDialog1.Document=printDocument1;
				if (printDialog1.ShowDialog()==DialogResult.OK)
				{
					printDocument1.Print();
				}
			}
			catch 
			{
				MessageBox.Show("Print Failed");
			}
		}
	
	

		/// <summary>
		/// Fills CatTable from the ticked lowest-level nodes, one table row per printed line. A
		/// left part and the part that follows it share one row. A row is added only once a right
		/// or unsided part completes it, or the model's parts end. Left stays false after a left
		/// part, so the next part of the model fills the same row instead of a new one.
		/// </summary>
		public void PreparePrint()
		{
			// Empties the table, so each preview or print reflects only the current ticks.
			printCatalogue1.Clear();
			bool NewLine=true;
			bool Left=true;
			// dRow is the row being filled; it is replaced by a fresh cRow only when Left shows
			// that the previous row is finished.
			PrintCatalogue.CatTableRow dRow = printCatalogue1.CatTable.NewCatTableRow();
			foreach (TreeNode catNode in treeView1.Nodes)
			{
				foreach (TreeNode manNode in catNode.Nodes)
				{
					foreach (TreeNode modNode in manNode.Nodes)
					{
						foreach (TreeNode yrNode in modNode.Nodes)
						{
							if (yrNode.Checked)
							{
								Catalogue.Model m = (Catalogue.Model)yrNode.Tag;
								ArrayList parts=m.Parts;
								foreach (Catalogue.PartsList p in parts)
								{
									try
									{
										PrintCatalogue.CatTableRow cRow = printCatalogue1.CatTable.NewCatTableRow();
										if (Left)
											dRow=cRow;
										dRow.Manufacturer = manNode.Text;
										dRow.Model = modNode.Text;
										dRow.ModelType = yrNode.Text;
										// For example, parts L 101, R 102 and unsided 103 give two
										// rows: one with 101 on the left and 102 on the right,
										// then one with 103 unsided. PartNo and Description keep
										// the values of the row's last part.
										if (p.Side.Equals("L"))
										{
											dRow.PartNoLeft = p.PartNumber;
											dRow.PartNo = p.PartNumber;
											NewLine=false;
											Left=false;
										}
										if (p.Side.Equals("R"))
										{
											dRow.PartNoRight = p.PartNumber;
											dRow.PartNo = p.PartNumber;
											NewLine=true;
											Left=true;
										}
										// A side other than L, R or empty changes neither flag, so
										// the part either joins an open left row or starts and
										// adds a row of its own.
										if (p.Side.Equals(""))
										{
											dRow.PartNoNone = p.PartNumber;
											dRow.PartNo = p.PartNumber;
											NewLine=true;
											Left=true;
										}
										dRow.Description = p.Description;
										try
										{
											// Only the first picture name set on a row is kept; an
											// exception here leaves the row's picture as it was.
											if (dRow.PictureFile=="" && p.PictureFileName !=null)
												dRow.PictureFile = p.PictureFileName;
										}
										catch{}
										if (NewLine)
										{
											printCatalogue1.CatTable.Rows.Add(dRow);
											Left = true;
										}

									}
									catch{}
								}
								// A left part that ends the model keeps its row to itself.
								if (!Left)
								{
									printCatalogue1.CatTable.Rows.Add(dRow);
									Left = true;
								}
							}
						}
					}
				}
			}
		}
	}
}
