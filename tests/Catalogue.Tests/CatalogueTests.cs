/*
 * These xUnit tests drive the Catalogue form through the Ui helpers. Private controls are read by
 * field name, and menus are clicked by name. The Steps given to Ui.Run name a dialog and the
 * action to take in it, such as setting a quantity and pressing OK. Values are captured inside the
 * run and asserted after it. A new form is opened for each test and every window is closed
 * afterwards. The Collection attribute keeps these tests from running in parallel with one
 * another.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace VelvaVik.Tests
{
	/// <summary>
	/// The catalogue window behind the start's expiry check: browsing, pictures, the order and
	/// the customer's details.
	/// </summary>
	[Collection("Catalogue")]
	public partial class CatalogueTests : IDisposable
	{
		/// <summary>
		/// This is the model node's text, used both for selecting it and in the expected labels.
		/// </summary>
		public const string Model3dr = "Alder 200 (01/00-12/03) 3dr";
		/// <summary>
		/// xUnit builds one instance per test, so each test starts with its own fresh form.
		/// </summary>
		Catalogue form = Ui.OpenCatalogue();

		public void Dispose()
		{
			Ui.CloseAll();
		}

		T Field<T>(string name)
		{
			return Ui.Field<T>(form, name);
		}

		DataTable Orders
		{
			// The order lines take the column order PartNumber, Description, Quantity, Price,
			// Total, Approved, then two strings, the last of which is the picture location.
			get { return Field<CustomerAndOrders>("customerAndOrders1").Orders; }
		}

		DataRow Customer
		{
			// The customer's details are the first row of the first table, for example Name,
			// CustOrderNo, CatCode, OnlineSelect and AutoQuery.
			get { return Field<CustomerAndOrders>("customerAndOrders1").Tables[0].Rows[0]; }
		}

		/// <summary>
		/// Selects a tree node by its path below the catalogue's root, as a click on it does.
		/// </summary>
		TreeNode Select(params string[] path)
		{
			// The path starts below the root, so Select() with no arguments selects the root
			// itself.
			TreeNode node = Field<TreeView>("mainTreeView").Nodes[0];
			foreach (string text in path)
				node = node.Nodes.Cast<TreeNode>().Single(n => n.Text == text);
			// Setting SelectedNode raises the same selection events that a click does.
			Field<TreeView>("mainTreeView").SelectedNode = node;
			return node;
		}

		/// <summary>
		/// Selects the line of the parts list that shows the part number, then waits as a user
		/// does while its picture loads.
		/// </summary>
		void SelectPart(string partNo)
		{
			ListView list = Field<ListView>("catListView");
			// This first wait lets a previous picture load finish before the selection changes.
			WhilePictureLoads();
			// Clearing the selection first leaves exactly one item selected.
			list.SelectedItems.Clear();
			// The part number is in the third column.
			list.Items.Cast<ListViewItem>().Single(i => i.SubItems[2].Text == partNo).Selected = true;
			WhilePictureLoads();
		}

		static void WhilePictureLoads()
		{
			// Messages are pumped for half a second in 20 ms steps, so events queued on the UI
			// thread are handled.
			for (DateTime until = DateTime.Now.AddSeconds(0.5); DateTime.Now < until; System.Threading.Thread.Sleep(20))
				Application.DoEvents();
		}

		string[] ListTexts()
		{
			return Field<ListView>("catListView").Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
		}

		/// <summary>
		/// The price text is handed to the callback, so the test can assert it after Ui.Run
		/// returns.
		/// </summary>
		Step Quantity(int quantity, Action<string> priceText)
		{
			return new Step("QuantityAdd", f =>
			{
				QuantityAdd q = (QuantityAdd)f;
				q.QtyOrdered = quantity;
				priceText(Ui.Field<Label>(f, "labelPrice").Text);
				Ui.Click(f, "buttonOK");
			});
		}

		[Fact]
		public void Browse_TreeListHelpStatusDrillDownAndCollapse()
		{
			Ui.Run(() =>
			{
				TreeView tree = Field<TreeView>("mainTreeView");
				ListView list = Field<ListView>("catListView");
				// The root's list shows the manufacturers.
				Select();
				Assert.Equal(new[] {"Alder Motors", "Brindle Cars", "Corrie Vans"}, ListTexts());
				list.Items[0].Selected = true;
				// Activating a list item drills into the matching tree node.
				Ui.Call(list, "OnItemActivate", EventArgs.Empty);
				Assert.Equal("Alder Motors", tree.SelectedNode.Text);
				Assert.Equal(new[] {"Alder 200", "Alder 400"}, ListTexts());

				Select("Alder Motors", "Alder 200");
				Assert.Equal(new[] {"Alder 200 (01/00-12/03) 3dr", "Alder 200 (01/04-12/06) 5dr"}, ListTexts());
				Select("Alder Motors", "Alder 200", Model3dr);
				// The two mirror glasses are a left and a right part.
				Assert.Equal(new[] {"Door Mirror Glass", "Door Mirror Glass", "Front Wing", "Rear Lamp Lens"}, ListTexts());
				Assert.StartsWith("Left and right mirror glasses differ", Field<TextBox>("textBoxHelp").Text);
				Assert.Equal("Model Selected " + Model3dr, Field<ToolStripStatusLabel>("toolStripStatusLabel1").Text);
				SelectPart("HM1001R");
				// The status text starts with a space.
				Assert.Equal(" Part No. HM1001R Door Mirror Glass", Field<ToolStripStatusLabel>("toolStripStatusLabel1").Text);

				Ui.Click(form, "menuItemCollapseAll");
				Assert.False(tree.Nodes[0].IsExpanded);
			});
		}

		[Fact]
		public void Pictures_ViewPartViewModelSelectAndBasket()
		{
			string[] labels = new string[3];
			string[] locations = new string[3];
			Ui.Run(() =>
			{
				Select("Alder Motors", "Alder 200", Model3dr);
				Assert.Equal("http://www.parts-catalogue.example/images/alder200.jpg", Field<PictureBox>("pictureBox1").ImageLocation);
				SelectPart("HM1002");
				Assert.Equal("http://www.parts-catalogue.example/images/HM1002.jpg", Field<PictureBox>("pictureBox1").ImageLocation);
				Ui.Click(form, "ViewPartListMenu");
				Ui.Click(form, "menuItemShowModelPicture");
				// The picture location goes in the line's last column, which BasketViewPicture
				// shows.
				Orders.Rows.Add("HM2002", "Bonnet", 1, 120m, 120m, true, "", "http://www.parts-catalogue.example/images/HM2002.jpg");
				Field<DataGrid>("dataGrid1").CurrentRowIndex = 0;
				Ui.Click(form, "BasketViewPicture");
				ViewPart[] views = Application.OpenForms.OfType<ViewPart>().ToArray();
				// One window is expected for the part, one for the model and one for the basket
				// line, in the order they opened.
				Assert.Equal(3, views.Length);
				for (int i = 0; i < 3; i++)
				{
					labels[i] = views[i].labelPartDescription.Text;
					locations[i] = views[i].pictureBox1.ImageLocation;
				}
			});
			Assert.Equal("Harbour Motor Part No.: HM1002  " + Model3dr + " Front Wing", labels[0]);
			Assert.Equal("http://www.parts-catalogue.example/images/HM1002.jpg", locations[0]);
			Assert.Equal("Model Selected :" + Model3dr, labels[1]);
			Assert.Equal("http://www.parts-catalogue.example/images/alder200.jpg", locations[1]);
			// The basket label has no space after the colon, unlike the part label.
			Assert.Equal("Harbour Motor Part No.:HM2002 Bonnet", labels[2]);
			Assert.Equal("http://www.parts-catalogue.example/images/HM2002.jpg", locations[2]);
		}

		[Fact]
		public void AddToOrder_TakesQuantityAndLivePrice_AndRemoveOrderLineTakesItOff()
		{
			string priceText = null;
			Ui.Run(() =>
			{
				Select("Alder Motors", "Alder 200", Model3dr);
				SelectPart("HM1002");
				Ui.Click(form, "menuItemAddToOrder");
			}, Quantity(3, t => priceText = t));
			// The service's answer for HM1002 has stock 3, price 62.00 and a certificate.
			Assert.Equal("Stock 3  Unit Price 62.00  CERTIFIED TH-2231", priceText);
			DataRow line = Orders.Rows[0];
			Assert.Equal("HM1002", line["PartNumber"]);
			// Adding from the menu joins the model and the part name with a bare colon.
			Assert.Equal(Model3dr + ":Front Wing", line["Description"]);
			Assert.Equal(3, line["Quantity"]);
			Assert.Equal(62m, line["Price"]);
			// The total is 3 × 62 = 186.
			Assert.Equal(186m, line["Total"]);
			Assert.Equal(true, line["Approved"]);

			Ui.Run(() =>
			{
				Field<DataGrid>("dataGrid1").CurrentRowIndex = 0;
				Ui.Click(form, "RemoveFromBasket");
			});
			Assert.Equal(0, Orders.Rows.Count);

			// Lines of a saved order, read back unchanged, are taken off one after another.
			foreach (string part in new[] {"HM1201", "HM1202", "HM2002"})
				Orders.Rows.Add(part, "Part " + part, 1, 1m, 1m, true, "", "");
			// AcceptChanges marks the rows as unchanged, the way a saved order reads back.
			Orders.AcceptChanges();
			Ui.Run(() =>
			{
				// Removing row 0 twice takes off HM1201 and then HM1202.
				for (int i = 0; i < 2; i++)
				{
					Field<DataGrid>("dataGrid1").CurrentRowIndex = 0;
					Ui.Click(form, "RemoveFromBasket");
				}
			});
			// Select() with no arguments returns only current rows, so rows marked deleted are not
			// counted.
			Assert.Equal(new object[] {"HM2002"}, Orders.Select().Select(r => r["PartNumber"]));
		}

		[Fact]
		public void AddToOrder_NoPriceOrNoAnswer_GivesPriceZeroAndSaysSo()
		{
			string noPrice = null, noAnswer = null;
			Ui.Run(() =>
			{
				Select("Alder Motors", "Alder 200", Model3dr);
				// HM1003 has no price at the live service.
				SelectPart("HM1003");
				Ui.Click(form, "menuItemAddToOrder");
			}, Quantity(2, t => noPrice = t));
			// Port 1 makes the service call fail, so the dialog's catch branch runs. The finally
			// block restores the setting for later tests.
			string old = Ui.SetSetting("DirectLiveWebService", "http://127.0.0.1:1/DirectService.asmx");
			try
			{
				// This reuses the part that is still selected, HM1003.
				Ui.Run(() => Ui.Click(form, "menuItemAddToOrder"), Quantity(1, t => noAnswer = t));
			}
			finally
			{
				Ui.SetSetting("DirectLiveWebService", old);
			}
			Assert.Equal("No price available for HM1003. Please ring for price.", noPrice);
			Assert.Equal("Price and stock could not be checked. Please ring for price.", noAnswer);
			// With no price, both lines get price 0 and total 0.
			Assert.Equal(new object[] {0m, 0m, 0m, 0m}, new[] {Orders.Rows[0]["Price"], Orders.Rows[0]["Total"], Orders.Rows[1]["Price"], Orders.Rows[1]["Total"]});
		}

		[Fact]
		public void OnlinePriceOnSelect_AndAutoCheckOff()
		{
			string priced = null, unpriced = null, afterAutoCheckOff = null;
			Ui.Run(() =>
			{
				// With OnLinePrice on, selecting a part shows its live stock and price in the
				// status bar.
				Ui.Click(form, "OnLinePrice");
				Select("Alder Motors", "Alder 200", Model3dr);
				SelectPart("HM1002");
				priced = Field<ToolStripStatusLabel>("toolStripStatusLabel1").Text;
				SelectPart("HM1003");
				unpriced = Field<ToolStripStatusLabel>("toolStripStatusLabel1").Text;
				// This turns AutoQuery off, so the quantity dialog is not asked to check and its
				// price label stays empty.
				Ui.Click(form, "MnuCheckPrices");
				SelectPart("HM1002");
				Ui.Click(form, "menuItemAddToOrder");
			}, Quantity(1, t => afterAutoCheckOff = t));
			Assert.Equal(" Part No. HM1002 Front Wing ( Current Stock 3 Price 62.00 CERTIFIED TH-2231  )", priced);
			Assert.Equal(" Part No. HM1003 Rear Lamp Lens ( Current Stock 0 Please Ring For Price  )", unpriced);
			Assert.Equal(true, Customer["OnlineSelect"]);
			Assert.Equal(false, Customer["AutoQuery"]);
			Assert.Equal("", afterAutoCheckOff);
			// The line added after that gets price 0.
			Assert.Equal(0m, Orders.Rows[0]["Price"]);
		}

		[Fact]
		public void NewOrder_BlankNumberIsNone_AndDeleteOrderClearsTheLines()
		{
			Ui.Run(() =>
			{
				Orders.Rows.Add("HM1002", "Front Wing", 1, 62m, 62m, true, "", "");
				Ui.Click(form, "MenuNewOrder");
			}, new Step("NewOrderRequest", f =>
			{
				((NewOrderRequest)f).OrderNumber = "";
				Ui.Click(f, "buttonOK");
			}));
			Assert.Equal("None", Customer["CustOrderNo"]);
			Assert.Equal(0, Orders.Rows.Count);

			Ui.Run(() =>
			{
				Orders.Rows.Add("HM1002", "Front Wing", 1, 62m, 62m, true, "", "");
				Ui.Click(form, "MenuDeleteOrder");
			}, Step.Reply("MessageBox", DialogResult.Yes));
			Assert.Equal(0, Orders.Rows.Count);
		}

		[Fact]
		public void EditCustomerDetails_KeepsTheEdit_AndCopyRightNoticeOnlyShows()
		{
			bool cancelShown = true, acceptShown = true;
			Ui.Run(() => Ui.Click(form, "MnuEditCustDetails"), new Step("CustomerDetails", f =>
			{
				// The Cancel button is hidden when the dialog is opened from this menu.
				cancelShown = Ui.Field<Button>(f, "buttonCancel").Visible;
				Ui.Field<TextBox>(f, "txtCustomerName").Text = "Quayside Spares";
				// ValidateChildren runs the text box's validation before OK is clicked.
				f.ValidateChildren();
				Ui.Click(f, "buttonOK");
			}));
			// The first item of the fourth top menu opens the notice with Accept hidden, so it
			// only shows.
			Ui.Run(() => Field<MainMenu>("mainMenu").MenuItems[3].MenuItems[0].PerformClick(), new Step("CopyRight", f =>
			{
				acceptShown = Ui.Field<Button>(f, "buttonAccept").Visible;
				f.Close();
			}));
			Assert.False(cancelShown);
			Assert.Equal("Quayside Spares", Customer["Name"]);
			Assert.False(acceptShown);
		}
	}
}
