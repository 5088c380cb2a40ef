namespace RaldeVik.Orders
{
    partial class OrderWindow
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblOrder = new System.Windows.Forms.Label();
            this.lblAllocatedTo = new System.Windows.Forms.Label();
            this.btnbalance = new System.Windows.Forms.Button();
            this.btn_save = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.label1 = new System.Windows.Forms.Label();
            this.cb_title = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tb_name = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tb_surname = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tbCompanyname = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.tb_vat_number = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.tb_tel_home = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.tb_tel_work = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.tb_tel_cell = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.tb_email = new System.Windows.Forms.TextBox();
            this.cbIsCompany = new System.Windows.Forms.CheckBox();
            this.label10 = new System.Windows.Forms.Label();
            this.tb_number = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.tb_street = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.cb_residential_or_commercial = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.tb_complex_name = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.cb_suburb = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.cb_town = new System.Windows.Forms.ComboBox();
            this.label16 = new System.Windows.Forms.Label();
            this.tb_address = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.cb_street_type = new System.Windows.Forms.ComboBox();
            this.label18 = new System.Windows.Forms.Label();
            this.cb_home_type = new System.Windows.Forms.ComboBox();
            this.label19 = new System.Windows.Forms.Label();
            this.cb_area_to_pave = new System.Windows.Forms.ComboBox();
            this.label20 = new System.Windows.Forms.Label();
            this.cb_lead_source = new System.Windows.Forms.ComboBox();
            this.label21 = new System.Windows.Forms.Label();
            this.cbAllocatedToSalesRep = new System.Windows.Forms.ComboBox();
            this.label22 = new System.Windows.Forms.Label();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.label23 = new System.Windows.Forms.Label();
            this.treeView2 = new System.Windows.Forms.TreeView();
            this.label24 = new System.Windows.Forms.Label();
            this.tb_search_code = new System.Windows.Forms.TextBox();
            this.lblStockSelected = new System.Windows.Forms.Label();
            this.btn_add = new System.Windows.Forms.Button();
            this.stockInOrderGrid = new SELTEZA.Grid.SELTEZAGrid();
            this.btnRemoveStock = new System.Windows.Forms.Button();
            this.ExtraStockInOrder_grid = new SELTEZA.Grid.SELTEZAGrid();
            this.btnRemoveExtra = new System.Windows.Forms.Button();
            this.label25 = new System.Windows.Forms.Label();
            this.tb_ovM2toPave = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.tb_ovM2SoldAt = new System.Windows.Forms.TextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.tb_ovQuantityExtra = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.tb_ovExtraR = new System.Windows.Forms.TextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.tb_ovTotalExcl = new System.Windows.Forms.TextBox();
            this.label30 = new System.Windows.Forms.Label();
            this.tb_ovTotalIncl = new System.Windows.Forms.TextBox();
            this.label31 = new System.Windows.Forms.Label();
            this.tbBalancedTo = new System.Windows.Forms.TextBox();
            this.label32 = new System.Windows.Forms.Label();
            this.nudContractPrice = new System.Windows.Forms.NumericUpDown();
            this.label33 = new System.Windows.Forms.Label();
            this.lblContractPrice = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.lblDSalePrice = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.lblVAT = new System.Windows.Forms.Label();
            this.panel28 = new System.Windows.Forms.Panel();
            this.btnViewVO = new System.Windows.Forms.Button();
            this.label36 = new System.Windows.Forms.Label();
            this.lblVOPrc = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.lblVOComm = new System.Windows.Forms.Label();
            this.vo1 = new RaldeVik.Orders.VariationOrderPanel();
            this.label38 = new System.Windows.Forms.Label();
            this.lblPavingTotal = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.lblExtraTotal = new System.Windows.Forms.Label();
            this.label40 = new System.Windows.Forms.Label();
            this.lblPavingComm = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.lblExtraComm = new System.Windows.Forms.Label();
            this.label42 = new System.Windows.Forms.Label();
            this.lblOverQuote = new System.Windows.Forms.Label();
            this.label43 = new System.Windows.Forms.Label();
            this.lblExtraPercent = new System.Windows.Forms.Label();
            this.label44 = new System.Windows.Forms.Label();
            this.lblTotalComm = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.lblTotalOverride = new System.Windows.Forms.Label();
            this.label46 = new System.Windows.Forms.Label();
            this.LblTotalConstruction = new System.Windows.Forms.Label();
            this.label47 = new System.Windows.Forms.Label();
            this.lblTotalProfit = new System.Windows.Forms.Label();
            this.label48 = new System.Windows.Forms.Label();
            this.lblTbo = new System.Windows.Forms.Label();
            this.label49 = new System.Windows.Forms.Label();
            this.lblActProf = new System.Windows.Forms.Label();
            this.label50 = new System.Windows.Forms.Label();
            this.lblFu = new System.Windows.Forms.Label();
            this.label51 = new System.Windows.Forms.Label();
            this.lblDeductions = new System.Windows.Forms.Label();
            this.label52 = new System.Windows.Forms.Label();
            this.lblDiscountGiven = new System.Windows.Forms.Label();
            this.label53 = new System.Windows.Forms.Label();
            this.lblActualMetres = new System.Windows.Forms.Label();
            this.label54 = new System.Windows.Forms.Label();
            this.lblSalvageMetres = new System.Windows.Forms.Label();
            this.label55 = new System.Windows.Forms.Label();
            this.lblRepSMetres = new System.Windows.Forms.Label();
            this.label56 = new System.Windows.Forms.Label();
            this.lblDifference = new System.Windows.Forms.Label();
            this.cbApproveExtraPercent = new System.Windows.Forms.CheckBox();
            this.cbManualFU = new System.Windows.Forms.CheckBox();
            this.btnFu = new System.Windows.Forms.Button();
            this.label57 = new System.Windows.Forms.Label();
            this.nud_Payment = new System.Windows.Forms.NumericUpDown();
            this.btn_pay = new System.Windows.Forms.Button();
            this.cbDeposit = new System.Windows.Forms.CheckBox();
            this.pnlDeposit = new System.Windows.Forms.Panel();
            this.label58 = new System.Windows.Forms.Label();
            this.lblDepositPaid = new System.Windows.Forms.Label();
            this.label59 = new System.Windows.Forms.Label();
            this.lblTotalPaid = new System.Windows.Forms.Label();
            this.label60 = new System.Windows.Forms.Label();
            this.lblTotalOPutstanding = new System.Windows.Forms.Label();
            this.label61 = new System.Windows.Forms.Label();
            this.lblCredit = new System.Windows.Forms.Label();
            this.btnCreditNiote = new System.Windows.Forms.Button();
            this.listView4 = new System.Windows.Forms.ListView();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.label62 = new System.Windows.Forms.Label();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.cbPetrolPaid = new System.Windows.Forms.CheckBox();
            this.cbBuilderInvoiced = new System.Windows.Forms.CheckBox();
            this.cbSalesRepInvoiced = new System.Windows.Forms.CheckBox();
            this.cbOverridePaid = new System.Windows.Forms.CheckBox();
            this.cbConstructionPaid = new System.Windows.Forms.CheckBox();
            this.cbFundsPaid = new System.Windows.Forms.CheckBox();
            this.label63 = new System.Windows.Forms.Label();
            this.cbOverRideAllocated = new System.Windows.Forms.ComboBox();
            this.label64 = new System.Windows.Forms.Label();
            this.cbConstructionAllocated = new System.Windows.Forms.ComboBox();
            this.btnInvoiceBuilder = new System.Windows.Forms.Button();
            this.btnInvoiceSalesRep = new System.Windows.Forms.Button();
            this.btnPayOverride = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnBreakdown = new System.Windows.Forms.Button();
            this.lblOrderStock = new System.Windows.Forms.Label();
            this.label65 = new System.Windows.Forms.Label();
            this.tbContractDate = new System.Windows.Forms.TextBox();
            this.label66 = new System.Windows.Forms.Label();
            this.tbApprovalDate = new System.Windows.Forms.TextBox();
            this.label67 = new System.Windows.Forms.Label();
            this.tbBricksOnSite = new System.Windows.Forms.TextBox();
            this.label68 = new System.Windows.Forms.Label();
            this.tbStartingDate = new System.Windows.Forms.TextBox();
            this.label69 = new System.Windows.Forms.Label();
            this.tbCompletionDate = new System.Windows.Forms.TextBox();
            this.label70 = new System.Windows.Forms.Label();
            this.tbPendingUntil = new System.Windows.Forms.TextBox();
            this.label71 = new System.Windows.Forms.Label();
            this.tbDueDate = new System.Windows.Forms.TextBox();
            this.label72 = new System.Windows.Forms.Label();
            this.textBox9 = new System.Windows.Forms.TextBox();
            this.label73 = new System.Windows.Forms.Label();
            this.textBox10 = new System.Windows.Forms.TextBox();
            this.label74 = new System.Windows.Forms.Label();
            this.cb_builders = new System.Windows.Forms.ComboBox();
            this.btn_addBuilder = new System.Windows.Forms.Button();
            this.btn_RemoveBuilder = new System.Windows.Forms.Button();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.cbSignOffRecieved = new System.Windows.Forms.CheckBox();
            this.cbSeal = new System.Windows.Forms.CheckBox();
            this.pnlGrass = new System.Windows.Forms.Panel();
            this.cbHasGrass = new System.Windows.Forms.CheckBox();
            this.cbJobcancelled = new System.Windows.Forms.CheckBox();
            this.cbJobCompleted = new System.Windows.Forms.CheckBox();
            this.label75 = new System.Windows.Forms.Label();
            this.listView3 = new System.Windows.Forms.ListView();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.label76 = new System.Windows.Forms.Label();
            this.tb_comments = new System.Windows.Forms.TextBox();
            this.label77 = new System.Windows.Forms.Label();
            this.tb_comment = new System.Windows.Forms.TextBox();
            this.btn_add_comment = new System.Windows.Forms.Button();
            this.rtbActualComments = new System.Windows.Forms.RichTextBox();
            this.btnPopComments = new System.Windows.Forms.Button();
            this.label78 = new System.Windows.Forms.Label();
            this.tbRepairComments = new System.Windows.Forms.TextBox();
            this.label79 = new System.Windows.Forms.Label();
            this.tbStartRepair = new System.Windows.Forms.TextBox();
            this.label80 = new System.Windows.Forms.Label();
            this.tbCompleteRepairDate = new System.Windows.Forms.TextBox();
            this.label81 = new System.Windows.Forms.Label();
            this.cbRepairBuilder = new System.Windows.Forms.ComboBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.panel28.SuspendLayout();
            this.pnlDeposit.SuspendLayout();
            this.pnlGrass.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.stockInOrderGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ExtraStockInOrder_grid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudContractPrice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_Payment)).BeginInit();
            this.SuspendLayout();
            // 
            // lblOrder
            // 
            this.lblOrder.AutoSize = true;
            this.lblOrder.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOrder.Location = new System.Drawing.Point(12, 10);
            this.lblOrder.Name = "lblOrder";
            this.lblOrder.TabIndex = 0;
            this.lblOrder.Text = "New order";
            // 
            // lblAllocatedTo
            // 
            this.lblAllocatedTo.AutoSize = true;
            this.lblAllocatedTo.Location = new System.Drawing.Point(220, 14);
            this.lblAllocatedTo.Name = "lblAllocatedTo";
            this.lblAllocatedTo.TabIndex = 1;
            this.lblAllocatedTo.Text = "Sales Rep:";
            // 
            // btnbalance
            // 
            this.btnbalance.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnbalance.Location = new System.Drawing.Point(842, 8);
            this.btnbalance.Name = "btnbalance";
            this.btnbalance.Size = new System.Drawing.Size(110, 25);
            this.btnbalance.TabIndex = 2;
            this.btnbalance.Text = "Balance";
            this.btnbalance.UseVisualStyleBackColor = true;
            this.btnbalance.Click += new System.EventHandler(this.btnbalance_Click);
            // 
            // btn_save
            // 
            this.btn_save.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_save.Location = new System.Drawing.Point(958, 8);
            this.btn_save.Name = "btn_save";
            this.btn_save.Size = new System.Drawing.Size(110, 25);
            this.btn_save.TabIndex = 3;
            this.btn_save.Text = "Save";
            this.btn_save.UseVisualStyleBackColor = true;
            this.btn_save.Click += new System.EventHandler(this.btn_save_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(12, 40);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(1056, 712);
            this.tabControl1.TabIndex = 4;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.cbAllocatedToSalesRep);
            this.tabPage1.Controls.Add(this.label21);
            this.tabPage1.Controls.Add(this.cb_lead_source);
            this.tabPage1.Controls.Add(this.label20);
            this.tabPage1.Controls.Add(this.cb_area_to_pave);
            this.tabPage1.Controls.Add(this.label19);
            this.tabPage1.Controls.Add(this.cb_home_type);
            this.tabPage1.Controls.Add(this.label18);
            this.tabPage1.Controls.Add(this.cb_street_type);
            this.tabPage1.Controls.Add(this.label17);
            this.tabPage1.Controls.Add(this.tb_address);
            this.tabPage1.Controls.Add(this.label16);
            this.tabPage1.Controls.Add(this.cb_town);
            this.tabPage1.Controls.Add(this.label15);
            this.tabPage1.Controls.Add(this.cb_suburb);
            this.tabPage1.Controls.Add(this.label14);
            this.tabPage1.Controls.Add(this.tb_complex_name);
            this.tabPage1.Controls.Add(this.label13);
            this.tabPage1.Controls.Add(this.cb_residential_or_commercial);
            this.tabPage1.Controls.Add(this.label12);
            this.tabPage1.Controls.Add(this.tb_street);
            this.tabPage1.Controls.Add(this.label11);
            this.tabPage1.Controls.Add(this.tb_number);
            this.tabPage1.Controls.Add(this.label10);
            this.tabPage1.Controls.Add(this.cbIsCompany);
            this.tabPage1.Controls.Add(this.tb_email);
            this.tabPage1.Controls.Add(this.label9);
            this.tabPage1.Controls.Add(this.tb_tel_cell);
            this.tabPage1.Controls.Add(this.label8);
            this.tabPage1.Controls.Add(this.tb_tel_work);
            this.tabPage1.Controls.Add(this.label7);
            this.tabPage1.Controls.Add(this.tb_tel_home);
            this.tabPage1.Controls.Add(this.label6);
            this.tabPage1.Controls.Add(this.tb_vat_number);
            this.tabPage1.Controls.Add(this.label5);
            this.tabPage1.Controls.Add(this.tbCompanyname);
            this.tabPage1.Controls.Add(this.label4);
            this.tabPage1.Controls.Add(this.tb_surname);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Controls.Add(this.tb_name);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.cb_title);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(1048, 686);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Client";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 18);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.Text = "Title:";
            // 
            // cb_title
            // 
            this.cb_title.FormattingEnabled = true;
            this.cb_title.Items.AddRange(new object[] {
            "Dr",
            "Mr",
            "Mrs",
            "Miss",
            "Prof"});
            this.cb_title.Location = new System.Drawing.Point(120, 15);
            this.cb_title.Name = "cb_title";
            this.cb_title.Size = new System.Drawing.Size(90, 21);
            this.cb_title.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 48);
            this.label2.Name = "label2";
            this.label2.TabIndex = 2;
            this.label2.Text = "Name:";
            // 
            // tb_name
            // 
            this.tb_name.Location = new System.Drawing.Point(120, 45);
            this.tb_name.Name = "tb_name";
            this.tb_name.Size = new System.Drawing.Size(220, 20);
            this.tb_name.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 78);
            this.label3.Name = "label3";
            this.label3.TabIndex = 4;
            this.label3.Text = "Surname:";
            // 
            // tb_surname
            // 
            this.tb_surname.Location = new System.Drawing.Point(120, 75);
            this.tb_surname.Name = "tb_surname";
            this.tb_surname.Size = new System.Drawing.Size(220, 20);
            this.tb_surname.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(10, 108);
            this.label4.Name = "label4";
            this.label4.TabIndex = 6;
            this.label4.Text = "Company name:";
            // 
            // tbCompanyname
            // 
            this.tbCompanyname.Location = new System.Drawing.Point(120, 105);
            this.tbCompanyname.Name = "tbCompanyname";
            this.tbCompanyname.Size = new System.Drawing.Size(220, 20);
            this.tbCompanyname.TabIndex = 7;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(10, 138);
            this.label5.Name = "label5";
            this.label5.TabIndex = 8;
            this.label5.Text = "VAT number:";
            // 
            // tb_vat_number
            // 
            this.tb_vat_number.Location = new System.Drawing.Point(120, 135);
            this.tb_vat_number.Name = "tb_vat_number";
            this.tb_vat_number.Size = new System.Drawing.Size(220, 20);
            this.tb_vat_number.TabIndex = 9;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(10, 168);
            this.label6.Name = "label6";
            this.label6.TabIndex = 10;
            this.label6.Text = "Tel home:";
            // 
            // tb_tel_home
            // 
            this.tb_tel_home.Location = new System.Drawing.Point(120, 165);
            this.tb_tel_home.Name = "tb_tel_home";
            this.tb_tel_home.Size = new System.Drawing.Size(220, 20);
            this.tb_tel_home.TabIndex = 11;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(10, 198);
            this.label7.Name = "label7";
            this.label7.TabIndex = 12;
            this.label7.Text = "Tel work:";
            // 
            // tb_tel_work
            // 
            this.tb_tel_work.Location = new System.Drawing.Point(120, 195);
            this.tb_tel_work.Name = "tb_tel_work";
            this.tb_tel_work.Size = new System.Drawing.Size(220, 20);
            this.tb_tel_work.TabIndex = 13;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(10, 228);
            this.label8.Name = "label8";
            this.label8.TabIndex = 14;
            this.label8.Text = "Cell:";
            // 
            // tb_tel_cell
            // 
            this.tb_tel_cell.Location = new System.Drawing.Point(120, 225);
            this.tb_tel_cell.Name = "tb_tel_cell";
            this.tb_tel_cell.Size = new System.Drawing.Size(220, 20);
            this.tb_tel_cell.TabIndex = 15;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(10, 258);
            this.label9.Name = "label9";
            this.label9.TabIndex = 16;
            this.label9.Text = "Email:";
            // 
            // tb_email
            // 
            this.tb_email.Location = new System.Drawing.Point(120, 255);
            this.tb_email.Name = "tb_email";
            this.tb_email.Size = new System.Drawing.Size(220, 20);
            this.tb_email.TabIndex = 17;
            // 
            // cbIsCompany
            // 
            this.cbIsCompany.AutoSize = true;
            this.cbIsCompany.Location = new System.Drawing.Point(120, 285);
            this.cbIsCompany.Name = "cbIsCompany";
            this.cbIsCompany.TabIndex = 18;
            this.cbIsCompany.Text = "Company";
            this.cbIsCompany.UseVisualStyleBackColor = true;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(390, 18);
            this.label10.Name = "label10";
            this.label10.TabIndex = 19;
            this.label10.Text = "Street number:";
            // 
            // tb_number
            // 
            this.tb_number.Location = new System.Drawing.Point(500, 15);
            this.tb_number.Name = "tb_number";
            this.tb_number.Size = new System.Drawing.Size(220, 20);
            this.tb_number.TabIndex = 20;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(390, 48);
            this.label11.Name = "label11";
            this.label11.TabIndex = 21;
            this.label11.Text = "Street:";
            // 
            // tb_street
            // 
            this.tb_street.Location = new System.Drawing.Point(500, 45);
            this.tb_street.Name = "tb_street";
            this.tb_street.Size = new System.Drawing.Size(220, 20);
            this.tb_street.TabIndex = 22;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(390, 78);
            this.label12.Name = "label12";
            this.label12.TabIndex = 23;
            this.label12.Text = "Street type:";
            // 
            // cb_residential_or_commercial
            // 
            this.cb_residential_or_commercial.FormattingEnabled = true;
            this.cb_residential_or_commercial.Items.AddRange(new object[] {
            "STREET",
            "AVENUE",
            "WAY",
            "LANE",
            "CRESCENT",
            "CIRCLE",
            "PASS",
            "ROAD",
            "DRIVE",
            "CLOSE",
            "GATE",
            "PLACE",
            "BLVD(boulavard)",
            "WALK",
            "SLOT"});
            this.cb_residential_or_commercial.Location = new System.Drawing.Point(500, 75);
            this.cb_residential_or_commercial.Name = "cb_residential_or_commercial";
            this.cb_residential_or_commercial.Size = new System.Drawing.Size(220, 21);
            this.cb_residential_or_commercial.TabIndex = 24;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(390, 108);
            this.label13.Name = "label13";
            this.label13.TabIndex = 25;
            this.label13.Text = "Complex:";
            // 
            // tb_complex_name
            // 
            this.tb_complex_name.Location = new System.Drawing.Point(500, 105);
            this.tb_complex_name.Name = "tb_complex_name";
            this.tb_complex_name.Size = new System.Drawing.Size(220, 20);
            this.tb_complex_name.TabIndex = 26;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(390, 138);
            this.label14.Name = "label14";
            this.label14.TabIndex = 27;
            this.label14.Text = "Area:";
            // 
            // cb_suburb
            // 
            this.cb_suburb.FormattingEnabled = true;
            this.cb_suburb.Location = new System.Drawing.Point(500, 135);
            this.cb_suburb.Name = "cb_suburb";
            this.cb_suburb.Size = new System.Drawing.Size(220, 21);
            this.cb_suburb.TabIndex = 28;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(390, 168);
            this.label15.Name = "label15";
            this.label15.TabIndex = 29;
            this.label15.Text = "Suburb:";
            // 
            // cb_town
            // 
            this.cb_town.FormattingEnabled = true;
            this.cb_town.Location = new System.Drawing.Point(500, 165);
            this.cb_town.Name = "cb_town";
            this.cb_town.Size = new System.Drawing.Size(220, 21);
            this.cb_town.TabIndex = 30;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(390, 198);
            this.label16.Name = "label16";
            this.label16.TabIndex = 31;
            this.label16.Text = "Address:";
            // 
            // tb_address
            // 
            this.tb_address.Location = new System.Drawing.Point(500, 195);
            this.tb_address.Multiline = true;
            this.tb_address.Name = "tb_address";
            this.tb_address.Size = new System.Drawing.Size(220, 80);
            this.tb_address.TabIndex = 32;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(740, 18);
            this.label17.Name = "label17";
            this.label17.TabIndex = 33;
            this.label17.Text = "Residential/Commercial:";
            // 
            // cb_street_type
            // 
            this.cb_street_type.FormattingEnabled = true;
            this.cb_street_type.Items.AddRange(new object[] {
            "Commercial",
            "Residential"});
            this.cb_street_type.Location = new System.Drawing.Point(880, 15);
            this.cb_street_type.Name = "cb_street_type";
            this.cb_street_type.Size = new System.Drawing.Size(160, 21);
            this.cb_street_type.TabIndex = 34;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(740, 48);
            this.label18.Name = "label18";
            this.label18.TabIndex = 35;
            this.label18.Text = "Home type:";
            // 
            // cb_home_type
            // 
            this.cb_home_type.FormattingEnabled = true;
            this.cb_home_type.Items.AddRange(new object[] {
            "Business",
            "Flat",
            "House",
            ""});
            this.cb_home_type.Location = new System.Drawing.Point(880, 45);
            this.cb_home_type.Name = "cb_home_type";
            this.cb_home_type.Size = new System.Drawing.Size(160, 21);
            this.cb_home_type.TabIndex = 36;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(740, 78);
            this.label19.Name = "label19";
            this.label19.TabIndex = 37;
            this.label19.Text = "Area to pave:";
            // 
            // cb_area_to_pave
            // 
            this.cb_area_to_pave.FormattingEnabled = true;
            this.cb_area_to_pave.Items.AddRange(new object[] {
            "courtyard",
            "driveway",
            "parking area",
            "pathway",
            "patio",
            "pool"});
            this.cb_area_to_pave.Location = new System.Drawing.Point(880, 75);
            this.cb_area_to_pave.Name = "cb_area_to_pave";
            this.cb_area_to_pave.Size = new System.Drawing.Size(160, 21);
            this.cb_area_to_pave.TabIndex = 38;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(740, 108);
            this.label20.Name = "label20";
            this.label20.TabIndex = 39;
            this.label20.Text = "Lead source:";
            // 
            // cb_lead_source
            // 
            this.cb_lead_source.FormattingEnabled = true;
            this.cb_lead_source.Location = new System.Drawing.Point(880, 105);
            this.cb_lead_source.Name = "cb_lead_source";
            this.cb_lead_source.Size = new System.Drawing.Size(160, 21);
            this.cb_lead_source.TabIndex = 40;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(740, 138);
            this.label21.Name = "label21";
            this.label21.TabIndex = 41;
            this.label21.Text = "Sales rep:";
            // 
            // cbAllocatedToSalesRep
            // 
            this.cbAllocatedToSalesRep.FormattingEnabled = true;
            this.cbAllocatedToSalesRep.Location = new System.Drawing.Point(880, 135);
            this.cbAllocatedToSalesRep.Name = "cbAllocatedToSalesRep";
            this.cbAllocatedToSalesRep.Size = new System.Drawing.Size(160, 21);
            this.cbAllocatedToSalesRep.TabIndex = 42;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.vo1);
            this.tabPage3.Controls.Add(this.lblVOComm);
            this.tabPage3.Controls.Add(this.label37);
            this.tabPage3.Controls.Add(this.panel28);
            this.tabPage3.Controls.Add(this.lblVAT);
            this.tabPage3.Controls.Add(this.label35);
            this.tabPage3.Controls.Add(this.lblDSalePrice);
            this.tabPage3.Controls.Add(this.label34);
            this.tabPage3.Controls.Add(this.lblContractPrice);
            this.tabPage3.Controls.Add(this.label33);
            this.tabPage3.Controls.Add(this.nudContractPrice);
            this.tabPage3.Controls.Add(this.label32);
            this.tabPage3.Controls.Add(this.tbBalancedTo);
            this.tabPage3.Controls.Add(this.label31);
            this.tabPage3.Controls.Add(this.tb_ovTotalIncl);
            this.tabPage3.Controls.Add(this.label30);
            this.tabPage3.Controls.Add(this.tb_ovTotalExcl);
            this.tabPage3.Controls.Add(this.label29);
            this.tabPage3.Controls.Add(this.tb_ovExtraR);
            this.tabPage3.Controls.Add(this.label28);
            this.tabPage3.Controls.Add(this.tb_ovQuantityExtra);
            this.tabPage3.Controls.Add(this.label27);
            this.tabPage3.Controls.Add(this.tb_ovM2SoldAt);
            this.tabPage3.Controls.Add(this.label26);
            this.tabPage3.Controls.Add(this.tb_ovM2toPave);
            this.tabPage3.Controls.Add(this.label25);
            this.tabPage3.Controls.Add(this.btnRemoveExtra);
            this.tabPage3.Controls.Add(this.ExtraStockInOrder_grid);
            this.tabPage3.Controls.Add(this.btnRemoveStock);
            this.tabPage3.Controls.Add(this.stockInOrderGrid);
            this.tabPage3.Controls.Add(this.btn_add);
            this.tabPage3.Controls.Add(this.lblStockSelected);
            this.tabPage3.Controls.Add(this.tb_search_code);
            this.tabPage3.Controls.Add(this.label24);
            this.tabPage3.Controls.Add(this.treeView2);
            this.tabPage3.Controls.Add(this.label23);
            this.tabPage3.Controls.Add(this.treeView1);
            this.tabPage3.Controls.Add(this.label22);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(1048, 686);
            this.tabPage3.TabIndex = 1;
            this.tabPage3.Text = "Stock";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(6, 6);
            this.label22.Name = "label22";
            this.label22.TabIndex = 0;
            this.label22.Text = "Paving stock";
            // 
            // treeView1
            // 
            this.treeView1.Location = new System.Drawing.Point(6, 25);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new System.Drawing.Size(240, 310);
            this.treeView1.Sorted = true;
            this.treeView1.TabIndex = 1;
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(6, 343);
            this.label23.Name = "label23";
            this.label23.TabIndex = 2;
            this.label23.Text = "Extra stock";
            // 
            // treeView2
            // 
            this.treeView2.Location = new System.Drawing.Point(6, 362);
            this.treeView2.Name = "treeView2";
            this.treeView2.Size = new System.Drawing.Size(240, 310);
            this.treeView2.Sorted = true;
            this.treeView2.TabIndex = 3;
            this.treeView2.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView2_AfterSelect);
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(256, 11);
            this.label24.Name = "label24";
            this.label24.TabIndex = 4;
            this.label24.Text = "Code:";
            // 
            // tb_search_code
            // 
            this.tb_search_code.Location = new System.Drawing.Point(300, 8);
            this.tb_search_code.Name = "tb_search_code";
            this.tb_search_code.Size = new System.Drawing.Size(120, 20);
            this.tb_search_code.TabIndex = 5;
            this.tb_search_code.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tb_search_code_KeyDown);
            // 
            // lblStockSelected
            // 
            this.lblStockSelected.AutoSize = true;
            this.lblStockSelected.Location = new System.Drawing.Point(430, 11);
            this.lblStockSelected.Name = "lblStockSelected";
            this.lblStockSelected.TabIndex = 6;
            this.lblStockSelected.Text = "Stock selected:";
            // 
            // btn_add
            // 
            this.btn_add.Location = new System.Drawing.Point(936, 6);
            this.btn_add.Name = "btn_add";
            this.btn_add.Size = new System.Drawing.Size(100, 25);
            this.btn_add.TabIndex = 7;
            this.btn_add.Text = "Add stock";
            this.btn_add.UseVisualStyleBackColor = true;
            this.btn_add.Click += new System.EventHandler(this.btn_add_Click);
            // 
            // stockInOrderGrid
            // 
            this.stockInOrderGrid.DataMember = "";
            this.stockInOrderGrid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.stockInOrderGrid.Location = new System.Drawing.Point(256, 38);
            this.stockInOrderGrid.Name = "stockInOrderGrid";
            this.stockInOrderGrid.SELTEZARowHeight = 20;
            this.stockInOrderGrid.Selectable = true;
            this.stockInOrderGrid.Size = new System.Drawing.Size(780, 240);
            this.stockInOrderGrid.TabIndex = 8;
            // 
            // btnRemoveStock
            // 
            this.btnRemoveStock.Location = new System.Drawing.Point(256, 282);
            this.btnRemoveStock.Name = "btnRemoveStock";
            this.btnRemoveStock.Size = new System.Drawing.Size(110, 25);
            this.btnRemoveStock.TabIndex = 9;
            this.btnRemoveStock.Text = "Remove line";
            this.btnRemoveStock.UseVisualStyleBackColor = true;
            this.btnRemoveStock.Click += new System.EventHandler(this.btnRemoveStock_Click);
            // 
            // ExtraStockInOrder_grid
            // 
            this.ExtraStockInOrder_grid.DataMember = "";
            this.ExtraStockInOrder_grid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.ExtraStockInOrder_grid.Location = new System.Drawing.Point(256, 312);
            this.ExtraStockInOrder_grid.Name = "ExtraStockInOrder_grid";
            this.ExtraStockInOrder_grid.SELTEZARowHeight = 20;
            this.ExtraStockInOrder_grid.Selectable = true;
            this.ExtraStockInOrder_grid.Size = new System.Drawing.Size(780, 150);
            this.ExtraStockInOrder_grid.TabIndex = 10;
            // 
            // btnRemoveExtra
            // 
            this.btnRemoveExtra.Location = new System.Drawing.Point(256, 466);
            this.btnRemoveExtra.Name = "btnRemoveExtra";
            this.btnRemoveExtra.Size = new System.Drawing.Size(110, 25);
            this.btnRemoveExtra.TabIndex = 11;
            this.btnRemoveExtra.Text = "Remove line";
            this.btnRemoveExtra.UseVisualStyleBackColor = true;
            this.btnRemoveExtra.Click += new System.EventHandler(this.btnRemoveStock_Click);
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(256, 503);
            this.label25.Name = "label25";
            this.label25.TabIndex = 12;
            this.label25.Text = "M2 to pave:";
            // 
            // tb_ovM2toPave
            // 
            this.tb_ovM2toPave.Location = new System.Drawing.Point(356, 500);
            this.tb_ovM2toPave.Name = "tb_ovM2toPave";
            this.tb_ovM2toPave.ReadOnly = true;
            this.tb_ovM2toPave.Size = new System.Drawing.Size(110, 20);
            this.tb_ovM2toPave.TabIndex = 13;
            this.tb_ovM2toPave.Text = "0";
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(256, 529);
            this.label26.Name = "label26";
            this.label26.TabIndex = 14;
            this.label26.Text = "M2 sold at:";
            // 
            // tb_ovM2SoldAt
            // 
            this.tb_ovM2SoldAt.Location = new System.Drawing.Point(356, 526);
            this.tb_ovM2SoldAt.Name = "tb_ovM2SoldAt";
            this.tb_ovM2SoldAt.ReadOnly = true;
            this.tb_ovM2SoldAt.Size = new System.Drawing.Size(110, 20);
            this.tb_ovM2SoldAt.TabIndex = 15;
            this.tb_ovM2SoldAt.Text = "0";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(256, 555);
            this.label27.Name = "label27";
            this.label27.TabIndex = 16;
            this.label27.Text = "Extra quantity:";
            // 
            // tb_ovQuantityExtra
            // 
            this.tb_ovQuantityExtra.Location = new System.Drawing.Point(356, 552);
            this.tb_ovQuantityExtra.Name = "tb_ovQuantityExtra";
            this.tb_ovQuantityExtra.ReadOnly = true;
            this.tb_ovQuantityExtra.Size = new System.Drawing.Size(110, 20);
            this.tb_ovQuantityExtra.TabIndex = 17;
            this.tb_ovQuantityExtra.Text = "0";
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(256, 581);
            this.label28.Name = "label28";
            this.label28.TabIndex = 18;
            this.label28.Text = "Extra R:";
            // 
            // tb_ovExtraR
            // 
            this.tb_ovExtraR.Location = new System.Drawing.Point(356, 578);
            this.tb_ovExtraR.Name = "tb_ovExtraR";
            this.tb_ovExtraR.ReadOnly = true;
            this.tb_ovExtraR.Size = new System.Drawing.Size(110, 20);
            this.tb_ovExtraR.TabIndex = 19;
            this.tb_ovExtraR.Text = "0";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(256, 607);
            this.label29.Name = "label29";
            this.label29.TabIndex = 20;
            this.label29.Text = "Total excl:";
            // 
            // tb_ovTotalExcl
            // 
            this.tb_ovTotalExcl.Location = new System.Drawing.Point(356, 604);
            this.tb_ovTotalExcl.Name = "tb_ovTotalExcl";
            this.tb_ovTotalExcl.ReadOnly = true;
            this.tb_ovTotalExcl.Size = new System.Drawing.Size(110, 20);
            this.tb_ovTotalExcl.TabIndex = 21;
            this.tb_ovTotalExcl.Text = "0";
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(256, 633);
            this.label30.Name = "label30";
            this.label30.TabIndex = 22;
            this.label30.Text = "Total incl:";
            // 
            // tb_ovTotalIncl
            // 
            this.tb_ovTotalIncl.Location = new System.Drawing.Point(356, 630);
            this.tb_ovTotalIncl.Name = "tb_ovTotalIncl";
            this.tb_ovTotalIncl.ReadOnly = true;
            this.tb_ovTotalIncl.Size = new System.Drawing.Size(110, 20);
            this.tb_ovTotalIncl.TabIndex = 23;
            this.tb_ovTotalIncl.Text = "0";
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(256, 659);
            this.label31.Name = "label31";
            this.label31.TabIndex = 24;
            this.label31.Text = "Balanced to:";
            // 
            // tbBalancedTo
            // 
            this.tbBalancedTo.Location = new System.Drawing.Point(356, 656);
            this.tbBalancedTo.Name = "tbBalancedTo";
            this.tbBalancedTo.ReadOnly = true;
            this.tbBalancedTo.Size = new System.Drawing.Size(110, 20);
            this.tbBalancedTo.TabIndex = 25;
            this.tbBalancedTo.Text = "0";
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(490, 503);
            this.label32.Name = "label32";
            this.label32.TabIndex = 26;
            this.label32.Text = "Contract price:";
            // 
            // nudContractPrice
            // 
            this.nudContractPrice.DecimalPlaces = 2;
            this.nudContractPrice.Location = new System.Drawing.Point(600, 500);
            this.nudContractPrice.Maximum = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.nudContractPrice.Name = "nudContractPrice";
            this.nudContractPrice.Size = new System.Drawing.Size(120, 20);
            this.nudContractPrice.TabIndex = 27;
            this.nudContractPrice.ValueChanged += new System.EventHandler(this.nudContractPrice_ValueChanged);
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(490, 533);
            this.label33.Name = "label33";
            this.label33.TabIndex = 28;
            this.label33.Text = "Contract incl:";
            // 
            // lblContractPrice
            // 
            this.lblContractPrice.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblContractPrice.Location = new System.Drawing.Point(600, 530);
            this.lblContractPrice.Name = "lblContractPrice";
            this.lblContractPrice.Size = new System.Drawing.Size(120, 21);
            this.lblContractPrice.TabIndex = 29;
            this.lblContractPrice.Text = "0";
            this.lblContractPrice.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(490, 559);
            this.label34.Name = "label34";
            this.label34.TabIndex = 30;
            this.label34.Text = "Sale excl:";
            // 
            // lblDSalePrice
            // 
            this.lblDSalePrice.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblDSalePrice.Location = new System.Drawing.Point(600, 556);
            this.lblDSalePrice.Name = "lblDSalePrice";
            this.lblDSalePrice.Size = new System.Drawing.Size(120, 21);
            this.lblDSalePrice.TabIndex = 31;
            this.lblDSalePrice.Text = "0";
            this.lblDSalePrice.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(490, 585);
            this.label35.Name = "label35";
            this.label35.TabIndex = 32;
            this.label35.Text = "VAT:";
            // 
            // lblVAT
            // 
            this.lblVAT.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblVAT.Location = new System.Drawing.Point(600, 582);
            this.lblVAT.Name = "lblVAT";
            this.lblVAT.Size = new System.Drawing.Size(120, 21);
            this.lblVAT.TabIndex = 33;
            this.lblVAT.Text = "0";
            this.lblVAT.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panel28
            // 
            this.panel28.Controls.Add(this.lblVOPrc);
            this.panel28.Controls.Add(this.label36);
            this.panel28.Controls.Add(this.btnViewVO);
            this.panel28.Location = new System.Drawing.Point(490, 612);
            this.panel28.Name = "panel28";
            this.panel28.Size = new System.Drawing.Size(230, 70);
            this.panel28.TabIndex = 34;
            // 
            // btnViewVO
            // 
            this.btnViewVO.Location = new System.Drawing.Point(3, 3);
            this.btnViewVO.Name = "btnViewVO";
            this.btnViewVO.Size = new System.Drawing.Size(110, 25);
            this.btnViewVO.TabIndex = 0;
            this.btnViewVO.Text = "VO jobcard";
            this.btnViewVO.UseVisualStyleBackColor = true;
            this.btnViewVO.Click += new System.EventHandler(this.btnViewVO_Click);
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(3, 34);
            this.label36.Name = "label36";
            this.label36.TabIndex = 1;
            this.label36.Text = "VO price:";
            // 
            // lblVOPrc
            // 
            this.lblVOPrc.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblVOPrc.Location = new System.Drawing.Point(110, 31);
            this.lblVOPrc.Name = "lblVOPrc";
            this.lblVOPrc.Size = new System.Drawing.Size(110, 21);
            this.lblVOPrc.TabIndex = 2;
            this.lblVOPrc.Text = "0";
            this.lblVOPrc.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(736, 503);
            this.label37.Name = "label37";
            this.label37.TabIndex = 35;
            this.label37.Text = "VO comm balanced:";
            // 
            // lblVOComm
            // 
            this.lblVOComm.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblVOComm.Location = new System.Drawing.Point(856, 500);
            this.lblVOComm.Name = "lblVOComm";
            this.lblVOComm.Size = new System.Drawing.Size(110, 21);
            this.lblVOComm.TabIndex = 36;
            this.lblVOComm.Text = "0";
            this.lblVOComm.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // vo1
            // 
            this.vo1.Location = new System.Drawing.Point(736, 526);
            this.vo1.Name = "vo1";
            this.vo1.Size = new System.Drawing.Size(300, 156);
            this.vo1.TabIndex = 37;
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.lblOrderStock);
            this.tabPage4.Controls.Add(this.btnBreakdown);
            this.tabPage4.Controls.Add(this.btnPrint);
            this.tabPage4.Controls.Add(this.btnPayOverride);
            this.tabPage4.Controls.Add(this.btnInvoiceSalesRep);
            this.tabPage4.Controls.Add(this.btnInvoiceBuilder);
            this.tabPage4.Controls.Add(this.cbConstructionAllocated);
            this.tabPage4.Controls.Add(this.label64);
            this.tabPage4.Controls.Add(this.cbOverRideAllocated);
            this.tabPage4.Controls.Add(this.label63);
            this.tabPage4.Controls.Add(this.cbFundsPaid);
            this.tabPage4.Controls.Add(this.cbConstructionPaid);
            this.tabPage4.Controls.Add(this.cbOverridePaid);
            this.tabPage4.Controls.Add(this.cbSalesRepInvoiced);
            this.tabPage4.Controls.Add(this.cbBuilderInvoiced);
            this.tabPage4.Controls.Add(this.cbPetrolPaid);
            this.tabPage4.Controls.Add(this.richTextBox1);
            this.tabPage4.Controls.Add(this.label62);
            this.tabPage4.Controls.Add(this.listView4);
            this.tabPage4.Controls.Add(this.btnCreditNiote);
            this.tabPage4.Controls.Add(this.lblCredit);
            this.tabPage4.Controls.Add(this.label61);
            this.tabPage4.Controls.Add(this.lblTotalOPutstanding);
            this.tabPage4.Controls.Add(this.label60);
            this.tabPage4.Controls.Add(this.lblTotalPaid);
            this.tabPage4.Controls.Add(this.label59);
            this.tabPage4.Controls.Add(this.pnlDeposit);
            this.tabPage4.Controls.Add(this.cbDeposit);
            this.tabPage4.Controls.Add(this.btn_pay);
            this.tabPage4.Controls.Add(this.nud_Payment);
            this.tabPage4.Controls.Add(this.label57);
            this.tabPage4.Controls.Add(this.btnFu);
            this.tabPage4.Controls.Add(this.cbManualFU);
            this.tabPage4.Controls.Add(this.cbApproveExtraPercent);
            this.tabPage4.Controls.Add(this.lblDifference);
            this.tabPage4.Controls.Add(this.label56);
            this.tabPage4.Controls.Add(this.lblRepSMetres);
            this.tabPage4.Controls.Add(this.label55);
            this.tabPage4.Controls.Add(this.lblSalvageMetres);
            this.tabPage4.Controls.Add(this.label54);
            this.tabPage4.Controls.Add(this.lblActualMetres);
            this.tabPage4.Controls.Add(this.label53);
            this.tabPage4.Controls.Add(this.lblDiscountGiven);
            this.tabPage4.Controls.Add(this.label52);
            this.tabPage4.Controls.Add(this.lblDeductions);
            this.tabPage4.Controls.Add(this.label51);
            this.tabPage4.Controls.Add(this.lblFu);
            this.tabPage4.Controls.Add(this.label50);
            this.tabPage4.Controls.Add(this.lblActProf);
            this.tabPage4.Controls.Add(this.label49);
            this.tabPage4.Controls.Add(this.lblTbo);
            this.tabPage4.Controls.Add(this.label48);
            this.tabPage4.Controls.Add(this.lblTotalProfit);
            this.tabPage4.Controls.Add(this.label47);
            this.tabPage4.Controls.Add(this.LblTotalConstruction);
            this.tabPage4.Controls.Add(this.label46);
            this.tabPage4.Controls.Add(this.lblTotalOverride);
            this.tabPage4.Controls.Add(this.label45);
            this.tabPage4.Controls.Add(this.lblTotalComm);
            this.tabPage4.Controls.Add(this.label44);
            this.tabPage4.Controls.Add(this.lblExtraPercent);
            this.tabPage4.Controls.Add(this.label43);
            this.tabPage4.Controls.Add(this.lblOverQuote);
            this.tabPage4.Controls.Add(this.label42);
            this.tabPage4.Controls.Add(this.lblExtraComm);
            this.tabPage4.Controls.Add(this.label41);
            this.tabPage4.Controls.Add(this.lblPavingComm);
            this.tabPage4.Controls.Add(this.label40);
            this.tabPage4.Controls.Add(this.lblExtraTotal);
            this.tabPage4.Controls.Add(this.label39);
            this.tabPage4.Controls.Add(this.lblPavingTotal);
            this.tabPage4.Controls.Add(this.label38);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(1048, 686);
            this.tabPage4.TabIndex = 2;
            this.tabPage4.Text = "Financials";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(10, 15);
            this.label38.Name = "label38";
            this.label38.TabIndex = 0;
            this.label38.Text = "Paving total:";
            // 
            // lblPavingTotal
            // 
            this.lblPavingTotal.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblPavingTotal.Location = new System.Drawing.Point(130, 12);
            this.lblPavingTotal.Name = "lblPavingTotal";
            this.lblPavingTotal.Size = new System.Drawing.Size(100, 21);
            this.lblPavingTotal.TabIndex = 1;
            this.lblPavingTotal.Text = "0";
            this.lblPavingTotal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(10, 43);
            this.label39.Name = "label39";
            this.label39.TabIndex = 2;
            this.label39.Text = "Extra total:";
            // 
            // lblExtraTotal
            // 
            this.lblExtraTotal.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblExtraTotal.Location = new System.Drawing.Point(130, 40);
            this.lblExtraTotal.Name = "lblExtraTotal";
            this.lblExtraTotal.Size = new System.Drawing.Size(100, 21);
            this.lblExtraTotal.TabIndex = 3;
            this.lblExtraTotal.Text = "0";
            this.lblExtraTotal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(10, 71);
            this.label40.Name = "label40";
            this.label40.TabIndex = 4;
            this.label40.Text = "Paving comm:";
            // 
            // lblPavingComm
            // 
            this.lblPavingComm.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblPavingComm.Location = new System.Drawing.Point(130, 68);
            this.lblPavingComm.Name = "lblPavingComm";
            this.lblPavingComm.Size = new System.Drawing.Size(100, 21);
            this.lblPavingComm.TabIndex = 5;
            this.lblPavingComm.Text = "0";
            this.lblPavingComm.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(10, 99);
            this.label41.Name = "label41";
            this.label41.TabIndex = 6;
            this.label41.Text = "Extra comm:";
            // 
            // lblExtraComm
            // 
            this.lblExtraComm.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblExtraComm.Location = new System.Drawing.Point(130, 96);
            this.lblExtraComm.Name = "lblExtraComm";
            this.lblExtraComm.Size = new System.Drawing.Size(100, 21);
            this.lblExtraComm.TabIndex = 7;
            this.lblExtraComm.Text = "0";
            this.lblExtraComm.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(10, 127);
            this.label42.Name = "label42";
            this.label42.TabIndex = 8;
            this.label42.Text = "Over quote:";
            // 
            // lblOverQuote
            // 
            this.lblOverQuote.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblOverQuote.Location = new System.Drawing.Point(130, 124);
            this.lblOverQuote.Name = "lblOverQuote";
            this.lblOverQuote.Size = new System.Drawing.Size(100, 21);
            this.lblOverQuote.TabIndex = 9;
            this.lblOverQuote.Text = "0";
            this.lblOverQuote.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(10, 155);
            this.label43.Name = "label43";
            this.label43.TabIndex = 10;
            this.label43.Text = "Extra %:";
            // 
            // lblExtraPercent
            // 
            this.lblExtraPercent.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblExtraPercent.Location = new System.Drawing.Point(130, 152);
            this.lblExtraPercent.Name = "lblExtraPercent";
            this.lblExtraPercent.Size = new System.Drawing.Size(100, 21);
            this.lblExtraPercent.TabIndex = 11;
            this.lblExtraPercent.Text = "0";
            this.lblExtraPercent.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(10, 183);
            this.label44.Name = "label44";
            this.label44.TabIndex = 12;
            this.label44.Text = "Total comm:";
            // 
            // lblTotalComm
            // 
            this.lblTotalComm.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblTotalComm.Location = new System.Drawing.Point(130, 180);
            this.lblTotalComm.Name = "lblTotalComm";
            this.lblTotalComm.Size = new System.Drawing.Size(100, 21);
            this.lblTotalComm.TabIndex = 13;
            this.lblTotalComm.Text = "0";
            this.lblTotalComm.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(10, 211);
            this.label45.Name = "label45";
            this.label45.TabIndex = 14;
            this.label45.Text = "Override:";
            // 
            // lblTotalOverride
            // 
            this.lblTotalOverride.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblTotalOverride.Location = new System.Drawing.Point(130, 208);
            this.lblTotalOverride.Name = "lblTotalOverride";
            this.lblTotalOverride.Size = new System.Drawing.Size(100, 21);
            this.lblTotalOverride.TabIndex = 15;
            this.lblTotalOverride.Text = "0";
            this.lblTotalOverride.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(10, 239);
            this.label46.Name = "label46";
            this.label46.TabIndex = 16;
            this.label46.Text = "Construction:";
            // 
            // LblTotalConstruction
            // 
            this.LblTotalConstruction.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.LblTotalConstruction.Location = new System.Drawing.Point(130, 236);
            this.LblTotalConstruction.Name = "LblTotalConstruction";
            this.LblTotalConstruction.Size = new System.Drawing.Size(100, 21);
            this.LblTotalConstruction.TabIndex = 17;
            this.LblTotalConstruction.Text = "0";
            this.LblTotalConstruction.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Location = new System.Drawing.Point(10, 267);
            this.label47.Name = "label47";
            this.label47.TabIndex = 18;
            this.label47.Text = "Profit:";
            // 
            // lblTotalProfit
            // 
            this.lblTotalProfit.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblTotalProfit.Location = new System.Drawing.Point(130, 264);
            this.lblTotalProfit.Name = "lblTotalProfit";
            this.lblTotalProfit.Size = new System.Drawing.Size(100, 21);
            this.lblTotalProfit.TabIndex = 19;
            this.lblTotalProfit.Text = "0";
            this.lblTotalProfit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.Location = new System.Drawing.Point(10, 295);
            this.label48.Name = "label48";
            this.label48.TabIndex = 20;
            this.label48.Text = "TBO:";
            // 
            // lblTbo
            // 
            this.lblTbo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblTbo.Location = new System.Drawing.Point(130, 292);
            this.lblTbo.Name = "lblTbo";
            this.lblTbo.Size = new System.Drawing.Size(100, 21);
            this.lblTbo.TabIndex = 21;
            this.lblTbo.Text = "0";
            this.lblTbo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.Location = new System.Drawing.Point(10, 323);
            this.label49.Name = "label49";
            this.label49.TabIndex = 22;
            this.label49.Text = "Actual profit:";
            // 
            // lblActProf
            // 
            this.lblActProf.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblActProf.Location = new System.Drawing.Point(130, 320);
            this.lblActProf.Name = "lblActProf";
            this.lblActProf.Size = new System.Drawing.Size(100, 21);
            this.lblActProf.TabIndex = 23;
            this.lblActProf.Text = "0";
            this.lblActProf.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.Location = new System.Drawing.Point(10, 351);
            this.label50.Name = "label50";
            this.label50.TabIndex = 24;
            this.label50.Text = "FU:";
            // 
            // lblFu
            // 
            this.lblFu.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblFu.Location = new System.Drawing.Point(130, 348);
            this.lblFu.Name = "lblFu";
            this.lblFu.Size = new System.Drawing.Size(100, 21);
            this.lblFu.TabIndex = 25;
            this.lblFu.Text = "0";
            this.lblFu.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label51
            // 
            this.label51.AutoSize = true;
            this.label51.Location = new System.Drawing.Point(10, 379);
            this.label51.Name = "label51";
            this.label51.TabIndex = 26;
            this.label51.Text = "Deductions:";
            // 
            // lblDeductions
            // 
            this.lblDeductions.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblDeductions.Location = new System.Drawing.Point(130, 376);
            this.lblDeductions.Name = "lblDeductions";
            this.lblDeductions.Size = new System.Drawing.Size(100, 21);
            this.lblDeductions.TabIndex = 27;
            this.lblDeductions.Text = "0";
            this.lblDeductions.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label52
            // 
            this.label52.AutoSize = true;
            this.label52.Location = new System.Drawing.Point(10, 407);
            this.label52.Name = "label52";
            this.label52.TabIndex = 28;
            this.label52.Text = "Discount given %:";
            // 
            // lblDiscountGiven
            // 
            this.lblDiscountGiven.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblDiscountGiven.Location = new System.Drawing.Point(130, 404);
            this.lblDiscountGiven.Name = "lblDiscountGiven";
            this.lblDiscountGiven.Size = new System.Drawing.Size(100, 21);
            this.lblDiscountGiven.TabIndex = 29;
            this.lblDiscountGiven.Text = "0";
            this.lblDiscountGiven.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label53
            // 
            this.label53.AutoSize = true;
            this.label53.Location = new System.Drawing.Point(260, 15);
            this.label53.Name = "label53";
            this.label53.TabIndex = 30;
            this.label53.Text = "Actual metres:";
            // 
            // lblActualMetres
            // 
            this.lblActualMetres.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblActualMetres.Location = new System.Drawing.Point(370, 12);
            this.lblActualMetres.Name = "lblActualMetres";
            this.lblActualMetres.Size = new System.Drawing.Size(100, 21);
            this.lblActualMetres.TabIndex = 31;
            this.lblActualMetres.Text = "0";
            this.lblActualMetres.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label54
            // 
            this.label54.AutoSize = true;
            this.label54.Location = new System.Drawing.Point(260, 43);
            this.label54.Name = "label54";
            this.label54.TabIndex = 32;
            this.label54.Text = "Salvage metres:";
            // 
            // lblSalvageMetres
            // 
            this.lblSalvageMetres.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblSalvageMetres.Location = new System.Drawing.Point(370, 40);
            this.lblSalvageMetres.Name = "lblSalvageMetres";
            this.lblSalvageMetres.Size = new System.Drawing.Size(100, 21);
            this.lblSalvageMetres.TabIndex = 33;
            this.lblSalvageMetres.Text = "0";
            this.lblSalvageMetres.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label55
            // 
            this.label55.AutoSize = true;
            this.label55.Location = new System.Drawing.Point(260, 71);
            this.label55.Name = "label55";
            this.label55.TabIndex = 34;
            this.label55.Text = "Rep metres:";
            // 
            // lblRepSMetres
            // 
            this.lblRepSMetres.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblRepSMetres.Location = new System.Drawing.Point(370, 68);
            this.lblRepSMetres.Name = "lblRepSMetres";
            this.lblRepSMetres.Size = new System.Drawing.Size(100, 21);
            this.lblRepSMetres.TabIndex = 35;
            this.lblRepSMetres.Text = "0";
            this.lblRepSMetres.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label56
            // 
            this.label56.AutoSize = true;
            this.label56.Location = new System.Drawing.Point(260, 99);
            this.label56.Name = "label56";
            this.label56.TabIndex = 36;
            this.label56.Text = "Difference:";
            // 
            // lblDifference
            // 
            this.lblDifference.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblDifference.Location = new System.Drawing.Point(370, 96);
            this.lblDifference.Name = "lblDifference";
            this.lblDifference.Size = new System.Drawing.Size(100, 21);
            this.lblDifference.TabIndex = 37;
            this.lblDifference.Text = "0";
            this.lblDifference.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbApproveExtraPercent
            // 
            this.cbApproveExtraPercent.AutoSize = true;
            this.cbApproveExtraPercent.Location = new System.Drawing.Point(263, 128);
            this.cbApproveExtraPercent.Name = "cbApproveExtraPercent";
            this.cbApproveExtraPercent.TabIndex = 38;
            this.cbApproveExtraPercent.Text = "Approve extra %";
            this.cbApproveExtraPercent.UseVisualStyleBackColor = true;
            // 
            // cbManualFU
            // 
            this.cbManualFU.AutoSize = true;
            this.cbManualFU.Location = new System.Drawing.Point(263, 156);
            this.cbManualFU.Name = "cbManualFU";
            this.cbManualFU.TabIndex = 39;
            this.cbManualFU.Text = "Manual FU";
            this.cbManualFU.UseVisualStyleBackColor = true;
            // 
            // btnFu
            // 
            this.btnFu.Location = new System.Drawing.Point(370, 152);
            this.btnFu.Name = "btnFu";
            this.btnFu.Size = new System.Drawing.Size(100, 25);
            this.btnFu.TabIndex = 40;
            this.btnFu.Text = "FU report";
            this.btnFu.UseVisualStyleBackColor = true;
            this.btnFu.Visible = false;
            this.btnFu.Click += new System.EventHandler(this.btnFu_Click);
            // 
            // label57
            // 
            this.label57.AutoSize = true;
            this.label57.Location = new System.Drawing.Point(500, 15);
            this.label57.Name = "label57";
            this.label57.TabIndex = 41;
            this.label57.Text = "Payment:";
            // 
            // nud_Payment
            // 
            this.nud_Payment.DecimalPlaces = 2;
            this.nud_Payment.Location = new System.Drawing.Point(600, 12);
            this.nud_Payment.Maximum = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.nud_Payment.Minimum = new decimal(new int[] {
            100000000,
            0,
            0,
            -2147483648});
            this.nud_Payment.Name = "nud_Payment";
            this.nud_Payment.Size = new System.Drawing.Size(110, 20);
            this.nud_Payment.TabIndex = 42;
            // 
            // btn_pay
            // 
            this.btn_pay.Location = new System.Drawing.Point(716, 10);
            this.btn_pay.Name = "btn_pay";
            this.btn_pay.Size = new System.Drawing.Size(70, 25);
            this.btn_pay.TabIndex = 43;
            this.btn_pay.Text = "Pay";
            this.btn_pay.UseVisualStyleBackColor = true;
            this.btn_pay.Click += new System.EventHandler(this.btn_pay_Click);
            // 
            // cbDeposit
            // 
            this.cbDeposit.AutoSize = true;
            this.cbDeposit.Location = new System.Drawing.Point(600, 40);
            this.cbDeposit.Name = "cbDeposit";
            this.cbDeposit.TabIndex = 44;
            this.cbDeposit.Text = "Deposit";
            this.cbDeposit.UseVisualStyleBackColor = true;
            // 
            // pnlDeposit
            // 
            this.pnlDeposit.Controls.Add(this.lblDepositPaid);
            this.pnlDeposit.Controls.Add(this.label58);
            this.pnlDeposit.Location = new System.Drawing.Point(500, 64);
            this.pnlDeposit.Name = "pnlDeposit";
            this.pnlDeposit.Size = new System.Drawing.Size(290, 30);
            this.pnlDeposit.TabIndex = 45;
            // 
            // label58
            // 
            this.label58.AutoSize = true;
            this.label58.Location = new System.Drawing.Point(3, 6);
            this.label58.Name = "label58";
            this.label58.TabIndex = 0;
            this.label58.Text = "Deposit paid:";
            // 
            // lblDepositPaid
            // 
            this.lblDepositPaid.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblDepositPaid.Location = new System.Drawing.Point(100, 3);
            this.lblDepositPaid.Name = "lblDepositPaid";
            this.lblDepositPaid.Size = new System.Drawing.Size(110, 21);
            this.lblDepositPaid.TabIndex = 1;
            this.lblDepositPaid.Text = "0";
            this.lblDepositPaid.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label59
            // 
            this.label59.AutoSize = true;
            this.label59.Location = new System.Drawing.Point(500, 103);
            this.label59.Name = "label59";
            this.label59.TabIndex = 46;
            this.label59.Text = "Total paid:";
            // 
            // lblTotalPaid
            // 
            this.lblTotalPaid.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblTotalPaid.Location = new System.Drawing.Point(600, 100);
            this.lblTotalPaid.Name = "lblTotalPaid";
            this.lblTotalPaid.Size = new System.Drawing.Size(110, 21);
            this.lblTotalPaid.TabIndex = 47;
            this.lblTotalPaid.Text = "0";
            this.lblTotalPaid.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label60
            // 
            this.label60.AutoSize = true;
            this.label60.Location = new System.Drawing.Point(500, 131);
            this.label60.Name = "label60";
            this.label60.TabIndex = 48;
            this.label60.Text = "Outstanding:";
            // 
            // lblTotalOPutstanding
            // 
            this.lblTotalOPutstanding.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblTotalOPutstanding.Location = new System.Drawing.Point(600, 128);
            this.lblTotalOPutstanding.Name = "lblTotalOPutstanding";
            this.lblTotalOPutstanding.Size = new System.Drawing.Size(110, 21);
            this.lblTotalOPutstanding.TabIndex = 49;
            this.lblTotalOPutstanding.Text = "0";
            this.lblTotalOPutstanding.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label61
            // 
            this.label61.AutoSize = true;
            this.label61.Location = new System.Drawing.Point(500, 159);
            this.label61.Name = "label61";
            this.label61.TabIndex = 50;
            this.label61.Text = "Credit:";
            // 
            // lblCredit
            // 
            this.lblCredit.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblCredit.Location = new System.Drawing.Point(600, 156);
            this.lblCredit.Name = "lblCredit";
            this.lblCredit.Size = new System.Drawing.Size(110, 21);
            this.lblCredit.TabIndex = 51;
            this.lblCredit.Text = "0";
            this.lblCredit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnCreditNiote
            // 
            this.btnCreditNiote.Location = new System.Drawing.Point(716, 154);
            this.btnCreditNiote.Name = "btnCreditNiote";
            this.btnCreditNiote.Size = new System.Drawing.Size(90, 25);
            this.btnCreditNiote.TabIndex = 52;
            this.btnCreditNiote.Text = "Credit note";
            this.btnCreditNiote.UseVisualStyleBackColor = true;
            this.btnCreditNiote.Click += new System.EventHandler(this.btnCreditNiote_Click);
            // 
            // listView4
            // 
            this.listView4.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader6,
            this.columnHeader7});
            this.listView4.FullRowSelect = true;
            this.listView4.HideSelection = false;
            this.listView4.Location = new System.Drawing.Point(500, 186);
            this.listView4.MultiSelect = false;
            this.listView4.Name = "listView4";
            this.listView4.Size = new System.Drawing.Size(290, 200);
            this.listView4.TabIndex = 53;
            this.listView4.UseCompatibleStateImageBehavior = false;
            this.listView4.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "Amount";
            this.columnHeader6.Width = 150;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "Date";
            this.columnHeader7.Width = 120;
            // 
            // label62
            // 
            this.label62.AutoSize = true;
            this.label62.Location = new System.Drawing.Point(500, 395);
            this.label62.Name = "label62";
            this.label62.TabIndex = 54;
            this.label62.Text = "Credit note:";
            // 
            // richTextBox1
            // 
            this.richTextBox1.Location = new System.Drawing.Point(500, 414);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ReadOnly = true;
            this.richTextBox1.Size = new System.Drawing.Size(290, 90);
            this.richTextBox1.TabIndex = 55;
            this.richTextBox1.Text = "";
            // 
            // cbPetrolPaid
            // 
            this.cbPetrolPaid.AutoSize = true;
            this.cbPetrolPaid.Location = new System.Drawing.Point(820, 12);
            this.cbPetrolPaid.Name = "cbPetrolPaid";
            this.cbPetrolPaid.TabIndex = 56;
            this.cbPetrolPaid.Text = "Petrol paid";
            this.cbPetrolPaid.UseVisualStyleBackColor = true;
            // 
            // cbBuilderInvoiced
            // 
            this.cbBuilderInvoiced.AutoSize = true;
            this.cbBuilderInvoiced.Location = new System.Drawing.Point(820, 38);
            this.cbBuilderInvoiced.Name = "cbBuilderInvoiced";
            this.cbBuilderInvoiced.TabIndex = 57;
            this.cbBuilderInvoiced.Text = "Builder invoiced";
            this.cbBuilderInvoiced.UseVisualStyleBackColor = true;
            // 
            // cbSalesRepInvoiced
            // 
            this.cbSalesRepInvoiced.AutoSize = true;
            this.cbSalesRepInvoiced.Location = new System.Drawing.Point(820, 64);
            this.cbSalesRepInvoiced.Name = "cbSalesRepInvoiced";
            this.cbSalesRepInvoiced.TabIndex = 58;
            this.cbSalesRepInvoiced.Text = "Sales rep invoiced";
            this.cbSalesRepInvoiced.UseVisualStyleBackColor = true;
            // 
            // cbOverridePaid
            // 
            this.cbOverridePaid.AutoSize = true;
            this.cbOverridePaid.Location = new System.Drawing.Point(820, 90);
            this.cbOverridePaid.Name = "cbOverridePaid";
            this.cbOverridePaid.TabIndex = 59;
            this.cbOverridePaid.Text = "Override paid";
            this.cbOverridePaid.UseVisualStyleBackColor = true;
            // 
            // cbConstructionPaid
            // 
            this.cbConstructionPaid.AutoSize = true;
            this.cbConstructionPaid.Location = new System.Drawing.Point(820, 116);
            this.cbConstructionPaid.Name = "cbConstructionPaid";
            this.cbConstructionPaid.TabIndex = 60;
            this.cbConstructionPaid.Text = "Construction paid";
            this.cbConstructionPaid.UseVisualStyleBackColor = true;
            // 
            // cbFundsPaid
            // 
            this.cbFundsPaid.AutoSize = true;
            this.cbFundsPaid.Location = new System.Drawing.Point(820, 142);
            this.cbFundsPaid.Name = "cbFundsPaid";
            this.cbFundsPaid.TabIndex = 61;
            this.cbFundsPaid.Text = "Funds paid";
            this.cbFundsPaid.UseVisualStyleBackColor = true;
            // 
            // label63
            // 
            this.label63.AutoSize = true;
            this.label63.Location = new System.Drawing.Point(820, 175);
            this.label63.Name = "label63";
            this.label63.TabIndex = 62;
            this.label63.Text = "Override to:";
            // 
            // cbOverRideAllocated
            // 
            this.cbOverRideAllocated.FormattingEnabled = true;
            this.cbOverRideAllocated.Location = new System.Drawing.Point(920, 172);
            this.cbOverRideAllocated.Name = "cbOverRideAllocated";
            this.cbOverRideAllocated.Size = new System.Drawing.Size(120, 21);
            this.cbOverRideAllocated.TabIndex = 63;
            // 
            // label64
            // 
            this.label64.AutoSize = true;
            this.label64.Location = new System.Drawing.Point(820, 203);
            this.label64.Name = "label64";
            this.label64.TabIndex = 64;
            this.label64.Text = "Construction to:";
            // 
            // cbConstructionAllocated
            // 
            this.cbConstructionAllocated.FormattingEnabled = true;
            this.cbConstructionAllocated.Location = new System.Drawing.Point(920, 200);
            this.cbConstructionAllocated.Name = "cbConstructionAllocated";
            this.cbConstructionAllocated.Size = new System.Drawing.Size(120, 21);
            this.cbConstructionAllocated.TabIndex = 65;
            // 
            // btnInvoiceBuilder
            // 
            this.btnInvoiceBuilder.Location = new System.Drawing.Point(820, 240);
            this.btnInvoiceBuilder.Name = "btnInvoiceBuilder";
            this.btnInvoiceBuilder.Size = new System.Drawing.Size(130, 25);
            this.btnInvoiceBuilder.TabIndex = 66;
            this.btnInvoiceBuilder.Text = "Builder slip";
            this.btnInvoiceBuilder.UseVisualStyleBackColor = true;
            this.btnInvoiceBuilder.Click += new System.EventHandler(this.btnInvoiceBuilder_Click);
            // 
            // btnInvoiceSalesRep
            // 
            this.btnInvoiceSalesRep.Location = new System.Drawing.Point(820, 270);
            this.btnInvoiceSalesRep.Name = "btnInvoiceSalesRep";
            this.btnInvoiceSalesRep.Size = new System.Drawing.Size(130, 25);
            this.btnInvoiceSalesRep.TabIndex = 67;
            this.btnInvoiceSalesRep.Text = "Sales rep slip";
            this.btnInvoiceSalesRep.UseVisualStyleBackColor = true;
            this.btnInvoiceSalesRep.Click += new System.EventHandler(this.btnInvoiceSalesRep_Click);
            // 
            // btnPayOverride
            // 
            this.btnPayOverride.Location = new System.Drawing.Point(820, 300);
            this.btnPayOverride.Name = "btnPayOverride";
            this.btnPayOverride.Size = new System.Drawing.Size(130, 25);
            this.btnPayOverride.TabIndex = 68;
            this.btnPayOverride.Text = "Override slip";
            this.btnPayOverride.UseVisualStyleBackColor = true;
            this.btnPayOverride.Click += new System.EventHandler(this.btnPayOverride_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Location = new System.Drawing.Point(820, 330);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(130, 25);
            this.btnPrint.TabIndex = 69;
            this.btnPrint.Text = "Print order";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnBreakdown
            // 
            this.btnBreakdown.Location = new System.Drawing.Point(820, 360);
            this.btnBreakdown.Name = "btnBreakdown";
            this.btnBreakdown.Size = new System.Drawing.Size(130, 25);
            this.btnBreakdown.TabIndex = 70;
            this.btnBreakdown.Text = "Breakdown";
            this.btnBreakdown.UseVisualStyleBackColor = true;
            this.btnBreakdown.Click += new System.EventHandler(this.btnBreakdown_Click);
            // 
            // lblOrderStock
            // 
            this.lblOrderStock.AutoSize = true;
            this.lblOrderStock.ForeColor = System.Drawing.Color.Red;
            this.lblOrderStock.Location = new System.Drawing.Point(820, 394);
            this.lblOrderStock.Name = "lblOrderStock";
            this.lblOrderStock.TabIndex = 71;
            this.lblOrderStock.Text = "Stock to order has not been set up";
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.btnPopComments);
            this.tabPage5.Controls.Add(this.rtbActualComments);
            this.tabPage5.Controls.Add(this.btn_add_comment);
            this.tabPage5.Controls.Add(this.tb_comment);
            this.tabPage5.Controls.Add(this.label77);
            this.tabPage5.Controls.Add(this.tb_comments);
            this.tabPage5.Controls.Add(this.label76);
            this.tabPage5.Controls.Add(this.listView3);
            this.tabPage5.Controls.Add(this.label75);
            this.tabPage5.Controls.Add(this.cbJobCompleted);
            this.tabPage5.Controls.Add(this.cbJobcancelled);
            this.tabPage5.Controls.Add(this.pnlGrass);
            this.tabPage5.Controls.Add(this.cbSeal);
            this.tabPage5.Controls.Add(this.cbSignOffRecieved);
            this.tabPage5.Controls.Add(this.listView1);
            this.tabPage5.Controls.Add(this.btn_RemoveBuilder);
            this.tabPage5.Controls.Add(this.btn_addBuilder);
            this.tabPage5.Controls.Add(this.cb_builders);
            this.tabPage5.Controls.Add(this.label74);
            this.tabPage5.Controls.Add(this.textBox10);
            this.tabPage5.Controls.Add(this.label73);
            this.tabPage5.Controls.Add(this.textBox9);
            this.tabPage5.Controls.Add(this.label72);
            this.tabPage5.Controls.Add(this.tbDueDate);
            this.tabPage5.Controls.Add(this.label71);
            this.tabPage5.Controls.Add(this.tbPendingUntil);
            this.tabPage5.Controls.Add(this.label70);
            this.tabPage5.Controls.Add(this.tbCompletionDate);
            this.tabPage5.Controls.Add(this.label69);
            this.tabPage5.Controls.Add(this.tbStartingDate);
            this.tabPage5.Controls.Add(this.label68);
            this.tabPage5.Controls.Add(this.tbBricksOnSite);
            this.tabPage5.Controls.Add(this.label67);
            this.tabPage5.Controls.Add(this.tbApprovalDate);
            this.tabPage5.Controls.Add(this.label66);
            this.tabPage5.Controls.Add(this.tbContractDate);
            this.tabPage5.Controls.Add(this.label65);
            this.tabPage5.Location = new System.Drawing.Point(4, 22);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage5.Size = new System.Drawing.Size(1048, 686);
            this.tabPage5.TabIndex = 3;
            this.tabPage5.Text = "Progress";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // label65
            // 
            this.label65.AutoSize = true;
            this.label65.Location = new System.Drawing.Point(10, 15);
            this.label65.Name = "label65";
            this.label65.TabIndex = 0;
            this.label65.Text = "Contract date:";
            // 
            // tbContractDate
            // 
            this.tbContractDate.Location = new System.Drawing.Point(120, 12);
            this.tbContractDate.Name = "tbContractDate";
            this.tbContractDate.Size = new System.Drawing.Size(120, 20);
            this.tbContractDate.TabIndex = 1;
            // 
            // label66
            // 
            this.label66.AutoSize = true;
            this.label66.Location = new System.Drawing.Point(10, 43);
            this.label66.Name = "label66";
            this.label66.TabIndex = 2;
            this.label66.Text = "Approval date:";
            // 
            // tbApprovalDate
            // 
            this.tbApprovalDate.Location = new System.Drawing.Point(120, 40);
            this.tbApprovalDate.Name = "tbApprovalDate";
            this.tbApprovalDate.Size = new System.Drawing.Size(120, 20);
            this.tbApprovalDate.TabIndex = 3;
            // 
            // label67
            // 
            this.label67.AutoSize = true;
            this.label67.Location = new System.Drawing.Point(10, 71);
            this.label67.Name = "label67";
            this.label67.TabIndex = 4;
            this.label67.Text = "Bricks on site:";
            // 
            // tbBricksOnSite
            // 
            this.tbBricksOnSite.Location = new System.Drawing.Point(120, 68);
            this.tbBricksOnSite.Name = "tbBricksOnSite";
            this.tbBricksOnSite.Size = new System.Drawing.Size(120, 20);
            this.tbBricksOnSite.TabIndex = 5;
            // 
            // label68
            // 
            this.label68.AutoSize = true;
            this.label68.Location = new System.Drawing.Point(10, 99);
            this.label68.Name = "label68";
            this.label68.TabIndex = 6;
            this.label68.Text = "Starting date:";
            // 
            // tbStartingDate
            // 
            this.tbStartingDate.Location = new System.Drawing.Point(120, 96);
            this.tbStartingDate.Name = "tbStartingDate";
            this.tbStartingDate.Size = new System.Drawing.Size(120, 20);
            this.tbStartingDate.TabIndex = 7;
            // 
            // label69
            // 
            this.label69.AutoSize = true;
            this.label69.Location = new System.Drawing.Point(10, 127);
            this.label69.Name = "label69";
            this.label69.TabIndex = 8;
            this.label69.Text = "Completion date:";
            // 
            // tbCompletionDate
            // 
            this.tbCompletionDate.Location = new System.Drawing.Point(120, 124);
            this.tbCompletionDate.Name = "tbCompletionDate";
            this.tbCompletionDate.Size = new System.Drawing.Size(120, 20);
            this.tbCompletionDate.TabIndex = 9;
            // 
            // label70
            // 
            this.label70.AutoSize = true;
            this.label70.Location = new System.Drawing.Point(10, 155);
            this.label70.Name = "label70";
            this.label70.TabIndex = 10;
            this.label70.Text = "Pending until:";
            // 
            // tbPendingUntil
            // 
            this.tbPendingUntil.Location = new System.Drawing.Point(120, 152);
            this.tbPendingUntil.Name = "tbPendingUntil";
            this.tbPendingUntil.Size = new System.Drawing.Size(120, 20);
            this.tbPendingUntil.TabIndex = 11;
            // 
            // label71
            // 
            this.label71.AutoSize = true;
            this.label71.Location = new System.Drawing.Point(10, 183);
            this.label71.Name = "label71";
            this.label71.TabIndex = 12;
            this.label71.Text = "Due date:";
            // 
            // tbDueDate
            // 
            this.tbDueDate.Location = new System.Drawing.Point(120, 180);
            this.tbDueDate.Name = "tbDueDate";
            this.tbDueDate.Size = new System.Drawing.Size(120, 20);
            this.tbDueDate.TabIndex = 13;
            // 
            // label72
            // 
            this.label72.AutoSize = true;
            this.label72.Location = new System.Drawing.Point(10, 211);
            this.label72.Name = "label72";
            this.label72.TabIndex = 14;
            this.label72.Text = "Guarantee from:";
            // 
            // textBox9
            // 
            this.textBox9.Location = new System.Drawing.Point(120, 208);
            this.textBox9.Name = "textBox9";
            this.textBox9.Size = new System.Drawing.Size(120, 20);
            this.textBox9.TabIndex = 15;
            // 
            // label73
            // 
            this.label73.AutoSize = true;
            this.label73.Location = new System.Drawing.Point(10, 239);
            this.label73.Name = "label73";
            this.label73.TabIndex = 16;
            this.label73.Text = "Guarantee to:";
            // 
            // textBox10
            // 
            this.textBox10.Location = new System.Drawing.Point(120, 236);
            this.textBox10.Name = "textBox10";
            this.textBox10.Size = new System.Drawing.Size(120, 20);
            this.textBox10.TabIndex = 17;
            // 
            // label74
            // 
            this.label74.AutoSize = true;
            this.label74.Location = new System.Drawing.Point(270, 15);
            this.label74.Name = "label74";
            this.label74.TabIndex = 18;
            this.label74.Text = "Builders:";
            // 
            // cb_builders
            // 
            this.cb_builders.FormattingEnabled = true;
            this.cb_builders.Location = new System.Drawing.Point(340, 12);
            this.cb_builders.Name = "cb_builders";
            this.cb_builders.Size = new System.Drawing.Size(180, 21);
            this.cb_builders.TabIndex = 19;
            // 
            // btn_addBuilder
            // 
            this.btn_addBuilder.Location = new System.Drawing.Point(340, 38);
            this.btn_addBuilder.Name = "btn_addBuilder";
            this.btn_addBuilder.Size = new System.Drawing.Size(85, 25);
            this.btn_addBuilder.TabIndex = 20;
            this.btn_addBuilder.Text = "Add";
            this.btn_addBuilder.UseVisualStyleBackColor = true;
            this.btn_addBuilder.Click += new System.EventHandler(this.btn_addBuilder_Click);
            // 
            // btn_RemoveBuilder
            // 
            this.btn_RemoveBuilder.Location = new System.Drawing.Point(435, 38);
            this.btn_RemoveBuilder.Name = "btn_RemoveBuilder";
            this.btn_RemoveBuilder.Size = new System.Drawing.Size(85, 25);
            this.btn_RemoveBuilder.TabIndex = 21;
            this.btn_RemoveBuilder.Text = "Remove";
            this.btn_RemoveBuilder.UseVisualStyleBackColor = true;
            this.btn_RemoveBuilder.Click += new System.EventHandler(this.btn_RemoveBuilder_Click);
            // 
            // listView1
            // 
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.listView1.FullRowSelect = true;
            this.listView1.HideSelection = false;
            this.listView1.Location = new System.Drawing.Point(340, 68);
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(180, 120);
            this.listView1.TabIndex = 22;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Builder";
            this.columnHeader1.Width = 170;
            // 
            // cbSignOffRecieved
            // 
            this.cbSignOffRecieved.AutoSize = true;
            this.cbSignOffRecieved.Location = new System.Drawing.Point(340, 200);
            this.cbSignOffRecieved.Name = "cbSignOffRecieved";
            this.cbSignOffRecieved.TabIndex = 23;
            this.cbSignOffRecieved.Text = "Sign-off received";
            this.cbSignOffRecieved.UseVisualStyleBackColor = true;
            // 
            // cbSeal
            // 
            this.cbSeal.AutoSize = true;
            this.cbSeal.Location = new System.Drawing.Point(340, 224);
            this.cbSeal.Name = "cbSeal";
            this.cbSeal.TabIndex = 24;
            this.cbSeal.Text = "Seal";
            this.cbSeal.UseVisualStyleBackColor = true;
            // 
            // pnlGrass
            // 
            this.pnlGrass.Controls.Add(this.cbHasGrass);
            this.pnlGrass.Location = new System.Drawing.Point(337, 246);
            this.pnlGrass.Name = "pnlGrass";
            this.pnlGrass.Size = new System.Drawing.Size(183, 26);
            this.pnlGrass.TabIndex = 25;
            // 
            // cbHasGrass
            // 
            this.cbHasGrass.AutoSize = true;
            this.cbHasGrass.Location = new System.Drawing.Point(3, 4);
            this.cbHasGrass.Name = "cbHasGrass";
            this.cbHasGrass.TabIndex = 0;
            this.cbHasGrass.Text = "Has grass";
            this.cbHasGrass.UseVisualStyleBackColor = true;
            this.cbHasGrass.CheckedChanged += new System.EventHandler(this.cbHasGrass_CheckedChanged);
            // 
            // cbJobcancelled
            // 
            this.cbJobcancelled.AutoSize = true;
            this.cbJobcancelled.Location = new System.Drawing.Point(340, 278);
            this.cbJobcancelled.Name = "cbJobcancelled";
            this.cbJobcancelled.TabIndex = 26;
            this.cbJobcancelled.Text = "Order cancelled";
            this.cbJobcancelled.UseVisualStyleBackColor = true;
            // 
            // cbJobCompleted
            // 
            this.cbJobCompleted.AutoSize = true;
            this.cbJobCompleted.Location = new System.Drawing.Point(340, 302);
            this.cbJobCompleted.Name = "cbJobCompleted";
            this.cbJobCompleted.TabIndex = 27;
            this.cbJobCompleted.Text = "Order completed";
            this.cbJobCompleted.UseVisualStyleBackColor = true;
            this.cbJobCompleted.Visible = false;
            // 
            // label75
            // 
            this.label75.AutoSize = true;
            this.label75.Location = new System.Drawing.Point(10, 339);
            this.label75.Name = "label75";
            this.label75.TabIndex = 28;
            this.label75.Text = "Attachments (double-click to open):";
            // 
            // listView3
            // 
            this.listView3.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4});
            this.listView3.FullRowSelect = true;
            this.listView3.HideSelection = false;
            this.listView3.Location = new System.Drawing.Point(10, 358);
            this.listView3.MultiSelect = false;
            this.listView3.Name = "listView3";
            this.listView3.Size = new System.Drawing.Size(510, 300);
            this.listView3.TabIndex = 29;
            this.listView3.UseCompatibleStateImageBehavior = false;
            this.listView3.View = System.Windows.Forms.View.Details;
            this.listView3.DoubleClick += new System.EventHandler(this.listView3_DoubleClick);
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "File";
            this.columnHeader2.Width = 250;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Date";
            this.columnHeader3.Width = 120;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Type";
            this.columnHeader4.Width = 120;
            // 
            // label76
            // 
            this.label76.AutoSize = true;
            this.label76.Location = new System.Drawing.Point(540, 15);
            this.label76.Name = "label76";
            this.label76.TabIndex = 30;
            this.label76.Text = "Comments:";
            // 
            // tb_comments
            // 
            this.tb_comments.Location = new System.Drawing.Point(540, 34);
            this.tb_comments.Multiline = true;
            this.tb_comments.Name = "tb_comments";
            this.tb_comments.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tb_comments.Size = new System.Drawing.Size(500, 200);
            this.tb_comments.TabIndex = 31;
            // 
            // label77
            // 
            this.label77.AutoSize = true;
            this.label77.Location = new System.Drawing.Point(540, 249);
            this.label77.Name = "label77";
            this.label77.TabIndex = 32;
            this.label77.Text = "New comment:";
            // 
            // tb_comment
            // 
            this.tb_comment.Location = new System.Drawing.Point(640, 246);
            this.tb_comment.Name = "tb_comment";
            this.tb_comment.Size = new System.Drawing.Size(290, 20);
            this.tb_comment.TabIndex = 33;
            // 
            // btn_add_comment
            // 
            this.btn_add_comment.Location = new System.Drawing.Point(940, 244);
            this.btn_add_comment.Name = "btn_add_comment";
            this.btn_add_comment.Size = new System.Drawing.Size(100, 25);
            this.btn_add_comment.TabIndex = 34;
            this.btn_add_comment.Text = "Add comment";
            this.btn_add_comment.UseVisualStyleBackColor = true;
            this.btn_add_comment.Click += new System.EventHandler(this.btn_add_comment_Click);
            // 
            // rtbActualComments
            // 
            this.rtbActualComments.Location = new System.Drawing.Point(540, 276);
            this.rtbActualComments.Name = "rtbActualComments";
            this.rtbActualComments.Size = new System.Drawing.Size(500, 350);
            this.rtbActualComments.TabIndex = 35;
            this.rtbActualComments.Text = "";
            // 
            // btnPopComments
            // 
            this.btnPopComments.Location = new System.Drawing.Point(940, 632);
            this.btnPopComments.Name = "btnPopComments";
            this.btnPopComments.Size = new System.Drawing.Size(100, 25);
            this.btnPopComments.TabIndex = 36;
            this.btnPopComments.Text = "Show comments";
            this.btnPopComments.UseVisualStyleBackColor = true;
            this.btnPopComments.Click += new System.EventHandler(this.btnPopComments_Click);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.cbRepairBuilder);
            this.tabPage2.Controls.Add(this.label81);
            this.tabPage2.Controls.Add(this.tbCompleteRepairDate);
            this.tabPage2.Controls.Add(this.label80);
            this.tabPage2.Controls.Add(this.tbStartRepair);
            this.tabPage2.Controls.Add(this.label79);
            this.tabPage2.Controls.Add(this.tbRepairComments);
            this.tabPage2.Controls.Add(this.label78);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(1048, 686);
            this.tabPage2.TabIndex = 4;
            this.tabPage2.Text = "Repair";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // label78
            // 
            this.label78.AutoSize = true;
            this.label78.Location = new System.Drawing.Point(10, 15);
            this.label78.Name = "label78";
            this.label78.TabIndex = 0;
            this.label78.Text = "Repair comments:";
            // 
            // tbRepairComments
            // 
            this.tbRepairComments.Location = new System.Drawing.Point(130, 12);
            this.tbRepairComments.Multiline = true;
            this.tbRepairComments.Name = "tbRepairComments";
            this.tbRepairComments.Size = new System.Drawing.Size(500, 150);
            this.tbRepairComments.TabIndex = 1;
            // 
            // label79
            // 
            this.label79.AutoSize = true;
            this.label79.Location = new System.Drawing.Point(10, 179);
            this.label79.Name = "label79";
            this.label79.TabIndex = 2;
            this.label79.Text = "Repair start:";
            // 
            // tbStartRepair
            // 
            this.tbStartRepair.Location = new System.Drawing.Point(130, 176);
            this.tbStartRepair.Name = "tbStartRepair";
            this.tbStartRepair.Size = new System.Drawing.Size(120, 20);
            this.tbStartRepair.TabIndex = 3;
            // 
            // label80
            // 
            this.label80.AutoSize = true;
            this.label80.Location = new System.Drawing.Point(10, 207);
            this.label80.Name = "label80";
            this.label80.TabIndex = 4;
            this.label80.Text = "Repair complete:";
            // 
            // tbCompleteRepairDate
            // 
            this.tbCompleteRepairDate.Location = new System.Drawing.Point(130, 204);
            this.tbCompleteRepairDate.Name = "tbCompleteRepairDate";
            this.tbCompleteRepairDate.Size = new System.Drawing.Size(120, 20);
            this.tbCompleteRepairDate.TabIndex = 5;
            // 
            // label81
            // 
            this.label81.AutoSize = true;
            this.label81.Location = new System.Drawing.Point(10, 235);
            this.label81.Name = "label81";
            this.label81.TabIndex = 6;
            this.label81.Text = "Builder:";
            // 
            // cbRepairBuilder
            // 
            this.cbRepairBuilder.FormattingEnabled = true;
            this.cbRepairBuilder.Location = new System.Drawing.Point(130, 232);
            this.cbRepairBuilder.Name = "cbRepairBuilder";
            this.cbRepairBuilder.Size = new System.Drawing.Size(200, 21);
            this.cbRepairBuilder.TabIndex = 7;
            // 
            // timer1
            // 
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // OrderWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1080, 764);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.btn_save);
            this.Controls.Add(this.btnbalance);
            this.Controls.Add(this.lblAllocatedTo);
            this.Controls.Add(this.lblOrder);
            this.Name = "OrderWindow";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ORDER";
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.tabPage5.ResumeLayout(false);
            this.tabPage5.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.panel28.ResumeLayout(false);
            this.panel28.PerformLayout();
            this.pnlDeposit.ResumeLayout(false);
            this.pnlDeposit.PerformLayout();
            this.pnlGrass.ResumeLayout(false);
            this.pnlGrass.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.stockInOrderGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ExtraStockInOrder_grid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudContractPrice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_Payment)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblOrder;
        private System.Windows.Forms.Label lblAllocatedTo;
        private System.Windows.Forms.Button btnbalance;
        private System.Windows.Forms.Button btn_save;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cb_title;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tb_name;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tb_surname;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tbCompanyname;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox tb_vat_number;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox tb_tel_home;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox tb_tel_work;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox tb_tel_cell;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox tb_email;
        private System.Windows.Forms.CheckBox cbIsCompany;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox tb_number;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox tb_street;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.ComboBox cb_residential_or_commercial;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox tb_complex_name;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.ComboBox cb_suburb;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.ComboBox cb_town;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox tb_address;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.ComboBox cb_street_type;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.ComboBox cb_home_type;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.ComboBox cb_area_to_pave;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.ComboBox cb_lead_source;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.ComboBox cbAllocatedToSalesRep;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TreeView treeView2;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.TextBox tb_search_code;
        private System.Windows.Forms.Label lblStockSelected;
        private System.Windows.Forms.Button btn_add;
        private SELTEZA.Grid.SELTEZAGrid stockInOrderGrid;
        private System.Windows.Forms.Button btnRemoveStock;
        private SELTEZA.Grid.SELTEZAGrid ExtraStockInOrder_grid;
        private System.Windows.Forms.Button btnRemoveExtra;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.TextBox tb_ovM2toPave;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.TextBox tb_ovM2SoldAt;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.TextBox tb_ovQuantityExtra;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.TextBox tb_ovExtraR;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.TextBox tb_ovTotalExcl;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.TextBox tb_ovTotalIncl;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.TextBox tbBalancedTo;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.NumericUpDown nudContractPrice;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label lblContractPrice;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label lblDSalePrice;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label lblVAT;
        private System.Windows.Forms.Panel panel28;
        private System.Windows.Forms.Button btnViewVO;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label lblVOPrc;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label lblVOComm;
        private RaldeVik.Orders.VariationOrderPanel vo1;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Label lblPavingTotal;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Label lblExtraTotal;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Label lblPavingComm;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Label lblExtraComm;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.Label lblOverQuote;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.Label lblExtraPercent;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.Label lblTotalComm;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.Label lblTotalOverride;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.Label LblTotalConstruction;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.Label lblTotalProfit;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.Label lblTbo;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.Label lblActProf;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.Label lblFu;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.Label lblDeductions;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.Label lblDiscountGiven;
        private System.Windows.Forms.Label label53;
        private System.Windows.Forms.Label lblActualMetres;
        private System.Windows.Forms.Label label54;
        private System.Windows.Forms.Label lblSalvageMetres;
        private System.Windows.Forms.Label label55;
        private System.Windows.Forms.Label lblRepSMetres;
        private System.Windows.Forms.Label label56;
        private System.Windows.Forms.Label lblDifference;
        private System.Windows.Forms.CheckBox cbApproveExtraPercent;
        private System.Windows.Forms.CheckBox cbManualFU;
        private System.Windows.Forms.Button btnFu;
        private System.Windows.Forms.Label label57;
        private System.Windows.Forms.NumericUpDown nud_Payment;
        private System.Windows.Forms.Button btn_pay;
        private System.Windows.Forms.CheckBox cbDeposit;
        private System.Windows.Forms.Panel pnlDeposit;
        private System.Windows.Forms.Label label58;
        private System.Windows.Forms.Label lblDepositPaid;
        private System.Windows.Forms.Label label59;
        private System.Windows.Forms.Label lblTotalPaid;
        private System.Windows.Forms.Label label60;
        private System.Windows.Forms.Label lblTotalOPutstanding;
        private System.Windows.Forms.Label label61;
        private System.Windows.Forms.Label lblCredit;
        private System.Windows.Forms.Button btnCreditNiote;
        private System.Windows.Forms.ListView listView4;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.Label label62;
        private System.Windows.Forms.RichTextBox richTextBox1;
        private System.Windows.Forms.CheckBox cbPetrolPaid;
        private System.Windows.Forms.CheckBox cbBuilderInvoiced;
        private System.Windows.Forms.CheckBox cbSalesRepInvoiced;
        private System.Windows.Forms.CheckBox cbOverridePaid;
        private System.Windows.Forms.CheckBox cbConstructionPaid;
        private System.Windows.Forms.CheckBox cbFundsPaid;
        private System.Windows.Forms.Label label63;
        private System.Windows.Forms.ComboBox cbOverRideAllocated;
        private System.Windows.Forms.Label label64;
        private System.Windows.Forms.ComboBox cbConstructionAllocated;
        private System.Windows.Forms.Button btnInvoiceBuilder;
        private System.Windows.Forms.Button btnInvoiceSalesRep;
        private System.Windows.Forms.Button btnPayOverride;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Button btnBreakdown;
        private System.Windows.Forms.Label lblOrderStock;
        private System.Windows.Forms.Label label65;
        private System.Windows.Forms.TextBox tbContractDate;
        private System.Windows.Forms.Label label66;
        private System.Windows.Forms.TextBox tbApprovalDate;
        private System.Windows.Forms.Label label67;
        private System.Windows.Forms.TextBox tbBricksOnSite;
        private System.Windows.Forms.Label label68;
        private System.Windows.Forms.TextBox tbStartingDate;
        private System.Windows.Forms.Label label69;
        private System.Windows.Forms.TextBox tbCompletionDate;
        private System.Windows.Forms.Label label70;
        private System.Windows.Forms.TextBox tbPendingUntil;
        private System.Windows.Forms.Label label71;
        private System.Windows.Forms.TextBox tbDueDate;
        private System.Windows.Forms.Label label72;
        private System.Windows.Forms.TextBox textBox9;
        private System.Windows.Forms.Label label73;
        private System.Windows.Forms.TextBox textBox10;
        private System.Windows.Forms.Label label74;
        private System.Windows.Forms.ComboBox cb_builders;
        private System.Windows.Forms.Button btn_addBuilder;
        private System.Windows.Forms.Button btn_RemoveBuilder;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.CheckBox cbSignOffRecieved;
        private System.Windows.Forms.CheckBox cbSeal;
        private System.Windows.Forms.Panel pnlGrass;
        private System.Windows.Forms.CheckBox cbHasGrass;
        private System.Windows.Forms.CheckBox cbJobcancelled;
        private System.Windows.Forms.CheckBox cbJobCompleted;
        private System.Windows.Forms.Label label75;
        private System.Windows.Forms.ListView listView3;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.Label label76;
        private System.Windows.Forms.TextBox tb_comments;
        private System.Windows.Forms.Label label77;
        private System.Windows.Forms.TextBox tb_comment;
        private System.Windows.Forms.Button btn_add_comment;
        private System.Windows.Forms.RichTextBox rtbActualComments;
        private System.Windows.Forms.Button btnPopComments;
        private System.Windows.Forms.Label label78;
        private System.Windows.Forms.TextBox tbRepairComments;
        private System.Windows.Forms.Label label79;
        private System.Windows.Forms.TextBox tbStartRepair;
        private System.Windows.Forms.Label label80;
        private System.Windows.Forms.TextBox tbCompleteRepairDate;
        private System.Windows.Forms.Label label81;
        private System.Windows.Forms.ComboBox cbRepairBuilder;
        private System.Windows.Forms.Timer timer1;
    }
}
