/*
 * Tests the program's start and exit by running Catalogue.exe itself and answering its forms
 * through Ui.Run. StartRun, shared by the Catalogue collection, does one full start and records
 * what each form showed, so two of the tests only assert on those fields. The other tests restore
 * the shipped Orders.xml or open a catalogue window directly, then read the data file back through
 * Saved.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace VelvaVik.Tests
{
	/// <summary>
	/// The program's real start, run once before every other test: it leaves Catalogue.exe as
	/// the entry assembly that the program reads its resources through. The terms are accepted,
	/// Order New Catalogue is previewed from the customer details, and Cancel ends the program.
	/// </summary>
	public class StartRun
	{
		public bool OkEnabled;
		public string ExpiryNotice;
		public string ReOrderName;
		public int ReOrderPages;
		public bool TermsSaved;

		public StartRun()
		{
			// The data file's folder may not exist yet, and copying the shipped Orders.xml over
			// the data file gives the start a known customer row.
			Directory.CreateDirectory(Path.GetDirectoryName(Ui.DataFile));
			File.Copy(Ui.ShippedOrders, Ui.DataFile, true);
			Ui.Run(() => AppDomain.CurrentDomain.ExecuteAssembly(Ui.Program),
				Step.Reply("CopyRight", DialogResult.OK),
				new Step("CustomerDetails", f =>
				{
					OkEnabled = Ui.Field<Button>(f, "buttonOK").Enabled;
					ExpiryNotice = Ui.Field<Label>(f, "labelExpiry").Text;
					// The form this click shows is answered by the next step, since Ui.Run keeps
					// its timer going while this answer waits.
					Ui.Click(f, "buttonReOrder");
					Ui.Click(f, "buttonCancel");
				}),
				new Step("PrintReOrder", f =>
				{
					ReOrderName = Ui.Field<TextBox>(f, "txtCustomerName").Text;
					Ui.Click(f, "cmdPrintPreview");
					f.Close();
				}),
				new Step("PrintPreviewDialog", f =>
				{
					ReOrderPages = Ui.Pages(((PrintPreviewDialog)f).Document);
					f.Close();
				}));
			// Read from the file after the program has ended, so this checks what was saved rather
			// than what a form held.
			TermsSaved = (bool)StartTests.Saved().Tables[0].Rows[0]["TermsAccepted"];
		}
	}

	[CollectionDefinition("Catalogue")]
	public class CatalogueCollection : ICollectionFixture<StartRun>
	{
	}

	[Collection("Catalogue")]
	public class StartTests : IDisposable
	{
		StartRun start;

		public StartTests(StartRun start)
		{
			this.start = start;
		}

		public void Dispose()
		{
			// Runs after each test, so a window one test leaves open cannot be matched by a step
			// of the next.
			Ui.CloseAll();
		}

		/// <summary>
		/// The data file as the program last saved it.
		/// </summary>
		public static CustomerAndOrders Saved()
		{
			CustomerAndOrders saved = new CustomerAndOrders();
			saved.ReadXml(Ui.DataFile);
			return saved;
		}

		[Fact]
		public void Start_AfterTheTerms_RefusesTheExpiredVersionAndCancelEndsIt()
		{
			Assert.False(start.OkEnabled);
			Assert.Contains("expired on 31/12/2010", start.ExpiryNotice);
			Assert.True(start.TermsSaved);
		}

		[Fact]
		public void OrderNewCatalogue_FromTheCustomerDetails_PreviewsTheLetter()
		{
			Assert.Equal("Harbour Motor Factors", start.ReOrderName);
			Assert.Equal(1, start.ReOrderPages);
		}

		[Fact]
		public void Start_DeclineTheTerms_EndsBeforeTheCustomerDetails()
		{
			// Restored so that the terms accepted during the fixture's start do not carry into
			// this run.
			File.Copy(Ui.ShippedOrders, Ui.DataFile, true);
			Ui.Run(() => AppDomain.CurrentDomain.ExecuteAssembly(Ui.Program),
				Step.Reply("CopyRight", DialogResult.Cancel),
				Step.NotShown("CustomerDetails"));
			Assert.False((bool)Saved().Tables[0].Rows[0]["TermsAccepted"]);
		}

		[Fact]
		public void Exit_SavesTheOrder_AndTheNextStartReadsItBack()
		{
			// This window skips the expiry check that disables OK at the start, so Exit can be
			// reached.
			Catalogue form = Ui.OpenCatalogue();
			Ui.Run(() =>
			{
				CustomerAndOrders data = Ui.Field<CustomerAndOrders>(form, "customerAndOrders1");
				data.Tables[0].Rows[0]["Name"] = "Quayside Spares";
				// The Total of 124 is 2 × 62 entered directly; the test checks that it survives
				// the save, not that it is computed.
				data.Orders.Rows.Add("HM1002", "Front Wing", 2, 62m, 124m, true, "", "");
				// Exit ends the program's message loop, as it does in the running program.
				form.BeginInvoke((MethodInvoker)(() => Ui.Click(form, "ExitClicked")));
				Application.Run(form);
			});
			string shownName = null;
			// A second real start, which reads the data file that Exit wrote.
			Ui.Run(() => AppDomain.CurrentDomain.ExecuteAssembly(Ui.Program),
				Step.Reply("CopyRight", DialogResult.OK),
				new Step("CustomerDetails", f =>
				{
					shownName = Ui.Field<TextBox>(f, "txtCustomerName").Text;
					Ui.Click(f, "buttonCancel");
				}));
			Assert.Equal("Quayside Spares", shownName);
			CustomerAndOrders saved = Saved();
			Assert.Equal("HM1002", saved.Orders.Rows[0]["PartNumber"]);
			Assert.Equal(124m, saved.Orders.Rows[0]["Total"]);
		}
	}
}
