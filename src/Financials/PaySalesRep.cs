/*
 * Pays a sales rep from a Windows Forms screen in one of three modes: commission, petrol only, or
 * override, where override is chosen by the constructor flag. populateListview loads the selected
 * rep's payable jobcards into listView1, orders still owing money into listView2 and general
 * advances into listView3. Pay runs createReport2, which builds an Excel sheet through
 * printHeadings2, printBody2 and printFooter2; printBody2 also saves payments, jobcards and
 * advance repayments as it goes. The sheet is then exported to PDF and copies are stored against
 * each paid jobcard. Total, advanced, advancing, jobcardsPaid and ADVPayment carry state between
 * these steps, and Print History builds a similar PDF from saved payment records.
 */
namespace RaldeVik.Financials
{
    using RaldeVik;
    using RaldeVik.Cache;
    using RaldeVik.MYSQL;
    using RaldeVik.Objects;
    using RaldeVik.Orders;
    using Microsoft.Office.Core;
    using Microsoft.Office.Interop.Excel;
    using MySql.Data.MySqlClient;
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Reflection;
    using System.Windows.Forms;
    using Button = System.Windows.Forms.Button;
    using CheckBox = System.Windows.Forms.CheckBox;
    using ComboBox = System.Windows.Forms.ComboBox;
    using Font = System.Drawing.Font;
    using Label = System.Windows.Forms.Label;
    using MenuItem = System.Windows.Forms.MenuItem;
    using Point = System.Drawing.Point;

    /// <summary>
    /// The Pay flow depends on populateListview having run first, because printBody2 reads the
    /// Jobcard tags and the sub-item columns in the order populateListview writes them.
    /// </summary>
    public class PaySalesRep : Form
    {
        /// <summary>
        /// Running amount paid in one Pay run. btnPay_Click zeroes it before createReport2,
        /// printBody2 adds each row's commission, advance, override, petrol or new general advance
        /// and subtracts advance repayments, and printFooter2 prints it.
        /// </summary>
        public double Total;
        /// <summary>
        /// Sum of card.advanced over paid commission rows that are not advance rows. createReport2
        /// and createReport3 zero it, and printFooter2 subtracts it from Total in non-override mode
        /// because those advances were paid out earlier.
        /// </summary>
        public double advanced;
        /// <summary>
        /// Set once from the constructor flag; it switches the jobcard queries, list columns, sheet
        /// columns and which jobcard fields printBody2 marks as paid.
        /// </summary>
        private bool over_ride;
        private ContextMenu menu = new ContextMenu();
        /// <summary>
        /// Jobcards whose advance rows came in through advancepay. printBody2 looks each card up
        /// here to treat its row as an advance, and populateListview replaces it with an empty
        /// list, so a reload discards advances not yet paid.
        /// </summary>
        private ArrayList advancing = new ArrayList();
        /// <summary>
        /// Set by printBody2 when the run added or repaid a general advance; createReport2 then
        /// also stores the PDF against the employee as an Efile of type 10.
        /// </summary>
        private bool ADVPayment;
        /// <summary>
        /// Jobcards printed in the current Pay run, filled by printBody2 and cleared by
        /// btnPay_Click; createReport2 stores the invoice PDF against each one.
        /// </summary>
        private ArrayList jobcardsPaid = new ArrayList();
        private double salesRepTotal;
        private double petrolAmount;
        /// <summary>
        /// Running totals for the history sheet, added up in printBody3 and printed and then zeroed
        /// by printFooter3.
        /// </summary>
        public double histAdvanced;
        public double histTotal;
        private IContainer components = null;
        private ComboBox comboBox1;
        private Label label1;
        private ListView listView1;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private ColumnHeader columnHeader5;
        private ColumnHeader columnHeader6;
        private ColumnHeader columnHeader7;
        private Label label2;
        private Button btnPay;
        private Button btnClose;
        private ColumnHeader columnHeader8;
        private Button button1;
        private Button button2;
        private CheckBox cbPayOnlyPetrol;
        private ColumnHeader columnHeader15;
        private ColumnHeader columnHeader16;
        private ListView listView2;
        private ColumnHeader columnHeader9;
        private ColumnHeader columnHeader10;
        private ColumnHeader columnHeader11;
        private ColumnHeader columnHeader12;
        private ColumnHeader columnHeader13;
        private ColumnHeader columnHeader14;
        private ColumnHeader columnHeader17;
        private ColumnHeader columnHeader18;
        private Button btnAdvancePay;
        private Label lblTtlpay;
        private Label lblTtlAdPay;
        private Button btnPrintHist;
        private DateTimePicker dtpDatePaid;
        private ColumnHeader columnHeader19;
        private ColumnHeader columnHeader20;
        private Label label3;
        private Button btnGeneralAdvance;
        private Label label4;
        private ListView listView3;
        private ColumnHeader columnHeader21;
        private ColumnHeader columnHeader22;
        private ColumnHeader columnHeader23;
        private ColumnHeader columnHeader24;
        private Label lblPayPercent;
        private NumericUpDown nudPercent;
        private Button btnChangePercent;
        private Button btncan;

        /// <summary>
        /// In override mode the petrol checkbox, paid-date picker and history button are hidden and
        /// the percentage controls shown. A narrow "%" column is also appended to listView1 to hold
        /// the override_percent sub-item that populateListview adds last. comboBox1 is filled with
        /// the employee entries whose ComboBoxItem tag, id and text the rest of the form reads.
        /// </summary>
        public PaySalesRep(bool override_payment)
        {
            this.InitializeComponent();
            if (override_payment)
            {
                this.cbPayOnlyPetrol.Visible = false;
                this.dtpDatePaid.Visible = false;
                this.btnPrintHist.Visible = false;
                this.lblPayPercent.Visible = true;
                this.nudPercent.Visible = true;
                this.listView1.View = View.Details;
                this.listView1.Columns.Add("%", 0x19, HorizontalAlignment.Left);
                this.btnChangePercent.Visible = true;
            }
            this.over_ride = override_payment;
            this.comboBox1.Items.AddRange(RaldeVikCache.getCache().RaldeVikWrapper.getAllEmployeesCB());
            MenuItem item = new MenuItem("View Order");
            item.Click += new EventHandler(this.item_Click);
            this.menu.MenuItems.Add(item);
            // Override payments work only on listView1: the owing-orders list and the Advance Pay
            // button are disabled, and populateListview leaves listView2 untouched in this mode.
            if (this.over_ride)
            {
                this.Text = "Pay Override";
                this.listView2.Enabled = false;
                this.btnAdvancePay.Enabled = false;
            }
        }

        /// <summary>
        /// Returns text for use inside a single-quoted MySQL literal. Null becomes an empty string,
        /// and MySqlHelper.EscapeString escapes quotes and backslashes. It is used for the rep's
        /// name in the allocated_to filters of populateListview.
        /// </summary>
        private static string escapeSql(string value)
        {
            return value == null ? "" : MySqlHelper.EscapeString(value);
        }

        /// <summary>
        /// Cancel leaves custom-percentage mode. With btnChangePercent visible again, btnPay_Click
        /// and printBody2 pay each card's full override_amount instead of scaling it by nudPercent.
        /// </summary>
        private void btncan_Click(object sender, EventArgs e)
        {
            this.btncan.Visible = false;
            this.btnChangePercent.Visible = true;
        }

        /// <summary>
        /// Only the first selected owing order is used. The amount offered to AdvancePay is the
        /// row's Amount column (total_com less petrol, from populateListview) minus what was
        /// already advanced; for example, Amount 3000 with card.advanced 1000 gives 2000. The form
        /// itself is passed to the dialog.
        /// </summary>
        private void btnAdvancePay_Click(object sender, EventArgs e)
        {
            if (this.listView2.SelectedItems.Count > 0)
            {
                Jobcard card = (Jobcard)this.listView2.SelectedItems[0].Tag;
                ListViewItem item = this.listView2.SelectedItems[0];
                AdvancePay advanceDialog = new AdvancePay(card, Convert.ToDouble(item.SubItems[1].Text) - card.advanced, this);
                advanceDialog.ShowDialog();
            }
        }

        /// <summary>
        /// Adds an advance for a listView2 order to listView1 and records it in advancing, so
        /// printBody2 pays it as an advance rather than as commission. amountObject must be a boxed double.
        /// </summary>
        public void advancepay(object amountObject, object cardObject)
        {
            Jobcard card = (Jobcard)cardObject;
            double advanceAmount = (double)amountObject;
            // Stops a second row for the same card. Only rows tagged with a Jobcard are compared,
            // so general advance rows never match, while a payable commission row for the same
            // card in listView1 does count as a match.
            foreach (ListViewItem item in this.listView1.Items)
            {
                if ((item.Tag.GetType() == typeof(Jobcard)) && (((Jobcard)item.Tag).id == card.id))
                {
                    MessageBox.Show("Advance already added");
                    return;
                }
            }
            string voSuffix = "";
            if (card.vo_jobcard > 0)
            {
                voSuffix = " VO" + card.vo_jobcard.ToString();
            }
            // Builds the row in listView1's column order: Order #, Amount (the advance), Petrol
            // Paid as "NA", Contract Price, Com % as "NA", metres, contract date, prior advance
            // and client. Sub-item 1 is what printBody2 and listView1_ItemChecked read as the
            // amount. UseItemStyleForSubItems is false so that the white-on-black amount cell
            // keeps its own colours.
            ListViewItem advanceRow = new ListViewItem(RaldeVikCache.getCache().RaldeVikWrapper.glob.region + card.id.ToString() + voSuffix)
            {
                UseItemStyleForSubItems = false
            };
            advanceRow.SubItems.Add(advanceAmount.ToString(), Color.White, Color.Black, this.Font);
            advanceRow.SubItems.Add("NA");
            advanceRow.SubItems.Add(card.contract_price.ToString());
            advanceRow.SubItems.Add("NA");
            advanceRow.SubItems.Add(card.actual_metres.ToString());
            advanceRow.SubItems.Add(card.salvage_metres.ToString());
            advanceRow.SubItems.Add(card.contract_date);
            advanceRow.SubItems.Add(card.advanced.ToString());
            advanceRow.SubItems.Add(card.title + ", " + card.surname);
            advanceRow.Tag = card;
            this.listView1.Items.Add(advanceRow);
            // Recording the card in advancing is what makes printBody2 handle this row as an
            // advance rather than as commission.
            this.advancing.Add(card);
            // The still-selected listView2 row is taken to be this card's row and is removed, so
            // the same owing order is no longer offered for an advance from there.
            if (this.listView2.SelectedItems.Count > 0)
            {
                ListViewItem selectedRow = this.listView2.SelectedItems[0];
                this.listView2.Items.Remove(selectedRow);
            }
            // lblTtlpay holds the plain number that populateListview wrote there, and the advance
            // is added to it. For example, 12500 plus an advance of 2000 shows 14500.
            double payTotal = Convert.ToDouble(this.lblTtlpay.Text);
            payTotal += advanceAmount;
            this.lblTtlpay.Text = payTotal.ToString();
        }

