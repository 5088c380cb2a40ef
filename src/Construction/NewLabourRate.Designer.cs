namespace RaldeVik.Construction
{
    partial class NewLabourRate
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btn_close = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.btn_save_new_labour = new System.Windows.Forms.Button();
            this.tb_labour_name = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.tb_labour_rate_rands = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.tb_labour_rate_comm_rands = new System.Windows.Forms.TextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btn_close
            // 
            this.btn_close.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_close.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_close.Location = new System.Drawing.Point(204, 102);
            this.btn_close.Name = "btn_close";
            this.btn_close.Size = new System.Drawing.Size(75, 23);
            this.btn_close.TabIndex = 16;
            this.btn_close.Text = "Close";
            this.btn_close.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 15);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(38, 13);
            this.label2.TabIndex = 15;
            this.label2.Text = "Name:";
            // 
            // btn_save_new_labour
            // 
            this.btn_save_new_labour.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_save_new_labour.Location = new System.Drawing.Point(123, 102);
            this.btn_save_new_labour.Name = "btn_save_new_labour";
            this.btn_save_new_labour.Size = new System.Drawing.Size(75, 23);
            this.btn_save_new_labour.TabIndex = 13;
            this.btn_save_new_labour.Text = "Save";
            this.btn_save_new_labour.UseVisualStyleBackColor = true;
            this.btn_save_new_labour.Click += new System.EventHandler(this.btn_save_new_labour_Click);
            // 
            // tb_labour_name
            // 
            this.tb_labour_name.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tb_labour_name.Location = new System.Drawing.Point(56, 12);
            this.tb_labour_name.Name = "tb_labour_name";
            this.tb_labour_name.Size = new System.Drawing.Size(216, 21);
            this.tb_labour_name.TabIndex = 14;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(169, 45);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(66, 13);
            this.label9.TabIndex = 31;
            this.label9.Text = "Rate per m2";
            // 
            // tb_labour_rate_rands
            // 
            this.tb_labour_rate_rands.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tb_labour_rate_rands.Location = new System.Drawing.Point(83, 42);
            this.tb_labour_rate_rands.Name = "tb_labour_rate_rands";
            this.tb_labour_rate_rands.Size = new System.Drawing.Size(80, 21);
            this.tb_labour_rate_rands.TabIndex = 29;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 47);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 13);
            this.label1.TabIndex = 32;
            this.label1.Text = "Res Rate: R";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(169, 72);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(66, 13);
            this.label3.TabIndex = 34;
            this.label3.Text = "Rate per m2";
            // 
            // tb_labour_rate_comm_rands
            // 
            this.tb_labour_rate_comm_rands.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tb_labour_rate_comm_rands.Location = new System.Drawing.Point(83, 69);
            this.tb_labour_rate_comm_rands.Name = "tb_labour_rate_comm_rands";
            this.tb_labour_rate_comm_rands.Size = new System.Drawing.Size(80, 21);
            this.tb_labour_rate_comm_rands.TabIndex = 33;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(9, 72);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(68, 13);
            this.label29.TabIndex = 35;
            this.label29.Text = "Com Rate: R";
            // 
            // NewLabourRate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_close;
            this.ClientSize = new System.Drawing.Size(284, 137);
            this.Controls.Add(this.label29);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.tb_labour_rate_comm_rands);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.tb_labour_rate_rands);
            this.Controls.Add(this.btn_close);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btn_save_new_labour);
            this.Controls.Add(this.tb_labour_name);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "NewLabourRate";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "NewLabourRate";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btn_close;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btn_save_new_labour;
        private System.Windows.Forms.TextBox tb_labour_name;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox tb_labour_rate_rands;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tb_labour_rate_comm_rands;
        private System.Windows.Forms.Label label29;
    }
}
