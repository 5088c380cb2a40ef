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
        private bool saveReport;


        public PayBuilder()
        {
            this.InitializeComponent();
            // Fills the builder list once, when the form is built.
            this.comboBox1.Items.AddRange((object[])RaldeVikCache.getCache().RaldeVikWrapper.getBuilderEmployeesCB());
        }

        private void button2_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Both fields outlive a run, so they are reset before each report.
            this.saveReport = false;
            this.builderTotal = 0.0;
            this.createReport();
        }
        private void createReport()
        {
            Microsoft.Office.Interop.Excel.Application application1 = (Microsoft.Office.Interop.Excel.Application)new ApplicationClass();
            _Workbook workbook = ((_Application)application1).Workbooks.Add(Missing.Value);
            _Worksheet oSheet = (_Worksheet)workbook.ActiveSheet;
            int row1 = 1;
            try
            {
                // Excel only uses FitToPagesWide/Tall when Zoom is False, so this must come first.
                // The catch lets the report carry on if page setup fails.
                oSheet.PageSetup.Zoom = (object)false;
                oSheet.PageSetup.FitToPagesWide = (object)1;
                oSheet.PageSetup.FitToPagesTall = (object)20;
            }
            catch (Exception ex)
            {
            }
            // Each step returns the next free row, and the next step starts there. With two orders
            // the body header is row 7, orders are rows 8 and 9, and TOTAL is row 11.
            int row2 = this.printHeadings(oSheet, row1);
            int num = this.printBody(oSheet, row2);
            this.printFooter(oSheet, num);
            ((_Application)application1).Visible = false;
            ((_Application)application1).UserControl = true;
            // On this path the workbook is only shown, never saved.
            if (!this.saveReport)
            {
                if (MessageBox.Show("There are no outstanding payments for Builder. Would you like to view Excel report?", "No payments outstanding", MessageBoxButtons.YesNo, MessageBoxIcon.Question).Equals((object)DialogResult.No))
                {
                    workbook.Close((object)false, Missing.Value, Missing.Value);
                    ((_Application)application1).Quit();
                    return;
                }
                try
                {
                    new Bitmap((System.Drawing.Image)RaldeVik.Properties.Resources.Logo);
                    string logoPath = RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + RaldeVikCache.getCache().RaldeVikWrapper.subDirectory + "\\Logo.jpg";
                    // The logo sits over the empty top-left cells inside the heading box. It is
                    // added before Protect because later changes must be made before the sheet is
                    // locked.
                    if (File.Exists(logoPath))
                        oSheet.Shapes.AddPicture(logoPath, MsoTriState.msoFalse, MsoTriState.msoTrue, 5f, 5f, 60f, 60f);
                }
                catch
                {
                }
                ((_Application)application1).Visible = true;
                oSheet.get_Range((object)oSheet.Cells[(object)1, (object)1], (object)oSheet.Cells[(object)100, (object)100]).EntireColumn.AutoFit();
                // Protect comes after every write, AutoFit and picture, since a protected sheet
                // rejects later edits.
                oSheet.Protect((object)"Prot3ctTh3C@rry0VerR3p0rt!*!", (object)oSheet.ProtectDrawingObjects, (object)true, (object)oSheet.ProtectScenarios, (object)true, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value);
            }
            else
            {
                try
                {
                    new Bitmap((System.Drawing.Image)RaldeVik.Properties.Resources.Logo);
                    string logoPath = RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + RaldeVikCache.getCache().RaldeVikWrapper.subDirectory + "\\Logo.jpg";
                    if (File.Exists(logoPath))
                        oSheet.Shapes.AddPicture(logoPath, MsoTriState.msoFalse, MsoTriState.msoTrue, 5f, 5f, 60f, 60f);
                }
                catch
                {
                }
                oSheet.get_Range((object)oSheet.Cells[(object)1, (object)1], (object)oSheet.Cells[(object)100, (object)100]).EntireColumn.AutoFit();
                oSheet.Protect((object)"Prot3ctTh3C@rry0VerR3p0rt!*!", (object)oSheet.ProtectDrawingObjects, (object)true, (object)oSheet.ProtectScenarios, (object)true, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value);
                try
                {
                    if (!Directory.Exists(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + "BuilderInvoices"))
                        Directory.CreateDirectory(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + "BuilderInvoices");
                    ((_Workbook)workbook).ExportAsFixedFormat(XlFixedFormatType.xlTypePDF, (object)(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + "BuilderInvoices\\Bulk " + this.comboBox1.Text + " " + DateTime.Now.ToString("yyyyMMdd")), Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value);
                    ((_Workbook)workbook).Close((object)false, Missing.Value, Missing.Value);
                    ((_Application)application1).Quit();
                    // Opens the PDF with its default program after Excel has closed without saving
                    // the workbook.
                    Process.Start(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + "BuilderInvoices\\Bulk " + this.comboBox1.Text + " " + DateTime.Now.ToString("yyyyMMdd") + ".pdf");
                }
                catch (Exception ex)
                {
                    try { ((_Workbook)workbook).Close((object)false, Missing.Value, Missing.Value); } catch { }
                    try { ((_Application)application1).Quit(); } catch { }
                }
            }
        }
        private int printHeadings(_Worksheet oSheet, int row)
        {
            ++row;
            oSheet.get_Range((object)oSheet.Cells[(object)row, (object)5], (object)oSheet.Cells[(object)row, (object)10]).MergeCells = (object)true;
            oSheet.get_Range((object)oSheet.Cells[(object)row, (object)5], (object)oSheet.Cells[(object)row, (object)10]).HorizontalAlignment = (object)XlHAlign.xlHAlignCenter;
            oSheet.Cells[(object)row, (object)5] = (object)("Invoice Builder bulk: " + this.comboBox1.Text);
            ++row;
            oSheet.get_Range((object)oSheet.Cells[(object)row, (object)5], (object)oSheet.Cells[(object)row, (object)10]).MergeCells = (object)true;
            oSheet.get_Range((object)oSheet.Cells[(object)row, (object)5], (object)oSheet.Cells[(object)row, (object)10]).HorizontalAlignment = (object)XlHAlign.xlHAlignCenter;
            oSheet.get_Range((object)oSheet.Cells[(object)row, (object)5], (object)oSheet.Cells[(object)row, (object)10]).Font.Italic = (object)true;
            oSheet.Cells[(object)row, (object)5] = (object)RaldeVikCache.getCache().RaldeVikWrapper.FranchiseName;
            ++row;
            oSheet.Cells[(object)row, (object)7] = (object)"Date: ";
            oSheet.Cells[(object)row, (object)8] = (object)DateTime.Today.ToShortDateString();
            ++row;
            // Boxes rows 1 to 5, columns 1 to 10. Headings fill rows 2 to 4, and the body header
            // lands on row 7 after the two skipped rows.
            Microsoft.Office.Interop.Excel.Range range = oSheet.get_Range((object)oSheet.Cells[(object)1, (object)1], (object)oSheet.Cells[(object)row, (object)10]);
            range.BorderAround((object)XlLineStyle.xlContinuous, XlBorderWeight.xlThin, XlColorIndex.xlColorIndexAutomatic, (object)1);
            range.Font.Bold = (object)true;
            ++row;
            ++row;
            return row;
        }

        private int printBody(_Worksheet oSheet, int row)
        {
            oSheet.Cells[(object)row, (object)1] = (object)"ORDER#";
            oSheet.Cells[(object)row, (object)2] = (object)"QUANTITY M2";
            oSheet.Cells[(object)row, (object)3] = (object)"LABOUR";
            oSheet.Cells[(object)row, (object)4] = (object)"SAND";
            double num1 = 0.0;
            Microsoft.Office.Interop.Excel.Range range1 = oSheet.get_Range((object)oSheet.Cells[(object)row, (object)1], (object)oSheet.Cells[(object)row, (object)4]);
            range1.Select();
            Microsoft.Office.Interop.Excel.Range range2 = range1;
            Microsoft.Office.Interop.Excel.Constants local1 = Microsoft.Office.Interop.Excel.Constants.xlLeft;
            range2.HorizontalAlignment = (object)local1;
            range1.Borders.Weight = (object)2;
            Microsoft.Office.Interop.Excel.Range range3 = range1;
            Microsoft.Office.Interop.Excel.Constants local2 = Microsoft.Office.Interop.Excel.Constants.xlSolid;
            range3.Borders.LineStyle = (object)local2;
            range1.Cells.EntireColumn.AutoFit();
            ++row;
            int row1 = row;
            // Items come from getBuilderEmployeesCB and must be ComboBoxItem. Text typed without
            // picking an item leaves this null, so the body stays empty while the heading still
            // shows the typed text.
            ComboBoxItem selectedItem = (ComboBoxItem)this.comboBox1.SelectedItem;
            if (selectedItem != null)
            {
                ArrayList arrayList1 = RaldeVikCache.getCache().connect.retrieveAll(new RaldeVik.Objects.Jobcard(), "WHERE deleted = 'no' AND builder_invoiced = 0");
                if (arrayList1.Count > 0)
                {
                    foreach (RaldeVik.Objects.Jobcard current1 in arrayList1)
                    {
                        // builders holds employee ids separated by ';'. Entries that are blank,
                        // non-numeric or not above zero are skipped. An id listed twice on one
                        // card writes that order twice and counts its labour twice.
                        IEnumerator enumerator2 = current1.builders.Split(';').GetEnumerator();
                        while (enumerator2.MoveNext())
                        {
                            string current2 = (string)enumerator2.Current;
                            int result = 0;
                            if (int.TryParse(current2, out result) && result > 0)
                            {
                                EmployeeWrapper employee = (EmployeeWrapper)RaldeVikCache.getCache().RaldeVikWrapper.Employees[(object)result];
                                // Ids with no employee entry are skipped, as are other builders on
                                // the same card.
                                if (employee != null && employee.employee.id == selectedItem.id)
                                {
                                    // Set once the selected builder has an uninvoiced job card.
                                    // createReport then exports and opens a PDF instead of asking
                                    // about an empty report.
                                    this.saveReport = true;
                                    ArrayList arrayList2 = RaldeVikCache.getCache().connect.retrieveAll(new RaldeVik.Objects.Jobs(), "WHERE `order` = '" + current1.id.ToString() + "' AND deleted = 'no'");
                                    double num2 = 0.0;
                                    double num3 = 0.0;
                                    foreach (RaldeVik.Objects.Jobs jobs in arrayList2)
                                    {
                                        num2 += jobs.rands_labour;
                                        num3 += jobs.quantity;
                                        // builderTotal adds labour and subtracts sand for each
                                        // order. Labour 1200 + 800 with 3 sand loads at 150 gives
                                        // 2000 - 450 = 1550.
                                        this.builderTotal += jobs.rands_labour;
                                    }
                                    double num4 = 0.0;
                                    foreach (RaldeVik.Objects.Sand sand in RaldeVikCache.getCache().connect.retrieveAll(new RaldeVik.Objects.Sand(), "WHERE deleted = 'no' AND jobcard = " + current1.id.ToString()))
                                        num4 += sand.price * sand.load;
                                    num1 += num4;
                                    // The order number is the region prefix followed by the job
                                    // card id.
                                    oSheet.Cells[(object)row, (object)1] = (object)(RaldeVikCache.getCache().RaldeVikWrapper.glob.region + current1.id.ToString());
                                    // Written as strings, so Excel stores these cells as text.
                                    oSheet.Cells[(object)row, (object)2] = (object)num3.ToString();
                                    oSheet.Cells[(object)row, (object)3] = (object)num2.ToString();
                                    // Sand is shown as a negative string, so 450 becomes "-450"
                                    // and no sand becomes "-0".
                                    oSheet.Cells[(object)row, (object)4] = (object)("-" + num4.ToString());
                                    this.builderTotal -= num4;
                                    ++row;
                                }
                            }
                        }
                    }
                }
            }
            // The border runs from the first data row to the returned row, which is the empty row
            // just after the last order.
            Microsoft.Office.Interop.Excel.Range range4 = oSheet.get_Range((object)oSheet.Cells[(object)row1, (object)1], (object)oSheet.Cells[(object)row, (object)4]);
            range4.Select();
            Microsoft.Office.Interop.Excel.Range range5 = range4;
            Microsoft.Office.Interop.Excel.Constants local3 = Microsoft.Office.Interop.Excel.Constants.xlLeft;
            range5.HorizontalAlignment = (object)local3;
            range4.Borders.Weight = (object)2;
            Microsoft.Office.Interop.Excel.Range range6 = range4;
            Microsoft.Office.Interop.Excel.Constants local4 = Microsoft.Office.Interop.Excel.Constants.xlSolid;
            range6.Borders.LineStyle = (object)local4;
            return row;
        }

        private void printFooter(_Worksheet oSheet, int row)
        {
            ++row;
            oSheet.Cells[(object)row, (object)1] = (object)"TOTAL:";
            oSheet.Cells[(object)row, (object)2] = (object)("R" + this.builderTotal.ToString());
            // Cleared here so the next run starts from zero even if button1_Click no longer resets
            // it.
            this.builderTotal = 0.0;
            Microsoft.Office.Interop.Excel.Border border = ((Microsoft.Office.Interop.Excel.Range)oSheet.Cells[(object)row, (object)2]).Borders[XlBordersIndex.xlEdgeTop];
            Microsoft.Office.Interop.Excel.XlLineStyle local1 = XlLineStyle.xlDouble;
            border.LineStyle = (object)local1;
            ((Microsoft.Office.Interop.Excel.Range)oSheet.Cells[(object)row, (object)2]).Borders[XlBordersIndex.xlEdgeTop].Weight = (object)XlBorderWeight.xlThin;
            ((Microsoft.Office.Interop.Excel.Range)oSheet.Cells[(object)row, (object)1]).Font.Bold = (object)true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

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
            this.Controls.Add((Control)this.button2);
            this.Controls.Add((Control)this.button1);
            this.Controls.Add((Control)this.comboBox1);
            this.Controls.Add((Control)this.label1);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Name = "PayBuilder";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Print Builder";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
