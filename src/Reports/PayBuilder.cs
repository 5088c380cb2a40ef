/*
 * Lets the user pick a builder and builds an Excel worksheet of that builder's uninvoiced job
 * cards, showing quantity, labour and sand deductions, then either saves it as a PDF and opens it
 * or, if nothing matched, offers to show it in Excel. button1_Click resets the shared state and
 * calls createReport, which runs printHeadings, printBody and printFooter in that order. Each of
 * these takes a starting row and returns the next free row. printBody adds to builderTotal and
 * sets saveReport, and createReport reads saveReport only after the footer is written to choose
 * between its two endings.
 */
using RaldeVik.Cache;
using RaldeVik.Orders;
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;
using Microsoft.Office.Core;
using Button = System.Windows.Forms.Button;
using Label = System.Windows.Forms.Label;
using Point = System.Drawing.Point;

namespace RaldeVik.Reports
{
    public class PayBuilder : Form
    {
        // Fields
        private double builderTotal;
        private IContainer components;
        private Button button2;
        private Button button1;
        private ComboBox comboBox1;
        private Label label1;
        /// <summary>
        /// Read by createReport only after printBody has run, so it must be cleared before every
        /// report, because the form keeps its fields between clicks.
        /// </summary>
        private bool saveReport;


        public PayBuilder()
        {
            this.InitializeComponent();
            // printBody casts the selected item to ComboBoxItem, so the cache is expected to
            // supply items of that type.
            this.comboBox1.Items.AddRange(RaldeVikCache.getCache().RaldeVikWrapper.getBuilderEmployeesCB());
        }

