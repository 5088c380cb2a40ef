/*
 * A Windows Forms dialog that shows, edits and saves one sales lead and keeps a linked client
 * record in step with it. It can also turn the lead into an order, email it through Outlook, or
 * export it to PDF through Excel. The constructor fills lookup lists from the shared cache, copies
 * an existing lead into the controls through loadLead, and then enables or disables the save,
 * comment and order buttons by lead type, completion state and employee rights. Saving and order
 * creation both copy the controls back into leadSet and the shared client field, resolve the lead
 * source and rebuild the address text before writing through the cache connection. The suburb box
 * drives the town list, and setclient overwrites the contact controls and replaces the client that
 * later saves update. setOrderForm has to be called before the form loads for its auto-create flag
 * to take effect.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using RaldeVik.Orders;

using RaldeVik.Objects;
using System.IO;
using Outlook = Microsoft.Office.Interop.Outlook;
using Excel = Microsoft.Office.Interop.Excel;
using System.Reflection;

namespace RaldeVik.LeadsView
{
	/// <summary>
	/// The lead edit dialog. Its state is the lead being edited, the linked client record and the
	/// flags that decide how saving and order creation behave.
	/// </summary>
	public class LeadsView : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;


		/// <summary>
		/// The lead being edited. It is a new empty Leads when the constructor gets null, otherwise
		/// the object passed in, and after the first save it is replaced by the copy the connection
		/// returns, so that its id is filled.
		/// </summary>
		private RaldeVik.Objects.Leads leadSet;
        private TabControl tabControl1;
        private TabPage tb_lead_info;
        private TextBox tb_email;
        private TextBox tb_tel_cell;
        private TextBox tb_tel_work;
        private Label label14;
        private Label label12;
        private Label label11;
        private Label label10;
        private Label label9;
        private Label label8;
        private Label label7;
        private Label label6;
        private Label label5;
        private Label label4;
        private Label label3;
        private Label label2;
        private Label label1;
        private RichTextBox tb_address;
        private ComboBox cb_area_to_pave;
        private ComboBox cb_residential_or_commercial;
        private TextBox tb_tel_home;
        private ComboBox cb_home_type;
        private ComboBox cb_suburb;
        private TextBox tb_surname;
        private TextBox tb_name;
        private ComboBox cb_title;
        private TabPage tb_lead_counselling;
        private Panel panel1;
        private Button btn_close;
        private Button btn_save;
        private Label lbl_loaded_by;
        private ComboBox cb_town;
        private Button btn_add_comment;
        private TextBox tb_comment;
        private RichTextBox tb_comments;
        private Label label16;
        private DateTimePicker dtp_appointment_date;
        private Label label15;
        private ComboBox cb_allocated_to;
        private Label label17;
        private Label lbl_lead_number;
        private Label label20;
        private TextBox tb_number;
        private TextBox tb_street;
        private Label label19;
        private TextBox tb_complex_name;
        private Label label18;
        private Label label21;
        private ComboBox cb_street_type;
        private Label label22;
        private ComboBox cb_lead_source;
        private Button btn_createOrder;
        private Button btnEmailLead;
        private Button btnPrintToPDF;
        private Button btnsearchsurname;
        /// <summary>
        /// True until the first save stores the lead. It makes btn_save_Click stamp loaded_date and
        /// keep the saved copy, and it disables Create Order at construction.
        /// </summary>
        private bool newLead = true;
        private CheckBox cbCouldNotSell;
		/// <summary>
		/// Set by setOrderForm. When true, LeadsView_Load starts order creation as soon as the form
		/// is first shown.
		/// </summary>
		private bool createOrderClick;
        private Panel panel2;
        private Button button1;
        private CheckBox cbNonlead;
        private Panel panel29;
        private CheckBox cbIsCompany;
        private TextBox tbCompanyname;
        private Label label95;
        private Label label96;
        private TextBox tb_vat_number;

        /// <summary>
        /// Handed on to each OrderWindow that createOrder opens.
        /// </summary>
        private RaldeVik.Orders.OrdersMain orderForm;
		/// <summary>
		/// lead must be null or a Leads object. The lookup lists are filled before loadLead runs so
		/// that its Text assignments can match items that already exist in those lists.
		/// </summary>
		public LeadsView(object lead, bool newLead)
		{
			InitializeComponent();
			cb_allocated_to.Items.AddRange(Cache.RaldeVikCache.getCache().RaldeVikWrapper.getSalesRepEmployeesCB());
			cb_lead_source.Items.AddRange(Cache.RaldeVikCache.getCache().RaldeVikWrapper.getHearAboutUsCB());
			cb_suburb.Items.AddRange(Cache.RaldeVikCache.getCache().RaldeVikWrapper.getAreasCB());
			// A new lead is credited to the current employee. An existing lead shows its stored
			// loader and its id.
			if(lead == null)
			{
				leadSet = new RaldeVik.Objects.Leads();
				lbl_loaded_by.Text = "Loaded by: " + Cache.RaldeVikCache.getCache().employee.employee_name;
			}
			else
			{
				leadSet = (Leads)lead;
				lbl_loaded_by.Text = "Loaded by: " + leadSet.loaded_by;
				lbl_lead_number.Text = "Lead #: " + leadSet.id.ToString();
				loadLead();
			}
			// The newLead flag is taken from the caller independently of whether lead was null,
			// and it only ever disables Create Order.
			this.newLead = newLead;
			if(newLead)
			{
				btn_createOrder.Enabled = false;
			}

			// Outside the franchisee lead type, the three action buttons stay enabled only for a
			// lead that is not complete (0) and not deleted. For example, a lead with complete 3
			// (could not sell) stays read-only here.
			if(Cache.RaldeVikCache.getCache().RaldeVikWrapper.LeadTypeToCache != LeadType.FRANCHISEE)
			{
				btn_save.Enabled = false;
				btn_add_comment.Enabled = false;
				btn_createOrder.Enabled = false;
				
				if(leadSet != null && leadSet.complete == 0 && leadSet.deleted == "no")
				{
					btn_save.Enabled = true;
					btn_add_comment.Enabled = true;
					btn_createOrder.Enabled = true;
				}
			}
			else
			{
				// For franchisees, only a lead with complete 1 locks the buttons, so a lead with
				// complete 3 can still be edited.
				if(leadSet.complete == 1)
				{
					btn_save.Enabled = false;
					btn_add_comment.Enabled = false;
					btn_createOrder.Enabled = false;
				}
			}
			// Employee rights come last, so an employee without create-lead rights gets read-only
			// buttons whatever the earlier checks decided.
			if(Cache.RaldeVikCache.getCache().employee.can_create_leads == 0)
			{
				btn_save.Enabled = false;
				btn_add_comment.Enabled = false;
				btn_createOrder.Enabled = false;
			}
			// A stored completion value of 3 is how a could-not-sell lead is shown on the
			// checkbox.
			cbCouldNotSell.Checked = (leadSet.complete == 3);
			
			ToolTip toolTip1 = new ToolTip();
            toolTip1.AutoPopDelay = 5000;
            toolTip1.InitialDelay = 1000;
            toolTip1.ReshowDelay = 500;
            toolTip1.ShowAlways = true;

            // The tooltip takes the email text as it is at construction and does not follow later
            // edits.
            toolTip1.SetToolTip(this.tb_email, tb_email.Text);

            // View Order is visible only when saving is disabled, which means only on leads that
            // are locked.
            if (btn_save.Enabled)
            {
                button1.Visible = false;
            }


		}
		
		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LeadsView));
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tb_lead_info = new System.Windows.Forms.TabPage();
			this.panel29 = new System.Windows.Forms.Panel();
			this.cbIsCompany = new System.Windows.Forms.CheckBox();
			this.tbCompanyname = new System.Windows.Forms.TextBox();
			this.label95 = new System.Windows.Forms.Label();
			this.label96 = new System.Windows.Forms.Label();
			this.tb_vat_number = new System.Windows.Forms.TextBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.cb_street_type = new System.Windows.Forms.ComboBox();
			this.label12 = new System.Windows.Forms.Label();
			this.btnsearchsurname = new System.Windows.Forms.Button();
			this.btnPrintToPDF = new System.Windows.Forms.Button();
			this.label22 = new System.Windows.Forms.Label();
			this.cb_lead_source = new System.Windows.Forms.ComboBox();
			this.label21 = new System.Windows.Forms.Label();
			this.label20 = new System.Windows.Forms.Label();
			this.tb_number = new System.Windows.Forms.TextBox();
			this.tb_street = new System.Windows.Forms.TextBox();
			this.label19 = new System.Windows.Forms.Label();
			this.tb_complex_name = new System.Windows.Forms.TextBox();
			this.label18 = new System.Windows.Forms.Label();
			this.cb_town = new System.Windows.Forms.ComboBox();
			this.tb_email = new System.Windows.Forms.TextBox();
			this.tb_tel_cell = new System.Windows.Forms.TextBox();
			this.tb_tel_work = new System.Windows.Forms.TextBox();
			this.label14 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.tb_address = new System.Windows.Forms.RichTextBox();
			this.cb_area_to_pave = new System.Windows.Forms.ComboBox();
			this.cb_residential_or_commercial = new System.Windows.Forms.ComboBox();
			this.tb_tel_home = new System.Windows.Forms.TextBox();
			this.cb_home_type = new System.Windows.Forms.ComboBox();
			this.cb_suburb = new System.Windows.Forms.ComboBox();
			this.tb_surname = new System.Windows.Forms.TextBox();
			this.tb_name = new System.Windows.Forms.TextBox();
			this.cb_title = new System.Windows.Forms.ComboBox();
			this.tb_lead_counselling = new System.Windows.Forms.TabPage();
			this.cbNonlead = new System.Windows.Forms.CheckBox();
			this.button1 = new System.Windows.Forms.Button();
			this.cbCouldNotSell = new System.Windows.Forms.CheckBox();
			this.btnEmailLead = new System.Windows.Forms.Button();
			this.label17 = new System.Windows.Forms.Label();
			this.tb_comment = new System.Windows.Forms.TextBox();
			this.tb_comments = new System.Windows.Forms.RichTextBox();
			this.label16 = new System.Windows.Forms.Label();
			this.dtp_appointment_date = new System.Windows.Forms.DateTimePicker();
			this.label15 = new System.Windows.Forms.Label();
			this.cb_allocated_to = new System.Windows.Forms.ComboBox();
			this.btn_createOrder = new System.Windows.Forms.Button();
			this.btn_add_comment = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.lbl_lead_number = new System.Windows.Forms.Label();
			this.btn_close = new System.Windows.Forms.Button();
			this.btn_save = new System.Windows.Forms.Button();
			this.lbl_loaded_by = new System.Windows.Forms.Label();
			this.tabControl1.SuspendLayout();
			this.tb_lead_info.SuspendLayout();
			this.panel29.SuspendLayout();
			this.panel2.SuspendLayout();
			this.tb_lead_counselling.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tb_lead_info);
			this.tabControl1.Controls.Add(this.tb_lead_counselling);
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Top;
			this.tabControl1.ItemSize = new System.Drawing.Size(80, 27);
			this.tabControl1.Location = new System.Drawing.Point(0, 0);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(687, 418);
			this.tabControl1.TabIndex = 0;
			// 
			// tb_lead_info
			// 
			this.tb_lead_info.Controls.Add(this.panel29);
			this.tb_lead_info.Controls.Add(this.panel2);
			this.tb_lead_info.Controls.Add(this.btnsearchsurname);
			this.tb_lead_info.Controls.Add(this.btnPrintToPDF);
			this.tb_lead_info.Controls.Add(this.label22);
			this.tb_lead_info.Controls.Add(this.cb_lead_source);
			this.tb_lead_info.Controls.Add(this.label21);
			this.tb_lead_info.Controls.Add(this.label20);
			this.tb_lead_info.Controls.Add(this.tb_number);
			this.tb_lead_info.Controls.Add(this.tb_street);
			this.tb_lead_info.Controls.Add(this.label19);
			this.tb_lead_info.Controls.Add(this.tb_complex_name);
			this.tb_lead_info.Controls.Add(this.label18);
			this.tb_lead_info.Controls.Add(this.cb_town);
			this.tb_lead_info.Controls.Add(this.tb_email);
			this.tb_lead_info.Controls.Add(this.tb_tel_cell);
			this.tb_lead_info.Controls.Add(this.tb_tel_work);
			this.tb_lead_info.Controls.Add(this.label14);
			this.tb_lead_info.Controls.Add(this.label11);
			this.tb_lead_info.Controls.Add(this.label10);
			this.tb_lead_info.Controls.Add(this.label9);
			this.tb_lead_info.Controls.Add(this.label8);
			this.tb_lead_info.Controls.Add(this.label7);
			this.tb_lead_info.Controls.Add(this.label6);
			this.tb_lead_info.Controls.Add(this.label5);
			this.tb_lead_info.Controls.Add(this.label4);
			this.tb_lead_info.Controls.Add(this.label3);
			this.tb_lead_info.Controls.Add(this.label2);
			this.tb_lead_info.Controls.Add(this.label1);
			this.tb_lead_info.Controls.Add(this.tb_address);
			this.tb_lead_info.Controls.Add(this.cb_area_to_pave);
			this.tb_lead_info.Controls.Add(this.cb_residential_or_commercial);
			this.tb_lead_info.Controls.Add(this.tb_tel_home);
			this.tb_lead_info.Controls.Add(this.cb_home_type);
			this.tb_lead_info.Controls.Add(this.cb_suburb);
			this.tb_lead_info.Controls.Add(this.tb_surname);
			this.tb_lead_info.Controls.Add(this.tb_name);
			this.tb_lead_info.Controls.Add(this.cb_title);
			this.tb_lead_info.Location = new System.Drawing.Point(4, 31);
			this.tb_lead_info.Name = "tb_lead_info";
			this.tb_lead_info.Padding = new System.Windows.Forms.Padding(3);
			this.tb_lead_info.Size = new System.Drawing.Size(679, 383);
			this.tb_lead_info.TabIndex = 0;
			this.tb_lead_info.Text = "Lead info";
			this.tb_lead_info.UseVisualStyleBackColor = true;
			// 
			// panel29
			// 
			this.panel29.BackColor = System.Drawing.SystemColors.ActiveCaption;
			this.panel29.Controls.Add(this.cbIsCompany);
			this.panel29.Controls.Add(this.tbCompanyname);
			this.panel29.Controls.Add(this.label95);
			this.panel29.Controls.Add(this.label96);
			this.panel29.Controls.Add(this.tb_vat_number);
			this.panel29.Location = new System.Drawing.Point(375, 284);
			this.panel29.Name = "panel29";
			this.panel29.Size = new System.Drawing.Size(287, 95);
			this.panel29.TabIndex = 57;
			// 
			// cbIsCompany
			// 
			this.cbIsCompany.AutoSize = true;
			this.cbIsCompany.Location = new System.Drawing.Point(107, 14);
			this.cbIsCompany.Name = "cbIsCompany";
			this.cbIsCompany.Size = new System.Drawing.Size(80, 17);
			this.cbIsCompany.TabIndex = 54;
			this.cbIsCompany.Text = "Is company";
			this.cbIsCompany.UseVisualStyleBackColor = true;
			// 
			// tbCompanyname
			// 
			this.tbCompanyname.Location = new System.Drawing.Point(107, 37);
			this.tbCompanyname.Name = "tbCompanyname";
			this.tbCompanyname.Size = new System.Drawing.Size(164, 20);
			this.tbCompanyname.TabIndex = 52;
			// 
			// label95
			// 
			this.label95.AutoSize = true;
			this.label95.Location = new System.Drawing.Point(4, 40);
			this.label95.Name = "label95";
			this.label95.Size = new System.Drawing.Size(97, 13);
			this.label95.TabIndex = 53;
			this.label95.Text = "COMPANY NAME:";
			// 
			// label96
			// 
			this.label96.AutoSize = true;
			this.label96.Location = new System.Drawing.Point(55, 64);
			this.label96.Name = "label96";
			this.label96.Size = new System.Drawing.Size(41, 13);
			this.label96.TabIndex = 29;
			this.label96.Text = "VAT #:";
			// 
			// tb_vat_number
			// 
			this.tb_vat_number.Location = new System.Drawing.Point(107, 61);
			this.tb_vat_number.Name = "tb_vat_number";
			this.tb_vat_number.Size = new System.Drawing.Size(164, 20);
			this.tb_vat_number.TabIndex = 16;
			// 
			// panel2
			// 
			this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel2.Controls.Add(this.cb_street_type);
			this.panel2.Controls.Add(this.label12);
			this.panel2.Location = new System.Drawing.Point(13, 346);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(346, 40);
			this.panel2.TabIndex = 51;
			// 
			// cb_street_type
			// 
			this.cb_street_type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cb_street_type.FormattingEnabled = true;
			this.cb_street_type.Items.AddRange(new object[] {
            "Commercial",
            "Residential"});
			this.cb_street_type.Location = new System.Drawing.Point(164, 11);
			this.cb_street_type.Name = "cb_street_type";
			this.cb_street_type.Size = new System.Drawing.Size(174, 21);
			this.cb_street_type.TabIndex = 12;
			this.cb_street_type.SelectedIndexChanged += new System.EventHandler(this.cb_street_type_SelectedIndexChanged);
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label12.Location = new System.Drawing.Point(2, 14);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(156, 13);
			this.label12.TabIndex = 28;
			this.label12.Text = "Residential or commercial:";
			// 
			// btnsearchsurname
			// 
			this.btnsearchsurname.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnsearchsurname.Location = new System.Drawing.Point(138, 32);
			this.btnsearchsurname.Name = "btnsearchsurname";
			this.btnsearchsurname.Size = new System.Drawing.Size(100, 23);
			this.btnsearchsurname.TabIndex = 50;
			this.btnsearchsurname.Text = "Search surname";
			this.btnsearchsurname.UseVisualStyleBackColor = true;
			this.btnsearchsurname.Click += new System.EventHandler(this.btnsearchsurname_Click);
			// 
			// btnPrintToPDF
			// 
			this.btnPrintToPDF.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnPrintToPDF.Location = new System.Drawing.Point(568, 9);
			this.btnPrintToPDF.Name = "btnPrintToPDF";
			this.btnPrintToPDF.Size = new System.Drawing.Size(75, 23);
			this.btnPrintToPDF.TabIndex = 49;
			this.btnPrintToPDF.Text = "Print to PDF";
			this.btnPrintToPDF.UseVisualStyleBackColor = true;
			this.btnPrintToPDF.Click += new System.EventHandler(this.btnPrintToPDF_Click);
			// 
			// label22
			// 
			this.label22.AutoSize = true;
			this.label22.Location = new System.Drawing.Point(378, 92);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(150, 13);
			this.label22.TabIndex = 48;
			this.label22.Text = "Where did you hear about us?";
			// 
			// cb_lead_source
			// 
			this.cb_lead_source.FormattingEnabled = true;
			this.cb_lead_source.Location = new System.Drawing.Point(375, 108);
			this.cb_lead_source.Name = "cb_lead_source";
			this.cb_lead_source.Size = new System.Drawing.Size(168, 21);
			this.cb_lead_source.Sorted = true;
			this.cb_lead_source.TabIndex = 17;
			// 
			// label21
			// 
			this.label21.AutoSize = true;
			this.label21.Location = new System.Drawing.Point(309, 35);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(61, 13);
			this.label21.TabIndex = 46;
			this.label21.Text = "Street type:";
			// 
			// label20
			// 
			this.label20.AutoSize = true;
			this.label20.Location = new System.Drawing.Point(10, 210);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(47, 13);
			this.label20.TabIndex = 44;
			this.label20.Text = "Number:";
			// 
			// tb_number
			// 
			this.tb_number.Location = new System.Drawing.Point(63, 207);
			this.tb_number.Name = "tb_number";
			this.tb_number.Size = new System.Drawing.Size(70, 20);
			this.tb_number.TabIndex = 7;
			// 
			// tb_street
			// 
			this.tb_street.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.tb_street.Location = new System.Drawing.Point(62, 233);
			this.tb_street.Name = "tb_street";
			this.tb_street.Size = new System.Drawing.Size(175, 20);
			this.tb_street.TabIndex = 8;
			// 
			// label19
			// 
			this.label19.AutoSize = true;
			this.label19.Location = new System.Drawing.Point(21, 236);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(38, 13);
			this.label19.TabIndex = 41;
			this.label19.Text = "Street:";
			// 
			// tb_complex_name
			// 
			this.tb_complex_name.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.tb_complex_name.Location = new System.Drawing.Point(62, 259);
			this.tb_complex_name.Name = "tb_complex_name";
			this.tb_complex_name.Size = new System.Drawing.Size(175, 20);
			this.tb_complex_name.TabIndex = 9;
			// 
			// label18
			// 
			this.label18.AutoSize = true;
			this.label18.Location = new System.Drawing.Point(7, 262);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(50, 13);
			this.label18.TabIndex = 39;
			this.label18.Text = "Complex:";
			// 
			// cb_town
			// 
			this.cb_town.FormattingEnabled = true;
			this.cb_town.Location = new System.Drawing.Point(63, 319);
			this.cb_town.Name = "cb_town";
			this.cb_town.Size = new System.Drawing.Size(175, 21);
			this.cb_town.TabIndex = 11;
			this.cb_town.TextChanged += new System.EventHandler(this.cb_town_TextChanged);
			// 
			// tb_email
			// 
			this.tb_email.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.tb_email.Location = new System.Drawing.Point(64, 163);
			this.tb_email.Name = "tb_email";
			this.tb_email.Size = new System.Drawing.Size(175, 20);
			this.tb_email.TabIndex = 6;
			// 
			// tb_tel_cell
			// 
			this.tb_tel_cell.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.tb_tel_cell.Location = new System.Drawing.Point(63, 137);
			this.tb_tel_cell.Name = "tb_tel_cell";
			this.tb_tel_cell.Size = new System.Drawing.Size(175, 20);
			this.tb_tel_cell.TabIndex = 5;
			// 
			// tb_tel_work
			// 
			this.tb_tel_work.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.tb_tel_work.Location = new System.Drawing.Point(64, 111);
			this.tb_tel_work.Name = "tb_tel_work";
			this.tb_tel_work.Size = new System.Drawing.Size(175, 20);
			this.tb_tel_work.TabIndex = 4;
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.Location = new System.Drawing.Point(323, 141);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(48, 13);
			this.label14.TabIndex = 30;
			this.label14.Text = "Address:";
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(299, 61);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(71, 13);
			this.label11.TabIndex = 27;
			this.label11.Text = "Area to pave:";
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(23, 166);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(35, 13);
			this.label10.TabIndex = 26;
			this.label10.Text = "Email:";
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(17, 140);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(41, 13);
			this.label9.TabIndex = 25;
			this.label9.Text = "Tel (C);";
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(13, 114);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(45, 13);
			this.label8.TabIndex = 24;
			this.label8.Text = "Tel (W);";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(16, 88);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(42, 13);
			this.label7.TabIndex = 23;
			this.label7.Text = "Tel (H);";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(309, 8);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(61, 13);
			this.label6.TabIndex = 22;
			this.label6.Text = "Home type:";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(14, 322);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(44, 13);
			this.label5.TabIndex = 21;
			this.label5.Text = "Suburb:";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(26, 300);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(32, 13);
			this.label4.TabIndex = 20;
			this.label4.Text = "Area:";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(6, 9);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(52, 13);
			this.label3.TabIndex = 19;
			this.label3.Text = "Surname:";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(26, 35);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(30, 13);
			this.label2.TabIndex = 18;
			this.label2.Text = "Title:";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(18, 63);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(38, 13);
			this.label1.TabIndex = 17;
			this.label1.Text = "Name:";
			// 
			// tb_address
			// 
			this.tb_address.Enabled = false;
			this.tb_address.Location = new System.Drawing.Point(375, 140);
			this.tb_address.Name = "tb_address";
			this.tb_address.ReadOnly = true;
			this.tb_address.Size = new System.Drawing.Size(176, 128);
			this.tb_address.TabIndex = 16;
			this.tb_address.Text = "";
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
			this.cb_area_to_pave.Location = new System.Drawing.Point(381, 59);
			this.cb_area_to_pave.Name = "cb_area_to_pave";
			this.cb_area_to_pave.Size = new System.Drawing.Size(121, 21);
			this.cb_area_to_pave.Sorted = true;
			this.cb_area_to_pave.TabIndex = 15;
			// 
			// cb_residential_or_commercial
			// 
			this.cb_residential_or_commercial.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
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
			this.cb_residential_or_commercial.Location = new System.Drawing.Point(381, 32);
			this.cb_residential_or_commercial.Name = "cb_residential_or_commercial";
			this.cb_residential_or_commercial.Size = new System.Drawing.Size(121, 21);
			this.cb_residential_or_commercial.TabIndex = 14;
			// 
			// tb_tel_home
			// 
			this.tb_tel_home.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.tb_tel_home.Location = new System.Drawing.Point(64, 85);
			this.tb_tel_home.Name = "tb_tel_home";
			this.tb_tel_home.Size = new System.Drawing.Size(175, 20);
			this.tb_tel_home.TabIndex = 3;
			// 
			// cb_home_type
			// 
			this.cb_home_type.FormattingEnabled = true;
			this.cb_home_type.Items.AddRange(new object[] {
            "Business",
            "Flat",
            "House",
            ""});
			this.cb_home_type.Location = new System.Drawing.Point(381, 5);
			this.cb_home_type.Name = "cb_home_type";
			this.cb_home_type.Size = new System.Drawing.Size(121, 21);
			this.cb_home_type.TabIndex = 13;
			// 
			// cb_suburb
			// 
			this.cb_suburb.FormattingEnabled = true;
			this.cb_suburb.Location = new System.Drawing.Point(64, 292);
			this.cb_suburb.Name = "cb_suburb";
			this.cb_suburb.Size = new System.Drawing.Size(175, 21);
			this.cb_suburb.TabIndex = 10;
			this.cb_suburb.SelectedIndexChanged += new System.EventHandler(this.cb_suburb_SelectedIndexChanged);
			this.cb_suburb.TextChanged += new System.EventHandler(this.cb_suburb_TextChanged);
			// 
			// tb_surname
			// 
			this.tb_surname.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.tb_surname.Location = new System.Drawing.Point(62, 6);
			this.tb_surname.Name = "tb_surname";
			this.tb_surname.Size = new System.Drawing.Size(176, 20);
			this.tb_surname.TabIndex = 2;
			// 
			// tb_name
			// 
			this.tb_name.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.tb_name.Location = new System.Drawing.Point(62, 60);
			this.tb_name.Name = "tb_name";
			this.tb_name.Size = new System.Drawing.Size(175, 20);
			this.tb_name.TabIndex = 1;
			// 
			// cb_title
			// 
			this.cb_title.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cb_title.FormattingEnabled = true;
			this.cb_title.Items.AddRange(new object[] {
            "Dr",
            "Mr",
            "Mrs",
            "Miss",
            "Prof"});
			this.cb_title.Location = new System.Drawing.Point(62, 32);
			this.cb_title.Name = "cb_title";
			this.cb_title.Size = new System.Drawing.Size(70, 21);
			this.cb_title.TabIndex = 0;
			// 
			// tb_lead_counselling
			// 
			this.tb_lead_counselling.Controls.Add(this.cbNonlead);
			this.tb_lead_counselling.Controls.Add(this.button1);
			this.tb_lead_counselling.Controls.Add(this.cbCouldNotSell);
			this.tb_lead_counselling.Controls.Add(this.btnEmailLead);
			this.tb_lead_counselling.Controls.Add(this.label17);
			this.tb_lead_counselling.Controls.Add(this.tb_comment);
			this.tb_lead_counselling.Controls.Add(this.tb_comments);
			this.tb_lead_counselling.Controls.Add(this.label16);
			this.tb_lead_counselling.Controls.Add(this.dtp_appointment_date);
			this.tb_lead_counselling.Controls.Add(this.label15);
			this.tb_lead_counselling.Controls.Add(this.cb_allocated_to);
			this.tb_lead_counselling.Controls.Add(this.btn_createOrder);
			this.tb_lead_counselling.Controls.Add(this.btn_add_comment);
			this.tb_lead_counselling.Location = new System.Drawing.Point(4, 31);
			this.tb_lead_counselling.Name = "tb_lead_counselling";
			this.tb_lead_counselling.Padding = new System.Windows.Forms.Padding(3);
			this.tb_lead_counselling.Size = new System.Drawing.Size(679, 383);
			this.tb_lead_counselling.TabIndex = 1;
			this.tb_lead_counselling.Text = "Lead Counselling";
			this.tb_lead_counselling.UseVisualStyleBackColor = true;
			// 
			// cbNonlead
			// 
			this.cbNonlead.AutoSize = true;
			this.cbNonlead.Location = new System.Drawing.Point(114, 121);
			this.cbNonlead.Name = "cbNonlead";
			this.cbNonlead.Size = new System.Drawing.Size(73, 17);
			this.cbNonlead.TabIndex = 57;
			this.cbNonlead.Text = "Non Lead";
			this.cbNonlead.UseVisualStyleBackColor = true;
			// 
			// button1
			// 
			this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button1.Location = new System.Drawing.Point(532, 68);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(139, 47);
			this.button1.TabIndex = 55;
			this.button1.Text = "View Order";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// cbCouldNotSell
			// 
			this.cbCouldNotSell.AutoSize = true;
			this.cbCouldNotSell.Location = new System.Drawing.Point(114, 98);
			this.cbCouldNotSell.Name = "cbCouldNotSell";
			this.cbCouldNotSell.Size = new System.Drawing.Size(89, 17);
			this.cbCouldNotSell.TabIndex = 54;
			this.cbCouldNotSell.Text = "Could not sell";
			this.cbCouldNotSell.UseVisualStyleBackColor = true;
			// 
			// btnEmailLead
			// 
			this.btnEmailLead.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnEmailLead.Location = new System.Drawing.Point(114, 69);
			this.btnEmailLead.Name = "btnEmailLead";
			this.btnEmailLead.Size = new System.Drawing.Size(104, 23);
			this.btnEmailLead.TabIndex = 53;
			this.btnEmailLead.Text = "Email to sales rep";
			this.btnEmailLead.UseVisualStyleBackColor = true;
			this.btnEmailLead.Click += new System.EventHandler(this.btnEmailLead_Click);
			// 
			// label17
			// 
			this.label17.AutoSize = true;
			this.label17.Location = new System.Drawing.Point(14, 189);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(59, 13);
			this.label17.TabIndex = 51;
			this.label17.Text = "Comments:";
			// 
			// tb_comment
			// 
			this.tb_comment.Location = new System.Drawing.Point(79, 186);
			this.tb_comment.Name = "tb_comment";
			this.tb_comment.Size = new System.Drawing.Size(533, 20);
			this.tb_comment.TabIndex = 4;
			// 
			// tb_comments
			// 
			this.tb_comments.Location = new System.Drawing.Point(17, 212);
			this.tb_comments.Name = "tb_comments";
			this.tb_comments.ReadOnly = true;
			this.tb_comments.Size = new System.Drawing.Size(654, 154);
			this.tb_comments.TabIndex = 48;
			this.tb_comments.Text = "";
			// 
			// label16
			// 
			this.label16.AutoSize = true;
			this.label16.Location = new System.Drawing.Point(14, 22);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(95, 13);
			this.label16.TabIndex = 45;
			this.label16.Text = "Appointment Date:";
			// 
			// dtp_appointment_date
			// 
			this.dtp_appointment_date.Location = new System.Drawing.Point(114, 16);
			this.dtp_appointment_date.Name = "dtp_appointment_date";
			this.dtp_appointment_date.Size = new System.Drawing.Size(200, 20);
			this.dtp_appointment_date.TabIndex = 0;
			// 
			// label15
			// 
			this.label15.AutoSize = true;
			this.label15.Location = new System.Drawing.Point(43, 45);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(66, 13);
			this.label15.TabIndex = 43;
			this.label15.Text = "Allocated to:";
			// 
			// cb_allocated_to
			// 
			this.cb_allocated_to.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cb_allocated_to.FormattingEnabled = true;
			this.cb_allocated_to.Location = new System.Drawing.Point(114, 42);
			this.cb_allocated_to.Name = "cb_allocated_to";
			this.cb_allocated_to.Size = new System.Drawing.Size(200, 21);
			this.cb_allocated_to.TabIndex = 1;
			// 
			// btn_createOrder
			// 
			this.btn_createOrder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btn_createOrder.Image = global::RaldeVik.Properties.Resources.order_149;
			this.btn_createOrder.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btn_createOrder.Location = new System.Drawing.Point(532, 11);
			this.btn_createOrder.Name = "btn_createOrder";
			this.btn_createOrder.Size = new System.Drawing.Size(139, 47);
			this.btn_createOrder.TabIndex = 52;
			this.btn_createOrder.Text = "Create Order";
			this.btn_createOrder.UseVisualStyleBackColor = true;
			this.btn_createOrder.Click += new System.EventHandler(this.btn_createOrder_Click);
			// 
			// btn_add_comment
			// 
			this.btn_add_comment.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btn_add_comment.Image = global::RaldeVik.Properties.Resources.add;
			this.btn_add_comment.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btn_add_comment.Location = new System.Drawing.Point(618, 183);
			this.btn_add_comment.Name = "btn_add_comment";
			this.btn_add_comment.Size = new System.Drawing.Size(53, 23);
			this.btn_add_comment.TabIndex = 5;
			this.btn_add_comment.Text = "Add";
			this.btn_add_comment.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btn_add_comment.UseVisualStyleBackColor = true;
			this.btn_add_comment.Click += new System.EventHandler(this.btn_add_comment_Click);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.lbl_lead_number);
			this.panel1.Controls.Add(this.btn_close);
			this.panel1.Controls.Add(this.btn_save);
			this.panel1.Controls.Add(this.lbl_loaded_by);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 427);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(687, 46);
			this.panel1.TabIndex = 1;
			// 
			// lbl_lead_number
			// 
			this.lbl_lead_number.AutoSize = true;
			this.lbl_lead_number.Location = new System.Drawing.Point(28, 7);
			this.lbl_lead_number.Name = "lbl_lead_number";
			this.lbl_lead_number.Size = new System.Drawing.Size(44, 13);
			this.lbl_lead_number.TabIndex = 3;
			this.lbl_lead_number.Text = "Lead #:";
			// 
			// btn_close
			// 
			this.btn_close.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btn_close.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btn_close.Location = new System.Drawing.Point(480, 12);
			this.btn_close.Name = "btn_close";
			this.btn_close.Size = new System.Drawing.Size(75, 23);
			this.btn_close.TabIndex = 1;
			this.btn_close.Text = "Close";
			this.btn_close.UseVisualStyleBackColor = true;
			// 
			// btn_save
			// 
			this.btn_save.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btn_save.Location = new System.Drawing.Point(399, 12);
			this.btn_save.Name = "btn_save";
			this.btn_save.Size = new System.Drawing.Size(75, 23);
			this.btn_save.TabIndex = 0;
			this.btn_save.Text = "Save";
			this.btn_save.UseVisualStyleBackColor = true;
			this.btn_save.Click += new System.EventHandler(this.btn_save_Click);
			// 
			// lbl_loaded_by
			// 
			this.lbl_loaded_by.AutoSize = true;
			this.lbl_loaded_by.Location = new System.Drawing.Point(12, 24);
			this.lbl_loaded_by.Name = "lbl_loaded_by";
			this.lbl_loaded_by.Size = new System.Drawing.Size(60, 13);
			this.lbl_loaded_by.TabIndex = 0;
			this.lbl_loaded_by.Text = "Loaded by:";
			// 
			// LeadsView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btn_close;
			this.ClientSize = new System.Drawing.Size(687, 473);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.tabControl1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LeadsView";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Leads";
			this.Load += new System.EventHandler(this.LeadsView_Load);
			this.tabControl1.ResumeLayout(false);
			this.tb_lead_info.ResumeLayout(false);
			this.tb_lead_info.PerformLayout();
			this.panel29.ResumeLayout(false);
			this.panel29.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.tb_lead_counselling.ResumeLayout(false);
			this.tb_lead_counselling.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// Saving requires only title, name and surname. The fuller checkFields validation is
        /// applied only by createOrder.
        /// </summary>
        private void btn_save_Click(object sender, EventArgs e)
        {
            string error_fields = "";
            if (cb_title.Text == "")
            {
                error_fields = error_fields + "Title" + System.Environment.NewLine;
            }
            if (tb_name.Text == "")
            {
                error_fields = error_fields + "Name" + System.Environment.NewLine;
            }
            if (tb_surname.Text == "")
            {
                error_fields = error_fields + "Surname" + System.Environment.NewLine;
            }
            if (error_fields != "")
            {
                System.Windows.Forms.MessageBox.Show("Please enter the following data:\n" + error_fields);
                return;
            }

            // The flags are stored as 1 or 0 integers.
            leadSet.is_company = (cbIsCompany.Checked) ? 1 : 0;
            leadSet.company_name = tbCompanyname.Text;
            leadSet.non_lead = (cbNonlead.Checked) ? 1 : 0;
            // This value is replaced further down by the rebuilt six-line address.
            leadSet.address = tb_address.Text;
			leadSet.allocated_to = cb_allocated_to.Text;
			// The appointment is stored as text in yyyy-MM-dd HH:mm:ss form, which loadLead parses
			// back with Convert.ToDateTime.
			leadSet.appointment_date = dtp_appointment_date.Value.ToString("yyyy-MM-dd HH:mm:ss");
			leadSet.area_to_pave = cb_area_to_pave.Text;
			leadSet.cell_tel = tb_tel_cell.Text;
			// The whole comment history box is stored, including lines added since the last save.
			leadSet.comment = tb_comments.Text;
			leadSet.complex_name = tb_complex_name.Text;
			leadSet.first_names = tb_name.Text;
			leadSet.home_tel = tb_tel_home.Text;
			leadSet.home_type = cb_home_type.Text;
			leadSet.street_number = tb_number.Text;
			leadSet.street_name = tb_street.Text;
			leadSet.street_type = cb_street_type.Text;
			leadSet.suburb = cb_suburb.Text;
			leadSet.surname = tb_surname.Text;
			leadSet.title = cb_title.Text;
			leadSet.town = cb_town.Text;
            leadSet.vat_number = tb_vat_number.Text;
			leadSet.work_tel = tb_tel_work.Text;
			leadSet.lead_source = cb_lead_source.Text;
			leadSet.email_address = tb_email.Text;
            leadSet.residential_or_commercial = cb_residential_or_commercial.Text;

			// A picked source supplies its id directly. Typed text that matches no list item
			// creates a new source only when no stored name matches it with LIKE. Otherwise the
			// save stops so that no duplicate is made. An empty box creates no source.
			ComboBoxItem item = (ComboBoxItem)cb_lead_source.SelectedItem;
			if(item != null)
			{
				Hear_about_us hear_about_from = (Hear_about_us)item.tag;
				leadSet.hear_about_us = hear_about_from.id;
			}
			else if(cb_lead_source.Text != "")
			{
				if(Cache.RaldeVikCache.getCache().connect.retrieveAll(new Hear_about_us(), "WHERE `name` like '" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(cb_lead_source.Text) + "'").Count == 0)
				{
					Hear_about_us hear_about_from = new Hear_about_us();
					hear_about_from.deleted = "no";
					hear_about_from.name = cb_lead_source.Text;
					hear_about_from = (Hear_about_us)Cache.RaldeVikCache.getCache().connect.save(hear_about_from);
					leadSet.hear_about_us = hear_about_from.id;
				}
				else
				{
					MessageBox.Show("Lead source already exists\nPlease select it from the list");
					return;
				}
			}
			// The suburb code comes from the Suburb tag of the selected town item. It stays "0"
			// when the typed town matches no list item.
			ComboBoxItem comboBoxItem_town = (ComboBoxItem)cb_town.SelectedItem;
			string suburb_code = "0";
			if(comboBoxItem_town != null)
			{
				suburb_code = ((Suburb)comboBoxItem_town.tag).code.ToString();
			}
			// The address is six lines: number, street, complex, the area box, the town box and
			// the code. For example, "12", "OAK", "", "North", "Hill", "0".
			leadSet.address = tb_number.Text + System.Environment.NewLine + tb_street.Text + System.Environment.NewLine + tb_complex_name.Text + System.Environment.NewLine + cb_suburb.Text + System.Environment.NewLine + cb_town.Text + System.Environment.NewLine + suburb_code;
			tb_address.Text = leadSet.address;
			// loaded_by is filled only when it is null or empty, so an existing lead keeps its
			// original loader.
			if(leadSet.loaded_by != null)
			{
				if(leadSet.loaded_by == "")
				{
					leadSet.loaded_by = Cache.RaldeVikCache.getCache().employee.employee_name;
				}
            }
			else
			{
				leadSet.loaded_by = Cache.RaldeVikCache.getCache().employee.employee_name;
			}
			// deleted defaults to "no" only when it is null. Any stored value is kept.
			if(!(leadSet.deleted != null))
			{
				leadSet.deleted = "no";
			}
			

            // The client field mapping matches setclient: cb_street_type goes to
            // residential_commercial, cb_residential_or_commercial to street_type, cb_suburb to
            // area and cb_town to suburb. A round trip therefore lands in the same controls.
            client.title = cb_title.Text;
            client.name = tb_name.Text;
            client.number = tb_number.Text;
            client.address = tb_address.Text;
            client.complex = tb_complex_name.Text;
            client.email = tb_email.Text;
            client.street = tb_street.Text;
            client.surname = tb_surname.Text;
            client.telc = tb_tel_cell.Text;
            client.telh = tb_tel_home.Text;
            client.telw = tb_tel_work.Text;
            client.vat = tb_vat_number.Text;
            client.home_type = cb_home_type.Text;
            client.residential_commercial = cb_street_type.Text;
            client.area = cb_suburb.Text;
            client.suburb = cb_town.Text;
            client.street_type = cb_residential_or_commercial.Text;

            // A client with a positive id is updated in place. Otherwise the user is asked, and
            // answering No leaves leadSet.client as it was.
            if (client.id > 0)
            {
                Cache.RaldeVikCache.getCache().connect.save(client);
                leadSet.client = client.id;
            }
            else
            {
                if (MessageBox.Show("Do you want to create a new client?", "CREATE CLIENT", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    Client savedClient = (Client)Cache.RaldeVikCache.getCache().connect.save(client);
                    leadSet.client = savedClient.id;
                }

            }

            // Ticking the box sets complete to 3. Unticking resets a 3 to 0, and any other
            // completion value is left alone.
            if (cbCouldNotSell.Checked)
            {
                leadSet.complete = 3;
            }
            else if (leadSet.complete == 3)
            {
                    leadSet.complete = 0;
            }

			// Only the first save keeps the returned copy, so the new id can be shown. Both
			// branches close the form after the message.
			if(newLead)
			{
				leadSet.loaded_date = DateTime.Now.ToString("yyyy-MM-dd HH:mm");
				leadSet = (Leads)Cache.RaldeVikCache.getCache().connect.save(leadSet);
				newLead = false;
				lbl_lead_number.Text = "Lead #: " + leadSet.id.ToString();
				MessageBox.Show("Created");
				Close();
			}
			else
			{
				Cache.RaldeVikCache.getCache().connect.save(leadSet);
				MessageBox.Show("Updated");
				Close();
			}
		}

		/// <summary>
		/// Copies leadSet into the controls and then, if a client is linked, lets setclient
		/// overwrite the contact fields with the client's values.
		/// </summary>
		private void loadLead()
		{
			tb_address.Text = leadSet.address;
			cb_allocated_to.Text = leadSet.allocated_to;
			// An appointment date that fails to parse is ignored, and the picker keeps its default
			// of the current date.
			try
			{
				dtp_appointment_date.Value = Convert.ToDateTime(leadSet.appointment_date);
			}
			catch{}
			cb_area_to_pave.Text = leadSet.area_to_pave;
			tb_tel_cell.Text = leadSet.cell_tel;
			tb_complex_name.Text = leadSet.complex_name;
			tb_name.Text = leadSet.first_names;
			tb_tel_home.Text = leadSet.home_tel;
			cb_home_type.Text = leadSet.home_type;
			tb_number.Text = leadSet.street_number;
			tb_street.Text = leadSet.street_name;
			cb_street_type.Text = leadSet.street_type;
			cb_suburb.Text = leadSet.suburb;
			tb_surname.Text = leadSet.surname;
			cb_title.Text = leadSet.title;
			cb_town.Text = leadSet.town;
            tb_vat_number.Text = leadSet.vat_number;
			tb_tel_work.Text = leadSet.work_tel;
			tb_email.Text = leadSet.email_address;
			cb_lead_source.Text = leadSet.lead_source;

			tb_comments.Text = leadSet.comment;
			cb_residential_or_commercial.Text = leadSet.residential_or_commercial;
            cbNonlead.Checked = leadSet.non_lead == 1;
            cbIsCompany.Checked = leadSet.is_company == 1;
            tbCompanyname.Text = leadSet.company_name;

            // The client is fetched by id and the first row is used. Because setclient runs after
            // the lead's own values are set, the client's contact data wins.
            if (leadSet.client > 0)
            {
            
                ArrayList clients = Cache.RaldeVikCache.getCache().connect.retrieveAll(new Client(), "WHERE id = " + leadSet.client.ToString());
                client = (Client)clients[0];
                if (client != null)
                {
                    setclient(client);
                }
                

            }

		}

        /// <summary>
        /// The client record that saves write to. It starts as a fresh Client and is replaced by
        /// setclient whenever one is loaded or picked.
        /// </summary>
        private Client client = new Client(); 

		/// <summary>
		/// Appends a line of the form "date time - (employee ) : text" to the read-only history.
		/// Nothing is stored until Save or Create Order, and the input box is cleared even when it
		/// was empty.
		/// </summary>
		private void btn_add_comment_Click(object sender, EventArgs e)
		{
			if(tb_comment.Text != "")
			{
				tb_comments.Text += DateTime.Now.ToString("yyyy-MM-dd HH:mm") + " - (" + Cache.RaldeVikCache.getCache().employee.employee_name + " ) : " + tb_comment.Text + System.Environment.NewLine;
			}
			tb_comment.Text = "";
		}

		/// <summary>
		/// Autocomplete: once more than 3 characters are typed, selects the first item whose text
		/// starts with the typed text. Typing "Sand" selects the first item beginning "Sand", which
		/// also fires SelectedIndexChanged and reloads the towns.
		/// </summary>
		private void cb_suburb_TextChanged(object sender, EventArgs e)
		{
			if(cb_suburb.Text.Length > 3)
			{
				int 
					index = 0;
				foreach(object listItem in cb_suburb.Items)
				{
					ComboBoxItem item = (ComboBoxItem)cb_suburb.SelectedItem;
					if(listItem.ToString().IndexOf(cb_suburb.Text) == 0)
					{
						cb_suburb.SelectedIndex = index;
						// Selecting the item replaces the text, so the caret is placed one
						// character before the end of the new text.
						cb_suburb.Select(cb_suburb.Text.Length - 1, 0);
						break; 
					}
					index ++;
				}
			}
		}

		/// <summary>
		/// The town list is always cleared, and it is refilled with the suburbs of the selected
		/// area's id. Typed text that matches no area leaves it empty.
		/// </summary>
		private void cb_suburb_SelectedIndexChanged(object sender, EventArgs e)
		{
			ComboBoxItem item = (ComboBoxItem)cb_suburb.SelectedItem;
			cb_town.Items.Clear();
			if(item != null)
				cb_town.Items.AddRange(Cache.RaldeVikCache.getCache().RaldeVikWrapper.getSuburbsCB(item.id));
		}

		/// <summary>
		/// The same prefix autocomplete as the suburb box, applied to the town list.
		/// </summary>
		private void cb_town_TextChanged(object sender, EventArgs e)
		{
			if(cb_town.Text.Length > 3)
			{
				int
					index = 0;
				foreach(object listItem in cb_town.Items)
				{
					ComboBoxItem item = (ComboBoxItem)cb_town.SelectedItem;
					if(listItem.ToString().IndexOf(cb_town.Text) == 0)
					{
						cb_town.SelectedIndex = index;
						cb_town.Select(cb_town.Text.Length - 1, 0);
						break; 
					}
					index ++;
				}
			}
		}

		/// <summary>
		/// Returns the names of the missing fields, each followed by a newline, or an empty string
		/// when everything passes. A non-lead skips every check.
		/// </summary>
		private string checkFields()
		{
			string error_fields = "";
            if (cbNonlead.Checked)
                return error_fields;

			if(cb_title.Text == "")
			{
				error_fields = error_fields + "Title" + System.Environment.NewLine;
			}
			if(tb_name.Text == "")
			{
				error_fields = error_fields + "Name" + System.Environment.NewLine;
			}
			if(tb_surname.Text == "")
			{
				error_fields = error_fields + "Surname" + System.Environment.NewLine;
			}
			if(tb_tel_cell.Text == "")
			{
				error_fields = error_fields + "Tel(C)" + System.Environment.NewLine;
			}
			if(tb_number.Text == "")
			{
				error_fields = error_fields + "Number" + System.Environment.NewLine;
			}
			if(tb_street.Text == "")
			{
				error_fields = error_fields + "Street" + System.Environment.NewLine;
			}
			// The field names follow the form's labels, so cb_suburb is reported as "Area" and
			// cb_town as "Suburb".
			if(cb_suburb.Text == "")
			{
				error_fields = error_fields + "Area" + System.Environment.NewLine;
			}
			if(cb_town.Text == "")
			{
				error_fields = error_fields + "Suburb" + System.Environment.NewLine;
			}
			if(cb_street_type.Text == "")
			{
				error_fields = error_fields + "Residential or commercial" + System.Environment.NewLine;
			}
			if(cb_home_type.Text == "")
			{
				error_fields = error_fields + "Home type" + System.Environment.NewLine;
			}
			if(cb_residential_or_commercial.Text == "")
			{
				error_fields = error_fields + "Street type" + System.Environment.NewLine;
			}
			if(cb_area_to_pave.Text == "")
			{
				error_fields = error_fields + "Area to pave" + System.Environment.NewLine;
			}
			if(tb_email.Text == "")
			{
				error_fields = error_fields + "Email (enter 'NONE' or valid email address)" + System.Environment.NewLine;
			}
			// Any non-empty email must also pass the wrapper's IsValidEmail check.
			if(tb_email.Text != "" && !RaldeVik.Cache.RaldeVikCache.getCache().RaldeVikWrapper.IsValidEmail(tb_email.Text))
			{
				error_fields = error_fields + "Invalid email address" + System.Environment.NewLine;
			}

			return error_fields;
		}

		private void btn_createOrder_Click(object sender, System.EventArgs e)
		{
			createOrder();
		}
        

		/// <summary>
		/// Validates fully, saves the lead and client much as btn_save_Click does, then opens an
		/// OrderWindow filled from the lead.
		/// </summary>
		private void createOrder()
		{
			// A lead with no stored rep takes one from the combo and stops if that is empty too.
			// The combo value is copied over the stored one again further down either way.
			if(leadSet.allocated_to == "")
			{
				leadSet.allocated_to = cb_allocated_to.Text;
				if(leadSet.allocated_to == "")
				{
					MessageBox.Show("Lead not allocated to sales rep");
					return;
				}
			}
			string error_fields = checkFields();
			if(error_fields.Length > 0)
			{
				MessageBox.Show("Please enter the following data:\n" + error_fields);
				return;
			}

            leadSet.is_company = (cbIsCompany.Checked) ? 1 : 0;
            leadSet.company_name = tbCompanyname.Text;
            leadSet.non_lead = (cbNonlead.Checked) ? 1 : 0;
            leadSet.address = tb_address.Text;
			leadSet.allocated_to = cb_allocated_to.Text;
			leadSet.appointment_date = dtp_appointment_date.Value.ToString("yyyy-MM-dd HH:mm:ss");
			leadSet.area_to_pave = cb_area_to_pave.Text;
			leadSet.cell_tel = tb_tel_cell.Text;
			leadSet.comment = tb_comments.Text;
			leadSet.complex_name = tb_complex_name.Text;
			leadSet.first_names = tb_name.Text;
			leadSet.home_tel = tb_tel_home.Text;
			leadSet.home_type = cb_home_type.Text;
			leadSet.street_number = tb_number.Text;
			leadSet.street_name = tb_street.Text;
			leadSet.street_type = cb_street_type.Text;
			leadSet.suburb = cb_suburb.Text;
			leadSet.surname = tb_surname.Text;
			leadSet.title = cb_title.Text;
			leadSet.town = cb_town.Text;
            leadSet.vat_number = tb_vat_number.Text;
			leadSet.work_tel = tb_tel_work.Text;
			leadSet.lead_source = cb_lead_source.Text;
			leadSet.email_address = tb_email.Text;
            leadSet.residential_or_commercial = cb_residential_or_commercial.Text;
			
			ComboBoxItem item = (ComboBoxItem)cb_lead_source.SelectedItem;
			if(item != null)
			{
				Hear_about_us hear_about_from = (Hear_about_us)item.tag;
				leadSet.hear_about_us = hear_about_from.id;
			}
			else if(cb_lead_source.Text != "")
			{
				if(Cache.RaldeVikCache.getCache().connect.retrieveAll(new Hear_about_us(), "WHERE `name` like '" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(cb_lead_source.Text) + "'").Count == 0)
				{
					Hear_about_us hear_about_from = new Hear_about_us();
					hear_about_from.deleted = "no";
					hear_about_from.name = cb_lead_source.Text;
					hear_about_from = (Hear_about_us)Cache.RaldeVikCache.getCache().connect.save(hear_about_from);
					leadSet.hear_about_us = hear_about_from.id;
				}
				else
				{
					MessageBox.Show("Lead source already exists\nPlease select it from the list");
					return;
				}
			}
			ComboBoxItem comboBoxItem_town = (ComboBoxItem)cb_town.SelectedItem;
			string suburb_code = "0";
			if(comboBoxItem_town != null)
			{
				suburb_code = ((Suburb)comboBoxItem_town.tag).code.ToString();
			}
			leadSet.address = tb_number.Text + System.Environment.NewLine + tb_street.Text + System.Environment.NewLine + tb_complex_name.Text + System.Environment.NewLine + cb_suburb.Text + System.Environment.NewLine + cb_town.Text + System.Environment.NewLine + suburb_code;
			tb_address.Text = leadSet.address;
			if(leadSet.loaded_by != null)
			{
				if(leadSet.loaded_by == "")
				{
					leadSet.loaded_by = Cache.RaldeVikCache.getCache().employee.employee_name;
				}
			}
			else
			{
				leadSet.loaded_by = Cache.RaldeVikCache.getCache().employee.employee_name;
			}
			if(!(leadSet.deleted != null))
			{
				leadSet.deleted = "no";
			}
            

            client.title = cb_title.Text;
            client.name = tb_name.Text;
            client.number = tb_number.Text;
            client.address = tb_address.Text;
            client.complex = tb_complex_name.Text;
            client.email = tb_email.Text;
            client.street = tb_street.Text;
            client.surname = tb_surname.Text;
            client.telc = tb_tel_cell.Text;
            client.telh = tb_tel_home.Text;
            client.telw = tb_tel_work.Text;
            client.vat = tb_vat_number.Text;
            client.home_type = cb_home_type.Text;
            client.residential_commercial = cb_street_type.Text;
            client.area = cb_suburb.Text;
            client.suburb = cb_town.Text;
            client.street_type = cb_residential_or_commercial.Text;

            if(client.id > 0)
            {
                Cache.RaldeVikCache.getCache().connect.save(client);
                leadSet.client = client.id;
            }
            else
            {
                if (MessageBox.Show("Do you want to create a new client?", "CREATE CLIENT", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    Client savedClient = (Client)Cache.RaldeVikCache.getCache().connect.save(client);
                    leadSet.client = savedClient.id;
                }

            }
			

			if(cbCouldNotSell.Checked)
			{
				leadSet.complete = 3;
			}
			else if(leadSet.complete == 3)
			{
				leadSet.complete = 0;
			}
			// The lead is stored before the order window opens, so the lead is saved even if the
			// order is cancelled.
			Cache.RaldeVikCache.getCache().connect.save(leadSet);

			// The lead is marked complete (1) and the form closes only when the order window
			// returns OK.
			OrderWindow order_window = new OrderWindow(null, null, 0, null, false, 0);
			order_window.populateFromlead(leadSet);
			order_window.setOrderForm(orderForm);
			if(order_window.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				leadSet.complete = 1;
				Cache.RaldeVikCache.getCache().connect.save(leadSet);
				Close();
			}
		}
		/// <summary>
		/// Must be called before the form is shown. With createOrderB set, LeadsView_Load opens
		/// order creation straight away.
		/// </summary>
		public void setOrderForm(RaldeVik.Orders.OrdersMain form, bool createOrderB = false)
		{
			this.orderForm = form;
			createOrderClick = createOrderB;
		}

		/// <summary>
		/// Builds an Outlook mail to the selected rep from the current control values and displays
		/// it without sending it. Any exception along the way shows one generic failure message.
		/// </summary>
		private void btnEmailLead_Click(object sender, EventArgs e)
		{
			try
			{
				ComboBoxItem item = (ComboBoxItem)cb_allocated_to.SelectedItem;
				if(item == null)
				{
					MessageBox.Show("No sales rep selected");
					return;

				}
				// The rep is looked up in the cached employee table by the item's id. A missing
				// entry returns with no message.
				Cache.EmployeeWrapper empWrapper = (Cache.EmployeeWrapper)Cache.RaldeVikCache.getCache().RaldeVikWrapper.Employees[item.id];
				if(empWrapper == null)
				{
					return;
				}

				System.Windows.Forms.DialogResult 
					result = MessageBox.Show("email lead?", "email lead", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
				if(result.Equals(DialogResult.No))
				{
					return;
				}

				Outlook.Application oApp = new Outlook.Application();
				Outlook.MailItem oMsg = (Outlook.MailItem)oApp.CreateItem(Outlook.OlItemType.olMailItem);
				oMsg.To = empWrapper.employee.email;
				oMsg.Subject = "Lead# " + leadSet.id.ToString();
				oMsg.Body = "Hi " + empWrapper.employee.employee_name + System.Environment.NewLine + System.Environment.NewLine;
				oMsg.Body += "Lead info:" + System.Environment.NewLine + System.Environment.NewLine;
				oMsg.Body += "Customer: " + cb_title.Text  + " " + tb_name.Text + " " + tb_surname.Text + System.Environment.NewLine + System.Environment.NewLine;
				oMsg.Body += "Tel (H): " + tb_tel_home.Text + " Tel (W): " + tb_tel_work.Text  + " Tel (Cell): " + tb_tel_cell.Text + System.Environment.NewLine + System.Environment.NewLine;
				oMsg.Body += "Address: " + System.Environment.NewLine + System.Environment.NewLine;
				oMsg.Body += tb_address.Text + System.Environment.NewLine + System.Environment.NewLine;
				oMsg.Body += "Type: " + cb_residential_or_commercial.Text + System.Environment.NewLine + System.Environment.NewLine;
				oMsg.Body += "Area to pave: " + cb_area_to_pave.Text + System.Environment.NewLine + System.Environment.NewLine;
				oMsg.Body += "Home type: " + cb_home_type.Text + System.Environment.NewLine + System.Environment.NewLine;
				oMsg.Body += "Appointment date: " + dtp_appointment_date.Value.ToString("yyyy-MM-dd") + System.Environment.NewLine + System.Environment.NewLine;
				oMsg.Body += "Comments: " + System.Environment.NewLine + tb_comments.Text;
				oMsg.Display(Type.Missing);
			}
			catch
			{
				MessageBox.Show("Failed\n\nPlease check sales rep email address");
			}
		}

		/// <summary>
		/// An unsaved lead has id 0, and the PDF file name needs the lead number.
		/// </summary>
		private void btnPrintToPDF_Click(object sender, EventArgs e)
		{
			if(leadSet.id == 0)
			{
				MessageBox.Show("Please save lead first as lead needs a number");
				return;
			}
			createReport();
		}

		/// <summary>
		/// Builds a hidden Excel sheet with the headings, then the body, adds the logo, protects
		/// the sheet, exports it as "Lead &lt;id&gt;" PDF into the Leads folder and opens the file.
		/// </summary>
		private void createReport()
		{
			Excel.Application oXL = new Excel.Application();
			Excel._Workbook oWB = (Excel._Workbook)(oXL.Workbooks.Add(Type.Missing));
			Excel._Worksheet oSheet = (Excel._Worksheet)oWB.ActiveSheet;

			try
			{
				// Page setup failures are ignored so the report still builds without these
				// settings.
				oSheet.PageSetup.Zoom = false;
				oSheet.PageSetup.FitToPagesWide = 1;
				oSheet.PageSetup.Orientation = Excel.XlPageOrientation.xlPortrait;
				oSheet.PageSetup.PaperSize = Excel.XlPaperSize.xlPaperA4;
			}
			catch(Exception){}

			int row = 1;
			row = printHeadings(oSheet, row);
			row = printBody(oSheet, row);
			oXL.Visible = false;
			oXL.UserControl = true;
			try
			{
				Bitmap bitmap = new Bitmap(Properties.Resources.Logo);
				// The logo is added only when the image file exists under the configured folder,
				// and any error while adding it is ignored.
				if (File.Exists(Cache.RaldeVikCache.getCache().RaldeVikWrapper.FileLocations +
					Cache.RaldeVikCache.getCache().RaldeVikWrapper.subDirectory +
					"\\Logo" + ".jpg"))
				{
					oSheet.Shapes.AddPicture(Cache.RaldeVikCache.getCache().RaldeVikWrapper.FileLocations +
						Cache.RaldeVikCache.getCache().RaldeVikWrapper.subDirectory +
						"\\Logo" + ".jpg", Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoTrue, 5, 5, 60, 60);
				}
			}
			catch{}
			oSheet.get_Range(oSheet.Cells[1, 1], oSheet.Cells[100, 100]).EntireColumn.AutoFit();

			oSheet.Protect("REPORT_PROTECTION_PASSWORD", oSheet.ProtectDrawingObjects, true, oSheet.ProtectScenarios, true,
				Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
				Type.Missing, Type.Missing, Type.Missing, Type.Missing);

			try
			{
				// The Leads folder is created on first use.
				if(!System.IO.Directory.Exists(RaldeVik.Cache.RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + "Leads\\"))
				{
					System.IO.Directory.CreateDirectory(RaldeVik.Cache.RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + "Leads");
				}
				oWB.ExportAsFixedFormat(Excel.XlFixedFormatType.xlTypePDF,
					RaldeVik.Cache.RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + "Leads\\Lead " + leadSet.id.ToString());
				oWB.Close(false, Type.Missing, Type.Missing);
				oXL.Quit();

				// Export or launch failures are swallowed with no message.
				Process.Start(RaldeVik.Cache.RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + "Leads\\Lead " + leadSet.id.ToString() + ".pdf");
			}
			catch(Exception){}
				
		}

		/// <summary>
		/// Writes the header block and returns the next free row. Starting from 1, the lead number
		/// goes in row 2 (merged E to I), the franchise name and location in row 3, and the date in
		/// row 4. A bold border is drawn around A1:I5 and 7 is returned.
		/// </summary>
		private int printHeadings(Excel._Worksheet oSheet, int row)
		{
			row ++;
			int col = 1;
			oSheet.get_Range(oSheet.Cells[row,5], oSheet.Cells[row,9]).MergeCells = true;			
			oSheet.get_Range(oSheet.Cells[row,5], oSheet.Cells[row,9]).HorizontalAlignment =
				Excel.XlHAlign.xlHAlignCenter;
				
			Cache.EmployeeWrapper employeeWrapper = (Cache.EmployeeWrapper)RaldeVik.Cache.RaldeVikCache.getCache().RaldeVikWrapper.Employees[leadSet.allocated_to_employee_id];
			if(employeeWrapper != null)
			{
				string salesRep = employeeWrapper.employee.employee_name;
			}
			oSheet.Cells[row,5] = "Lead: " + leadSet.id.ToString();
			row ++;
			oSheet.get_Range(oSheet.Cells[row,5], oSheet.Cells[row,9]).MergeCells = true;			
			oSheet.get_Range(oSheet.Cells[row,5], oSheet.Cells[row,9]).HorizontalAlignment =
				Excel.XlHAlign.xlHAlignCenter;
			oSheet.get_Range(oSheet.Cells[row,5], oSheet.Cells[row,9]).Font.Italic = true;
			oSheet.Cells[row,5] = RaldeVik.Cache.RaldeVikCache.getCache().RaldeVikWrapper.FranchiseName + " " + RaldeVik.Cache.RaldeVikCache.getCache().RaldeVikWrapper.location;
			row ++;
			oSheet.Cells[row,7] = "Date: ";
			oSheet.Cells[row,8] = DateTime.Today.ToShortDateString();
			row ++;
					
			Excel.Range pageRange = oSheet.get_Range(oSheet.Cells[1, 1], oSheet.Cells[row, 9]);
			pageRange.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin,
				Excel.XlColorIndex.xlColorIndexAutomatic, 1);
				
			pageRange.Font.Bold = true;
			row ++;
			row ++;
			return row;
		}

		/// <summary>
		/// Writes the whole lead as one text block into a single merged cell running from the given
		/// row plus one down to row 40, across columns A to I. Called with 7, it fills A8:I40 and
		/// returns 9.
		/// </summary>
		private int printBody(Excel._Worksheet oSheet, int row)
		{
			int col = 1;
			row ++;
			string body = "";
			Excel.Range range = oSheet.get_Range(oSheet.Cells[row,1], oSheet.Cells[40,9]);
			range.Select();
			range.HorizontalAlignment = Excel.Constants.xlLeft;
			range.Borders.Weight = 2;
			range.Borders.LineStyle = Excel.XlLineStyle.xlContinuous;
			range.MergeCells = true;
			range.Cells.EntireColumn.AutoFit();
			range.HorizontalAlignment = Excel.XlHAlign.xlHAlignLeft;
			range.VerticalAlignment = Excel.XlVAlign.xlVAlignTop;

			string address = "";
			// An empty address box falls back to the stored address and writes it into the box as
			// well.
			if(leadSet != null && tb_address.Text.Length < 1)
			{
				tb_address.Text = leadSet.address;
			}
			address = tb_address.Text;
			body += "\nLead info:\n\n";
			body += "Customer: " + cb_title.Text  + " " + tb_name.Text + " " + tb_surname.Text + "\n\n";
			body += "Tel (H): " + tb_tel_home.Text + " Tel (W): " + tb_tel_work.Text  + " Tel (Cell): " + tb_tel_cell.Text + "\n\n";
			body += "Address: \n\n";
			body += address + "\n\n";
			body += "Type: " + cb_residential_or_commercial.Text + "\n";
			body += "Area to pave: " + cb_area_to_pave.Text + "\n";
			body += "Home type: " + cb_home_type.Text + "\n\n";
			body += "Appointment date: " + dtp_appointment_date.Value.ToString("yyyy-MM-dd") + "\n\n";
			body += "Comments: \n" + tb_comments.Text;
			// Newlines inside the text become line breaks within the one merged cell.
			oSheet.Cells[row++,col++] = body;
			return row;
		}

		/// <summary>
		/// Lists the clients whose surname starts with the typed text, matched with LIKE and
		/// escaped, in a picker form that is given this form.
		/// </summary>
		private void btnsearchsurname_Click(object sender, EventArgs e)
		{
			if(tb_surname.Text != "")
			{
				ArrayList matchingClients = Cache.RaldeVikCache.getCache().connect.retrieveAll(new Client(), "WHERE surname like '" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(tb_surname.Text) + "%'");
				if(matchingClients.Count == 0)
				{
					MessageBox.Show("Not found");
					return;
				}
				RaldeVik.LeadsFolder.Client clientForm = new RaldeVik.LeadsFolder.Client(this);
				clientForm.setclients(matchingClients);
				clientForm.ShowDialog();
			}
		}
		/// <summary>
		/// Public so that other forms can call it. The passed client must be a Client, and it
		/// becomes the shared client, so later saves update it when its id is positive instead of
		/// asking to create a new one.
		/// </summary>
		public void setclient(object clientObject)
		{
			Client clientselected = (Client)clientObject;
			cb_title.Text = clientselected.title;
			tb_name.Text = clientselected.name;
			tb_number.Text = clientselected.number;
			tb_address.Text = clientselected.address;
			tb_complex_name.Text = clientselected.complex;
			tb_email.Text = clientselected.email;
			tb_street.Text = clientselected.street;
			tb_surname.Text = clientselected.surname;
			tb_tel_cell.Text = clientselected.telc;
			tb_tel_home.Text = clientselected.telh;
			tb_tel_work.Text = clientselected.telw;
			tb_vat_number.Text = clientselected.vat;
			cb_home_type.Text = clientselected.home_type;
			cb_street_type.Text = clientselected.residential_commercial;
			cb_suburb.Text = clientselected.area;
			cb_town.Text = clientselected.suburb;
			cb_residential_or_commercial.Text = clientselected.street_type;
            client = clientselected; 
            

		}

        /// <summary>
        /// Colours the panel by the chosen value. Any other value leaves the colour unchanged.
        /// </summary>
        private void cb_street_type_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cb_street_type.Text == "Residential")
            {
                panel2.BackColor = Color.Beige;
            }

            if (cb_street_type.Text == "Commercial")
            {
                panel2.BackColor = Color.LightBlue;
            }
        }

        /// <summary>
        /// Opens the first jobcard linked to this lead id, and does nothing when none is found.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            ArrayList jobcards = Cache.RaldeVikCache.getCache().connect.retrieveAll(new Jobcard(), "WHERE lead = " + leadSet.id.ToString());
            if (jobcards.Count > 0)
            {
                OrderWindow order_window = new OrderWindow((Jobcard)jobcards[0], null, 0, null, false, 0);
                order_window.ShowDialog();
            }
        }

		/// <summary>
		/// Runs once the constructor has finished and the form is first shown, which lets a caller
		/// ask for immediate order creation through setOrderForm.
		/// </summary>
		private void LeadsView_Load(object sender, EventArgs e)
		{
			if(createOrderClick)
			{
				createOrder();
			}
		}

	}
}
