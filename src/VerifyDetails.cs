/*
 * Binds the dialog's controls to the first row of the first table in a caller-supplied DataSet,
 * and gates the OK button on a set of field checks. Each check clears its field's message on
 * errorProvider1, sets a new message if the field fails, and then recomputes OK through
 * CheckStatus. The messages held by errorProvider1 are the only record of validation state. The
 * constructor must bind before Load runs, because Load runs every check against the bound values.
 * Copying the invoice address to shipping writes to both the controls and row 0, then reruns Load
 * so the flags match the new values.
 */
namespace VelvaVik {
    using System.Data;
    using System.ComponentModel;
    using System.Drawing;
    using System.Web;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System;
    using System.Web.Services.Description;
    using System.Xml.Serialization;
    using System.Windows.Forms;

    /// <summary>
    /// Order check dialog bound to the first table of the supplied DataSet. OK is enabled only
    /// while none of the thirteen checked fields carries an error message. The caller reads the
    /// result through DialogResult.
    /// </summary>
    public class VerifyDetails : System.Windows.Forms.Form {
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtCustPhone;
        private System.Windows.Forms.TextBox txtCity;
        private System.Windows.Forms.TextBox txtCustomerName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtOrderNumber;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtPostCode;
        private System.Windows.Forms.TextBox TxtCustomerCode;
        private System.Windows.Forms.TextBox txtAddress2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtAddress1;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Holds the caller's DataSet by reference, so row 0 edits made here by the bindings,
        /// ValidateDate and btnCopyShip_Click are seen by the caller after the dialog closes.
        /// </summary>
        private DataSet OrdersToPrint;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.DateTimePicker ExpectedDateToDeliver;
        /// <summary>
        /// Acts as the store of pass/fail state: a control counts as failed exactly when its
        /// message here is non-empty.
        /// </summary>
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtShipToPhoneNo;
        private System.Windows.Forms.TextBox txtShipToTown;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtShipToName;
        private System.Windows.Forms.TextBox txtShipToEmail;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txtShipToPostCode;
        private System.Windows.Forms.TextBox txtShipToadd2;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox txtShipToAdd1;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Button btnCopyShip;
        /// <summary>
        /// Bound to CatCode but has no Validating handler and is not read by CheckStatus, so any
        /// value, including an empty one, lets OK stay enabled.
        /// </summary>
        private TextBox txtCataloguePassword;
        private Label label20;
        private System.ComponentModel.IContainer components;

