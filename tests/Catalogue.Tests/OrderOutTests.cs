/*
 * More tests on the same catalogue form cover the parts search and the order sent out. The order
 * is sent by FTP and read back from a folder, and it is printed after the customer details are
 * verified. The catalogue and the order's pictures are printed as well. Page counts come from
 * Ui.Pages on each dialog's PrintDocument. Settings changed for a failure case are restored in
 * finally blocks, so later tests see the normal hosts.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace VelvaVik.Tests
{
	/// <summary>
	/// Searching for parts, and the order sent out: transmitted by FTP and printed, with the
	/// catalogue and the order's pictures printed too.
	/// </summary>
	public partial class CatalogueTests
	{
		/// <summary>
		/// Transmitted order files are read back from this folder.
		/// </summary>
		const string FtpFolder = "/tmp/catalogue-ftp/catalogue";

		[Fact]
		public void SearchForPartByNumber_FindsAddsViewsAndClears()
		{
			int byOe = 0, afterMiss = 0, byPartNo = 0, afterClearNonSelected = 0, afterClearAll = -1;
			string missText = null, viewLabel = null, priceText = null;
			Ui.Run(() => Ui.Click(form, "SearchOEPart"), new Step("OESearch", f =>
			{
				ListView results = Ui.Field<ListView>(f, "SearchResult");
				TextBox oe = Ui.Field<TextBox>(f, "OEPartNo");
				// An OE number with a suffix finds 2 parts.
				oe.Text = "8149.al";
				Ui.Click(f, "Search");
				byOe = results.Items.Count;
				// A search that finds nothing leaves the earlier 2 results and the typed text as
				// they are.
				oe.Text = "8149";
				Ui.Click(f, "Search");
				afterMiss = results.Items.Count;
				missText = oe.Text;
				// A lower-case direct code still matches HM1002, adding one result to make 3.
				Ui.Field<TextBox>(f, "txtDirectCode").Text = "hm1002";
				Ui.Click(f, "buttonSearchDirect");
				byPartNo = results.Items.Count;

				// In the search results the part number is in the second column.
				ListViewItem wing = results.Items.Cast<ListViewItem>().Single(i => i.SubItems[1].Text == "HM1002");
				wing.Selected = true;
				// Adding to the basket opens the quantity dialog, which the Quantity step answers
				// with 2.
				Ui.Click(f, "MenuAddToBasket");
				Ui.Click(f, "buttonView");
				viewLabel = Application.OpenForms.OfType<ViewPart>().Single().labelPartDescription.Text;
				// ClearList removes the unchecked results and keeps the 1 checked result.
				wing.Checked = true;
				Ui.Click(f, "ClearList");
				afterClearNonSelected = results.Items.Count;
				Ui.Click(f, "buttonClearAll");
				// Clear all removes the columns too, so the sum is 0. It starts at -1 so that a
				// step that never ran fails.
				afterClearAll = results.Items.Count + results.Columns.Count;
				f.Close();
			}), Quantity(2, t => priceText = t));

			Assert.Equal(new[] {2, 2, 3, 1, 0}, new[] {byOe, afterMiss, byPartNo, afterClearNonSelected, afterClearAll});
			Assert.Equal("8149", missText);
			Assert.Equal("Direct Part No.: HM1002  " + Model3dr + " : Front Wing", viewLabel);
			Assert.StartsWith("Stock 3", priceText);
			DataRow line = Orders.Rows[0];
			// The total is 2 × 62 = 124. The search adds the description with " : ", unlike the
			// ":" used by the menu.
			Assert.Equal(new object[] {"HM1002", Model3dr + " : Front Wing", 2, 62m, 124m, true},
				new[] {line["PartNumber"], line["Description"], line["Quantity"], line["Price"], line["Total"], line["Approved"]});
		}

		/// <summary>
		/// The details that VerifyDetails asks for, all but the customer's name.
		/// </summary>
		void FillDetailsButName()
		{
			// The customer name is left blank, so VerifyDetails opens with OK disabled.
			Customer["CustOrderNo"] = "PO-1234";
			foreach (string column in new[] {"ShipToName", "ShipToAddress1", "ShipToTown", "ShipToPostCode", "ShipToPhone"})
				Customer[column] = "Quay " + column;
			Customer["Name"] = "";
			Orders.Rows.Add("HM1002", "Front Wing", 2, 62m, 124m, true, "", "");
		}

		[Fact]
		public void TransmitOrder_VerifiesDetails_SendsTheMaskedOrder_AndDeletesTheLinesOnYes()
		{
			// Earlier runs' files are removed, so Single finds only this run's file.
			foreach (string old in Directory.GetFiles(FtpFolder, "HM0001 *"))
				File.Delete(old);
			bool okOnLoad = true, okWithoutAddress = true, okWhenFilled = false;
			string sentMessage = null;
			FillDetailsButName();
			Ui.Run(() => Ui.Click(form, "mnuTransmit"),
				new Step("VerifyDetails", f =>
				{
					okOnLoad = Ui.Field<Button>(f, "btnOK").Enabled;
					Ui.Field<TextBox>(f, "txtCustomerName").Text = "Harbour Motor Factors";
					// A blank first address line disables OK again.
					Ui.Field<TextBox>(f, "txtAddress1").Text = "";
					f.ValidateChildren();
					okWithoutAddress = Ui.Field<Button>(f, "btnOK").Enabled;
					Ui.Field<TextBox>(f, "txtAddress1").Text = "1 Quay Street";
					f.ValidateChildren();
					okWhenFilled = Ui.Field<Button>(f, "btnOK").Enabled;
					Ui.Click(f, "btnOK");
				}),
				new Step("MessageBox", f =>
				{
					sentMessage = Ui.MessageText(f);
					f.DialogResult = DialogResult.OK;
				}),
				Step.Reply("MessageBox", DialogResult.Yes));

			Assert.False(okOnLoad);
			Assert.False(okWithoutAddress);
			Assert.True(okWhenFilled);
			string sent = Directory.GetFiles(FtpFolder, "HM0001 *").Single();
			// The reference number is the sent file's name without its extension.
			Assert.Equal("File Transfer OK\nFile Reference No : " + Path.GetFileNameWithoutExtension(sent), sentMessage);
			string xml = File.ReadAllText(sent);
			// The catalogue code is masked in the sent file while the customer keeps the real one.
			Assert.Contains("<CatCode>*******</CatCode>", xml);
			Assert.Contains("<PartNumber>HM1002</PartNumber>", xml);
			Assert.Equal("HARBOUR", Customer["CatCode"]);
			Assert.Equal(0, Orders.Rows.Count);
			Assert.Equal("", Customer["CustOrderNo"]);
		}

		[Fact]
		public void TransmitOrder_NoServer_SaysFailedAndKeepsTheOrder()
		{
			string message = null;
			FillDetailsButName();
			Customer["Name"] = "Harbour Motor Factors";
			// Port 1 makes the FTP transfer fail, and the order is then kept.
			string old = Ui.SetSetting("OrderFtpHost", "127.0.0.1:1");
			try
			{
				Ui.Run(() => Ui.Click(form, "mnuTransmit"),
					new Step("VerifyDetails", f => Ui.Click(f, "btnOK")),
					new Step("MessageBox", f =>
					{
						message = Ui.MessageText(f);
						f.DialogResult = DialogResult.OK;
					}));
			}
			finally
			{
				Ui.SetSetting("OrderFtpHost", old);
			}
			Assert.StartsWith("Failed..", message);
			Assert.Equal(1, Orders.Rows.Count);
			Assert.Equal("HARBOUR", Customer["CatCode"]);
		}

		[Fact]
		public void PrintOrderForFaxing_AfterVerifyDetails_TakesASecondPageForLongOrders()
		{
			int shortOrder = 0, longOrder = 0;
			FillDetailsButName();
			Customer["Name"] = "Harbour Motor Factors";
			Ui.Run(() => Ui.Click(form, "mnuPrintOrder"),
				new Step("VerifyDetails", f => Ui.Click(f, "btnOK")),
				new Step("PrintOrder", f =>
				{
					PrintDocument document = Ui.Field<PrintDocument>(f, "printOrderDocument");
					shortOrder = Ui.Pages(document);
					// Sixty more lines push the order onto a second page, counted again on the
					// same document.
					for (int i = 0; i < 60; i++)
						Orders.Rows.Add("HM1201", "Tailgate Strut", 1, 9.99m, 9.99m, true, "", "");
					longOrder = Ui.Pages(document);
					f.Close();
				}));
			Assert.Equal(1, shortOrder);
			Assert.Equal(2, longOrder);
		}

		[Fact]
		public void PrintCatalogue_TicksAManufacturersModels_PairsLeftAndRight_AndPreviews()
		{
			bool[] ticked = null;
			bool otherTicked = true;
			string[] rows = null;
			int pages = 0;
			float pictureShape = 0;
			Ui.Run(() => Ui.Click(form, "MenuPrintCatalogue"), new Step("ManufacturerList", f =>
			{
				TreeNode[] manufacturers = Ui.Field<TreeView>(f, "treeView1").Nodes[0].Nodes.Cast<TreeNode>().ToArray();
				// Ticking a manufacturer ticks its models and their children, 5 nodes in all.
				manufacturers[0].Checked = true;
				ticked = manufacturers[0].Nodes.Cast<TreeNode>().SelectMany(m => new[] {m}.Concat(m.Nodes.Cast<TreeNode>())).Select(n => n.Checked).ToArray();
				otherTicked = manufacturers[1].Nodes[0].Nodes[0].Checked;
				// The 3 door model now ends with a left part that has no right one after it.
				((Catalogue.Model)manufacturers[0].Nodes[0].Nodes[0].Tag).Parts.Add(
					new Catalogue.PartsList {PartNumber = "HM1004L", Side = "L", Description = "Sill Cover"});
				((ManufacturerList)f).PreparePrint();
				// Each row joins the left, unsided and right part numbers with "|", so a left and
				// right pair shares one row.
				rows = Ui.Field<PrintCatalogue>(f, "printCatalogue1").CatTable.Rows.Cast<PrintCatalogue.CatTableRow>()
					.Select(r => r.PartNoLeft + "|" + r.PartNoNone + "|" + r.PartNoRight + " " + r.ModelType).ToArray();
				PrintDocument document = Ui.Field<PrintDocument>(f, "printDocument1");
				pages = Ui.Pages(document);
				// The last picture on page 1, below a heading: the grey 300x200 Unavailable.jpg.
				Bitmap page = (Bitmap)((PreviewPrintController)document.PrintController).GetPreviewPageInfo()[0].Image;
				// Grey here means a red value between 200 and 240.
				Func<int, int, bool> grey = (x, y) => page.GetPixel(x, y).R > 200 && page.GetPixel(x, y).R < 240;
				int column = page.Width / 6;
				// The scan finds the lowest grey pixel in a column a sixth of the way across, then
				// counts the grey run above it to get the height.
				int bottom = Enumerable.Range(0, page.Height).Last(y => grey(column, y));
				int height = Enumerable.Range(0, bottom).Reverse().TakeWhile(y => grey(column, y)).Count() + 1;
				// The grey width at mid-height is divided by the height. A 300x200 picture gives
				// 1.5 when the printed picture keeps that shape.
				pictureShape = (float)Enumerable.Range(0, page.Width).Count(x => grey(x, bottom - height / 2)) / height;
				f.Close();
			}));
			Assert.Equal(new[] {true, true, true, true, true}, ticked);
			Assert.False(otherTicked);
			Assert.Equal(new[] {"HM1001L||HM1001R", "|HM1002|", "|HM1003|", "HM1004L||", "HM1101L||HM1101R", "|HM1201|", "|HM1202|"},
				rows.Select(r => r.Split(' ')[0]));
			Assert.EndsWith(CatalogueTests.Model3dr, rows[3]);
			Assert.Equal(2, pages);
			Assert.InRange(pictureShape, 1.4f, 1.6f);
		}

		[Fact]
		public void PrintOrderPictures_SixToAPage_WithUnavailableForAMissingPicture()
		{
			int pages = 0;
			Ui.Run(() =>
			{
				// There are seven lines, one of which has no picture. At six to a page they take 2
				// pages.
				foreach (string part in new[] {"HM1001L", "HM1001R", "HM1002", "HM1003", "HM1201", "HM2002", "missing"})
					Orders.Rows.Add(part, "Part " + part, 1, 1m, 1m, true, "", "http://www.parts-catalogue.example/images/" + part + ".jpg");
				Ui.Click(form, "MenuPrintOrderPictures");
			}, new Step("PrintOrderPictures", f =>
			{
				pages = Ui.Pages(Ui.Field<PrintDocument>(f, "printDocument1"));
				f.Close();
			}));
			Assert.Equal(2, pages);
		}
	}
}
