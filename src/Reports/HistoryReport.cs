/*
 * Collects a date range and report options in a small dialog, then builds an Excel worksheet
 * through COM interop that compares business figures across every calendar year in the range,
 * either month by month or year by year. The Report button stores the year span in a field.
 * createReport then opens Excel, writes a title block and a row of year headings through
 * printHeadings, and fills data rows through printBody, which makes one count or sum query per
 * cell through the shared RaldeVikCache connection. printHeadings and printBody pass the current
 * row number along as a return value, so each call must start from the row the previous one
 * returned. The check boxes choose one of three layouts: one chosen metric per month, all eight
 * metrics per month in repeated blocks, or all eight metrics per year.
 */
using RaldeVik.Cache;
using RaldeVik.Objects;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Excel;
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace RaldeVik.Reports
{
    /// <summary>
    /// Dialog form whose From and To pickers, two check boxes and metric combo box drive a single
    /// Excel report. Beyond the controls, its only state is the year span computed on each Report
    /// click.
    /// </summary>
    public class HistoryReport : Form
    {
        /// <summary>
        /// Whole calendar years between the To and From pickers; for example, 2019 to 2021 gives 2.
        /// Months and days are ignored. button2_Click sets it just before createReport, and
        /// printHeadings reads it to size and fill the year heading row.
        /// </summary>
        private int years;
        /// <summary>
        /// Designer container released in Dispose. InitializeComponent never assigns it, so it
        /// stays null in this class.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Cancel button, wired to button1_Click.
        /// </summary>
        private System.Windows.Forms.Button button1;
        /// <summary>
        /// Report button, wired to button2_Click, which starts the whole report.
        /// </summary>
        private System.Windows.Forms.Button button2;
        /// <summary>
        /// Start of the range. Only its year and month are read: the year becomes the first year
        /// column, and the month becomes the first month row in the monthly layouts.
        /// </summary>
        private System.Windows.Forms.DateTimePicker dtFrom;
        /// <summary>
        /// End of the range. Its year is the last year column, inclusive, and its month feeds
        /// MonthDifference.
        /// </summary>
        private System.Windows.Forms.DateTimePicker dtpTo;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Selects the layout with all eight metrics per month. It has no effect when cbtype is
        /// also checked, because printBody tests cbtype first.
        /// </summary>
        private System.Windows.Forms.CheckBox cbMonthly;
        /// <summary>
        /// Metric used by the cbtype layout. printBody compares its Text against exact strings, so
        /// the items added in InitializeComponent must match those literals character for
        /// character; any other text yields rows that hold only month names.
        /// </summary>
        private System.Windows.Forms.ComboBox cboxLeads;
        /// <summary>
        /// Labelled "Monthly by:". When checked, printBody writes one row per month for the single
        /// metric named in cboxLeads.
        /// </summary>
        private System.Windows.Forms.CheckBox cbtype;

        public HistoryReport()
        {
            this.InitializeComponent();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // years must be set before createReport, because printHeadings reads it for the number
            // of year columns. If To falls in an earlier year than From, the value is negative and
            // no year columns are written anywhere.
            this.years = this.dtpTo.Value.Year - this.dtFrom.Value.Year;
            this.createReport();
        }

        /// <summary>
        /// Builds the report in a new Excel instance: one workbook and its active sheet, then
        /// headings, body, logo and column sizing, in that order. Each call starts a separate Excel
        /// application and hands it to the user instead of closing it.
        /// </summary>
        public void createReport()
        {
            ApplicationClass excelApp = new ApplicationClass();
            // Workbooks.Add with Missing.Value creates a workbook from the default template; only
            // its active sheet is written to.
            _Worksheet sheet = (_Worksheet)((_Workbook)((_Application)excelApp).Workbooks.Add(Missing.Value)).ActiveSheet;
            try
            {
                // Zoom must be false for Excel to apply FitToPagesWide and FitToPagesTall, giving
                // a print layout one page wide and at most ten pages tall. Any exception from page
                // setup is swallowed, so the report is still built.
                sheet.PageSetup.Zoom = false;
                sheet.PageSetup.FitToPagesWide = 1;
                sheet.PageSetup.FitToPagesTall = 10;
            }
            catch (Exception)
            {
            }
            // Rows are 1-based Excel rows. printHeadings returns the row holding the year heading,
            // and printBody starts one row below it and returns the row after its last data row.
            int row = 1;
            row = this.printHeadings(sheet, row, true);
            row = this.printBody(sheet, row);
            ((_Application)excelApp).Visible = true;
            ((_Application)excelApp).UserControl = true;

            // Excel has already been made visible and handed to the user at this point. The logo
            // is added at 5,5 in a 60 by 60 point box only if Logo.jpg exists in the configured
            // folder. Any failure in this block, including from the embedded resource, is ignored.
            try
            {
                new Bitmap(global::RaldeVik.Properties.Resources.Logo);
                // The two cache values are joined with no separator between them, so any separator
                // must already be part of the stored strings.
                if (File.Exists(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + RaldeVikCache.getCache().RaldeVikWrapper.subDirectory + "\\Logo.jpg"))
                {
                    sheet.Shapes.AddPicture(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + RaldeVikCache.getCache().RaldeVikWrapper.subDirectory + "\\Logo.jpg", MsoTriState.msoFalse, MsoTriState.msoTrue, 5f, 5f, 60f, 60f);
                }
            }
            catch
            {
            }
            // Autofits columns 1 to 100 over their full height. This runs after every cell is
            // written, so the widths reflect the final contents.
            sheet.get_Range(sheet.Cells[1, 1], sheet.Cells[100, 100]).EntireColumn.AutoFit();
        }

        /// <summary>
        /// Writes the row of year headings, preceded on the first call by the title block, and
        /// returns the row holding the years. With first set to false it only advances one row and
        /// writes the years, which is how the monthly layout repeats a heading above each month
        /// block. Example for the first call with row 1 and a 2019 to 2021 range: HISTORY goes in
        /// row 2, the franchise name in row 3 and the date in row 4. A border is drawn round A1:H5,
        /// and 2019, 2020 and 2021 land in B7:D7, so 7 is returned.
        /// </summary>
        private int printHeadings(_Worksheet oSheet, int row, bool first)
        {
            row++;
            int column = 2;
            if (first)
            {
                // Columns E to H are merged and centred so each title line reads as one cell. The
                // value is then written to E, the top-left cell of the merge.
                oSheet.get_Range(oSheet.Cells[row, 5], oSheet.Cells[row, 8]).MergeCells = true;
                oSheet.get_Range(oSheet.Cells[row, 5], oSheet.Cells[row, 8]).HorizontalAlignment = XlHAlign.xlHAlignCenter;
                oSheet.Cells[row, 5] = (object)"HISTORY";
                row++;
                oSheet.get_Range(oSheet.Cells[row, 5], oSheet.Cells[row, 8]).MergeCells = true;
                oSheet.get_Range(oSheet.Cells[row, 5], oSheet.Cells[row, 8]).HorizontalAlignment = XlHAlign.xlHAlignCenter;
                oSheet.get_Range(oSheet.Cells[row, 5], oSheet.Cells[row, 8]).Font.Italic = true;
                // The franchise name comes from the shared cache and is shown in italics under the
                // title.
                oSheet.Cells[row, 5] = (object)RaldeVikCache.getCache().RaldeVikWrapper.FranchiseName;
                row++;
                oSheet.Cells[row, 7] = (object)"Date: ";
                // Today's date as the current culture's short date string, placed beside its label
                // in column H.
                oSheet.Cells[row, 8] = (object)DateTime.Today.ToShortDateString();
                row++;
                XlBorderWeight xlBorderWeight = XlBorderWeight.xlThin;
                object colorValue = 1;
                // The outer border and bold font cover A1 down to the row after the date, so the
                // whole title block sits inside one box.
                Range headerRange = oSheet.get_Range(oSheet.Cells[1, 1], oSheet.Cells[row, 8]);
                headerRange.BorderAround(XlLineStyle.xlContinuous, xlBorderWeight, XlColorIndex.xlColorIndexAutomatic, colorValue);
                headerRange.Font.Bold = true;
                // The two increments leave one blank row between the title block and the year
                // heading.
                row++;
                row++;
                int firstColumn = column;
                // This bordered, bold range runs from column 2 to column years + 1 on the heading
                // row. It is formatted before the loop below writes the year values into it.
                Range yearRange = oSheet.get_Range(oSheet.Cells[row, firstColumn], oSheet.Cells[row, this.years + 1]);
                yearRange.BorderAround(XlLineStyle.xlContinuous, xlBorderWeight, XlColorIndex.xlColorIndexAutomatic, colorValue);
                oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[1, this.years + 1]).EntireColumn.AutoFit();
                yearRange.Font.Bold = true;
                yearRange.Select();
                yearRange.HorizontalAlignment = XlHAlign.xlHAlignLeft;
                yearRange.Borders.Weight = 2;
                yearRange.Borders.LineStyle = XlLineStyle.xlContinuous;
                yearRange.Cells.EntireColumn.AutoFit();
            }
            int startColumn = column;
            // Years are written as numbers, one per column starting at B, from the From year
            // onward. For example, years = 2 writes three columns: B, C and D.
            int year = this.dtFrom.Value.Year;
            for (int i = 0; i < this.years + 1; i++)
            {
                oSheet.Cells[row, column++] = (object)year;
                year++;
            }
            // The loop leaves column one past the last year written, so it is stepped back to that
            // last column for the styled range. When no years were written it becomes 1.
            column--;
            oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[1, this.years + 1]).EntireColumn.AutoFit();
            if (column == 0)
            {
                column = 1;
            }
            // The year heading row gets bold text, the configured Colour1 fill and a medium bottom
            // edge. This happens on both the first call and the repeated calls.
            Range yearHeader = oSheet.get_Range(oSheet.Cells[row, startColumn], oSheet.Cells[row, column]);
            yearHeader.Font.Bold = true;
            yearHeader.Font.Bold = true;
            yearHeader.Interior.Color = RaldeVikCache.getCache().RaldeVikWrapper.Colour1;
            yearHeader.Borders[XlBordersIndex.xlEdgeBottom].LineStyle = XlLineStyle.xlContinuous;
            yearHeader.Borders[XlBordersIndex.xlEdgeBottom].Weight = XlBorderWeight.xlMedium;
            // The returned row is the heading row itself, so callers advance past it before
            // writing data.
            return row;
        }

        /// <summary>
        /// Counts calendar month boundaries between two dates and ignores the days. For example,
        /// left 2021-03-15 and right 2019-01-31 give 3 - 1 + 12 * 2 = 26. The result is negative
        /// when left is the earlier date.
        /// </summary>
        public int MonthDifference(DateTime lValue, DateTime rValue)
        {
            return lValue.Month - rValue.Month + 12 * (lValue.Year - rValue.Year);
        }

        /// <summary>
        /// Fills the data rows below the year heading and returns the row after the last one used.
        /// Each cell is one database call through the cached connection: getCountOforders counts
        /// Leads or Jobcard records, and getSumOfMetres sums Jobcard records. Each call is filtered
        /// by a WHERE text that matches a date column by string prefix and requires deleted = 'no'.
        /// cbtype is tested first, then cbMonthly; otherwise the yearly layout is used.
        /// </summary>
        private int printBody(_Worksheet oSheet, int row)
        {
            // Moves to the first row under the year heading. Labels and month names go in column
            // A, and year y goes in column 2 + (y - From year).
            row++;
            if (this.cbtype.Checked)
            {
                DateTime from = this.dtFrom.Value;
                // The month count is divided by the year span to give the number of month rows.
                // For example, Jan 2019 to Mar 2021 gives 26 / 2 = 13 rows starting at January.
                // Within a single year the raw difference is used, so Jan to Mar 2021 gives rows
                // for January and February only.
                int months = this.MonthDifference(Convert.ToDateTime(this.dtpTo.Value), Convert.ToDateTime(this.dtFrom.Value));
                DateTime to = this.dtpTo.Value;

                int yearSpan = to.Year - from.Year;
                if (yearSpan > 0)
                {
                    months /= yearSpan;
                }
                DateTime date = from;
                // The chosen metric's name goes in column A of the year heading row and serves as
                // the label of the table.
                oSheet.Cells[row - 1, 1] = (object)this.cboxLeads.Text;
                for (int i = 0; i < months; i++)
                {
                    int column = 2;
                    // Month names follow the current culture. date advances one calendar month per
                    // row, so a run longer than 12 rows wraps back to January.
                    oSheet.Cells[row, 1] = (object)CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(date.Month);
                    // At most one of the following blocks matches, because Text is compared
                    // literally with each name. Each matching block writes one numeric cell per
                    // year on the current row.
                    if (this.cboxLeads.Text == "Leads")
                    {
                        for (int year = this.dtFrom.Value.Year; year < this.dtpTo.Value.Year + 1; year++)
                        {
                            // monthStart is used only to format the year and month. loaded_date is
                            // matched as text beginning yyyy-MM, for example '2020-03%'.
                            DateTime monthStart = Convert.ToDateTime(year.ToString() + "-" + date.Month.ToString() + "-01");
                            string where = "WHERE loaded_date like '" + monthStart.ToString("yyyy-MM") + "%' AND non_lead = 0 AND deleted = 'no'";
                            int count = RaldeVikCache.getCache().connect.getCountOforders(new Leads(), where);
                            oSheet.Cells[row, column++] = (object)count;
                        }
                    }
                    if (this.cboxLeads.Text == "Number of Sales")
                    {
                        for (int year = this.dtFrom.Value.Year; year < this.dtpTo.Value.Year + 1; year++)
                        {
                            DateTime monthStart = Convert.ToDateTime(year.ToString() + "-" + date.Month.ToString() + "-01");
                            // created is matched on a yyyyMM prefix with no dash, for example
                            // '202003%', unlike the other date columns.
                            string where = "WHERE created like '" + monthStart.ToString("yyyyMM") + "%' AND deleted = 'no'";
                            int count = RaldeVikCache.getCache().connect.getCountOforders(new Jobcard(), where);
                            oSheet.Cells[row, column++] = (object)count;
                        }
                    }
                    if (this.cboxLeads.Text == "Closing Ratio")
                    {
                        for (int year = this.dtFrom.Value.Year; year < this.dtpTo.Value.Year + 1; year++)
                        {
                            DateTime monthStart = Convert.ToDateTime(year.ToString() + "-" + date.Month.ToString() + "-01");
                            string where = "WHERE loaded_date like '" + monthStart.ToString("yyyy-MM") + "%' AND non_lead = 0 AND deleted = 'no'";
                            int leadCount = RaldeVikCache.getCache().connect.getCountOforders(new Leads(), where);
                            where = "WHERE created like '" + monthStart.ToString("yyyyMM") + "%' AND deleted = 'no'";
                            int salesCount = RaldeVikCache.getCache().connect.getCountOforders(new Jobcard(), where);
                            string ratio = "0:0";
                            decimal number = 0m;
                            try
                            {
                                // Leads per sale, rounded in three steps. For example, 7 leads and
                                // 3 sales give 2.3333…, which rounds to 2.333, is ceilinged to two
                                // places as 2.34, then rounds to one place as 2.3, shown as "1 :
                                // 2.3". With zero sales the decimal division throws
                                // DivideByZeroException, and the catch writes "0 : " followed by
                                // the lead count instead.
                                decimal d = Math.Round((decimal)Convert.ToDouble((decimal)leadCount / (decimal)salesCount), 3, MidpointRounding.AwayFromZero);
                                // 10 to the power 2 is 100, the scale that makes the ceiling act
                                // at two decimal places.
                                double factor = Math.Pow(10.0, (double)Convert.ToInt32(2));
                                number = Math.Ceiling(d * Convert.ToDecimal(factor)) / Convert.ToDecimal(factor);
                                number = Math.Round(number, 1, MidpointRounding.ToEven);
                                // The leading apostrophe makes Excel keep the ratio as literal
                                // text instead of trying to parse it.
                                ratio = "'1 : " + number;
                            }
                            catch
                            {
                                ratio = "'0 : " + leadCount;
                            }
                            oSheet.Cells[row, column++] = (object)ratio;
                        }
                    }
                    if (this.cboxLeads.Text == "Approvals M2 (Salvage)")
                    {
                        for (int year = this.dtFrom.Value.Year; year < this.dtpTo.Value.Year + 1; year++)
                        {
                            DateTime monthStart = Convert.ToDateTime(year.ToString() + "-" + date.Month.ToString() + "-01");
                            string where = "WHERE approval_date like '" + monthStart.ToString("yyyy-MM") + "%' AND deleted = 'no'";
                            // The Salvage and Actual approval rows query the same records; they
                            // differ only in the third argument to getSumOfMetres, 1.0 here and
                            // 1000.0 in the next block.
                            double sumOfMetres = RaldeVikCache.getCache().connect.getSumOfMetres(new Jobcard(), where, 1.0);
                            oSheet.Cells[row, column++] = (object)sumOfMetres;
                        }
                    }
                    if (this.cboxLeads.Text == "Approvals M2 (Actual)")
                    {
                        for (int year = this.dtFrom.Value.Year; year < this.dtpTo.Value.Year + 1; year++)
                        {
                            DateTime monthStart = Convert.ToDateTime(year.ToString() + "-" + date.Month.ToString() + "-01");
                            string where = "WHERE approval_date like '" + monthStart.ToString("yyyy-MM") + "%' AND deleted = 'no'";
                            double sumOfMetres = RaldeVikCache.getCache().connect.getSumOfMetres(new Jobcard(), where, 1000.0);
                            oSheet.Cells[row, column++] = (object)sumOfMetres;
                        }
                    }
                    if (this.cboxLeads.Text == "Completed M2")
                    {
                        for (int year = this.dtFrom.Value.Year; year < this.dtpTo.Value.Year + 1; year++)
                        {
                            DateTime monthStart = Convert.ToDateTime(year.ToString() + "-" + date.Month.ToString() + "-01");
                            string where = "WHERE completion_date like '" + monthStart.ToString("yyyy-MM") + "%' AND deleted = 'no'";
                            double sumOfMetres = RaldeVikCache.getCache().connect.getSumOfMetres(new Jobcard(), where, 1000.0);
                            oSheet.Cells[row, column++] = (object)sumOfMetres;
                        }
                    }
                    if (this.cboxLeads.Text == "Sales")
                    {
                        for (int year = this.dtFrom.Value.Year; year < this.dtpTo.Value.Year + 1; year++)
                        {
                            DateTime monthStart = Convert.ToDateTime(year.ToString() + "-" + date.Month.ToString() + "-01");
                            string where = "WHERE completion_date like '" + monthStart.ToString("yyyy-MM") + "%' AND deleted = 'no'";
                            // The Sales and Turn Over rows both pass 0.0; they differ only in the
                            // date column filtered, completion_date here and approval_date for
                            // Turn Over.
                            double sumOfMetres = RaldeVikCache.getCache().connect.getSumOfMetres(new Jobcard(), where, 0.0);
                            oSheet.Cells[row, column++] = (object)sumOfMetres;
                        }
                    }
                    if (this.cboxLeads.Text == "Turn Over")
                    {
                        for (int year = this.dtFrom.Value.Year; year < this.dtpTo.Value.Year + 1; year++)
                        {
                            DateTime monthStart = Convert.ToDateTime(year.ToString() + "-" + date.Month.ToString() + "-01");
                            string where = "WHERE approval_date like '" + monthStart.ToString("yyyy-MM") + "%' AND deleted = 'no'";
                            double sumOfMetres = RaldeVikCache.getCache().connect.getSumOfMetres(new Jobcard(), where, 0.0);
                            oSheet.Cells[row, column++] = (object)sumOfMetres;
                        }
                    }
                    // Moves to the next month row. AddMonths steps by calendar month, so December
                    // rolls into January of the next year.
                    row++;
                    date = date.AddMonths(1);
                }
            }
            else if (this.cbMonthly.Checked)
            {
                DateTime from = this.dtFrom.Value;
                int months = this.MonthDifference(Convert.ToDateTime(this.dtpTo.Value), Convert.ToDateTime(this.dtFrom.Value));
                DateTime to = this.dtpTo.Value;
                int yearSpan = to.Year - from.Year;
                if (yearSpan > 0)
                {
                    months /= yearSpan;
                }
                int printedMonths = 0;
                DateTime date = from;
                for (int j = 0; j < months; j++)
                {
                    // The first month's name shares the existing heading row. Each later month
                    // first writes its name in column A of the next row; printHeadings with first
                    // false then puts a fresh year heading on that same row, and the extra
                    // increment moves to the first label row.
                    if (printedMonths > 0)
                    {
                        oSheet.Cells[row + 1, 1] = (object)CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(date.Month);
                        row = this.printHeadings(oSheet, row, false);
                        row++;
                    }
                    else
                    {
                        // row - 1 is the year heading row returned by printHeadings, so the first
                        // month's name sits in its column A.
                        oSheet.Cells[row - 1, 1] = (object)CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(date.Month);
                    }
                    printedMonths++;
                    int labelColumn = 1;
                    int column = 2;
                    // row++ advances before the value loop runs, so the values are written at row
                    // - 1, on the same row as the label.
                    oSheet.Cells[row++, labelColumn] = (object)"LEADS";
                    for (int year = this.dtFrom.Value.Year; year < this.dtpTo.Value.Year + 1; year++)
                    {
                        DateTime monthStart = Convert.ToDateTime(year.ToString() + "-" + date.Month.ToString() + "-01");
                        string where = "WHERE loaded_date like '" + monthStart.ToString("yyyy-MM") + "%' AND non_lead = 0 AND deleted = 'no'";
                        int count = RaldeVikCache.getCache().connect.getCountOforders(new Leads(), where);
                        // Values carry a leading apostrophe so Excel stores them as text. The
                        // cbtype layout, by contrast, writes plain numbers.
                        oSheet.Cells[row - 1, column++] = (object)("'" + count);
                    }
                    oSheet.Cells[row++, labelColumn] = (object)"NUMBER OF SALES";
                    column = 2;
                    for (int year = this.dtFrom.Value.Year; year < this.dtpTo.Value.Year + 1; year++)
                    {
                        DateTime monthStart = Convert.ToDateTime(year.ToString() + "-" + date.Month.ToString() + "-01");
                        string where = "WHERE created like '" + monthStart.ToString("yyyyMM") + "%' AND deleted = 'no'";
                        int count = RaldeVikCache.getCache().connect.getCountOforders(new Jobcard(), where);
                        oSheet.Cells[row - 1, column++] = (object)("'" + count);
                    }
                    oSheet.Cells[row++, labelColumn] = (object)"CLOSING RATIO";
                    column = 2;
                    for (int year = this.dtFrom.Value.Year; year < this.dtpTo.Value.Year + 1; year++)
                    {
                        DateTime monthStart = Convert.ToDateTime(year.ToString() + "-" + date.Month.ToString() + "-01");
                        string where = "WHERE loaded_date like '" + monthStart.ToString("yyyy-MM") + "%' AND non_lead = 0 AND deleted = 'no'";
                        int leadCount = RaldeVikCache.getCache().connect.getCountOforders(new Leads(), where);
                        where = "WHERE created like '" + monthStart.ToString("yyyyMM") + "%' AND deleted = 'no'";
                        int salesCount = RaldeVikCache.getCache().connect.getCountOforders(new Jobcard(), where);
                        string ratio = "0:0";
                        decimal number = 0m;
                        try
                        {
                            decimal d = Math.Round((decimal)Convert.ToDouble((decimal)leadCount / (decimal)salesCount), 3, MidpointRounding.AwayFromZero);
                            double factor = Math.Pow(10.0, (double)Convert.ToInt32(2));
                            number = Math.Ceiling(d * Convert.ToDecimal(factor)) / Convert.ToDecimal(factor);
                            number = Math.Round(number, 1, MidpointRounding.ToEven);
                            ratio = "'1 : " + number;
                        }
                        catch
                        {
                            ratio = "'0 : " + leadCount;
                        }
                        oSheet.Cells[row - 1, column++] = (object)ratio;
                    }
                    oSheet.Cells[row++, labelColumn] = (object)"APPROVAL M2 (SALVAGE)";
                    column = 2;
                    for (int year = this.dtFrom.Value.Year; year < this.dtpTo.Value.Year + 1; year++)
                    {
                        DateTime monthStart = Convert.ToDateTime(year.ToString() + "-" + date.Month.ToString() + "-01");
                        string where = "WHERE approval_date like '" + monthStart.ToString("yyyy-MM") + "%' AND deleted = 'no'";
                        double sumOfMetres = RaldeVikCache.getCache().connect.getSumOfMetres(new Jobcard(), where, 1.0);
                        oSheet.Cells[row - 1, column++] = (object)("'" + sumOfMetres);
                    }
                    oSheet.Cells[row++, labelColumn] = (object)"APPORVALS M2 (ACTUAL)";
                    column = 2;
                    for (int year = this.dtFrom.Value.Year; year < this.dtpTo.Value.Year + 1; year++)
                    {
                        DateTime monthStart = Convert.ToDateTime(year.ToString() + "-" + date.Month.ToString() + "-01");
                        string where = "WHERE approval_date like '" + monthStart.ToString("yyyy-MM") + "%' AND deleted = 'no'";
                        double sumOfMetres = RaldeVikCache.getCache().connect.getSumOfMetres(new Jobcard(), where, 1000.0);
                        oSheet.Cells[row - 1, column++] = (object)("'" + sumOfMetres);
                    }
                    oSheet.Cells[row++, labelColumn] = (object)"COMPLETED M2";
                    column = 2;
                    for (int year = this.dtFrom.Value.Year; year < this.dtpTo.Value.Year + 1; year++)
                    {
                        DateTime monthStart = Convert.ToDateTime(year.ToString() + "-" + date.Month.ToString() + "-01");
                        string where = "WHERE completion_date like '" + monthStart.ToString("yyyy-MM") + "%' AND deleted = 'no'";
                        double sumOfMetres = RaldeVikCache.getCache().connect.getSumOfMetres(new Jobcard(), where, 1000.0);
                        oSheet.Cells[row - 1, column++] = (object)("'" + sumOfMetres);
                    }
                    oSheet.Cells[row++, labelColumn] = (object)"SALES";
                    column = 2;
                    for (int year = this.dtFrom.Value.Year; year < this.dtpTo.Value.Year + 1; year++)
                    {
                        DateTime monthStart = Convert.ToDateTime(year.ToString() + "-" + date.Month.ToString() + "-01");
                        string where = "WHERE completion_date like '" + monthStart.ToString("yyyy-MM") + "%' AND deleted = 'no'";
                        double sumOfMetres = RaldeVikCache.getCache().connect.getSumOfMetres(new Jobcard(), where, 0.0);
                        oSheet.Cells[row - 1, column++] = (object)("'" + sumOfMetres);
                    }
                    oSheet.Cells[row++, labelColumn] = (object)"TURN OVER";
                    column = 2;
                    for (int year = this.dtFrom.Value.Year; year < this.dtpTo.Value.Year + 1; year++)
                    {
                        DateTime monthStart = Convert.ToDateTime(year.ToString() + "-" + date.Month.ToString() + "-01");
                        string where = "WHERE approval_date like '" + monthStart.ToString("yyyy-MM") + "%' AND deleted = 'no'";
                        double sumOfMetres = RaldeVikCache.getCache().connect.getSumOfMetres(new Jobcard(), where, 0.0);
                        oSheet.Cells[row - 1, column++] = (object)("'" + sumOfMetres);
                    }
                    // Leaves one blank row after each block of eight label rows, before the next
                    // month's heading.
                    row++;
                    date = date.AddMonths(1);
                }
            }
            else
            {
                // Yearly layout: the same eight metrics as the monthly layout, one row each. Every
                // date column is matched by the bare year as a prefix, for example '2020%', so
                // each cell covers a whole calendar year.
                int labelColumn = 1;
                oSheet.Cells[row++, labelColumn] = (object)"LEADS";
                int column = 2;
                for (int year = this.dtFrom.Value.Year; year < this.dtpTo.Value.Year + 1; year++)
                {
                    string where = "WHERE loaded_date like '" + year.ToString() + "%' AND non_lead = 0 AND deleted = 'no'";
                    int count = RaldeVikCache.getCache().connect.getCountOforders(new Leads(), where);
                    oSheet.Cells[row - 1, column++] = (object)("'" + count);
                }
                oSheet.Cells[row++, labelColumn] = (object)"NUMBER OF SALES";
                column = 2;
                for (int year = this.dtFrom.Value.Year; year < this.dtpTo.Value.Year + 1; year++)
                {
                    string where = "WHERE created like '" + year.ToString() + "%' AND deleted = 'no'";
                    int count = RaldeVikCache.getCache().connect.getCountOforders(new Jobcard(), where);
                    oSheet.Cells[row - 1, column++] = (object)("'" + count);
                }
                oSheet.Cells[row++, labelColumn] = (object)"CLOSING RATIO";
                column = 2;
                for (int year = this.dtFrom.Value.Year; year < this.dtpTo.Value.Year + 1; year++)
                {
                    string where = "WHERE loaded_date like '" + year.ToString() + "%' AND non_lead = 0 AND deleted = 'no'";
                    int leadCount = RaldeVikCache.getCache().connect.getCountOforders(new Leads(), where);
                    where = "WHERE created like '" + year.ToString() + "%' AND deleted = 'no'";
                    int salesCount = RaldeVikCache.getCache().connect.getCountOforders(new Jobcard(), where);
                    string ratio = "0:0";
                    decimal number = 0m;
                    try
                    {
                        decimal d = Math.Round((decimal)Convert.ToDouble((decimal)leadCount / (decimal)salesCount), 3, MidpointRounding.AwayFromZero);
                        double factor = Math.Pow(10.0, (double)Convert.ToInt32(2));
                        number = Math.Ceiling(d * Convert.ToDecimal(factor)) / Convert.ToDecimal(factor);
                        number = Math.Round(number, 1, MidpointRounding.ToEven);
                        ratio = "'1 : " + number;
                    }
                    catch
                    {
                        ratio = "'0 : " + leadCount;
                    }
                    oSheet.Cells[row - 1, column++] = (object)ratio;
                }
                oSheet.Cells[row++, labelColumn] = (object)"APPROVAL M2 (SALVAGE)";
                column = 2;
                for (int year = this.dtFrom.Value.Year; year < this.dtpTo.Value.Year + 1; year++)
                {
                    string where = "WHERE approval_date like '" + year.ToString() + "%' AND deleted = 'no'";
                    double sumOfMetres = RaldeVikCache.getCache().connect.getSumOfMetres(new Jobcard(), where, 1.0);
                    oSheet.Cells[row - 1, column++] = (object)("'" + sumOfMetres);
                }
                oSheet.Cells[row++, labelColumn] = (object)"APPORVALS M2 (ACTUAL)";
                column = 2;
                for (int year = this.dtFrom.Value.Year; year < this.dtpTo.Value.Year + 1; year++)
                {
                    string where = "WHERE approval_date like '" + year.ToString() + "%' AND deleted = 'no'";
                    double sumOfMetres = RaldeVikCache.getCache().connect.getSumOfMetres(new Jobcard(), where, 1000.0);
                    oSheet.Cells[row - 1, column++] = (object)("'" + sumOfMetres);
                }
                oSheet.Cells[row++, labelColumn] = (object)"COMPLETED M2";
                column = 2;
                for (int year = this.dtFrom.Value.Year; year < this.dtpTo.Value.Year + 1; year++)
                {
                    string where = "WHERE completion_date like '" + year.ToString() + "%' AND deleted = 'no'";
                    double sumOfMetres = RaldeVikCache.getCache().connect.getSumOfMetres(new Jobcard(), where, 1000.0);
                    oSheet.Cells[row - 1, column++] = (object)("'" + sumOfMetres);
                }
                oSheet.Cells[row++, labelColumn] = (object)"SALES";
                column = 2;
                for (int year = this.dtFrom.Value.Year; year < this.dtpTo.Value.Year + 1; year++)
                {
                    string where = "WHERE completion_date like '" + year.ToString() + "%' AND deleted = 'no'";
                    double sumOfMetres = RaldeVikCache.getCache().connect.getSumOfMetres(new Jobcard(), where, 0.0);
                    oSheet.Cells[row - 1, column++] = (object)("'" + sumOfMetres);
                }
                oSheet.Cells[row++, labelColumn] = (object)"TURN OVER";
                column = 2;
                for (int year = this.dtFrom.Value.Year; year < this.dtpTo.Value.Year + 1; year++)
                {
                    string where = "WHERE approval_date like '" + year.ToString() + "%' AND deleted = 'no'";
                    double sumOfMetres = RaldeVikCache.getCache().connect.getSumOfMetres(new Jobcard(), where, 0.0);
                    oSheet.Cells[row - 1, column++] = (object)("'" + sumOfMetres);
                }
                // Trailing blank row, so the returned row is one past it.
                row++;
            }
            return row;
        }

        /// <summary>
        /// Releases the designer container if one exists, then the form's own resources through the
        /// base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the dialog's controls and layout and wires the two button click handlers. The
        /// combo box items listed here are the exact strings printBody compares against.
        /// </summary>
        private void InitializeComponent()
        {
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.dtFrom = new System.Windows.Forms.DateTimePicker();
            this.dtpTo = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cbMonthly = new System.Windows.Forms.CheckBox();
            this.cboxLeads = new System.Windows.Forms.ComboBox();
            this.cbtype = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(173, 129);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(85, 23);
            this.button1.TabIndex = 0;
            this.button1.Text = "Cancel";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(82, 129);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(85, 23);
            this.button2.TabIndex = 0;
            this.button2.Text = "Report";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click);
            // 
            // dtFrom
            // 
            this.dtFrom.Location = new System.Drawing.Point(51, 9);
            this.dtFrom.Name = "dtFrom";
            this.dtFrom.Size = new System.Drawing.Size(207, 20);
            this.dtFrom.TabIndex = 1;
            // 
            // dtpTo
            // 
            this.dtpTo.Location = new System.Drawing.Point(51, 35);
            this.dtpTo.Name = "dtpTo";
            this.dtpTo.Size = new System.Drawing.Size(207, 20);
            this.dtpTo.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(22, 35);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(23, 13);
            this.label2.TabIndex = 19;
            this.label2.Text = "To:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(33, 13);
            this.label1.TabIndex = 18;
            this.label1.Text = "From:";
            // 
            // cbMonthly
            // 
            this.cbMonthly.AutoSize = true;
            this.cbMonthly.Location = new System.Drawing.Point(51, 61);
            this.cbMonthly.Name = "cbMonthly";
            this.cbMonthly.Size = new System.Drawing.Size(63, 17);
            this.cbMonthly.TabIndex = 20;
            this.cbMonthly.Text = "Monthly";
            this.cbMonthly.UseVisualStyleBackColor = true;
            // 
            // cboxLeads
            // 
            this.cboxLeads.FormattingEnabled = true;
            this.cboxLeads.Items.AddRange(new object[] {
                "Leads",
                "Number of Sales",
                "Closing Ratio",
                "Approvals M2 (Salvage)",
                "Approvals M2 (Actual)",
                "Completed M2",
                "Sales",
                "Turn Over"});
            this.cboxLeads.Location = new System.Drawing.Point(137, 85);
            this.cboxLeads.Name = "cboxLeads";
            this.cboxLeads.Size = new System.Drawing.Size(121, 21);
            this.cboxLeads.TabIndex = 21;
            // 
            // cbtype
            // 
            this.cbtype.AutoSize = true;
            this.cbtype.Location = new System.Drawing.Point(51, 87);
            this.cbtype.Name = "cbtype";
            this.cbtype.Size = new System.Drawing.Size(80, 17);
            this.cbtype.TabIndex = 22;
            this.cbtype.Text = "Monthly by:";
            this.cbtype.UseVisualStyleBackColor = true;
            // 
            // HistoryReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(274, 177);
            this.Controls.Add(this.cbtype);
            this.Controls.Add(this.cboxLeads);
            this.Controls.Add(this.cbMonthly);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dtpTo);
            this.Controls.Add(this.dtFrom);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "HistoryReport";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "HistoryReport";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