        private void button2_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Both fields carry over from the previous click, so they are cleared here before a
            // new report starts.
            this.saveReport = false;
            this.builderTotal = 0.0;
            this.createReport();
        }
        private void createReport()
        {
            // Each click starts its own Excel instance with a new workbook and writes to that
            // workbook's active sheet.
            Microsoft.Office.Interop.Excel.Application excelApp = new ApplicationClass();
            _Workbook workbook = excelApp.Workbooks.Add(Missing.Value);
            _Worksheet oSheet = (_Worksheet)workbook.ActiveSheet;
            // printHeadings increments the row before writing anything, so the title lands on row
            // 2.
            int firstRow = 1;
            try
            {
                // Zoom is turned off so that the fit settings take effect: one page wide and at
                // most 20 pages tall. Any error here is ignored and the report is still built.
                oSheet.PageSetup.Zoom = false;
                oSheet.PageSetup.FitToPagesWide = 1;
                oSheet.PageSetup.FitToPagesTall = 20;
            }
            catch (Exception ex)
            {
            }
            // The rows are chained: the row returned by each print method is where the next one
            // starts writing.
            int bodyRow = this.printHeadings(oSheet, firstRow);
            int footerRow = this.printBody(oSheet, bodyRow);
            this.printFooter(oSheet, footerRow);
            // Excel stays hidden until the code below decides whether the user will see the
            // workbook.
            excelApp.Visible = false;
            excelApp.UserControl = true;
            if (!this.saveReport)
            {
                // This branch runs only when no job card matched the builder. Answering No closes
                // the workbook without saving and quits Excel.
                if (MessageBox.Show("There are no outstanding payments for Builder. Would you like to view Excel report?", "No payments outstanding", MessageBoxButtons.YesNo, MessageBoxIcon.Question).Equals(DialogResult.No))
                {
                    workbook.Close(false, Missing.Value, Missing.Value);
                    excelApp.Quit();
                    return;
                }
                try
                {
                    new Bitmap(RaldeVik.Properties.Resources.Logo);
                    // The logo is placed at 5,5 with a size of 60 by 60 points, and only if the
                    // file exists under FileLocations plus subDirectory. Any failure leaves the
                    // sheet without a logo.
                    string logoPath = RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + RaldeVikCache.getCache().RaldeVikWrapper.subDirectory + "\\Logo.jpg";
                    if (File.Exists(logoPath))
                        oSheet.Shapes.AddPicture(logoPath, MsoTriState.msoFalse, MsoTriState.msoTrue, 5f, 5f, 60f, 60f);
                }
                catch
                {
                }
                // Columns 1 to 100 are autofitted, and then the sheet is protected with contents
                // locked and UserInterfaceOnly set. Drawing objects and scenarios keep their
                // current protection settings.
                excelApp.Visible = true;
                oSheet.get_Range(oSheet.Cells[1, 1], oSheet.Cells[100, 100]).EntireColumn.AutoFit();
                oSheet.Protect("Prot3ctTh3C@rry0VerR3p0rt!*!", oSheet.ProtectDrawingObjects, true, oSheet.ProtectScenarios, true, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value);
            }
            else
            {
                try
                {
                    new Bitmap(RaldeVik.Properties.Resources.Logo);
                    string logoPath = RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + RaldeVikCache.getCache().RaldeVikWrapper.subDirectory + "\\Logo.jpg";
                    if (File.Exists(logoPath))
                        oSheet.Shapes.AddPicture(logoPath, MsoTriState.msoFalse, MsoTriState.msoTrue, 5f, 5f, 60f, 60f);
                }
                catch
                {
                }
                oSheet.get_Range(oSheet.Cells[1, 1], oSheet.Cells[100, 100]).EntireColumn.AutoFit();
                oSheet.Protect("Prot3ctTh3C@rry0VerR3p0rt!*!", oSheet.ProtectDrawingObjects, true, oSheet.ProtectScenarios, true, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value);
                try
                {
                    // The PDF goes into a BuilderInvoices folder under FileLocations, which is
                    // created if it is missing.
                    if (!Directory.Exists(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + "BuilderInvoices"))
                        Directory.CreateDirectory(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + "BuilderInvoices");
                    // The file is named "Bulk", then the builder's combo text, then a yyyyMMdd
                    // stamp. No extension is passed here, so Process.Start below adds ".pdf" to
                    // open the exported file.
                    workbook.ExportAsFixedFormat(XlFixedFormatType.xlTypePDF, RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + "BuilderInvoices\\Bulk " + this.comboBox1.Text + " " + DateTime.Now.ToString("yyyyMMdd"), Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value);
                    workbook.Close(false, Missing.Value, Missing.Value);
                    excelApp.Quit();
                    Process.Start(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + "BuilderInvoices\\Bulk " + this.comboBox1.Text + " " + DateTime.Now.ToString("yyyyMMdd") + ".pdf");
                }
                catch (Exception ex)
                {
                    // Close and Quit are each wrapped in their own try, so a failure in one does
                    // not skip the other. No message is shown to the user.
                    try { workbook.Close(false, Missing.Value, Missing.Value); } catch { }
                    try { excelApp.Quit(); } catch { }
                }
            }
        }
        /// <summary>
        /// Starting from row 1, the title is written merged and centred across E2:J2, the franchise
        /// name in italics on row 3, and the date in G4:H4. A thin border is drawn around A1:J5 and
        /// that block is made bold, then 7 is returned, which leaves row 6 blank.
        /// </summary>
        private int printHeadings(_Worksheet oSheet, int row)
        {
            ++row;
            oSheet.get_Range(oSheet.Cells[row, 5], oSheet.Cells[row, 10]).MergeCells = true;
            oSheet.get_Range(oSheet.Cells[row, 5], oSheet.Cells[row, 10]).HorizontalAlignment = XlHAlign.xlHAlignCenter;
            oSheet.Cells[row, 5] = "Invoice Builder bulk: " + this.comboBox1.Text;
            ++row;
            oSheet.get_Range(oSheet.Cells[row, 5], oSheet.Cells[row, 10]).MergeCells = true;
            oSheet.get_Range(oSheet.Cells[row, 5], oSheet.Cells[row, 10]).HorizontalAlignment = XlHAlign.xlHAlignCenter;
            oSheet.get_Range(oSheet.Cells[row, 5], oSheet.Cells[row, 10]).Font.Italic = true;
            oSheet.Cells[row, 5] = RaldeVikCache.getCache().RaldeVikWrapper.FranchiseName;
            ++row;
            oSheet.Cells[row, 7] = "Date: ";
            oSheet.Cells[row, 8] = DateTime.Today.ToShortDateString();
            ++row;
            Microsoft.Office.Interop.Excel.Range headingRange = oSheet.get_Range(oSheet.Cells[1, 1], oSheet.Cells[row, 10]);
            headingRange.BorderAround(XlLineStyle.xlContinuous, XlBorderWeight.xlThin, XlColorIndex.xlColorIndexAutomatic, 1);
            headingRange.Font.Bold = true;
            ++row;
            ++row;
            return row;
        }

