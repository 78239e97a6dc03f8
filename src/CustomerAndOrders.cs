using System;
using System.Data;

namespace VelvaVik
{
	/// <summary>
	/// The customer's details (Tables[0], one row) and the order lines (Tables[1], Orders),
	/// kept between runs in Orders.xml.
	/// </summary>
	public class CustomerAndOrders : System.Data.DataSet
	{
		public CustomerAndOrders()
		{
			DataTable customer = this.Tables.Add("Customer");
			foreach (string name in new string[] {"CustCode", "CatCode", "Name", "Address1", "Address2", "Town", "PostCode",
				"CustPhone", "CustOrderNo", "ShipToName", "ShipToAddress1", "ShipToAddress2", "ShipToEmail", "ShipToTown",
				"ShipToPostCode", "ShipToPhone", "ExpectedDate"})
				customer.Columns.Add(name, typeof(string));
			customer.Columns.Add("TermsAccepted", typeof(bool));
			customer.Columns.Add("AutoQuery", typeof(bool));
			customer.Columns.Add("OnlineSelect", typeof(bool));

			DataTable orders = this.Tables.Add("Orders");
			orders.Columns.Add("PartNumber", typeof(string));
			orders.Columns.Add("Description", typeof(string));
			orders.Columns.Add("Quantity", typeof(int));
			orders.Columns.Add("Price", typeof(decimal));
			orders.Columns.Add("Total", typeof(decimal));
			orders.Columns.Add("Approved", typeof(bool));
			orders.Columns.Add("Side", typeof(string));
			orders.Columns.Add("Picture", typeof(string));
		}

		/// <summary>
		/// The order lines shown in the basket grid.
		/// </summary>
		public DataTable Orders
		{
			get
			{
				return this.Tables["Orders"];
			}
		}
	}
}
