/*
 * A fixed, always-on-top dialog lays out eight labelled boxes and binds them to the customer table
 * through GetDataSet. The DateExpires setter, run by the constructor, enables or disables OK by
 * comparing today's date with the expiry date. HideControls turns the same form into an editor
 * whose OK is always enabled. The reorder button passes whatever data set GetDataSet stored to
 * PrintReOrder, so GetDataSet is called before the form is shown.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace VelvaVik
{
	/// <summary>
	/// Start-up authorisation: shows the customer's details and refuses OK once this version of
	/// the catalogue has expired. HideControls makes it the Edit Customer Details form.
	/// </summary>
	public class CustomerDetails : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.TextBox TxtCustomerCode;
		private System.Windows.Forms.TextBox txtCataloguePassword;
		private System.Windows.Forms.TextBox txtCustomerName;
		private System.Windows.Forms.TextBox txtAddress1;
		private System.Windows.Forms.TextBox txtAddress2;
		private System.Windows.Forms.TextBox txtCity;
		private System.Windows.Forms.TextBox txtPostCode;
		private System.Windows.Forms.TextBox txtCustPhone;
		private System.Windows.Forms.Label labelExpiry;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonReOrder;
		private DataSet CustomerData;

		public CustomerDetails(DateTime expiry)
		{
			InitializeComponent();
			// The setter writes to labelExpiry and buttonOK, so it can only run after
			// InitializeComponent has created them.
			DateExpires = expiry;
		}

		/// <summary>
		/// Captions and boxes come from two parallel arrays and are placed 26 pixels apart at y =
		/// 24 + 26i, so the last box (i = 7) sits at 206, inside the 240-high group box.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.TxtCustomerCode = new System.Windows.Forms.TextBox();
			this.txtCataloguePassword = new System.Windows.Forms.TextBox();
			this.txtCustomerName = new System.Windows.Forms.TextBox();
			this.txtAddress1 = new System.Windows.Forms.TextBox();
			this.txtAddress2 = new System.Windows.Forms.TextBox();
			this.txtCity = new System.Windows.Forms.TextBox();
			this.txtPostCode = new System.Windows.Forms.TextBox();
			this.txtCustPhone = new System.Windows.Forms.TextBox();
			this.labelExpiry = new System.Windows.Forms.Label();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonReOrder = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			string[] captions = {"Customer Code", "Catalogue Code", "Name", "Address 1", "Address 2", "Town", "Post Code", "Phone No."};
			TextBox[] boxes = {this.TxtCustomerCode, this.txtCataloguePassword, this.txtCustomerName, this.txtAddress1,
				this.txtAddress2, this.txtCity, this.txtPostCode, this.txtCustPhone};
			for (int i = 0; i < boxes.Length; i++)
			{
				Label caption = new Label();
				caption.Location = new System.Drawing.Point(16, 24 + i * 26);
				caption.Size = new System.Drawing.Size(104, 20);
				caption.Text = captions[i];
				boxes[i].Location = new System.Drawing.Point(128, 24 + i * 26);
				boxes[i].Size = new System.Drawing.Size(200, 20);
				boxes[i].TabIndex = i;
				this.groupBox1.Controls.Add(caption);
				this.groupBox1.Controls.Add(boxes[i]);
			}
			this.txtCataloguePassword.PasswordChar = '*';
			this.groupBox1.Location = new System.Drawing.Point(8, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(344, 240);
			this.groupBox1.Text = "Customer Details";
			// 
			// labelExpiry
			// 
			this.labelExpiry.ForeColor = System.Drawing.Color.DarkRed;
			this.labelExpiry.Location = new System.Drawing.Point(8, 256);
			this.labelExpiry.Name = "labelExpiry";
			this.labelExpiry.Size = new System.Drawing.Size(344, 36);
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(277, 300);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 24);
			this.buttonOK.TabIndex = 10;
			this.buttonOK.Text = "OK";
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(196, 300);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 24);
			this.buttonCancel.TabIndex = 11;
			this.buttonCancel.Text = "Cancel";
			// 
			// buttonReOrder
			// 
			this.buttonReOrder.Location = new System.Drawing.Point(8, 300);
			this.buttonReOrder.Name = "buttonReOrder";
			this.buttonReOrder.Size = new System.Drawing.Size(150, 24);
			this.buttonReOrder.TabIndex = 12;
			this.buttonReOrder.Text = "Order New Catalogue";
			this.buttonReOrder.Click += new System.EventHandler(this.buttonReOrder_Click);
			// 
			// CustomerDetails
			// 
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(360, 334);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.labelExpiry);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonReOrder);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "CustomerDetails";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Customer Details";
			this.TopMost = true;
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Binds the boxes to the customer row, Tables[0], so edits land in it.
		/// </summary>
		public void GetDataSet(DataSet customerAndOrders)
		{
			// Kept for buttonReOrder_Click, which passes it on to PrintReOrder.
			CustomerData = customerAndOrders;
			// Binding to the table rather than to a row shows the table's current row, which is
			// the first row unless the position is moved.
			TxtCustomerCode.DataBindings.Add("Text", CustomerData.Tables[0], "CustCode");
			txtCataloguePassword.DataBindings.Add("Text", CustomerData.Tables[0], "CatCode");
			txtCustomerName.DataBindings.Add("Text", CustomerData.Tables[0], "Name");
			txtAddress1.DataBindings.Add("Text", CustomerData.Tables[0], "Address1");
			txtAddress2.DataBindings.Add("Text", CustomerData.Tables[0], "Address2");
			txtCity.DataBindings.Add("Text", CustomerData.Tables[0], "Town");
			txtPostCode.DataBindings.Add("Text", CustomerData.Tables[0], "PostCode");
			txtCustPhone.DataBindings.Add("Text", CustomerData.Tables[0], "CustPhone");
		}

		/// <summary>
		/// The last day on which this version may be used; after it OK stays disabled.
		/// </summary>
		public DateTime DateExpires
		{
			set
			{
				// Only the dates are compared, so the expiry day itself still counts as valid. For
				// an expiry of 10/03, OK is enabled on 10/03 and disabled on 11/03.
				if (DateTime.Now.Date > value.Date)
				{
					labelExpiry.Text = "This version of the catalogue expired on " + value.ToString("dd/MM/yyyy") +
						". Please order the new catalogue.";
					buttonOK.Enabled = false;
				}
				else
				{
					labelExpiry.Text = "This version of the catalogue expires on " + value.ToString("dd/MM/yyyy");
					buttonOK.Enabled = true;
				}
			}
		}

		/// <summary>
		/// Makes the form the menu's edit form: OK only closes it.
		/// </summary>
		public void HideControls()
		{
			buttonCancel.Visible = false;
			labelExpiry.Visible = false;
			// Re-enables OK even when the expiry check disabled it, so the details can still be
			// edited after expiry.
			buttonOK.Enabled = true;
		}

		private void buttonReOrder_Click(object sender, System.EventArgs e)
		{
			PrintReOrder reOrder = new PrintReOrder(CustomerData);
			reOrder.ShowDialog();
		}
	}
}