        // Constructor
        public VerifyDetails(DataSet  OrderDatasetIn) {
            // Required for Win Form Designer support
            InitializeComponent();
            // Tables[0] must exist and hold all seventeen columns named below, or the binding
            // calls throw before the form is shown.
            OrdersToPrint = OrderDatasetIn;
            // Fields
            this.TxtCustomerCode.DataBindings.Add("Text", OrdersToPrint.Tables[0], "CustCode");
            this.txtCustomerName.DataBindings.Add("Text", OrdersToPrint.Tables[0], "Name");
            this.txtAddress1.DataBindings.Add("Text", OrdersToPrint.Tables[0], "Address1");
            this.txtAddress2.DataBindings.Add("Text", OrdersToPrint.Tables[0], "Address2");
            this.txtCity.DataBindings.Add("Text", OrdersToPrint.Tables[0], "Town");
            this.txtPostCode.DataBindings.Add("Text", OrdersToPrint.Tables[0], "PostCode");
            this.txtOrderNumber.DataBindings.Add("Text", OrdersToPrint.Tables[0], "CustOrderNo");
            this.txtCustPhone.DataBindings.Add("Text", OrdersToPrint.Tables[0], "CustPhone");
            this.txtShipToName.DataBindings.Add("Text", OrdersToPrint.Tables[0], "ShipToName");
            this.txtShipToAdd1.DataBindings.Add("Text", OrdersToPrint.Tables[0], "ShipToAddress1");
            this.txtShipToadd2.DataBindings.Add("Text", OrdersToPrint.Tables[0], "ShipToAddress2");
            this.txtShipToEmail.DataBindings.Add("Text", OrdersToPrint.Tables[0], "ShipToEmail");
            this.txtShipToTown.DataBindings.Add("Text", OrdersToPrint.Tables[0], "ShipToTown");
            this.txtShipToPostCode.DataBindings.Add("Text", OrdersToPrint.Tables[0], "ShipToPostCode");
            this.txtShipToPhoneNo.DataBindings.Add("Text", OrdersToPrint.Tables[0], "ShipToPhone");
            // Binds the picker's Text, not its Value, so the column receives the picker's display
            // string and must accept a string.
            this.ExpectedDateToDeliver.DataBindings.Add("Text", OrdersToPrint.Tables[0], "ExpectedDate");
            this.txtCataloguePassword.DataBindings.Add("Text", OrdersToPrint.Tables[0], "CatCode");
        }
        // 
        // Clean up any resources being used.
        // 
        protected override void Dispose(bool disposing) {
            // components owns errorProvider1, which was created with it as its container, so
            // disposing components also releases the error provider.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code
        // Required method for Designer support - do not modify
        // the contents of this method with the code editor.
        // 
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtCataloguePassword = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.txtShipToPhoneNo = new System.Windows.Forms.TextBox();
            this.txtShipToTown = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtShipToName = new System.Windows.Forms.TextBox();
            this.txtShipToEmail = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.txtShipToPostCode = new System.Windows.Forms.TextBox();
            this.txtShipToadd2 = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.txtShipToAdd1 = new System.Windows.Forms.TextBox();
            this.ExpectedDateToDeliver = new System.Windows.Forms.DateTimePicker();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.txtCustPhone = new System.Windows.Forms.TextBox();
            this.txtCity = new System.Windows.Forms.TextBox();
            this.txtCustomerName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtOrderNumber = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.txtPostCode = new System.Windows.Forms.TextBox();
            this.TxtCustomerCode = new System.Windows.Forms.TextBox();
            this.txtAddress2 = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtAddress1 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.btnCopyShip = new System.Windows.Forms.Button();
            groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(this.txtCataloguePassword);
            groupBox1.Controls.Add(this.label20);
            groupBox1.Controls.Add(this.label19);
            groupBox1.Controls.Add(this.label11);
            groupBox1.Controls.Add(this.txtShipToPhoneNo);
            groupBox1.Controls.Add(this.txtShipToTown);
            groupBox1.Controls.Add(this.label12);
            groupBox1.Controls.Add(this.txtShipToName);
            groupBox1.Controls.Add(this.txtShipToEmail);
            groupBox1.Controls.Add(this.label13);
            groupBox1.Controls.Add(this.label14);
            groupBox1.Controls.Add(this.label15);
            groupBox1.Controls.Add(this.label16);
            groupBox1.Controls.Add(this.txtShipToPostCode);
            groupBox1.Controls.Add(this.txtShipToadd2);
            groupBox1.Controls.Add(this.label17);
            groupBox1.Controls.Add(this.txtShipToAdd1);
            groupBox1.Controls.Add(this.ExpectedDateToDeliver);
            groupBox1.Controls.Add(this.label10);
            groupBox1.Controls.Add(this.label9);
            groupBox1.Controls.Add(this.txtCustPhone);
            groupBox1.Controls.Add(this.txtCity);
            groupBox1.Controls.Add(this.txtCustomerName);
            groupBox1.Controls.Add(this.label2);
            groupBox1.Controls.Add(this.label7);
            groupBox1.Controls.Add(this.label4);
            groupBox1.Controls.Add(this.txtOrderNumber);
            groupBox1.Controls.Add(this.label8);
            groupBox1.Controls.Add(this.label6);
            groupBox1.Controls.Add(this.txtPostCode);
            groupBox1.Controls.Add(this.TxtCustomerCode);
            groupBox1.Controls.Add(this.txtAddress2);
            groupBox1.Controls.Add(this.label3);
            groupBox1.Controls.Add(this.txtAddress1);
            groupBox1.Controls.Add(this.label1);
            groupBox1.Controls.Add(this.label18);
            groupBox1.Location = new System.Drawing.Point(-4, 8);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(689, 319);
            groupBox1.TabIndex = 20;
            groupBox1.TabStop = false;
            groupBox1.Text = "Please Check Invocing and Shipping Address Before Sending This Order";
            // 
            // txtCataloguePassword
            // 
            this.txtCataloguePassword.Location = new System.Drawing.Point(443, 29);
            this.txtCataloguePassword.Name = "txtCataloguePassword";
            this.txtCataloguePassword.Size = new System.Drawing.Size(184, 20);
            this.txtCataloguePassword.TabIndex = 42;
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(331, 29);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(100, 32);
            this.label20.TabIndex = 43;
            this.label20.Text = "Catalogure Password";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label19.Location = new System.Drawing.Point(16, 61);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(98, 13);
            this.label19.TabIndex = 41;
            this.label19.Text = "Invoice Address";
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(331, 213);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(100, 24);
            this.label11.TabIndex = 39;
            this.label11.Text = "Ship To Phone No.";
            // 
            // txtShipToPhoneNo
            // 
            this.txtShipToPhoneNo.Location = new System.Drawing.Point(443, 213);
            this.txtShipToPhoneNo.Name = "txtShipToPhoneNo";
            this.txtShipToPhoneNo.Size = new System.Drawing.Size(184, 20);
            this.txtShipToPhoneNo.TabIndex = 15;
            this.txtShipToPhoneNo.Validating += new System.ComponentModel.CancelEventHandler(this.txtShipToPhoneNo_Validating);
            // 
            // txtShipToTown
            // 
            this.txtShipToTown.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtShipToTown.Location = new System.Drawing.Point(443, 162);
            this.txtShipToTown.Name = "txtShipToTown";
            this.txtShipToTown.Size = new System.Drawing.Size(184, 20);
            this.txtShipToTown.TabIndex = 13;
            this.txtShipToTown.Validating += new System.ComponentModel.CancelEventHandler(this.txtShipToTown_Validating);
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(331, 239);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(100, 23);
            this.label12.TabIndex = 33;
            this.label12.Text = "Ship To Email";
            // 
            // txtShipToName
            // 
            this.txtShipToName.Location = new System.Drawing.Point(443, 87);
            this.txtShipToName.Name = "txtShipToName";
            this.txtShipToName.Size = new System.Drawing.Size(184, 20);
            this.txtShipToName.TabIndex = 9;
            this.txtShipToName.Validating += new System.ComponentModel.CancelEventHandler(this.txtShipToName_Validating);
            // 
            // txtShipToEmail
            // 
            this.txtShipToEmail.Location = new System.Drawing.Point(443, 239);
            this.txtShipToEmail.Name = "txtShipToEmail";
            this.txtShipToEmail.Size = new System.Drawing.Size(184, 20);
            this.txtShipToEmail.TabIndex = 12;
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(331, 87);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(100, 23);
            this.label13.TabIndex = 27;
            this.label13.Text = "Ship To Name";
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(331, 162);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(100, 23);
            this.label14.TabIndex = 35;
            this.label14.Text = "Ship To Town";
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(331, 186);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(100, 23);
            this.label15.TabIndex = 37;
            this.label15.Text = "Ship To Post Code";
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(331, 135);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(100, 23);
            this.label16.TabIndex = 31;
            this.label16.Text = "Ship To Address 2";
            // 
            // txtShipToPostCode
            // 
            this.txtShipToPostCode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtShipToPostCode.Location = new System.Drawing.Point(443, 186);
            this.txtShipToPostCode.Name = "txtShipToPostCode";
            this.txtShipToPostCode.Size = new System.Drawing.Size(184, 20);
            this.txtShipToPostCode.TabIndex = 14;
            this.txtShipToPostCode.Validating += new System.ComponentModel.CancelEventHandler(this.txtShipToPostCode_Validating);
            // 
            // txtShipToadd2
            // 
            this.txtShipToadd2.Location = new System.Drawing.Point(443, 135);
            this.txtShipToadd2.Name = "txtShipToadd2";
            this.txtShipToadd2.Size = new System.Drawing.Size(184, 20);
            this.txtShipToadd2.TabIndex = 11;
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(331, 111);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(100, 23);
            this.label17.TabIndex = 29;
            this.label17.Text = "Ship To Address 1";
            // 
            // txtShipToAdd1
            // 
            this.txtShipToAdd1.Location = new System.Drawing.Point(443, 111);
            this.txtShipToAdd1.Name = "txtShipToAdd1";
            this.txtShipToAdd1.Size = new System.Drawing.Size(184, 20);
            this.txtShipToAdd1.TabIndex = 10;
            this.txtShipToAdd1.Validating += new System.ComponentModel.CancelEventHandler(this.txtShipToAdd1_Validating);
            // 
            // ExpectedDateToDeliver
            // 
            this.ExpectedDateToDeliver.Location = new System.Drawing.Point(443, 284);
            this.ExpectedDateToDeliver.Name = "ExpectedDateToDeliver";
            this.ExpectedDateToDeliver.Size = new System.Drawing.Size(184, 20);
            this.ExpectedDateToDeliver.TabIndex = 16;
            this.ExpectedDateToDeliver.Validating += new System.ComponentModel.CancelEventHandler(this.ValidateDate);
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(331, 284);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(100, 23);
            this.label10.TabIndex = 22;
            this.label10.Text = "Required By Date";
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(16, 212);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(100, 24);
            this.label9.TabIndex = 20;
            this.label9.Text = "Phone No.";
            // 
            // txtCustPhone
            // 
            this.txtCustPhone.Location = new System.Drawing.Point(128, 212);
            this.txtCustPhone.Name = "txtCustPhone";
            this.txtCustPhone.Size = new System.Drawing.Size(184, 20);
            this.txtCustPhone.TabIndex = 7;
            this.txtCustPhone.Validating += new System.ComponentModel.CancelEventHandler(this.txtCustPhone_Validating);
            // 
            // txtCity
            // 
            this.txtCity.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtCity.Location = new System.Drawing.Point(128, 159);
            this.txtCity.Name = "txtCity";
            this.txtCity.Size = new System.Drawing.Size(184, 20);
            this.txtCity.TabIndex = 5;
            this.txtCity.Validating += new System.ComponentModel.CancelEventHandler(this.txtCity_Validating);
            // 
            // txtCustomerName
            // 
            this.txtCustomerName.Location = new System.Drawing.Point(128, 85);
            this.txtCustomerName.Name = "txtCustomerName";
            this.txtCustomerName.Size = new System.Drawing.Size(184, 20);
            this.txtCustomerName.TabIndex = 1;
            this.txtCustomerName.Validating += new System.ComponentModel.CancelEventHandler(this.txtCustomerName_Validating);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(16, 85);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 23);
            this.label2.TabIndex = 6;
            this.label2.Text = "Name";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(16, 279);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(100, 34);
            this.label7.TabIndex = 18;
            this.label7.Text = "Your Order No/ Reference";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(16, 159);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(100, 23);
            this.label4.TabIndex = 14;
            this.label4.Text = "Town";
            // 
            // txtOrderNumber
            // 
            this.txtOrderNumber.Location = new System.Drawing.Point(128, 281);
            this.txtOrderNumber.Name = "txtOrderNumber";
            this.txtOrderNumber.Size = new System.Drawing.Size(184, 20);
            this.txtOrderNumber.TabIndex = 8;
            this.txtOrderNumber.Validating += new System.ComponentModel.CancelEventHandler(this.ValidateOrderNo);
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(16, 183);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(100, 23);
            this.label8.TabIndex = 16;
            this.label8.Text = "Post Code";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(16, 133);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(100, 23);
            this.label6.TabIndex = 10;
            this.label6.Text = "Address 2";
            // 
            // txtPostCode
            // 
            this.txtPostCode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtPostCode.Location = new System.Drawing.Point(128, 183);
            this.txtPostCode.Name = "txtPostCode";
            this.txtPostCode.Size = new System.Drawing.Size(184, 20);
            this.txtPostCode.TabIndex = 6;
            this.txtPostCode.Validating += new System.ComponentModel.CancelEventHandler(this.txtPostCode_Validating);
            // 
            // TxtCustomerCode
            // 
            this.TxtCustomerCode.Location = new System.Drawing.Point(128, 32);
            this.TxtCustomerCode.Name = "TxtCustomerCode";
            this.TxtCustomerCode.Size = new System.Drawing.Size(184, 20);
            this.TxtCustomerCode.TabIndex = 0;
            this.TxtCustomerCode.Validating += new System.ComponentModel.CancelEventHandler(this.TxtCustomerCode_Validating);
            // 
            // txtAddress2
            // 
            this.txtAddress2.Location = new System.Drawing.Point(128, 133);
            this.txtAddress2.Name = "txtAddress2";
            this.txtAddress2.Size = new System.Drawing.Size(184, 20);
            this.txtAddress2.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(16, 109);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(100, 23);
            this.label3.TabIndex = 8;
            this.label3.Text = "Address 1";
            // 
            // txtAddress1
            // 
            this.txtAddress1.Location = new System.Drawing.Point(128, 109);
            this.txtAddress1.Name = "txtAddress1";
            this.txtAddress1.Size = new System.Drawing.Size(184, 20);
            this.txtAddress1.TabIndex = 2;
            this.txtAddress1.Validating += new System.ComponentModel.CancelEventHandler(this.txtAddress1_Validating);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(16, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 23);
            this.label1.TabIndex = 4;
            this.label1.Text = "Customer Code";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label18.Location = new System.Drawing.Point(331, 61);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(105, 13);
            this.label18.TabIndex = 40;
            this.label18.Text = "Shipping Address";
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(610, 333);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 21;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(530, 333);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 22;
            this.btnCancel.Text = "Cancel";
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // btnCopyShip
            // 
            this.btnCopyShip.Location = new System.Drawing.Point(375, 333);
            this.btnCopyShip.Name = "btnCopyShip";
            this.btnCopyShip.Size = new System.Drawing.Size(149, 23);
            this.btnCopyShip.TabIndex = 23;
            this.btnCopyShip.Text = "Copy details To Shipping";
            this.btnCopyShip.UseVisualStyleBackColor = true;
            this.btnCopyShip.Click += new System.EventHandler(this.btnCopyShip_Click);
            // 
            // VerifyDetails
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(690, 363);
            this.Controls.Add(this.btnCopyShip);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "VerifyDetails";
            this.Text = "Invoice And Shipping Details";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.VerifyDetails_Load);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        private void ValidateDate(object sender, System.ComponentModel.CancelEventArgs e) {
            // Clearing first means a date that now passes does not keep the message from an
            // earlier failed check.
            this.errorProvider1.SetError(this.ExpectedDateToDeliver, "");
            // Writes the picker text into row 0 before parsing, so the row takes the value even
            // when one of the checks below then flags it. This throws if the table has no rows.
            OrdersToPrint.Tables[0].Rows[0]["ExpectedDate"] = this.ExpectedDateToDeliver.Text;
            try {
                // Convert.ToDateTime parses with the current culture and throws on text it cannot
                // read. The catch below turns that into the "Invalid Date" message.
                DateTime ExpectedDate = Convert.ToDateTime(this.ExpectedDateToDeliver.Text);
                // Comparing only the date parts lets any time today pass: with today's date, a
                // picked date of yesterday 23:59 fails, but today at 00:00 passes.
                if (ExpectedDate.Date < DateTime.Now.Date) {
                    this.errorProvider1.SetError(this.ExpectedDateToDeliver, "Date Must Not Be Less Than Today");
                    btnOK.Enabled = CheckStatus();
                }
            } catch {
                this.errorProvider1.SetError(this.ExpectedDateToDeliver, "Invalid Date");
                btnOK.Enabled = CheckStatus();
            }
            // Recomputes OK on every path, including the passing path, where no earlier line does
            // so.
            btnOK.Enabled = CheckStatus();
        }

