/*
 * A Windows Forms window that looks up parts in a caller-supplied DataTable by OE reference or by
 * direct part number and appends each matching row to a checkbox list view. Each list item keeps
 * its row's picture value in its Tag, which the picture and order actions read back. The caller's
 * DataSet supplies customer fields from the first row of its first table, and its second table
 * receives the order rows built from a selected item. Search results build up across searches
 * until the clear buttons prune the unchecked rows or empty the list.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

namespace VelvaVik
{
	/// <summary>
	/// Summary description for OESearch.
	/// </summary>
	public class OESearch : System.Windows.Forms.Form
	{
		/// <summary>
		/// Rows are read by the column names OEPartNo, DirectPartNo, Side, "Part Description",
		/// Model, Approved and picture.
		/// </summary>
		private System.Data.DataTable SearchTable;

		private System.Windows.Forms.ListView SearchResult;
		private System.Windows.Forms.TextBox OEPartNo;
		private System.Windows.Forms.Button Search;
		private System.Windows.Forms.Button ClearList;
		private System.Windows.Forms.Button buttonClearAll;
		private System.Windows.Forms.Button buttonView;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem MenuAddToBasket;
		/// <summary>
		/// Table 0 row 0 supplies CustCode and CatCode; table 1 receives rows with PartNumber,
		/// Description, Quantity, Price, Total, Approved, Side and Picture.
		/// </summary>
		private System.Data.DataSet CustAndOrdersPassed;
		private System.Windows.Forms.TextBox txtDirectCode;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button buttonSearchDirect;
		private System.Windows.Forms.GroupBox groupBox1;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Keeps references to the caller's table and dataset, so order rows added here are visible
		/// to the caller afterwards.
		/// </summary>
		public OESearch(System.Data.DataTable TableToSearch,System.Data.DataSet CustDataset)
		{
			
			InitializeComponent();
			SearchTable     =TableToSearch;
			CustAndOrdersPassed=CustDataset;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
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
			this.SearchResult = new System.Windows.Forms.ListView();
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.MenuAddToBasket = new System.Windows.Forms.MenuItem();
			this.OEPartNo = new System.Windows.Forms.TextBox();
			this.Search = new System.Windows.Forms.Button();
			this.ClearList = new System.Windows.Forms.Button();
			this.buttonClearAll = new System.Windows.Forms.Button();
			this.buttonView = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.txtDirectCode = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.buttonSearchDirect = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// SearchResult
			// 
			this.SearchResult.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.SearchResult.CausesValidation = false;
			this.SearchResult.CheckBoxes = true;
			this.SearchResult.ContextMenu = this.contextMenu1;
			this.SearchResult.FullRowSelect = true;
			this.SearchResult.GridLines = true;
			this.SearchResult.LabelWrap = false;
			this.SearchResult.Location = new System.Drawing.Point(10, 129);
			this.SearchResult.Name = "SearchResult";
			this.SearchResult.Size = new System.Drawing.Size(740, 228);
			this.SearchResult.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.SearchResult.TabIndex = 0;
			this.SearchResult.UseCompatibleStateImageBehavior = false;
			this.SearchResult.View = System.Windows.Forms.View.Details;
			// 
			// contextMenu1
			// 
			this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						  this.MenuAddToBasket});
			// 
			// MenuAddToBasket
			// 
			this.MenuAddToBasket.Index = 0;
			this.MenuAddToBasket.Text = "Add To Order";
			this.MenuAddToBasket.Click += new System.EventHandler(this.MenuAddToBasket_Click);
			// 
			// OEPartNo
			// 
			this.OEPartNo.Location = new System.Drawing.Point(108, 30);
			this.OEPartNo.Name = "OEPartNo";
			this.OEPartNo.Size = new System.Drawing.Size(211, 22);
			this.OEPartNo.TabIndex = 1;
			// 
			// Search
			// 
			this.Search.Location = new System.Drawing.Point(343, 28);
			this.Search.Name = "Search";
			this.Search.Size = new System.Drawing.Size(160, 26);
			this.Search.TabIndex = 2;
			this.Search.Text = "Find By OE Ref";
			this.Search.Click += new System.EventHandler(this.Search_Click);
			// 
			// ClearList
			// 
			this.ClearList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.ClearList.Location = new System.Drawing.Point(383, 365);
			this.ClearList.Name = "ClearList";
			this.ClearList.Size = new System.Drawing.Size(173, 26);
			this.ClearList.TabIndex = 3;
			this.ClearList.Text = "Clear Non selected Items";
			this.ClearList.Click += new System.EventHandler(this.ClearList_Click);
			// 
			// buttonClearAll
			// 
			this.buttonClearAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonClearAll.Location = new System.Drawing.Point(563, 365);
			this.buttonClearAll.Name = "buttonClearAll";
			this.buttonClearAll.Size = new System.Drawing.Size(90, 26);
			this.buttonClearAll.TabIndex = 4;
			this.buttonClearAll.Text = "Clear All";
			this.buttonClearAll.Click += new System.EventHandler(this.ClearAll);
			// 
			// buttonView
			// 
			this.buttonView.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonView.Location = new System.Drawing.Point(660, 365);
			this.buttonView.Name = "buttonView";
			this.buttonView.Size = new System.Drawing.Size(90, 26);
			this.buttonView.TabIndex = 5;
			this.buttonView.Text = "View Picture";
			this.buttonView.Click += new System.EventHandler(this.ViewPicture);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(10, 28);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(142, 18);
			this.label1.TabIndex = 6;
			this.label1.Text = "OE Part No.";
			// 
			// txtDirectCode
			// 
			this.txtDirectCode.Location = new System.Drawing.Point(108, 65);
			this.txtDirectCode.Name = "txtDirectCode";
			this.txtDirectCode.Size = new System.Drawing.Size(211, 22);
			this.txtDirectCode.TabIndex = 7;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(10, 65);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(86, 18);
			this.label2.TabIndex = 8;
			this.label2.Text = "Direct Part No.";
			// 
			// buttonSearchDirect
			// 
			this.buttonSearchDirect.Location = new System.Drawing.Point(343, 65);
			this.buttonSearchDirect.Name = "buttonSearchDirect";
			this.buttonSearchDirect.Size = new System.Drawing.Size(160, 26);
			this.buttonSearchDirect.TabIndex = 9;
			this.buttonSearchDirect.Text = "Find By Direct Part No.";
			this.buttonSearchDirect.Click += new System.EventHandler(this.buttonSearchDirect_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox1.Controls.Add(this.buttonSearchDirect);
			this.groupBox1.Controls.Add(this.OEPartNo);
			this.groupBox1.Controls.Add(this.Search);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.txtDirectCode);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Location = new System.Drawing.Point(10, 9);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(740, 111);
			this.groupBox1.TabIndex = 10;
			this.groupBox1.TabStop = false;
			// 
			// OESearch
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.ClientSize = new System.Drawing.Size(760, 405);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.SearchResult);
			this.Controls.Add(this.ClearList);
			this.Controls.Add(this.buttonView);
			this.Controls.Add(this.buttonClearAll);
			this.Name = "OESearch";
			this.Text = "Search For Part By OE Reference";
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Rebuilds the six columns on every search, each as a percentage of the list width minus 4
		/// pixels; for a 740-pixel list, OE Part No gets 736*15/100 = 110. Matches are appended to
		/// the items already shown.
		/// </summary>
		private void Search_Click(object sender, System.EventArgs e)
		{
			if(OEPartNo.Text!="")
			{
				if(SearchResult.Columns.Count!=0)
				{
					SearchResult.Columns.Clear();
				}
				SearchResult.Columns.Add("OE Part No",(this.SearchResult.Width-4)*15/100,System.Windows.Forms.HorizontalAlignment.Left);
				SearchResult.Columns.Add("Direct Part No",(this.SearchResult.Width-4)*10/100,System.Windows.Forms.HorizontalAlignment.Left);
				SearchResult.Columns.Add("Side",(this.SearchResult.Width-4)*4/100,System.Windows.Forms.HorizontalAlignment.Left);
				SearchResult.Columns.Add("Description",(this.SearchResult.Width-4)*24/100,System.Windows.Forms.HorizontalAlignment.Left);
				SearchResult.Columns.Add("Model",(this.SearchResult.Width-4)*30/100,System.Windows.Forms.HorizontalAlignment.Left);
				SearchResult.Columns.Add("Approved",(this.SearchResult.Width-4)*8/100,System.Windows.Forms.HorizontalAlignment.Left);

				bool found=false;
				foreach(DataRow dr in SearchTable.Rows)
				{
					// Matching is whole-string and case-insensitive through ToUpper, so a partial
					// number matches nothing.
					if(dr["OEPartNo"].ToString().ToUpper().Equals(OEPartNo.Text.ToUpper()))
					{
						found=true;
						ListViewItem LW1 = new ListViewItem(dr["OEPartNo"].ToString());
						LW1.SubItems.Add(dr["DirectPartNo"].ToString());
						LW1.SubItems.Add(dr["Side"].ToString());
						LW1.SubItems.Add(dr["Part Description"].ToString());
						LW1.SubItems.Add(dr["Model"].ToString());
						LW1.SubItems.Add(dr["Approved"].ToString());
						LW1.Tag=dr["picture"].ToString();
						SearchResult.Items.Add(LW1);
					}
				}
				// The box is cleared only after a match, so a number that found nothing stays in
				// place to be corrected.
				if(found)
				{
					OEPartNo.Text="";
				}
			}
		}

		/// <summary>
		/// Replaces the columns with a four-column layout at 10, 10, 30 and 50 percent of the list
		/// width minus 4 pixels.
		/// </summary>
		private void ColumnsResized(object sender, System.EventArgs e)
		{
			SearchResult.Columns.Clear();
			SearchResult.Columns.Add("OE Part No",(this.SearchResult.Width-4)*10/100,System.Windows.Forms.HorizontalAlignment.Left);
			SearchResult.Columns.Add("Direct Part No",(this.SearchResult.Width-4)*10/100,System.Windows.Forms.HorizontalAlignment.Left);
			SearchResult.Columns.Add("Description",(this.SearchResult.Width-4)*30/100,System.Windows.Forms.HorizontalAlignment.Left);
			SearchResult.Columns.Add("Model",(this.SearchResult.Width-4)*50/100,System.Windows.Forms.HorizontalAlignment.Left);
		}

		private void ClearList_Click(object sender, System.EventArgs e)
		{
			// Enumerates a copy, so removing a row skips none of the others.
			foreach(ListViewItem LW in new System.Collections.ArrayList(SearchResult.Items))
			{
				// A checked box marks a row to keep.
				if(!LW.Checked)
				{
					LW.Remove();
				}
			}
		}

		/// <summary>
		/// ListView.Clear removes the columns as well as the items; the searches add them back.
		/// </summary>
		private void ClearAll(object sender, System.EventArgs e)
		{
			SearchResult.Clear();
		}

		/// <summary>
		/// Only the first selected row is used; subitems 1, 4 and 3 are Direct Part No, Model and
		/// Description, in the order the searches add them.
		/// </summary>
		private void ViewPicture(object sender, System.EventArgs e)
		{
			if(SearchResult.SelectedItems.Count!=0)
			{

				System.Windows.Forms.ListView.SelectedListViewItemCollection col;
				col=SearchResult.SelectedItems;
				System.Windows.Forms.ListViewItem LV= col[0];
				// An empty Tag means the source row had no picture value.
				if(LV.Tag.ToString()!="")
				{
					try
					{

				
				
					ViewPart VP = new ViewPart();
					VP.labelPartDescription.Text="Direct Part No.: "+LV.SubItems[1].Text+"  "+LV.SubItems[4].Text+" : "+LV.SubItems[3].Text;
					VP.pictureBox1.SizeMode=PictureBoxSizeMode.Zoom;
					VP.pictureBox1.ImageLocation=LV.Tag.ToString();
					// The window takes the picture box's size and then grows by 100 pixels; any
					// exception here is caught and ignored, so no message appears.
					VP.panel1.Height=VP.pictureBox1.Height;
					VP.panel1.Width=VP.pictureBox1.Width;
					VP.Size=VP.panel1.Size;
							VP.Height=VP.Height+100;
					VP.Show();
					}
					catch{}
				}
				else
				{
					MessageBox.Show("No Picture Available");
				}
			}


		}

		/// <summary>
		/// Opens QuantityAdd modally with quantity 1, the customer code and CatCode from table 0
		/// row 0 and the selected direct part number, asking it to check a price; an order row is
		/// built only when it returns OK.
		/// </summary>
		private void MenuAddToBasket_Click(object sender, System.EventArgs e)
		{


			if(SearchResult.SelectedItems.Count!=0)
			{
				System.Windows.Forms.ListView.SelectedListViewItemCollection col;
				col=SearchResult.SelectedItems;
				System.Windows.Forms.ListViewItem LV= col[0];
				QuantityAdd QA = new QuantityAdd();
				QA.QtyOrdered=1;
				QA.CustCode1=CustAndOrdersPassed.Tables[0].Rows[0]["CustCode"].ToString();
				QA.CustPassword1=CustAndOrdersPassed.Tables[0].Rows[0]["CatCode"].ToString();
				QA.ItemToFind1=LV.SubItems[1].Text;
				QA.CheckPrice1=true;
				QA.StartPosition=System.Windows.Forms.FormStartPosition.CenterParent;
				QA.ShowDialog();
				if(QA.DialogResult==System.Windows.Forms.DialogResult.OK)
				{
					DataRow Order=CustAndOrdersPassed.Tables[1].NewRow();
					Order["PartNumber"]=LV.SubItems[1].Text;
					Order["Description"]=LV.SubItems[4].Text+" : "+LV.SubItems[3].Text;
					Order["Quantity"]=QA.QtyOrdered;
					Order["Price"]=Convert.ToDecimal(QA.PriceFound1);
					// Total is quantity times price, e.g. 3 at 12.50 gives 37.50; Convert.ToInt16
					// throws for a quantity above 32767.
					int Quantity= Convert.ToInt16(Order["Quantity"]);
					decimal Price = Convert.ToDecimal(Order["Price"]);
					Order["Total"]=Quantity*Price;
					// Approved is stored as true only when the text is exactly "Yes".
					Order["Approved"]=LV.SubItems[5].Text.Equals("Yes");
					Order["Side"]=LV.SubItems[2].Text;
					if(LV.Tag.ToString()!="")
					{
						Order["Picture"]=LV.Tag;
					}
					else
					{
						Order["Picture"]="";
					}
					CustAndOrdersPassed.Tables[1].Rows.Add(Order);

				}
				// A form shown with ShowDialog is not disposed when it closes, so it is disposed
				// here.
				QA.Dispose();

			}
        

		}

		/// <summary>
		/// Works like Search_Click, with the same columns and appended results, but matches on
		/// DirectPartNo.
		/// </summary>
		private void buttonSearchDirect_Click(object sender, System.EventArgs e)
		{
			if(txtDirectCode.Text!="")
			{
				if(SearchResult.Columns.Count!=0)
				{
					SearchResult.Columns.Clear();
				}
				SearchResult.Columns.Add("OE Part No",(this.SearchResult.Width-4)*15/100,System.Windows.Forms.HorizontalAlignment.Left);
				SearchResult.Columns.Add("Direct Part No",(this.SearchResult.Width-4)*10/100,System.Windows.Forms.HorizontalAlignment.Left);
				SearchResult.Columns.Add("Side",(this.SearchResult.Width-4)*4/100,System.Windows.Forms.HorizontalAlignment.Left);
				SearchResult.Columns.Add("Description",(this.SearchResult.Width-4)*24/100,System.Windows.Forms.HorizontalAlignment.Left);
				SearchResult.Columns.Add("Model",(this.SearchResult.Width-4)*30/100,System.Windows.Forms.HorizontalAlignment.Left);
				SearchResult.Columns.Add("Approved",(this.SearchResult.Width-4)*8/100,System.Windows.Forms.HorizontalAlignment.Left);

				bool found=false;
				foreach(DataRow dr in SearchTable.Rows)
				{
					if(dr["DirectPartNo"].ToString().ToUpper().Equals(txtDirectCode.Text.ToUpper()))
					{
						found=true;
						ListViewItem LW1 = new ListViewItem(dr["OEPartNo"].ToString());
						LW1.SubItems.Add(dr["DirectPartNo"].ToString());
						LW1.SubItems.Add(dr["Side"].ToString());
						LW1.SubItems.Add(dr["Part Description"].ToString());
						LW1.SubItems.Add(dr["Model"].ToString());
						LW1.SubItems.Add(dr["Approved"].ToString());
						LW1.Tag=dr["picture"].ToString();
						SearchResult.Items.Add(LW1);
					}
				}
				if(found)
				{
					txtDirectCode.Text="";
				}
			}
		}
	}
}
