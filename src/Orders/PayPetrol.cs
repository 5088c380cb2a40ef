/*
 * Builds a petrol payment report for one sales rep chosen in a combo box and saves it as a PDF.
 * When the View button is clicked, createReport opens a hidden Excel workbook and calls
 * printHeadings, printBody and printFooter in that order, passing along the row cursor each
 * returns. printBody reads the rep's unpaid job cards and their jobs from the database, writes the
 * amounts and marks each listed card as paid. printFooter writes the total that printBody
 * accumulated in PetrolTotal. The sheet is then protected, exported to a per-rep folder and
 * opened.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;
using System.Reflection;
using RaldeVik.Cache;
using RaldeVik.Objects;
using Microsoft.Office.Core;
using MySql.Data.MySqlClient;

namespace RaldeVik.Orders
{
    public class PayPetrol : Form
    {

        /// <summary>
        /// Running sum of the petrol amounts written by printBody; printFooter prints it and resets
        /// it to zero, so a second report from the same form starts from zero.
        /// </summary>
        double PetrolTotal;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;

        public PayPetrol()
        {
            InitializeComponent();

            // The combo items come from the employee list; printBody casts the selected item to
            // ComboBoxItem, while headings and folder names use the combo's displayed text.
            comboBox1.Items.AddRange(RaldeVikCache.getCache().RaldeVikWrapper.getAllEmployeesCB());
        }

        private void button1_Click(object sender, EventArgs e)
        {
            createReport();
        }

        private void createReport()
        {
            Excel.Application oXL = new Excel.ApplicationClass();
            Excel._Workbook oWB = oXL.Workbooks.Add(Missing.Value);
            Excel._Worksheet oSheet = (Excel._Worksheet)oWB.ActiveSheet;

            int row = 1;

            // Each print step returns the last row it used, and the next step starts one row below
            // it.
            row = printHeadings(oSheet, row);

            row = printBody(oSheet, row);

            printFooter(oSheet, row);

            oXL.Visible = false;
            oXL.UserControl = true;

            try
            {
                new Bitmap(Properties.Resources.Logo);

                // The logo is added only if the file exists, at 5,5 with a 60-point square; any
                // failure here is ignored and the report continues without it.
                if (File.Exists(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + RaldeVikCache.getCache().RaldeVikWrapper.subDirectory + "\\Logo.jpg"))
                {
                    oSheet.Shapes.AddPicture(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + RaldeVikCache.getCache().RaldeVikWrapper.subDirectory + "\\Logo.jpg", MsoTriState.msoFalse, MsoTriState.msoTrue, 5, 5, 60, 60);
                }
            }
            catch
            {
            }

            // Autofits the first 100 columns after all text is written, so widths follow the final
            // content.
            oSheet.get_Range(oSheet.Cells[1, 1], oSheet.Cells[100, 100]).EntireColumn.AutoFit();

            // Protection is applied before export, so the PDF shows the finished, locked layout.
            oSheet.Protect("SHEET_PROTECTION_PASSWORD", oSheet.ProtectDrawingObjects, true, oSheet.ProtectScenarios, true);

            try
            {
                if (!Directory.Exists(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + "salesRepInvoices\\"))
                {
                    Directory.CreateDirectory(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + "salesRepInvoices");
                }

                // Each rep gets a subfolder named from the combo text under salesRepInvoices,
                // created on demand.
                if (!Directory.Exists(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + "salesRepInvoices\\" + comboBox1.Text))
                {
                    Directory.CreateDirectory(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + "salesRepInvoices\\" + comboBox1.Text);
                }

                // The file name is PetrolPaid followed by today's date as yyyyMMdd, so a second
                // run on the same day targets the same name.
                oWB.ExportAsFixedFormat(Excel.XlFixedFormatType.xlTypePDF, RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + "salesRepInvoices\\" + comboBox1.Text + "//PetrolPaid" + DateTime.Now.ToString("yyyyMMdd"));

                // The workbook is closed without saving; the PDF is the only output kept.
                oWB.Close(false, Type.Missing, Type.Missing);
                oXL.Quit();

                try
                {
                    // Opens the exported PDF with its default handler; failure to open is ignored
                    // because the file is already saved.
                    System.Diagnostics.Process.Start(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + "salesRepInvoices\\" + comboBox1.Text + "//PetrolPaid" + DateTime.Now.ToString("yyyyMMdd") + ".pdf");
                }
                catch
                {
                }
            }
            catch (Exception ex)
            {
                // Any failure while creating folders or exporting ends up here. The job cards were
                // already marked paid in printBody, so this message does not undo that.
                MessageBox.Show(this, "The petrol report could not be saved: " + ex.Message, "Print Petrol", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Starting from row 1, writes the title on row 2, the franchise name on row 3 and the date
        /// on row 4. Rows 1 to 5 are boxed and bolded, row 6 stays blank, and row 7 gets a bordered
        /// band across columns 1 to 10 with no text. Returns 7.
        /// </summary>
        private int printHeadings(Excel._Worksheet oSheet, int row)
        {
            row++;

            int col = 1;

            oSheet.get_Range(oSheet.Cells[row, 5], oSheet.Cells[row, 10]).MergeCells = true;
            oSheet.get_Range(oSheet.Cells[row, 5], oSheet.Cells[row, 10]).HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
            oSheet.Cells[row, 5] = "Petrol " + comboBox1.Text;

            row++;
            oSheet.get_Range(oSheet.Cells[row, 5], oSheet.Cells[row, 10]).MergeCells = true;
            oSheet.get_Range(oSheet.Cells[row, 5], oSheet.Cells[row, 10]).HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
            oSheet.get_Range(oSheet.Cells[row, 5], oSheet.Cells[row, 10]).Font.Italic = true;
            oSheet.Cells[row, 5] = RaldeVikCache.getCache().RaldeVikWrapper.FranchiseName;

            row++;
            oSheet.Cells[row, 7] = "Date: ";
            oSheet.Cells[row, 8] = DateTime.Today.ToShortDateString();

            row++;
            var borderedRange = oSheet.get_Range(oSheet.Cells[1, 1], oSheet.Cells[row, 10]);
            borderedRange.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic);
            borderedRange.Font.Bold = true;

            row++;

            row++;
            int e = col;
            var rngInvoices = oSheet.get_Range(oSheet.Cells[row, e], oSheet.Cells[row, 10]);

            rngInvoices.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic);
            oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[1, 10]).EntireColumn.AutoFit();
            rngInvoices.Font.Bold = true;
            rngInvoices.Select();
            rngInvoices.HorizontalAlignment = Excel.Constants.xlLeft;
            rngInvoices.Borders.Weight = 2;
            rngInvoices.Borders.LineStyle = Excel.Constants.xlSolid;
            rngInvoices.Cells.EntireColumn.AutoFit();

            // col starts at 1, so it drops to 0 here and is reset to 1 below. r12 therefore covers
            // only the first cell of the band row.
            col--;

            oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[1, 10]).EntireColumn.AutoFit();

            if (col == 0)
                col = 1;

            Excel.Range r12 = oSheet.get_Range(oSheet.Cells[row, e++], oSheet.Cells[row, col]);

            r12.Font.Bold = true;
            r12.Font.Bold = true;
            r12.Borders[Excel.XlBordersIndex.xlEdgeBottom].LineStyle = Excel.XlLineStyle.xlContinuous;
            r12.Borders[Excel.XlBordersIndex.xlEdgeBottom].Weight = Excel.XlBorderWeight.xlMedium;

            return row;
        }

        /// <summary>
        /// Begins one row below the heading band. If no rep is selected, nothing is written, but
        /// the border step below still runs.
        /// </summary>
        private int printBody(Excel._Worksheet oSheet, int row)
        {
            row++;

            int firstRow = row;
            int col = 1;

            ComboBoxItem selected = (ComboBoxItem)comboBox1.SelectedItem;

            if (selected != null)
            {
                // Only job cards that are not deleted and not yet petrol-paid, and that are
                // allocated to the selected rep, are read. The rep name is escaped before it is
                // placed in the query.
                var jobcards = RaldeVikCache.getCache().connect.retrieveAll(new Jobcard(), "WHERE deleted = 'no' AND petrol_paid = 0 AND allocated_to = '" + MySqlHelper.EscapeString(selected.text ?? "") + "'");

                if (jobcards.Count > 0)
                {
                    foreach (Jobcard card in jobcards)
                    {
                        var jobs = RaldeVikCache.getCache().connect.retrieveAll(new Jobs(), "WHERE `order` = '" + card.id + "' AND deleted = 'no' AND petrol_amount != 0");

                        bool success = false;

                        foreach (Jobs job in jobs)
                        {
                            // A job is skipped when both the deposit and the payment made are at
                            // most its petrol amount. For example, with a petrol amount of 150, a
                            // deposit of 100 and a payment of 0, the job is skipped. A deposit of
                            // 200 lists it.
                            if (card.deposit <= job.petrol_amount
                                && card.payment_made <= job.petrol_amount)
                            {
                                continue;
                            }

                            // Column 1 holds the region prefix joined to the card id, and column 2
                            // holds the amount prefixed with R.
                            oSheet.Cells[row, 1] = RaldeVikCache.getCache().RaldeVikWrapper.glob.region + "" + card.id;
                            oSheet.Cells[row, 2] = "R" + job.petrol_amount;

                            PetrolTotal += job.petrol_amount;

                            success = true;

                            row++;
                        }

                        // A card is saved as paid, with today's date, only if at least one of its
                        // jobs was listed. Cards with no listed job stay unpaid for a later run.
                        if (true == success)
                        {
                            card.petrol_paid = 1;
                            card.petrol_paid_date = DateTime.Now.ToString("yyyy-MM-dd");

                            RaldeVikCache.getCache().connect.save(card);
                        }
                    }
                }
            }

            // Borders columns 1 to 3 from the first body row through the returned row, which is
            // one past the last listed job.
            var rng23 = oSheet.get_Range(oSheet.Cells[firstRow, col], oSheet.Cells[row, col + 2]);
            rng23.Select();
            rng23.HorizontalAlignment = Excel.Constants.xlLeft;
            rng23.Borders.Weight = 2;
            rng23.Borders.LineStyle = Excel.Constants.xlSolid;

            return row;
        }

        private void printFooter(Excel._Worksheet oSheet, int row)
        {
            // Skips a row past the one printBody returned, leaving a blank line before the total.
            row++;

            oSheet.Cells[row, 1] = "TOTAL:";
            oSheet.Cells[row, 2] = "R" + PetrolTotal.ToString();

            // The reset must follow the write above, or the next report would add to this total.
            PetrolTotal = 0;

            ((Excel.Range)oSheet.Cells[row, 2]).Borders[Excel.XlBordersIndex.xlEdgeBottom].LineStyle = Excel.XlLineStyle.xlDouble;
            ((Excel.Range)oSheet.Cells[row, 2]).Borders[Excel.XlBordersIndex.xlEdgeBottom].Weight = Excel.XlBorderWeight.xlThin;

            ((Excel.Range)oSheet.Cells[row, 1]).Font.Bold = true;

            return;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// button2 returns Cancel and is set as the form's CancelButton, so Escape closes the form
        /// as well.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PayPetrol));
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackgroundImage = global::RaldeVik.Properties.Resources._1364918610_gas_station;
            this.panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel1.Location = new System.Drawing.Point(13, 13);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(34, 30);
            this.panel1.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(64, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(86, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Select sales rep:";
            // 
            // comboBox1
            // 
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(155, 10);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(255, 21);
            this.comboBox1.TabIndex = 2;
            // 
            // button1
            // 
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.Location = new System.Drawing.Point(254, 37);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 3;
            this.button1.Text = "View";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button2.Location = new System.Drawing.Point(335, 37);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 4;
            this.button2.Text = "Close";
            this.button2.UseVisualStyleBackColor = true;
            // 
            // PayPetrol
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button2;
            this.ClientSize = new System.Drawing.Size(438, 73);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PayPetrol";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Print Petrol";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
