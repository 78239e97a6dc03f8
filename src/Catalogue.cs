/*
 * Drives a Windows Forms parts catalogue. On Load it reads the saved customer and order data set
 * from Orders.xml, may ask for the terms to be accepted, then shows a customer-details dialog, and
 * builds the tree from an embedded XML resource only if that dialog returns OK. Tree nodes carry a
 * Tag, either a string level name or a Model, and that Tag decides what the list view, picture box
 * and status bar show; each Model holds its PartsList entries. Chosen parts become order lines in
 * table 1 of customerAndOrders1, next to the single customer-settings row in table 0. The data set
 * is written back on close and exit, and it can be printed or uploaded by FTP. An OE-reference
 * table filled while loading feeds the part-number search.
 */
namespace VelvaVik
{
	using System;
	using System.Drawing;
	using System.IO;
		using System.Security.AccessControl;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Xml;
	using System.Reflection;
	using System.Data;

	/// <summary>
	/// Catalogue is the Main User interface for the "Franchise" Parts Catalogue.  It controls most of the logic for the Catalogue',
	/// including Authorisation, tree display, panel display of the various elements and the order basket
	/// </summary>
	public class Catalogue : System.Windows.Forms.Form
	{
		#region Variables...

		/// <summary>
		/// Only indices 0 to 3 are used below; the tree's default ImageIndex is 0, so any node
		/// created without an index shows the manufacturer image.
		/// </summary>
		private const int MANIMAGE = 0;			// Image index to the small manufacturer image,
		// used on the tree and listview panels
		private const int MODELIMAGE = 1;			// Image index to the small model image,
		// used on the tree and listview panels
		private const int MODELTYPEIMAGE = 2;		// Image index to the small type of model image,
		// used on the tree and listview panels
		private const int PARTIMAGE = 3;			// Image index to the small parts image,
		// used on the tree and listview panels
		private DataSet onLineHelp = new DataSet();	// Dataset to Hold the Help file
		/// <summary>
		/// PopulateTree loads its schema from the embedded Stock.xsd, and GetPartsList needs its
		/// table 0 to exist, so the schema has to be read before any part is parsed.
		/// </summary>
		private DataSet StockUpdate = new DataSet();	// Data set that records the items that require updating from the Online Access
		private DataSet OELookup = new DataSet();	// Dataset to hold the attempt o look up the part number via an OENumber
		/// <summary>
		/// CustomerDetails receives this value twice, in its constructor and through DateExpires,
		/// both at start-up and when the customer details are edited.
		/// </summary>
		public DateTime Expiry =  new DateTime(2010,12,31);
					//Date of expiry of this version
		public string PictureDataPath = "\\BRARIMEX Ltd\\Harbour Motor Catalogue\\Pictures\\";
		/// <summary>
		/// Appended straight to the common application data folder path to find Orders.xml and
		/// OrderOut.xml; the leading backslash is what joins the two.
		/// </summary>
		public string DataPath = "\\BRARIMEX Ltd\\Harbour Motor Catalogue\\";


		/// <summary>
		/// One catalogue part, filled by GetPartsList from the attributes of a Description element.
		/// Every field is text, so OePart and Approved are compared with "Yes", and OERef is turned
		/// into a count only when the OE references are read.
		/// </summary>
		public class PartsList
		{
			public string PartNumber;			// Part Number within the Catalogue
			public string Description;			// Complete Description of the part
			public string Side;					// Fitment Side as a variable description
			public string Year;					// Year of Manufacture as opposed to year of Manufacture
			public string Approved;				// Is this part approved
			public string OePart;				// Is this part the OE part
			public string PictureFileName;		// Filename for the part picture
			/// <summary>
			/// GetPartsList always sets this to "0.0"; an order line takes its price from the
			/// quantity dialog instead.
			/// </summary>
			public string Price;				// Part initial Price
			public string GuidePrice;			// Urged Guide Price
			/// <summary>
			/// getOeRefs parses this with Convert.ToInt16 as the number of reference attributes to
			/// read, so a non-numeric value throws there.
			/// </summary>
			public string OERef;				// OEReferences count
			public override String ToString()
			{
				return Description;				// default response for the object as a String
			}
		}

		/// <summary>
		/// Stored as the Tag of a model tree node and of the matching list items. The handlers tell
		/// a model from the higher levels, which have string tags, by the Tag's runtime type.
		/// </summary>
		public class Model
		{
				public string modelSpec;			// The Complete Model Description
				/// <summary>
				/// Filled in PopulateTree in the order the Description elements follow their Model
				/// element; the list view then re-sorts the items ascending by description.
				/// </summary>
				public ArrayList Parts;				// An array containing all the available parts for the model
				public override string ToString()
				{
					return modelSpec;				// Default response of the model
				}
				/// <summary>
				/// An empty string means there is no picture, and every viewer checks for "" before
				/// it sets ImageLocation.
				/// </summary>
				public string ModelPicture="";			// Filename for the model picture
		}
		private System.Windows.Forms.Panel topPanel;					// The Top Panel of the Catalogue Form
		private System.Windows.Forms.ListView catListView;				// List used to display categories and parts
		private System.Windows.Forms.ImageList imageList;				// Image list used for both tree and listview, 
		private System.Windows.Forms.ContextMenu PartsListContextMenu;	// ContextMenu to catListView used to display menu options
		private System.Windows.Forms.MainMenu mainMenu;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.ContextMenu MainTreeContext;
		private System.Windows.Forms.MenuItem menuItemCollapseAll;
		private System.Windows.Forms.MenuItem menuItemAddToOrder;
		private System.Windows.Forms.ContextMenu ContextBasket;
		private System.Windows.Forms.MenuItem RemoveFromBasket;
		private System.Windows.Forms.MenuItem BasketViewPicture;
		private System.Windows.Forms.MenuItem ExitClicked;
		private VelvaVik.CustomerAndOrders customerAndOrders1;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem MenuPrintOrder;
		private System.Windows.Forms.MenuItem MenuDeleteOrder;
		private System.Windows.Forms.MenuItem MenuNewOrder;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MenuItem menuItem7;
		private System.Windows.Forms.MenuItem mnuPrintOrder;
		private System.Windows.Forms.MenuItem mnuTransmit;
		private System.Windows.Forms.MenuItem menuChangeOrderNo;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem menuItem8;
		private System.Windows.Forms.MenuItem MenuPrintOrderPictures;
		private System.Windows.Forms.MenuItem menuItem10;
		private System.Windows.Forms.MenuItem ViewPartListMenu;
		private System.Windows.Forms.MenuItem SearchOEPart;
		private System.Windows.Forms.ImageList ButtonimageList;
		private System.Windows.Forms.ImageList imageListManufacturer;
		private System.Windows.Forms.MenuItem MenuEditShowBuy;
		private System.Windows.Forms.MenuItem menuItemShowModelPicture;
		private System.Windows.Forms.MenuItem PartViewModelPicture;
		private System.Windows.Forms.MenuItem menuItemPartSeparator;
		private System.Windows.Forms.MenuItem MenuPrintCatalogue;
		/// <summary>
		/// PopulateTree gives it a three-column primary key (OEPartNo, DirectPartNo, Model). One OE
		/// number can map to several parts and models, but an exact repeated triple is rejected on
		/// Rows.Add. SearchForOEPartNo passes it to OESearch.
		/// </summary>
		private DataTable OEtable = new DataTable("OERef");
		private System.Windows.Forms.TreeView mainTreeView;
		private System.Windows.Forms.DataGrid dataGrid1;
		private System.Windows.Forms.DataGridTableStyle OrderBasketStyle;
		private System.Windows.Forms.DataGridTextBoxColumn ColPartNo;
		private System.Windows.Forms.DataGridTextBoxColumn ColSide;
		private System.Windows.Forms.DataGridTextBoxColumn ColDescription;
		private System.Windows.Forms.DataGridTextBoxColumn ColQuantity;
		private System.Windows.Forms.DataGridTextBoxColumn ColPrice;
		private System.Windows.Forms.DataGridTextBoxColumn ColTotal;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.SplitContainer splitContainer2;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.TextBox textBoxHelp;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
		private System.Windows.Forms.DataGridBoolColumn ColApproved;
		private System.Windows.Forms.MenuItem MnuCheckPrices;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem11;
		private System.Windows.Forms.MenuItem MnuEditCustDetails;
		private System.Windows.Forms.MenuItem menuItem12;
		private System.Windows.Forms.MenuItem menuItem13;
		private System.Windows.Forms.MenuItem OnLinePrice;
		DataSet CatalogueOutput = new DataSet();
		/// <summary>
		/// getOeRefs adds one for each reference attribute it visits, whether or not the row is
		/// accepted.
		/// </summary>
		private int CountEntries;
		#endregion