        /// <summary>
        /// Enters custom-percentage mode. The button's visibility is the only flag for this mode:
        /// btnPay_Click and printBody2 test !btnChangePercent.Visible to scale override amounts by
        /// nudPercent.
        /// </summary>
        private void btnChangePercent_Click(object sender, EventArgs e)
        {
            this.btnChangePercent.Visible = false;
            this.btncan.Visible = true;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        /// <summary>
        /// Adds a new general advance for the selected employee as a checked row tagged with the
        /// General_Advance the Advance dialog returns; nothing is saved here. printBody2 recognises
        /// the row because its tag is not a Jobcard, and saves it as part of Pay. A null genAdv
        /// after the dialog closes means nothing is added.
        /// </summary>
        private void btnGeneralAdvance_Click(object sender, EventArgs e)
        {
            ComboBoxItem selectedItem = (ComboBoxItem)this.comboBox1.SelectedItem;
            if (selectedItem != null)
            {
                Advance advanceDialog = new Advance((Employee)selectedItem.tag);
                advanceDialog.ShowDialog();
                if (advanceDialog.genAdv != null)
                {
                    // The row has only the label and amount columns; since ItemChecked reads
                    // sub-item 1, the advance amount counts in the running total label.
                    ListViewItem item = new ListViewItem("ADVANCE");
                    item.SubItems.Add(advanceDialog.genAdv.amount.ToString());
                    item.Checked = true;
                    item.Tag = advanceDialog.genAdv;
                    this.listView1.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// Validates the selection and, in override mode, the percentage before running
        /// createReport2, which does all the saving. It then reloads the lists from the database so
        /// paid cards drop out.
        /// </summary>
        private void btnPay_Click(object sender, EventArgs e)
        {
            if (this.comboBox1.SelectedItem == null)
            {
                MessageBox.Show("No Sales rep selected");
                return;
            }
            if (this.over_ride && (MessageBox.Show("*Override percentage set?\n\nCONTINUE?", "Reminder", MessageBoxButtons.YesNo) == DialogResult.No))
            {
                return;
            }
            bool hasCommercial = false;
            bool hasResidential = false;
            // Custom-percentage checks apply only in override mode while btnChangePercent is
            // hidden. Each checked card must allow at least the chosen percentage, and
            // adjustedTotal scales each override_amount to that percentage. Example:
            // override_amount 600 at override_percent 3 with nudPercent 2 adds 600 / 3 * 2 = 400
            // to adjustedTotal and 600 to unadjustedTotal.
            if (this.over_ride && !this.btnChangePercent.Visible)
            {
                double adjustedTotal = 0.0;
                double unadjustedTotal = 0.0;
                double sharedPercent = 0.0;
                foreach (ListViewItem item in this.listView1.Items)
                {
                    if (!item.Checked)
                    {
                        continue;
                    }
                    Jobcard card = (Jobcard)item.Tag;
                    if (card.street_type == "Residential")
                    {
                        hasResidential = true;
                    }
                    if (card.street_type == "Commercial")
                    {
                        hasCommercial = true;
                    }
                    // Rejects the run when the chosen percentage is above a card's own
                    // override_percent, for example nudPercent 4 against a card at 3.
                    if (card.override_percent < (double)this.nudPercent.Value)
                    {
                        MessageBox.Show("% change cannot be greater that maximum allowed");
                        return;
                    }
                    if (!this.btnChangePercent.Visible)
                    {
                        adjustedTotal += (card.override_amount / card.override_percent) * Convert.ToDouble(this.nudPercent.Value);
                        unadjustedTotal += card.override_amount;
                    }
                    // Every checked card must carry the same override_percent. The first card sets
                    // sharedPercent, and any later mismatch stops the payment.
                    if ((sharedPercent != 0.0) && (sharedPercent != card.override_percent))
                    {
                        MessageBox.Show("Different % detected, cannot continue");
                        return;
                    }
                    sharedPercent = card.override_percent;
                }
                // The confirmation shows only when the checked cards are all of one street type. A
                // mix falls through to the refusal below, and Cancel returns before anything is
                // written.
                if ((hasCommercial != hasResidential) && (MessageBox.Show("Paying R" + RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(adjustedTotal.ToString()) + "\nAdjusted from R" + RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(unadjustedTotal.ToString()), "PAYING", MessageBoxButtons.OKCancel) == DialogResult.Cancel))
                {
                    return;
                }
            }
            // hasCommercial and hasResidential are only set in the custom-percentage loop above, so a
            // residential/commercial mix is only refused on that path.
            if (hasCommercial && hasResidential)
            {
                MessageBox.Show("You cannot pay residential jobs with commercial jobs");
            }
            else
            {
                // Resets the per-run state before createReport2. populateListview then reloads, so
                // paid rows are gone and any advances left in advancing are dropped.
                this.jobcardsPaid.Clear();
                this.Total = 0.0;
                this.createReport2();
                this.populateListview();
            }
        }

        /// <summary>
        /// History printing needs a selected rep because printBody3 queries payments by its id and
        /// by dtpDatePaid's date.
        /// </summary>
        private void btnPrintHist_Click(object sender, EventArgs e)
        {
            if ((ComboBoxItem)this.comboBox1.SelectedItem != null)
            {
                this.createReport3();
            }
            else
            {
                MessageBox.Show("No Sales rep selected");
            }
        }

        /// <summary>
        /// Checking each row raises ItemChecked, so the total label is recomputed after every
        /// change; button2 does the same when unchecking.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in this.listView1.Items)
            {
                item.Checked = true;
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in this.listView1.Items)
            {
                item.Checked = false;
            }
        }

        /// <summary>
        /// Clears listView1 so that rows loaded for the other mode cannot be paid under this one.
        /// The list stays empty until populateListview runs again, for example when comboBox1's
        /// selection changes.
        /// </summary>
        private void cbPayOnlyPetrol_CheckedChanged(object sender, EventArgs e)
        {
            this.listView1.Items.Clear();
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.listView1.Items.Clear();
            this.populateListview();
        }

        /// <summary>
        /// Builds the pay sheet in a new, hidden Excel instance and fills it through
        /// printHeadings2, printBody2 and printFooter2 in that order, passing the next free row
        /// along. It then protects the sheet and exports it to PDF. printBody2 saves payments and
        /// jobcards before the export, so an export failure leaves those saves in place and skips
        /// only the PDF and its Efile copies.
        /// </summary>
        private void createReport2()
        {
            this.advanced = 0.0;
            Microsoft.Office.Interop.Excel.Application app = new Microsoft.Office.Interop.Excel.Application();
            _Workbook workbook = (_Workbook)app.Workbooks.Add(Missing.Value);
            _Worksheet activeSheet = (_Worksheet)workbook.ActiveSheet;
            try
            {
                // Fits the sheet one page wide and up to 20 pages tall; any error while setting
                // these page options is ignored.
                activeSheet.PageSetup.Zoom = false;
                activeSheet.PageSetup.FitToPagesWide = 1;
                activeSheet.PageSetup.FitToPagesTall = 20;
            }
            catch (Exception)
            {
            }
            // Starts at row 1. printHeadings2 returns 7, leaving a blank row after the bordered
            // heading block, and printBody2 returns the row of its last line for printFooter2.
            int row = 1;
            row = this.printHeadings2(activeSheet, row);
            row = this.printBody2(activeSheet, row);
            this.printFooter2(activeSheet, row);
            app.Visible = false;
            app.UserControl = true;
            try
            {
                // The logo is added at the top left, 60 by 60 points at (5, 5), only if the file
                // exists under FileLocations plus subDirectory. Any error leaves the sheet without
                // it.
                new Bitmap(Properties.Resources.Logo);
                if (File.Exists(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + RaldeVikCache.getCache().RaldeVikWrapper.subDirectory + @"\Logo.jpg"))
                {
                    activeSheet.Shapes.AddPicture(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + RaldeVikCache.getCache().RaldeVikWrapper.subDirectory + @"\Logo.jpg", MsoTriState.msoFalse, MsoTriState.msoTrue, 5f, 5f, 60f, 60f);
                }
            }
            catch
            {
            }
            // Auto-fits columns 1 to 100 once all values are written, and the sheet is protected
            // afterwards.
            activeSheet.get_Range(activeSheet.Cells[1, 1], activeSheet.Cells[100, 100]).EntireColumn.AutoFit();
            activeSheet.Protect("SHEET_PROTECT_PASSWORD", activeSheet.ProtectDrawingObjects, true, activeSheet.ProtectScenarios, true, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value);
            try
            {
                // Output goes to salesRepInvoices\<rep name>\Monthly invoice <yyyyMMddHHmmss>, and
                // both folders are created if absent. Because the stamp includes seconds, two runs
                // in the same minute get different names.
                if (!Directory.Exists(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + @"salesRepInvoices\"))
                {
                    Directory.CreateDirectory(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + @"salesRepInvoices");
                }
                string stamp = DateTime.Now.ToString("yyyyMMddHHmmss");
                if (!Directory.Exists(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + @"salesRepInvoices\" + this.comboBox1.Text))
                {
                    Directory.CreateDirectory(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + @"salesRepInvoices\" + this.comboBox1.Text);
                }
                // ExportAsFixedFormat is given the path without an extension, and the later steps
                // open and read the same path with ".pdf" appended. The workbook then closes
                // without saving and Excel quits.
                workbook.ExportAsFixedFormat(XlFixedFormatType.xlTypePDF, RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + @"salesRepInvoices\" + this.comboBox1.Text + "//Monthly invoice " + stamp, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value);
                workbook.Close(false, Missing.Value, Missing.Value);
                app.Quit();
                try
                {
                    // Opening the PDF in its default viewer is best effort; a failure here does
                    // not stop the Efile saves below.
                    Process.Start(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + @"salesRepInvoices\" + this.comboBox1.Text + "//Monthly invoice " + stamp + ".pdf");
                }
                catch
                {
                }
                // Each paid jobcard gets its own copy of the PDF bytes as an Efile of type 2,
                // named with the rep and the day's date.
                foreach (Jobcard card in this.jobcardsPaid)
                {
                    Efile efile = new Efile
                    {
                        jobcard = card.id,
                        file_name = "Sales_Rep_Paid_" + this.comboBox1.Text + " " + DateTime.Now.ToString("yyyyMMdd"),
                        type = 2,
                        extension = "pdf",
                        date = DateTime.Now.ToString("yyyy-MM-dd"),
                        file = File.ReadAllBytes(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + @"salesRepInvoices\" + this.comboBox1.Text + "//Monthly invoice " + stamp + ".pdf")
                    };
                    RaldeVikCache.getCache().connect.save(efile);
                }
                // When printBody2 saw general advance activity, the same PDF is also stored once
                // against the employee, with type 10 and jobcard 0.
                if (this.ADVPayment)
                {
                    ComboBoxItem selectedItem = (ComboBoxItem)this.comboBox1.SelectedItem;
                    Efile employeeEfile = new Efile
                    {
                        jobcard = 0,
                        file_name = "GENERAL_ADVANCE_DETAIL_" + this.comboBox1.Text + " " + DateTime.Now.ToString("yyyyMMdd"),
                        type = 10,
                        employee = selectedItem.id,
                        extension = "pdf",
                        date = DateTime.Now.ToString("yyyy-MM-dd"),
                        file = File.ReadAllBytes(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + @"salesRepInvoices\" + this.comboBox1.Text + "//Monthly invoice " + stamp + ".pdf")
                    };
                    RaldeVikCache.getCache().connect.save(employeeEfile);
                }
            }
            catch (Exception exception)
            {
                // Any failure while saving makes Excel visible and reports the message. If the
                // export itself failed, the workbook is still open there because Close and Quit
                // were not reached.
                app.Visible = true;
                MessageBox.Show("The invoice could not be saved: " + exception.Message);
            }
        }

        /// <summary>
        /// Uses the same Excel pipeline as createReport2, but builds the history sheet from
        /// printHeadings3, printBody3 and printFooter3 and saves nothing to the database. The PDF
        /// goes under salesRepInvoices\HISTORY\&lt;rep name&gt; with a stamp to the minute and is
        /// opened at once. Any failure only makes Excel visible, with no message.
        /// </summary>
        private void createReport3()
        {
            this.advanced = 0.0;
            Microsoft.Office.Interop.Excel.Application app = new Microsoft.Office.Interop.Excel.Application();
            _Workbook workbook = (_Workbook)app.Workbooks.Add(Missing.Value);
            _Worksheet activeSheet = (_Worksheet)workbook.ActiveSheet;
            try
            {
                activeSheet.PageSetup.Zoom = false;
                activeSheet.PageSetup.FitToPagesWide = 1;
                activeSheet.PageSetup.FitToPagesTall = 20;
            }
            catch (Exception)
            {
            }
            int row = 1;
            row = this.printHeadings3(activeSheet, row);
            row = this.printBody3(activeSheet, row);
            this.printFooter3(activeSheet, row);
            app.Visible = false;
            app.UserControl = true;
            try
            {
                new Bitmap(Properties.Resources.Logo);
                if (File.Exists(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + RaldeVikCache.getCache().RaldeVikWrapper.subDirectory + @"\Logo.jpg"))
                {
                    activeSheet.Shapes.AddPicture(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + RaldeVikCache.getCache().RaldeVikWrapper.subDirectory + @"\Logo.jpg", MsoTriState.msoFalse, MsoTriState.msoTrue, 5f, 5f, 60f, 60f);
                }
            }
            catch
            {
            }
            activeSheet.get_Range(activeSheet.Cells[1, 1], activeSheet.Cells[100, 100]).EntireColumn.AutoFit();
            activeSheet.Protect("SHEET_PROTECT_PASSWORD", activeSheet.ProtectDrawingObjects, true, activeSheet.ProtectScenarios, true, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value);
            try
            {
                // Creates the HISTORY folder and a folder named after the rep under it before the
                // export writes there.
                if (!Directory.Exists(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + @"salesRepInvoices\HISTORY"))
                {
                    Directory.CreateDirectory(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + @"salesRepInvoices\HISTORY");
                }
                if (!Directory.Exists(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + @"salesRepInvoices\" + DateTime.Now.ToString("yyyyMMddHHmm")))
                {
                    Directory.CreateDirectory(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + @"salesRepInvoices\HISTORY\" + this.comboBox1.Text);
                }
                string stamp = DateTime.Now.ToString("yyyyMMddHHmm");
                workbook.ExportAsFixedFormat(XlFixedFormatType.xlTypePDF, RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + @"salesRepInvoices\HISTORY\" + this.comboBox1.Text + "//Monthly invoice " + stamp, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value);
                workbook.Close(false, Missing.Value, Missing.Value);
                app.Quit();
                Process.Start(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + @"salesRepInvoices\HISTORY\" + this.comboBox1.Text + "//Monthly invoice " + stamp + ".pdf");
            }
            catch (Exception)
            {
                app.Visible = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. listView1 is checkable with eleven columns: Order #, Amount, Petrol
        /// Paid, Contract Price, Com %, AMtrs, SMtrs, Contract Date, Advanced, Client and VO, so
        /// sub-item 1 is the amount and sub-item 10 the VO total that printBody2 reads. listView2
        /// lists owing orders in nine columns, and listView3 shows general advances. nudPercent
        /// allows 1 to 5 and starts at 1, each decimal built from its four-int form. The % label,
        /// spinner, Change % and Cancel buttons start hidden.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(PaySalesRep));
            this.comboBox1 = new ComboBox();
            this.label1 = new Label();
            this.listView1 = new ListView();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.columnHeader3 = new ColumnHeader();
            this.columnHeader4 = new ColumnHeader();
            this.columnHeader5 = new ColumnHeader();
            this.columnHeader6 = new ColumnHeader();
            this.columnHeader7 = new ColumnHeader();
            this.columnHeader8 = new ColumnHeader();
            this.columnHeader15 = new ColumnHeader();
            this.columnHeader16 = new ColumnHeader();
            this.columnHeader19 = new ColumnHeader();
            this.label2 = new Label();
            this.btnClose = new Button();
            this.button1 = new Button();
            this.button2 = new Button();
            this.cbPayOnlyPetrol = new CheckBox();
            this.listView2 = new ListView();
            this.columnHeader9 = new ColumnHeader();
            this.columnHeader10 = new ColumnHeader();
            this.columnHeader11 = new ColumnHeader();
            this.columnHeader12 = new ColumnHeader();
            this.columnHeader13 = new ColumnHeader();
            this.columnHeader14 = new ColumnHeader();
            this.columnHeader17 = new ColumnHeader();
            this.columnHeader18 = new ColumnHeader();
            this.columnHeader20 = new ColumnHeader();
            this.lblTtlpay = new Label();
            this.lblTtlAdPay = new Label();
            this.btnPrintHist = new Button();
            this.dtpDatePaid = new DateTimePicker();
            this.label3 = new Label();
            this.label4 = new Label();
            this.btnGeneralAdvance = new Button();
            this.btnAdvancePay = new Button();
            this.btnPay = new Button();
            this.listView3 = new ListView();
            this.columnHeader21 = new ColumnHeader();
            this.columnHeader22 = new ColumnHeader();
            this.columnHeader23 = new ColumnHeader();
            this.columnHeader24 = new ColumnHeader();
            this.lblPayPercent = new Label();
            this.nudPercent = new NumericUpDown();
            this.btnChangePercent = new Button();
            this.btncan = new Button();
            this.nudPercent.BeginInit();
            base.SuspendLayout();
            this.comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new Point(0x4d, 9);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new Size(0xf9, 0x15);
            this.comboBox1.TabIndex = 0;
            this.comboBox1.SelectedIndexChanged += new EventHandler(this.comboBox1_SelectedIndexChanged);
            this.label1.AutoSize = true;
            this.label1.Location = new Point(13, 12);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x3a, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Sales Rep:";
            this.listView1.CheckBoxes = true;
            this.listView1.Columns.AddRange(new ColumnHeader[] { this.columnHeader1, this.columnHeader2, this.columnHeader3, this.columnHeader4, this.columnHeader5, this.columnHeader6, this.columnHeader7, this.columnHeader8, this.columnHeader15, this.columnHeader16, this.columnHeader19 });
            this.listView1.FullRowSelect = true;
            this.listView1.GridLines = true;
            this.listView1.HideSelection = false;
            this.listView1.Location = new Point(0x10, 0x3f);
            this.listView1.Name = "listView1";
            this.listView1.Size = new Size(0x36c, 230);
            this.listView1.TabIndex = 2;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = View.Details;
            this.listView1.ItemChecked += new ItemCheckedEventHandler(this.listView1_ItemChecked);
            this.listView1.MouseClick += new MouseEventHandler(this.listView1_MouseClick);
            this.columnHeader1.Text = "Order #";
            this.columnHeader1.Width = 0x49;
            this.columnHeader2.Text = "Amount";
            this.columnHeader2.Width = 0x48;
            this.columnHeader3.Text = "Petrol Paid";
            this.columnHeader3.Width = 90;
            this.columnHeader4.Text = "Contract Price";
            this.columnHeader4.Width = 0x62;
            this.columnHeader5.Text = "Com %";
            this.columnHeader6.Text = "AMtrs";
            this.columnHeader6.Width = 0x2a;
            this.columnHeader7.Text = "SMtrs";
            this.columnHeader7.Width = 0x2a;
            this.columnHeader8.Text = "Contract Date";
            this.columnHeader8.Width = 0x57;
            this.columnHeader15.Text = "Advanced";
            this.columnHeader16.Text = "Client";
            this.columnHeader16.Width = 0x91;
            this.columnHeader19.Text = "VO";
            this.label2.AutoSize = true;
            this.label2.Location = new Point(13, 0x2f);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0xd6, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "**Check the items you would like to pay **";
            this.btnClose.Location = new Point(0x331, 0x248);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(0x4b, 0x17);
            this.btnClose.TabIndex = 5;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.button1.Location = new Point(0xe9, 0x25);
            this.button1.Name = "button1";
            this.button1.Size = new Size(0x4b, 0x17);
            this.button1.TabIndex = 6;
            this.button1.Text = "Select all";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            this.button2.Location = new Point(0x13a, 0x25);
            this.button2.Name = "button2";
            this.button2.Size = new Size(0x4b, 0x17);
            this.button2.TabIndex = 7;
            this.button2.Text = "De select all";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click);
            this.cbPayOnlyPetrol.AutoSize = true;
            this.cbPayOnlyPetrol.Location = new Point(0x14c, 13);
            this.cbPayOnlyPetrol.Name = "cbPayOnlyPetrol";
            this.cbPayOnlyPetrol.Size = new Size(0x62, 0x11);
            this.cbPayOnlyPetrol.TabIndex = 8;
            this.cbPayOnlyPetrol.Text = "Pay only Petrol";
            this.cbPayOnlyPetrol.UseVisualStyleBackColor = true;
            this.cbPayOnlyPetrol.CheckedChanged += new EventHandler(this.cbPayOnlyPetrol_CheckedChanged);
            this.listView2.Columns.AddRange(new ColumnHeader[] { this.columnHeader9, this.columnHeader10, this.columnHeader11, this.columnHeader12, this.columnHeader13, this.columnHeader14, this.columnHeader17, this.columnHeader18, this.columnHeader20 });
            this.listView2.FullRowSelect = true;
            this.listView2.GridLines = true;
            this.listView2.HideSelection = false;
            this.listView2.Location = new Point(0x10, 0x148);
            this.listView2.Name = "listView2";
            this.listView2.Size = new Size(0x36c, 0x84);
            this.listView2.TabIndex = 9;
            this.listView2.UseCompatibleStateImageBehavior = false;
            this.listView2.View = View.Details;
            this.columnHeader9.Text = "Order#";
            this.columnHeader10.Text = "Amount";
            this.columnHeader10.Width = 0x43;
            this.columnHeader11.Text = "Contract Price";
            this.columnHeader11.Width = 0x51;
            this.columnHeader12.Text = "Contract Date";
            this.columnHeader12.Width = 0x59;
            this.columnHeader13.Text = "EST Deposit Date";
            this.columnHeader13.Width = 0x71;
            this.columnHeader14.Text = "EST Completion Date";
            this.columnHeader14.Width = 0x86;
            this.columnHeader17.Text = "Client";
            this.columnHeader17.Width = 0x97;
            this.columnHeader18.Text = "Advanced";
            this.columnHeader20.Text = "VO";
            this.lblTtlpay.AutoSize = true;
            this.lblTtlpay.Location = new Point(0x7a, 0x130);
            this.lblTtlpay.Name = "lblTtlpay";
            this.lblTtlpay.Size = new Size(0x26, 13);
            this.lblTtlpay.TabIndex = 11;
            this.lblTtlpay.Text = "Total: ";
            this.lblTtlAdPay.AutoSize = true;
            this.lblTtlAdPay.Location = new Point(160, 0x1d7);
            this.lblTtlAdPay.Name = "lblTtlAdPay";
            this.lblTtlAdPay.Size = new Size(0x26, 13);
            this.lblTtlAdPay.TabIndex = 12;
            this.lblTtlAdPay.Text = "Total: ";
            this.btnPrintHist.Location = new Point(0x2d8, 12);
            this.btnPrintHist.Name = "btnPrintHist";
            this.btnPrintHist.Size = new Size(0x4b, 0x17);
            this.btnPrintHist.TabIndex = 13;
            this.btnPrintHist.Text = "Print History";
            this.btnPrintHist.UseVisualStyleBackColor = true;
            this.btnPrintHist.Click += new EventHandler(this.btnPrintHist_Click);
            this.dtpDatePaid.Location = new Point(0x246, 14);
            this.dtpDatePaid.Name = "dtpDatePaid";
            this.dtpDatePaid.Size = new Size(140, 0x15);
            this.dtpDatePaid.TabIndex = 14;
            this.label3.AutoSize = true;
            this.label3.Location = new Point(230, 0x130);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0x53, 13);
            this.label3.TabIndex = 15;
            this.label3.Text = "Total Payment: ";
            this.label4.AutoSize = true;
            this.label4.Location = new Point(0x1c5, 0x207);
            this.label4.Name = "label4";
            this.label4.Size = new Size(0x99, 13);
            this.label4.TabIndex = 12;
            this.label4.Text = "<- General advance payments";
            this.btnGeneralAdvance.ForeColor = SystemColors.ControlText;
            this.btnGeneralAdvance.Image = Properties.Resources.money_bill;
            this.btnGeneralAdvance.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnGeneralAdvance.Location = new Point(0x1c8, 0x227);
            this.btnGeneralAdvance.Name = "btnGeneralAdvance";
            this.btnGeneralAdvance.Size = new Size(0x9c, 0x38);
            this.btnGeneralAdvance.TabIndex = 10;
            this.btnGeneralAdvance.Text = "General Advance";
            this.btnGeneralAdvance.TextAlign = ContentAlignment.MiddleRight;
            this.btnGeneralAdvance.UseVisualStyleBackColor = true;
            this.btnGeneralAdvance.Click += new EventHandler(this.btnGeneralAdvance_Click);
            this.btnAdvancePay.ForeColor = SystemColors.ControlText;
            this.btnAdvancePay.Image = Properties.Resources.money_bill;
            this.btnAdvancePay.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnAdvancePay.Location = new Point(12, 0x1d2);
            this.btnAdvancePay.Name = "btnAdvancePay";
            this.btnAdvancePay.Size = new Size(0x8e, 0x17);
            this.btnAdvancePay.TabIndex = 10;
            this.btnAdvancePay.Text = "Advance Pay";
            this.btnAdvancePay.TextAlign = ContentAlignment.MiddleRight;
            this.btnAdvancePay.UseVisualStyleBackColor = true;
            this.btnAdvancePay.Click += new EventHandler(this.btnAdvancePay_Click);
            this.btnPay.Image = Properties.Resources.money_bill;
            this.btnPay.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnPay.Location = new Point(0x10, 0x12b);
            this.btnPay.Name = "btnPay";
            this.btnPay.Size = new Size(100, 0x17);
            this.btnPay.TabIndex = 4;
            this.btnPay.Text = "Pay";
            this.btnPay.TextAlign = ContentAlignment.MiddleRight;
            this.btnPay.UseVisualStyleBackColor = true;
            this.btnPay.Click += new EventHandler(this.btnPay_Click);
            this.listView3.Columns.AddRange(new ColumnHeader[] { this.columnHeader21, this.columnHeader22, this.columnHeader23, this.columnHeader24 });
            this.listView3.FullRowSelect = true;
            this.listView3.GridLines = true;
            this.listView3.HideSelection = false;
            this.listView3.Location = new Point(0x10, 0x1ef);
            this.listView3.Name = "listView3";
            this.listView3.Size = new Size(0x1ac, 0x70);
            this.listView3.TabIndex = 0x10;
            this.listView3.UseCompatibleStateImageBehavior = false;
            this.listView3.View = View.Details;
            this.columnHeader21.Text = "Advanced";
            this.columnHeader21.Width = 0x60;
            this.columnHeader22.Text = "Paid Back";
            this.columnHeader22.Width = 0x65;
            this.columnHeader23.Text = "Date";
            this.columnHeader23.Width = 0x70;
            this.columnHeader24.Text = "Outstanding";
            this.columnHeader24.Width = 0x5d;
            this.lblPayPercent.AutoSize = true;
            this.lblPayPercent.Location = new Point(0x315, 0x131);
            this.lblPayPercent.Name = "lblPayPercent";
            this.lblPayPercent.Size = new Size(40, 13);
            this.lblPayPercent.TabIndex = 0x11;
            this.lblPayPercent.Text = "%Pay:";
            this.lblPayPercent.Visible = false;
            this.nudPercent.Location = new Point(0x339, 0x12d);
            int[] maximumBits = new int[4];
            maximumBits[0] = 5;
            this.nudPercent.Maximum = new decimal(maximumBits);
            int[] minimumBits = new int[4];
            minimumBits[0] = 1;
            this.nudPercent.Minimum = new decimal(minimumBits);
            this.nudPercent.Name = "nudPercent";
            this.nudPercent.Size = new Size(0x3b, 0x15);
            this.nudPercent.TabIndex = 0x12;
            int[] valueBits = new int[4];
            valueBits[0] = 1;
            this.nudPercent.Value = new decimal(valueBits);
            this.nudPercent.Visible = false;
            this.btnChangePercent.Location = new Point(0x318, 0x12b);
            this.btnChangePercent.Name = "btnChangePercent";
            this.btnChangePercent.Size = new Size(100, 0x17);
            this.btnChangePercent.TabIndex = 0x13;
            this.btnChangePercent.Text = "Change %";
            this.btnChangePercent.UseVisualStyleBackColor = true;
            this.btnChangePercent.Visible = false;
            this.btnChangePercent.Click += new EventHandler(this.btnChangePercent_Click);
            this.btncan.Location = new Point(0x2ec, 0x12b);
            this.btncan.Name = "btncan";
            this.btncan.Size = new Size(0x4b, 0x17);
            this.btncan.TabIndex = 20;
            this.btncan.Text = "Cancel";
            this.btncan.UseVisualStyleBackColor = true;
            this.btncan.Visible = false;
            this.btncan.Click += new EventHandler(this.btncan_Click);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x388, 0x267);
            base.Controls.Add(this.btncan);
            base.Controls.Add(this.btnChangePercent);
            base.Controls.Add(this.nudPercent);
            base.Controls.Add(this.lblPayPercent);
            base.Controls.Add(this.listView3);
            base.Controls.Add(this.label3);
            base.Controls.Add(this.dtpDatePaid);
            base.Controls.Add(this.btnPrintHist);
            base.Controls.Add(this.label4);
            base.Controls.Add(this.lblTtlAdPay);
            base.Controls.Add(this.lblTtlpay);
            base.Controls.Add(this.btnGeneralAdvance);
            base.Controls.Add(this.btnAdvancePay);
            base.Controls.Add(this.listView2);
            base.Controls.Add(this.cbPayOnlyPetrol);
            base.Controls.Add(this.button2);
            base.Controls.Add(this.button1);
            base.Controls.Add(this.btnClose);
            base.Controls.Add(this.btnPay);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.listView1);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.comboBox1);
            base.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            base.Icon = (Icon)manager.GetObject("$this.Icon");
            base.Name = "PaySalesRep";
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Pay Sales Rep";
            this.nudPercent.EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Writes the body of the pay sheet and performs all the saving for a Pay run. Each checked
        /// listView1 row is either a general advance, which is collected and written after the
        /// jobcards, or a jobcard handled by mode: commission, advance, petrol only or override.
        /// Totals go to Total and advanced for printFooter2, and paid cards go to jobcardsPaid for
        /// createReport2. It then adds new general advances, offers to deduct outstanding ones, and
        /// returns the row of its last line.
        /// </summary>
        private int printBody2(_Worksheet oSheet, int row)
        {
            // Set when a general advance is added or repaid in this run, and copied into
            // ADVPayment at the end.
            bool generalAdvanceActivity = false;
            oSheet.Cells[row, 1] = "ORDER#";
            oSheet.Cells[row, 2] = "CUSTOMER";
            // Commission mode has six heading columns. Override has ORDER#, CUSTOMER, OVERRIDE and
            // VO. Petrol-only puts PETROL in column 3, though its amounts go in column 4. The
            // heading border always spans columns 1 to 6.
            if (!this.over_ride && !this.cbPayOnlyPetrol.Checked)
            {
                oSheet.Cells[row, 3] = "PAYING";
                oSheet.Cells[row, 4] = "COMM";
                oSheet.Cells[row, 5] = "ADVANCED";
                oSheet.Cells[row, 6] = "VO";
            }
            else if (this.over_ride)
            {
                oSheet.Cells[row, 3] = "OVERRIDE";
                oSheet.Cells[row, 4] = "VO";
            }
            else
            {
                oSheet.Cells[row, 3] = "PETROL";
            }
            Microsoft.Office.Interop.Excel.Range headingRange = oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row, 6]);
            headingRange.Select();
            headingRange.HorizontalAlignment = XlHAlign.xlHAlignLeft;
            headingRange.Borders.Weight = XlBorderWeight.xlThin;
            headingRange.Borders.LineStyle = 1;
            headingRange.Cells.EntireColumn.AutoFit();
            row++;
            // Remembers the first body row for the border drawn over the whole body at the end.
            int firstBodyRow = row;
            ComboBoxItem selectedItem = (ComboBoxItem)this.comboBox1.SelectedItem;
            // deductAmount, voTotal and generalAdvanceTotal are declared once for the whole run;
            // voTotal is reassigned per row from its VO column.
            double deductAmount = 0.0;
            double voTotal = 0.0;
            double generalAdvanceTotal = 0.0;
            ArrayList newAdvances = new ArrayList();
            if (selectedItem != null)
            {
                // A copy of the rows: paid rows are removed inside the loop, and Mono's collection
                // would then skip the row after each one removed.
                foreach (ListViewItem item in new ArrayList(this.listView1.Items))
                {
                    if (!item.Checked)
                    {
                        continue;
                    }
                    // The row type is found by trying the Jobcard cast. A General_Advance tag
                    // throws, is collected in newAdvances and skips the rest of the loop body, so
                    // that row is neither removed from listView1 here nor added to Total until the
                    // advance section below.
                    Jobcard card = null;
                    General_Advance advance = null;
                    try
                    {
                        card = (Jobcard)item.Tag;
                    }
                    catch
                    {
                        advance = (General_Advance)item.Tag;
                        newAdvances.Add(advance);
                        generalAdvanceTotal += advance.amount;
                        generalAdvanceActivity = true;
                        continue;
                    }
                    if (card != null)
                    {
                        this.jobcardsPaid.Add(card);
                    }
                    bool isAdvanceRow = false;
                    // Sub-item 10 is the VO column that populateListview fills with the VO
                    // commission or override total. Rows from advancepay have fewer sub-items, and
                    // the exception from the lookup is caught.
                    try
                    {
                        voTotal = Convert.ToDouble(item.SubItems[10].Text);
                    }
                    catch
                    {
                    }
                    // A card in advancing came in through advancepay. The amount in sub-item 1 is
                    // an advance, so it is added to card.advanced and stamped with the time, and
                    // isAdvanceRow switches the rest of the row to advance handling.
                    foreach (Jobcard advancedCard in this.advancing)
                    {
                        if (advancedCard.id == card.id)
                        {
                            card.advanced += Convert.ToDouble(item.SubItems[1].Text);
                            card.advanced_date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                            isAdvanceRow = true;
                            Sales_Rep_Payments payments = new Sales_Rep_Payments
                            {
                                jobcard = card.id
                            };
                            // The paying rep is the card's salesrepid when it is positive;
                            // otherwise it is the first employee whose employee_name equals the
                            // combo text. If none match, sr_id keeps its default. The same rule is
                            // used for every payment record below.
                            if (card.salesrepid > 0)
                            {
                                payments.sr_id = card.salesrepid;
                            }
                            else
                            {
                                foreach (EmployeeWrapper employeeWrapper in RaldeVikCache.getCache().RaldeVikWrapper.Employees.Values)
                                {
                                    if (employeeWrapper.employee.employee_name == this.comboBox1.Text)
                                    {
                                        payments.sr_id = employeeWrapper.employee.id;
                                        break;
                                    }
                                }
                            }
                            payments.advanced = card.advanced.ToString();
                            payments.date_paid = DateTime.Now.ToString("yyyy-MM-dd");
                        }
                    }
                    // Loads the order's undeleted jobs that carry petrol. A failed query leaves
                    // the list empty, which sends a petrol-paid card to the no-petrol branch
                    // below.
                    ArrayList petrolJobs = new ArrayList();
                    try
                    {
                        petrolJobs = RaldeVikCache.getCache().connect.retrieveAll(new Jobs(), "WHERE `order` = '" + card.id.ToString() + "' AND deleted = 'no' AND petrol_amount > 0");
                    }
                    catch
                    {
                    }
                    // Outside petrol-only mode, a card whose petrol is unpaid, or any card in
                    // override mode, takes the first branch. A non-override card whose petrol is
                    // already paid takes the petrol branch, where that petrol is deducted from
                    // commission.
                    if (!this.cbPayOnlyPetrol.Checked)
                    {
                        if ((card.petrol_paid == 0) || this.over_ride)
                        {
                            Sales_Rep_Payments commissionPayment = new Sales_Rep_Payments();
                            oSheet.Cells[row, 1] = RaldeVikCache.getCache().RaldeVikWrapper.glob.region + card.id.ToString();
                            oSheet.Cells[row, 2] = card.title + ", " + card.first_names + " " + card.surname;
                            if (!this.over_ride)
                            {
                                if (!isAdvanceRow)
                                {
                                    // PAYING is commission less earlier advances, COMM is the
                                    // gross and column 6 is the VO total. Example: total_com 4000,
                                    // VO 500 and advanced 1000 give PAYING R3000 and a saved
                                    // amount of 4000 + 500 = 4500, with the advance saved apart.
                                    oSheet.Cells[row, 3] = "R" + RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands((card.total_com - card.advanced).ToString());
                                    oSheet.Cells[row, 4] = "R" + RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(card.total_com.ToString());
                                    oSheet.Cells[row, 6] = "R" + RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(voTotal.ToString());
                                    commissionPayment.amount = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands((card.total_com + voTotal).ToString());
                                }
                                else
                                {
                                    // For an advance row, PAYING shows only the advance from
                                    // sub-item 1. COMM and VO stay blank, and the payment record
                                    // saved below carries no amount, only the advanced figure.
                                    try
                                    {
                                        double advanceAmount = Convert.ToDouble(item.SubItems[1].Text);
                                        oSheet.Cells[row, 3] = "R" + RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(advanceAmount.ToString());
                                    }
                                    catch
                                    {
                                    }
                                }
                                // Column 5 shows the card's advance total with its date; for an
                                // advance row, that total already includes this advance.
                                oSheet.Cells[row, 5] = "R" + RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(card.advanced.ToString()) + " - " + card.advanced_date;
                                // Only non-advance rows add their earlier advance to
                                // this.advanced. Their Total entry is the gross commission and
                                // printFooter2 subtracts advanced, whereas an advance row's Total
                                // entry is just the advance itself.
                                if (!isAdvanceRow)
                                {
                                    this.advanced += card.advanced;
                                }
                            }
                            else if (!this.btnChangePercent.Visible)
                            {
                                // Custom override percentage: override_amount is scaled from the
                                // card's percent to nudPercent; for example, 900 at 3 paid at 2
                                // shows 600. Column 4 holds the VO total.
                                oSheet.Cells[row, 3] = "R" + RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(((card.override_amount / card.override_percent) * Convert.ToDouble(this.nudPercent.Value)).ToString());
                                oSheet.Cells[row, 4] = "R" + RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(voTotal.ToString());
                            }
                            else
                            {
                                // Without a custom percentage, the full override_amount is shown.
                                oSheet.Cells[row, 3] = "R" + RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(card.override_amount.ToString());
                                oSheet.Cells[row, 4] = "R" + RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(voTotal.ToString());
                            }
                            // Non-override rows save a Sales_Rep_Payments record. Override rows
                            // save none; their paid state is recorded on the jobcard after the
                            // branch.
                            if (!this.over_ride)
                            {
                                if (!isAdvanceRow)
                                {
                                    this.Total += (card.total_com + voTotal);
                                }
                                else
                                {
                                    this.Total += Convert.ToDouble(item.SubItems[1].Text);
                                }
                                commissionPayment.advanced = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(card.advanced.ToString());
                                commissionPayment.date_paid = DateTime.Now.ToString("yyyy-MM-dd");
                                commissionPayment.jobcard = card.id;
                                if (card.salesrepid > 0)
                                {
                                    commissionPayment.sr_id = card.salesrepid;
                                }
                                else
                                {
                                    foreach (EmployeeWrapper employeeWrapper in RaldeVikCache.getCache().RaldeVikWrapper.Employees.Values)
                                    {
                                        if (employeeWrapper.employee.employee_name == this.comboBox1.Text)
                                        {
                                            commissionPayment.sr_id = employeeWrapper.employee.id;
                                            break;
                                        }
                                    }
                                }
                                RaldeVikCache.getCache().connect.save(commissionPayment);
                            }
                            else if (!this.btnChangePercent.Visible)
                            {
                                // Override totals add the VO total to the scaled or full override
                                // amount, and printFooter2 prints Total without subtracting
                                // advanced.
                                this.Total += ((card.override_amount / card.override_percent) * Convert.ToDouble(this.nudPercent.Value)) + voTotal;
                            }
                            else
                            {
                                this.Total += card.override_amount + voTotal;
                            }
                        }
                        else if (!this.over_ride)
                        {
                            // Petrol already paid is taken off commission. Example: total_com
                            // 4000, petrol 300, VO 500 and advanced 1000 give PAYING 2700, COMM
                            // 3700, a saved amount of 4200 and Total plus 4200; printFooter2 later
                            // subtracts the 1000. Only one of the two petrolJobs.Count tests below
                            // matches a card.
                            double petrolTotal = 0.0;
                            foreach (Jobs petrolJob in petrolJobs)
                            {
                                petrolTotal += petrolJob.petrol_amount;
                            }
                            if (petrolJobs.Count > 0)
                            {
                                if (!isAdvanceRow)
                                {
                                    this.advanced += card.advanced;
                                }
                                string voSuffix = "";
                                if (card.vo_jobcard > 0)
                                {
                                    voSuffix = " VO" + card.vo_jobcard.ToString();
                                }
                                oSheet.Cells[row, 1] = RaldeVikCache.getCache().RaldeVikWrapper.glob.region + card.id.ToString() + voSuffix;
                                oSheet.Cells[row, 2] = card.title + ", " + card.first_names + " " + card.surname;
                                Sales_Rep_Payments lessPetrolPayment = new Sales_Rep_Payments();
                                // An advance row writes no PAYING, COMM or VO here; its PAYING
                                // cell is filled further down from sub-item 1.
                                if (!isAdvanceRow)
                                {
                                    oSheet.Cells[row, 3] = "R" + RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands((card.total_com - petrolTotal - card.advanced).ToString());
                                    oSheet.Cells[row, 4] = "R" + RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands((card.total_com - petrolTotal).ToString());
                                    oSheet.Cells[row, 6] = "R" + RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(voTotal.ToString());
                                    lessPetrolPayment.amount = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands((card.total_com + voTotal - petrolTotal).ToString());
                                }
                                lessPetrolPayment.advanced = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(card.advanced.ToString());
                                lessPetrolPayment.date_paid = DateTime.Now.ToString("yyyy-MM-dd");
                                lessPetrolPayment.jobcard = card.id;
                                if (card.salesrepid > 0)
                                {
                                    lessPetrolPayment.sr_id = card.salesrepid;
                                }
                                else
                                {
                                    foreach (EmployeeWrapper employeeWrapper in RaldeVikCache.getCache().RaldeVikWrapper.Employees.Values)
                                    {
                                        if (employeeWrapper.employee.employee_name == this.comboBox1.Text)
                                        {
                                            lessPetrolPayment.sr_id = employeeWrapper.employee.id;
                                            break;
                                        }
                                    }
                                }
                                RaldeVikCache.getCache().connect.save(lessPetrolPayment);
                                oSheet.Cells[row, 5] = "R" + RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(card.advanced.ToString()) + " - " + card.advanced_date;
                                if (!isAdvanceRow)
                                {
                                    this.Total += (card.total_com + voTotal) - petrolTotal;
                                }
                                else
                                {
                                    this.Total += Convert.ToDouble(item.SubItems[1].Text);
                                    try
                                    {
                                        double advanceAmount = Convert.ToDouble(item.SubItems[1].Text);
                                        oSheet.Cells[row, 3] = "R" + RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(advanceAmount.ToString());
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                            // Without petrol jobs nothing is deducted. Column 3 stays empty for a
                            // non-advance row, and COMM is the full total_com.
                            if (petrolJobs.Count == 0)
                            {
                                if (!isAdvanceRow)
                                {
                                    this.advanced += card.advanced;
                                }
                                string voSuffix = "";
                                if (card.vo_jobcard > 0)
                                {
                                    voSuffix = " VO" + card.vo_jobcard.ToString();
                                }
                                oSheet.Cells[row, 1] = RaldeVikCache.getCache().RaldeVikWrapper.glob.region + card.id.ToString() + voSuffix;
                                oSheet.Cells[row, 2] = card.title + ", " + card.first_names + " " + card.surname;
                                Sales_Rep_Payments noPetrolPayment = new Sales_Rep_Payments();
                                if (!isAdvanceRow)
                                {
                                    oSheet.Cells[row, 4] = "R" + RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(card.total_com.ToString());
                                    oSheet.Cells[row, 6] = "R" + RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(voTotal.ToString());
                                    noPetrolPayment.amount = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands((card.total_com + voTotal).ToString());
                                }
                                noPetrolPayment.advanced = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(card.advanced.ToString());
                                noPetrolPayment.date_paid = DateTime.Now.ToString("yyyy-MM-dd");
                                noPetrolPayment.jobcard = card.id;
                                if (card.salesrepid > 0)
                                {
                                    noPetrolPayment.sr_id = card.salesrepid;
                                }
                                else
                                {
                                    foreach (EmployeeWrapper employeeWrapper in RaldeVikCache.getCache().RaldeVikWrapper.Employees.Values)
                                    {
                                        if (employeeWrapper.employee.employee_name == this.comboBox1.Text)
                                        {
                                            noPetrolPayment.sr_id = employeeWrapper.employee.id;
                                            break;
                                        }
                                    }
                                }
                                RaldeVikCache.getCache().connect.save(noPetrolPayment);
                                oSheet.Cells[row, 5] = "R" + RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(card.advanced.ToString()) + " - " + card.advanced_date;
                                if (!isAdvanceRow)
                                {
                                    this.Total += card.total_com + voTotal;
                                }
                                else
                                {
                                    this.Total += Convert.ToDouble(item.SubItems[1].Text);
                                }
                            }
                        }
                    }
                    else if (!this.over_ride)
                    {
                        // Petrol-only mode pays the card's petrol jobs, adding each petrol_amount
                        // to Total and writing it in column 4. No Sales_Rep_Payments record is
                        // saved in this mode.
                        foreach (Jobs petrolJob in petrolJobs)
                        {
                            if (petrolJob.petrol_amount > 0.0)
                            {
                                string voSuffix = "";
                                if (card.vo_jobcard > 0)
                                {
                                    voSuffix = " VO" + card.vo_jobcard.ToString();
                                }
                                oSheet.Cells[row, 1] = RaldeVikCache.getCache().RaldeVikWrapper.glob.region + card.id.ToString() + voSuffix;
                                oSheet.Cells[row, 2] = card.title + ", " + card.first_names + " " + card.surname;
                                oSheet.Cells[row, 4] = "R" + RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(petrolJob.petrol_amount.ToString());
                                this.Total += petrolJob.petrol_amount;
                            }
                        }
                    }
                    // One sheet row is used per jobcard, whichever branch ran.
                    row++;
                    if (!this.over_ride && !this.cbPayOnlyPetrol.Checked)
                    {
                        // A paid commission row marks the card as invoiced and its petrol as paid,
                        // which drops it from populateListview's commission and petrol queries. An
                        // advance row only gets a comment, so the card stays owing. Saving the
                        // card also stores the card.advanced and advanced_date set above. Each
                        // comment line records the current user and the date.
                        if (!isAdvanceRow)
                        {
                            card.petrol_paid = 1;
                            card.sales_rep_invoiced = 1;
                            card.sales_rep_paid_date = DateTime.Now.ToString("yyyy-MM-dd");
                            card.comment = string.Concat(new string[] { card.comment, "\nSALES REP PAID ON JOB BY ", RaldeVikCache.getCache().employee.employee_name, " ", DateTime.Now.ToString("yyyy-MM-dd") });
                        }
                        else
                        {
                            card.comment = string.Concat(new string[] { card.comment, "\nADVANCE PAID ON JOB BY ", RaldeVikCache.getCache().employee.employee_name, " ", DateTime.Now.ToString("yyyy-MM-dd") });
                        }
                        RaldeVikCache.getCache().connect.save(card);
                    }
                    else if (this.over_ride)
                    {
                        // With a custom percentage, the card stores the chosen percent and the
                        // scaled amount; otherwise it stores its own percent and the full
                        // override_amount. override_paid = 1 removes it from the override query.
                        if (!this.btnChangePercent.Visible)
                        {
                            card.override_paid_percent = Convert.ToInt32(this.nudPercent.Value);
                            card.override_paid_amount = (card.override_amount / card.override_percent) * Convert.ToDouble(this.nudPercent.Value);
                        }
                        else
                        {
                            // The int cast drops any fraction of the percent, so 2.5 is stored as
                            // 2.
                            card.override_paid_percent = (int)card.overide_percent;
                            card.override_paid_amount = card.override_amount;
                        }
                        card.override_paid = 1;
                        card.override_paid_date = DateTime.Now.ToString("yyyy-MM-dd");
                        card.comment = string.Concat(new string[] { card.comment, "\nOVERRIDE PAID ON JOB BY ", RaldeVikCache.getCache().employee.employee_name, " ", DateTime.Now.ToString("yyyy-MM-dd") });
                        RaldeVikCache.getCache().connect.save(card);
                    }
                    else
                    {
                        // Petrol-only runs mark petrol as paid with the date, which drops the card
                        // from the petrol query.
                        card.petrol_paid = 1;
                        card.petrol_paid_date = DateTime.Now.ToString("yyyy-MM-dd");
                        card.comment = string.Concat(new string[] { card.comment, "\nPETROL PAID ON JOB BY ", RaldeVikCache.getCache().employee.employee_name, " ", DateTime.Now.ToString("yyyy-MM-dd") });
                        RaldeVikCache.getCache().connect.save(card);
                    }
                    this.listView1.Items.Remove(item);
                }
            }
            double savedAdvanceTotal = 0.0;
            // Advances still owing are read oldest first, before the new advances are saved, so
            // the new ones are not among them; for that reason owedTotal adds the new amounts
            // separately.
            ArrayList outstandingAdvances = RaldeVikCache.getCache().connect.retrieveAll(new General_Advance(), "WHERE employee = " + selectedItem.id.ToString() + " AND advance_returned < amount order by id asc");
            // Each new general advance is saved, added to Total as money paid out now, and shown
            // with the employee's running position. Example: one outstanding advance of 1000 with
            // 200 returned and a new advance of 500 gives OWE: R1500 PAID: R200.
            foreach (General_Advance newAdvance in newAdvances)
            {
                oSheet.Cells[row, 1] = "GENERAL ADVANCE";
                oSheet.Cells[row, 3] = newAdvance.amount;
                RaldeVikCache.getCache().connect.save(newAdvance);
                this.Total += newAdvance.amount;
                double returnedTotal = 0.0;
                double owedTotal = 0.0;
                foreach (General_Advance outstandingAdvance in outstandingAdvances)
                {
                    returnedTotal += outstandingAdvance.advance_returned;
                    owedTotal += outstandingAdvance.amount;
                }
                savedAdvanceTotal += newAdvance.amount;
                owedTotal += newAdvance.amount;
                oSheet.Cells[row, 4] = "OWE: R" + owedTotal.ToString() + " PAID: R" + returnedTotal.ToString();
                row++;
            }
            // Offers a deduction only when earlier advances remain. The dialog is seeded with the
            // full remaining balance and the net payment Total - advanced, and reopens until the
            // entered amount is within that net. Example: balances of 1000 and 2000 (3000 left)
            // with a net of 2500: entering 2800 re-prompts, and 1500 is accepted.
            if (outstandingAdvances.Count > 0)
            {
                if (MessageBox.Show("There are outstanding general advances made to this employee\nWould you like to set the amount to deduct?", "Advances", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    bool deductAccepted = false;
                    while (!deductAccepted)
                    {
                        deductAmount = 0.0;
                        foreach (General_Advance outstandingAdvance in outstandingAdvances)
                        {
                            deductAmount += outstandingAdvance.amount - outstandingAdvance.advance_returned;
                        }
                        EnterPaybackAmount payback = new EnterPaybackAmount(deductAmount, this.Total - this.advanced);
                        payback.ShowDialog();
                        deductAmount = payback.receieve;
                        if (deductAmount > (this.Total - this.advanced))
                        {
                            MessageBox.Show("Amount to deduct cannot be more than the total payment");
                        }
                        else
                        {
                            deductAccepted = true;
                        }
                    }
                }
                else
                {
                    deductAmount = 0.0;
                }
                // deductAmount is 0 when the user declined, and then nothing is repaid.
                if (deductAmount > 0.0)
                {
                    double leftToDeduct = deductAmount;
                    double deducted = 0.0;
                    // Repayment is applied to the oldest advance first. Example: outstanding 1000
                    // and 2000 with 1500 to deduct clears the first (returned = amount) and puts
                    // 500 on the second. deducted ends at 1500.
                    foreach (General_Advance outstandingAdvance in outstandingAdvances)
                    {
                        if (leftToDeduct == 0.0)
                        {
                            break;
                        }
                        // When what is left exceeds an advance's balance, that advance is cleared.
                        // Otherwise the remainder goes on it and leftToDeduct reaches 0, which
                        // ends the loop on the next pass. Each advance touched gets a history
                        // entry with the date and a rand amount, and is saved.
                        if (leftToDeduct > (outstandingAdvance.amount - outstandingAdvance.advance_returned))
                        {
                            leftToDeduct -= outstandingAdvance.amount - outstandingAdvance.advance_returned;
                            deducted += outstandingAdvance.amount - outstandingAdvance.advance_returned;
                            outstandingAdvance.advance_returned = outstandingAdvance.amount;
                            outstandingAdvance.history = outstandingAdvance.history + DateTime.Now.ToString("yyyy-MM-dd R") + deducted.ToString() + ":";
                        }
                        else
                        {
                            outstandingAdvance.advance_returned += leftToDeduct;
                            outstandingAdvance.history = outstandingAdvance.history + DateTime.Now.ToString("yyyy-MM-dd R") + leftToDeduct.ToString() + ":";
                            deducted += leftToDeduct;
                            leftToDeduct -= leftToDeduct;
                        }
                        RaldeVikCache.getCache().connect.save(outstandingAdvance);
                    }
                    // The repayment comes off Total, so printFooter2's net falls by the same
                    // amount. The row shows it as negative, with the employee's position after
                    // repayment, new advances included. Continuing the example, with nothing
                    // returned before, deducting 1500 shows OWE R3000 PAID R1500.
                    generalAdvanceActivity = true;
                    this.Total -= deducted;
                    oSheet.Cells[row, 1] = "GENERAL ADVANCE Payment";
                    oSheet.Cells[row, 3] = "-R" + deducted.ToString();
                    double returnedTotal = 0.0;
                    double owedTotal = 0.0;
                    foreach (General_Advance outstandingAdvance in outstandingAdvances)
                    {
                        returnedTotal += outstandingAdvance.advance_returned;
                        owedTotal += outstandingAdvance.amount;
                    }
                    owedTotal += savedAdvanceTotal;
                    oSheet.Cells[row, 4] = "OWE: R" + owedTotal.ToString() + " PAID: R" + returnedTotal.ToString();
                }
            }
            if (generalAdvanceActivity)
            {
                this.ADVPayment = true;
            }
            // The body border spans columns 1 to 6, from the first body row to the returned row,
            // which takes in the last line written.
            Microsoft.Office.Interop.Excel.Range bodyRange = oSheet.get_Range(oSheet.Cells[firstBodyRow, 1], oSheet.Cells[row, 6]);
            bodyRange.Select();
            bodyRange.HorizontalAlignment = XlHAlign.xlHAlignLeft;
            bodyRange.Borders.Weight = XlBorderWeight.xlThin;
            bodyRange.Borders.LineStyle = 1;
            return row;
        }

        /// <summary>
        /// Writes TOTAL two rows below the body, merged over columns 2 to 5. Commission and petrol
        /// runs print Total - advanced, for example 4500 - 1000 = R3500; override runs print Total.
        /// </summary>
        private void printFooter2(_Worksheet oSheet, int row)
        {
            ComboBoxItem selectedItem = (ComboBoxItem)this.comboBox1.SelectedItem;
            row++;
            row++;
            oSheet.Cells[row, 1] = "TOTAL:";
            Microsoft.Office.Interop.Excel.Range range = oSheet.get_Range(oSheet.Cells[row, 2], oSheet.Cells[row, 5]);
            range.Font.Bold = true;
            range.MergeCells = true;
            if (!this.over_ride)
            {
                oSheet.Cells[row, 2] = "R" + RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands((this.Total - this.advanced).ToString());
            }
            else
            {
                oSheet.Cells[row, 2] = "R" + RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(this.Total.ToString());
            }
            this.salesRepTotal = 0.0;
            ((Microsoft.Office.Interop.Excel.Range)oSheet.Cells[row, 2]).Borders[XlBordersIndex.xlEdgeBottom].LineStyle = XlLineStyle.xlDouble;
            ((Microsoft.Office.Interop.Excel.Range)oSheet.Cells[row, 2]).Borders[XlBordersIndex.xlEdgeBottom].Weight = XlBorderWeight.xlThin;
            ((Microsoft.Office.Interop.Excel.Range)oSheet.Cells[row, 1]).Font.Bold = true;
            row++;
            row++;
        }

        /// <summary>
        /// Writes the header block. Starting from row 1, it puts the mode title and rep name on row
        /// 2, the franchise and location in italics on row 3 and today's date on row 4, with merges
        /// over columns 4 to 6. Rows 1 to 5 across columns 1 to 6 get a border and bold font, and
        /// it returns 7, so one blank row separates the block from the body.
        /// </summary>
        private int printHeadings2(_Worksheet oSheet, int row)
        {
            row++;
            oSheet.get_Range(oSheet.Cells[row, 4], oSheet.Cells[row, 6]).MergeCells = true;
            if (!this.over_ride && !this.cbPayOnlyPetrol.Checked)
            {
                oSheet.Cells[row, 4] = "(COMMISSION)Sales Rep: " + this.comboBox1.Text;
            }
            else if (this.over_ride)
            {
                oSheet.Cells[row, 4] = "(OVERRIDE)Sales Rep: " + this.comboBox1.Text;
            }
            else
            {
                oSheet.Cells[row, 4] = "(PETROL)Sales Rep: " + this.comboBox1.Text;
            }
            row++;
            oSheet.get_Range(oSheet.Cells[row, 4], oSheet.Cells[row, 6]).MergeCells = true;
            oSheet.get_Range(oSheet.Cells[row, 4], oSheet.Cells[row, 6]).Font.Italic = true;
            oSheet.Cells[row, 4] = RaldeVikCache.getCache().RaldeVikWrapper.FranchiseName + " " + RaldeVikCache.getCache().RaldeVikWrapper.location;
            row++;
            oSheet.Cells[row, 4] = "Date: ";
            oSheet.Cells[row, 5] = DateTime.Today.ToShortDateString();
            row++;
            Microsoft.Office.Interop.Excel.Range range = oSheet.get_Range(oSheet.Cells[1, 1], oSheet.Cells[row, 6]);
            range.BorderAround(XlLineStyle.xlContinuous, XlBorderWeight.xlThin, XlColorIndex.xlColorIndexAutomatic, 1);
            range.Font.Bold = true;
            row++;

            row++;
            return row;
        }

        /// <summary>
        /// Uses the same layout as printHeadings2, but in columns 5 to 9 with the border to column
        /// 9. The date comes from dtpDatePaid, the day whose payments printBody3 lists.
        /// </summary>
        private int printHeadings3(_Worksheet oSheet, int row)
        {
            row++;
            oSheet.get_Range(oSheet.Cells[row, 5], oSheet.Cells[row, 9]).MergeCells = true;
            if (!this.over_ride && !this.cbPayOnlyPetrol.Checked)
            {
                oSheet.Cells[row, 5] = "(COMMISSION)Sales Rep: " + this.comboBox1.Text;
            }
            else if (this.over_ride)
            {
                oSheet.Cells[row, 5] = "(OVERRIDE)Sales Rep: " + this.comboBox1.Text;
            }
            else
            {
                oSheet.Cells[row, 5] = "(PETROL)Sales Rep: " + this.comboBox1.Text;
            }
            row++;
            oSheet.get_Range(oSheet.Cells[row, 5], oSheet.Cells[row, 9]).MergeCells = true;
            oSheet.get_Range(oSheet.Cells[row, 5], oSheet.Cells[row, 9]).Font.Italic = true;
            oSheet.Cells[row, 5] = RaldeVikCache.getCache().RaldeVikWrapper.FranchiseName + " " + RaldeVikCache.getCache().RaldeVikWrapper.location;
            row++;
            oSheet.Cells[row, 5] = "Date: ";
            oSheet.Cells[row, 6] = this.dtpDatePaid.Value.ToShortDateString();
            row++;
            Microsoft.Office.Interop.Excel.Range range = oSheet.get_Range(oSheet.Cells[1, 1], oSheet.Cells[row, 9]);
            range.BorderAround(XlLineStyle.xlContinuous, XlBorderWeight.xlThin, XlColorIndex.xlColorIndexAutomatic, 1);
            range.Font.Bold = true;
            row++;

            row++;
            return row;
        }

        /// <summary>
        /// Opens the selected jobcard's order window from the View Order menu; general advance rows
        /// are ignored. The order is looked up in the cached Orders by card id, and nothing opens
        /// when the lookup gives null. After the modal window closes the list is reloaded, which
        /// also drops pending advance rows and empties advancing.
        /// </summary>
        private void item_Click(object sender, EventArgs e)
        {
            if ((this.listView1.SelectedItems.Count > 0) && (this.listView1.SelectedItems[0].Tag is Jobcard))
            {
                Jobcard card = (Jobcard)this.listView1.SelectedItems[0].Tag;
                OrderWrapper orderWrapper = (OrderWrapper)RaldeVikCache.getCache().RaldeVikWrapper.Orders[card.id];
                if (orderWrapper != null)
                {
                    OrderWindow window = new OrderWindow(card, orderWrapper, 0, null, false, 0);
                    window.ShowDialog();
                    this.listView1.Items.Clear();
                    this.populateListview();
                }
            }
        }

        /// <summary>
        /// Recomputes the payment total from sub-item 1 of every checked row each time any box
        /// changes; override mode leaves label3 unchanged. Example: checked rows of 2700 and 500
        /// show Total Pay R3200.
        /// </summary>
        private void listView1_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (!this.over_ride)
            {
                double num = 0.0;
                double checkedTotal = 0.0;
                foreach (ListViewItem item in this.listView1.Items)
                {
                    if (!item.Checked)
                    {
                        continue;
                    }
                    checkedTotal += Convert.ToDouble(item.SubItems[1].Text);
                }
                this.label3.Text = "Total Pay R" + (checkedTotal - num).ToString();
            }
        }

        /// <summary>
        /// Right-click shows the View Order menu. e.X and e.Y are relative to listView1, while the
        /// menu is placed relative to the form; adding 60 to Y brings the point close to the list's
        /// own offset of 63 in the form.
        /// </summary>
        private void listView1_MouseClick(object sender, MouseEventArgs e)
        {
            if ((this.listView1.SelectedItems.Count > 0) && e.Button.Equals(MouseButtons.Right))
            {
                this.menu.Show(this, new Point(e.X, e.Y + 60));
            }
        }

        /// <summary>
        /// Reloads all three lists for the selected rep and resets the advance state.
        /// selectedItem.id is read directly, so a rep must be selected before it runs. Each payable
        /// jobcard becomes a listView1 row, tagged with the Jobcard, whose columns printBody2 and
        /// ItemChecked read by index. lblTtlpay and lblTtlAdPay get the sums for listView1 and
        /// listView2.
        /// </summary>
        public void populateListview()
        {
            this.listView1.Items.Clear();
            decimal payTotal = 0M;
            decimal advancePayTotal = 0M;
            ComboBoxItem selectedItem = (ComboBoxItem)this.comboBox1.SelectedItem;
            // listView3 shows outstanding advances first, in tomato, then up to five settled ones
            // with the highest ids first. The last column is amount minus returned.
            ArrayList outstandingAdvances = RaldeVikCache.getCache().connect.retrieveAll(new General_Advance(), "WHERE employee = " + selectedItem.id.ToString() + " AND advance_returned < amount");
            ArrayList settledAdvances = RaldeVikCache.getCache().connect.retrieveAll(new General_Advance(), "WHERE employee = " + selectedItem.id.ToString() + " AND advance_returned >= amount order by id desc limit 5");
            this.listView3.Items.Clear();
            foreach (General_Advance advance in outstandingAdvances)
            {
                ListViewItem item = new ListViewItem(advance.amount.ToString());
                item.SubItems.Add(advance.advance_returned.ToString());
                item.SubItems.Add(advance.date_paid);
                item.BackColor = Color.Tomato;
                item.SubItems.Add((advance.amount - advance.advance_returned).ToString());
                item.Tag = advance;
                this.listView3.Items.Add(item);
            }
            foreach (General_Advance settledAdvance in settledAdvances)
            {
                ListViewItem settledRow = new ListViewItem(settledAdvance.amount.ToString());
                settledRow.SubItems.Add(settledAdvance.advance_returned.ToString());
                settledRow.SubItems.Add(settledAdvance.date_paid);
                settledRow.SubItems.Add((settledAdvance.amount - settledAdvance.advance_returned).ToString());
                settledRow.Tag = settledAdvance;
                this.listView3.Items.Add(settledRow);
            }
            // A fresh advancing list forgets any advances added before this reload.
            this.advancing = new ArrayList();
            ArrayList payableCards = new ArrayList();
            ArrayList owingCards = new ArrayList();
            // Commission mode takes uninvoiced cards allocated to the rep's name with payment_due
            // at or below zero. Override mode matches the rep by employee id and an unpaid
            // override. Petrol-only takes cards with petrol unpaid and some payment made, ordered
            // by street type.
            if (!this.over_ride && !this.cbPayOnlyPetrol.Checked)
            {
                payableCards = RaldeVikCache.getCache().connect.retrieveAll(new Jobcard(), "WHERE deleted = 'no' AND sales_rep_invoiced = 0 AND allocated_to = '" + escapeSql(selectedItem.text) + "' AND payment_due <= 0");
            }
            else if (this.over_ride)
            {
                payableCards = RaldeVikCache.getCache().connect.retrieveAll(new Jobcard(), "WHERE deleted = 'no' AND override_paid = 0 AND allocated_to_employee_id = " + selectedItem.id.ToString() + " AND payment_due <= 0");
            }
            else
            {
                payableCards = RaldeVikCache.getCache().connect.retrieveAll(new Jobcard(), "WHERE deleted = 'no' AND petrol_paid = 0 AND allocated_to = '" + escapeSql(selectedItem.text) + "' AND payment_made > 0 order by street_type");
            }
            // Owing orders are the uninvoiced cards whose payment_due is still above zero. Their
            // Amount is total_com less the petrol of all undeleted jobs, for example 4000 - 300 =
            // 3700, and it is summed into advancePayTotal; btnAdvancePay_Click later subtracts
            // card.advanced from it.
            if (!this.over_ride)
            {
                this.listView2.Items.Clear();
                owingCards = RaldeVikCache.getCache().connect.retrieveAll(new Jobcard(), "WHERE deleted = 'no' AND sales_rep_invoiced = 0 AND allocated_to = '" + escapeSql(selectedItem.text) + "' AND payment_due > 0");
                foreach (Jobcard card in owingCards)
                {
                    string voSuffix = "";
                    if (card.vo_jobcard > 0)
                    {
                        voSuffix = " VO" + card.vo_jobcard.ToString();
                    }
                    ListViewItem owingRow = new ListViewItem(RaldeVikCache.getCache().RaldeVikWrapper.glob.region + card.id.ToString() + voSuffix);
                    ArrayList orderJobs = RaldeVikCache.getCache().connect.retrieveAll(new Jobs(), "WHERE `order` = '" + card.id.ToString() + "' AND deleted = 'no'");
                    double petrolTotal = 0.0;
                    foreach (Jobs jobs in orderJobs)
                    {
                        petrolTotal += jobs.petrol_amount;
                    }
                    ArrayList vos = RaldeVikCache.getCache().connect.retrieveAll(new Vo(), "WHERE `jobcard` = " + card.id.ToString());
                    double voTotal = 0.0;
                    foreach (Vo vo in vos)
                    {
                        foreach (Vo_Job vo_job in RaldeVikCache.getCache().connect.retrieveAll(new Vo_Job(), "WHERE deleted = 'no' AND vo = " + vo.id.ToString()))
                        {
                            if (!this.over_ride)
                            {
                                voTotal += vo_job.comm;
                            }
                            else
                            {
                                voTotal += vo_job.over;
                            }
                        }
                    }
                    advancePayTotal += (decimal)(card.total_com - petrolTotal);
                    owingRow.SubItems.Add((card.total_com - petrolTotal).ToString());
                    owingRow.SubItems.Add(card.contract_price.ToString());
                    owingRow.SubItems.Add(card.contract_date);
                    owingRow.SubItems.Add(card.est_start_date + " R" + card.est_start_deposit.ToString());
                    owingRow.SubItems.Add(card.est_completion_date + " R" + card.est_completion_final_payment.ToString());
                    owingRow.SubItems.Add(card.title + ", " + card.surname);
                    owingRow.SubItems.Add(card.advanced.ToString());
                    owingRow.SubItems.Add(voTotal.ToString());
                    owingRow.Tag = card;
                    this.listView2.Items.Add(owingRow);
                }
            }
            foreach (Jobcard card in payableCards)
            {
                ArrayList orderJobs = RaldeVikCache.getCache().connect.retrieveAll(new Jobs(), "WHERE `order` = '" + card.id.ToString() + "' AND deleted = 'no'");
                double petrolTotal = 0.0;
                foreach (Jobs jobs in orderJobs)
                {
                    petrolTotal += jobs.petrol_amount;
                }
                string voSuffix = "";
                if (card.vo_jobcard > 0)
                {
                    voSuffix = " VO" + card.vo_jobcard.ToString();
                }
                ListViewItem payableRow = new ListViewItem(RaldeVikCache.getCache().RaldeVikWrapper.glob.region + card.id.ToString() + voSuffix);
                // A card with unpaid petrol shows total_com - advanced; once its petrol is paid,
                // the petrol is taken off too. Example: total_com 4000, petrol 300 and advanced
                // 1000 show 3000 or 2700. Override mode shows override_amount. payTotal sums these
                // for lblTtlpay.
                if (!this.over_ride)
                {
                    if (card.petrol_paid == 0)
                    {
                        payTotal += (decimal)card.total_com;
                        payTotal -= (decimal)card.advanced;
                        payableRow.SubItems.Add((card.total_com - card.advanced).ToString());
                    }
                    else
                    {
                        payTotal += (decimal)(card.total_com - petrolTotal);
                        payTotal -= (decimal)card.advanced;
                        payableRow.SubItems.Add((card.total_com - petrolTotal - card.advanced).ToString());
                    }
                }
                else
                {
                    payTotal += (decimal)card.override_amount;
                    payableRow.SubItems.Add(card.override_amount.ToString());
                }
                if (!this.over_ride)
                {
                    // The Petrol Paid column shows Yes or No with the petrol total in brackets,
                    // for example "No (300)".
                    payableRow.SubItems.Add(((card.petrol_paid == 1) ? "Yes" : "No") + " (" + petrolTotal.ToString() + ")");
                }
                else
                {
                    payableRow.SubItems.Add("n/a");
                }
                // The VO total sums the comm of each undeleted VO job across all the card's VOs;
                // in override mode it sums the over field instead. It ends up in column 10, which
                // printBody2 reads.
                ArrayList vos = RaldeVikCache.getCache().connect.retrieveAll(new Vo(), "WHERE `jobcard` = " + card.id.ToString());
                double voTotal = 0.0;
                foreach (Vo vo in vos)
                {
                    foreach (Vo_Job vo_job in RaldeVikCache.getCache().connect.retrieveAll(new Vo_Job(), "WHERE deleted = 'no' AND vo = " + vo.id.ToString()))
                    {
                        if (!this.over_ride)
                        {
                            voTotal += vo_job.comm;
                        }
                        else
                        {
                            voTotal += vo_job.over;
                        }
                    }
                }
                payableRow.SubItems.Add(card.contract_price.ToString());
                // The percentage is commission, or the override amount, over sale_price times 100,
                // formatted by returnPriceInRands; for example, 4000 on 100000 gives 4.
                if (!this.over_ride)
                {
                    payableRow.SubItems.Add(RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(((card.total_com / card.sale_price) * 100.0).ToString()));
                }
                else
                {
                    payableRow.SubItems.Add(RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(((card.override_amount / card.sale_price) * 100.0).ToString()));
                }
                payableRow.SubItems.Add(card.actual_metres.ToString());
                payableRow.SubItems.Add(card.salvage_metres.ToString());
                payableRow.SubItems.Add(card.contract_date);
                payableRow.SubItems.Add(card.advanced.ToString());
                payableRow.SubItems.Add(card.title + ", " + card.surname);
                payableRow.SubItems.Add(voTotal.ToString());
                // Commercial override rows are light blue. Override rows end with override_percent
                // in the extra "%" column, showing the percent that btnPay_Click checks against
                // nudPercent.
                if ((card.street_type == "Commercial") && this.over_ride)
                {
                    payableRow.BackColor = Color.LightBlue;
                }
                if (this.over_ride)
                {
                    payableRow.SubItems.Add(card.override_percent.ToString());
                }
                payableRow.Tag = card;
                this.listView1.Items.Add(payableRow);
            }
            this.lblTtlpay.Text = payTotal.ToString();
            this.lblTtlAdPay.Text = advancePayTotal.ToString();
        }

        /// <summary>
        /// TOTAL goes one row below the history body, merged over columns 2 to 10. Non-override
        /// shows histTotal, histAdvanced and their difference, for example 4500 - 1000 = R3500,
        /// while override shows histTotal. Both totals are then zeroed so the next history print
        /// starts from nothing.
        /// </summary>
        private void printFooter3(_Worksheet oSheet, int row)
        {
            row++;
            oSheet.Cells[row, 1] = "TOTAL:";
            Microsoft.Office.Interop.Excel.Range range = oSheet.get_Range(oSheet.Cells[row, 2], oSheet.Cells[row, 10]);
            range.Font.Bold = true;
            range.MergeCells = true;
            if (!this.over_ride)
            {
                oSheet.Cells[row, 2] = "R" + RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(this.histTotal.ToString()) + " - R" + this.histAdvanced.ToString() + "(ADVANCED) = R" + RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands((this.histTotal - this.histAdvanced).ToString());
            }
            else
            {
                oSheet.Cells[row, 2] = "R" + RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(this.histTotal.ToString());
            }
            this.histAdvanced = 0.0;
            this.histTotal = 0.0;
            ((Microsoft.Office.Interop.Excel.Range)oSheet.Cells[row, 2]).Borders[XlBordersIndex.xlEdgeBottom].LineStyle = XlLineStyle.xlDouble;
            ((Microsoft.Office.Interop.Excel.Range)oSheet.Cells[row, 2]).Borders[XlBordersIndex.xlEdgeBottom].Weight = XlBorderWeight.xlThin;
            ((Microsoft.Office.Interop.Excel.Range)oSheet.Cells[row, 1]).Font.Bold = true;
            row++;
            row++;
        }

        /// <summary>
        /// Lists the Sales_Rep_Payments saved for the rep on dtpDatePaid's date, one row per
        /// record, looking up each jobcard by id and taking the first match. The heading follows
        /// the same mode rules as printBody2, but with four columns.
        /// </summary>
        private int printBody3(_Worksheet oSheet, int row)
        {
            oSheet.Cells[row, 1] = "ORDER#";
            oSheet.Cells[row, 2] = "CUSTOMER";
            if (!this.over_ride && !this.cbPayOnlyPetrol.Checked)
            {
                oSheet.Cells[row, 3] = "COMM";
                oSheet.Cells[row, 4] = "ADVANCED";
            }
            else if (this.over_ride)
            {
                oSheet.Cells[row, 3] = "OVERRIDE";
            }
            else
            {
                oSheet.Cells[row, 3] = "PETROL";
            }
            Microsoft.Office.Interop.Excel.Range headingRange = oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row, 4]);
            headingRange.Select();
            headingRange.HorizontalAlignment = XlHAlign.xlHAlignLeft;
            headingRange.Borders.Weight = XlBorderWeight.xlThin;
            headingRange.Borders.LineStyle = 1;
            headingRange.Cells.EntireColumn.AutoFit();
            row++;
            int firstBodyRow = row;
            if (this.comboBox1.SelectedItem != null)
            {
                ComboBoxItem selectedItem = (ComboBoxItem)this.comboBox1.SelectedItem;
                if (selectedItem != null)
                {
                    ArrayList paymentRecords = RaldeVikCache.getCache().connect.retrieveAll(new Sales_Rep_Payments(), "WHERE sr_id = " + selectedItem.id.ToString() + " AND date_paid = '" + this.dtpDatePaid.Value.ToString("yyyy-MM-dd") + "'");
                    foreach (Sales_Rep_Payments payments in paymentRecords)
                    {
                        Jobcard card = (Jobcard)RaldeVikCache.getCache().connect.retrieveAll(new Jobcard(), "WHERE id = " + payments.jobcard.ToString())[0];
                        string voSuffix = "";
                        if (card.vo_jobcard > 0)
                        {
                            voSuffix = " VO" + card.vo_jobcard.ToString();
                        }
                        oSheet.Cells[row, 1] = RaldeVikCache.getCache().RaldeVikWrapper.glob.region + card.id.ToString() + voSuffix;
                        oSheet.Cells[row, 2] = card.title + ", " + card.first_names + " " + card.surname;
                        oSheet.Cells[row, 3] = "R" + RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(payments.amount.ToString());
                        oSheet.Cells[row, 4] = "R" + RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(payments.advanced.ToString()) + " - " + card.advanced_date;
                        // A record with an amount adds it to histTotal and adds its advanced
                        // figure to histAdvanced. A record whose amount is empty counts its
                        // advanced figure as the payment. Example: (4500, 1000) and (empty, 800)
                        // give histTotal 5300 and histAdvanced 1000.
                        if (payments.amount != "")
                        {
                            this.histTotal += Convert.ToDouble(payments.amount);
                        }
                        if (payments.advanced != "")
                        {
                            if (payments.amount != "")
                            {
                                this.histAdvanced += Convert.ToDouble(payments.advanced);
                            }
                            else
                            {
                                this.histTotal += Convert.ToDouble(payments.advanced);
                            }
                        }
                        row++;
                    }
                }
            }
            // The body border covers columns 1 to 4, from the first body row to the returned row.
            Microsoft.Office.Interop.Excel.Range bodyRange = oSheet.get_Range(oSheet.Cells[firstBodyRow, 1], oSheet.Cells[row, 4]);
            bodyRange.Select();
            bodyRange.HorizontalAlignment = XlHAlign.xlHAlignLeft;
            bodyRange.Borders.Weight = XlBorderWeight.xlThin;
            bodyRange.Borders.LineStyle = 1;
            return row;
        }
    }
}
