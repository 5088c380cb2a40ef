namespace RaldeVik.LeadsFolder
{
    partial class LeadCounseling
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
            this.cbNonlead = new System.Windows.Forms.CheckBox();
            this.button1 = new System.Windows.Forms.Button();
            this.cbCouldNotSell = new System.Windows.Forms.CheckBox();
            this.label17 = new System.Windows.Forms.Label();
            this.tb_comment = new System.Windows.Forms.TextBox();
            this.tb_comments = new System.Windows.Forms.RichTextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.dtp_appointment_date = new System.Windows.Forms.DateTimePicker();
            this.label15 = new System.Windows.Forms.Label();
            this.cb_allocated_to = new System.Windows.Forms.ComboBox();
            this.lbl_lead_number = new System.Windows.Forms.Label();
            this.lbl_loaded_by = new System.Windows.Forms.Label();
            this.btnSave = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblCLientName = new System.Windows.Forms.Label();
            this.lblSuburb = new System.Windows.Forms.Label();
            this.btn_createOrder = new System.Windows.Forms.Button();
            this.btn_add_comment = new System.Windows.Forms.Button();
            this.btnFollowUp = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbNonlead
            // 
            this.cbNonlead.AutoSize = true;
            this.cbNonlead.Location = new System.Drawing.Point(16, 34);
            this.cbNonlead.Name = "cbNonlead";
            this.cbNonlead.Size = new System.Drawing.Size(73, 17);
            this.cbNonlead.TabIndex = 70;
            this.cbNonlead.Text = "Non Lead";
            this.cbNonlead.UseVisualStyleBackColor = true;
            // 
            // button1
            // 
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.Location = new System.Drawing.Point(229, 57);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(139, 40);
            this.button1.TabIndex = 69;
            this.button1.Text = "View Order";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // cbCouldNotSell
            // 
            this.cbCouldNotSell.AutoSize = true;
            this.cbCouldNotSell.Location = new System.Drawing.Point(16, 15);
            this.cbCouldNotSell.Name = "cbCouldNotSell";
            this.cbCouldNotSell.Size = new System.Drawing.Size(89, 17);
            this.cbCouldNotSell.TabIndex = 68;
            this.cbCouldNotSell.Text = "Could not sell";
            this.cbCouldNotSell.UseVisualStyleBackColor = true;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(44, 136);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(59, 13);
            this.label17.TabIndex = 65;
            this.label17.Text = "Comments:";
            // 
            // tb_comment
            // 
            this.tb_comment.Location = new System.Drawing.Point(109, 133);
            this.tb_comment.Name = "tb_comment";
            this.tb_comment.Size = new System.Drawing.Size(200, 20);
            this.tb_comment.TabIndex = 60;
            // 
            // tb_comments
            // 
            this.tb_comments.Location = new System.Drawing.Point(12, 160);
            this.tb_comments.Name = "tb_comments";
            this.tb_comments.ReadOnly = true;
            this.tb_comments.Size = new System.Drawing.Size(356, 58);
            this.tb_comments.TabIndex = 64;
            this.tb_comments.Text = "";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(9, 11);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(95, 13);
            this.label16.TabIndex = 63;
            this.label16.Text = "Appointment Date:";
            // 
            // dtp_appointment_date
            // 
            this.dtp_appointment_date.Location = new System.Drawing.Point(109, 5);
            this.dtp_appointment_date.Name = "dtp_appointment_date";
            this.dtp_appointment_date.Size = new System.Drawing.Size(106, 20);
            this.dtp_appointment_date.TabIndex = 58;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(38, 34);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(66, 13);
            this.label15.TabIndex = 62;
            this.label15.Text = "Allocated to:";
            // 
            // cb_allocated_to
            // 
            this.cb_allocated_to.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_allocated_to.FormattingEnabled = true;
            this.cb_allocated_to.Location = new System.Drawing.Point(109, 31);
            this.cb_allocated_to.Name = "cb_allocated_to";
            this.cb_allocated_to.Size = new System.Drawing.Size(103, 21);
            this.cb_allocated_to.TabIndex = 59;
            // 
            // lbl_lead_number
            // 
            this.lbl_lead_number.AutoSize = true;
            this.lbl_lead_number.Location = new System.Drawing.Point(32, 221);
            this.lbl_lead_number.Name = "lbl_lead_number";
            this.lbl_lead_number.Size = new System.Drawing.Size(44, 13);
            this.lbl_lead_number.TabIndex = 72;
            this.lbl_lead_number.Text = "Lead #:";
            // 
            // lbl_loaded_by
            // 
            this.lbl_loaded_by.AutoSize = true;
            this.lbl_loaded_by.Location = new System.Drawing.Point(16, 234);
            this.lbl_loaded_by.Name = "lbl_loaded_by";
            this.lbl_loaded_by.Size = new System.Drawing.Size(60, 13);
            this.lbl_loaded_by.TabIndex = 71;
            this.lbl_loaded_by.Text = "Loaded by:";
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(142, 23);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(50, 23);
            this.btnSave.TabIndex = 73;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F);
            this.label1.Location = new System.Drawing.Point(113, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(23, 31);
            this.label1.TabIndex = 74;
            this.label1.Text = "}";
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.cbCouldNotSell);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.cbNonlead);
            this.panel1.Controls.Add(this.btnSave);
            this.panel1.Location = new System.Drawing.Point(12, 57);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(200, 69);
            this.panel1.TabIndex = 75;
            // 
            // lblCLientName
            // 
            this.lblCLientName.AutoSize = true;
            this.lblCLientName.Location = new System.Drawing.Point(9, 247);
            this.lblCLientName.Name = "lblCLientName";
            this.lblCLientName.Size = new System.Drawing.Size(65, 13);
            this.lblCLientName.TabIndex = 71;
            this.lblCLientName.Text = "Client name:";
            // 
            // lblSuburb
            // 
            this.lblSuburb.AutoSize = true;
            this.lblSuburb.Location = new System.Drawing.Point(32, 260);
            this.lblSuburb.Name = "lblSuburb";
            this.lblSuburb.Size = new System.Drawing.Size(44, 13);
            this.lblSuburb.TabIndex = 71;
            this.lblSuburb.Text = "Suburb:";
            // 
            // btn_createOrder
            // 
            this.btn_createOrder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_createOrder.Image = global::RaldeVik.Properties.Resources.order_149;
            this.btn_createOrder.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_createOrder.Location = new System.Drawing.Point(229, 5);
            this.btn_createOrder.Name = "btn_createOrder";
            this.btn_createOrder.Size = new System.Drawing.Size(139, 47);
            this.btn_createOrder.TabIndex = 66;
            this.btn_createOrder.Text = "Create Order";
            this.btn_createOrder.UseVisualStyleBackColor = true;
            this.btn_createOrder.Click += new System.EventHandler(this.btn_createOrder_Click);
            // 
            // btn_add_comment
            // 
            this.btn_add_comment.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_add_comment.Image = global::RaldeVik.Properties.Resources.add;
            this.btn_add_comment.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_add_comment.Location = new System.Drawing.Point(315, 133);
            this.btn_add_comment.Name = "btn_add_comment";
            this.btn_add_comment.Size = new System.Drawing.Size(53, 23);
            this.btn_add_comment.TabIndex = 61;
            this.btn_add_comment.Text = "Add";
            this.btn_add_comment.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btn_add_comment.UseVisualStyleBackColor = true;
            this.btn_add_comment.Click += new System.EventHandler(this.btn_add_comment_Click);
            // 
            // btnFollowUp
            // 
            this.btnFollowUp.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.btnFollowUp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFollowUp.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.btnFollowUp.Location = new System.Drawing.Point(229, 103);
            this.btnFollowUp.Name = "btnFollowUp";
            this.btnFollowUp.Size = new System.Drawing.Size(139, 24);
            this.btnFollowUp.TabIndex = 73;
            this.btnFollowUp.Text = "Follow Up";
            this.btnFollowUp.UseVisualStyleBackColor = false;
            this.btnFollowUp.Click += new System.EventHandler(this.btnFollowUp_Click);
            // 
            // LeadCounseling
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lbl_lead_number);
            this.Controls.Add(this.lblSuburb);
            this.Controls.Add(this.btnFollowUp);
            this.Controls.Add(this.lblCLientName);
            this.Controls.Add(this.lbl_loaded_by);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.tb_comment);
            this.Controls.Add(this.tb_comments);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.dtp_appointment_date);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.cb_allocated_to);
            this.Controls.Add(this.btn_createOrder);
            this.Controls.Add(this.btn_add_comment);
            this.Name = "LeadCounseling";
            this.Size = new System.Drawing.Size(379, 284);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox cbNonlead;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.CheckBox cbCouldNotSell;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox tb_comment;
        private System.Windows.Forms.RichTextBox tb_comments;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.DateTimePicker dtp_appointment_date;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.ComboBox cb_allocated_to;
        private System.Windows.Forms.Button btn_createOrder;
        private System.Windows.Forms.Button btn_add_comment;
        private System.Windows.Forms.Label lbl_lead_number;
        private System.Windows.Forms.Label lbl_loaded_by;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblCLientName;
        private System.Windows.Forms.Label lblSuburb;
        private System.Windows.Forms.Button btnFollowUp;
    }
}
