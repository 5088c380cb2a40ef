using System.Windows.Forms;
using System;
namespace RaldeVik.Construction {
    partial class AddEditExtraStock {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private ComboBox cb_supplier;
        private Label label1;
        private TextBox tb_price;
        private CheckBox cb_discontinued;
        private CheckBox cb_can_plcae_order;
        private CheckBox cb_print_on_list;
        private CheckBox cb_unavailable;
        private CheckBox cb_special;
        private Label label3;
        private Label label4;
        private Button btn_save;
        private Button btn_close;
        private RichTextBox tb_comments;
        private Label label5;
        private Label label14;
        private ComboBox cb_labour_rate_type;
        private Label label16;
        private TextBox tb_Rlabour;
        private Label label6;
        private TextBox tb_colour;
        private Label label2;
        private TextBox tb_name;
        private Label label7;
        private CheckBox cbAutoMatic;
        private Label label8;
        private NumericUpDown nudCom;
        private NumericUpDown nudProfitPercent;
        private CheckBox cbIsPetrol;
        private CheckBox cbCartage;
        private CheckBox cbRubble;
        private CheckBox cbProfit;
        private Label label9;
        private CheckBox cbAddOverride;
        private CheckBox cbCart;
        private CheckBox cbAllocatedTo;
        private ComboBox cbAllocated;
        private CheckBox cbSeal;
        private CheckBox cbExtraOther;
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.cb_supplier = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tb_price = new System.Windows.Forms.TextBox();
            this.cb_discontinued = new System.Windows.Forms.CheckBox();
            this.cb_can_plcae_order = new System.Windows.Forms.CheckBox();
            this.cb_print_on_list = new System.Windows.Forms.CheckBox();
            this.cb_unavailable = new System.Windows.Forms.CheckBox();
            this.cb_special = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.btn_save = new System.Windows.Forms.Button();
            this.btn_close = new System.Windows.Forms.Button();
            this.tb_comments = new System.Windows.Forms.RichTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.cb_labour_rate_type = new System.Windows.Forms.ComboBox();
            this.label16 = new System.Windows.Forms.Label();
            this.tb_Rlabour = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.tb_colour = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tb_name = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.cbAutoMatic = new System.Windows.Forms.CheckBox();
            this.label8 = new System.Windows.Forms.Label();
            this.nudCom = new System.Windows.Forms.NumericUpDown();
            this.nudProfitPercent = new System.Windows.Forms.NumericUpDown();
            this.cbIsPetrol = new System.Windows.Forms.CheckBox();
            this.cbCartage = new System.Windows.Forms.CheckBox();
            this.cbRubble = new System.Windows.Forms.CheckBox();
            this.cbProfit = new System.Windows.Forms.CheckBox();
            this.label9 = new System.Windows.Forms.Label();
            this.cbAddOverride = new System.Windows.Forms.CheckBox();
            this.cbCart = new System.Windows.Forms.CheckBox();
            this.cbAllocatedTo = new System.Windows.Forms.CheckBox();
            this.cbAllocated = new System.Windows.Forms.ComboBox();
            this.cbSeal = new System.Windows.Forms.CheckBox();
            this.cbExtraOther = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.nudCom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudProfitPercent)).BeginInit();
            this.SuspendLayout();
            // 
            // cb_supplier
            // 
            this.cb_supplier.FormattingEnabled = true;
            this.cb_supplier.Location = new System.Drawing.Point(67, 31);
            this.cb_supplier.Name = "cb_supplier";
            this.cb_supplier.Size = new System.Drawing.Size(172, 21);
            this.cb_supplier.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 35);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(49, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Supplier:";
            // 
            // tb_price
            // 
            this.tb_price.Location = new System.Drawing.Point(405, 89);
            this.tb_price.Name = "tb_price";
            this.tb_price.Size = new System.Drawing.Size(67, 21);
            this.tb_price.TabIndex = 6;
            // 
            // cb_discontinued
            // 
            this.cb_discontinued.AutoSize = true;
            this.cb_discontinued.Location = new System.Drawing.Point(518, 104);
            this.cb_discontinued.Name = "cb_discontinued";
            this.cb_discontinued.Size = new System.Drawing.Size(87, 17);
            this.cb_discontinued.TabIndex = 15;
            this.cb_discontinued.Text = "Discontinued";
            this.cb_discontinued.UseVisualStyleBackColor = true;
            // 
            // cb_can_plcae_order
            // 
            this.cb_can_plcae_order.AutoSize = true;
            this.cb_can_plcae_order.Location = new System.Drawing.Point(518, 81);
            this.cb_can_plcae_order.Name = "cb_can_plcae_order";
            this.cb_can_plcae_order.Size = new System.Drawing.Size(102, 17);
            this.cb_can_plcae_order.TabIndex = 14;
            this.cb_can_plcae_order.Text = "Can place order";
            this.cb_can_plcae_order.UseVisualStyleBackColor = true;
            // 
            // cb_print_on_list
            // 
            this.cb_print_on_list.AutoSize = true;
            this.cb_print_on_list.Location = new System.Drawing.Point(518, 58);
            this.cb_print_on_list.Name = "cb_print_on_list";
            this.cb_print_on_list.Size = new System.Drawing.Size(79, 17);
            this.cb_print_on_list.TabIndex = 13;
            this.cb_print_on_list.Text = "Print on list";
            this.cb_print_on_list.UseVisualStyleBackColor = true;
            // 
            // cb_unavailable
            // 
            this.cb_unavailable.AutoSize = true;
            this.cb_unavailable.Location = new System.Drawing.Point(518, 35);
            this.cb_unavailable.Name = "cb_unavailable";
            this.cb_unavailable.Size = new System.Drawing.Size(81, 17);
            this.cb_unavailable.TabIndex = 12;
            this.cb_unavailable.Text = "Unavailable";
            this.cb_unavailable.UseVisualStyleBackColor = true;
            // 
            // cb_special
            // 
            this.cb_special.AutoSize = true;
            this.cb_special.Location = new System.Drawing.Point(518, 12);
            this.cb_special.Name = "cb_special";
            this.cb_special.Size = new System.Drawing.Size(59, 17);
            this.cb_special.TabIndex = 11;
            this.cb_special.Text = "Special";
            this.cb_special.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 9);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 13);
            this.label3.TabIndex = 88;
            this.label3.Text = "Stock Code:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(286, 92);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(110, 13);
            this.label4.TabIndex = 89;
            this.label4.Text = "Per m2/Stock price: R";
            // 
            // btn_save
            // 
            this.btn_save.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_save.Location = new System.Drawing.Point(464, 302);
            this.btn_save.Name = "btn_save";
            this.btn_save.Size = new System.Drawing.Size(75, 23);
            this.btn_save.TabIndex = 16;
            this.btn_save.Text = "Save";
            this.btn_save.UseVisualStyleBackColor = true;
            this.btn_save.Click += new System.EventHandler(this.btn_save_Click);
            // 
            // btn_close
            // 
            this.btn_close.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_close.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_close.Location = new System.Drawing.Point(545, 302);
            this.btn_close.Name = "btn_close";
            this.btn_close.Size = new System.Drawing.Size(75, 23);
            this.btn_close.TabIndex = 17;
            this.btn_close.Text = "Close";
            this.btn_close.UseVisualStyleBackColor = true;
            // 
            // tb_comments
            // 
            this.tb_comments.Location = new System.Drawing.Point(67, 119);
            this.tb_comments.Name = "tb_comments";
            this.tb_comments.Size = new System.Drawing.Size(172, 124);
            this.tb_comments.TabIndex = 3;
            this.tb_comments.Text = "";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(0, 122);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(61, 13);
            this.label5.TabIndex = 93;
            this.label5.Text = "Comments:";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(253, 38);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(92, 13);
            this.label14.TabIndex = 95;
            this.label14.Text = "Labour rate type:";
            // 
            // cb_labour_rate_type
            // 
            this.cb_labour_rate_type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_labour_rate_type.FormattingEnabled = true;
            this.cb_labour_rate_type.Location = new System.Drawing.Point(351, 35);
            this.cb_labour_rate_type.Name = "cb_labour_rate_type";
            this.cb_labour_rate_type.Size = new System.Drawing.Size(121, 21);
            this.cb_labour_rate_type.Sorted = true;
            this.cb_labour_rate_type.TabIndex = 4;
            this.cb_labour_rate_type.SelectedIndexChanged += new System.EventHandler(this.cb_labour_rate_type_SelectedIndexChanged);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(346, 65);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(50, 13);
            this.label16.TabIndex = 97;
            this.label16.Text = "Labour R";
            // 
            // tb_Rlabour
            // 
            this.tb_Rlabour.Location = new System.Drawing.Point(405, 62);
            this.tb_Rlabour.Name = "tb_Rlabour";
            this.tb_Rlabour.Size = new System.Drawing.Size(67, 21);
            this.tb_Rlabour.TabIndex = 5;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(19, 61);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(42, 13);
            this.label6.TabIndex = 99;
            this.label6.Text = "Colour:";
            // 
            // tb_colour
            // 
            this.tb_colour.Location = new System.Drawing.Point(67, 58);
            this.tb_colour.Name = "tb_colour";
            this.tb_colour.Size = new System.Drawing.Size(172, 21);
            this.tb_colour.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(23, 88);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(38, 13);
            this.label2.TabIndex = 101;
            this.label2.Text = "Name:";
            // 
            // tb_name
            // 
            this.tb_name.Location = new System.Drawing.Point(67, 85);
            this.tb_name.Name = "tb_name";
            this.tb_name.Size = new System.Drawing.Size(172, 21);
            this.tb_name.TabIndex = 2;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(345, 118);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(51, 13);
            this.label7.TabIndex = 103;
            this.label7.Text = "Profit %:";
            // 
            // cbAutoMatic
            // 
            this.cbAutoMatic.AutoSize = true;
            this.cbAutoMatic.Location = new System.Drawing.Point(325, 185);
            this.cbAutoMatic.Name = "cbAutoMatic";
            this.cbAutoMatic.Size = new System.Drawing.Size(74, 17);
            this.cbAutoMatic.TabIndex = 10;
            this.cbAutoMatic.Text = "Automatic";
            this.cbAutoMatic.UseVisualStyleBackColor = true;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(279, 145);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(117, 13);
            this.label8.TabIndex = 105;
            this.label8.Text = "Commision % of profit:";
            // 
            // nudCom
            // 
            this.nudCom.Location = new System.Drawing.Point(405, 143);
            this.nudCom.Name = "nudCom";
            this.nudCom.Size = new System.Drawing.Size(67, 21);
            this.nudCom.TabIndex = 8;
            this.nudCom.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nudCom.Enter += new System.EventHandler(this.nudCom_Enter);
            // 
            // nudProfitPercent
            // 
            this.nudProfitPercent.Location = new System.Drawing.Point(405, 116);
            this.nudProfitPercent.Name = "nudProfitPercent";
            this.nudProfitPercent.Size = new System.Drawing.Size(67, 21);
            this.nudProfitPercent.TabIndex = 7;
            this.nudProfitPercent.Value = new decimal(new int[] {
            25,
            0,
            0,
            0});
            this.nudProfitPercent.Enter += new System.EventHandler(this.nudProfitPercent_Enter);
            // 
            // cbIsPetrol
            // 
            this.cbIsPetrol.AutoSize = true;
            this.cbIsPetrol.Location = new System.Drawing.Point(256, 185);
            this.cbIsPetrol.Name = "cbIsPetrol";
            this.cbIsPetrol.Size = new System.Drawing.Size(54, 17);
            this.cbIsPetrol.TabIndex = 9;
            this.cbIsPetrol.Text = "Petrol";
            this.cbIsPetrol.UseVisualStyleBackColor = true;
            // 
            // cbCartage
            // 
            this.cbCartage.AutoSize = true;
            this.cbCartage.Location = new System.Drawing.Point(256, 206);
            this.cbCartage.Name = "cbCartage";
            this.cbCartage.Size = new System.Drawing.Size(65, 17);
            this.cbCartage.TabIndex = 106;
            this.cbCartage.Text = "Cartage";
            this.cbCartage.UseVisualStyleBackColor = true;
            // 
            // cbRubble
            // 
            this.cbRubble.AutoSize = true;
            this.cbRubble.Location = new System.Drawing.Point(325, 206);
            this.cbRubble.Name = "cbRubble";
            this.cbRubble.Size = new System.Drawing.Size(111, 17);
            this.cbRubble.TabIndex = 107;
            this.cbRubble.Text = "Order one by one";
            this.cbRubble.UseVisualStyleBackColor = true;
            // 
            // cbProfit
            // 
            this.cbProfit.AutoSize = true;
            this.cbProfit.Location = new System.Drawing.Point(256, 229);
            this.cbProfit.Name = "cbProfit";
            this.cbProfit.Size = new System.Drawing.Size(75, 17);
            this.cbProfit.TabIndex = 108;
            this.cbProfit.Text = "Profit only";
            this.cbProfit.UseVisualStyleBackColor = true;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(483, 138);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(128, 26);
            this.label9.TabIndex = 109;
            this.label9.Text = "** Overide % of profit**\r\n           Set in setup ";
            this.label9.Visible = false;
            // 
            // cbAddOverride
            // 
            this.cbAddOverride.AutoSize = true;
            this.cbAddOverride.Location = new System.Drawing.Point(325, 229);
            this.cbAddOverride.Name = "cbAddOverride";
            this.cbAddOverride.Size = new System.Drawing.Size(116, 17);
            this.cbAddOverride.TabIndex = 110;
            this.cbAddOverride.Text = "Include Overide %";
            this.cbAddOverride.UseVisualStyleBackColor = true;
            this.cbAddOverride.Visible = false;
            // 
            // cbCart
            // 
            this.cbCart.AutoSize = true;
            this.cbCart.Location = new System.Drawing.Point(442, 208);
            this.cbCart.Name = "cbCart";
            this.cbCart.Size = new System.Drawing.Size(122, 17);
            this.cbCart.TabIndex = 111;
            this.cbCart.Text = "Cartage Incl Comms";
            this.cbCart.UseVisualStyleBackColor = true;
            // 
            // cbAllocatedTo
            // 
            this.cbAllocatedTo.AutoSize = true;
            this.cbAllocatedTo.Location = new System.Drawing.Point(256, 256);
            this.cbAllocatedTo.Name = "cbAllocatedTo";
            this.cbAllocatedTo.Size = new System.Drawing.Size(159, 17);
            this.cbAllocatedTo.TabIndex = 112;
            this.cbAllocatedTo.Text = "Labour seperately allocated";
            this.cbAllocatedTo.UseVisualStyleBackColor = true;
            // 
            // cbAllocated
            // 
            this.cbAllocated.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAllocated.FormattingEnabled = true;
            this.cbAllocated.Location = new System.Drawing.Point(418, 252);
            this.cbAllocated.Name = "cbAllocated";
            this.cbAllocated.Size = new System.Drawing.Size(121, 21);
            this.cbAllocated.Sorted = true;
            this.cbAllocated.TabIndex = 113;
            // 
            // cbSeal
            // 
            this.cbSeal.AutoSize = true;
            this.cbSeal.Location = new System.Drawing.Point(442, 185);
            this.cbSeal.Name = "cbSeal";
            this.cbSeal.Size = new System.Drawing.Size(75, 17);
            this.cbSeal.TabIndex = 114;
            this.cbSeal.Text = "Seal Stock";
            this.cbSeal.UseVisualStyleBackColor = true;
            // 
            // cbExtraOther
            // 
            this.cbExtraOther.AutoSize = true;
            this.cbExtraOther.Location = new System.Drawing.Point(442, 231);
            this.cbExtraOther.Name = "cbExtraOther";
            this.cbExtraOther.Size = new System.Drawing.Size(93, 17);
            this.cbExtraOther.TabIndex = 115;
            this.cbExtraOther.Text = "Change Name";
            this.cbExtraOther.UseVisualStyleBackColor = true;
            // 
            // AddEditExtraStock
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_close;
            this.ClientSize = new System.Drawing.Size(632, 331);
            this.Controls.Add(this.cbExtraOther);
            this.Controls.Add(this.cbSeal);
            this.Controls.Add(this.cbAllocated);
            this.Controls.Add(this.cbAllocatedTo);
            this.Controls.Add(this.cbCart);
            this.Controls.Add(this.cbAddOverride);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.cbProfit);
            this.Controls.Add(this.cbRubble);
            this.Controls.Add(this.cbCartage);
            this.Controls.Add(this.cbIsPetrol);
            this.Controls.Add(this.nudProfitPercent);
            this.Controls.Add(this.nudCom);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.cbAutoMatic);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tb_name);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.tb_colour);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.tb_Rlabour);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.cb_labour_rate_type);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.tb_comments);
            this.Controls.Add(this.btn_close);
            this.Controls.Add(this.btn_save);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cb_discontinued);
            this.Controls.Add(this.cb_can_plcae_order);
            this.Controls.Add(this.cb_print_on_list);
            this.Controls.Add(this.cb_unavailable);
            this.Controls.Add(this.cb_special);
            this.Controls.Add(this.tb_price);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cb_supplier);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "AddEditExtraStock";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Extra Stock";
            ((System.ComponentModel.ISupportInitialize)(this.nudCom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudProfitPercent)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