        private void ValidateOrderNo(object sender, System.ComponentModel.CancelEventArgs e) {
            this.errorProvider1.SetError(this.txtOrderNumber, "");
            // The match is exact and case-sensitive, so "None" and an empty box fail, but "none"
            // or a single space pass. The non-short-circuit | evaluates both comparisons, which
            // has no side effect here.
            if (this.txtOrderNumber.Text == "None" | this.txtOrderNumber.Text == "") {
                this.errorProvider1.SetError(this.txtOrderNumber, "Valid Order Number Required");
            }
            btnOK.Enabled = CheckStatus();
        }
        /// <summary>
        /// No control event is wired to this method in InitializeComponent. Load reaches it
        /// directly and passes fresh CancelEventArgs, which the checks ignore.
        /// </summary>
        private void ValidateEnquiryOrder(object sender, System.ComponentModel.CancelEventArgs e) {
            ValidateOrderNo(this, new CancelEventArgs());
            ValidateDate(this, new CancelEventArgs());
            btnOK.Enabled = CheckStatus();
        }

        /// <summary>
        /// Runs when the form first loads, after the constructor's bindings have filled the
        /// controls, so every check sees row 0's values. None of the checks sets e.Cancel, so a
        /// failing field only shows its message and never holds focus.
        /// </summary>
        private void VerifyDetails_Load(object sender, System.EventArgs e) {
            ValidateEnquiryOrder(this, new CancelEventArgs());
            TxtCustomerCode_Validating(this, new CancelEventArgs());
            txtAddress1_Validating(this, new CancelEventArgs());
            txtCity_Validating(this, new CancelEventArgs());
            txtCustomerName_Validating(this, new CancelEventArgs());
            txtCustPhone_Validating(this, new CancelEventArgs());
            txtPostCode_Validating(this, new CancelEventArgs());
            txtShipToAdd1_Validating(this, new CancelEventArgs());
            txtShipToName_Validating(this, new CancelEventArgs());
            txtShipToPhoneNo_Validating(this, new CancelEventArgs());
            txtShipToPostCode_Validating(this, new CancelEventArgs());
            txtShipToTown_Validating(this, new CancelEventArgs());
            ValidateDate(this, new CancelEventArgs());
            // Each check above already recomputes OK. This final call leaves the button matching
            // the combined result of all of them.
            btnOK.Enabled = CheckStatus();
        }
        /// <summary>
        /// Only these thirteen controls block OK. Address 2, the ship-to email and the catalogue
        /// password are never checked. Any non-empty message counts as an error, including one made
        /// only of spaces.
        /// </summary>
        private bool CheckStatus() {
            // Starts true and turns false on any flagged control. There is no early return, so
            // every one of the thirteen lookups always runs.
            bool Status = true;
            if (this.errorProvider1.GetError(this.txtOrderNumber) != "") {
                Status = false;
            }
            if (this.errorProvider1.GetError(this.ExpectedDateToDeliver) != "") {
                Status = false;
            }
            if (this.errorProvider1.GetError(this.TxtCustomerCode) != "") {
                Status = false;
            }
            if (this.errorProvider1.GetError(this.txtShipToName) != "") {
                Status = false;
            }
            if (this.errorProvider1.GetError(this.txtShipToPhoneNo) != "") {
                Status = false;
            }
            if (this.errorProvider1.GetError(this.txtShipToPostCode) != "") {
                Status = false;
            }
            if (this.errorProvider1.GetError(this.txtShipToTown) != "") {
                Status = false;
            }
            if (this.errorProvider1.GetError(this.txtShipToAdd1) != "") {
                Status = false;
            }
            if (this.errorProvider1.GetError(this.txtCustPhone) != "") {
                Status = false;
            }
            if (this.errorProvider1.GetError(this.txtCustomerName) != "") {
                Status = false;
            }
            if (this.errorProvider1.GetError(this.txtAddress1) != "") {
                Status = false;
            }
            if (this.errorProvider1.GetError(this.txtCity) != "") {
                Status = false;
            }
            if (this.errorProvider1.GetError(this.txtPostCode) != "") {
                Status = false;
            }
            return Status;
        }
        private void TxtCustomerCode_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
            errorProvider1.SetError(this.TxtCustomerCode, "");
            // Also fails when the order number is exactly "NEW", even with a customer code
            // present. Editing the order number does not rerun this check, so this message
            // refreshes only when the code box is validated or Load runs again.
            if (this.TxtCustomerCode.Text == "" || this.txtOrderNumber.Text == "NEW") {
                errorProvider1.SetError(this.TxtCustomerCode, "Fabrikam Motors Customer Code Required");
            }
            btnOK.Enabled = CheckStatus();
        }
        private void txtShipToName_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
            errorProvider1.SetError(this.txtShipToName, "");
            // Only a fully empty box fails. Spaces pass, and this pattern is shared by all the
            // required-field checks below.
            if (this.txtShipToName.Text == "") {
                errorProvider1.SetError(this.txtShipToName, "Ship To Name Is Required");
            }
            btnOK.Enabled = CheckStatus();
        }
        private void txtShipToAdd1_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
            errorProvider1.SetError(this.txtShipToAdd1, "");
            if (this.txtShipToAdd1.Text == "") {
                errorProvider1.SetError(this.txtShipToAdd1, "Ship To Address1 Is Required");
            }
            btnOK.Enabled = CheckStatus();
        }
        private void txtShipToTown_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
            errorProvider1.SetError(this.txtShipToTown, "");
            // The box uppercases typed input through CharacterCasing. The check itself only tests
            // for emptiness.
            if (this.txtShipToTown.Text == "") {
                errorProvider1.SetError(this.txtShipToTown, "Ship To Town Is Required");
            }
            btnOK.Enabled = CheckStatus();
        }
        private void txtShipToPostCode_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
            errorProvider1.SetError(this.txtShipToPostCode, "");
            // Like the town box, this one is uppercased on entry, and the check only rejects an
            // empty value.
            if (this.txtShipToPostCode.Text == "") {
                errorProvider1.SetError(this.txtShipToPostCode, "Ship To Post Code Is Required");
            }
            btnOK.Enabled = CheckStatus();
        }
        private void txtShipToPhoneNo_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
            errorProvider1.SetError(this.txtShipToPhoneNo, "");
            // No format is enforced: any non-empty text, such as "x", clears the message.
            if (this.txtShipToPhoneNo.Text == "") {
                errorProvider1.SetError(this.txtShipToPhoneNo, "Ship To Phone Number Is Required");
            }
            btnOK.Enabled = CheckStatus();
        }
        private void txtCustomerName_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
            errorProvider1.SetError(this.txtCustomerName, "");
            // The invoice name is checked separately from the ship-to name. The copy button can
            // only fill the ship-to name if this one is already filled.
            if (this.txtCustomerName.Text == "") {
                errorProvider1.SetError(this.txtCustomerName, "Customer Name Is Required");
            }
            btnOK.Enabled = CheckStatus();
        }
        private void txtAddress1_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
            errorProvider1.SetError(this.txtAddress1, "");
            // This uses the same emptiness test as the ship-to address 1 check, and it also feeds
            // the copy button's source value.
            if (this.txtAddress1.Text == "") {
                errorProvider1.SetError(this.txtAddress1, "Address1 Is Required");
            }
            btnOK.Enabled = CheckStatus();
        }
        private void txtCity_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
            errorProvider1.SetError(this.txtCity, "");
            // The box is bound to the Town column, and its message wording is the only place it is
            // called a city.
            if (this.txtCity.Text == "") {
                errorProvider1.SetError(this.txtCity, "City Is Required");
            }
            btnOK.Enabled = CheckStatus();
        }
        private void txtPostCode_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
            errorProvider1.SetError(this.txtPostCode, "");
            // The uppercase casing on this box carries over to the ship-to box when copied, since
            // the copy takes the already-uppercased Text.
            if (this.txtPostCode.Text == "") {
                errorProvider1.SetError(this.txtPostCode, "Post Code Is Required");
            }
            btnOK.Enabled = CheckStatus();
        }
        private void txtCustPhone_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
            errorProvider1.SetError(this.txtCustPhone, "");
            // The invoice phone box supplies ShipToPhone when the copy button is used.
            if (this.txtCustPhone.Text == "") {
                errorProvider1.SetError(this.txtCustPhone, "Phone Number Is Required");
            }
            btnOK.Enabled = CheckStatus();
        }
        private void btnCopyShip_Click(object sender, EventArgs e) {
            // Nothing changes unless the user answers Yes. The ship-to email is not among the
            // copied fields.
            if (MessageBox.Show("Copy Customer Address Detail To Shipping Detail?", "Copy To Shipping Address", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                txtShipToTown.Text = txtCity.Text;
                txtShipToAdd1.Text = txtAddress1.Text;
                txtShipToadd2.Text = txtAddress2.Text;
                txtShipToName.Text = txtCustomerName.Text;
                // Repaints the name box at once, ahead of the form-wide repaint after the
                // rechecks.
                txtShipToName.Update();
                txtShipToPostCode.Text = txtPostCode.Text;
                txtShipToPhoneNo.Text = txtCustPhone.Text;
                // Setting Text from code does not validate the controls, so row 0 is written
                // directly here rather than waiting for the bindings to push the copied values.
                DataRow drOrderDetails = OrdersToPrint.Tables[0].Rows[0];
                drOrderDetails["ShipToName"] = txtCustomerName.Text;
                drOrderDetails["ShipToAddress1"] = txtAddress1.Text;
                drOrderDetails["ShipToAddress2"] = txtAddress2.Text;
                drOrderDetails["ShipToTown"] = txtCity.Text;
                drOrderDetails["ShipToPostCode"] = txtPostCode.Text;
                drOrderDetails["ShipToPhone"] = txtCustPhone.Text;
                // Reruns every check so that fields filled by the copy drop their messages and OK
                // can become enabled. It also rewrites ExpectedDate from the picker.
                VerifyDetails_Load(sender, e);
                this.Update();
            }
        }

        /// <summary>
        /// The button's DialogResult of OK closes the dialog and reports the result, so closing
        /// does not depend on this handler.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e) {

        }
    }
}
