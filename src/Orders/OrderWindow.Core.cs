/*
 * Runs the order window: loading an order with its stock, variation order and combos, keeping the
 * lines and their running totals, and writing reports through Excel. The constructor fills the
 * allocation combos and the stock trees, loads the variation order and, for an existing order,
 * calls populatefromOrder last. The jobs list and the Total fields are shared state: removing a
 * line takes it out of jobs, subtracts it from the totals and sets the balance button flashing
 * through timer1. The print and receipt reports each start their own Excel instance. The print is
 * left open for the user; the receipt is exported to PDF, stored as an Efile and then opened.
 */
using MySql.Data.MySqlClient;
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using RaldeVik.Cache;
using RaldeVik.Construction;
using RaldeVik.Objects;
using SELTEZA.Grid;
using Excel = Microsoft.Office.Interop.Excel;

namespace RaldeVik.Orders
{
    public partial class OrderWindow : Form
    {
        /// <summary>
        /// The order being edited; null until populateFromlead supplies one for a new order.
        /// </summary>
        private Jobcard order;
        private Leads leadSet;
        private OrderWrapper orderWrapperPreCached;
        private OrdersMain orderForm;
        private Repair_Jobcard repairJobcard;
        private Stock stockSelected;
        private Vo vo;
        private ConstructionPriceCalculator priceCalculator;

        private bool newOrder;
        private bool newVo;
        private bool autobalance;
        private bool negativevalue;
        private bool adminPayement;
        private bool loadingfromorder;

        private int JObcardVoId;
        private int repairs;
        /// <summary>
        /// Tick counter for timer1; its parity picks the balance button colour.
        /// </summary>
        private int buttonToflash;
        private int stockType;

        /// <summary>
        /// The order's lines across both grids; jobs with stock_type 1 show in stockInOrderGrid and
        /// those with type 2 in ExtraStockInOrder_grid.
        /// </summary>
        private ArrayList jobs = new ArrayList();
        /// <summary>
        /// Saved lines taken off the order; they stay here until a save or balance deletes them.
        /// </summary>
        private ArrayList jobsToRemove = new ArrayList();
        private ArrayList Vo_JobList = new ArrayList();

        /// <summary>
        /// Running totals shown in the overview boxes; btnRemoveStock_Click keeps them in step by
        /// subtracting each removed line.
        /// </summary>
        private double TotalextraPrice;
        private double TotalextraQ;
        private double TotalmPrice;
        private double TotalmtoPave;
        private double TotalRtotalExl;
        private double TotalRtotalInc;
        private double OutstandingAmount;
        private double funds;
        private double construction;
        private double builderTotal;
        private double petrolAmount;
        private double salesRepTotal;
        private double extraCartage;
        private double extraBrick;

