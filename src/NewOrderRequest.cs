/*
 * A modal dialog that asks for an order number. OrderNumber reads and writes the text box
 * directly, so a value set before ShowDialog appears as the default, and the value read afterwards
 * is what the user left there. UpdateLabelText fills the warning label, which is blank until it is
 * set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace VelvaVik
{
	/// <summary>
	/// Asks for the number of a new order.
	/// </summary>
	public class NewOrderRequest : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelWarning;
		private System.Windows.Forms.Label labelOrderNumber;
		private System.Windows.Forms.TextBox txtOrderNumber;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;

		public NewOrderRequest()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.labelWarning = new System.Windows.Forms.Label();
			this.labelOrderNumber = new System.Windows.Forms.Label();
			this.txtOrderNumber = new System.Windows.Forms.TextBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelWarning
			// 
			this.labelWarning.ForeColor = System.Drawing.Color.DarkRed;
			this.labelWarning.Location = new System.Drawing.Point(12, 12);
			this.labelWarning.Name = "labelWarning";
			this.labelWarning.Size = new System.Drawing.Size(336, 48);
			// 
			// labelOrderNumber
			// 
			this.labelOrderNumber.Location = new System.Drawing.Point(12, 72);
			this.labelOrderNumber.Name = "labelOrderNumber";
			this.labelOrderNumber.Size = new System.Drawing.Size(100, 20);
			this.labelOrderNumber.Text = "Order Number";
			// 
			// txtOrderNumber
			// 
			this.txtOrderNumber.Location = new System.Drawing.Point(120, 72);
			this.txtOrderNumber.Name = "txtOrderNumber";
			this.txtOrderNumber.Size = new System.Drawing.Size(228, 20);
			this.txtOrderNumber.TabIndex = 0;
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(273, 108);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 24);
			this.buttonOK.TabIndex = 1;
			this.buttonOK.Text = "OK";
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(192, 108);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 24);
			this.buttonCancel.TabIndex = 2;
			this.buttonCancel.Text = "Cancel";
			// 
			// NewOrderRequest
			// 
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(360, 144);
			this.Controls.Add(this.labelWarning);
			this.Controls.Add(this.labelOrderNumber);
			this.Controls.Add(this.txtOrderNumber);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "NewOrderRequest";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "New Order";
			this.ResumeLayout(false);
		}

		public string OrderNumber
		{
			get
			{
				return txtOrderNumber.Text;
			}
			set
			{
				txtOrderNumber.Text = value;
			}
		}

		public string UpdateLabelText
		{
			set
			{
				labelWarning.Text = value;
			}
		}
	}
}
