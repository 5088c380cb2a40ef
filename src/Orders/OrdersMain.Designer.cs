namespace RaldeVik.Orders
{
    partial class OrdersMain
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OrdersMain));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbTogglePopup = new System.Windows.Forms.ToolStripButton();
            this.tsbRefresh = new System.Windows.Forms.ToolStripButton();
            this.txSearch = new System.Windows.Forms.ToolStripTextBox();
            this.btnSearch = new System.Windows.Forms.ToolStripButton();
            this.tsbSearchCompleted = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbExcel = new System.Windows.Forms.ToolStripButton();
            this.tsddOrderBy = new System.Windows.Forms.ToolStripDropDownButton();
            this.sHOWALLToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sORTBYDATEToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripButton6 = new System.Windows.Forms.ToolStripButton();
            this.tsbPayPetrol = new System.Windows.Forms.ToolStripButton();
            this.tsbInvoiceSalesRep = new System.Windows.Forms.ToolStripButton();
            this.tsddReports = new System.Windows.Forms.ToolStripDropDownButton();
            this.payPetrolToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.paySalesRepToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.payOverrideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.payBuilderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.grossProfitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.outstandingPetrolToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton4 = new System.Windows.Forms.ToolStripButton();
            this.toolStripTextBox1 = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripButton5 = new System.Windows.Forms.ToolStripButton();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.btnCurrent = new System.Windows.Forms.Button();
            this.btnQc = new System.Windows.Forms.Button();
            this.ordersGrid = new SELTEZA.Grid.SELTEZAGrid();
            this.repairsGrid = new SELTEZA.Grid.SELTEZAGrid();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ordersGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repairsGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(750, 550);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.ItemSize = new System.Drawing.Size(80, 27);
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage1.Controls.Add(this.panel1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(742, 524);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Orders";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.splitContainer1);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.toolStrip1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(736, 518);
            this.panel1.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.label1.Location = new System.Drawing.Point(620, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(583, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "(SP=Sales Rep paid | OP = Override paid | BP = Builder paid | PP = Petrol paid || CP = Construction Paid || FP = Funds Paid)";
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbTogglePopup,
            this.tsbRefresh,
            this.txSearch,
            this.btnSearch,
            this.tsbSearchCompleted,
            this.toolStripSeparator1,
            this.tsbExcel,
            this.tsddOrderBy,
            this.toolStripButton6,
            this.tsddReports,
            this.tsbInvoiceSalesRep,
            this.tsbPayPetrol});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(736, 25);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tsbTogglePopup
            // 
            this.tsbTogglePopup.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.tsbTogglePopup.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbTogglePopup.Image = ((System.Drawing.Image)(resources.GetObject("tsbTogglePopup.Image")));
            this.tsbTogglePopup.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbTogglePopup.Name = "tsbTogglePopup";
            this.tsbTogglePopup.Size = new System.Drawing.Size(83, 22);
            this.tsbTogglePopup.Text = "toggle popup";
            this.tsbTogglePopup.Click += new System.EventHandler(this.tsbTogglePopup_Click);
            // 
            // tsbRefresh
            // 
            this.tsbRefresh.Image = global::RaldeVik.Properties.Resources.Refresh_32;
            this.tsbRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbRefresh.Name = "tsbRefresh";
            this.tsbRefresh.Size = new System.Drawing.Size(66, 22);
            this.tsbRefresh.Text = "Refresh";
            this.tsbRefresh.Click += new System.EventHandler(this.tsbRefresh_Click);
            // 
            // txSearch
            // 
            this.txSearch.Name = "txSearch";
            this.txSearch.Size = new System.Drawing.Size(100, 25);
            this.txSearch.Text = "Order # Surname";
            this.txSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txSearch_KeyDown);
            this.txSearch.Click += new System.EventHandler(this.txSearch_Click);
            // 
            // btnSearch
            // 
            this.btnSearch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnSearch.Image = ((System.Drawing.Image)(resources.GetObject("btnSearch.Image")));
            this.btnSearch.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(46, 22);
            this.btnSearch.Text = "Search";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // tsbSearchCompleted
            // 
            this.tsbSearchCompleted.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbSearchCompleted.Image = ((System.Drawing.Image)(resources.GetObject("tsbSearchCompleted.Image")));
            this.tsbSearchCompleted.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSearchCompleted.Name = "tsbSearchCompleted";
            this.tsbSearchCompleted.Size = new System.Drawing.Size(108, 22);
            this.tsbSearchCompleted.Text = "Search Completed";
            this.tsbSearchCompleted.Click += new System.EventHandler(this.tsbSearchCompleted_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbExcel
            // 
            this.tsbExcel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbExcel.Image = global::RaldeVik.Properties.Resources.page_excel;
            this.tsbExcel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbExcel.Name = "tsbExcel";
            this.tsbExcel.Size = new System.Drawing.Size(23, 22);
            this.tsbExcel.Text = "tsbExcel";
            this.tsbExcel.Click += new System.EventHandler(this.tsbExcel_Click);
            // 
            // tsddOrderBy
            // 
            this.tsddOrderBy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsddOrderBy.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sHOWALLToolStripMenuItem,
            this.sORTBYDATEToolStripMenuItem});
            this.tsddOrderBy.Image = ((System.Drawing.Image)(resources.GetObject("tsddOrderBy.Image")));
            this.tsddOrderBy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsddOrderBy.Name = "tsddOrderBy";
            this.tsddOrderBy.Size = new System.Drawing.Size(66, 22);
            this.tsddOrderBy.Text = "Order by";
            // 
            // sHOWALLToolStripMenuItem
            // 
            this.sHOWALLToolStripMenuItem.Name = "sHOWALLToolStripMenuItem";
            this.sHOWALLToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.sHOWALLToolStripMenuItem.Text = "SHOW ALL";
            this.sHOWALLToolStripMenuItem.Click += new System.EventHandler(this.sHOWALLToolStripMenuItem_Click);
            // 
            // sORTBYDATEToolStripMenuItem
            // 
            this.sORTBYDATEToolStripMenuItem.Name = "sORTBYDATEToolStripMenuItem";
            this.sORTBYDATEToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.sORTBYDATEToolStripMenuItem.Text = "SORT BY DATE";
            this.sORTBYDATEToolStripMenuItem.Click += new System.EventHandler(this.sORTBYDATEToolStripMenuItem_Click);
            // 
            // toolStripButton6
            // 
            this.toolStripButton6.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton6.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton6.Image")));
            this.toolStripButton6.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton6.Name = "toolStripButton6";
            this.toolStripButton6.Size = new System.Drawing.Size(101, 22);
            this.toolStripButton6.Text = "Advanced search";
            this.toolStripButton6.Click += new System.EventHandler(this.toolStripButton6_Click);
            // 
            // tsbPayPetrol
            // 
            this.tsbPayPetrol.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbPayPetrol.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbPayPetrol.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbPayPetrol.Name = "tsbPayPetrol";
            this.tsbPayPetrol.Size = new System.Drawing.Size(65, 22);
            this.tsbPayPetrol.Text = "Pay Petrol";
            this.tsbPayPetrol.Click += new System.EventHandler(this.tsbPayPetrol_Click);
            // 
            // tsbInvoiceSalesRep
            // 
            this.tsbInvoiceSalesRep.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbInvoiceSalesRep.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbInvoiceSalesRep.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbInvoiceSalesRep.Name = "tsbInvoiceSalesRep";
            this.tsbInvoiceSalesRep.Size = new System.Drawing.Size(105, 22);
            this.tsbInvoiceSalesRep.Text = "Invoice Sales Rep";
            this.tsbInvoiceSalesRep.Click += new System.EventHandler(this.tsbInvoiceSalesRep_Click);
            // 
            // tsddReports
            // 
            this.tsddReports.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsddReports.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsddReports.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.payPetrolToolStripMenuItem,
            this.paySalesRepToolStripMenuItem,
            this.payOverrideToolStripMenuItem,
            this.payBuilderToolStripMenuItem,
            this.grossProfitToolStripMenuItem,
            this.outstandingPetrolToolStripMenuItem});
            this.tsddReports.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsddReports.Name = "tsddReports";
            this.tsddReports.Size = new System.Drawing.Size(60, 22);
            this.tsddReports.Text = "Pay / Reports";
            // 
            // payPetrolToolStripMenuItem
            // 
            this.payPetrolToolStripMenuItem.Name = "payPetrolToolStripMenuItem";
            this.payPetrolToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.payPetrolToolStripMenuItem.Text = "Pay Petrol";
            this.payPetrolToolStripMenuItem.Click += new System.EventHandler(this.payPetrolToolStripMenuItem_Click);
            // 
            // paySalesRepToolStripMenuItem
            // 
            this.paySalesRepToolStripMenuItem.Name = "paySalesRepToolStripMenuItem";
            this.paySalesRepToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.paySalesRepToolStripMenuItem.Text = "Pay Sales Rep";
            this.paySalesRepToolStripMenuItem.Click += new System.EventHandler(this.paySalesRepToolStripMenuItem_Click);
            // 
            // payOverrideToolStripMenuItem
            // 
            this.payOverrideToolStripMenuItem.Name = "payOverrideToolStripMenuItem";
            this.payOverrideToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.payOverrideToolStripMenuItem.Text = "Pay Override";
            this.payOverrideToolStripMenuItem.Click += new System.EventHandler(this.payOverrideToolStripMenuItem_Click);
            // 
            // payBuilderToolStripMenuItem
            // 
            this.payBuilderToolStripMenuItem.Name = "payBuilderToolStripMenuItem";
            this.payBuilderToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.payBuilderToolStripMenuItem.Text = "Pay Builder";
            this.payBuilderToolStripMenuItem.Click += new System.EventHandler(this.payBuilderToolStripMenuItem_Click);
            // 
            // grossProfitToolStripMenuItem
            // 
            this.grossProfitToolStripMenuItem.Name = "grossProfitToolStripMenuItem";
            this.grossProfitToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.grossProfitToolStripMenuItem.Text = "Gross Profit";
            this.grossProfitToolStripMenuItem.Click += new System.EventHandler(this.grossProfitToolStripMenuItem_Click);
            // 
            // outstandingPetrolToolStripMenuItem
            // 
            this.outstandingPetrolToolStripMenuItem.Name = "outstandingPetrolToolStripMenuItem";
            this.outstandingPetrolToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.outstandingPetrolToolStripMenuItem.Text = "Outstanding Petrol";
            this.outstandingPetrolToolStripMenuItem.Click += new System.EventHandler(this.outstandingPetrolToolStripMenuItem_Click);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.panel3);
            this.tabPage2.Controls.Add(this.panel2);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(742, 524);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Repairs";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.repairsGrid);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(3, 32);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(736, 489);
            this.panel3.TabIndex = 1;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.toolStrip2);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(3, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(736, 29);
            this.panel2.TabIndex = 0;
            // 
            // toolStrip2
            // 
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton1,
            this.toolStripButton2,
            this.toolStripButton3,
            this.toolStripButton4,
            this.toolStripTextBox1,
            this.toolStripButton5});
            this.toolStrip2.Location = new System.Drawing.Point(0, 0);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new System.Drawing.Size(736, 25);
            this.toolStrip2.TabIndex = 0;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Image = global::RaldeVik.Properties.Resources._1358959642_System_Preferences;
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(87, 22);
            this.toolStripButton1.Text = "New Repair";
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.Image = global::RaldeVik.Properties.Resources.invoice;
            this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new System.Drawing.Size(112, 22);
            this.toolStripButton2.Text = "Complete repair";
            this.toolStripButton2.Click += new System.EventHandler(this.toolStripButton2_Click);
            // 
            // toolStripButton3
            // 
            this.toolStripButton3.Image = global::RaldeVik.Properties.Resources.page_excel;
            this.toolStripButton3.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Size = new System.Drawing.Size(95, 22);
            this.toolStripButton3.Text = "Print to Excel";
            this.toolStripButton3.Click += new System.EventHandler(this.toolStripButton3_Click);
            // 
            // toolStripButton4
            // 
            this.toolStripButton4.Image = global::RaldeVik.Properties.Resources.Refresh_32;
            this.toolStripButton4.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton4.Name = "toolStripButton4";
            this.toolStripButton4.Size = new System.Drawing.Size(66, 22);
            this.toolStripButton4.Text = "Refresh";
            this.toolStripButton4.Click += new System.EventHandler(this.toolStripButton4_Click);
            // 
            // toolStripTextBox1
            // 
            this.toolStripTextBox1.Name = "toolStripTextBox1";
            this.toolStripTextBox1.Size = new System.Drawing.Size(100, 25);
            this.toolStripTextBox1.Text = "Order#/Surname";
            this.toolStripTextBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.toolStripTextBox1_KeyDown);
            this.toolStripTextBox1.Click += new System.EventHandler(this.toolStripTextBox1_Click);
            // 
            // toolStripButton5
            // 
            this.toolStripButton5.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton5.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton5.Image")));
            this.toolStripButton5.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton5.Name = "toolStripButton5";
            this.toolStripButton5.Size = new System.Drawing.Size(46, 22);
            this.toolStripButton5.Text = "Search";
            this.toolStripButton5.Click += new System.EventHandler(this.toolStripButton5_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 25);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.splitContainer1.Panel1.Controls.Add(this.btnQc);
            this.splitContainer1.Panel1.Controls.Add(this.btnCurrent);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.ordersGrid);
            this.splitContainer1.Size = new System.Drawing.Size(736, 493);
            this.splitContainer1.SplitterDistance = 31;
            this.splitContainer1.TabIndex = 4;
            // 
            // btnCurrent
            // 
            this.btnCurrent.BackColor = System.Drawing.SystemColors.Control;
            this.btnCurrent.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCurrent.Location = new System.Drawing.Point(3, 6);
            this.btnCurrent.Name = "btnCurrent";
            this.btnCurrent.Size = new System.Drawing.Size(122, 23);
            this.btnCurrent.TabIndex = 0;
            this.btnCurrent.Text = "Current";
            this.btnCurrent.UseVisualStyleBackColor = false;
            this.btnCurrent.Click += new System.EventHandler(this.btnCurrent_Click);
            // 
            // btnQc
            // 
            this.btnQc.BackColor = System.Drawing.SystemColors.Control;
            this.btnQc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnQc.Location = new System.Drawing.Point(131, 6);
            this.btnQc.Name = "btnQc";
            this.btnQc.Size = new System.Drawing.Size(122, 23);
            this.btnQc.TabIndex = 1;
            this.btnQc.Text = "QC complete";
            this.btnQc.UseVisualStyleBackColor = false;
            this.btnQc.Click += new System.EventHandler(this.btnQc_Click);
            // 
            // ordersGrid
            // 
            this.ordersGrid.DataMember = "";
            this.ordersGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ordersGrid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.ordersGrid.Location = new System.Drawing.Point(0, 0);
            this.ordersGrid.Name = "ordersGrid";
            this.ordersGrid.SELTEZARowHeight = 35;
            this.ordersGrid.Selectable = true;
            this.ordersGrid.Size = new System.Drawing.Size(736, 458);
            this.ordersGrid.TabIndex = 2;
            this.ordersGrid.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ordersGrid_MouseClick);
            this.ordersGrid.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.ordersGrid_MouseDoubleClick);
            this.ordersGrid.MouseLeave += new System.EventHandler(this.ordersGrid_MouseLeave);
            // 
            // repairsGrid
            // 
            this.repairsGrid.DataMember = "";
            this.repairsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.repairsGrid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.repairsGrid.Location = new System.Drawing.Point(0, 0);
            this.repairsGrid.Name = "repairsGrid";
            this.repairsGrid.SELTEZARowHeight = 35;
            this.repairsGrid.Selectable = true;
            this.repairsGrid.Size = new System.Drawing.Size(736, 489);
            this.repairsGrid.TabIndex = 0;
            this.repairsGrid.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.repairsGrid_MouseDoubleClick);
            // 
            // OrdersMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl1);
            this.Name = "OrdersMain";
            this.Size = new System.Drawing.Size(750, 550);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ordersGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repairsGrid)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.Panel panel1;
        private SELTEZA.Grid.SELTEZAGrid ordersGrid;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tsbTogglePopup;
        private System.Windows.Forms.ToolStripButton tsbRefresh;
        private System.Windows.Forms.ToolStripTextBox txSearch;
        private System.Windows.Forms.ToolStripButton btnSearch;
        private System.Windows.Forms.ToolStripButton tsbSearchCompleted;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ToolStripButton tsbExcel;
        private System.Windows.Forms.ToolStripDropDownButton tsddOrderBy;
        private System.Windows.Forms.ToolStripMenuItem sHOWALLToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sORTBYDATEToolStripMenuItem;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Panel panel3;
        private SELTEZA.Grid.SELTEZAGrid repairsGrid;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.ToolStripButton toolStripButton3;
        private System.Windows.Forms.ToolStripButton toolStripButton4;
        private System.Windows.Forms.ToolStripTextBox toolStripTextBox1;
        private System.Windows.Forms.ToolStripButton toolStripButton5;
        private System.Windows.Forms.ToolStripButton toolStripButton6;
        private System.Windows.Forms.ToolStripButton tsbPayPetrol;
        private System.Windows.Forms.ToolStripButton tsbInvoiceSalesRep;
        private System.Windows.Forms.ToolStripDropDownButton tsddReports;
        private System.Windows.Forms.ToolStripMenuItem payPetrolToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem paySalesRepToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem payOverrideToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem payBuilderToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem grossProfitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem outstandingPetrolToolStripMenuItem;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Button btnQc;
        private System.Windows.Forms.Button btnCurrent;
    }
}