        /// <summary>
        /// Builds the whole window, because the QC bulk completion calls autoComplete on a window
        /// it never shows. wrapper is an OrderWrapper, a RepairJobcardWrapper or null; without an
        /// OrderWrapper the saved order is looked up in the cache. With no order the window waits
        /// for populateFromlead.
        /// </summary>
        internal OrderWindow(Jobcard order, object wrapper, int repairs, Repair_Jobcard repairJobcard, bool newVo, int JObcardVoId)
        {
            // Runs first, so the grids, combos and trees exist before the code below fills them.
            InitializeComponent();
            this.order = order;
            this.repairs = repairs;
            this.repairJobcard = repairJobcard;
            this.newVo = newVo;
            this.JObcardVoId = JObcardVoId;
            // A RepairJobcardWrapper or null gives null here, which sends the lookup to the cache
            // below.
            this.orderWrapperPreCached = wrapper as OrderWrapper;
            if (this.orderWrapperPreCached == null && order != null)
            {
                // The cached orders are indexed by the order's id.
                this.orderWrapperPreCached = (OrderWrapper)RaldeVikCache.getCache().RaldeVikWrapper.Orders[order.id];
            }

            initialiseStockinOrderGrid();
            initialiseExtraStockGrid();

            // The allocation combos hold ComboBoxItems, so SelectedItem can be read back on save.
            cb_builders.Items.AddRange(RaldeVikCache.getCache().RaldeVikWrapper.getBuilderEmployeesCB());
            cbRepairBuilder.Items.AddRange(RaldeVikCache.getCache().RaldeVikWrapper.getBuilderEmployeesCB());
            cbAllocatedToSalesRep.Items.AddRange(RaldeVikCache.getCache().RaldeVikWrapper.getSalesRepEmployeesCB());
            cbOverRideAllocated.Items.AddRange(RaldeVikCache.getCache().RaldeVikWrapper.getAllEmployeesCB());
            cbConstructionAllocated.Items.AddRange(RaldeVikCache.getCache().RaldeVikWrapper.getAllEmployeesCB());
            cb_lead_source.Items.AddRange(RaldeVikCache.getCache().RaldeVikWrapper.getHearAboutUsCB());
            cb_suburb.Items.AddRange(RaldeVikCache.getCache().RaldeVikWrapper.getAreasCB());

            // Paving stock (stock_type 1) goes in treeView1 and all other stock in treeView2, under
            // one root per supplier. A child node's Name is its stock_code, which the trees and the
            // code search match on.
            foreach (StockWrapper stockWrap in RaldeVikCache.getCache().RaldeVikWrapper.Stock.Values)
            {
                Stock s = stockWrap.stock;
                TreeView tree = s.stock_type == 1 ? treeView1 : treeView2;
                SupplierWrapper supplier = (SupplierWrapper)RaldeVikCache.getCache().RaldeVikWrapper.suppliers[s.supplier];
                string rootName = supplier != null ? supplier.supplier.supplier_name : "Other";
                // Nodes[rootName] finds an existing root by key, so all stock from one supplier
                // shares a single root. Stock whose supplier is not cached goes under "Other".
                TreeNode root = tree.Nodes[rootName] ?? tree.Nodes.Add(rootName, rootName);
                if (s.stock_type == 1)
                {
                    root.Nodes.Add(s.stock_code, s.stock_code + " (" + s.type + " " + s.colour + " " + s.size + ")");
                }
                else
                {
                    root.Nodes.Add(s.stock_code, s.stock_code + " (" + s.name + ")");
                }
            }

            // The order's variation order, or a new one that is stored once it has lines.
            this.vo = new Vo();
            // Without an order the new Vo has no jobcard yet.
            if (order != null)
            {
                ArrayList vos = RaldeVikCache.getCache().connect.retrieveAll(new Vo(), "WHERE `jobcard` = @jobcard", new MySqlParameter("@jobcard", order.id));
                if (vos.Count > 0)
                {
                    this.vo = (Vo)vos[0];
                    this.Vo_JobList = RaldeVikCache.getCache().connect.retrieveAll(new Vo_Job(), "WHERE deleted = 'no' AND vo = @vo", new MySqlParameter("@vo", this.vo.id));
                }
                // Set in both cases, so a new variation order is already tied to this order when
                // it is first stored.
                this.vo.jobcard = order.id;
            }
            vo1.vo = this.vo;
            vo1.updateJobs(Vo_JobList);
            // The order's price is adjusted only when the variation order has lines; an empty one
            // leaves it as it is.
            if (Vo_JobList.Count > 0)
                setVOandPrice(vo1.quantity, vo1.price);

            priceCalculator = new ConstructionPriceCalculator();

            if (order != null)
            {
                // Runs last, once the grids, combos, trees and variation order are set up.
                populatefromOrder();
            }
        }

        /// <summary>
        /// Keeps the orders screen so that its grid is refreshed after a save; it may be null.
        /// </summary>
        public void setOrderForm(OrdersMain form)
        {
            this.orderForm = form;
        }

        /// <summary>
        /// Saved orders flagged new_order 1 are balanced with the older method.
        /// </summary>
        private void dothebalanceOld(bool showBox)
        {
            // Balancing is delegated to OldBalanceButton.
            OldBalanceButton();
        }

        /// <summary>
        /// The rep's metres: the commission total over the commission rate of the zero tier, as
        /// the salvage metres are the profit over the residential rate. A rate of zero gives
        /// infinity.
        /// </summary>
        private void workOutRepMetres()
        {
            // The commission label is parsed back to a number; for example, 500 at a zero-tier
            // rate of 50 gives 10 metres.
            double repMetres = Convert.ToDouble(lblTotalComm.Text) / RaldeVikCache.getCache().RaldeVikWrapper.profit.comm_percent_zero;
            lblRepSMetres.Text = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(repMetres.ToString());
        }