		/// <summary>
		/// Only builds the controls. The catalogue data is loaded later by AuthoriseOnLoad, which
		/// runs on the Load event.
		/// </summary>
		public Catalogue()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components owns the image lists and the main menu created with it. disposing is
			// false on the finalizer path, where managed objects must not be touched.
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Catalogue));
			System.Windows.Forms.MenuItem HelpCopyRight;
			this.topPanel = new System.Windows.Forms.Panel();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.mainTreeView = new System.Windows.Forms.TreeView();
			this.MainTreeContext = new System.Windows.Forms.ContextMenu();
			this.menuItemCollapseAll = new System.Windows.Forms.MenuItem();
			this.menuItemShowModelPicture = new System.Windows.Forms.MenuItem();
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.catListView = new System.Windows.Forms.ListView();
			this.PartsListContextMenu = new System.Windows.Forms.ContextMenu();
			this.ViewPartListMenu = new System.Windows.Forms.MenuItem();
			this.menuItemAddToOrder = new System.Windows.Forms.MenuItem();
			this.menuItemPartSeparator = new System.Windows.Forms.MenuItem();
			this.PartViewModelPicture = new System.Windows.Forms.MenuItem();
			this.textBoxHelp = new System.Windows.Forms.TextBox();
			this.ButtonimageList = new System.Windows.Forms.ImageList(this.components);
			this.mainMenu = new System.Windows.Forms.MainMenu(this.components);
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.MenuPrintOrder = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.ExitClicked = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.menuChangeOrderNo = new System.Windows.Forms.MenuItem();
			this.MenuEditShowBuy = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.MenuNewOrder = new System.Windows.Forms.MenuItem();
			this.MenuPrintOrderPictures = new System.Windows.Forms.MenuItem();
			this.MenuPrintCatalogue = new System.Windows.Forms.MenuItem();
			this.menuItem12 = new System.Windows.Forms.MenuItem();
			this.SearchOEPart = new System.Windows.Forms.MenuItem();
			this.menuItem11 = new System.Windows.Forms.MenuItem();
			this.mnuTransmit = new System.Windows.Forms.MenuItem();
			this.menuItem8 = new System.Windows.Forms.MenuItem();
			this.mnuPrintOrder = new System.Windows.Forms.MenuItem();
			this.MenuDeleteOrder = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.OnLinePrice = new System.Windows.Forms.MenuItem();
			this.MnuCheckPrices = new System.Windows.Forms.MenuItem();
			this.menuItem10 = new System.Windows.Forms.MenuItem();
			this.MnuEditCustDetails = new System.Windows.Forms.MenuItem();
			this.menuItem13 = new System.Windows.Forms.MenuItem();
			this.ContextBasket = new System.Windows.Forms.ContextMenu();
			this.BasketViewPicture = new System.Windows.Forms.MenuItem();
			this.RemoveFromBasket = new System.Windows.Forms.MenuItem();
			this.imageListManufacturer = new System.Windows.Forms.ImageList(this.components);
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
			this.splitContainer2 = new System.Windows.Forms.SplitContainer();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.dataGrid1 = new System.Windows.Forms.DataGrid();
			this.customerAndOrders1 = new VelvaVik.CustomerAndOrders();
			this.OrderBasketStyle = new System.Windows.Forms.DataGridTableStyle();
			this.ColPartNo = new System.Windows.Forms.DataGridTextBoxColumn();
			this.ColSide = new System.Windows.Forms.DataGridTextBoxColumn();
			this.ColApproved = new System.Windows.Forms.DataGridBoolColumn();
			this.ColDescription = new System.Windows.Forms.DataGridTextBoxColumn();
			this.ColQuantity = new System.Windows.Forms.DataGridTextBoxColumn();
			this.ColPrice = new System.Windows.Forms.DataGridTextBoxColumn();
			this.ColTotal = new System.Windows.Forms.DataGridTextBoxColumn();
			this.splitter1 = new System.Windows.Forms.Splitter();
			HelpCopyRight = new System.Windows.Forms.MenuItem();
			this.topPanel.SuspendLayout();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.statusStrip1.SuspendLayout();
			this.splitContainer2.Panel1.SuspendLayout();
			this.splitContainer2.Panel2.SuspendLayout();
			this.splitContainer2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.customerAndOrders1)).BeginInit();
			this.SuspendLayout();
			// 
			// menuItem13
			// 
			this.menuItem13.Index = 3;
			this.menuItem13.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            HelpCopyRight});
			this.menuItem13.Text = "Terms";
			// 
			// HelpCopyRight
			// 
			HelpCopyRight.Index = 0;
			HelpCopyRight.Text = "CopyRight Notice";
			HelpCopyRight.Click += new System.EventHandler(this.mnuViewCopyright_Click);
			// 
			// topPanel
			// 
			this.topPanel.Controls.Add(this.splitContainer1);
			this.topPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.topPanel.Location = new System.Drawing.Point(8, 8);
			this.topPanel.Name = "topPanel";
			this.topPanel.Size = new System.Drawing.Size(876, 323);
			this.topPanel.TabIndex = 0;
			// 
			// splitContainer1
			// 
			this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.Location = new System.Drawing.Point(0, 0);
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.mainTreeView);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.catListView);
			this.splitContainer1.Size = new System.Drawing.Size(876, 323);
			this.splitContainer1.SplitterDistance = 275;
			this.splitContainer1.TabIndex = 0;
			this.splitContainer1.TabStop = false;
			// 
			// mainTreeView
			// 
			this.mainTreeView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.mainTreeView.BackColor = System.Drawing.SystemColors.Window;
			this.mainTreeView.ContextMenu = this.MainTreeContext;
			this.mainTreeView.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
			this.mainTreeView.ImageIndex = 0;
			this.mainTreeView.ImageList = this.imageList;
			this.mainTreeView.Location = new System.Drawing.Point(4, -1);
			this.mainTreeView.Name = "mainTreeView";
			this.mainTreeView.SelectedImageIndex = 0;
			this.mainTreeView.Size = new System.Drawing.Size(272, 323);
			this.mainTreeView.Sorted = true;
			this.mainTreeView.TabIndex = 1;
			this.mainTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.catTreeSelect);
			// 
			// MainTreeContext
			// 
			this.MainTreeContext.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemCollapseAll,
            this.menuItemShowModelPicture});
			this.MainTreeContext.Popup += new System.EventHandler(this.MainTreeContext_Popup);
			// 
			// menuItemCollapseAll
			// 
			this.menuItemCollapseAll.Index = 0;
			this.menuItemCollapseAll.Text = "Collapse All";
			this.menuItemCollapseAll.Click += new System.EventHandler(this.menuItemCollapseAll_Click);
			// 
			// menuItemShowModelPicture
			// 
			this.menuItemShowModelPicture.Index = 1;
			this.menuItemShowModelPicture.Text = "View Model Picture";
			this.menuItemShowModelPicture.Click += new System.EventHandler(this.menuItemShowModelPicture_Click);
			// 
			// imageList
			// 
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList.Images.SetKeyName(0, "Folder-3-X10-4.ico");
			this.imageList.Images.SetKeyName(1, "Folder-3-X10-4.ico");
			this.imageList.Images.SetKeyName(2, "Folder-3-X10-4.ico");
			this.imageList.Images.SetKeyName(3, "Folder-3-X10-4.ico");
			this.imageList.Images.SetKeyName(4, "Folder-3-X10-4.ico");
			this.imageList.Images.SetKeyName(5, "Folder-3-X10-4.ico");
			// 
			// catListView
			// 
			this.catListView.AllowColumnReorder = true;
			this.catListView.BackColor = System.Drawing.SystemColors.Window;
			this.catListView.ContextMenu = this.PartsListContextMenu;
			this.catListView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.catListView.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
			this.catListView.FullRowSelect = true;
			this.catListView.GridLines = true;
			this.catListView.HideSelection = false;
			this.catListView.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.catListView.Location = new System.Drawing.Point(0, 0);
			this.catListView.MultiSelect = false;
			this.catListView.Name = "catListView";
			this.catListView.Size = new System.Drawing.Size(595, 321);
			this.catListView.SmallImageList = this.imageList;
			this.catListView.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.catListView.TabIndex = 2;
			this.catListView.UseCompatibleStateImageBehavior = false;
			this.catListView.View = System.Windows.Forms.View.Details;
			this.catListView.ItemActivate += new System.EventHandler(this.ActivateItemLine);
			this.catListView.Enter += new System.EventHandler(this.EnterUpdatePicture);
			this.catListView.SelectedIndexChanged += new System.EventHandler(this.EnterUpdatePicture);
			// 
			// PartsListContextMenu
			// 
			this.PartsListContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.ViewPartListMenu,
            this.menuItemAddToOrder,
            this.menuItemPartSeparator,
            this.PartViewModelPicture});
			// 
			// ViewPartListMenu
			// 
			this.ViewPartListMenu.Index = 0;
			this.ViewPartListMenu.Text = "View Part";
			this.ViewPartListMenu.Click += new System.EventHandler(this.ViewPartListMenu_Click);
			// 
			// menuItemAddToOrder
			// 
			this.menuItemAddToOrder.Index = 1;
			this.menuItemAddToOrder.Text = "Add To Order";
			this.menuItemAddToOrder.Click += new System.EventHandler(this.AddPartToBasket);
			// 
			// menuItemPartSeparator
			// 
			this.menuItemPartSeparator.Index = 2;
			this.menuItemPartSeparator.Text = "-";
			// 
			// PartViewModelPicture
			// 
			this.PartViewModelPicture.Index = 3;
			this.PartViewModelPicture.Text = "View Model ";
			this.PartViewModelPicture.Click += new System.EventHandler(this.PartViewModelPicture_Click);
			// 
			// textBoxHelp
			// 
			this.textBoxHelp.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
			this.textBoxHelp.Font = new System.Drawing.Font("Arial", 9.75F);
			this.textBoxHelp.ForeColor = System.Drawing.SystemColors.WindowText;
			this.textBoxHelp.Location = new System.Drawing.Point(191, -98);
			this.textBoxHelp.Multiline = true;
			this.textBoxHelp.Name = "textBoxHelp";
			this.textBoxHelp.ReadOnly = true;
			this.textBoxHelp.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBoxHelp.Size = new System.Drawing.Size(465, 74);
			this.textBoxHelp.TabIndex = 0;
			this.textBoxHelp.Text = "Model Type Help";
			// 
			// ButtonimageList
			// 
			this.ButtonimageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ButtonimageList.ImageStream")));
			this.ButtonimageList.TransparentColor = System.Drawing.Color.Transparent;
			this.ButtonimageList.Images.SetKeyName(0, "");
			this.ButtonimageList.Images.SetKeyName(1, "");
			this.ButtonimageList.Images.SetKeyName(2, "");
			this.ButtonimageList.Images.SetKeyName(3, "");
			this.ButtonimageList.Images.SetKeyName(4, "");
			this.ButtonimageList.Images.SetKeyName(5, "");
			this.ButtonimageList.Images.SetKeyName(6, "");
			this.ButtonimageList.Images.SetKeyName(7, "");
			// 
			// mainMenu
			// 
			this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem2,
            this.menuItem3,
            this.menuItem7,
            this.menuItem13});
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 0;
			this.menuItem2.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.MenuPrintOrder,
            this.menuItem4,
            this.ExitClicked});
			this.menuItem2.Text = "File";
			// 
			// MenuPrintOrder
			// 
			this.MenuPrintOrder.Index = 0;
			this.MenuPrintOrder.Text = "Print Order";
			this.MenuPrintOrder.Visible = false;
			this.MenuPrintOrder.Click += new System.EventHandler(this.ShowExternalPrint_Click);
			// 
			// menuItem4
			// 
			this.menuItem4.Index = 1;
			this.menuItem4.Text = "-";
			// 
			// ExitClicked
			// 
			this.ExitClicked.Index = 2;
			this.ExitClicked.Text = "E&xit";
			this.ExitClicked.Click += new System.EventHandler(this.ExitClicked_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 1;
			this.menuItem3.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuChangeOrderNo,
            this.MenuEditShowBuy});
			this.menuItem3.Text = "Edit";
			this.menuItem3.Visible = false;
			// 
			// menuChangeOrderNo
			// 
			this.menuChangeOrderNo.Index = 0;
			this.menuChangeOrderNo.Text = "Change Order Number";
			this.menuChangeOrderNo.Visible = false;
			this.menuChangeOrderNo.Click += new System.EventHandler(this.ChangeOrderNumber);
			// 
			// MenuEditShowBuy
			// 
			this.MenuEditShowBuy.Index = 1;
			this.MenuEditShowBuy.Text = "Show Cost Price";
			this.MenuEditShowBuy.Visible = false;
			this.MenuEditShowBuy.Click += new System.EventHandler(this.MenuEditShowBuy_Click);
			// 
			// menuItem7
			// 
			this.menuItem7.Index = 2;
			this.menuItem7.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.MenuNewOrder,
            this.MenuPrintOrderPictures,
            this.MenuPrintCatalogue,
            this.menuItem12,
            this.SearchOEPart,
            this.menuItem11,
            this.mnuTransmit,
            this.menuItem8,
            this.mnuPrintOrder,
            this.MenuDeleteOrder,
            this.menuItem1,
            this.OnLinePrice,
            this.MnuCheckPrices,
            this.menuItem10,
            this.MnuEditCustDetails});
			this.menuItem7.Text = "Your Order";
			// 
			// MenuNewOrder
			// 
			this.MenuNewOrder.Index = 0;
			this.MenuNewOrder.Text = "New Order";
			this.MenuNewOrder.Click += new System.EventHandler(this.NewOrderClicked);
			// 
			// MenuPrintOrderPictures
			// 
			this.MenuPrintOrderPictures.Index = 1;
			this.MenuPrintOrderPictures.Text = "Print Order Pictures";
			this.MenuPrintOrderPictures.Visible = false;
			this.MenuPrintOrderPictures.Click += new System.EventHandler(this.mnuPrintOrderPictures_Click);
			// 
			// MenuPrintCatalogue
			// 
			this.MenuPrintCatalogue.Index = 2;
			this.MenuPrintCatalogue.Text = "Print Catalogue";
			this.MenuPrintCatalogue.Visible = false;
			this.MenuPrintCatalogue.Click += new System.EventHandler(this.MenuPrintCatalogue_Click);
			// 
			// menuItem12
			// 
			this.menuItem12.Index = 3;
			this.menuItem12.Text = "-";
			// 
			// SearchOEPart
			// 
			this.SearchOEPart.Index = 4;
			this.SearchOEPart.Text = "Search For Part By Number";
			this.SearchOEPart.Click += new System.EventHandler(this.SearchForOEPartNo);
			// 
			// menuItem11
			// 
			this.menuItem11.Index = 5;
			this.menuItem11.Text = "-";
			// 
			// mnuTransmit
			// 
			this.mnuTransmit.Index = 6;
			this.mnuTransmit.Text = "Transmit Order Over Internet";
			this.mnuTransmit.Click += new System.EventHandler(this.SendByFTP);
			// 
			// menuItem8
			// 
			this.menuItem8.Index = 7;
			this.menuItem8.Text = "Cancel Transmitted Order";
			this.menuItem8.Visible = false;
			// 
			// mnuPrintOrder
			// 
			this.mnuPrintOrder.Index = 8;
			this.mnuPrintOrder.Text = "Print Order For Faxing";
			this.mnuPrintOrder.Click += new System.EventHandler(this.ShowExternalPrint_Click);
			// 
			// MenuDeleteOrder
			// 
			this.MenuDeleteOrder.Index = 9;
			this.MenuDeleteOrder.Text = "Delete Order";
			this.MenuDeleteOrder.Click += new System.EventHandler(this.DeleteOrderClicked);
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 10;
			this.menuItem1.Text = "-";
			// 
			// OnLinePrice
			// 
			this.OnLinePrice.Index = 11;
			this.OnLinePrice.Text = "Online Price and Stock Level on Select";
			this.OnLinePrice.Click += new System.EventHandler(this.OnLinePrice_Click);
			// 
			// MnuCheckPrices
			// 
			this.MnuCheckPrices.Checked = true;
			this.MnuCheckPrices.Index = 12;
			this.MnuCheckPrices.Text = "AutoCheck Prices On Add To Order";
			this.MnuCheckPrices.Click += new System.EventHandler(this.MnuCheckPrices_Click);
			// 
			// menuItem10
			// 
			this.menuItem10.Index = 13;
			this.menuItem10.Text = "-";
			// 
			// MnuEditCustDetails
			// 
			this.MnuEditCustDetails.Index = 14;
			this.MnuEditCustDetails.Text = "Edit Customer Details";
			this.MnuEditCustDetails.Click += new System.EventHandler(this.MnuEditCustDetails_Click);
			// 
			// ContextBasket
			// 
			this.ContextBasket.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.BasketViewPicture,
            this.RemoveFromBasket});
			this.ContextBasket.Popup += new System.EventHandler(this.ContextBasket_Popup);
			// 
			// BasketViewPicture
			// 
			this.BasketViewPicture.Index = 0;
			this.BasketViewPicture.Text = "View Part";
			this.BasketViewPicture.Click += new System.EventHandler(this.BasketViewItemPicture);
			// 
			// RemoveFromBasket
			// 
			this.RemoveFromBasket.Index = 1;
			this.RemoveFromBasket.Text = "Remove Order Line";
			this.RemoveFromBasket.Click += new System.EventHandler(this.RemoveItemFromBasket);
			// 
			// imageListManufacturer
			// 
			this.imageListManufacturer.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListManufacturer.ImageStream")));
			this.imageListManufacturer.TransparentColor = System.Drawing.Color.Transparent;
			this.imageListManufacturer.Images.SetKeyName(0, "");
			this.imageListManufacturer.Images.SetKeyName(1, "");
			this.imageListManufacturer.Images.SetKeyName(2, "");
			this.imageListManufacturer.Images.SetKeyName(3, "");
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
			this.statusStrip1.Location = new System.Drawing.Point(8, 394);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(876, 22);
			this.statusStrip1.TabIndex = 8;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// toolStripStatusLabel1
			// 
			this.toolStripStatusLabel1.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
			this.toolStripStatusLabel1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripStatusLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
			this.toolStripStatusLabel1.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
			this.toolStripStatusLabel1.Size = new System.Drawing.Size(861, 17);
			this.toolStripStatusLabel1.Spring = true;
			this.toolStripStatusLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// splitContainer2
			// 
			this.splitContainer2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer2.Location = new System.Drawing.Point(8, 331);
			this.splitContainer2.Name = "splitContainer2";
			// 
			// splitContainer2.Panel1
			// 
			this.splitContainer2.Panel1.Controls.Add(this.pictureBox1);
			this.splitContainer2.Panel1.Controls.Add(this.textBoxHelp);
			// 
			// splitContainer2.Panel2
			// 
			this.splitContainer2.Panel2.Controls.Add(this.dataGrid1);
			this.splitContainer2.Size = new System.Drawing.Size(876, 63);
			this.splitContainer2.SplitterDistance = 469;
			this.splitContainer2.TabIndex = 0;
			this.splitContainer2.TabStop = false;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pictureBox1.ErrorImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.ErrorImage")));
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.InitialImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.InitialImage")));
			this.pictureBox1.Location = new System.Drawing.Point(0, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(467, 61);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			// 
			// dataGrid1
			// 
			this.dataGrid1.AlternatingBackColor = System.Drawing.Color.GhostWhite;
			this.dataGrid1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.dataGrid1.BackColor = System.Drawing.Color.GhostWhite;
			this.dataGrid1.BackgroundColor = System.Drawing.Color.Lavender;
			this.dataGrid1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.dataGrid1.CaptionBackColor = System.Drawing.Color.RoyalBlue;
			this.dataGrid1.CaptionForeColor = System.Drawing.Color.White;
			this.dataGrid1.CaptionText = "Your Order";
			this.dataGrid1.CausesValidation = false;
			this.dataGrid1.ContextMenu = this.ContextBasket;
			this.dataGrid1.DataMember = "";
			this.dataGrid1.DataSource = this.customerAndOrders1.Orders;
			this.dataGrid1.Font = new System.Drawing.Font("Tahoma", 8F);
			this.dataGrid1.ForeColor = System.Drawing.Color.MidnightBlue;
			this.dataGrid1.GridLineColor = System.Drawing.Color.RoyalBlue;
			this.dataGrid1.HeaderBackColor = System.Drawing.Color.MidnightBlue;
			this.dataGrid1.HeaderFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.dataGrid1.HeaderForeColor = System.Drawing.Color.Lavender;
			this.dataGrid1.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.dataGrid1.LinkColor = System.Drawing.Color.Teal;
			this.dataGrid1.Location = new System.Drawing.Point(0, 13);
			this.dataGrid1.Name = "dataGrid1";
			this.dataGrid1.ParentRowsBackColor = System.Drawing.Color.Lavender;
			this.dataGrid1.ParentRowsForeColor = System.Drawing.Color.MidnightBlue;
			this.dataGrid1.ReadOnly = true;
			this.dataGrid1.SelectionBackColor = System.Drawing.Color.Teal;
			this.dataGrid1.SelectionForeColor = System.Drawing.Color.PaleGreen;
			this.dataGrid1.Size = new System.Drawing.Size(393, 45);
			this.dataGrid1.TabIndex = 3;
			this.dataGrid1.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.OrderBasketStyle});
			this.dataGrid1.TabStop = false;
			this.dataGrid1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dataGrid1_MouseClick);
			this.dataGrid1.Click += new System.EventHandler(this.datagridClick);
			this.dataGrid1.CurrentCellChanged += new System.EventHandler(this.dataGrid1_CurrentCellChanged);
			// 
			// customerAndOrders1
			// 
			this.customerAndOrders1.DataSetName = "CustomerAndOrders";
			this.customerAndOrders1.Locale = new System.Globalization.CultureInfo("en-GB");
			this.customerAndOrders1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			// 
			// OrderBasketStyle
			// 
			this.OrderBasketStyle.DataGrid = this.dataGrid1;
			this.OrderBasketStyle.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.ColPartNo,
            this.ColSide,
            this.ColApproved,
            this.ColDescription,
            this.ColQuantity,
            this.ColPrice,
            this.ColTotal});
			this.OrderBasketStyle.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.OrderBasketStyle.MappingName = "Orders";
			this.OrderBasketStyle.ReadOnly = true;
			// 
			// ColPartNo
			// 
			this.ColPartNo.Format = "";
			this.ColPartNo.FormatInfo = null;
			this.ColPartNo.HeaderText = "Part No";
			this.ColPartNo.MappingName = "PartNumber";
			this.ColPartNo.ReadOnly = true;
			this.ColPartNo.Width = 75;
			// 
			// ColSide
			// 
			this.ColSide.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.ColSide.Format = "";
			this.ColSide.FormatInfo = null;
			this.ColSide.HeaderText = "Side";
			this.ColSide.MappingName = "Side";
			this.ColSide.ReadOnly = true;
			this.ColSide.Width = 35;
			// 
			// ColApproved
			// 
			this.ColApproved.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.ColApproved.HeaderText = "Appr";
			this.ColApproved.MappingName = "Approved";
			this.ColApproved.Width = 35;
			// 
			// ColDescription
			// 
			this.ColDescription.Format = "";
			this.ColDescription.FormatInfo = null;
			this.ColDescription.HeaderText = "Description";
			this.ColDescription.MappingName = "Description";
			this.ColDescription.ReadOnly = true;
			this.ColDescription.Width = 300;
			// 
			// ColQuantity
			// 
			this.ColQuantity.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.ColQuantity.Format = "";
			this.ColQuantity.FormatInfo = null;
			this.ColQuantity.HeaderText = "Qty";
			this.ColQuantity.MappingName = "Quantity";
			this.ColQuantity.ReadOnly = true;
			this.ColQuantity.Width = 35;
			// 
			// ColPrice
			// 
			this.ColPrice.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.ColPrice.Format = "";
			this.ColPrice.FormatInfo = null;
			this.ColPrice.HeaderText = "Unit Price";
			this.ColPrice.MappingName = "Price";
			this.ColPrice.ReadOnly = true;
			this.ColPrice.Width = 60;
			// 
			// ColTotal
			// 
			this.ColTotal.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.ColTotal.Format = "";
			this.ColTotal.FormatInfo = null;
			this.ColTotal.HeaderText = "Total";
			this.ColTotal.MappingName = "Total";
			this.ColTotal.ReadOnly = true;
			this.ColTotal.Width = 60;
			// 
			// splitter1
			// 
			this.splitter1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
			this.splitter1.Location = new System.Drawing.Point(8, 331);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(876, 12);
			this.splitter1.TabIndex = 1;
			this.splitter1.TabStop = false;
			// 
			// Catalogue
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(10, 23);
			this.ClientSize = new System.Drawing.Size(892, 424);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.splitContainer2);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.topPanel);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Menu = this.mainMenu;
			this.Name = "Catalogue";
			this.Padding = new System.Windows.Forms.Padding(8);
			this.Text = "Harbour Motor Parts Catalogue";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.AuthoriseOnLoad);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.ClosingSaveOrder);
			this.topPanel.ResumeLayout(false);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.splitContainer2.Panel1.ResumeLayout(false);
			this.splitContainer2.Panel1.PerformLayout();
			this.splitContainer2.Panel2.ResumeLayout(false);
			this.splitContainer2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.customerAndOrders1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// The Main entry point for the application
		/// </summary>
		[STAThread]
		static void Main()
		{
			// Running the form raises Load, so authorisation and tree loading happen before the
			// form is first shown.
			Application.Run(new Catalogue());
		}

		/// <summary>
		/// Opens the embedded catalogue Xml resource ready for reading
		/// </summary>
		private XmlTextReader initialiseXmlReader()
		{
			// Reads the catalogue XML embedded in the entry assembly. Whitespace nodes are
			// dropped, and MoveToContent places the reader on the root element before getNodeType
			// starts reading.
			XmlTextReader reader = new XmlTextReader(
				Assembly.GetEntryAssembly().GetManifestResourceStream("VelvaVik.DirectCat.xml"));
			reader.WhitespaceHandling = WhitespaceHandling.None;
			reader.MoveToContent();
			return reader;
		}

		/// <summary>
		/// Populates the tree, based upon Xml data read from the embedded resource
		/// </summary>
		private void PopulateTree(Object sender, System.EventArgs e)
		{
			// Add the Helpfile Schema to the onLineHelp dataset
			onLineHelp.ReadXmlSchema(Assembly.
				GetEntryAssembly().GetManifestResourceStream("VelvaVik.HELP.xsd"));
			// Both schemas must be in place before parsing. Model help goes into table 0 of
			// onLineHelp, which displayParts searches with Rows.Find, so the schema must define a
			// primary key. GetPartsList creates rows from table 0 of StockUpdate.
			StockUpdate.ReadXmlSchema(Assembly.
				GetEntryAssembly().GetManifestResourceStream("VelvaVik.Stock.xsd"));
			// Instantiate the Lookup
			DataColumn[] PrimaryKeyColumns = new DataColumn[3];

			// Building the OEtable columns here means PopulateTree can run once per form: a second
			// run would add columns with names the table already holds, which DataTable rejects.
			DataColumn myDataColumn = new DataColumn();
			myDataColumn.DataType = System.Type.GetType("System.String");
			myDataColumn.ColumnName = "OEPartNo";
			OEtable.Columns.Add(myDataColumn);
			PrimaryKeyColumns[0] = myDataColumn;

			myDataColumn = new DataColumn();
			myDataColumn.DataType = System.Type.GetType("System.String");
			myDataColumn.ColumnName = "DirectPartNo";
			OEtable.Columns.Add(myDataColumn);
			PrimaryKeyColumns[1] = myDataColumn;

			myDataColumn = new DataColumn();
			myDataColumn.DataType = System.Type.GetType("System.String");
			myDataColumn.ColumnName = "Model";
			OEtable.Columns.Add(myDataColumn);
			PrimaryKeyColumns[2] = myDataColumn;

			// Only the first three columns form the key. Description, picture, side and approval
			// are copied along with each row so the search can show them.
			OEtable.PrimaryKey = PrimaryKeyColumns;

			myDataColumn = new DataColumn();
			myDataColumn.DataType = System.Type.GetType("System.String");
			myDataColumn.ColumnName = "Part Description";
			OEtable.Columns.Add(myDataColumn);

			myDataColumn = new DataColumn();
			myDataColumn.DataType = System.Type.GetType("System.String");
			myDataColumn.ColumnName = "Picture";
			OEtable.Columns.Add(myDataColumn);

			myDataColumn = new DataColumn();
			myDataColumn.DataType = System.Type.GetType("System.String");
			myDataColumn.ColumnName = "Side";
			OEtable.Columns.Add(myDataColumn);

			myDataColumn = new DataColumn();
			myDataColumn.DataType = System.Type.GetType("System.String");
			myDataColumn.ColumnName = "Approved";
			OEtable.Columns.Add(myDataColumn);

			// The splash screen stays up during the parse and shows each manufacturer name as it
			// is read.
			SplashScreen sp = new SplashScreen();
			sp.Show();
			// The root's "Catalogue" tag makes updateListView list the manufacturers when the root
			// is selected.
			TreeNode allMans = new TreeNode("Franchise", MANIMAGE,MANIMAGE);
			allMans.Tag = "Catalogue";
			mainTreeView.Nodes.Add(allMans);
			// The XML is read as a flat stream, so each element is hung under the latest parent of
			// the level above. A Man_Code must therefore come before its Model_Code elements, and
			// a Model_Code before its Model elements, or the Add calls meet a null node.
			TreeNode man=null, modelType=null,modelYears=null;
			Model modelNode=new Model();
			modelNode.Parts = new ArrayList();
			PartsList partsNode = new PartsList();
			XmlTextReader reader = initialiseXmlReader();
			Categories nodeType;
			// Ends at the end of input, or at the first attributed element whose name is not
			// recognised. OENode results fall through every branch and are skipped.
			while ((nodeType = getNodeType(reader)) != Categories.Empty)
			{
				if (nodeType == Categories.Man)
				{
					string manName = getManName(reader);
					man = new TreeNode(manName, MANIMAGE, MANIMAGE);
					man.Tag = "Manufacturer";
					try 
					{ 
						// Attribute 1 of Man_Code is the logo file name, which is joined to a
						// fixed image URL base. If the attribute is missing, MoveToAttribute(int)
						// throws and the catch restores the plain "Manufacturer" tag.
						reader.MoveToAttribute(1);
						string logoPath = "http://www.parts-catalogue.example/images/"+reader.Value;
						// When this succeeds, the Tag becomes the logo location and no longer
						// "Manufacturer". updateListView then reaches its default branch, which
						// also lists model types, and catTreeSelect loads the Tag as a logo.
						if (logoPath.Length != 0)
							man.Tag = logoPath.ToString();
						else 
						{
							logoPath = "DirectLogo.bmp";
							if (logoPath.Length != 0)
								man.Tag = logoPath[0].ToString();
							else
								man.Tag = "";
						}
					}
					catch 
					{
						man.Tag ="Manufacturer";
					}
					allMans.Nodes.Add(man);
					// The loop runs on the UI thread and does not pump messages, so Update and
					// Activate repaint the splash screen by hand.
					sp.UpdateLoadLabel = manName;
					sp.Update();
					sp.Activate();
				}
				else if (nodeType == Categories.ModelType)
				{
					string modelCodeName = getModelCodeName(reader);
					modelType = new TreeNode(modelCodeName, MODELTYPEIMAGE, MODELTYPEIMAGE);
					modelType.Tag = "ModelType";
					man.Nodes.Add(modelType);
				}
				else if (nodeType == Categories.Model)
				{
					// getModelName returns a new Model, and each earlier Model stays referenced by
					// its own tree node. Description elements read before the first Model go to
					// the placeholder created above, which no node holds.
					modelNode = getModelName(reader);
					modelYears = new TreeNode(modelNode.ToString(), MODELIMAGE, MODELIMAGE);
					modelType.Nodes.Add(modelYears);
					modelNode.Parts = new ArrayList();
					modelYears.Tag = modelNode;
					// Add help file to the onLine Help Table
					string HelpString = GetHelp(reader);
					if (HelpString != "")
					{
						DataRow MyRow = onLineHelp.Tables[0].NewRow();
						MyRow["Version"] = modelYears.Text.ToString();
						MyRow["HelpText"] = HelpString;
						try
						{
							onLineHelp.Tables[0].Rows.Add(MyRow);
						}
						catch
						{

						}
					}
				}
				else if (nodeType == Categories.Parts)
				{
					// GetPartsList leaves the reader on an attribute. ReadStartElement first
					// returns to the Description element and then moves past its start tag, so
					// getOeRefs reads the attributes of the node that follows it.
					partsNode = GetPartsList(reader);
					modelNode.Parts.Add(partsNode);
					reader.ReadStartElement();
					getOeRefs(reader,partsNode,modelNode);
				}
			}
			reader.Close();
			sp.Close();
			// AuthoriseOnLoad hid the form before the dialogs, so it has to be shown again here.
			Show();
			mainTreeView.Focus();
			// Row 0 of table 0 holds the customer settings. The two menu checks are restored from
			// its AutoQuery and OnlineSelect text, and Convert.ToBoolean throws unless that text
			// is a Boolean string.
			MnuCheckPrices.Checked = System.Convert.ToBoolean(customerAndOrders1.Tables[0].Rows[0]["AutoQuery"].ToString());
			OnLinePrice.Checked = System.Convert.ToBoolean(customerAndOrders1.Tables[0].Rows[0]["OnlineSelect"].ToString());
		}

		/// <summary>
		/// returns the attribute 0, which should be the Manufacturer Name
		/// </summary>
		private string getManName(XmlTextReader reader)
		{
			// Each reader helper checks the element name and throws on a mismatch, then reads by
			// attribute position. The reader is left on that attribute, and the next Read
			// continues after its owning element.
			if (!reader.Name.Equals("Man_Code")) throw new Exception("Wrong Data Type");
			reader.MoveToAttribute(0);
			return reader.Value;
		}

		/// <summary>
		/// Reads the OEReferences of a part into the lookup table that links each OE reference
		/// back to the catalogue part number
		/// </summary>
		/// <returns>always true</returns>
		private bool getOeRefs(XmlTextReader reader, PartsList parts, Model modelParts)
		{
			// OERef is parsed on every pass. With "3" the loop reads attributes 0, 1 and 2 of the
			// current node and makes one lookup row each. If the count exceeds the node's
			// attributes, MoveToAttribute throws outside the try, and the exception leaves
			// PopulateTree.
			for (int i = 0; i < System.Convert.ToInt16(parts.OERef) ; i++)
			{
				reader.MoveToAttribute(i);
				CountEntries++;
				try 
				{
					DataRow row = OEtable.NewRow();
					row["OEPartNo"]=reader.Value.ToString();
					row["DirectPartNo"]=parts.PartNumber;
					row["Part Description"]=parts.Description;
					row["Model"]=modelParts;
					row["Picture"]=parts.PictureFileName;
					row["Side"]=parts.Side;
					row["Approved"]=parts.Approved;

					// A repeated key triple makes Rows.Add throw; the empty catch skips only that
					// reference and the loop carries on.
					OEtable.Rows.Add(row);
				}
				catch{}

			}
			return true;
		}

		/// <summary>
		/// Gets the attributes of the Model Code from the Xml
		/// </summary>
		private string getModelCodeName(XmlTextReader reader)
		{
			// Attribute 0 of Model_Code becomes the text of the model-type node.
			if (!reader.Name.Equals("Model_Code"))
				throw new Exception("Wrong Data Type");
			reader.MoveToAttribute(0);
			return reader.Value;
		}

		/// <summary>
		/// Returns the Node model string - i.e. 206 (01/00-12/00) SW5 
		/// </summary>
		private Model getModelName(XmlTextReader reader)
		{
			Model model = new Model();
			if (!reader.Name.Equals("Model"))
				throw new Exception("Wrong Data Type");

			// Attribute 0 is the model description. It becomes the node text, the key for the help
			// lookup, and the prefix of order-line descriptions.
			reader.MoveToAttribute(0);
			model.modelSpec = reader.Value;
			try
			{
				// Attribute 2 is the model picture name. If it is missing, the throw lands in the
				// catch and leaves ModelPicture empty, which every viewer reads as no picture.
				reader.MoveToAttribute(2);
				string modelPicture = "http://www.parts-catalogue.example/images/"+reader.Value;
				if (modelPicture.Length != 0)
					model.ModelPicture = modelPicture.ToString();
				else
					model.ModelPicture = "";
			}
			catch
			{
				model.ModelPicture = "";
			}
			return model;
		}

		/// <summary>
		/// Gets the attributes of the help line for each model
		/// </summary>
		private string GetHelp(XmlTextReader reader)
		{
			// MoveToAttribute(int) throws when the element has fewer than two attributes, and
			// PopulateTree does not catch this, so each Model element needs a help attribute, even
			// an empty one.
			reader.MoveToAttribute(1);
			return reader.Value.ToString();
		}

		/// <summary>
		/// Returns the part list collection of a given instance. Retrieves all the sub elements that are required to
		/// populate the parts panel area View
		/// </summary>
		private PartsList GetPartsList(XmlTextReader reader)
		{
			PartsList theParts = new PartsList();
			if (!reader.Name.Equals("Description"))
				throw new Exception("Wrong Data Type");
			// Attributes are read by position: description, part number, side, year, OE flag,
			// approval and reference count, in that order. An element with fewer than seven
			// attributes throws.
			reader.MoveToAttribute(0);
			theParts.Description=reader.Value;
			reader.MoveToAttribute(1);
			theParts.PartNumber=reader.Value;
			reader.MoveToAttribute(2);
			theParts.Side=reader.Value;
			reader.MoveToAttribute(3);
			theParts.Year=reader.Value;
			reader.MoveToAttribute(4);
			theParts.OePart=reader.Value;
			reader.MoveToAttribute(5);
			theParts.Approved=reader.Value;
			reader.MoveToAttribute(6);
			theParts.OERef=reader.Value;
			// Every part starts at "0.0"; the price that is actually ordered comes from the
			// quantity dialog.
			theParts.Price="0.0";
			try
			{
				// The picture location is built only from the part number plus ".jpg". Whether
				// that image exists is found out only when a picture box or viewer loads it.
				string ImageFileName = "http://www.parts-catalogue.example/images/"+theParts.PartNumber+".jpg";
				if (ImageFileName.Length != 0)
					theParts.PictureFileName = ImageFileName;
				else
				{
					ImageFileName = "DirectLogo.bmp";
					if (ImageFileName.Length != 0)
						theParts.PictureFileName = ImageFileName.ToString();
				}
			}
			catch
			{}
			// Find out whether presently present
			DataRow MyRow = StockUpdate.Tables[0].NewRow();
			MyRow["ItemNo"] = theParts.PartNumber;
			return theParts;
		}

		/// <summary>
		/// uses different methods of Xml Navigation renage from a simple .Read of XmlReader to using
		/// the .Attributes colllection, but , this XmlTextReader provides extensive movement
		/// capability, so we have used XmlTextReader despite its seemingly more complex
		/// navigation capability.
		/// basically, this method will use a handler over Xml to the next node that needs has attributes,
		/// and therefore needs dealing with by a higher class.
		/// </summary>
		private Categories getNodeType(XmlTextReader reader)
		{
			// Reads at least one node, then keeps reading until it reaches a node that has
			// attributes, so end tags, text and attribute-less wrapper elements are passed over.
			// If the input runs out inside the loop, the reader's name is no longer one of the
			// listed names, and Empty is returned.
			if (reader.Read())
			{
				while (!reader.HasAttributes)
				{
					if (!reader.Read())
						break;
				}
				switch (reader.Name)
				{
					case "Man_Code": return Categories.Man;
					case "Model_Code": return Categories.ModelType;
					case "Model": return Categories.Model;
					case "Description": return Categories.Parts;
					// OENode is recognised here, but PopulateTree has no branch for it, so such
					// nodes are passed over.
					case "OENode":return Categories.OENode;
					default: return Categories.Empty;
				}
			}
			return Categories.Empty;

		}

		#region DisplayItems

		/// <summary>
		/// Displays the items in a manufacturer for listview
		/// </summary>
		private void displayManufacturer(TreeNode node)
		{
			textBoxHelp.Clear();
			textBoxHelp.Update();
			// Clear on a ListView removes its columns as well as its items, so each display method
			// adds its own header, sized to the control's width less 4 pixels.
			catListView.Clear();
			catListView.Columns.Add("Manufacturer", catListView.Width - 4, HorizontalAlignment.Left);
			foreach (TreeNode subnode in node.Nodes)
			{
				// Items at this level carry no Tag. ActivateItemLine finds the matching tree node
				// by text, and EnterUpdatePicture ignores these items.
				ListViewItem item = new ListViewItem(subnode.Text, MANIMAGE);
				catListView.Items.Add(item);
			}
			// The part-only context entries are hidden at this level; displayParts turns them back
			// on.
			ViewPartListMenu.Visible = false;
			menuItemAddToOrder.Visible = false;
			PartViewModelPicture.Visible = false;
			menuItemPartSeparator.Visible=false;
		}

		/// <summary>
		/// Loads the available Model Types up from the node selected on the tree
		/// </summary>
		private void displayModelTypes(TreeNode node)
		{
			textBoxHelp.Clear();
			textBoxHelp.Update();
			catListView.Clear();
			catListView.Columns.Add("Model Type", catListView.Width - 4, HorizontalAlignment.Left);
			foreach (TreeNode subnode in node.Nodes)
			{
				// Model-type items also carry no Tag. If two siblings share a name,
				// ActivateItemLine opens the first of them.
				ListViewItem item = new ListViewItem(subnode.Text, MODELTYPEIMAGE);
				catListView.Items.Add(item);
			}
			ViewPartListMenu.Visible = false;
			menuItemAddToOrder.Visible = false;
			PartViewModelPicture.Visible = false;
			menuItemPartSeparator.Visible=false;
		}

		/// <summary>
		/// Loads the available Models up from the node selected on the tree
		/// </summary>
		private void displayModels(TreeNode node)
		{
			textBoxHelp.Clear();
			textBoxHelp.Update();
			catListView.Clear();
			catListView.Columns.Add("Model", catListView.Width - 4, HorizontalAlignment.Left);
			foreach (TreeNode subnode in node.Nodes)
			{
				ListViewItem item = new ListViewItem(subnode.Text, MODELIMAGE);
				// Copying the Model Tag onto the item lets the list view show a model's picture,
				// or open it from the context menu, without going through the tree.
				item.Tag = subnode.Tag;
				catListView.Items.Add(item);
			}
			ViewPartListMenu.Visible = false;
			menuItemAddToOrder.Visible = false;
			menuItemPartSeparator.Visible=false;
			// View Model stays available here because PartViewModelPicture_Click handles items
			// tagged with a Model.
			PartViewModelPicture.Visible = true;
		}

		/// <summary>
		/// Loads the available Parts for the node and updates the parts
		/// panel
		/// </summary>
		private void displayParts(TreeNode node)
		{
			// Intialise the help first
			textBoxHelp.Clear();
			object[] pkValue = new object[1];
			pkValue[0] = node.Text;
			// The node text equals the modelSpec used as the help key during loading. If there is
			// no match, the box stays empty.
			DataRow MyRow = onLineHelp.Tables[0].Rows.Find(pkValue);
			if ( MyRow !=null)
			{
				textBoxHelp.Clear();
				textBoxHelp.AppendText(MyRow["HelpText"].ToString());
				textBoxHelp.Update();
			}
		
			// Putting the caret at 0 and scrolling to it brings the start of a long help text into
			// view.
			textBoxHelp.Select(0,0);
			textBoxHelp.ScrollToCaret();
			// Now go ahead and get the details
			catListView.Clear();
			// The columns take 45, 15, 16, 8, 8 and 8 percent of the usable width, 100 percent in
			// all. For the 595-pixel view the usable 591 gives 265, 88, 94, 47, 47 and 47 pixels
			// after integer division.
			catListView.Columns.Add("Description", (catListView.Width - 4) * 45 / 100, HorizontalAlignment.Left);
			catListView.Columns.Add("Year", (catListView.Width - 4) * 15 / 100, HorizontalAlignment.Left);
			catListView.Columns.Add("Part No", (catListView.Width - 4) * 16 / 100, HorizontalAlignment.Left);
			catListView.Columns.Add("Side", (catListView.Width - 4) * 8 / 100, HorizontalAlignment.Left);
			catListView.Columns.Add("OE", (catListView.Width - 4) * 8 / 100, HorizontalAlignment.Left);
			catListView.Columns.Add("App", (catListView.Width - 4) * 8 / 100, HorizontalAlignment.Left);


			// updateListView calls this only for nodes whose Tag is a Model, so the cast holds.
			Model model = (Model) node.Tag;
			ArrayList list = model.Parts;
			foreach (PartsList parts in list)
			{
				ListViewItem item = new ListViewItem(parts.Description);
				item.Tag = parts;
				item.SubItems.Add(parts.Year);
				item.SubItems.Add(parts.PartNumber);
				item.SubItems.Add(parts.Side);
				// The comparison is exact, so any value other than "Yes", "yes" included, shows a
				// blank. The order of sub-items matters: AddPartToBasket reads Side at index 3 and
				// the App flag at index 5.
				if (parts.OePart.Equals("Yes"))
					item.SubItems.Add("Y");
				else
					item.SubItems.Add("");
				if (parts.Approved.Equals("Yes"))
					item.SubItems.Add("Y");
				else
					item.SubItems.Add("");
				catListView.Items.Add(item);
				// These lines run inside the loop, so for a model with no parts the entries keep
				// whatever visibility the previous display left.
				ViewPartListMenu.Visible = true;
				menuItemAddToOrder.Visible = true;
				menuItemPartSeparator.Visible=true;
				PartViewModelPicture.Visible=true;
			}
		}

		public void updateListView(TreeNode node)
		{
			// Dispatches on the Tag. A string tag chooses the level, and a Model tag lists parts.
			// A manufacturer whose Tag was replaced by a logo location falls to the default branch
			// and lists model types, as does any other unknown string.
			if (node.Tag.GetType().Equals(typeof (string)))
			{
				switch (node.Tag.ToString())
				{
					case "Catalogue" : displayManufacturer(node); break;
					case "Manufacturer" : displayModelTypes(node); break;
					case "ModelType" : displayModels(node);break;
					default : displayModelTypes(node);break;
				}
			}
			else if (node.Tag.GetType().Equals(typeof (Model)))
				displayParts(node);
			return;
		}

		#endregion

		#region EventHandlers

		/// <summary>
		/// Allows the user to select and activate an item on the tree view, the active selecion function will populate
		/// the list view and update any unpopulated information on the manufacturer model or model type or parts
		/// </summary>
		private void catTreeSelect(object sender, TreeViewEventArgs e)
		{
			TreeNode node = e.Node;
			// The tree's View Model Picture entry is shown only for a Model node that has a
			// picture name.
			if (node.Tag.GetType().Equals(typeof (Model)))
			{
				Model model1 = (Model) node.Tag;
				if (model1.ModelPicture != "")
					menuItemShowModelPicture.Visible = true;
				else
					menuItemShowModelPicture.Visible = false;
			}
			else
				menuItemShowModelPicture.Visible=false;
			// FullPath joins the node texts from the root down with the tree's path separator, a
			// backslash by default.
			Text = "Selected Model :" + node.FullPath ;
			updateListView(node);
			// Update any pictures
			TreeNode node1 = mainTreeView.SelectedNode;
			
			if (node1.Tag.GetType().Equals(typeof (Model)))
			{
				pictureBox1.Hide();
				Model model1 = (Model) node1.Tag;
				string picname = model1.ModelPicture;
				if (picname != "")
				{
					try 
					{
						pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
						pictureBox1.ImageLocation = picname;
						pictureBox1.Update();
						pictureBox1.Show();
						toolStripStatusLabel1.Text="Model Selected "+model1.modelSpec.ToString();
					}
					catch 
					{
						pictureBox1.Hide();
						toolStripStatusLabel1.Text="Model Selected "+model1.modelSpec.ToString();
						return;
					}
				}
				else 
				{
					pictureBox1.Hide();
					toolStripStatusLabel1.Text="Model Selected "+model1.modelSpec.ToString();
					return;
				}
			}
			else
				if ((node1.Tag.GetType().Equals(typeof (string))) && 
					(node1.Tag.ToString()!="Manufacturer" && node1.Tag.ToString()!="ModelType"))
			{
				// Otherwise a manufacturer was selected - and therefore we display its logo
				pictureBox1.Hide();
				string logoname = node1.Tag.ToString();
				if (logoname != "")
				{
					try 
					{
						pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
						pictureBox1.ImageLocation = logoname;
						pictureBox1.Update();
						pictureBox1.Show();
						toolStripStatusLabel1.Text=node1.Text;
					}
					catch 
					{
						pictureBox1.Hide();
						toolStripStatusLabel1.Text=node1.Text;
					}
				}
				else 
				{
					pictureBox1.Hide();
					toolStripStatusLabel1.Text=node1.Text;
				}
			}
		}

		/// <summary>
		/// Displays the picture of the part that is selected on the partslist using the context menu
		/// </summary>
		private void ViewPartListMenu_Click(object sender, System.EventArgs e)
		{
			if (catListView.SelectedItems.Count != 0)
			{
				ListView.SelectedListViewItemCollection items = catListView.SelectedItems;
				ListViewItem item = items[0];
				// Only part items carry a PartsList Tag, so for any other item the menu does
				// nothing.
				if (item.Tag!=null && item.Tag.GetType().Equals(typeof (PartsList)))
				{
					PartsList theP = (PartsList) item.Tag;
					if (theP.PictureFileName != null)
					{
						try 
						{
							string picname = theP.PictureFileName;
							ViewPart myview = new ViewPart();
							myview.labelPartDescription.Text = "Harbour Motor Part No.: "+theP.PartNumber.ToString()+
								"  "+mainTreeView.SelectedNode.Text+" "+theP.Description;
							myview.pictureBox1.SizeMode=PictureBoxSizeMode.Zoom;
							myview.pictureBox1.ImageLocation = picname;
							// The viewer takes the picture box's current size and then adds 100
							// pixels of height for the description label.
							myview.panel1.Height = myview.pictureBox1.Height;
							myview.panel1.Width = myview.pictureBox1.Width;
							myview.Size = myview.panel1.Size;
							myview.Height+=100;
							myview.Show();
						}
						catch
						{
							MessageBox.Show("No Picture Available");
						}
					}
					else
						MessageBox.Show("No Picture Available");
				}
			}
		}

		/// <summary>
		/// Activates the listview to allow display of a tree structure upon finding the highlightened item
		/// </summary>
		private void ActivateItemLine(object sender, System.EventArgs e)
		{
			// Double-click or Enter on an item goes one level down. The tree node is expanded, and
			// the first child whose text matches the item is selected. Part items match no child
			// node, so activating a part changes nothing.
			ListView.SelectedListViewItemCollection items = catListView.SelectedItems;
			ListViewItem item = items[0];
			TreeNode node = mainTreeView.SelectedNode;
			node.Expand();
			foreach (TreeNode firstnode in node.Nodes)
			{
				if (firstnode.Text.Equals(item.Text))
				{
					// Setting SelectedNode raises AfterSelect, so catTreeSelect has already
					// refreshed the list and the picture before the explicit updateListView call
					// below.
					mainTreeView.SelectedNode = firstnode;
					firstnode.Expand();
					updateListView(firstnode);
					break;
				}
			}
		}

		/// <summary>
		/// Collapses all nodes within the TreeView
		/// </summary>
		private void menuItemCollapseAll_Click(object sender, System.EventArgs e)
		{
			try
			{
				// After collapsing, the list is rebuilt for the selected node. With no selection,
				// updateListView throws on the null node and the empty catch ignores it.
				mainTreeView.CollapseAll();
				TreeNode node = mainTreeView.SelectedNode; 
				updateListView(node); 
			}
			catch 
			{}

		}

		/// <summary>
		/// Updates the picture and status bar for the item selected on the list view
		/// </summary>
		private void EnterUpdatePicture(object sender, System.EventArgs e)
		{
			// Runs when the list gets focus and on every selection change, including the change to
			// no selection, which this count check skips.
			if (catListView.SelectedItems.Count != 0)
			{
				ListView.SelectedListViewItemCollection items = catListView.SelectedItems;
				ListViewItem item =items[0];
				if (item.Tag != null)
				{
					// The three checks on the Tag type are independent, and a Tag has a single
					// type, so at most one branch runs.
					if (item.Tag.GetType().Equals(typeof (PartsList)))
					{
						pictureBox1.Hide();
						PartsList theP = (PartsList) item.Tag;
						if (theP.PictureFileName != null)
						{
							try 
							{
								pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
								pictureBox1.ImageLocation = theP.PictureFileName;
								pictureBox1.Update();
								pictureBox1.Show();
								toolStripStatusLabel1.Text=" Part No. "+theP.PartNumber.ToString()+" "+theP.Description;

								// With online lookup on, every selection calls the web service
								// synchronously on the UI thread, passing CustCode and CatCode
								// from the settings row and the part number.
								if (OnLinePrice.Checked)
								{
									try 
									{
										VelvaVik.DirectLiveWeb.DirectService DSer = new VelvaVik.DirectLiveWeb.DirectService();
										DataTable DT = DSer.GetTheData(customerAndOrders1.Tables[0].Rows[0]["CustCode"].ToString(),
											customerAndOrders1.Tables[0].Rows[0]["CatCode"].ToString(),
											theP.PartNumber.ToString());
										int StockLvl = 0;
										double  RetPrice = 0.0;
										string Certified = "";
										try
										{
											// A missing or non-numeric StockLevel leaves 0. An
											// empty result or a bad UnitPrice throws into the
											// outer catch, which shows only the part number and
											// description.
											StockLvl = System.Convert.ToInt32 (DT.Rows[0]["StockLevel"]);
										}
										catch
										{}
										RetPrice = System.Convert.ToDouble(DT.Rows[0]["UnitPrice"]);
										Certified = DT.Rows[0]["Certificate"].ToString();
										if (Certified != "")
											Certified=" CERTIFIED "+ Certified;
										// A price above zero is shown; for example 12.5 is
										// displayed, while 0 shows the ring-for-price text. A
										// non-empty Certificate is appended in both cases.
										if (RetPrice>0.0)
											toolStripStatusLabel1.Text=" Part No. "+theP.PartNumber.ToString()+" "+theP.Description+
												" ( Current Stock "+ StockLvl.ToString()  +" Price "+DT.Rows[0]["UnitPrice"].ToString()+Certified+"  )";
										else
											toolStripStatusLabel1.Text=" Part No. "+theP.PartNumber.ToString()+" "+theP.Description+
												" ( Current Stock "+ StockLvl.ToString() +Certified+  " Please Ring For Price  )";
									}
									catch
									{
										toolStripStatusLabel1.Text=" Part No. "+theP.PartNumber.ToString()+" "+theP.Description;
									}
								}
								else
									toolStripStatusLabel1.Text=" Part No. "+theP.PartNumber.ToString()+" "+theP.Description;

							}
							catch
							{
								toolStripStatusLabel1.Text=" Part No. "+theP.PartNumber.ToString()+" "+theP.Description;
							}
						}
						else 
						{
							pictureBox1.Hide();
							toolStripStatusLabel1.Text="";
						}

					}
					// Model items exist only in the model list, and they show the model picture
					// just as the tree does.
					if (item.Tag.GetType().Equals(typeof (Model)))
					{
						// the selection is actually a model type therefore we get the picture associated with 
						// the model type or display the default image for modelType
						Model model1 = (Model) item.Tag;
						string picname = model1.ModelPicture;
						pictureBox1.Hide();
						if (picname != "")
						{
							try 
							{
								pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
								pictureBox1.ImageLocation = picname;
								pictureBox1.Update();
								pictureBox1.Show();
								toolStripStatusLabel1.Text=" Model Selected "+model1.modelSpec.ToString();
							}
							catch 
							{
								pictureBox1.Hide();
								toolStripStatusLabel1.Text=" Model Selected "+model1.modelSpec.ToString();
							}
						}
						else 
						{
							pictureBox1.Hide();
							toolStripStatusLabel1.Text="";
						}
					}
					if ((item.Tag.GetType().Equals(typeof (string))) && 
						(item.Tag.ToString()!="Manufacturer" && item.Tag.ToString()!="ModelType"))
					{
						// Otherwise a manufacturer was selected - and therefore we display its logo
						pictureBox1.Hide();
						string logoname = item.Tag.ToString();
						if (logoname != "")
						{
							try 
							{
								pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
								pictureBox1.ImageLocation = logoname;
								pictureBox1.Update();
								pictureBox1.Show();
								toolStripStatusLabel1.Text=item.Text;
							}
							catch 
							{
								pictureBox1.Hide();
								toolStripStatusLabel1.Text=item.Text;
							}
						}
						else 
						{
							pictureBox1.Hide();
							toolStripStatusLabel1.Text="";
						}
					}
				}
			}
		}

		/// <summary>
		/// Adds the actual item in the list view to the basket based upon the Part Data Class
		/// and uses the quantity dialog to pass the information out
		/// </summary>
		private void AddPartToBasket(object sender, System.EventArgs e)
		{
			if (catListView.SelectedItems.Count != 0)
			{
				ListView.SelectedListViewItemCollection items = catListView.SelectedItems;
				ListViewItem item =items[0];
				if (item.Tag != null && item.Tag.GetType().Equals(typeof (PartsList)))
				{
					PartsList theP = (PartsList) item.Tag;
					QuantityAdd qty = new QuantityAdd();
					// The quantity dialog receives the customer code, CatCode and part number so
					// it can query the price when AutoCheck is ticked. It starts at a quantity of
					// 1.
					if (MnuCheckPrices.Checked) qty.CheckPrice1 = true;
					else qty.CheckPrice1= false;
					qty.QtyOrdered = 1;
					qty.CustCode1=customerAndOrders1.Tables[0].Rows[0] ["CustCode"].ToString();
					qty.CustPassword1 = customerAndOrders1.Tables[0].Rows[0] ["CatCode"].ToString();
					qty.ItemToFind1 = theP.PartNumber.ToString();
					qty.StartPosition = FormStartPosition.CenterParent;
					qty.ShowDialog();

					// A line is added only on OK. Each add appends a new row, even when the same
					// part is already in the order.
					if (qty.DialogResult == DialogResult.OK)
					{	
						// OK then transfer the data from theP to the dataset orders
						DataRow Mrow = customerAndOrders1.Tables[1].NewRow();
						Mrow["PartNumber"]= theP.PartNumber;
						// The description is prefixed with the selected model node's text; for
						// example model "X" and part "Door" give "X:Door".
						Mrow["Description"]=mainTreeView.SelectedNode.Text+":"+theP.Description;
						Mrow["Quantity"]=qty.QtyOrdered;
						Mrow["Price"]=System.Convert.ToDecimal(qty.PriceFound1);
						// Total is quantity times price; for example 3 at 4.50 gives 13.50.
						// Convert.ToInt16 here limits the quantity to 32767.
						int Quantity = System.Convert.ToInt16(Mrow["Quantity"]);
						decimal Price = System.Convert.ToDecimal(Mrow["Price"]);
						Mrow["Total"]=Quantity*Price;
						// Approved and Side are taken from the list item's sub-items 5 and 3, so
						// they depend on the column order that displayParts builds.
						Mrow["Approved"]=item.SubItems[5].Text.Equals("Y");
						Mrow["Side"]=item.SubItems[3].Text;
						if (theP.PictureFileName != null)
							Mrow["Picture"]= theP.PictureFileName;
						else
							Mrow["Picture"]="";
						customerAndOrders1.Tables[1].Rows.Add(Mrow);
						dataGrid1.Update();
					}
					// A form shown with ShowDialog is only hidden when it closes, so it is
					// disposed here after its values have been read.
					qty.Dispose();
				}
			}
		}

		/// <summary>
		/// Removes the selected items from the dataset
		/// </summary>
		private void RemoveItemFromBasket(object sender, System.EventArgs e)
		{
			try
			{
				// The index is -1 when the grid has no current row; RemoveAt then throws and the
				// empty catch ignores it.
				int rowIndex = dataGrid1.CurrentRowIndex;
				DataRowCollection theRows = customerAndOrders1.Tables[1].Rows;
				theRows.RemoveAt(rowIndex);
			}
			catch
			{}
			
		}

		/// <summary>
		/// Displays the item picture selected on the datagrid the datagrid is displaying a row of
		/// the dataset
		/// </summary>
		private void BasketViewItemPicture(object sender, System.EventArgs e)
		{
			try
			{
				// The same grid index is used to read the table's Rows. A bad index throws into
				// the outer catch, which does nothing.
				int rowIndex = dataGrid1.CurrentRowIndex;
				DataRowCollection theRows = customerAndOrders1.Tables[1].Rows;
				string PictureName = theRows[rowIndex]["Picture"].ToString();
				if (PictureName != "")
				{
					try 
					{
						ViewPart myview = new ViewPart();
						myview.labelPartDescription.Text = "Harbour Motor Part No.:"+theRows[rowIndex]["PartNumber"].ToString() + " "+ theRows[rowIndex]["Description"].ToString();
						myview.pictureBox1.SizeMode=PictureBoxSizeMode.Zoom;
						myview.pictureBox1.ImageLocation = PictureName;
						myview.panel1.Height = myview.pictureBox1.Height;
						myview.panel1.Width = myview.pictureBox1.Width;
						myview.Size = myview.panel1.Size;
						myview.Height+=100;
						myview.Show();
					}
					catch
					{
						MessageBox.Show("No Picture Available");
					}
				}
				else
					MessageBox.Show("No Picture Available");
			
			}
			catch
			{
			}

		}

		/// <summary>
		/// Authorises the user attempting to use the catalogue, also expiry date
		/// for the Catalogue is set here
		/// </summary>
		private void AuthoriseOnLoad(object sender, System.EventArgs e)
		{
			// The form stays hidden while the dialogs run; PopulateTree shows it again on success.
			this.Hide();
			CustomerDetails custDetails = new CustomerDetails(Expiry);
			customerAndOrders1.Clear();
			// Orders.xml must already exist in the data folder, with a customer row in table 0. A
			// missing file or an empty table throws here.
			customerAndOrders1.ReadXml(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)+DataPath+"Orders.xml");
			// The cast to bool needs the schema to type TermsAccepted as Boolean.
			if (!(bool) customerAndOrders1.Tables[0].Rows[0]["TermsAccepted"] )
			{
				CopyRight Cright = new CopyRight();
				if (Cright.ShowDialog() != DialogResult.OK)
				{
					Menu = null;	// Mono would build the menu after Load on a form that is closing
					Application.Exit();
					return;
				}
				// Set only in memory; it reaches disk when the form closes or Exit is chosen.
				customerAndOrders1.Tables[0].Rows[0]["TermsAccepted"] = true;
				// Update the access permissions
				try
				{
					// Grants the local Users group Modify rights on the data folder, inherited by
					// its files and subfolders, so that group's members can write Orders.xml
					// there. Any failure is ignored and start-up continues.
					FTPStatus SecStat = new FTPStatus();
					SecStat.Text = "Security Update";
					SecStat.Show();
					SecStat.Status  = "Updating Security Levels Please Wait.....";
					SecStat.Update();
					DirectoryInfo dirInfo = new DirectoryInfo(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)+DataPath);
					DirectorySecurity dSecurity = dirInfo.GetAccessControl();
					FileSystemAccessRule rule = new FileSystemAccessRule("Users",FileSystemRights.Modify,InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit,PropagationFlags.None,AccessControlType.Allow );
					dSecurity.SetAccessRule(rule);
					dirInfo.SetAccessControl(dSecurity);
					SecStat.Status  = "Completed";
					SecStat.Update();
					SecStat.Close();
				}
				catch
				{}
			}
			// Only OK from the customer-details dialog builds the tree; any other result exits the
			// application.
			custDetails.GetDataSet(customerAndOrders1);
			custDetails.DateExpires = Expiry;
			custDetails.ShowDialog();
			if (custDetails.DialogResult == DialogResult.OK)
			{
				PopulateTree(sender,e);
			}
			else
			{
				Menu = null;
				Application.Exit();
			}
		}

		/// <summary>
		/// Closing of the application - saves an order
		/// </summary>
		private void ClosingSaveOrder(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Writes the whole data set, both the settings row and the order lines, to Orders.xml.
			// The close is not cancelled.
			customerAndOrders1.WriteXml(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)+DataPath+"Orders.xml");
		}

		/// <summary>
		/// Exit Clicked Directly
		/// </summary>
		private void ExitClicked_Click(object sender, System.EventArgs e)
		{
			// Saves first, because the application exits straight afterwards.
			customerAndOrders1.WriteXml(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)+DataPath+"Orders.xml");
			Application.Exit();
		}

		/// <summary>
		/// Deletes the present order stored within the orderon Basket and 
		/// updates the datagrid presented on the panel
		/// </summary>
		private void DeleteOrderClicked(object sender, System.EventArgs e)
		{
			if (MessageBox.Show("Delete Current Order?","Delete Order",MessageBoxButtons.YesNo,
				MessageBoxIcon.Question,MessageBoxDefaultButton.Button1).Equals(DialogResult.Yes))
			{
				// Only the order lines in table 1 are cleared; the customer settings row stays.
				customerAndOrders1.Tables[1].Clear();
				dataGrid1.Update();
			}
		}

		/// <summary>
		/// Allows the invokation of new order number
		/// </summary>
		private void NewOrderClicked(object sender, System.EventArgs e)
		{
			NewOrderRequest newOrders = new NewOrderRequest();
			newOrders.OrderNumber = customerAndOrders1.Tables[0].Rows[0]["CustOrderNo"].ToString();
			newOrders.UpdateLabelText =
				"Any Existing Order Lines Will Be Deleted.  Please make sure that you have processed any existing Order Lines before creating a new Order";
			if (newOrders.ShowDialog() == DialogResult.OK)
			{
				string orderNumber = newOrders.OrderNumber;
				// An empty entry is stored as "None", so this path never leaves a blank order
				// number.
				if (orderNumber == "") orderNumber = "None";
				customerAndOrders1.Tables[0].Rows[0]["CustOrderNo"] = orderNumber;
				customerAndOrders1.Tables[1].Clear();
				dataGrid1.Update();
			}
		}

		private void datagridClick(object sender, System.EventArgs e)
		{
			
		}

		/// <summary>
		/// Verifies the customer details and then prints the order
		/// </summary>
		private void ShowExternalPrint_Click(object sender, System.EventArgs e)
		{
			// Call for the form to prompt for the variables that must always be filled in
			VerifyDetails DT = new VerifyDetails(customerAndOrders1);
			// Both print menu entries share this handler, and PrintOrder opens only when
			// VerifyDetails returns OK.
			if (DT.ShowDialog() == DialogResult.OK)
			{
				PrintOrder PR = new PrintOrder(customerAndOrders1);
				PR.ShowDialog();
			}
		}

		/// <summary>
		/// Writes the order to OrderOut.xml and uploads it to the order FTP site,
		/// showing the progress in a status window
		/// </summary>
		private void SendByFTP(object sender, System.EventArgs e)
		{	
			// Call for the form to prompt for the variables that must always be filled in
			VerifyDetails DT = new VerifyDetails(customerAndOrders1);
			if (DT.ShowDialog() == DialogResult.OK)
			{
				// The catalogue code is masked in the file that is sent
				string catcode="";
				this.Refresh();
				FTPStatus status = new FTPStatus();
				status.Status = "OPENING CONNECTION";
				status.Show();
				Application.DoEvents();
				try
				{
					// CatCode is replaced by a mask only while the outgoing file is written. The
					// finally restores it, so the in-memory value, and later Orders.xml, keep the
					// real code even if WriteXml throws.
					catcode = customerAndOrders1.Tables[0].Rows[0]["CatCode"].ToString();
					customerAndOrders1.Tables[0].Rows[0]["CatCode"] = "*******";
					try
					{
						customerAndOrders1.WriteXml(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)+DataPath+"OrderOut.xml");
					}
					finally
					{
						customerAndOrders1.Tables[0].Rows[0]["CatCode"]=catcode;
					}
					status.Status = "Connecting.....Please wait";
					status.Refresh();
					Application.DoEvents();
					// The host name comes from the OrderFtpHost application setting.
					FTP ftp = new FTP(System.Configuration.ConfigurationManager.AppSettings["OrderFtpHost"], "catalogue", "<ftp-password>");
					ftp.Connect();

					status.Status = "Opening Connection.....";
					status.Refresh();
					if (ftp.IsConnected)
					{
						try
						{
							ftp.ChangeDir("/catalogue");
							status.Status = "Changing Directory....";
							status.Refresh();
							// The remote file name is the customer code, a space and the current
							// local date-time text, with slashes turned into dashes and colons
							// removed, followed by ".xml". The same text is shown to the user as
							// the reference.
							string filename = customerAndOrders1.Tables[0].Rows[0]["CustCode"].ToString();
							filename = filename +" "+DateTime.Now.ToString();
							filename = filename.Replace("/","-");
							filename = filename.Replace(":","");
							status.Status = "Sending File.."+filename;
							status.Refresh();
							if (ftp.IsConnected)
							{
								ftp.OpenUpload(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)+DataPath+"OrderOut.xml", filename+".xml");
								int percent = 0;
								// The loop repeats while DoUpload returns more than zero. DoEvents
								// keeps the status window painting between calls.
								while (ftp.DoUpload()>0)
								{
									// Multiplying before dividing keeps integer precision; for
									// example 3000 of 12000 bytes gives 25.
									percent = (int) (ftp.BytesTotal *100/ ftp.FileSize);
									status.Status = "Uploaded " + ftp.BytesTotal + " of "+ftp.FileSize+"  Perc"+ percent;
									status.Refresh();
									Application.DoEvents();
								}
								status.Status="Disconnecting";
								status.Refresh();
								ftp.Disconnect();
								status.Close();
								MessageBox.Show("File Transfer OK\nFile Reference No : "+filename);
								if (MessageBox.Show("Order Has Been Transmitted. Do you wish to delete the order lines?","Delete Order Lines",
									MessageBoxButtons.YesNo)==DialogResult.Yes)
								{
									// After the user confirms, the order number is blanked and the
									// lines cleared, so the next order starts empty.
									customerAndOrders1.Tables[0].Rows[0]["CustOrderNo"]="";
									customerAndOrders1.Tables[1].Clear();
									dataGrid1.Update();
								}
							}
						}
						catch (System.Exception ex)
						{
							// A failure after connecting still disconnects and closes the status
							// window before the message is shown.
							ftp.Disconnect();
							status.Close();
							MessageBox.Show("Failed.."+ex.Message);
						}
					}
				}
				catch(System.Exception ex)
				{
					// Catches failures while writing the file or connecting; the status window is
					// closed if it was created.
					if (status.Created) status.Close();
					MessageBox.Show("Failed.."+ex.Message);
				}
			}
		}

		/// <summary>
		/// Prints the Order picturs on the dataset loaded within the Order grids
		/// </summary>
		private void mnuPrintOrderPictures_Click(object sender, System.EventArgs e)
		{
			// Receives the order lines and the customer table and opens without blocking the
			// catalogue.
			PrintOrderPictures PrintOrder =
				new PrintOrderPictures(customerAndOrders1.Tables[1],customerAndOrders1.Tables[0]);
			PrintOrder.Show() ;
		}

		private void ChangeOrderNumber(object sender, System.EventArgs e)
		{
		}
		/// <summary>
		/// Illicits an OE Lookup
		/// </summary>
		private void SearchForOEPartNo(object sender, System.EventArgs e)
		{
			// OESearch receives the OE lookup table filled during loading and the order data set.
			OESearch OESrch = new OESearch(OEtable,customerAndOrders1);
			OESrch.ShowDialog();
		}

		private void MenuEditShowBuy_Click(object sender, System.EventArgs e)
		{
			//Toggle the menu check mark
			MenuEditShowBuy.Checked = !MenuEditShowBuy.Checked;
			// Get the selected view
			TreeNode node = mainTreeView.SelectedNode;
			// After the check is toggled, the list is rebuilt for the selected node. With no
			// selected node, updateListView throws on null.
			updateListView(node);
		}

		private void menuItemShowModelPicture_Click(object sender, System.EventArgs e)
		{
			TreeNode node = mainTreeView.SelectedNode;
			// Acts only when the selected tree node is a model; for other node kinds nothing
			// happens.
			if (node.Tag.GetType().Equals(typeof (Model)))
			{
				Model model1 = (Model) node.Tag;
				string picname = model1.ModelPicture;
				if (picname != "")
				{
					try 
					{
						ViewPart myview = new ViewPart();
						myview.labelPartDescription.Text = "Model Selected :" + model1.modelSpec ;
						myview.pictureBox1.SizeMode=PictureBoxSizeMode.Zoom;
						myview.pictureBox1.ImageLocation = picname;
						// The same sizing as the part viewer: picture box size plus 100 pixels of
						// height.
						myview.panel1.Height = myview.pictureBox1.Height;
						myview.panel1.Width = myview.pictureBox1.Width;
						myview.Size = myview.panel1.Size;
						myview.Height+=100;
						myview.Text = "View Model";
						myview.Show();
					}
					catch
					{}
				}
				else
					MessageBox.Show("No Picture Available");
			}
		}

		private void PartViewModelPicture_Click(object sender, System.EventArgs e)
		{
			if (catListView.SelectedItems.Count != 0)
			{
				ListView.SelectedListViewItemCollection items = catListView.SelectedItems;
				ListViewItem item =items[0];
				if (item.Tag != null)
				{
					if (item.Tag.GetType().Equals(typeof (Model)))
					{
						// the selection is actually a model type therefore we get the picture associated with 
						// the model type or display the default image for modelType
						Model model1 = (Model) item.Tag;
						string picname = model1.ModelPicture;
						if (picname != "")
						{
							try 
							{
								ViewPart myview = new ViewPart();
								myview.labelPartDescription.Text = "Model Selected :" + model1.modelSpec ;
								myview.pictureBox1.SizeMode=PictureBoxSizeMode.Zoom;
								myview.pictureBox1.ImageLocation = picname;
								myview.panel1.Height = myview.pictureBox1.Height;
								myview.panel1.Width = myview.pictureBox1.Width;
								myview.Size = myview.panel1.Size;
								myview.Height+=100;
								myview.Text = "View Model";
								myview.Show();
							}
							catch
							{}
						}
						else
							MessageBox.Show("No Picture Available");
					}
					// When a part is selected, the tree's selected node is its model, so the tree
					// handler shows that model's picture.
					if (item.Tag.GetType().Equals(typeof (PartsList)))
					{
						menuItemShowModelPicture_Click(this,new EventArgs());
					}
				}
			}
		}

		private void MenuPrintCatalogue_Click(object sender, System.EventArgs e)
		{
			// The tree is passed in, so ManufacturerList works from the nodes already loaded.
			ManufacturerList man = new ManufacturerList(mainTreeView);
			man.ShowDialog();
		}

		private void MainTreeContext_Popup(object sender, System.EventArgs e)
		{
		}

		private void ContextBasket_Popup(object sender, System.EventArgs e)
		{
		}

		private void dataGrid1_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				// Shows the clicked order line's picture in the main picture box. A -1 index or a
				// bad row throws into the outer catch, which does nothing.
				int rowIndex = dataGrid1.CurrentRowIndex;
				DataRowCollection theRows = customerAndOrders1.Tables[1].Rows;
				string PictureName = theRows[rowIndex]["Picture"].ToString();
				if (PictureName !="")
				{
					try 
					{
						pictureBox1.SizeMode=PictureBoxSizeMode.Zoom;
						pictureBox1.ImageLocation = PictureName;
						pictureBox1.Update();
						pictureBox1.Show();

						toolStripStatusLabel1.Text="Your Order  "+"Part No. "+theRows[rowIndex]["PartNumber"].ToString() + " "+
							theRows[rowIndex]["Description"].ToString();
					}
					catch 
					{
						pictureBox1.Hide();
					}
				}
				else 
				{
					pictureBox1.Hide();
					toolStripStatusLabel1.Text="";
				}
			}
			catch
			{}
		}

		private void dataGrid1_CurrentCellChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Repeats the click handler for keyboard moves between rows. Here a failed load in
				// the inner catch leaves the picture box as it was.
				int rowIndex = dataGrid1.CurrentRowIndex;
				DataRowCollection theRows = customerAndOrders1.Tables[1].Rows;
				string PictureName = theRows[rowIndex]["Picture"].ToString();
				if (PictureName != "")
				{
					try 
					{
						pictureBox1.SizeMode=PictureBoxSizeMode.Zoom;
						pictureBox1.ImageLocation = PictureName;
						pictureBox1.Update();
						pictureBox1.Show();
						toolStripStatusLabel1.Text="Your Order "+"Part No. "+theRows[rowIndex]["PartNumber"].ToString() + " "+
							theRows[rowIndex]["Description"].ToString();
					}
					catch 
					{
					}
				}
				else 
				{
					pictureBox1.Hide();
					toolStripStatusLabel1.Text="";
				}
			}
			catch
			{}
		}

		private void menuLoadPictures_Click(object sender, System.EventArgs e)
		{		
		}

		private void MnuCheckPrices_Click(object sender, System.EventArgs e)
		{
			// Only the menu item itself toggles the flag. The new state goes into the settings
			// row, is saved with Orders.xml and is restored by PopulateTree at the next start.
			if (sender.Equals(MnuCheckPrices))
			{
				MnuCheckPrices.Checked = !MnuCheckPrices.Checked;
				customerAndOrders1.Tables[0].Rows[0]["AutoQuery"]=MnuCheckPrices.Checked;
			}
		}

		private void MnuEditCustDetails_Click(object sender, System.EventArgs e)
		{
			CustomerDetails custDetails = new CustomerDetails(Expiry);
			custDetails.GetDataSet(customerAndOrders1);
			custDetails.DateExpires = Expiry;
			// The start-up details dialog is reused with some controls hidden by HideControls, and
			// its result is not checked.
			custDetails.HideControls();
			custDetails.ShowDialog();
		}

		private void mnuViewCopyright_Click(object sender, System.EventArgs e)
		{
			CopyRight Cright = new CopyRight();
			// With its buttons hidden, the terms dialog is shown only for reading, and its result
			// is ignored here.
			Cright.HideButtons();
			Cright.ShowDialog();
		}
		private void OnLinePrice_Click(object sender, System.EventArgs e)
		{
			// Same pattern as the price-check toggle. EnterUpdatePicture reads Checked to decide
			// whether to query the web service on each selection.
			if (sender.Equals(OnLinePrice))
			{
				OnLinePrice.Checked = !OnLinePrice.Checked;
				customerAndOrders1.Tables[0].Rows[0]["OnlineSelect"]=OnLinePrice.Checked;
			}
		}
		#endregion

	}
}
