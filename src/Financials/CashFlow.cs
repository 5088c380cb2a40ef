/*
 * Shows job cards with a payment scheduled on a chosen day or in a week, lets the user adjust a
 * card's estimated dates, deposit and final payment, and prints the week to an Excel sheet.
 * Changing dtpDate drives the flow: reset clears the editor, setSelectedDate fills the grid with
 * that day's cards, and getalldataforweek writes the week and collectable totals. Picking a row,
 * by grid or by search, copies the card into the card field and calls setJobcard, which recomputes
 * the split and saves at once. Print goes through createReport2, which lays out seven day blocks,
 * a general block and a total.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.IO;
using System.Reflection;
using SELTEZA.Grid;
using RaldeVik;
using RaldeVik.Cache;
using RaldeVik.Objects;
using Excel = Microsoft.Office.Interop.Excel;

namespace RaldeVik.Financials
{
    /// <summary>
    /// All state lives in a few fields shared by the handlers: card is the one job card being
    /// edited, notallocated and generalClicked record which list the grid shows, and firstdayOfWeek
    /// carries the selected week's Monday into the printed heading. Dates are stored and compared
    /// as yyyy-MM-dd text, both in the queries and against the pickers, so that format has to stay
    /// the same everywhere.
    /// </summary>
    public class CashFlow : Form
    {
        /// <summary>
        /// Monday of the week around dtpDate. getalldataforweek and the print bodies set it;
        /// createReport2 copies it into printHeading before its body runs, so the heading shows the
        /// Monday stored by the last date change, and printBody2 then sets it again.
        /// </summary>
        private DateTime firstdayOfWeek;

        /// <summary>
        /// The card shown in the editor, or null after reset. btnSave_Click, setJobcard and the two
        /// amount editors do nothing with it while it is null.
        /// </summary>
        private Jobcard card;

        /// <summary>
        /// True while the grid holds the general list from showallNotAllocated. btnSave_Click reads
        /// it to reload that list instead of the day list; a date change sets it back to false.
        /// </summary>
        private bool notallocated;

        /// <summary>
        /// The general list from the last getalldataforweek call, as retrieved, before cards with
        /// repeated ids are skipped.
        /// </summary>
        private ArrayList weekJobcards;

        /// <summary>
        /// The date written into the report heading, copied from firstdayOfWeek when a report
        /// starts.
        /// </summary>
        private DateTime printHeading;

        /// <summary>
        /// Chooses how the Outstanding column is drawn: false shows the amount due on dtpDate's
        /// day, true applies the this-week rule of showallNotAllocated. Only btnNotAllocated_Click
        /// sets it true; the date buttons and a date change set it false.
        /// </summary>
        private bool generalClicked;

        private IContainer components;

        private DateTimePicker dtpDate;

        private Label label1;

        private Button btnPrevious;

        private Button btnNext;

        private Label lblDay;

        private Button btnNotAllocated;

        private Label label3;

        private Label label4;

        private RichTextBox tbComments;

        /// <summary>
        /// Holds the day total from setSelectedDate or the general total from showallNotAllocated,
        /// whichever ran last.
        /// </summary>
        private TextBox tbTotal;

        private Panel panel1;

        private Label label5;

        private Label label6;

        /// <summary>
        /// Labelled Week Total. setSelectedDate writes the day total here and getalldataforweek the
        /// week total; on a date change the week total lands last, but a save in day mode leaves
        /// the day total in place until the next date change.
        /// </summary>
        private TextBox tbDaily;

        private Label label7;

        private TextBox tbGeneral;

        private Label label8;

        /// <summary>
        /// Hidden in the layout; holds the sum of payment_due over every cached order, written by
        /// getalldataforweek and by the print bodies.
        /// </summary>
        private TextBox tbGrandTotal;

        private Label label9;

        private TextBox tbEstStartDate;

        private Label label10;

        private TextBox tbEstCompleteDate;

        private Label label11;

        private TextBox tbStartDeposit;

        private Label label12;

        private TextBox tbFinalPayment;

        private Button btnSave;

        private Button btnClose;

        private Panel panel2;

        private SELTEZAGrid seltezaGrid1;

        private Label lblOrderSelected;

        /// <summary>
        /// Hidden picker laid over tbEstStartDate. Double-clicking the box shows it; choosing or
        /// clicking a value copies it into the box as yyyy-MM-dd and hides it again.
        /// </summary>
        private DateTimePicker dateTimePicker1;

        /// <summary>
        /// The same overlay for tbEstCompleteDate.
        /// </summary>
        private DateTimePicker dateTimePicker3;

        /// <summary>
        /// Order search box; Enter with a positive id looks that card up and jumps to its
        /// completion day.
        /// </summary>
        private TextBox textBox1;

        private Label label2;

        private Button btnPrint;

        /// <summary>
        /// Hidden numeric editor laid over tbStartDeposit; it edits the planned deposit,
        /// est_actual_deposit, rather than the amount shown in the box.
        /// </summary>
        private NumericUpDown nud_deposit;

        /// <summary>
        /// The matching editor over tbFinalPayment, bound to est_actual_final_payment.
        /// </summary>
        private NumericUpDown nud_finalpayment;

        /// <summary>
        /// Hidden in the layout; btnPrint_Click takes the same path whatever its state.
        /// </summary>
        private CheckBox checkBox1;

        public CashFlow()
        {
            this.InitializeComponent();
            // Replaces the row height of 35 that InitializeComponent sets.
            this.seltezaGrid1.SELTEZARowHeight = 9;
            this.initializeGrid();
            // Assigning today's date runs dtpDate_ValueChanged whenever it changes the picker's
            // value, which loads today's cards and the week totals; initializeGrid must already
            // have built the columns by then.
            this.dtpDate.Value = DateTime.Today;
        }

        /// <summary>
        /// Fills the grid with every approved, undeleted card that still owes money and has at
        /// least one estimated date that is empty or outside the week holding today (not dtpDate's
        /// week), and sums into tbTotal what each is expected to pay this week. It leaves
        /// generalClicked as it is, so the Outstanding column matches these amounts only when the
        /// caller has set it true, as btnNotAllocated_Click does.
        /// </summary>
        private void showallNotAllocated()
        {
            this.notallocated = true;
            // DayOfWeek counts Sunday as 0 and Monday as 1, so daysBackToMonday is the step back to
            // Monday. On a Wednesday daysBackToMonday is 2: monday is two days back and sunday is
            // four days ahead. On a Sunday daysBackToMonday is 6, so the window is the Monday to
            // Sunday that ends on it.
            int daysBackToMonday = ((int)DateTime.Today.DayOfWeek + 6) % 7;
            DateTime monday = DateTime.Today.AddDays(-(double)daysBackToMonday);
            DateTime sunday = DateTime.Today.AddDays((double)(6 - daysBackToMonday));
            // SQL evaluates AND before OR, so the clause reads as six alternatives, each repeating
            // the deleted, payment_due and approval_date tests: no start date, no completion date,
            // completion after this Sunday, start after this Sunday, completion before last
            // Sunday, start before last Sunday. Dates are yyyy-MM-dd text, so string order is date
            // order. A card with both dates inside the week matches none of them, and a date equal
            // to the Sunday before this Monday falls in no dated branch.
            string whereClause = "WHERE est_start_date = '' AND deleted = 'no' and payment_due > 0 AND approval_date != '' or est_completion_date = '' AND deleted = 'no' and payment_due > 0 AND approval_date != ''";
            whereClause = whereClause + " or payment_due > 0 AND est_completion_date > '" + sunday.ToString("yyyy-MM-dd") + "' and payment_due > 0 AND deleted = 'no' AND approval_date != ''";
            whereClause = whereClause + " or payment_due > 0 AND est_start_date > '" + sunday.ToString("yyyy-MM-dd") + "' and payment_due > 0 AND deleted = 'no' AND approval_date != ''";
            whereClause = string.Concat(new string[]
            {
                whereClause,
                " or payment_due > 0 AND est_completion_date < '",
                monday.AddDays(-1.0).ToString("yyyy-MM-dd"),
                "' and payment_due > 0 AND deleted = 'no' AND approval_date != ''"
            });
            whereClause = string.Concat(new string[]
            {
                whereClause,
                " or payment_due > 0 AND est_start_date < '",
                monday.AddDays(-1.0).ToString("yyyy-MM-dd"),
                "' and payment_due > 0 AND deleted = 'no' AND approval_date != ''"
            });
            // listedById keeps the first card for each id, so a card returned more than once is
            // listed and counted once.
            ArrayList jobcards = RaldeVikCache.getCache().connect.retrieveAll(new Jobcard(), whereClause);
            double generalTotal = 0.0;
            Hashtable listedById = new Hashtable();
            ArrayList generalJobcards = new ArrayList();
            foreach (Jobcard jobcard in jobcards)
            {
                if (listedById[jobcard.id] == null && jobcard.approval_date.Length > 0)
                {
                    DateTime startDate;
                    // An empty date becomes DateTime.MinValue, which never falls inside the week,
                    // so that date adds nothing. A non-empty date must parse, as
                    // Convert.ToDateTime throws FormatException on other text and nothing in this
                    // method catches it.
                    if (jobcard.est_start_date == "")
                    {
                        startDate = default(DateTime);
                    }
                    else
                    {
                        startDate = Convert.ToDateTime(jobcard.est_start_date);
                    }
                    DateTime completionDate;
                    if (jobcard.est_completion_date == "")
                    {
                        completionDate = default(DateTime);
                    }
                    else
                    {
                        completionDate = Convert.ToDateTime(jobcard.est_completion_date);
                    }
                    // With deposit 2000, final payment 3000 and 5000 due: start alone in the week
                    // adds 2000; completion alone adds 3000; both in the week add 2000 and then
                    // 3000 through the separate check below; neither adds the 5000 due.
                    // dueThisWeek only records whether one of the first three cases applied.
                    int dueThisWeek = 0;
                    if (startDate >= monday && startDate <= sunday)
                    {
                        generalTotal += jobcard.est_start_deposit;
                        dueThisWeek = 1;
                    }
                    else if (completionDate >= monday && completionDate <= sunday)
                    {
                        generalTotal += jobcard.est_completion_final_payment;
                        dueThisWeek = 1;
                    }
                    if (startDate >= monday && startDate <= sunday && completionDate >= monday && completionDate <= sunday)
                    {
                        generalTotal += jobcard.est_completion_final_payment;
                        dueThisWeek = 1;
                    }
                    if (dueThisWeek == 0)
                    {
                        generalTotal += jobcard.payment_due;
                    }
                    listedById.Add(jobcard.id, jobcard);
                    generalJobcards.Add(jobcard);
                }
            }
            // Written with the current culture's number format and without the R prefix the grid
            // uses.
            this.tbTotal.Text = generalTotal.ToString();
            this.seltezaGrid1.setObjects(generalJobcards);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        /// <summary>
        /// generalClicked is set before the list loads so the Outstanding column draws the same
        /// this-week amounts that make up tbTotal.
        /// </summary>
        private void btnNotAllocated_Click(object sender, EventArgs e)
        {
            this.generalClicked = true;
            this.showallNotAllocated();
        }

        /// <summary>
        /// Assigning dtpDate.Value runs dtpDate_ValueChanged, which resets the editor, reloads the
        /// day and week and already writes lblDay; the label line after it writes the same text.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            this.generalClicked = false;
            this.dtpDate.Value = this.dtpDate.Value.AddDays(1.0);
            this.lblDay.Text = this.dtpDate.Value.DayOfWeek.ToString() + " " + this.dtpDate.Value.ToString("MM-dd");
        }

        /// <summary>
        /// Same as btnNext_Click, one day back.
        /// </summary>
        private void btnPrevious_Click(object sender, EventArgs e)
        {
            this.generalClicked = false;
            this.dtpDate.Value = this.dtpDate.Value.AddDays(-1.0);
            this.lblDay.Text = this.dtpDate.Value.DayOfWeek.ToString() + " " + this.dtpDate.Value.ToString("MM-dd");
        }

        /// <summary>
        /// Copies the editor into card, saves it, then lets setJobcard recompute the split and save
        /// again before the visible list is reloaded. double.TryParse leaves 0 for text that does
        /// not parse, and 0 passes the check, so the message appears only for amounts of -1 or
        /// below.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (this.card != null)
            {
                double finalPayment = 0.0;
                double startDeposit = 0.0;
                double.TryParse(this.tbFinalPayment.Text, out finalPayment);
                double.TryParse(this.tbStartDeposit.Text, out startDeposit);
                if (finalPayment > -1.0 && startDeposit > -1.0)
                {
                    this.card.est_completion_final_payment = finalPayment;
                    this.card.est_start_deposit = startDeposit;
                }
                else
                {
                    MessageBox.Show("Please eneter a numeric for deposit and/or final payment");
                    return;
                }
                // The text boxes supply the dates unless a picker is still open: pickers hide once
                // a value is chosen, so a visible one was opened without a choice, and its current
                // value, such as the today that reset puts there, is taken instead.
                this.card.est_start_date = this.tbEstStartDate.Text;
                this.card.est_completion_date = this.tbEstCompleteDate.Text;
                if (this.dateTimePicker1.Visible)
                {
                    this.dateTimePicker1.Visible = false;
                    this.card.est_start_date = this.dateTimePicker1.Value.ToString("yyyy-MM-dd");
                }
                if (this.dateTimePicker3.Visible)
                {
                    this.dateTimePicker3.Visible = false;
                    this.card.est_completion_date = this.dateTimePicker3.Value.ToString("yyyy-MM-dd");
                }
                this.card.cash_flow_comments = this.tbComments.Text;
                RaldeVikCache.getCache().connect.save(this.card);
                // setJobcard reruns the split from the saved values and saves the card a second
                // time.
                this.setJobcard();
                // Reloads whichever list is on screen. In day mode setSelectedDate writes the day
                // total into tbDaily, which then stays until the next date change recomputes the
                // week.
                if (this.notallocated)
                {
                    this.showallNotAllocated();
                }
                else
                {
                    this.setSelectedDate();
                }
                RaldeVikCache.getCache().RaldeVikWrapper.refresh();
                MessageBox.Show("Saved");
            }
        }

        private void seltezaGrid1_MouseClick(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// The order matters: reset drops the selected card, so a save does nothing until a new row
        /// is picked; setSelectedDate fills the grid and writes the day total into tbTotal and
        /// tbDaily; getalldataforweek runs last so tbDaily ends on the week total.
        /// </summary>
        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            this.generalClicked = false;
            this.notallocated = false;
            this.reset();
            this.lblDay.Text = this.dtpDate.Value.DayOfWeek.ToString() + " " + this.dtpDate.Value.ToString("MM-dd");
            this.setSelectedDate();
            this.getalldataforweek();
        }

        /// <summary>
        /// Only the text box changes here; the card takes the new date when it is saved or when
        /// setJobcard next runs.
        /// </summary>
        private void dateTimePicker1_ValueChanged(object sender, EventArgs e)
        {
            this.dateTimePicker1.Visible = false;
            this.tbEstStartDate.Text = this.dateTimePicker1.Value.ToString("yyyy-MM-dd");
        }

        private void dateTimePicker3_ValueChanged(object sender, EventArgs e)
        {
            this.dateTimePicker3.Visible = false;
            this.tbEstCompleteDate.Text = this.dateTimePicker3.Value.ToString("yyyy-MM-dd");
        }

        /// <summary>
        /// The picker sits over the read-only box, so showing it swaps the box for an editable
        /// date.
        /// </summary>
        private void tbEstStartDate_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            this.dateTimePicker1.Visible = true;
        }

        private void tbEstCompleteDate_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            this.dateTimePicker3.Visible = true;
        }

        /// <summary>
        /// Builds the grid's columns under the CASHFLOW key. Each column gets delegates that the
        /// grid calls per row with an ObjectWrapper around a Jobcard; the display delegates read
        /// generalClicked and dtpDate when they run, so the Outstanding text follows the current
        /// mode rather than the mode at load time.
        /// </summary>
        private void initializeGrid()
        {
            this.seltezaGrid1.initialize("CASHFLOW");
            SELTEZAColumnStyle orderColumn = this.seltezaGrid1.addColumn("Order #", 60);
            orderColumn.fixedWidth = true;
            // The id is zero-padded to four digits so text order matches numeric order: 42 sorts
            // as 0042 before 0105. Ids of five digits are not padded further, so 10000 sorts
            // before 9999.
            orderColumn.DelegateToSortingString = delegate(ObjectWrapper wrap)
            {
                int id = ((Jobcard)wrap.getObject()).id;
                return String.Format("{0:0000}", id);
            };
            // Shown as glob.region followed by the id, the same form used for lblOrderSelected and
            // the printed ORDER# column.
            orderColumn.DelegateToDisplayString = delegate(ObjectWrapper wrap)
            {
                String dts = "";
                Jobcard card = (Jobcard)wrap.getObject();
                if (card != null)
                {
                    dts = RaldeVikCache.getCache().RaldeVikWrapper.glob.region + card.id.ToString();
                }
                return dts;
            };
            SELTEZAColumnStyle clientColumn = this.seltezaGrid1.addColumn("Client", 150);
            clientColumn.fixedWidth = true;
            clientColumn.DelegateToDisplayString = delegate(ObjectWrapper wrap)
            {
                String dts = "";
                Jobcard card = (Jobcard)wrap.getObject();
                if (card != null)
                {
                    // The grid shows title, surname and then first names; the printed report uses
                    // title, first names and then surname.
                    dts = card.title + ", " + card.surname + " " + card.first_names;
                }
                return dts;
            };
            SELTEZAColumnStyle resCommColumn = this.seltezaGrid1.addColumn("RES/COMM", 150);
            resCommColumn.fixedWidth = true;
            resCommColumn.DelegateToDisplayString = delegate(ObjectWrapper wrap)
            {
                String dts = "";
                Jobcard card = (Jobcard)wrap.getObject();
                if (card != null)
                {
                    // The RES/COMM column shows street_type.
                    dts = card.street_type;
                }
                return dts;
            };
            SELTEZAColumnStyle outstandingColumn = this.seltezaGrid1.addColumn("Outstanding R", 140);
            outstandingColumn.fixedWidth = true;
            // The sort key is payment_due even when the column shows a deposit or a final payment,
            // so sorting by this column follows the amount due.
            outstandingColumn.DelegateToSortingString = delegate(ObjectWrapper wrap)
            {
                double payment_due = ((Jobcard)wrap.getObject()).payment_due;
                // The format rounds to whole units and pads to ten digits, so 1234.56 sorts as
                // "0000001235".
                return String.Format("{0:0000000000}", payment_due);
            };
            outstandingColumn.DelegateToDisplayString = delegate(ObjectWrapper wrap)
            {
                String dts = "";
                Jobcard card = (Jobcard)wrap.getObject();
                if (card != null)
                {
                    // Day mode: the start day shows the deposit and the completion day the final
                    // payment, and when both dates equal the selected day the check below replaces
                    // it with their sum, so deposit 2000 and final 3000 show 5000. A card listed
                    // with neither date on that day gets an empty cell.
                    if (!generalClicked)
                    {
                        if (card.est_start_date == dtpDate.Value.ToString("yyyy-MM-dd"))
                        {
                            dts = "R" + RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(card.est_start_deposit.ToString());
                        }
                        else if (card.est_completion_date == dtpDate.Value.ToString("yyyy-MM-dd"))
                        {
                            dts = "R" + RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(card.est_completion_final_payment.ToString());
                        }
                        if (card.est_start_date == dtpDate.Value.ToString("yyyy-MM-dd") && card.est_completion_date == dtpDate.Value.ToString("yyyy-MM-dd"))
                        {
                            dts = "R" + RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands((card.est_completion_final_payment + card.est_start_deposit).ToString());
                        }
                    }
                    else
                    {
                        // General mode repeats the week rule of showallNotAllocated for the week
                        // holding today, so each row shows the amount that method added to tbTotal
                        // for that card.
                        int daysBackToMonday = ((int)DateTime.Today.DayOfWeek + 6) % 7;
                        DateTime monday = DateTime.Today.AddDays((double)(-daysBackToMonday));
                        DateTime sunday = DateTime.Today.AddDays((double)(6 - daysBackToMonday));
                        DateTime startDate;
                        if (card.est_start_date == "")
                        {
                            startDate = default(DateTime);
                        }
                        else
                        {
                            startDate = Convert.ToDateTime(card.est_start_date);
                        }
                        DateTime completionDate;
                        if (card.est_completion_date == "")
                        {
                            completionDate = default(DateTime);
                        }
                        else
                        {
                            completionDate = Convert.ToDateTime(card.est_completion_date);
                        }
                        int dueThisWeek = 0;
                        if (startDate >= monday && startDate <= sunday)
                        {
                            dts = "R" + RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(card.est_start_deposit.ToString());
                            dueThisWeek = 1;
                        }
                        else if (completionDate >= monday && completionDate <= sunday)
                        {
                            dts = "R" + RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(card.est_completion_final_payment.ToString());
                            dueThisWeek = 1;
                        }
                        if (startDate >= monday && startDate <= sunday && completionDate >= monday && completionDate <= sunday)
                        {
                            dts = "R" + RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands((card.est_completion_final_payment + card.est_start_deposit).ToString());
                            dueThisWeek = 1;
                        }
                        if (dueThisWeek == 0)
                        {
                            dts = "R" + RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(card.payment_due.ToString());
                        }
                    }
                }
                return dts;
            };
            SELTEZAColumnStyle approvalDateColumn = this.seltezaGrid1.addColumn("Date appr", 80);
            approvalDateColumn.fixedWidth = true;
            approvalDateColumn.DelegateToDisplayString = delegate(ObjectWrapper wrap)
            {
                String dts = "";
                Jobcard jobcard = (Jobcard)wrap.getObject();
                if (jobcard != null)
                {
                    dts = jobcard.approval_date.ToString();
                }
                return dts;
            };
            SELTEZAColumnStyle startDateColumn = this.seltezaGrid1.addColumn("Date Start", 80);
            startDateColumn.fixedWidth = true;
            startDateColumn.DelegateToDisplayString = delegate(ObjectWrapper wrap)
            {
                String dts = "";
                Jobcard jobcard = (Jobcard)wrap.getObject();
                if (jobcard != null)
                {
                    // Date Start shows starting_date, a different field from the est_start_date
                    // edited below the grid.
                    dts = jobcard.starting_date.ToString();
                }
                return dts;
            };
            // A trailing zero-width column with an empty header and empty cells.
            SELTEZAColumnStyle emptyColumn = this.seltezaGrid1.addColumn("", 0);
            emptyColumn.fixedWidth = true;
            emptyColumn.DelegateToDisplayString = delegate(ObjectWrapper wrap)
            {
                String dts = "";
                return dts;
            };
         
        }

        /// <summary>
        /// Loads card into the editor, works out what is still due as deposit and as final payment,
        /// writes those back onto the card with the editor's dates and comments, and saves. It runs
        /// on each selection, after a save and after each amount edit, so selecting a card saves
        /// it. The planned split lives in est_actual_deposit and est_actual_final_payment; the
        /// scheduled amounts shown and stored are est_start_deposit and
        /// est_completion_final_payment.
        /// </summary>
        private void setJobcard()
        {
            if (this.card != null)
            {
                this.tbComments.Text = this.card.cash_flow_comments;
                this.tbEstCompleteDate.Text = this.card.est_completion_date;
                this.tbEstStartDate.Text = this.card.est_start_date;
                // With no completion date the plan is rebuilt: if any deposit has been received,
                // everything still due goes to the final payment; otherwise payment_due is split
                // in half. For 9000 due and nothing received, deposit and final are 4500 each;
                // with 3000 received and 6000 due, the final is 6000 and the deposit 0.
                if (this.tbEstCompleteDate.Text == "")
                {
                    if (this.card.deposit > 0.0)
                    {
                        this.tbFinalPayment.Text = this.card.payment_due.ToString();
                        this.card.est_actual_final_payment = this.card.payment_due;
                        this.card.est_actual_deposit = 0.0;
                        this.tbStartDeposit.Text = "0";
                    }
                    else
                    {
                        this.tbStartDeposit.Text = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands((this.card.payment_due / 2.0).ToString());
                        this.tbFinalPayment.Text = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands((this.card.payment_due / 2.0).ToString());
                        this.card.est_actual_final_payment = this.card.payment_due / 2.0;
                        this.card.est_actual_deposit = this.card.payment_due / 2.0;
                    }
                }
                else
                {
                    // With a completion date the stored plan is kept, the received deposit is
                    // netted off it, never below zero, and the final payment takes the rest of
                    // payment_due. Planned 5000, received 3000 and 6000 due give a deposit of 2000
                    // and a final of 4000; received 6000 against planned 5000 gives 0 and the full
                    // amount due as final.
                    double plannedDeposit = this.card.est_actual_deposit;
                    double finalDue = this.card.est_actual_final_payment;
                    double depositDue = plannedDeposit;
                    depositDue = plannedDeposit - this.card.deposit;
                    if (depositDue < 0.0)
                    {
                        depositDue = 0.0;
                    }
                    finalDue = this.card.payment_due - depositDue;
                    this.tbFinalPayment.Text = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(finalDue.ToString());
                    this.tbStartDeposit.Text = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(depositDue.ToString());
                }
                // The stored amounts are what parses back from the text boxes, including text
                // already passed through returnPriceInRands; text that does not parse becomes 0
                // and is stored as 0.
                double finalPayment = 0.0;
                double startDeposit = 0.0;
                double.TryParse(this.tbFinalPayment.Text, out finalPayment);
                double.TryParse(this.tbStartDeposit.Text, out startDeposit);
                if (finalPayment > -1.0 && startDeposit > -1.0)
                {
                    this.card.est_completion_final_payment = finalPayment;
                    this.card.est_start_deposit = startDeposit;
                }
                else
                {
                    MessageBox.Show("Please eneter a numeric for deposit and/or final payment");
                    return;
                }
                // An open picker is used only when its text box is empty, unlike btnSave_Click,
                // where an open picker always wins.
                this.card.est_start_date = this.tbEstStartDate.Text;
                this.card.est_completion_date = this.tbEstCompleteDate.Text;
                if (this.card.est_completion_date == "" && this.dateTimePicker3.Visible)
                {
                    this.card.est_completion_date = this.dateTimePicker3.Value.ToString("yyyy-MM-dd");
                }
                if (this.card.est_start_date == "" && this.dateTimePicker1.Visible)
                {
                    this.card.est_start_date = this.dateTimePicker1.Value.ToString("yyyy-MM-dd");
                }
                this.card.cash_flow_comments = this.tbComments.Text;
                // Each call that gets this far ends in a save of the card, even when nothing was
                // edited.
                RaldeVikCache.getCache().connect.save(this.card);
            }
        }

        /// <summary>
        /// Lists the cards with a payment on dtpDate's day and writes the day total into tbTotal
        /// and tbDaily. Each OR branch of the query requires deleted = 'no' and payment_due &gt; 0;
        /// unlike the week and general queries it does not require an approval date.
        /// </summary>
        private void setSelectedDate()
        {
            string selectedDay = this.dtpDate.Value.ToString("yyyy-MM-dd");
            ArrayList jobcards = RaldeVikCache.getCache().connect.retrieveAll(new Jobcard(), string.Concat(new string[]
            {
                "WHERE est_completion_date = '",
                selectedDay,
                "' AND deleted = 'no' and payment_due > 0 or est_start_date = '",
                selectedDay,
                "' AND deleted = 'no' and payment_due > 0"
            }));
            double dayTotal = 0.0;
            ArrayList dayJobcards = new ArrayList();
            foreach (Jobcard jobcard in jobcards)
            {
                // Equal dates here means both equal the selected day, since the query returned the
                // card for one of them, so both amounts count and the card is listed once even if
                // they are zero.
                if (jobcard.est_completion_date == jobcard.est_start_date)
                {
                    dayTotal += jobcard.est_completion_final_payment;
                    dayTotal += jobcard.est_start_deposit;
                    dayJobcards.Add(jobcard);
                }
                else
                {
                    // Otherwise each matching amount is added and the card listed only if that
                    // amount is positive: a card starting on the selected day with a deposit of 0
                    // adds 0 and stays out of the grid. The two dates differ here, so no card is
                    // added twice.
                    if (jobcard.est_completion_date == selectedDay)
                    {
                        dayTotal += jobcard.est_completion_final_payment;
                        if (jobcard.est_completion_final_payment > 0.0)
                        {
                            dayJobcards.Add(jobcard);
                        }
                    }
                    if (jobcard.est_start_date == selectedDay)
                    {
                        dayTotal += jobcard.est_start_deposit;
                        if (jobcard.est_start_deposit > 0.0)
                        {
                            dayJobcards.Add(jobcard);
                        }
                    }
                }
            }
            this.tbTotal.Text = dayTotal.ToString();
            this.tbDaily.Text = dayTotal.ToString();
            this.seltezaGrid1.setObjects(dayJobcards);
        }

        /// <summary>
        /// Drops the selected card and blanks the editor. The text boxes are cleared before the
        /// pickers are moved to today; when that move changes a picker's value, its ValueChanged
        /// handler writes today's date back into the matching box and hides the picker.
        /// </summary>
        private void reset()
        {
            this.card = null;
            this.tbComments.Text = "";
            this.tbEstCompleteDate.Text = "";
            this.tbEstStartDate.Text = "";
            this.tbFinalPayment.Text = "0";
            this.tbStartDeposit.Text = "0";
            this.dateTimePicker1.Value = DateTime.Today;
            this.dateTimePicker1.Visible = false;
            this.dateTimePicker3.Value = DateTime.Today;
            this.dateTimePicker3.Visible = false;
        }

        /// <summary>
        /// A null selection leaves the previous card in place. Otherwise the card is loaded through
        /// setJobcard, which also saves it.
        /// </summary>
        private void seltezaGrid1_SelectionChanged()
        {
            Jobcard jobcard = (Jobcard)this.seltezaGrid1.getSelectedObject();
            if (jobcard != null)
            {
                this.lblOrderSelected.Text = RaldeVikCache.getCache().RaldeVikWrapper.glob.region + jobcard.id.ToString();
                this.card = jobcard;
                this.setJobcard();
            }
        }

        /// <summary>
        /// Enter looks a card up by id and selects it in the day list for its completion date. Text
        /// that is not a positive integer does nothing beyond the reset. The id goes into the query
        /// only after int.TryParse, so only its digits reach the SQL text.
        /// </summary>
        private void textBox1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.reset();
                int orderId = 0;
                int.TryParse(this.textBox1.Text, out orderId);
                if (orderId > 0)
                {
                    this.notallocated = false;
                    ArrayList matches = RaldeVikCache.getCache().connect.retrieveAll(new Jobcard(), "WHERE id = " + orderId.ToString() + " AND deleted = 'no'");
                    Jobcard found = null;
                    foreach (object obj in matches)
                    {
                        Jobcard match = (Jobcard)obj;
                        try
                        {
                            // Setting dtpDate runs dtpDate_ValueChanged, which reloads the grid
                            // for that day. An empty or unparsable completion date throws, and the
                            // catch shows the general list instead; if the date equals the current
                            // value no event fires and the grid is left as it is.
                            this.dtpDate.Value = Convert.ToDateTime(match.est_completion_date);
                        }
                        catch
                        {
                            this.showallNotAllocated();
                        }
                        found = match;
                    }
                    // All rows are unselected first. The card is then selected only if the
                    // reloaded list holds it, and the day list leaves out a card whose final
                    // payment is 0 unless both its dates fall on that day.
                    DataView dataView = this.seltezaGrid1.getDataView();
                    for (int i = 0; i < dataView.Count; i++)
                    {
                        this.seltezaGrid1.UnSelect(i);
                    }
                    if (found != null)
                    {
                        // The first row with the same id is selected, loaded and saved through
                        // setJobcard, and the search stops there.
                        for (int j = 0; j < dataView.Count; j++)
                        {
                            Jobcard rowJobcard = (Jobcard)this.seltezaGrid1.getObjectFromRow(j);
                            if (rowJobcard.id.Equals(found.id))
                            {
                                this.seltezaGrid1.Select(j);
                                this.lblOrderSelected.Text = RaldeVikCache.getCache().RaldeVikWrapper.glob.region + rowJobcard.id.ToString();
                                this.card = rowJobcard;
                                this.setJobcard();
                                return;
                            }
                        }
                    }
                }
            }
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Works out two figures for the week around dtpDate: weekTotal, the deposits and final
        /// payments scheduled on its seven days, shown in tbDaily, and a general amount for
        /// approved cards with an empty date or a date outside that week. It also records the
        /// week's Monday in firstdayOfWeek for the printed heading and writes the sum of all cached
        /// orders into the hidden tbGrandTotal.
        /// </summary>
        public void getalldataforweek()
        {
            int daysBackToMonday = ((int)this.dtpDate.Value.DayOfWeek + 6) % 7;
            DateTime monday = this.dtpDate.Value.AddDays(-(double)daysBackToMonday);
            DateTime sunday = this.dtpDate.Value.AddDays((double)(6 - daysBackToMonday));
            this.firstdayOfWeek = monday;
            double weekTotal = 0.0;
            DateTime currentDay = monday.AddDays(-1.0);
            // One query per day for the seven days from Monday. A card contributes its final
            // payment on its completion day and its deposit on its start day, and both if they
            // fall on the same day. weekTotal ends up as the selected week's scheduled total.
            for (int i = 0; i < 7; i++)
            {
                currentDay = currentDay.AddDays(1.0);
                string day = currentDay.ToString("yyyy-MM-dd");
                // Each day's query requires an approval date, so this total can differ from the
                // day list, which does not.
                foreach (Jobcard jobcard in RaldeVikCache.getCache().connect.retrieveAll(new Jobcard(), "WHERE est_completion_date = '" + day + "' AND deleted = 'no' and payment_due > 0 AND approval_date != '' or est_start_date = '" + day + "' AND deleted = 'no' and payment_due > 0 AND approval_date != ''"))
                {
                    if (jobcard.est_completion_date == day)
                    {
                        weekTotal += jobcard.est_completion_final_payment;
                    }
                    
                    if (jobcard.est_start_date == day)
                    {
                        weekTotal += jobcard.est_start_deposit;
                    }
                }
            }
            // The general query mirrors the one in showallNotAllocated but is built around the
            // selected week's Monday and Sunday; monday and sunday are reassigned to the week
            // holding today inside the loop below, so the amounts are classified against the
            // current week.
            string whereClause = "WHERE est_start_date = '' AND deleted = 'no' and payment_due > 0 AND approval_date != '' or est_completion_date = '' AND deleted = 'no' and payment_due > 0 AND approval_date != ''";
            whereClause = whereClause + " or payment_due > 0 AND est_completion_date > '" + sunday.ToString("yyyy-MM-dd") + "' and payment_due > 0 AND deleted = 'no' AND approval_date != ''";
            whereClause = whereClause + " or payment_due > 0 AND est_start_date > '" + sunday.ToString("yyyy-MM-dd") + "' and payment_due > 0 AND deleted = 'no' AND approval_date != ''";
            whereClause = string.Concat(new string[]
            {
                whereClause,
                " or payment_due > 0 AND est_completion_date < '",
                monday.AddDays(-1.0).ToString("yyyy-MM-dd"),
                "' and payment_due > 0 AND deleted = 'no' AND approval_date != ''"
            });
            whereClause = string.Concat(new string[]
            {
                whereClause,
                " or payment_due > 0 AND est_start_date < '",
                monday.AddDays(-1.0).ToString("yyyy-MM-dd"),
                "' and payment_due > 0 AND deleted = 'no' AND approval_date != ''"
            });
            ArrayList generalJobcards = RaldeVikCache.getCache().connect.retrieveAll(new Jobcard(), whereClause);
            double num3 = 0.0;
            double generalTotal = 0.0;
            this.weekJobcards = generalJobcards;
            ArrayList countedIds = new ArrayList();
            foreach (Jobcard jobcard in generalJobcards)
            {
                bool notYetCounted = true;
                foreach (object obj in countedIds)
                {
                    // Ids already counted are kept in countedIds and checked with a linear scan,
                    // so each order is counted once.
                    if ((int)obj == jobcard.id)
                    {
                        notYetCounted = false;
                        break;
                    }
                }
                if (notYetCounted)
                {
                    // Same four-way rule as showallNotAllocated. The outer catch covers a date
                    // that fails to parse and the inner one a failing amount parse; either way the
                    // card adds nothing further, yet its id is still recorded below. Amounts go
                    // through float.Parse of their text, so they are added at single precision:
                    // 12345678.9 is added as 12345679.
                    try
                    {
                        daysBackToMonday = ((int)DateTime.Today.DayOfWeek + 6) % 7;
                        monday = DateTime.Today.AddDays(-(double)daysBackToMonday);
                        sunday = DateTime.Today.AddDays((double)(6 - daysBackToMonday));
                        DateTime startDate;
                        if (jobcard.est_start_date == "")
                        {
                            startDate = default(DateTime);
                        }
                        else
                        {
                            startDate = Convert.ToDateTime(jobcard.est_start_date);
                        }
                        DateTime completionDate;
                        if (jobcard.est_completion_date == "")
                        {
                            completionDate = default(DateTime);
                        }
                        else
                        {
                            completionDate = Convert.ToDateTime(jobcard.est_completion_date);
                        }
                        try
                        {
                            int dueThisWeek = 0;
                            if (startDate >= monday && startDate <= sunday)
                            {
                                generalTotal += float.Parse(jobcard.est_start_deposit.ToString());
                                dueThisWeek = 1;
                            }
                            else if (completionDate >= monday && completionDate <= sunday)
                            {
                                generalTotal += float.Parse(jobcard.est_completion_final_payment.ToString());
                                dueThisWeek = 1;
                            }
                            if (startDate >= monday && startDate <= sunday && completionDate >= monday && completionDate <= sunday)
                            {
                                generalTotal += float.Parse(jobcard.est_completion_final_payment.ToString());
                                dueThisWeek = 1;
                            }
                            if (dueThisWeek == 0)
                            {
                                generalTotal += float.Parse(jobcard.payment_due.ToString());
                            }
                        }
                        catch
                        {
                        }
                    }
                    catch
                    {
                    }
                    countedIds.Add(jobcard.id);
                }
            }
            // tbGeneral ("Total Collectable") is the general amounts plus weekTotal, the selected
            // week's scheduled total.
            this.tbGeneral.Text = (num3 + generalTotal + weekTotal).ToString();
            // Walks every order wrapper in the cache and adds payment_due, with no filter on
            // deletion, approval or dates.
            double allOrdersDue = 0.0;
            foreach (OrderWrapper orderWrapper in RaldeVikCache.getCache().RaldeVikWrapper.Orders.Values)
            {
                allOrdersDue += orderWrapper.order.payment_due;
            }
            this.tbGrandTotal.Text = allOrdersDue.ToString();
            // Replaces the day total that setSelectedDate wrote into tbDaily just before.
            this.tbDaily.Text = weekTotal.ToString();
        }

        /// <summary>
        /// Either state of checkBox1 leads to createReport2, the report that ends with a protected
        /// sheet.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            if (!checkBox1.Checked)
            {
                createReport2();
            }
            else
            {
                createReport2();
            }
        }
        /// <summary>
        /// Builds the report in a new Excel workbook: headings, body, column sizing, an optional
        /// logo, then Excel is made visible. The split at row 7 with frozen panes keeps rows 1 to 7
        /// on screen, which after printHeadings are the title block and the column header row.
        /// printHeading is taken before printBody sets firstdayOfWeek, so the heading date is the
        /// Monday stored by the last getalldataforweek.
        /// </summary>
        public void createReport()
        {
             
            Excel.Application oXL = new Excel.ApplicationClass();
            Excel._Workbook oWB =(Excel._Workbook) oXL.Workbooks.Add(System.Reflection.Missing.Value);
            Excel._Worksheet oSheet = (Excel._Worksheet)oWB.ActiveSheet;
            Excel.Window win = oXL.ActiveWindow;

            win.SplitRow = 7;
            printHeading = firstdayOfWeek;


            win.FreezePanes = true;
            int row = 1;
            row = printHeadings(oSheet, row);
            row = printBody(oSheet, row, oXL, oWB);

            // Column 8 holds builders and column 2 client names. The AutoFit further down runs
            // afterwards over columns 1 to 100 and resizes these as well.
            oSheet.get_Range(oSheet.Cells[1, 8], oSheet.Cells[row, 8]).EntireColumn.ColumnWidth = 60;
            oSheet.get_Range(oSheet.Cells[1, 2], oSheet.Cells[row, 2]).EntireColumn.ColumnWidth = 20;

            oSheet.get_Range(oSheet.Cells[1, 7], oSheet.Cells[row, 7]).WrapText   = true;
            oSheet.get_Range(oSheet.Cells[1, 2], oSheet.Cells[row, 2]).WrapText = true;

            // UserControl hands the Excel instance to the user, so it stays open for them once the
            // report is shown.
            oXL.UserControl = true;
             
            try
            {
                System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(global::RaldeVik.Properties.Resources.Logo);

                // The logo is read from FileLocations plus subDirectory plus Logo.jpg and, when
                // the file exists, embedded as a 60 by 60 point picture 5 points from the top
                // left; any failure here is swallowed and the report goes on without it.
                if (File.Exists(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations +
                    RaldeVikCache.getCache().RaldeVikWrapper.subDirectory + "\\Logo.jpg"))
                {
                    oSheet.Shapes.AddPicture(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations +
                       RaldeVikCache.getCache().RaldeVikWrapper.subDirectory + "\\Logo.jpg", Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoCTrue, 5, 5, 60, 60);
                }
            }
            catch { }
            oSheet.get_Range(oSheet.Cells[1, 1], oSheet.Cells[100, 100]).EntireColumn.AutoFit();
            oXL.Visible = true;
      
        }
        /// <summary>
        /// Writes the page setup and title block and returns the row of the column headers. Traced
        /// from row 1: the title goes in row 2, the franchise name in row 3, the date in row 4, a
        /// thick border frames rows 1 to 5, and after two more steps the eight headers fill row 7,
        /// the value returned.
        /// </summary>
        private int printHeadings(Excel._Worksheet oSheet, int row)
        {
            
            row++;
            // Landscape A4, one page wide and up to ten tall; a failure in page setup is ignored
            // so the sheet is still built.
            try
            {
                oSheet.PageSetup.Orientation = Excel.XlPageOrientation.xlLandscape;
                oSheet.PageSetup.PaperSize = Excel.XlPaperSize.xlPaperA4;
                oSheet.PageSetup.Zoom = false;
                oSheet.PageSetup.FitToPagesWide = 1;
                oSheet.PageSetup.FitToPagesTall = 10;
            }
            catch (Exception) { }
            int mycol = 1;
           
            oSheet.get_Range(oSheet.Cells[row, 5], oSheet.Cells[row, 8]).MergeCells = true;
            oSheet.get_Range(oSheet.Cells[row, 5], oSheet.Cells[row, 8]).HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;

            oSheet.Cells[row, 5] = "Cash Flow";

            row++;

            oSheet.get_Range(oSheet.Cells[row, 5], oSheet.Cells[row, 8]).MergeCells = true;
            oSheet.get_Range(oSheet.Cells[row, 5], oSheet.Cells[row, 8]).HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
            oSheet.get_Range(oSheet.Cells[row, 5], oSheet.Cells[row, 8]).Font.Italic = true;
            oSheet.Cells[row, 5] = RaldeVikCache.getCache().RaldeVikWrapper.FranchiseName;


            row++;

            oSheet.Cells[row, 5] = "Date: " + printHeading.ToString("yyyy-MM-dd");

            row++;
            Excel.Range oRng = oSheet.get_Range(oSheet.Cells[1, 1], oSheet.Cells[row, 8]);
            oRng.BorderAround(Excel.XlLineStyle.xlContinuous,Excel.XlBorderWeight.xlThick,Excel.XlColorIndex.xlColorIndexAutomatic,1);
                      
            oRng.Font.Bold = true;
            row++;
            row++;
            int startrange = mycol;

            Excel.Range r = oSheet.get_Range(oSheet.Cells[row, startrange], oSheet.Cells[row, 8]);
            r.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThick, Excel.XlColorIndex.xlColorIndexAutomatic, 1);
                      
            r.Font.Bold = true;
            r.Select();
            r.HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
            r.Borders.Weight = Excel.XlBorderWeight.xlThick;
            r.Borders.LineStyle = Excel.XlLineStyle.xlContinuous;

            oSheet.Cells[row, mycol++] = "ORDER#";
            

            oSheet.Cells[row, mycol++] = "CLIENT                                                                               ";
            
            
            oSheet.Cells[row, mycol++] = "CONTRACT AMOUNT";

            oSheet.Cells[row, mycol++] = "AMOUNT";

            oSheet.Cells[row, mycol++] = "DEPOSIT DATE";

            oSheet.Cells[row, mycol++] =  "COMPLETION DATE";

            oSheet.Cells[row, mycol++] = "COMMENTS                                                                             ";

           
            oSheet.Cells[row, mycol++] = "BUILDER                                       ";

            // mycol ends one past the last header, so stepping back gives column 8 as the right
            // end of the header range.
            mycol--;

            oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[1, 8]).EntireColumn.AutoFit();


            if (mycol == 0)
            {
                mycol = 1;
            }

            Excel.Range headerRange = oSheet.get_Range(oSheet.Cells[row, startrange++], oSheet.Cells[row,mycol]);

            headerRange.Font.Bold = true;

            headerRange.Font.Bold = true;

            headerRange.Borders[Excel.XlBordersIndex.xlEdgeBottom].LineStyle = Excel.XlLineStyle.xlDouble;
            headerRange.Borders[Excel.XlBordersIndex.xlEdgeBottom].Weight = Excel.XlBorderWeight.xlThick;
            return row;
        }
        /// <summary>
        /// Writes seven day blocks for the week around dtpDate, then a general block of cards
        /// measured against the week holding today, then one total line, and returns that line's
        /// row. reportTotal gathers each day's total and each general amount. It also stores the
        /// selected week's Monday in firstdayOfWeek and updates the hidden tbGrandTotal.
        /// </summary>
        private int printBody(Excel._Worksheet oSheet, int row, Excel.Application oXL, Excel._Workbook oWB)
        {
            row++;

            int mycol = 1;

            DateTime selectedDate = dtpDate.Value;
            int daysBackToMonday = ((int)selectedDate.DayOfWeek + 6) % 7;
            DateTime first = selectedDate.AddDays(-daysBackToMonday);
            DateTime end = selectedDate.AddDays(6 - daysBackToMonday);

            mycol = 1;
            firstdayOfWeek = first;
            Excel.Range g = oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row, 8]);
            double reportTotal = 0.0;
            // Each day takes a grey merged title row, one row per card, a total row and a blank
            // row: the first day starts at row 8, and with two cards it uses rows 8 to 11, leaves
            // 12 blank and the next day starts at 13.
            for (int i = 0; i < 7;i++ )
            {
                string searchString = "WHERE  est_completion_date = '" + first.ToString("yyyy-MM-dd") + "' AND deleted = 'no' and payment_due > 0 AND approval_date != '' or est_start_date = '" + first.ToString("yyyy-MM-dd") + "' AND deleted = 'no' and payment_due > 0 AND approval_date != ''";
                ArrayList jobcards = RaldeVikCache.getCache().connect.retrieveAll(new Jobcard(), searchString);

                double total = 0;

                //Merge cells
                int dayFirstRow = row;

                Excel.Range wholerow1 = oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row, 8]);
                wholerow1.Font.Bold = true;
                wholerow1.MergeCells = true;
                wholerow1.Interior.Color = Color.LightGray;
                
                oSheet.Cells[row, 1] = first.DayOfWeek.ToString() + " " + first.ToString("yyyy-MM-dd");
                row++;

                foreach (Jobcard j in jobcards)
                {
                    mycol = 1;

                    oSheet.Cells[row, mycol++] = RaldeVikCache.getCache().RaldeVikWrapper.glob.region + j.id;
                  

                    oSheet.Cells[row, mycol++] = j.title + ", " + j.first_names + " " + j.surname;
                    oSheet.Cells[row, mycol++] = j.contract_price;

                    // Columns 4 to 6 hold amount, kind and date. A completion on the day gives
                    // COMPLETE with the final payment, a card whose start and completion are both
                    // that day gives BOTH with their sum, and a start on the day gives DEPOSIT.
                    // Unlike the on-screen day list, cards with a zero amount still get a row.
                    if (j.est_completion_date == first.ToString("yyyy-MM-dd") && j.est_start_date != j.est_completion_date)
                    {
                        oSheet.Cells[row, mycol++] = j.est_completion_final_payment.ToString();
                        oSheet.Cells[row, mycol++] = "COMPLETE";
                        oSheet.Cells[row, mycol++] = j.est_completion_date;
                        total += j.est_completion_final_payment;
                        
                    }
                    else if (j.est_completion_date == first.ToString("yyyy-MM-dd") && j.est_start_date == j.est_completion_date)
                    {
                        oSheet.Cells[row, mycol++] = (j.est_completion_final_payment + j.est_start_deposit).ToString();
                        oSheet.Cells[row, mycol++] = "BOTH";
                        oSheet.Cells[row, mycol++] = j.est_completion_date;                        
                        total += j.est_completion_final_payment + j.est_start_deposit;
                    }
                    else if (j.est_start_date == first.ToString("yyyy-MM-dd"))
                    {
                        oSheet.Cells[row, mycol++] = j.est_start_deposit;
                        oSheet.Cells[row, mycol++] = "DEPOSIT";
                        oSheet.Cells[row, mycol++] = j.est_start_date;
                        
                        total += j.est_start_deposit;
                    }
                    oSheet.Cells[row, mycol++] = j.cash_flow_comments;

                    oSheet.Cells[row, mycol++] = getBuilder(j);

                    

                    row++;
                }
                // The bordered range runs from the day's title row down to the current row, where
                // the total goes, so the total row is framed with the cards.
                Excel.Range dayRange = oSheet.get_Range(oSheet.Cells[dayFirstRow, 1], oSheet.Cells[row, 8]);

                dayRange.HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
                dayRange.Borders.Weight = Excel.XlBorderWeight.xlThick;
                dayRange.Borders.LineStyle = Excel.XlLineStyle.xlContinuous;

                oSheet.Cells[row, 1] = "TOTAL FOR " + first.DayOfWeek.ToString() + " R" + total.ToString();

               

                reportTotal += total;

                Excel.Range totalrow = oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row, 8]);
                totalrow.Font.Bold = true;
                totalrow.MergeCells = true;

                row++;
                row++;

                first = first.AddDays(1);

            }
            
            // The general block starts with a merged title row and its own header row; in its rows
            // columns 5 and 6 hold each card's start and completion dates.
            oSheet.Cells[row, 1] = "GENERAL";
            oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row, 1]).Interior.Color = Color.LightBlue;
            

            Excel.Range wholerow = oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row, 8]);
            wholerow.Font.Bold = true;
            wholerow.MergeCells = true;
            row++;


            Excel.Range r = oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row, 8]);
            r.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThick, Excel.XlColorIndex.xlColorIndexAutomatic, 1);

            r.Font.Bold = true;
            r.Select();
            r.HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
            r.Borders.Weight = Excel.XlBorderWeight.xlThick;
            r.Borders.LineStyle = Excel.XlLineStyle.xlContinuous;
            mycol = 1;
            oSheet.Cells[row, mycol++] = "ORDER#";
            oSheet.Cells[row, mycol++] = "CLIENT                                                                               ";
            oSheet.Cells[row, mycol++] = "CONTRACT AMOUNT";
            oSheet.Cells[row, mycol++] = "AMOUNT";
            oSheet.Cells[row, mycol++] = "DEPOSIT DATE";
            oSheet.Cells[row, mycol++] = "COMPLETION DATE";
            oSheet.Cells[row, mycol++] = "COMMENTS";
            oSheet.Cells[row, mycol++] = "BUILDER                                       ";
            mycol--;

            oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[1, 8]).EntireColumn.AutoFit();
            if (mycol == 0)
            {
                mycol = 1;
            }
            Excel.Range headerRange = oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row, mycol]);

            headerRange.Font.Bold = true;

            headerRange.Font.Bold = true;

            headerRange.Borders[Excel.XlBordersIndex.xlEdgeBottom].LineStyle = Excel.XlLineStyle.xlDouble;

            headerRange.Borders[Excel.XlBordersIndex.xlEdgeBottom].Weight = Excel.XlBorderWeight.xlThick;

            row++;

            
            double general = 0.0;

            DateTime today = DateTime.Today;
            int daysBackToThisMonday = ((int)today.DayOfWeek + 6) % 7;
            DateTime thisMonday = today.AddDays(-daysBackToThisMonday);
            DateTime thisSunday = today.AddDays(6 - daysBackToThisMonday);

            // These bounds are inclusive, unlike the strict ones on screen, and come from the week
            // holding today rather than the selected week, so a card dated this Sunday or the
            // Sunday before this Monday also matches.
            string searchString2 = "WHERE  est_start_date = '' AND deleted = 'no' and payment_due > 0 AND approval_date != '' or est_completion_date = '' AND deleted = 'no' and payment_due > 0 AND approval_date != ''";

            searchString2 += " or payment_due > 0 AND est_completion_date >= '" + thisSunday.ToString("yyyy-MM-dd") + "' AND deleted = 'no' AND approval_date != ''";
            searchString2 += " or payment_due > 0 AND est_start_date >= '" + thisSunday.ToString("yyyy-MM-dd") + "' AND deleted = 'no' AND approval_date != ''";
            searchString2 += " or payment_due > 0 AND est_completion_date <= '" + thisMonday.AddDays(-1).ToString("yyyy-MM-dd") + "' AND deleted = 'no' AND approval_date != ''";
            searchString2 += " or payment_due > 0 AND est_start_date <= '" + thisMonday.AddDays(-1).ToString("yyyy-MM-dd") + "' AND deleted = 'no' AND approval_date != ''";

            ArrayList generalJobcards = RaldeVikCache.getCache().connect.retrieveAll(new Jobcard(), searchString2);

            float total2 = 0;

            foreach (Jobcard j in generalJobcards)
            {
                if (j.payment_due <= 0.0)
                {
                }
                else
                {
                    double generalAmount=0;
                    mycol = 1;

                    int cardRow = row;

                    oSheet.Cells[row, mycol++] = RaldeVikCache.getCache().RaldeVikWrapper.glob.region + j.id;
                    oSheet.Cells[row, mycol++] = j.title + ", " + j.first_names + " " + j.surname;
                    oSheet.Cells[row, mycol++] = j.contract_price;


                    // first and end are reused here for the week holding today, recomputed for
                    // every card.
                    DateTime rowToday = DateTime.Today;
                    daysBackToMonday = ((int)rowToday.DayOfWeek + 6) % 7;
                    first = rowToday.AddDays(-daysBackToMonday);
                    end = rowToday.AddDays(6 - daysBackToMonday);
                    
                    int dueThisWeek = 0;

                    DateTime starts;
                    if(j.est_start_date != "")
                    {
                        starts = Convert.ToDateTime(j.est_start_date);
                    }
                    else
                    {
                        starts = default(DateTime);
                    }

                    DateTime ends;
                    if (j.est_completion_date != "")
                    {
                        ends = Convert.ToDateTime(j.est_completion_date);
                    }
                    else
                    {
                        ends = default(DateTime);
                    }
                    // Column 4 gets the amount: after the first three columns mycol is 4, a
                    // deposit or final payment writes there and moves on, and when both dates are
                    // in the week the sum overwrites that same cell at mycol - 1. A card with
                    // neither date in the week shows payment_due.
                    try
                    {
                        if (starts >= first && starts <= end)
                        {
                            total2 += float.Parse(j.est_start_deposit.ToString());
                            general += float.Parse(j.est_start_deposit.ToString());
                            oSheet.Cells[row, mycol++] = j.est_start_deposit.ToString();
                            generalAmount = j.est_start_deposit;
                            dueThisWeek = 1;
                        }
                        else if (ends >= first && ends <= end)
                        {
                            total2 += float.Parse(j.est_completion_final_payment.ToString());
                            general += float.Parse(j.est_completion_final_payment.ToString());
                            oSheet.Cells[row, mycol++] = j.est_completion_final_payment.ToString();
                            generalAmount = j.est_completion_final_payment;
                            dueThisWeek = 1;
                        }

                        if (starts >= first && starts <= end && ends >= first && ends <= end)
                        {
                            total2 += float.Parse((j.est_completion_final_payment + j.est_start_deposit).ToString());
                            general += float.Parse((j.est_completion_final_payment + j.est_start_deposit).ToString());
                            oSheet.Cells[row, mycol - 1] = (j.est_completion_final_payment + j.est_start_deposit).ToString();
                            generalAmount = j.est_completion_final_payment + j.est_start_deposit;
                            dueThisWeek = 1;
                        }


                        
                        if (dueThisWeek == 0)
                        {
                            total2 += float.Parse(j.payment_due.ToString());
                            general += float.Parse(j.payment_due.ToString());
                            generalAmount = j.payment_due;
                            oSheet.Cells[row, mycol++] = j.payment_due.ToString();
                        }
                    }
                    catch
                    {
                        oSheet.Cells[row, mycol++] = "ERROR";
                    }
                    // reportTotal already holds the seven day totals and now gains each general
                    // amount. It is the value the last line prints.
                    reportTotal += generalAmount;
                    // Columns 5 to 8 take start date, completion date, comments and builders, in
                    // the order of the general header.
                    oSheet.Cells[row, mycol++] = j.est_start_date;
                    oSheet.Cells[row, mycol++] = j.est_completion_date;


                    oSheet.Cells[row, mycol++] = j.cash_flow_comments;

                    oSheet.Cells[row, mycol++] = getBuilder(j);

                    
                    // Column 8 is set to wrap so long builder lists stay inside the column width.
                    oSheet.get_Range(oSheet.Cells[row, mycol - 1], oSheet.Cells[row, mycol - 1]).EntireColumn.WrapText = true;
                    
                    // Each general card is framed on its own single row.
                    Excel.Range cardRange = oSheet.get_Range(oSheet.Cells[cardRow, 1], oSheet.Cells[row, mycol - 1]);

                    cardRange.HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
                    cardRange.Borders.Weight = Excel.XlBorderWeight.xlThick;
                    cardRange.Borders.LineStyle = Excel.XlLineStyle.xlContinuous;

                    row++;
                }
            }
            
            row++;

            // allOrdersDue is the sum over all cached orders and only updates the hidden
            // tbGrandTotal. The printed line uses reportTotal.
            double allOrdersDue = 0.0;
            foreach (OrderWrapper w in RaldeVikCache.getCache().RaldeVikWrapper.Orders.Values)
            {
                allOrdersDue += w.order.payment_due;
            }
            this.tbGrandTotal.Text = allOrdersDue.ToString();

            oSheet.Cells[row, 1] = "TOTAL PAYMENT DUE: R" + reportTotal.ToString();
            return row;
        }
        
        /// <summary>
        /// Builds the same workbook as createReport through printHeadings2 and printBody2, whose
        /// day rows are headed PAYMENT TYPE and PAYMENT DATE in columns 5 and 6, and protects the
        /// sheet before showing it.
        /// </summary>
        public void createReport2()
        {
            Excel.Application oXL = new Excel.ApplicationClass();
            Excel._Workbook oWB =(Excel._Workbook) oXL.Workbooks.Add(System.Reflection.Missing.Value);
            Excel._Worksheet oSheet = (Excel._Worksheet)oWB.ActiveSheet;
            Excel.Window win = oXL.ActiveWindow;

            win.SplitRow = 7;
            printHeading = firstdayOfWeek;


            win.FreezePanes = true;
            int row = 1;
            row = printHeadings2(oSheet, row);
            row = printBody2(oSheet, row, oXL, oWB);

            oSheet.get_Range(oSheet.Cells[1, 8], oSheet.Cells[row, 8]).EntireColumn.ColumnWidth = 60;
            oSheet.get_Range(oSheet.Cells[1, 2], oSheet.Cells[row, 2]).EntireColumn.ColumnWidth = 20;

            oSheet.get_Range(oSheet.Cells[1, 7], oSheet.Cells[row, 7]).WrapText   = true;
            oSheet.get_Range(oSheet.Cells[1, 2], oSheet.Cells[row, 2]).WrapText = true;

            oXL.UserControl = true;
             
            try
            {
                System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(global::RaldeVik.Properties.Resources.Logo);

                if (File.Exists(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations +
                    RaldeVikCache.getCache().RaldeVikWrapper.subDirectory + "\\Logo.jpg"))
                {
                    oSheet.Shapes.AddPicture(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations +
                       RaldeVikCache.getCache().RaldeVikWrapper.subDirectory + "\\Logo.jpg", Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoCTrue, 5, 5, 60, 60);
                }
            }
            catch { }
            oSheet.get_Range(oSheet.Cells[1, 1], oSheet.Cells[100, 100]).EntireColumn.AutoFit();
            
            // Protect locks cell contents against editing in Excel's interface only, with
            // UserInterfaceOnly set; the five formatting and inserting permissions are passed as
            // false and the rest keep Excel's defaults. It runs after the sizing and the logo,
            // just before the sheet is shown.
            oSheet.Protect("<sheet-protection-password>", false, true, false, true, false, false, false, false, false, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value);

            oXL.Visible = true;    
        }

        
        /// <summary>
        /// Same layout as printHeadings, returning row 7, with columns 5 and 6 headed PAYMENT TYPE
        /// and PAYMENT DATE to match the kind and date the day rows write there.
        /// </summary>
        private int printHeadings2(Excel._Worksheet oSheet, int row)
        {
            
            row++;
            try
            {
                oSheet.PageSetup.Orientation = Excel.XlPageOrientation.xlLandscape;
                oSheet.PageSetup.PaperSize = Excel.XlPaperSize.xlPaperA4;
                oSheet.PageSetup.Zoom = false;
                oSheet.PageSetup.FitToPagesWide = 1;
                oSheet.PageSetup.FitToPagesTall = 10;
            }
            catch (Exception) { }
            int mycol = 1;
           
            oSheet.get_Range(oSheet.Cells[row, 5], oSheet.Cells[row, 8]).MergeCells = true;
            oSheet.get_Range(oSheet.Cells[row, 5], oSheet.Cells[row, 8]).HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;

            oSheet.Cells[row, 5] = "Cash Flow";

            row++;

            oSheet.get_Range(oSheet.Cells[row, 5], oSheet.Cells[row, 8]).MergeCells = true;
            oSheet.get_Range(oSheet.Cells[row, 5], oSheet.Cells[row, 8]).HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
            oSheet.get_Range(oSheet.Cells[row, 5], oSheet.Cells[row, 8]).Font.Italic = true;
            oSheet.Cells[row, 5] = RaldeVikCache.getCache().RaldeVikWrapper.FranchiseName;


            row++;

            oSheet.Cells[row, 5] = "Date: " + printHeading.ToString("yyyy-MM-dd");

            row++;
            Excel.Range oRng = oSheet.get_Range(oSheet.Cells[1, 1], oSheet.Cells[row, 8]);
            oRng.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThick, Excel.XlColorIndex.xlColorIndexAutomatic, 1);
                      
            oRng.Font.Bold = true;
            row++;
            row++;
            int startrange = mycol;

            Excel.Range r = oSheet.get_Range(oSheet.Cells[row, startrange], oSheet.Cells[row, 8]);
            r.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThick, Excel.XlColorIndex.xlColorIndexAutomatic, 1);
                      
            r.Font.Bold = true;
            r.Select();
            r.HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
            r.Borders.Weight = Excel.XlBorderWeight.xlThick;
            r.Borders.LineStyle = Excel.XlLineStyle.xlContinuous;

            oSheet.Cells[row, mycol++] = "ORDER#";
            

            oSheet.Cells[row, mycol++] = "CLIENT                                                                               ";
            
            
            oSheet.Cells[row, mycol++] = "CONTRACT AMOUNT";

            oSheet.Cells[row, mycol++] = "AMOUNT";

            oSheet.Cells[row, mycol++] = "PAYMENT TYPE";

            oSheet.Cells[row, mycol++] =  "PAYMENT DATE";

            oSheet.Cells[row, mycol++] = "COMMENTS                                                                             ";

           
            oSheet.Cells[row, mycol++] = "BUILDER                                       ";

            mycol--;

            oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[1, 8]).EntireColumn.AutoFit();


            if (mycol == 0)
            {
                mycol = 1;
            }

            Excel.Range headerRange = oSheet.get_Range(oSheet.Cells[row, startrange++], oSheet.Cells[row,mycol]);

            headerRange.Font.Bold = true;

            headerRange.Font.Bold = true;

            headerRange.Borders[Excel.XlBordersIndex.xlEdgeBottom].LineStyle = Excel.XlLineStyle.xlDouble;
            headerRange.Borders[Excel.XlBordersIndex.xlEdgeBottom].Weight = Excel.XlBorderWeight.xlThick;
            return row;
        }

        /// <summary>
        /// The body of the printed report: seven day blocks for the week around dtpDate, a general
        /// block measured against the week holding today, and a final line with reportTotal. It
        /// follows printBody step for step, so a change to the day or general rules belongs in
        /// both, and in showallNotAllocated and getalldataforweek for the screen.
        /// </summary>
        private int printBody2(Excel._Worksheet oSheet, int row, Excel.Application oXL, Excel._Workbook oWB)
        {
            
            row++;
            
            int mycol = 1;

            DateTime selectedDate = dtpDate.Value;
            int daysBackToMonday = ((int)selectedDate.DayOfWeek + 6) % 7;
            DateTime first = selectedDate.AddDays(-daysBackToMonday);
            DateTime end = selectedDate.AddDays(6 - daysBackToMonday);

            mycol = 1;
            firstdayOfWeek = first;
            Excel.Range g = oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row, 8]);
            double reportTotal = 0.0;
            // A day with no cards still gets its title, a total row reading R0 and a blank row.
            for (int i = 0; i < 7; i++)
            {
                string searchString = "WHERE  est_completion_date = '" + first.ToString("yyyy-MM-dd") + "' AND deleted = 'no' and payment_due > 0 AND approval_date != '' or est_start_date = '" + first.ToString("yyyy-MM-dd") + "' AND deleted = 'no' and payment_due > 0 AND approval_date != ''";
                ArrayList jobcards = RaldeVikCache.getCache().connect.retrieveAll(new Jobcard(), searchString);

                double total = 0;
             
                //Merge cells
                int dayFirstRow = row;

                Excel.Range wholerow1 = oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row, 8]);
                wholerow1.Font.Bold = true;
                wholerow1.MergeCells = true;
                wholerow1.Interior.Color = Color.LightGray;

                oSheet.Cells[row, 1] = first.DayOfWeek.ToString() + " " + first.ToString("yyyy-MM-dd");
                row++;

                foreach (Jobcard j in jobcards)
                {
                    mycol = 1;

                    oSheet.Cells[row, mycol++] = RaldeVikCache.getCache().RaldeVikWrapper.glob.region + j.id;


                    oSheet.Cells[row, mycol++] = j.title + ", " + j.first_names + " " + j.surname;
                    oSheet.Cells[row, mycol++] = j.contract_price;

                    // The BOTH branch needs completion equal to start; a card with both dates on
                    // the day never reaches the DEPOSIT branch, so it shows once with the sum.
                    if (j.est_completion_date == first.ToString("yyyy-MM-dd") && j.est_start_date != j.est_completion_date)
                    {
                        oSheet.Cells[row, mycol++] = j.est_completion_final_payment.ToString();
                        oSheet.Cells[row, mycol++] = "COMPLETE";
                        oSheet.Cells[row, mycol++] = j.est_completion_date;
                        total += j.est_completion_final_payment;
                        

                    }
                    else if (j.est_completion_date == first.ToString("yyyy-MM-dd") && j.est_start_date == j.est_completion_date)
                    {
                        oSheet.Cells[row, mycol++] = (j.est_completion_final_payment + j.est_start_deposit).ToString();
                        
                        oSheet.Cells[row, mycol++] = "BOTH";
                        oSheet.Cells[row, mycol++] = j.est_completion_date;                        
                        total += j.est_completion_final_payment + j.est_start_deposit;
                    }
                    else if (j.est_start_date == first.ToString("yyyy-MM-dd"))
                    {
                        oSheet.Cells[row, mycol++] = j.est_start_deposit;
                        oSheet.Cells[row, mycol++] = "DEPOSIT";
                        oSheet.Cells[row, mycol++] = j.est_start_date;
                        
                        total += j.est_start_deposit;
                    }
                    oSheet.Cells[row, mycol++] = j.cash_flow_comments;

                    oSheet.Cells[row, mycol++] = getBuilder(j);

                    

                    row++;
                }
                Excel.Range dayRange = oSheet.get_Range(oSheet.Cells[dayFirstRow, 1], oSheet.Cells[row, 8]);

                dayRange.HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
                dayRange.Borders.Weight = Excel.XlBorderWeight.xlThick;
                dayRange.Borders.LineStyle = Excel.XlLineStyle.xlContinuous;

                oSheet.Cells[row, 1] = "TOTAL FOR " + first.DayOfWeek.ToString() + " R" + total.ToString();

               

                reportTotal += total;

                Excel.Range totalrow = oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row, 8]);
                totalrow.Font.Bold = true;
                totalrow.MergeCells = true;

                row++;
                row++;

                first = first.AddDays(1);

            }
            
            // The general header keeps DEPOSIT DATE and COMPLETION DATE, since its rows hold the
            // two dates rather than a payment kind.
            oSheet.Cells[row, 1] = "GENERAL";
            oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row, 1]).Interior.Color = Color.LightBlue;
            

            Excel.Range wholerow = oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row, 8]);
            wholerow.Font.Bold = true;
            wholerow.MergeCells = true;
            row++;


            Excel.Range r = oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row, 8]);
            r.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThick, Excel.XlColorIndex.xlColorIndexAutomatic, 1);

            r.Font.Bold = true;
            r.Select();
            r.HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
            r.Borders.Weight = Excel.XlBorderWeight.xlThick;
            r.Borders.LineStyle = Excel.XlLineStyle.xlContinuous;
            mycol = 1;
            oSheet.Cells[row, mycol++] = "ORDER#";
            oSheet.Cells[row, mycol++] = "CLIENT                                                                               ";
            oSheet.Cells[row, mycol++] = "CONTRACT AMOUNT";
            oSheet.Cells[row, mycol++] = "AMOUNT";
            oSheet.Cells[row, mycol++] = "DEPOSIT DATE";
            oSheet.Cells[row, mycol++] = "COMPLETION DATE";
            oSheet.Cells[row, mycol++] = "COMMENTS";
            oSheet.Cells[row, mycol++] = "BUILDER                                       ";
            mycol--;

            oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[1, 8]).EntireColumn.AutoFit();
            if (mycol == 0)
            {
                mycol = 1;
            }
            Excel.Range headerRange = oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row, mycol]);

            headerRange.Font.Bold = true;

            headerRange.Font.Bold = true;

            headerRange.Borders[Excel.XlBordersIndex.xlEdgeBottom].LineStyle = Excel.XlLineStyle.xlDouble;

            headerRange.Borders[Excel.XlBordersIndex.xlEdgeBottom].Weight = Excel.XlBorderWeight.xlThick;

            row++;


            double general = 0.0;

            DateTime today = DateTime.Today;
            int daysBackToThisMonday = ((int)today.DayOfWeek + 6) % 7;
            DateTime thisMonday = today.AddDays(-daysBackToThisMonday);
            DateTime thisSunday = today.AddDays(6 - daysBackToThisMonday);

            // Inclusive bounds around the week holding today, as in printBody.
            string searchString2 = "WHERE  est_start_date = '' AND deleted = 'no' and payment_due > 0 AND approval_date != '' or est_completion_date = '' AND deleted = 'no' and payment_due > 0 AND approval_date != ''";

            searchString2 += " or payment_due > 0 AND est_completion_date >= '" + thisSunday.ToString("yyyy-MM-dd") + "' AND deleted = 'no' AND approval_date != ''";
            searchString2 += " or payment_due > 0 AND est_start_date >= '" + thisSunday.ToString("yyyy-MM-dd") + "' AND deleted = 'no' AND approval_date != ''";
            searchString2 += " or payment_due > 0 AND est_completion_date <= '" + thisMonday.AddDays(-1).ToString("yyyy-MM-dd") + "' AND deleted = 'no' AND approval_date != ''";
            searchString2 += " or payment_due > 0 AND est_start_date <= '" + thisMonday.AddDays(-1).ToString("yyyy-MM-dd") + "' AND deleted = 'no' AND approval_date != ''";

            ArrayList generalJobcards = RaldeVikCache.getCache().connect.retrieveAll(new Jobcard(), searchString2);

            float total2 = 0;

            foreach (Jobcard j in generalJobcards)
            {
                if (j.payment_due <= 0.0)
                {

                }
                else
                {
                    mycol = 1;

                    int cardRow = row;

                    oSheet.Cells[row, mycol++] = RaldeVikCache.getCache().RaldeVikWrapper.glob.region+ j.id;
                    oSheet.Cells[row, mycol++] = j.title + ", " + j.first_names + " " + j.surname;
                    oSheet.Cells[row, mycol++] = j.contract_price;


                    // Depends only on today, so every card is classified against the same week.
                    DateTime rowToday = DateTime.Today;
                    daysBackToMonday = ((int)rowToday.DayOfWeek + 6) % 7;
                    first = rowToday.AddDays(-daysBackToMonday);
                    end = rowToday.AddDays(6 - daysBackToMonday);

                    double generalAmount = 0.0;

                    DateTime starts;
                    if (j.est_start_date != "")
                    {
                        starts = Convert.ToDateTime(j.est_start_date);
                    }
                    else
                    {
                        starts = default(DateTime);
                    }

                    DateTime ends;
                    if (j.est_completion_date != "")
                    {
                        ends = Convert.ToDateTime(j.est_completion_date);
                    }
                    else
                    {
                        ends = default(DateTime);
                    }

                    int dueThisWeek = 0;
                    // If an amount fails to parse, "ERROR" is written and generalAmount stays 0, so
                    // the card adds nothing to the printed total.
                    try
                    {
                        if (starts >= first && starts <= end)
                        {
                            total2 += float.Parse(j.est_start_deposit.ToString());
                            general += float.Parse(j.est_start_deposit.ToString());
                            oSheet.Cells[row, mycol++] = j.est_start_deposit.ToString();
                            generalAmount = j.est_start_deposit;
                            dueThisWeek = 1;
                        }
                        else if (ends >= first && ends <= end)
                        {
                            total2 += float.Parse(j.est_completion_final_payment.ToString());
                            general += float.Parse(j.est_completion_final_payment.ToString());
                            oSheet.Cells[row, mycol++] = j.est_completion_final_payment.ToString();
                            generalAmount = j.est_completion_final_payment;
                            dueThisWeek = 1;
                        }

                        // When both dates lie in the week the deposit is written first and the sum
                        // then replaces it in column 4; the else keeps the final-payment branch
                        // from also writing in that case.
                        if (starts >= first && starts <= end && ends >= first && ends <= end)
                        {
                            total2 += float.Parse((j.est_completion_final_payment + j.est_start_deposit).ToString());
                            general += float.Parse((j.est_completion_final_payment + j.est_start_deposit).ToString());
                            oSheet.Cells[row, mycol - 1] = (j.est_completion_final_payment + j.est_start_deposit).ToString();
                            generalAmount = j.est_completion_final_payment + j.est_start_deposit;
                            dueThisWeek = 1;
                        }
                        if (dueThisWeek == 0)
                        {
                            total2 += float.Parse(j.payment_due.ToString());
                            general += float.Parse(j.payment_due.ToString());
                            generalAmount = j.payment_due;
                            oSheet.Cells[row, mycol++] = j.payment_due.ToString();
                        }
                    }
                    catch
                    {
                        oSheet.Cells[row, mycol++] = "ERROR";
                    }
                    reportTotal += generalAmount;
                    // Columns 5 to 8 take start date, completion date, comments and builders.
                    oSheet.Cells[row, mycol++] = j.est_start_date;
                    oSheet.Cells[row, mycol++] = j.est_completion_date;


                    oSheet.Cells[row, mycol++] = j.cash_flow_comments;

                    oSheet.Cells[row, mycol++] = getBuilder(j);

                    
                    oSheet.get_Range(oSheet.Cells[row, mycol - 1], oSheet.Cells[row, mycol - 1]).EntireColumn.WrapText = true;
                    
                    Excel.Range cardRange = oSheet.get_Range(oSheet.Cells[cardRow, 1], oSheet.Cells[row, mycol - 1]);

                    cardRange.HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
                    cardRange.Borders.Weight = Excel.XlBorderWeight.xlThick;
                    cardRange.Borders.LineStyle = Excel.XlLineStyle.xlContinuous;

                    row++;
                }
            }
            
            row++;

            double allOrdersDue = 0.0;
            foreach (OrderWrapper w in RaldeVikCache.getCache().RaldeVikWrapper.Orders.Values)
            {
                allOrdersDue += w.order.payment_due;
            }
            this.tbGrandTotal.Text = allOrdersDue.ToString();

            oSheet.Cells[row, 1] = "TOTAL PAYMENT DUE: R" + reportTotal.ToString();
            return row;
        }

        /// <summary>
        /// Opens the deposit editor on the planned deposit, est_actual_deposit, not the outstanding
        /// deposit in the box. NumericUpDown.Value throws ArgumentOutOfRangeException for a value
        /// outside Minimum and Maximum, so the planned deposit has to lie within that range to
        /// load.
        /// </summary>
        private void tbStartDeposit_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            this.nud_deposit.Visible = true;
            if (this.card != null)
            {
                this.nud_deposit.Value = (decimal)this.card.est_actual_deposit;
            }
        }

        private void tbFinalPayment_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            this.nud_finalpayment.Visible = true;
            if (this.card != null)
            {
                this.nud_finalpayment.Value = (decimal)this.card.est_actual_final_payment;
            }
        }

        /// <summary>
        /// Enter commits the planned deposit and makes the planned final payment the rest of
        /// payment_due, then setJobcard recomputes and saves. With 9000 due, 3000 received and 5000
        /// entered, the plan is 5000 and 4000, and setJobcard shows a deposit of 2000 and a final
        /// of 7000. Without a completion date setJobcard replaces the plan with its default split.
        /// </summary>
        private void nud_deposit_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (this.card != null)
                {
                    this.card.est_actual_deposit = (double)this.nud_deposit.Value;
                    this.card.est_actual_final_payment = this.card.payment_due - this.card.est_actual_deposit;
                    this.setJobcard();
                }
                this.nud_deposit.Visible = false;
            }
        }

        /// <summary>
        /// Enter commits the final payment. The planned deposit becomes payment_due minus the new
        /// final payment plus the deposit already received: 9000 due, 3000 received and a final of
        /// 5000 give 7000. setJobcard then recomputes and saves, as for the deposit.
        /// </summary>
        private void nud_finalpayment_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (this.card != null)
                {
                    this.card.est_actual_final_payment = (double)this.nud_finalpayment.Value;
                    this.card.est_actual_deposit = this.card.payment_due - this.card.est_actual_final_payment + this.card.deposit;
                    this.setJobcard();
                }
                // The editor hides on Enter even with no card selected; the entered value is then
                // dropped.
                this.nud_finalpayment.Visible = false;
            }
        }

        /// <summary>
        /// A left click takes the picker's current value and hides it. ValueChanged fires only when
        /// the value changes, so this is what lets the shown date be accepted as it is.
        /// </summary>
        private void dateTimePicker1_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                this.dateTimePicker1.Visible = false;
                this.tbEstStartDate.Text = this.dateTimePicker1.Value.ToString("yyyy-MM-dd");
            }
        }

        /// <summary>
        /// Same handling for the completion date picker.
        /// </summary>
        private void dateTimePicker3_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                this.dateTimePicker3.Visible = false;
                this.tbEstCompleteDate.Text = this.dateTimePicker3.Value.ToString("yyyy-MM-dd");
            }
        }

        /// <summary>
        /// Turns card.builders, employee ids separated by ';', into names by looking each id up in
        /// the cached Employees table. Parts that are not positive integers and ids whose lookup
        /// gives null are skipped; names are appended with no separator, so ids 12 and 7 give the
        /// two names run together. A null card gives an empty string.
        /// </summary>
        private string getBuilder(Jobcard card)
        {
            string builderNames = "";
            if (card != null)
            {
                foreach (object obj in card.builders.Split(new char[]
                {
                    ';'
                }))
                {
                    string builderId = (string)obj;
                    int employeeId = 0;
                    int.TryParse(builderId, out employeeId);
                    if (employeeId > 0)
                    {
                        EmployeeWrapper employeeWrapper = (EmployeeWrapper)RaldeVikCache.getCache().RaldeVikWrapper.Employees[employeeId];
                        if (employeeWrapper != null)
                        {
                            builderNames += employeeWrapper.employee.employee_name;
                        }
                    }
                }
            }
            return builderNames;
        }

        /// <summary>
        /// Disposes the designer's component container with the form when disposing is true.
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
        /// Designer layout. The date pickers and numeric editors sit at about the same positions as
        /// the text boxes they edit and start hidden, which the double-click handlers rely on. The
        /// grid row height of 35 set here is replaced in the constructor, and tbGrandTotal, its
        /// label and checkBox1 start hidden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(CashFlow));
            this.dtpDate = new DateTimePicker();
            this.label1 = new Label();
            this.btnPrevious = new Button();
            this.btnNext = new Button();
            this.lblDay = new Label();
            this.btnNotAllocated = new Button();
            this.label3 = new Label();
            this.label4 = new Label();
            this.tbComments = new RichTextBox();
            this.tbTotal = new TextBox();
            this.panel1 = new Panel();
            this.label5 = new Label();
            this.label6 = new Label();
            this.tbDaily = new TextBox();
            this.label7 = new Label();
            this.tbGeneral = new TextBox();
            this.label8 = new Label();
            this.tbGrandTotal = new TextBox();
            this.label9 = new Label();
            this.tbEstStartDate = new TextBox();
            this.label10 = new Label();
            this.tbEstCompleteDate = new TextBox();
            this.label11 = new Label();
            this.tbStartDeposit = new TextBox();
            this.label12 = new Label();
            this.tbFinalPayment = new TextBox();
            this.btnSave = new Button();
            this.btnClose = new Button();
            this.panel2 = new Panel();
            this.seltezaGrid1 = new SELTEZAGrid();
            this.lblOrderSelected = new Label();
            this.dateTimePicker1 = new DateTimePicker();
            this.dateTimePicker3 = new DateTimePicker();
            this.textBox1 = new TextBox();
            this.label2 = new Label();
            this.btnPrint = new Button();
            this.nud_deposit = new NumericUpDown();
            this.nud_finalpayment = new NumericUpDown();
            this.checkBox1 = new CheckBox();
            this.panel2.SuspendLayout();
            ((ISupportInitialize)this.seltezaGrid1).BeginInit();
            ((ISupportInitialize)this.nud_deposit).BeginInit();
            ((ISupportInitialize)this.nud_finalpayment).BeginInit();
            base.SuspendLayout();
            this.dtpDate.Location = new System.Drawing.Point(121, 15);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new System.Drawing.Size(140, 21);
            this.dtpDate.TabIndex = 2;
            this.dtpDate.ValueChanged += this.dtpDate_ValueChanged;
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(66, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Select Date:";
            this.btnPrevious.FlatStyle = FlatStyle.Flat;
            this.btnPrevious.Location = new System.Drawing.Point(84, 13);
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Size = new System.Drawing.Size(31, 23);
            this.btnPrevious.TabIndex = 4;
            this.btnPrevious.Text = "<";
            this.btnPrevious.UseVisualStyleBackColor = true;
            this.btnPrevious.Click += this.btnPrevious_Click;
            this.btnNext.FlatStyle = FlatStyle.Flat;
            this.btnNext.Location = new System.Drawing.Point(267, 13);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(31, 23);
            this.btnNext.TabIndex = 5;
            this.btnNext.Text = ">";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += this.btnNext_Click;
            this.lblDay.AutoSize = true;
            this.lblDay.Font = new System.Drawing.Font("Tahoma", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblDay.Location = new System.Drawing.Point(15, 41);
            this.lblDay.Name = "lblDay";
            this.lblDay.Size = new System.Drawing.Size(29, 13);
            this.lblDay.TabIndex = 6;
            this.lblDay.Text = "Day";
            this.btnNotAllocated.BackColor = Color.Tomato;
            this.btnNotAllocated.FlatStyle = FlatStyle.Flat;
            this.btnNotAllocated.Location = new System.Drawing.Point(313, 13);
            this.btnNotAllocated.Name = "btnNotAllocated";
            this.btnNotAllocated.Size = new System.Drawing.Size(86, 23);
            this.btnNotAllocated.TabIndex = 7;
            this.btnNotAllocated.Text = "General";
            this.btnNotAllocated.UseVisualStyleBackColor = false;
            this.btnNotAllocated.Click += this.btnNotAllocated_Click;
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(15, 274);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(86, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "Order Selected: ";
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 303);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(61, 13);
            this.label4.TabIndex = 9;
            this.label4.Text = "Comments:";
            this.tbComments.Location = new System.Drawing.Point(15, 323);
            this.tbComments.Name = "tbComments";
            this.tbComments.Size = new System.Drawing.Size(448, 70);
            this.tbComments.TabIndex = 10;
            this.tbComments.Text = "";
            this.tbTotal.Location = new System.Drawing.Point(562, 271);
            this.tbTotal.Name = "tbTotal";
            this.tbTotal.ReadOnly = true;
            this.tbTotal.Size = new System.Drawing.Size(124, 21);
            this.tbTotal.TabIndex = 11;
            this.panel1.BackColor = SystemColors.ActiveCaptionText;
            this.panel1.Location = new System.Drawing.Point(12, 295);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(674, 2);
            this.panel1.TabIndex = 12;
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(521, 274);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(35, 13);
            this.label5.TabIndex = 13;
            this.label5.Text = "Total:";
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(491, 326);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(65, 13);
            this.label6.TabIndex = 15;
            this.label6.Text = "Week Total:";
            this.tbDaily.Location = new System.Drawing.Point(562, 323);
            this.tbDaily.Name = "tbDaily";
            this.tbDaily.ReadOnly = true;
            this.tbDaily.Size = new System.Drawing.Size(124, 21);
            this.tbDaily.TabIndex = 14;
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(466, 353);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(90, 13);
            this.label7.TabIndex = 17;
            this.label7.Text = "Total Collectable:";
            this.tbGeneral.Location = new System.Drawing.Point(562, 350);
            this.tbGeneral.Name = "tbGeneral";
            this.tbGeneral.ReadOnly = true;
            this.tbGeneral.Size = new System.Drawing.Size(124, 21);
            this.tbGeneral.TabIndex = 16;
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(396, 469);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(67, 13);
            this.label8.TabIndex = 19;
            this.label8.Text = "Grand Total:";
            this.label8.Visible = false;
            this.tbGrandTotal.Location = new System.Drawing.Point(469, 466);
            this.tbGrandTotal.Name = "tbGrandTotal";
            this.tbGrandTotal.ReadOnly = true;
            this.tbGrandTotal.Size = new System.Drawing.Size(124, 21);
            this.tbGrandTotal.TabIndex = 18;
            this.tbGrandTotal.Visible = false;
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(16, 411);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(81, 13);
            this.label9.TabIndex = 21;
            this.label9.Text = "EST Start date:";
            this.tbEstStartDate.Location = new System.Drawing.Point(103, 408);
            this.tbEstStartDate.Name = "tbEstStartDate";
            this.tbEstStartDate.ReadOnly = true;
            this.tbEstStartDate.Size = new System.Drawing.Size(124, 21);
            this.tbEstStartDate.TabIndex = 20;
            this.tbEstStartDate.MouseDoubleClick += this.tbEstStartDate_MouseDoubleClick;
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(233, 411);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(110, 13);
            this.label10.TabIndex = 23;
            this.label10.Text = "EST Completion date:";
            this.tbEstCompleteDate.Location = new System.Drawing.Point(349, 408);
            this.tbEstCompleteDate.Name = "tbEstCompleteDate";
            this.tbEstCompleteDate.ReadOnly = true;
            this.tbEstCompleteDate.Size = new System.Drawing.Size(124, 21);
            this.tbEstCompleteDate.TabIndex = 22;
            this.tbEstCompleteDate.MouseDoubleClick += this.tbEstCompleteDate_MouseDoubleClick;
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(23, 438);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(74, 13);
            this.label11.TabIndex = 25;
            this.label11.Text = "Start Deposit:";
            this.tbStartDeposit.Location = new System.Drawing.Point(103, 435);
            this.tbStartDeposit.Name = "tbStartDeposit";
            this.tbStartDeposit.ReadOnly = true;
            this.tbStartDeposit.Size = new System.Drawing.Size(124, 21);
            this.tbStartDeposit.TabIndex = 24;
            this.tbStartDeposit.MouseDoubleClick += this.tbStartDeposit_MouseDoubleClick;
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(265, 438);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(78, 13);
            this.label12.TabIndex = 27;
            this.label12.Text = "Final Payment:";
            this.tbFinalPayment.Location = new System.Drawing.Point(349, 435);
            this.tbFinalPayment.Name = "tbFinalPayment";
            this.tbFinalPayment.ReadOnly = true;
            this.tbFinalPayment.Size = new System.Drawing.Size(124, 21);
            this.tbFinalPayment.TabIndex = 26;
            this.tbFinalPayment.MouseDoubleClick += this.tbFinalPayment_MouseDoubleClick;
            this.btnSave.Location = new System.Drawing.Point(599, 401);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(87, 50);
            this.btnSave.TabIndex = 28;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += this.btnSave_Click;
            this.btnClose.Location = new System.Drawing.Point(611, 466);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 29;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += this.btnClose_Click;
            this.panel2.Controls.Add(this.seltezaGrid1);
            this.panel2.Location = new System.Drawing.Point(15, 57);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(671, 208);
            this.panel2.TabIndex = 30;
            this.seltezaGrid1.DataMember = "";
            this.seltezaGrid1.Dock = DockStyle.Fill;
            this.seltezaGrid1.HeaderForeColor = SystemColors.ControlText;
            this.seltezaGrid1.Location = new System.Drawing.Point(0, 0);
            this.seltezaGrid1.Name = "seltezaGrid1";
            this.seltezaGrid1.SELTEZARowHeight = 35;
            this.seltezaGrid1.Selectable = true;
            this.seltezaGrid1.Size = new System.Drawing.Size(671, 208);
            this.seltezaGrid1.TabIndex = 0;
            this.seltezaGrid1.SelectionChanged += this.seltezaGrid1_SelectionChanged;
            this.seltezaGrid1.MouseClick += this.seltezaGrid1_MouseClick;
            this.lblOrderSelected.AutoSize = true;
            this.lblOrderSelected.Location = new System.Drawing.Point(100, 274);
            this.lblOrderSelected.Name = "lblOrderSelected";
            this.lblOrderSelected.Size = new System.Drawing.Size(80, 13);
            this.lblOrderSelected.TabIndex = 31;
            this.lblOrderSelected.Text = "Select an order";
            this.dateTimePicker1.Location = new System.Drawing.Point(103, 408);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size(114, 21);
            this.dateTimePicker1.TabIndex = 32;
            this.dateTimePicker1.Visible = false;
            this.dateTimePicker1.ValueChanged += this.dateTimePicker1_ValueChanged;
            this.dateTimePicker3.Location = new System.Drawing.Point(349, 408);
            this.dateTimePicker3.Name = "dateTimePicker3";
            this.dateTimePicker3.Size = new System.Drawing.Size(114, 21);
            this.dateTimePicker3.TabIndex = 34;
            this.dateTimePicker3.Visible = false;
            this.dateTimePicker3.ValueChanged += this.dateTimePicker3_ValueChanged;
            this.textBox1.Location = new System.Drawing.Point(455, 15);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(100, 21);
            this.textBox1.TabIndex = 35;
            this.textBox1.TextChanged += this.textBox1_TextChanged;
            this.textBox1.KeyDown += this.textBox1_KeyDown;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(405, 18);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(44, 13);
            this.label2.TabIndex = 36;
            this.label2.Text = "Search:";
            this.btnPrint.Image = global::RaldeVik.Properties.Resources.page_excel;
            this.btnPrint.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnPrint.Location = new System.Drawing.Point(492, 428);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(101, 28);
            this.btnPrint.TabIndex = 37;
            this.btnPrint.Text = "Print";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += this.btnPrint_Click;
            this.nud_deposit.DecimalPlaces = 2;
            this.nud_deposit.Location = new System.Drawing.Point(104, 435);
            int[] 
                bits = new[]
            {
                1000000000,
                0,
                0,0
            };
            decimal d = new decimal( bits);
            this.nud_deposit.Maximum = d;
            this.nud_deposit.Name = "nud_deposit";
            this.nud_deposit.Size = new System.Drawing.Size(120, 21);
            this.nud_deposit.TabIndex = 38;
            this.nud_deposit.Visible = false;
            this.nud_deposit.KeyDown += this.nud_deposit_KeyDown;
            this.nud_finalpayment.DecimalPlaces = 2;
            this.nud_finalpayment.Location = new System.Drawing.Point(349, 435);
            int[] 
                bits2 = new[]
            {
                1000000000,
                0,
                0,
                0
            };
            decimal d2 = new decimal(bits2);
            this.nud_finalpayment.Maximum = d2;
            this.nud_finalpayment.Name = "nud_finalpayment";
            this.nud_finalpayment.Size = new System.Drawing.Size(120, 21);
            this.nud_finalpayment.TabIndex = 39;
            this.nud_finalpayment.Visible = false;
            this.nud_finalpayment.KeyDown += this.nud_finalpayment_KeyDown;
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(492, 410);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(96, 17);
            this.checkBox1.TabIndex = 40;
            this.checkBox1.Text = "Print one page";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.Visible = false;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(698, 493);
            base.Controls.Add(this.checkBox1);
            base.Controls.Add(this.nud_finalpayment);
            base.Controls.Add(this.nud_deposit);
            base.Controls.Add(this.btnPrint);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.textBox1);
            base.Controls.Add(this.dateTimePicker3);
            base.Controls.Add(this.dateTimePicker1);
            base.Controls.Add(this.lblOrderSelected);
            base.Controls.Add(this.panel2);
            base.Controls.Add(this.btnClose);
            base.Controls.Add(this.btnSave);
            base.Controls.Add(this.label12);
            base.Controls.Add(this.tbFinalPayment);
            base.Controls.Add(this.label11);
            base.Controls.Add(this.tbStartDeposit);
            base.Controls.Add(this.label10);
            base.Controls.Add(this.tbEstCompleteDate);
            base.Controls.Add(this.label9);
            base.Controls.Add(this.tbEstStartDate);
            base.Controls.Add(this.label8);
            base.Controls.Add(this.tbGrandTotal);
            base.Controls.Add(this.label7);
            base.Controls.Add(this.tbGeneral);
            base.Controls.Add(this.label6);
            base.Controls.Add(this.tbDaily);
            base.Controls.Add(this.label5);
            base.Controls.Add(this.panel1);
            base.Controls.Add(this.tbTotal);
            base.Controls.Add(this.tbComments);
            base.Controls.Add(this.label4);
            base.Controls.Add(this.label3);
            base.Controls.Add(this.btnNotAllocated);
            base.Controls.Add(this.lblDay);
            base.Controls.Add(this.btnNext);
            base.Controls.Add(this.btnPrevious);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.dtpDate);
            base.Font = new System.Drawing.Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.Icon = (Icon)resources.GetObject("$this.Icon");
            base.MinimizeBox = false;
            base.Name = "CashFlow";
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Cash Flow";
            this.panel2.ResumeLayout(false);
            ((ISupportInitialize)this.seltezaGrid1).EndInit();
            ((ISupportInitialize)this.nud_deposit).EndInit();
            ((ISupportInitialize)this.nud_finalpayment).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
