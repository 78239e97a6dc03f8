/*
 * A fixed-size dialog takes a quantity from 1 to 9999 and can check the part's stock and price
 * with the live service as it loads. The caller sets CheckPrice1, CustCode1, CustPassword1 and
 * ItemToFind1 before showing it, and afterwards reads QtyOrdered and PriceFound1. Only a positive
 * price from the service replaces the "0.0" in PriceFound1.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace VelvaVik
{
	/// <summary>
	/// Asks for the quantity of a part; with CheckPrice1 set it first asks the supplier's live
	/// service for the part's stock and price.
	/// </summary>
	public class QuantityAdd : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelQuantity;
		private System.Windows.Forms.NumericUpDown numericQuantity;
		private System.Windows.Forms.Label labelPrice;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;

		public bool CheckPrice1;
		public string CustCode1 = "";
		public string CustPassword1 = "";
		public string ItemToFind1 = "";
		/// <summary>
		/// Callers read this back as the unit price, so every path except a priced answer leaves
		/// "0.0".
		/// </summary>
		public string PriceFound1 = "0.0";

		public QuantityAdd()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.labelQuantity = new System.Windows.Forms.Label();
			this.numericQuantity = new System.Windows.Forms.NumericUpDown();
			this.labelPrice = new System.Windows.Forms.Label();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.numericQuantity)).BeginInit();
			this.SuspendLayout();
			// 
			// labelQuantity
			// 
			this.labelQuantity.Location = new System.Drawing.Point(12, 14);
			this.labelQuantity.Name = "labelQuantity";
			this.labelQuantity.Size = new System.Drawing.Size(80, 20);
			this.labelQuantity.Text = "Quantity";
			// 
			// numericQuantity
			// 
			this.numericQuantity.Location = new System.Drawing.Point(100, 12);
			this.numericQuantity.Maximum = new decimal(new int[] {9999, 0, 0, 0});
			this.numericQuantity.Minimum = new decimal(new int[] {1, 0, 0, 0});
			this.numericQuantity.Name = "numericQuantity";
			this.numericQuantity.Size = new System.Drawing.Size(80, 20);
			this.numericQuantity.TabIndex = 0;
			this.numericQuantity.Value = new decimal(new int[] {1, 0, 0, 0});
			// 
			// labelPrice
			// 
			this.labelPrice.Location = new System.Drawing.Point(12, 44);
			this.labelPrice.Name = "labelPrice";
			this.labelPrice.Size = new System.Drawing.Size(296, 40);
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(233, 92);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 24);
			this.buttonOK.TabIndex = 1;
			this.buttonOK.Text = "OK";
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(152, 92);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 24);
			this.buttonCancel.TabIndex = 2;
			this.buttonCancel.Text = "Cancel";
			// 
			// QuantityAdd
			// 
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(320, 128);
			this.Controls.Add(this.labelQuantity);
			this.Controls.Add(this.numericQuantity);
			this.Controls.Add(this.labelPrice);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "QuantityAdd";
			this.Text = "Quantity To Order";
			this.Load += new System.EventHandler(this.QuantityAdd_Load);
			((System.ComponentModel.ISupportInitialize)(this.numericQuantity)).EndInit();
			this.ResumeLayout(false);
		}

		public int QtyOrdered
		{
			get
			{
				return (int)numericQuantity.Value;
			}
			set
			{
				// NumericUpDown throws on a value outside its Minimum and Maximum, so 0 or 10000
				// fails here.
				numericQuantity.Value = value;
			}
		}

		/// <summary>
		/// Looks up the part's stock and price when asked to; PriceFound1 is the unit price, or
		/// "0.0" when there is none.
		/// </summary>
		private void QuantityAdd_Load(object sender, System.EventArgs e)
		{
			this.Text = "Quantity To Order " + ItemToFind1;
			if (!CheckPrice1)
				return;
			try
			{
				VelvaVik.DirectLiveWeb.DirectService DSer = new VelvaVik.DirectLiveWeb.DirectService();
				DataTable DT = DSer.GetTheData(CustCode1, CustPassword1, ItemToFind1);
				// No row, a DBNull price or a price such as 0 all count as unpriced, and
				// PriceFound1 stays "0.0".
				if (DT.Rows.Count == 0 || DT.Rows[0]["UnitPrice"] == DBNull.Value || System.Convert.ToDecimal(DT.Rows[0]["UnitPrice"]) <= 0)
				{
					labelPrice.Text = "No price available for " + ItemToFind1 + ". Please ring for price.";
					return;
				}
				// The service's text is kept as it is, for example "62.00".
				PriceFound1 = DT.Rows[0]["UnitPrice"].ToString();
				labelPrice.Text = "Stock " + DT.Rows[0]["StockLevel"].ToString() + "  Unit Price " + PriceFound1;
				if (DT.Rows[0]["Certificate"].ToString() != "")
					labelPrice.Text += "  CERTIFIED " + DT.Rows[0]["Certificate"].ToString();
			}
			catch
			{
				// Any failure lands here, an unreachable service included, and PriceFound1 is left
				// unchanged.
				labelPrice.Text = "Price and stock could not be checked. Please ring for price.";
			}
		}
	}
}