        /// <summary>
        /// Shows the repair's jobs in the stock grid. The grid shows Jobs, so each Repair_Jobs row is
        /// copied into one by property name.
        /// </summary>
        private void setRepaiGridObjects()
        {
            ArrayList repairJobs = new ArrayList();
            // Repair lines are found by matching their order column to the repair jobcard's id,
            // not the order's.
            foreach (Repair_Jobs rj in RaldeVikCache.getCache().connect.retrieveAll(new Repair_Jobs(), "WHERE deleted = 'no' AND `order` = @order", new MySqlParameter("@order", repairJobcard.id)))
            {
                Jobs j = new Jobs();
                RaldeVikWrapper.copy(rj, j);
                repairJobs.Add(j);
            }
            // The grid then shows the repair's lines in place of the order's jobs.
            stockInOrderGrid.setObjects(repairJobs);
        }

        /// <summary>
        /// Flashes the balance button until a balance stops the timer.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            buttonToflash++;
            // Odd ticks paint the button orange and even ticks clear it, so it alternates once per
            // timer interval.
            btnbalance.BackColor = buttonToflash % 2 == 1 ? Color.Orange : Color.Transparent;
        }

        /// <summary>
        /// Splits the entered contract price into the price excluding VAT and the VAT, as the
        /// block in btnbalance_Click does: 1150 at 15% gives 1000 and 150.
        /// </summary>
        private void nudContractPrice_ValueChanged(object sender, EventArgs e)
        {
            double contractPrice = Convert.ToDouble(nudContractPrice.Value);
            // Only a VAT rate of exactly 14 divides by 114; any other rate divides by 115. For
            // example, 1140 at 14% gives 1000.
            double VATExc = contractPrice / (RaldeVikCache.getCache().RaldeVikWrapper.returnVAT(order) == 14 ? 114 : 115) * 100;
            // Rounding happens before the VAT is taken as the difference, so the price excluding
            // VAT and the VAT shown add up to the contract price.
            VATExc = Math.Round(VATExc, 2, MidpointRounding.AwayFromZero);
            lblContractPrice.Text = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(contractPrice.ToString());
            lblDSalePrice.Text = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(VATExc.ToString());
            lblVAT.Text = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands((contractPrice - VATExc).ToString());
        }

        /// <summary>
        /// Takes the selected line out of the order. A saved line moves to jobsToRemove, which the
        /// next save or balance deletes; the totals drop by the line and the balance button
        /// flashes again.
        /// </summary>
        private void btnRemoveStock_Click(object sender, EventArgs e)
        {
            // Any sender other than btnRemoveStock is treated as the extra stock grid.
            SELTEZAGrid grid = sender == btnRemoveStock ? stockInOrderGrid : ExtraStockInOrder_grid;
            Jobs job = (Jobs)grid.getSelectedObject();
            if (job == null)
                return;

            jobs.Remove(job);
            // An unsaved line (id 0) is simply dropped, since there is no row to delete.
            if (job.id > 0)
            {
                jobsToRemove.Add(job);
            }
            // Paving lines (stock_type 1) count towards the square-metre totals and all others
            // towards the extra totals. Lines with fu set lower the quantity but not these price
            // subtotals, while the overall totals below still drop by their full price.
            if (job.stock_type == 1)
            {
                if (job.fu == 0)
                {
                    TotalmPrice -= job.total_price;
                }
                TotalmtoPave -= job.quantity;
            }
            else
            {
                if (job.fu == 0)
                {
                    TotalextraPrice -= job.total_price;
                }
                TotalextraQ -= job.quantity;
            }
            TotalRtotalExl -= job.total_price;
            // VAT-inclusive amount is the price plus price/100 times the rate; for example, 1000
            // at 15 removes 1150.
            TotalRtotalInc -= (job.total_price / 100) * RaldeVikCache.getCache().RaldeVikWrapper.returnVAT(order) + job.total_price;

            // The grid is rebuilt from jobs, keeping only the lines whose stock_type matches that
            // grid, so the other grid is left as it is.
            int gridType = grid == stockInOrderGrid ? 1 : 2;
            ArrayList lines = new ArrayList();
            foreach (Jobs j in jobs)
            {
                if (j.stock_type == gridType)
                {
                    lines.Add(j);
                }
            }
            grid.setObjects(lines);

            tb_ovTotalExcl.Text = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(TotalRtotalExl.ToString());
            tb_ovTotalIncl.Text = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(TotalRtotalInc.ToString());
            tb_ovExtraR.Text = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(TotalextraPrice.ToString());
            tb_ovM2SoldAt.Text = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(TotalmPrice.ToString());
            tb_ovM2toPave.Text = TotalmtoPave.ToString();
            tb_ovQuantityExtra.Text = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(TotalextraQ.ToString());

            // Restarting from 0 makes the first tick turn the button orange.
            this.buttonToflash = 0;
            this.timer1.Start();
        }