        /// <summary>
        /// Writes the column headers at the given row, then one row per matching job card below
        /// them. Returns the row just after the last data row.
        /// </summary>
        private int printBody(_Worksheet oSheet, int row)
        {
            oSheet.Cells[row, 1] = "ORDER#";
            oSheet.Cells[row, 2] = "QUANTITY M2";
            oSheet.Cells[row, 3] = "LABOUR";
            oSheet.Cells[row, 4] = "SAND";
            double sandTotal = 0.0;
            Microsoft.Office.Interop.Excel.Range headerRange = oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row, 4]);
            headerRange.Select();
            headerRange.HorizontalAlignment = Microsoft.Office.Interop.Excel.Constants.xlLeft;
            headerRange.Borders.Weight = 2;
            headerRange.Borders.LineStyle = Microsoft.Office.Interop.Excel.Constants.xlSolid;
            headerRange.Cells.EntireColumn.AutoFit();
            ++row;
            int firstDataRow = row;
            // If nothing is selected, for example because the text was typed, the body is skipped:
            // builderTotal stays 0 and saveReport stays false.
            ComboBoxItem selectedItem = (ComboBoxItem)this.comboBox1.SelectedItem;
            if (selectedItem != null)
            {
                // All non-deleted, uninvoiced job cards are loaded, and the chosen builder is
                // filtered out in memory below.
                ArrayList jobcards = RaldeVikCache.getCache().connect.retrieveAll(new RaldeVik.Objects.Jobcard(), "WHERE deleted = 'no' AND builder_invoiced = 0");
                if (jobcards.Count > 0)
                {
                    foreach (RaldeVik.Objects.Jobcard jobcard in jobcards)
                    {
                        // The builders field holds ids separated by semicolons. Entries that are
                        // not positive integers are skipped, so "12;;7" yields 12 and 7.
                        IEnumerator builderIdEnumerator = jobcard.builders.Split(';').GetEnumerator();
                        while (builderIdEnumerator.MoveNext())
                        {
                            string builderIdText = (string)builderIdEnumerator.Current;
                            int builderId = 0;
                            if (int.TryParse(builderIdText, out builderId) && builderId > 0)
                            {
                                // An id with no matching employee entry gives null and is skipped
                                // by the check below.
                                EmployeeWrapper employee = (EmployeeWrapper)RaldeVikCache.getCache().RaldeVikWrapper.Employees[builderId];
                                if (employee != null && employee.employee.id == selectedItem.id)
                                {
                                    // Set once the selected builder has an uninvoiced job card.
                                    // createReport then exports and opens a PDF instead of asking
                                    // about an empty report.
                                    this.saveReport = true;
                                    // Labour and square metres are summed over the job card's
                                    // non-deleted jobs, and the labour is also added to the
                                    // running total.
                                    ArrayList orderJobs = RaldeVikCache.getCache().connect.retrieveAll(new RaldeVik.Objects.Jobs(), "WHERE `order` = '" + jobcard.id.ToString() + "' AND deleted = 'no'");
                                    double labourTotal = 0.0;
                                    double quantityTotal = 0.0;
                                    foreach (RaldeVik.Objects.Jobs job in orderJobs)
                                    {
                                        labourTotal += job.rands_labour;
                                        quantityTotal += job.quantity;
                                        this.builderTotal += job.rands_labour;
                                    }
                                    // Sand cost is price times load for each non-deleted sand
                                    // record. For example, a price of 350 with a load of 2 gives
                                    // 700.
                                    double sandCost = 0.0;
                                    foreach (RaldeVik.Objects.Sand sand in RaldeVikCache.getCache().connect.retrieveAll(new RaldeVik.Objects.Sand(), "WHERE deleted = 'no' AND jobcard = " + jobcard.id.ToString()))
                                        sandCost += sand.price * sand.load;
                                    sandTotal += sandCost;
                                    // The order number is the region code followed by the job card
                                    // id.
                                    oSheet.Cells[row, 1] = RaldeVikCache.getCache().RaldeVikWrapper.glob.region + jobcard.id.ToString();
                                    oSheet.Cells[row, 2] = quantityTotal.ToString();
                                    oSheet.Cells[row, 3] = labourTotal.ToString();
                                    // Sand is shown as a negative amount and subtracted from the
                                    // total. Labour of 1200 with sand of 700 adds 500.
                                    oSheet.Cells[row, 4] = "-" + sandCost.ToString();
                                    this.builderTotal -= sandCost;
                                    ++row;
                                }
                            }
                        }
                    }
                }
            }
            // The range runs to row, which is one past the last data row, so it includes one empty
            // bordered row. With no data it covers just that single row.
            Microsoft.Office.Interop.Excel.Range bodyRange = oSheet.get_Range(oSheet.Cells[firstDataRow, 1], oSheet.Cells[row, 4]);
            bodyRange.Select();
            bodyRange.HorizontalAlignment = Microsoft.Office.Interop.Excel.Constants.xlLeft;
            bodyRange.Borders.Weight = 2;
            bodyRange.Borders.LineStyle = Microsoft.Office.Interop.Excel.Constants.xlSolid;
            return row;
        }

        /// <summary>
        /// Leaves one blank row and then prints the net total with an "R" prefix and default double
        /// formatting, so 500 becomes "R500".
        /// </summary>
        private void printFooter(_Worksheet oSheet, int row)
        {
            ++row;
            oSheet.Cells[row, 1] = "TOTAL:";
            oSheet.Cells[row, 2] = "R" + this.builderTotal.ToString();
            this.builderTotal = 0.0;
            // A double line on the top edge of the amount cell sets the total apart from the body.
            Microsoft.Office.Interop.Excel.Border border = ((Microsoft.Office.Interop.Excel.Range)oSheet.Cells[row, 2]).Borders[XlBordersIndex.xlEdgeTop];
            border.LineStyle = XlLineStyle.xlDouble;
            ((Microsoft.Office.Interop.Excel.Range)oSheet.Cells[row, 2]).Borders[XlBordersIndex.xlEdgeTop].Weight = XlBorderWeight.xlThin;
            ((Microsoft.Office.Interop.Excel.Range)oSheet.Cells[row, 1]).Font.Bold = true;
        }

        /// <summary>
        /// Disposes the designer's component container before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the Close button also carries DialogResult.Cancel, and View triggers
        /// report creation.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PayBuilder));
            this.button2 = new Button();
            this.button1 = new Button();
            this.comboBox1 = new ComboBox();
            this.label1 = new Label();
            this.SuspendLayout();
            this.button2.DialogResult = DialogResult.Cancel;
            this.button2.FlatStyle = FlatStyle.Flat;
            this.button2.Location = new Point(271, 39);
            this.button2.Name = "button2";
            this.button2.Size = new Size(75, 23);
            this.button2.TabIndex = 18;
            this.button2.Text = "Close";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click);
            this.button1.FlatStyle = FlatStyle.Flat;
            this.button1.Location = new Point(190, 39);
            this.button1.Name = "button1";
            this.button1.Size = new Size(75, 23);
            this.button1.TabIndex = 17;
            this.button1.Text = "View";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new Point(91, 12);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new Size(255, 21);
            this.comboBox1.TabIndex = 16;
            this.label1.AutoSize = true;
            this.label1.Location = new Point(11, 15);
            this.label1.Name = "label1";
            this.label1.Size = new Size(74, 13);
            this.label1.TabIndex = 15;
            this.label1.Text = "Select builder:";
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(357, 74);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.label1);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Name = "PayBuilder";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Print Builder";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