        /// <summary>
        /// Writes the attachment's stored bytes to a file in the temp folder and opens it.
        /// </summary>
        private void listView3_DoubleClick(object sender, EventArgs e)
        {
            if (listView3.SelectedItems.Count == 0)
                return;
            Efile eFile = (Efile)listView3.SelectedItems[0].Tag;
            // The file is named from the stored name and extension in the temp folder; an earlier
            // file of the same name is overwritten.
            string fileName = Path.Combine(Path.GetTempPath(), eFile.file_name + "." + eFile.extension);
            File.WriteAllBytes(fileName, eFile.file);
            try
            {
                // The file opens in the program associated with its extension; if none starts,
                // nothing is shown.
                Process.Start(fileName);
            }
            catch
            {
            }
        }

        private void btnInvoiceSalesRep_Click(object sender, EventArgs e)
        {
            createReport2();
            // Appends a timestamped line naming the logged-in employee; the comments box text is
            // updated here, and this handler does not store it.
            tb_comments.Text += DateTime.Now.ToString("yyyy-MM-dd HH:mm") + " - (" +
                                                        RaldeVikCache.getCache().employee.employee_name + " ) :  Sales Rep Invoiced report printed \n";
        }

        private void btnPayOverride_Click(object sender, EventArgs e)
        {
            createReport3();
            tb_comments.Text += DateTime.Now.ToString("yyyy-MM-dd HH:mm") + " - (" +
                                                        RaldeVikCache.getCache().employee.employee_name + " ) :  Override Paid report printed \n";
        }

        private void btnBreakdown_Click(object sender, EventArgs e)
        {
            new Reports.BreakDownReport().createReport(order);
        }

        private void btnFu_Click(object sender, EventArgs e)
        {
            // Passes the current in-memory lines, so unsaved additions and removals are in the
            // report.
            new Reports.FUReport().createReport(order, jobs);
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            createReportPRINT();
        }

        /// <summary>
        /// Shows the order's comments in a larger box that cannot be edited.
        /// </summary>
        private void btnPopComments_Click(object sender, EventArgs e)
        {
            Form commentsForm = new Form();
            commentsForm.Text = "Comments: " + this.Text;
            commentsForm.Size = new Size(800, 600);
            commentsForm.StartPosition = FormStartPosition.CenterParent;
            RichTextBox box = new RichTextBox();
            box.Dock = DockStyle.Fill;
            box.ReadOnly = true;
            // Shows both comment boxes, with the actual comments first.
            box.Text = rtbActualComments.Text + Environment.NewLine + tb_comments.Text;
            commentsForm.Controls.Add(box);
            commentsForm.ShowDialog();
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here.
            commentsForm.Dispose();
        }

        /// <summary>
        /// The order printout: a heading block ending on row 6, the body from row 7, then Excel is
        /// shown and left open.
        /// </summary>
        private void createReportPRINT()
        {
            Excel.Application excelApp = new Excel.ApplicationClass();
            Excel.Workbook excelWorkbook = excelApp.Workbooks.Add(Type.Missing);
            Excel._Worksheet excelWorksheet = (Excel._Worksheet)excelWorkbook.ActiveSheet;

            // If page setup throws, the sheet keeps its default setup and the report is still
            // built.
            try
            {
                excelWorksheet.PageSetup.Zoom = false;
                excelWorksheet.PageSetup.FitToPagesWide = 1;
                excelWorksheet.PageSetup.Orientation = Excel.XlPageOrientation.xlLandscape;
                excelWorksheet.PageSetup.PaperSize = Excel.XlPaperSize.xlPaperA4;
            }
            catch (Exception exc)
            {
            }

            // The heading fills rows 2 to 4, merged across columns D to H; row ends at 5, so the
            // border below goes round A1:K5.
            int row = 2;
            excelWorksheet.get_Range(excelWorksheet.Cells[row, 4], excelWorksheet.Cells[row, 8]).MergeCells = true;
            excelWorksheet.get_Range(excelWorksheet.Cells[row, 4], excelWorksheet.Cells[row, 8]).HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
            excelWorksheet.Cells[row, 4] = "ORDER: " + RaldeVikCache.getCache().RaldeVikWrapper.glob.region + order.id + " " + order.surname + ", " + order.first_names;
            row++;
            excelWorksheet.get_Range(excelWorksheet.Cells[row, 4], excelWorksheet.Cells[row, 8]).MergeCells = true;
            excelWorksheet.get_Range(excelWorksheet.Cells[row, 4], excelWorksheet.Cells[row, 8]).HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
            excelWorksheet.get_Range(excelWorksheet.Cells[row, 4], excelWorksheet.Cells[row, 8]).Font.Italic = true;
            excelWorksheet.Cells[row, 4] = RaldeVikCache.getCache().RaldeVikWrapper.FranchiseName + " " + RaldeVikCache.getCache().RaldeVikWrapper.location;
            row++;
            excelWorksheet.Cells[row, 7] = "Date: ";
            excelWorksheet.Cells[row, 8] = DateTime.Today.ToShortDateString();
            row++;
            Excel.Range heading = excelWorksheet.get_Range(excelWorksheet.Cells[1, 1], excelWorksheet.Cells[row, 11]);
            heading.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, 1);
            heading.Font.Bold = true;

            // printBodyPRINT lays its summary block out for a start on row 7.
            printBodyPRINT(excelWorksheet, 7);

            // Fits the widths of the first 100 columns to their contents.
            excelWorksheet.get_Range(excelWorksheet.Cells[1, 1], excelWorksheet.Cells[100, 100]).EntireColumn.AutoFit();
            // Excel is made visible and handed to the user, who decides whether to save, print or
            // close it.
            excelApp.Visible = true;
            excelApp.UserControl = true;
        }

        /// <summary>
        /// The receipt for a payment: written to PDF under Receipts, stored with the order as an
        /// Efile of type 5 and listed with the attachments, then opened.
        /// </summary>
        private void createReportRec(Jobcard order, Payments payment)
        {
            Excel.Application excelApp = new Excel.ApplicationClass();
            Excel.Workbook excelWorkbook = excelApp.Workbooks.Add(Type.Missing);
            Excel._Worksheet excelWorksheet = (Excel._Worksheet)excelWorkbook.ActiveSheet;

            try
            {
                excelWorksheet.PageSetup.Zoom = false;
                excelWorksheet.PageSetup.FitToPagesWide = 1;
                excelWorksheet.PageSetup.Orientation = Excel.XlPageOrientation.xlPortrait;
                excelWorksheet.PageSetup.PaperSize = Excel.XlPaperSize.xlPaperA4;
            }
            catch (Exception exc)
            {
            }

            // Same heading layout as the print report, merged over columns B to D; row reaches 5,
            // so the border goes round A1:D5.
            int row = 2;
            excelWorksheet.get_Range(excelWorksheet.Cells[row, 2], excelWorksheet.Cells[row, 4]).MergeCells = true;
            excelWorksheet.get_Range(excelWorksheet.Cells[row, 2], excelWorksheet.Cells[row, 4]).HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
            excelWorksheet.Cells[row, 2] = "RECEIPT";
            row++;
            excelWorksheet.get_Range(excelWorksheet.Cells[row, 2], excelWorksheet.Cells[row, 4]).MergeCells = true;
            excelWorksheet.get_Range(excelWorksheet.Cells[row, 2], excelWorksheet.Cells[row, 4]).HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
            excelWorksheet.get_Range(excelWorksheet.Cells[row, 2], excelWorksheet.Cells[row, 4]).Font.Italic = true;
            excelWorksheet.Cells[row, 2] = RaldeVikCache.getCache().RaldeVikWrapper.FranchiseName + " " + RaldeVikCache.getCache().RaldeVikWrapper.location;
            row++;
            excelWorksheet.Cells[row, 3] = "Date: ";
            excelWorksheet.Cells[row, 4] = DateTime.Today.ToShortDateString();
            row++;
            Excel.Range heading = excelWorksheet.get_Range(excelWorksheet.Cells[1, 1], excelWorksheet.Cells[row, 4]);
            heading.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, 1);
            heading.Font.Bold = true;
            // Leaves a blank row, so the body starts on row 7.
            row += 2;

            // Nine label/value rows follow, running from 7 to 15; row is not advanced after the
            // last, so the bordered body is A7:B15.
            int firstRow = row;
            excelWorksheet.Cells[row, 1] = "Order#:";
            excelWorksheet.Cells[row++, 2] = RaldeVikCache.getCache().RaldeVikWrapper.glob.region + order.id;
            excelWorksheet.Cells[row, 1] = "Client:";
            excelWorksheet.Cells[row++, 2] = order.title + " " + order.first_names + " " + order.surname;
            excelWorksheet.Cells[row, 1] = "Receipt#:";
            excelWorksheet.Cells[row++, 2] = payment.id;
            excelWorksheet.Cells[row, 1] = "Paid on:";
            excelWorksheet.Cells[row++, 2] = payment.date;
            excelWorksheet.Cells[row, 1] = "Amount paid:";
            excelWorksheet.Cells[row++, 2] = "R" + RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(payment.amount.ToString());
            excelWorksheet.Cells[row, 1] = "Contract price:";
            // The label texts are passed through returnPriceInRands again before the R is added.
            excelWorksheet.Cells[row++, 2] = "R" + RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(lblContractPrice.Text);
            excelWorksheet.Cells[row, 1] = "Total paid:";
            excelWorksheet.Cells[row++, 2] = "R" + RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(lblTotalPaid.Text);
            excelWorksheet.Cells[row, 1] = "Outstanding:";
            excelWorksheet.Cells[row++, 2] = "R" + RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(lblTotalOPutstanding.Text);
            excelWorksheet.Cells[row, 1] = "Received by:";
            excelWorksheet.Cells[row, 2] = payment.employee;
            Excel.Range body = excelWorksheet.get_Range(excelWorksheet.Cells[firstRow, 1], excelWorksheet.Cells[row, 2]);
            body.HorizontalAlignment = Excel.Constants.xlLeft;
            body.Borders.Weight = 2d;
            body.Borders.LineStyle = Excel.Constants.xlSolid;

            // Excel stays hidden while the receipt is exported; it is shown only if the export or
            // storage fails.
            excelApp.Visible = false;
            excelApp.UserControl = true;
            excelWorksheet.get_Range(excelWorksheet.Cells[1, 1], excelWorksheet.Cells[100, 100]).EntireColumn.AutoFit();
            // The sheet is protected before export.
            excelWorksheet.Protect("REPORT_PROTECTION_PASSWORD", excelWorksheet.ProtectDrawingObjects, true, excelWorksheet.ProtectScenarios, true, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);

            // Has no extension; the exported file is fileName plus ".pdf", which is the name read
            // back below.
            string fileName = RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + "Receipts" + "\\Receipt " + payment.id;
            try
            {
                if (!Directory.Exists(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + "Receipts" + "\\"))
                    Directory.CreateDirectory(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + "Receipts");
                // Excel appends ".pdf" to the name.
                excelWorkbook.ExportAsFixedFormat(Excel.XlFixedFormatType.xlTypePDF, fileName, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                // The workbook closes without saving and Excel quits, since only the PDF is kept.
                excelWorkbook.Close(false, Type.Missing, Type.Missing);
                excelApp.Quit();

                // The receipt is stored before it is opened, so a viewer that cannot start does
                // not lose it.
                Efile efile = new Efile();
                efile.jobcard = order.id;
                efile.file_name = "Receipt " + payment.id;
                efile.type = 5;
                efile.extension = "pdf";
                efile.date = DateTime.Now.ToString("yyyy-MM-dd");
                // Reads back the exported PDF, so the stored row holds the same bytes as the file
                // on disk.
                efile.file = File.ReadAllBytes(fileName + ".pdf");
                RaldeVikCache.getCache().connect.save(efile);

                ListViewItem item = new ListViewItem(efile.file_name);
                item.SubItems.Add(efile.date);
                item.SubItems.Add("Receipt");
                // The Efile goes in Tag so that listView3_DoubleClick can write it out and open
                // it.
                item.Tag = efile;
                this.listView3.Items.Add(item);
            }
            catch (Exception exc)
            {
                // On failure the hidden Excel instance is shown, leaving the receipt with the
                // user, and the PDF is not opened.
                excelApp.Visible = true;
                return;
            }
            try
            {
                // Opens the PDF in its associated viewer; if that fails, the receipt is still
                // stored and listed.
                Process.Start(fileName + ".pdf");
            }
            catch
            {
            }
        }
    }
}
