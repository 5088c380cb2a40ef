/*
 * Lets a user pay a selected builder for labour on jobcards. Picking a builder loads each
 * qualifying card that lists it. For each card it totals unallocated job labour plus Vo_Job
 * labour, less sand, and creates or corrects a Builder_Payments record; addExtraJobs does the same
 * for each job allocated directly to the builder. Amounts are set on listView3 rows through the
 * right-click menu, and Pay writes the checked rows to an Excel Interop sheet, saving payments and
 * cards as it prints, then exports a PDF and attaches it to the cards it touched. builderTotal
 * holds the outstanding sum while listing, then the paid sum for the footer.
 */
using RaldeVik.Delivery_Note;
using RaldeVik.MYSQL;
using RaldeVik.Objects;
using RaldeVik.Orders;
using Microsoft.Office.Interop.Excel;
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Application = Microsoft.Office.Interop.Excel.Application;
using Button = System.Windows.Forms.Button;
using ComboBox = System.Windows.Forms.ComboBox;
using Icon = System.Drawing.Icon;
using Label = System.Windows.Forms.Label;
using MenuItem = System.Windows.Forms.MenuItem;
using Point = System.Drawing.Point;
using TextBox = System.Windows.Forms.TextBox;

namespace RaldeVik.Financials
{
    public class PayBuilder : Form
    {
		/// <summary>
		/// Maps a jobcard id to the ArrayList of Jobs shown for it in listView2. populateListview
		/// stores the unallocated jobs here, and addExtraJobs may store its extra-job list. An
		/// empty list makes listView1_SelectedIndexChanged query the card's jobs allocated to the
		/// builder instead.
		/// </summary>
		private Hashtable jobs = new Hashtable();
		/// <summary>
		/// Maps a jobcard id to its Builder_Payments record and is rebuilt from scratch by
		/// populateListview. Hashtable.Add throws on an id that is already a key; addExtraJobs
		/// catches and ignores that, so the earlier record stays mapped.
		/// </summary>
		private Hashtable builderPayments = new Hashtable();
		/// <summary>
		/// While listing, this is the sum of owing over every payment record loaded, and the
		/// right-click actions subtract from it. btnPay_Click resets it, printBody then adds each
		/// paid row's Paying now amount, and printFooter prints that sum and clears it.
		/// </summary>
		private double builderTotal = 0;
		/// <summary>
		/// Amount used by Set Payment Amount. It is public so the setBuilderPayment dialog, which
		/// is handed this form, can reach it, and setPayment writes it as well. item_Click reads it
		/// once the dialog returns.
		/// </summary>
		public double payment = 0;
		ContextMenu menu = new ContextMenu();
		/// <summary>
		/// Jobcards saved during one Pay run; createReport attaches the exported PDF to each one as
		/// an Efile. A card appears once for every paid row that belongs to it.
		/// </summary>
		ArrayList jobcardsPaid = new ArrayList();
		/// <summary>
		/// Collects ";" plus the id of each payment record saved by printBody, and is reset at the
		/// start of every run.
		/// </summary>
		string Bpayments = "";
		private IContainer components;
		private ComboBox cbBuilder;
		private Label label1;
		/// <summary>
		/// One row per jobcard for the selected builder, with the Jobcard in Tag. Selecting a row
		/// fills listView2, and printBody removes the rows of cards it settles.
		/// </summary>
		private ListView listView1;
		private ColumnHeader columnHeader1;
		private ColumnHeader columnHeader2;
		private ColumnHeader columnHeader3;
		private ColumnHeader columnHeader4;
		/// <summary>
		/// Detail rows for the card selected in listView1: jobs, negative SAND rows and VO rows,
		/// rebuilt on every selection.
		/// </summary>
		private ListView listView2;
		private ColumnHeader columnHeader5;
		private ColumnHeader columnHeader6;
		private Label label2;
		private Label label3;
		private TextBox textBox1;
		private Button btnPay;
		private Button btnClose;
		private Label label4;
		private ColumnHeader columnHeader7;
		private Button button2;
		private Button button1;
		/// <summary>
		/// Payment rows; a checked row is one to pay. The sub-item indexes used throughout are 0
		/// order label, 1 Total (total_labour), 2 Paid, 3 Outstanding and 4 Paying now, whose text
		/// printBody parses as the amount. Each item's Tag holds its Builder_Payments record.
		/// </summary>
		private ListView listView3;
		private ColumnHeader columnHeader8;
		private ColumnHeader columnHeader9;
		private ColumnHeader columnHeader10;
		private ColumnHeader columnHeader11;
		private ColumnHeader columnHeader12;
		private ColumnHeader columnHeader13;

		/// <summary>
		/// Fills the builder drop-down. Nothing loads until a builder is picked, which fires
		/// cbBuilder_SelectedIndexChanged. Later handlers cast the selected item to ComboBoxItem
		/// and use its id, and printFooter reads its tag as an Employee.
		/// </summary>
		public PayBuilder()
		{
			this.InitializeComponent();
			this.cbBuilder.Items.AddRange(Cache.RaldeVikCache.getCache().RaldeVikWrapper.getBuilderEmployeesCB());
		}
		
		/// <summary>
		/// Handles the listView3 menu by MenuItem.Index: 0 is Set Payment Amount, 1 is Pay in full
		/// and 2 is View Payments, in the order listView3_MouseClick adds them. It does nothing
		/// when no row is selected.
		/// </summary>
		private void item_Click(object sender, EventArgs e)
		{
			if (this.listView3.SelectedItems.Count > 0)
			{
				int action = 0;
				switch (((MenuItem)sender).Index)
				{
				case 1:
					action = 1;
					break;
				case 2:
					action = 2;
					break;
				case 0:
					break;
				}
				// Before paying, a row whose Paid cell exceeds the record's total_labour is sent
				// to the payment history instead. Example: total_labour 1000 and Paid 1200 give
				// payment -200, builderTotal is overwritten with -200 and Paying now shows -200,
				// so a later Pay run of that row records -200.
				if (action != 2)
				{
					ListViewItem listViewItem = this.listView3.SelectedItems[0];
					double paid = Convert.ToDouble(listViewItem.SubItems[2].Text);
					Builder_Payments builder_Payments = (Builder_Payments)this.listView3.SelectedItems[0].Tag;
					if (paid > builder_Payments.total_labour)
					{
						MessageBox.Show("There is a problem with this payment and a duplicate payment might occur!!!\nPlease check this payment\nAn over payment could occur with the adding of sand after payment\n\n***-R" + (builder_Payments.total_labour - paid).ToString() + " WILL BE ADDED TO INVOICE");
						action = 2;
						this.payment = builder_Payments.total_labour - paid;
						this.builderTotal = this.payment;
						listViewItem.SubItems[4].Text = this.payment.ToString();
					}
				}
				// Set Payment Amount uses whatever this.payment holds after the modal dialog
				// returns and caps it at owing. Example: stored payment 400, owing 600, chosen 800
				// is capped to 600, so Paid shows 1000, Outstanding 0 and Paying now 600. The
				// cells are computed from the stored record, so choosing again replaces them, but
				// builderTotal is reduced on every choice.
				if (action == 0)
				{
					setBuilderPayment setBuilderPayment = new setBuilderPayment(this);
					setBuilderPayment.ShowDialog();
					ListViewItem listViewItem = this.listView3.SelectedItems[0];
					Builder_Payments builder_Payments = (Builder_Payments)this.listView3.SelectedItems[0].Tag;
					bool overOwing = this.payment > builder_Payments.owing;
					if (overOwing)
					{
						this.payment = builder_Payments.owing;
					}
					listViewItem.Checked = true;
					listViewItem.SubItems[2].Text = (builder_Payments.payment + this.payment).ToString();
					listViewItem.SubItems[4].Text = this.payment.ToString();
					listViewItem.SubItems[3].Text = (builder_Payments.owing - this.payment).ToString();
					this.builderTotal = this.builderTotal - this.payment;
				}
				else if (action == 1)
				{
					ListViewItem listViewItem = this.listView3.SelectedItems[0];
					Builder_Payments builder_Payments = (Builder_Payments)this.listView3.SelectedItems[0].Tag;
					listViewItem.Checked = true;
					listViewItem.SubItems[2].Text = (builder_Payments.payment + builder_Payments.owing).ToString();
					listViewItem.SubItems[4].Text = builder_Payments.owing.ToString();
					listViewItem.SubItems[3].Text = (builder_Payments.owing - builder_Payments.owing).ToString();
					this.builderTotal = this.builderTotal - builder_Payments.owing;
				}
				// When the row was sent to the history, the box keeps its old text even though
				// builderTotal was overwritten above.
				if (action != 2)
				{
					this.textBox1.Text = this.builderTotal.ToString();
				}
				// View Payments lists the date text and amount of every Builder_Payments row for
				// the order, extra-job rows included. payment_dates is itself a ';'-joined
				// history, and an order with no rows shows an empty message box.
				if (action == 2)
				{
					Builder_Payments builder_Payments = (Builder_Payments)this.listView3.SelectedItems[0].Tag;
					MYSQL_connect connect = Cache.RaldeVikCache.getCache().connect;
					Builder_Payments template = new Builder_Payments();
					string sqlstmt = "WHERE `order` = " + builder_Payments.order.ToString();
					ArrayList payments = connect.retrieveAll(template, sqlstmt);
					string summary = "";
					foreach (Builder_Payments previous in payments)
					{
						summary = summary + "DATE: " + previous.payment_dates + " PAYMENT: R" + previous.payment.ToString();
						summary += "\n";
					}
					MessageBox.Show(summary);
				}
			}
		}

		/// <summary>
		/// Same steps as item_Click, with action fixed at 1. It pays the selected row in full
		/// unless the over-payment check sends it to the history, whose query here leaves out
		/// extra-job records.
		/// </summary>
		private void item_Click2(object sender, EventArgs e)
		{
			if (this.listView3.SelectedItems.Count > 0)
			{
				int action = 1;
				if (action != 2)
				{
					ListViewItem listViewItem = this.listView3.SelectedItems[0];
					double paid = Convert.ToDouble(listViewItem.SubItems[2].Text);
					Builder_Payments builder_Payments = (Builder_Payments)this.listView3.SelectedItems[0].Tag;
					if (paid > builder_Payments.total_labour)
					{
						MessageBox.Show("There is a problem with this payment and a duplicate payment might occur!!!\nPlease check this payment\nAn over payment could occur with the adding of sand after payment\n\n***-R" + (builder_Payments.total_labour - paid).ToString() + " WILL BE ADDED TO INVOICE");
						action = 2;
						this.payment = builder_Payments.total_labour - paid;
						this.builderTotal = this.payment;
						listViewItem.SubItems[4].Text = this.payment.ToString();
					}
				}
				if (action == 0)
				{
					setBuilderPayment setBuilderPayment = new setBuilderPayment(this);
					setBuilderPayment.ShowDialog();
					ListViewItem listViewItem = this.listView3.SelectedItems[0];
					Builder_Payments builder_Payments = (Builder_Payments)this.listView3.SelectedItems[0].Tag;
					bool overOwing = this.payment > builder_Payments.owing;
					if (overOwing)
					{
						this.payment = builder_Payments.owing;
					}
					listViewItem.Checked = true;
					listViewItem.SubItems[2].Text = (builder_Payments.payment + this.payment).ToString();
					listViewItem.SubItems[4].Text = this.payment.ToString();
					listViewItem.SubItems[3].Text = (builder_Payments.owing - this.payment).ToString();
					this.builderTotal = this.builderTotal - this.payment;
				}
				else if (action == 1)
				{
					ListViewItem listViewItem = this.listView3.SelectedItems[0];
					Builder_Payments builder_Payments = (Builder_Payments)this.listView3.SelectedItems[0].Tag;
					listViewItem.Checked = true;
					listViewItem.SubItems[2].Text = (builder_Payments.payment + builder_Payments.owing).ToString();
					listViewItem.SubItems[4].Text = builder_Payments.owing.ToString();
					listViewItem.SubItems[3].Text = (builder_Payments.owing - builder_Payments.owing).ToString();
					this.builderTotal = this.builderTotal - builder_Payments.owing;
				}
				if (action != 2)
				{
					this.textBox1.Text = this.builderTotal.ToString();
				}
				if (action == 2)
				{
					Builder_Payments builder_Payments = (Builder_Payments)this.listView3.SelectedItems[0].Tag;
					MYSQL_connect connect = Cache.RaldeVikCache.getCache().connect;
					Builder_Payments template = new Builder_Payments();
					string sqlstmt = "WHERE `order` = " + builder_Payments.order.ToString() + " AND extra_job = 0";
					ArrayList payments = connect.retrieveAll(template, sqlstmt);
					string summary = "";
					foreach (Builder_Payments previous in payments)
					{
						summary = summary + "DATE: " + previous.payment_dates + " PAYMENT: R" + previous.payment.ToString();
						summary += "\n";
					}
					MessageBox.Show(summary);
				}
			}
		}

		/// <summary>
		/// Sets the amount that item_Click's Set Payment Amount path reads.
		/// </summary>
		public void setPayment(double payment)
		{
			this.payment = payment;
		}
		
		private void btnClose_Click(object sender, EventArgs e)
		{
			base.Close();
		}

		/// <summary>
		/// populateListview clears listView3 but not listView1, so both detail lists are cleared
		/// here first. Calling populateListview without clearing listView1 would duplicate its
		/// rows.
		/// </summary>
		private void cbBuilder_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.listView1.Items.Clear();
			this.listView2.Items.Clear();
			this.populateListview();
		}

		/// <summary>
		/// Rebuilds every list and record for the selected builder, so a builder must be selected.
		/// For each card, each ';' token of builders that parses to the builder's id adds the
		/// card's unallocated job labour and Vo_Job labour, deducts its sand, and brings one
		/// Builder_Payments record (extra_job 0) in line with that figure, saving it. addExtraJobs
		/// then adds the builder's directly allocated jobs.
		/// </summary>
		public void populateListview()
		{
			this.builderTotal = 0.0;
			ComboBoxItem comboBoxItem = (ComboBoxItem)this.cbBuilder.SelectedItem;
			this.builderPayments.Clear();
			this.jobs.Clear();
			this.listView3.Items.Clear();
			// AND binds tighter than OR, so this reads (deleted = 'no' AND builder_invoiced = 0)
			// OR (complete = 0 AND deleted = 'no' AND seal = 1). A builder-invoiced card therefore
			// still loads while it is incomplete and sealed.
			foreach (Jobcard jobcard in Cache.RaldeVikCache.getCache().connect.retrieveAll(new Jobcard(), "WHERE deleted = 'no' AND builder_invoiced = 0 OR complete = 0 AND deleted = 'no' AND seal = 1"))
			{
				ArrayList builderJobs = new ArrayList();
				IEnumerator builderIdParts = jobcard.builders.Split(new char[]
				{
					';'
				}).GetEnumerator();
				while (builderIdParts.MoveNext())
				{
					string builderId = (string)builderIdParts.Current;
					int parsedId = 0;
					// TryParse leaves 0 for an empty or non-numeric token, such as the empty token
					// after a trailing ';', and the > 0 test drops it. TryParse also accepts
					// surrounding spaces, while the sand and Vo tests below compare the raw text,
					// so a token " 5" counts builder 5's jobs but none of the card's sand or Vo
					// labour.
					int.TryParse(builderId, out parsedId);
					bool isSelectedBuilder = parsedId > 0 && parsedId == comboBoxItem.id;
					if (isSelectedBuilder)
					{
						ArrayList orderJobs = Cache.RaldeVikCache.getCache().connect.retrieveAll(new Jobs(), "WHERE `order` = '" + jobcard.id.ToString() + "' AND deleted = 'no'");
						double labour = 0.0;
						double quantity = 0.0;
						// Only jobs with allocated_to 0 are added here, because jobs allocated to
						// a builder are paid per job by addExtraJobs. Example: unallocated jobs of
						// 3000 and 2000 give labour 5000.
						foreach (Jobs job in orderJobs)
						{
							bool isAllocated = job.allocated_to != 0;
							if (!isAllocated)
							{
								labour += job.rands_labour;
								quantity += job.quantity;
								builderJobs.Add(job);
							}
						}
						// Sand cost is price times load, summed over the card's live Sand rows and
						// deducted from labour. Example: one row with load 3 at price 250 gives
						// 750.
						ArrayList sandLoads = Cache.RaldeVikCache.getCache().connect.retrieveAll(new Sand(), "WHERE deleted = 'no' AND jobcard = " + jobcard.id.ToString());
						double sandCost = 0.0;
						foreach (Sand sand in sandLoads)
						{
							bool matchesBuilder = builderId == comboBoxItem.id.ToString();
							if (matchesBuilder)
							{
								sandCost += sand.price * sand.load;
							}
						}
						// Adds every Vo_Job with positive labour on any Vo row of the card, with
						// no filter by builder.
						ArrayList variationOrders = Cache.RaldeVikCache.getCache().connect.retrieveAll(new Vo(), "WHERE `jobcard` = " + jobcard.id.ToString());
						double voLabour = 0.0;
						foreach (Vo vo in variationOrders)
						{
							foreach (Vo_Job vo_Job in Cache.RaldeVikCache.getCache().connect.retrieveAll(new Vo_Job(), "WHERE deleted = 'no' AND vo = " + vo.id.ToString()))
							{
								bool hasVoLabour = vo_Job.rands_labour > 0.0 && builderId == comboBoxItem.id.ToString();
								if (hasVoLabour)
								{
									voLabour += vo_Job.rands_labour;
								}
							}
						}
						labour += voLabour;
						// This query excludes extra-job records. Paid is summed over the card's
						// records, but only the first record returned is adjusted and shown.
						ArrayList existingPayments = Cache.RaldeVikCache.getCache().connect.retrieveAll(new Builder_Payments(), "WHERE `order` = '" + jobcard.id.ToString() + "' AND deleted = 'no' AND extra_job = 0 ");
						bool noPayments = existingPayments.Count == 0;
						// On the card's first pay run, a record is created with owing and
						// total_labour both set to labour - sandCost, for example 5000 - 750 =
						// 4250. The object returned by save is kept, mapped and used as the row's
						// Tag.
						if (noPayments)
						{
							Builder_Payments builder_Payments = new Builder_Payments();
							builder_Payments.deleted = "no";
							builder_Payments.order = jobcard.id;
							builder_Payments.sqm = quantity;
							builder_Payments.owing = labour - sandCost;
							builder_Payments.total_labour = labour - sandCost;
							this.builderTotal += builder_Payments.owing;
							builder_Payments.payment_dates = "";
							builder_Payments.sand = sandCost;
							Builder_Payments savedPayment = (Builder_Payments)Cache.RaldeVikCache.getCache().connect.save(builder_Payments);
							this.builderPayments.Add(jobcard.id, savedPayment);
							string voSuffix = "";
							bool isVo = jobcard.vo_jobcard > 0;
							if (isVo)
							{
								voSuffix = " VO" + jobcard.vo_jobcard.ToString();
							}
							ListViewItem listViewItem = new ListViewItem(Cache.RaldeVikCache.getCache().RaldeVikWrapper.glob.region + jobcard.id.ToString() + voSuffix);
							listViewItem.SubItems.Add(savedPayment.total_labour.ToString());
							listViewItem.SubItems.Add(savedPayment.payment.ToString());
							listViewItem.SubItems.Add(savedPayment.owing.ToString());
							listViewItem.SubItems.Add("");
							listViewItem.Tag = savedPayment;
							this.listView3.Items.Add(listViewItem);
						}
						else
						{
							Builder_Payments existingPayment = null;
							double totalPaid = 0.0;
							foreach (Builder_Payments previous in existingPayments)
							{
								totalPaid += previous.payment;
							}
							existingPayment = (Builder_Payments)existingPayments[0];
							// Sand is re-read on every load, so loads added after a payment change
							// what is owed. Example: stored sand 500 and now 750 lowers both owing
							// and total_labour by 250.
							bool sandChanged = existingPayment.sand != sandCost;
							if (sandChanged)
							{
								double sandDifference = sandCost - existingPayment.sand;
								existingPayment.owing -= sandDifference;
								existingPayment.total_labour -= sandDifference;
								existingPayment.sand = sandCost;
								Cache.RaldeVikCache.getCache().connect.save(existingPayment);
							}
							// Owing is adjusted first because its delta reads total_labour before
							// the next line overwrites it. Example: total_labour 4250, labour now
							// 5600 and sand 750 give a delta of 600, so owing rises by 600 and
							// total_labour becomes 4850.
							bool labourChanged = labour - sandCost != existingPayment.total_labour;
							if (labourChanged)
							{
								existingPayment.owing += labour - existingPayment.total_labour - sandCost;
								existingPayment.total_labour += labour - existingPayment.total_labour - sandCost;
								existingPayment.sqm = quantity;
								Cache.RaldeVikCache.getCache().connect.save(existingPayment);
							}
							// Hashtable.Add throws if the id is already a key, which happens when
							// a builder id appears twice in the card's builders text.
							this.builderPayments.Add(jobcard.id, existingPayment);
							// Owing is added before the zero test, so the total covers every
							// loaded record, including those left off the list.
							this.builderTotal += existingPayment.owing;
							if (existingPayment.owing == 0.0)
							{
								// A record with nothing owing gets no payment row. continue also
								// skips this card's listView1 row and moves on to the next builder
								// token.
								continue;
							}
							ListViewItem listViewItem = new ListViewItem(Cache.RaldeVikCache.getCache().RaldeVikWrapper.glob.region + jobcard.id.ToString());
							listViewItem.SubItems.Add(existingPayment.total_labour.ToString());
							listViewItem.SubItems.Add(totalPaid.ToString());
							listViewItem.SubItems.Add(existingPayment.owing.ToString());
							listViewItem.SubItems.Add("");
							listViewItem.Tag = existingPayment;
							// With item styling off, the red back colour on Paid can show. A card
							// whose records sum to more than total_labour is highlighted, and
							// item_Click treats that same case as over-paid.
							listViewItem.UseItemStyleForSubItems = false;
							bool overPaid = totalPaid > existingPayment.total_labour;
							if (overPaid)
							{
								listViewItem.SubItems[2].BackColor = Color.Red;
							}
							this.listView3.Items.Add(listViewItem);
						}
						string orderSuffix = "";
						bool isVoJobcard = jobcard.vo_jobcard > 0;
						if (isVoJobcard)
						{
							orderSuffix = " VO" + jobcard.vo_jobcard.ToString();
						}
						// The listView1 row shows the gross labour, including Vo labour, before
						// sand is deducted.
						ListViewItem orderItem = new ListViewItem(Cache.RaldeVikCache.getCache().RaldeVikWrapper.glob.region + jobcard.id.ToString() + orderSuffix);
						orderItem.SubItems.Add(jobcard.title + ", " + jobcard.first_names + ", " + jobcard.surname);
						orderItem.SubItems.Add(jobcard.contract_date);
						orderItem.SubItems.Add(jobcard.starting_date);
						orderItem.SubItems.Add(labour.ToString());
						orderItem.Tag = jobcard;
						this.listView1.Items.Add(orderItem);
					}
				}
				// Every card from the query gets an entry, holding an empty list when the builder
				// is not on it; a second Add with the same id would throw.
				this.jobs.Add(jobcard.id, builderJobs);
			}
			// Runs after the card loop. Its builderPayments and jobs Add calls are wrapped in
			// catch blocks because a card id may already be a key from the loop above.
			this.addExtraJobs();
			// The outstanding total is the sum of what each payment record still owes.
			this.textBox1.Text = this.builderTotal.ToString();
		}
		/// <summary>
		/// Gives each unpaid, live job allocated to the selected builder its own Builder_Payments
		/// record, keyed by extra_job set to the job id and carrying no sand. A job is used only if
		/// its card is incomplete and either not builder-invoiced or sealed. It adds to
		/// builderTotal and the lists without clearing them, so it relies on populateListview
		/// having reset them.
		/// </summary>
		public void addExtraJobs()
		{
			ComboBoxItem comboBoxItem = (ComboBoxItem)this.cbBuilder.SelectedItem;
			ArrayList extraJobs = new ArrayList();
			Jobcard jobcard = null;
			foreach (Jobs job in Cache.RaldeVikCache.getCache().connect.retrieveAll(new Jobs(), "WHERE `allocated_to` = '" + comboBoxItem.id.ToString() + "' AND deleted = 'no' and labour_paid = 0"))
			{
				double labour = 0;
				double quantity = 0;
				// Each OR branch here is a full group that also names the card id. The retrieval
				// on the next line uses a condition no stricter than this one, and [0] takes its
				// first match.
				if (Cache.RaldeVikCache.getCache().connect.CheckTrue(new Jobcard(),  "WHERE complete = 0 AND deleted = 'no' AND builder_invoiced = 0 AND id = " + job.order.ToString()+ " OR complete = 0 AND deleted = 'no' AND seal = 1 AND id = " + job.order.ToString()))
				{
					jobcard = (Jobcard)Cache.RaldeVikCache.getCache().connect.retrieveAll(new Jobcard(), "WHERE complete = 0 AND builder_invoiced = 0 AND id = " + job.order.ToString() + " OR complete = 0 AND deleted = 'no' AND seal = 1 AND id = " + job.order.ToString())[0];
					// The query already filters allocated_to to this builder; the > 0 test also
					// excludes the 0 that marks unallocated jobs.
					bool allocatedToBuilder = job.allocated_to > 0 && job.allocated_to == comboBoxItem.id;
					if (allocatedToBuilder)
					{
						labour = job.rands_labour;
						quantity = job.quantity;
						extraJobs.Add(job);
						ArrayList existingPayments = Cache.RaldeVikCache.getCache().connect.retrieveAll(new Builder_Payments(), "WHERE extra_job = '" + job.id.ToString() + "' AND deleted = 'no'");
						bool noPayments = existingPayments.Count == 0;
						// A new extra-job record takes the job's labour as both owing and
						// total_labour, for example 1200, with sand 0 and order set to the card
						// id.
						if (noPayments)
						{
							Builder_Payments builder_Payments = new Builder_Payments();
							builder_Payments.deleted = "no";
							builder_Payments.order = jobcard.id;
							builder_Payments.sqm = quantity;
							builder_Payments.owing = labour;
							builder_Payments.total_labour = labour;
							this.builderTotal += builder_Payments.owing;
							builder_Payments.payment_dates = "";
							builder_Payments.sand = 0;
							builder_Payments.extra_job = job.id;
							Builder_Payments savedPayment = (Builder_Payments)Cache.RaldeVikCache.getCache().connect.save(builder_Payments);
							try
							{
								// The card id may already be a key from populateListview or from
								// an earlier extra job on the same card. The exception is
								// swallowed and the earlier record stays mapped.
								this.builderPayments.Add(jobcard.id, savedPayment);
							}
							catch { }
							ListViewItem listViewItem = new ListViewItem("EA  "+jobcard.id.ToString()+" EA");
							listViewItem.SubItems.Add(savedPayment.total_labour.ToString());
							listViewItem.SubItems.Add(savedPayment.payment.ToString());
							listViewItem.SubItems.Add(savedPayment.owing.ToString());
							listViewItem.SubItems.Add("");
							listViewItem.Tag = savedPayment;
							this.listView3.Items.Add(listViewItem);
						}
						else
						{
							Builder_Payments existingPayment = null;
							double totalPaid = 0.0;
							foreach (Builder_Payments previous in existingPayments)
							{
								totalPaid += previous.payment;
							}
							existingPayment = (Builder_Payments)existingPayments[0];
							try
							{
								this.builderPayments.Add(jobcard.id, existingPayment);
							}
							catch { }

							this.builderTotal += existingPayment.owing;
							if (existingPayment.owing == 0.0)
							{
								// As in populateListview, a record with nothing owing gets no
								// rows, and the loop moves on to the next job.
								continue;
							}
							ListViewItem listViewItem = new ListViewItem("EA  " + jobcard.id.ToString() + "EA");
							listViewItem.SubItems.Add(existingPayment.total_labour.ToString());
							listViewItem.SubItems.Add(totalPaid.ToString());
							listViewItem.SubItems.Add(existingPayment.owing.ToString());
							listViewItem.SubItems.Add("");
							listViewItem.Tag = existingPayment;
							listViewItem.UseItemStyleForSubItems = false;
							bool overPaid = totalPaid > existingPayment.total_labour;
							if (overPaid)
							{
								listViewItem.SubItems[2].BackColor = Color.Red;
							}
							this.listView3.Items.Add(listViewItem);
						}
						string voSuffix = "";
						bool isVoJobcard = jobcard.vo_jobcard > 0;
						if (isVoJobcard)
						{
							voSuffix = " VO" + jobcard.vo_jobcard.ToString();
						}
						ListViewItem orderItem = new ListViewItem("EA " + jobcard.id.ToString() + voSuffix);
						orderItem.SubItems.Add(jobcard.title + ", " + jobcard.first_names + ", " + jobcard.surname);
						orderItem.SubItems.Add(jobcard.contract_date);
						orderItem.SubItems.Add(labour.ToString());
						orderItem.Tag = jobcard;
						this.listView1.Items.Add(orderItem);
					}
				}
			}
			// jobcard holds the card of the last qualifying job, so every extra job found is
			// stored under that one id. If populateListview already added that id, Add throws, the
			// catch ignores it and the earlier list remains. With no qualifying job, nothing is
			// added.
			bool hasJobcard = jobcard != null;
			if (hasJobcard)
			{
                try
                {
					this.jobs.Add(jobcard.id, extraJobs);
				} catch { }

			}
		}

		/// <summary>
		/// Fills listView2 for the card selected in listView1 with its jobs, its sand as negative
		/// amounts and its Vo_Job labour. Job rows come from the jobs table built by
		/// populateListview, so a card with no entry there gets no job rows.
		/// </summary>
		private void listView1_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.listView2.Items.Clear();
			bool hasSelection = this.listView1.SelectedItems.Count > 0;
			if (hasSelection)
			{
				Jobcard jobcard = (Jobcard)this.listView1.SelectedItems[0].Tag;
				ComboBoxItem comboBoxItem = (ComboBoxItem)this.cbBuilder.SelectedItem;
				bool hasJobcard = jobcard != null;
				if (hasJobcard)
				{
					ArrayList jobList = (ArrayList)this.jobs[jobcard.id];
					bool hasJobs = jobList != null;
					if (hasJobs)
					{
						// An empty cached list is replaced by a query for this card's live jobs
						// allocated to the selected builder.
						bool noCachedJobs = jobList.Count == 0;
						if (noCachedJobs)
						{
							jobList = Cache.RaldeVikCache.getCache().connect.retrieveAll(new Jobs(), "WHERE deleted = 'no' and `order` = " + jobcard.id.ToString() + " and allocated_to = " + comboBoxItem.id.ToString());
						}
						foreach (Jobs job in jobList)
						{
							ListViewItem listViewItem = new ListViewItem(job.stock_code);
							listViewItem.SubItems.Add(job.quantity.ToString());
							listViewItem.SubItems.Add(job.rands_labour.ToString());
							listViewItem.Tag = job;
							this.listView2.Items.Add(listViewItem);
						}
					}
					// Keeps the last positive id in builders, and sand rows show only when that id
					// is the selected builder. Example: builders "3;7;" gives "7", so builder 3
					// sees no SAND rows here even though populateListview deducted the sand for
					// both builders.
					string lastBuilder = "";
					IEnumerator builderIdParts = jobcard.builders.Split(new char[]
					{
						';'
					}).GetEnumerator();
					while (builderIdParts.MoveNext())
					{
						string part = (string)builderIdParts.Current;
						int builderId = 0;
						int.TryParse(part, out builderId);
						bool isBuilder = builderId > 0;
						if (isBuilder)
						{
							lastBuilder = builderId.ToString();
						}
					}
					ArrayList sandLoads = Cache.RaldeVikCache.getCache().connect.retrieveAll(new Sand(), "WHERE deleted = 'no' AND jobcard = " + jobcard.id.ToString());
					foreach (Sand sand in sandLoads)
					{
						bool matchesBuilder = lastBuilder == comboBoxItem.id.ToString();
						if (matchesBuilder)
						{
							double sandCost = 0.0;
							sandCost = sand.price * sand.load;
							ListViewItem listViewItem = new ListViewItem("SAND");
							listViewItem.SubItems.Add(sand.load.ToString());
							listViewItem.SubItems.Add("-" + sandCost.ToString());
							listViewItem.Tag = sand;
							this.listView2.Items.Add(listViewItem);
						}
					}
					ArrayList variationOrders = Cache.RaldeVikCache.getCache().connect.retrieveAll(new Vo(), "WHERE `jobcard` = " + jobcard.id.ToString());
					foreach (Vo vo in variationOrders)
					{
						foreach (Vo_Job vo_Job in Cache.RaldeVikCache.getCache().connect.retrieveAll(new Vo_Job(), "WHERE deleted = 'no' AND vo = " + vo.id.ToString()))
						{
							// Vo_Job rows are shown with no builder filter, matching what
							// populateListview adds for any listed builder.
							bool hasLabour = vo_Job.rands_labour > 0.0;
							if (hasLabour)
							{
								ListViewItem listViewItem = new ListViewItem("VO -" + vo_Job.stock_code);
								listViewItem.SubItems.Add(vo_Job.quantity.ToString());
								listViewItem.SubItems.Add(vo_Job.rands_labour.ToString());
								listViewItem.Tag = vo_Job;
								this.listView2.Items.Add(listViewItem);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// builderTotal is cleared because printBody reuses it as the running sum of amounts paid
		/// for printFooter. jobcardsPaid is cleared so only this run's cards receive the PDF.
		/// </summary>
		private void btnPay_Click(object sender, EventArgs e)
		{
			jobcardsPaid.Clear();
			this.builderTotal = 0.0;
			this.createReport();
		}

		/// <summary>
		/// Builds the sheet in a hidden Excel instance. Headings come first, then one block for
		/// each checked row, which also saves payments and cards, then the footer; each step takes
		/// and returns the next free row. The sheet is then protected, exported as a PDF under
		/// FileLocations\BuilderInvoices, opened, and attached to each card in jobcardsPaid.
		/// printBody's saves come before the export, so an export failure leaves them saved with no
		/// PDF attached.
		/// </summary>
		private void createReport()
		{
			Application application = new Application();
			Workbook workbook = application.Workbooks.Add(Type.Missing);
			Worksheet worksheet = (Worksheet)workbook.ActiveSheet;
			int row = 1;
			row = this.printHeadings(worksheet, row);
			row = this.printBody(worksheet, row);
			this.printFooter(worksheet, row);
			application.Visible = false;
			application.UserControl = true;
			// Any failure while loading or placing the logo is ignored, and the sheet is produced
			// without it.
			try
			{
				new Bitmap(Properties.Resources.Logo);
				if (File.Exists(Cache.RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + "AltaZa\\Logo.jpg"))
				{
					worksheet.Shapes.AddPicture(Cache.RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + Cache.RaldeVikCache.getCache().RaldeVikWrapper.subDirectory + "\\Logo.jpg", Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoTrue, 5f, 5f, 60f, 60f);
				}
			}
			catch { }
			// Autofits columns 1 to 100 (A to CV) after all the text is written.
			worksheet.get_Range((object)worksheet.Cells[1, 1], (object)worksheet.Cells[100, 100]).EntireColumn.AutoFit();
			worksheet.Protect("WORKSHEET_PROTECTION_PASSWORD", worksheet.ProtectDrawingObjects, true, worksheet.ProtectScenarios, true);
			try
			{
				bool missingFolder = !Directory.Exists(Cache.RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + "BuilderInvoices");
				if (missingFolder)
				{
					Directory.CreateDirectory(Cache.RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + "BuilderInvoices");
				}
				// One stamp names the exported PDF, the file that is opened and the file read for
				// each Efile, so all three refer to the same export.
				string stamp = DateTime.Now.ToString("yyyyMMddHHHmmss");
				// The path is passed without an extension; the opening and reading steps below
				// append .pdf to it.
				workbook.ExportAsFixedFormat(XlFixedFormatType.xlTypePDF, Cache.RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + "BuilderInvoices\\Bulk " + this.cbBuilder.Text + " " + stamp);
				// The workbook is closed without being saved, so the PDF is the only file written,
				// and Quit ends the Excel instance.
				workbook.Close(false, Type.Missing, Type.Missing);
				application.Quit();
				try
				{
					// A failure to open the PDF is ignored, and the Efiles are still saved.
					global::System.Diagnostics.Process.Start(Cache.RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + "BuilderInvoices\\Bulk " + this.cbBuilder.Text + " " + stamp+".pdf");
				}
				catch
				{
				}
				// The same bytes are attached to every entry, so a card settled through two rows
				// gets two Efiles.
				foreach (Jobcard jobcard in this.jobcardsPaid)
				{
					Efile efile = new Efile();
					efile.jobcard = jobcard.id;
					efile.file_name = "Bulk_Payment_" + this.cbBuilder.Text + " " + stamp;
					efile.type = 1;
					efile.extension = "pdf";
					efile.date = DateTime.Now.ToString("yyyy-MM-dd");
					efile.file = File.ReadAllBytes(Cache.RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + "BuilderInvoices\\Bulk " + this.cbBuilder.Text + " " + stamp + ".pdf");
					Cache.RaldeVikCache.getCache().connect.save(efile);
				}
			}
			catch (Exception exception)
			{
				// Any failure from the folder step through the last Efile save lands here. Excel
				// is made visible and the message is shown.
				application.Visible = true;
				MessageBox.Show("The invoice could not be saved: " + exception.Message);
			}

		}

		/// <summary>
		/// Starting from row 1, it merges and centres B:D on rows 2 and 3, making row 3 italic,
		/// without writing to them. It puts the builder name and today's date on row 7 and returns
		/// 9 as the first body row.
		/// </summary>
		private int printHeadings(Worksheet oSheet, int row)
		{
			row++;
			oSheet.get_Range((object)oSheet.Cells[row, 2], (object)oSheet.Cells[row, 4]).MergeCells=true;
			oSheet.get_Range((object)oSheet.Cells[row, 2], (object)oSheet.Cells[row, 4]).HorizontalAlignment = (Constants)XlHAlign.xlHAlignCenter;
			row++;
			oSheet.get_Range((object)oSheet.Cells[row, 2], (object)oSheet.Cells[row, 4]).MergeCells = true;
			oSheet.get_Range((object)oSheet.Cells[row, 2], (object)oSheet.Cells[row, 4]).HorizontalAlignment = (Constants)XlHAlign.xlHAlignCenter;
			oSheet.get_Range((object)oSheet.Cells[row, 2], (object)oSheet.Cells[row, 4]).Font.Italic = true;
			row++;
			row++;
			row++;
			row++;
			oSheet.Cells[row, 1] = "Pay Builder: " + this.cbBuilder.Text;
			oSheet.Cells[row, 2] = "Date: ";
			oSheet.Cells[row, 3] = DateTime.Today.ToShortDateString();
			row++;
			row++;
			return row;
		}

		/// <summary>
		/// For each checked row, it prints the card's job lines, Vo labour, sand, payment history,
		/// owing and Paying now amount, and saves the payment. Cards left with nothing owing are
		/// marked builder-invoiced and their rows removed. Rows paid only in part are unchecked and
		/// their Paying now set to 0. It returns the row after the last one written.
		/// </summary>
		private int printBody(Worksheet oSheet, int row)
		{
			Bpayments = "";
			int startRow = row;
			// A copy of the rows: paid rows are removed inside the loop, and Mono's collection would
			// then skip the row after each one removed.
			foreach (ListViewItem listViewItem in new ArrayList(this.listView3.Items))
			{
				if (listViewItem.Checked)
				{
					Range headerRange = oSheet.get_Range((object)oSheet.Cells[row, 1], (object)oSheet.Cells[row, 4]);
					headerRange.Select();
					headerRange.HorizontalAlignment = Constants.xlCenter;
					headerRange.Borders[XlBordersIndex.xlEdgeBottom].LineStyle = XlLineStyle.xlContinuous;
					headerRange.Cells.EntireColumn.AutoFit();
					oSheet.Cells[row, 1] = "ORDER";
					oSheet.Cells[row, 2] = "QUANTITY";
					oSheet.Cells[row, 3] = "P/U";
					oSheet.Cells[row, 4] = "TOTAL";
					Range columnRange = oSheet.get_Range((object)oSheet.Cells[row, 1], (object)oSheet.Cells[row, 4]);
					columnRange.Select();
					columnRange.HorizontalAlignment = Constants.xlCenter;
					columnRange.Borders[XlBordersIndex.xlEdgeBottom].LineStyle = XlLineStyle.xlContinuous;
					columnRange.Cells.EntireColumn.AutoFit();
					row++;
					Builder_Payments builder_Payments = (Builder_Payments)listViewItem.Tag;
					MYSQL_connect connect = Cache.RaldeVikCache.getCache().connect;
					Jobs jobTemplate = new Jobs();
					string sqlquery = "WHERE `order` = '" + builder_Payments.order.ToString() + "' AND deleted = 'no'";
					ArrayList orderJobs = connect.retrieveAll(jobTemplate, sqlquery);
					// An extra-job record prints only its own job, and its Vo lines and payment
					// history are left out further down.
					bool isExtraJob = builder_Payments.extra_job > 0;
					if (isExtraJob)
					{
						MYSQL_connect extraJobConnect = Cache.RaldeVikCache.getCache().connect;
						Jobs extraJobTemplate = new Jobs();
						string extraJobQuery = "WHERE `id` = '" + builder_Payments.extra_job.ToString() + "' AND deleted = 'no'";
						orderJobs = extraJobConnect.retrieveAll(extraJobTemplate, extraJobQuery);
					}
					MYSQL_connect jobcardConnect = Cache.RaldeVikCache.getCache().connect;
					Jobcard jobcardTemplate = new Jobcard();
					string sqlstmt = "WHERE id = " + builder_Payments.order.ToString();
					ArrayList jobcards = jobcardConnect.retrieveAll(jobcardTemplate, sqlstmt);
					string customer = "";
					foreach (Jobcard jobcard in jobcards)
					{
						customer = jobcard.title + " " + jobcard.surname + " " + jobcard.first_names;
					}
					// A customer text longer than 25 characters keeps only its first 25, and stock
					// codes are cut the same way.
					bool longName = customer.Length > 25;
					if (longName)
					{
						customer = customer.Substring(0, 25);
					}
					oSheet.Cells[row, 1] = Cache.RaldeVikCache.getCache().RaldeVikWrapper.glob.region + builder_Payments.order.ToString() + " " + customer;
					Range orderRange = oSheet.get_Range((object)oSheet.Cells[row, 1], (object)oSheet.Cells[row, 4]);
					orderRange.Select();
					orderRange.HorizontalAlignment = Constants.xlCenter;
					orderRange.Borders[XlBordersIndex.xlEdgeBottom].LineStyle = XlLineStyle.xlContinuous;
					orderRange.Cells.EntireColumn.AutoFit();
					row++;
					double labour = 0.0;
					double quantity = 0.0;
					Range spacerRange = oSheet.get_Range((object)oSheet.Cells[row, 1], (object)oSheet.Cells[row, 1]);
					spacerRange.Select();
					spacerRange.HorizontalAlignment = Constants.xlCenter;
					spacerRange.Cells.EntireColumn.AutoFit();
					row++;
					ComboBoxItem comboBoxItem = (ComboBoxItem)this.cbBuilder.SelectedItem;
					foreach (Jobs job in orderJobs)
					{
						// Unallocated jobs with labour, and jobs allocated to the selected
						// builder, are both printed. P/U is labour over quantity, so 3000 over 20
						// gives 150; a quantity of 0 makes the double division Infinity.
						bool unallocatedLabour = job.rands_labour > 0.0 && job.allocated_to == 0;
						if (unallocatedLabour)
						{
							string code = job.stock_code;
							bool longCode = code.Length > 25;
							if (longCode)
							{
								code = code.Substring(0, 25);
							}
							oSheet.Cells[row, 1] = code;
							oSheet.Cells[row, 2] = job.quantity;
							oSheet.Cells[row, 3] = "@" + Cache.RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands((job.rands_labour / job.quantity).ToString());
							oSheet.Cells[row, 4] = Cache.RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(job.rands_labour.ToString());
							row++;
							labour += job.rands_labour;
							quantity += job.quantity;
						}
						else
						{
							bool allocatedToBuilder = job.allocated_to == comboBoxItem.id;
							if (allocatedToBuilder)
							{
								string code = job.stock_code;
								if (code.Length > 25)
								{
									code = code.Substring(0, 25);
								}
								oSheet.Cells[row, 1] = code;
								oSheet.Cells[row, 2] = job.quantity;
								oSheet.Cells[row, 3] = "@" + Cache.RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands((job.rands_labour / job.quantity).ToString());
								oSheet.Cells[row, 4] = Cache.RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(job.rands_labour.ToString());
								row++;
								labour += job.rands_labour;
								quantity += job.quantity;
							}
						}
					}
					ArrayList variationOrders = Cache.RaldeVikCache.getCache().connect.retrieveAll(new Vo(), "WHERE `jobcard` = " + builder_Payments.order.ToString());
					foreach (Vo vo in variationOrders)
					{
						foreach (Vo_Job vo_Job in Cache.RaldeVikCache.getCache().connect.retrieveAll(new Vo_Job(), "WHERE deleted = 'no' AND vo = " + vo.id.ToString()))
						{
							// Vo labour is printed for any builder but never on extra-job records,
							// and VO lines carry no unit price.
							bool hasLabour = vo_Job.rands_labour > 0.0 && !isExtraJob;
							if (hasLabour)
							{
								string code = vo_Job.stock_code;
								bool longCode = code.Length > 25;
								if (longCode)
								{
									code = code.Substring(0, 25);
								}
								oSheet.Cells[row, 1] = "***VO*** " + code;
								oSheet.Cells[row, 2] = vo_Job.quantity;
								oSheet.Cells[row, 4] = Cache.RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(vo_Job.rands_labour.ToString());
								row++;
								labour += vo_Job.rands_labour;
								quantity += vo_Job.quantity;
							}
						}
					}
					// Sand comes from the stored record rather than a fresh sum and is subtracted
					// from the printed total. Example: jobs of 5000 and sand of 750 print a total
					// of 4250.
					oSheet.Cells[row, 1] = "Total Sand R";
					oSheet.Cells[row, 4] = "-" + Cache.RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(builder_Payments.sand.ToString());
					labour -= builder_Payments.sand;
					row++;
					oSheet.Cells[row, 2] = quantity.ToString();
					oSheet.Cells[row, 4] = Cache.RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(labour.ToString());
					Range totalsRange = oSheet.get_Range((object)oSheet.Cells[row, 2], (object)oSheet.Cells[row, 4]);
					totalsRange.Select();
					totalsRange.Font.Bold = true;
					row++;
					// payment_dates gains one "yyyy-MM-dd R<amount>;" entry per payment. It is
					// restored if the amount does not parse, so the history grows only when a
					// payment is recorded.
					string previousDates = builder_Payments.payment_dates;
					builder_Payments.payment_dates = builder_Payments.payment_dates + DateTime.Now.ToString("yyyy-MM-dd") + " R" + listViewItem.SubItems[4].Text + ";";
					try
					{
						// The Paying now text is the amount paid. Example: owing 4250 and paying
						// 1000 raise payment by 1000 and leave owing at 3250. The second parse
						// reads the same text, so it succeeds once this one has.
						builder_Payments.payment += Convert.ToDouble(listViewItem.SubItems[4].Text);
					}
					catch 
					{
						MessageBox.Show("no amount set to be paid\this payment will not be saved and will apear wrong");
						// An empty or non-numeric Paying now cell skips this row. The appended
						// date entry is dropped, and later checked rows are still handled.
						builder_Payments.payment_dates = previousDates;
						continue;
					}
					try
					{
						builder_Payments.owing -= Convert.ToDouble(listViewItem.SubItems[4].Text);
					}
					catch { }
					Cache.RaldeVikCache.getCache().connect.save(builder_Payments);
					Builder_Payments savedPayment = (Builder_Payments)Cache.RaldeVikCache.getCache().connect.save(builder_Payments);
					// The id returned by the second save is appended to Bpayments.
					this.Bpayments += ";" + savedPayment.id.ToString();
					// Prints the whole history, including the entry just added, one line per
					// entry. The empty text after the final ';' is skipped, and extra-job records
					// print no history.
					IEnumerator paymentEntries = builder_Payments.payment_dates.Split(new char[]
					{
						';'
					}).GetEnumerator();
					while (paymentEntries.MoveNext())
					{
						string paymentEntry = (string)paymentEntries.Current;
						bool showEntry = paymentEntry != "" && builder_Payments.extra_job == 0;
						if (showEntry)
						{
							oSheet.Cells[row, 1] = "Payments: " + paymentEntry;
							row++;
						}
					}
					row++;
					oSheet.Cells[row, 1] = "Owing: R" + builder_Payments.owing.ToString()+ " excl VAT";
					row++;
					oSheet.Cells[row, 1] = "Paying:  excl VAT";
					oSheet.Cells[row, 4] = "R" + listViewItem.SubItems[4].Text;
					// Sums the Paying now amounts of the rows actually paid, for printFooter to
					// print.
					this.builderTotal += Convert.ToDouble(listViewItem.SubItems[4].Text);
					Range payingRange = oSheet.get_Range((object)oSheet.Cells[row, 1], (object)oSheet.Cells[row, 4]);
					payingRange.Select();
					payingRange.Font.Bold = true;
					payingRange.Interior.Color = ColorTranslator.ToOle(Color.LightGray);
					payingRange.Font.Size = 12;
					row++;
					// owing must be exactly 0.0. Setting builder_invoiced to 1 drops the card from
					// populateListview's first query branch, but the card still loads while it is
					// incomplete and sealed.
					bool fullyPaid = builder_Payments.owing == 0.0 && builder_Payments.extra_job == 0;
					if (fullyPaid)
					{
						ArrayList jobcardList = Cache.RaldeVikCache.getCache().connect.retrieveAll(new Jobcard(), "WHERE id = " + builder_Payments.order.ToString());
						bool found = jobcardList.Count > 0;
						if (found)
						{
							Jobcard paidJobcard = (Jobcard)jobcardList[0];
							paidJobcard.builder_invoiced = 1;
							paidJobcard.builder_paid_date = DateTime.Now.ToString("yyyy-MM-dd");
							paidJobcard.comment = paidJobcard.comment + "\nBuilder paid: " + paidJobcard.builder_paid_date + " Amount: Paying: R" +
									listViewItem.SubItems[4].Text + " excl VAT || Owing: R" + builder_Payments.owing.ToString() + " excl VAT";
							this.jobcardsPaid.Add(paidJobcard);
							Cache.RaldeVikCache.getCache().connect.save(paidJobcard);
							listView3.Items.Remove(listViewItem);
							// Removes only the first listView1 row for this card and stops there.
							foreach (ListViewItem li in listView1.Items)
							{
								if (((Jobcard)li.Tag).id == builder_Payments.order)
								{
									listView1.Items.Remove(li);
									break;
								}
							}
						}
					}
					else
					{
						// For an extra-job payment, the row and the card's first listView1 row are
						// removed whether or not anything is still owed. The job gets labour_paid
						// only when its owing reaches 0, which keeps it out of addExtraJobs' query
						// from then on.
						bool isExtraPayment = builder_Payments.extra_job > 0;
						if (isExtraPayment)
						{
							ArrayList extraJobList = Cache.RaldeVikCache.getCache().connect.retrieveAll(new Jobs(), "WHERE id = " + builder_Payments.extra_job.ToString());
							bool found = extraJobList.Count > 0;
							if (found)
							{
								listView3.Items.Remove(listViewItem);
								foreach (ListViewItem li in listView1.Items)
								{
									if (((Jobcard)li.Tag).id == builder_Payments.order)
									{
										listView1.Items.Remove(li);
										break;
									}
								}
								Jobcard paidJobcard = (Jobcard)Cache.RaldeVikCache.getCache().connect.retrieveAll(new Jobcard(), "WHERE id = " + builder_Payments.order.ToString())[0];
								paidJobcard.comment = paidJobcard.comment + "\nBuilder paid: " + DateTime.Now.ToString("yyyy-MM-dd") + " Amount: Paying: R" + listViewItem.SubItems[4].Text + " excl VAT || Owing: R" + builder_Payments.owing.ToString() + " excl VAT";
								Cache.RaldeVikCache.getCache().connect.save(paidJobcard);
								this.jobcardsPaid.Add(paidJobcard);
								Jobs extraJob = (Jobs)extraJobList[0];
								if (builder_Payments.owing == 0.0)
								{
									extraJob.labour_paid = 1;
								}
								extraJob.labour_amount = builder_Payments.total_labour;
								Cache.RaldeVikCache.getCache().connect.save(extraJob);
								// Sums owing over every Builder_Payments row stored for the card,
								// this one included as just saved.
								ArrayList orderPayments = Cache.RaldeVikCache.getCache().connect.retrieveAll(new Builder_Payments(), "WHERE `order` = " + builder_Payments.order.ToString());
								double remaining = 0.0;
								foreach (Builder_Payments orderPayment in orderPayments)
								{
									remaining += orderPayment.owing;
								}
								// Each of these loops removes the next remaining listView1 row for
								// the card, if there is one.
								if (builder_Payments.extra_job > 0)
								{
									foreach (ListViewItem li in listView1.Items)
									{
										if (((Jobcard)li.Tag).id == builder_Payments.order)
										{
											listView1.Items.Remove(li);
											break;
										}
									}
								}
								// A sum equal to this record's total_labour is replaced by 1, so
								// the card is not marked invoiced; total_labour 800 with remaining
								// 800 gives 1. Only a sum of exactly 0 marks the card
								// builder-invoiced.
								bool onlyThisOwing = remaining == builder_Payments.total_labour;
								if (onlyThisOwing)
								{
									remaining = 1;
								}
								bool nothingOwing = remaining == 0;
								if (nothingOwing)
								{
									Jobcard extraJobcard = (Jobcard)Cache.RaldeVikCache.getCache().connect.retrieveAll(new Jobcard(), "WHERE id = " + extraJob.order.ToString())[0];
									extraJobcard.builder_invoiced = 1;
									extraJobcard.builder_paid_date = DateTime.Now.ToString("yyyy-MM-dd");
									Cache.RaldeVikCache.getCache().connect.save(extraJobcard);
									listView3.Items.Remove(listViewItem);
									foreach (ListViewItem li in listView1.Items)
									{
										if (((Jobcard)li.Tag).id == builder_Payments.order)
										{
											listView1.Items.Remove(li);
											break;
										}
									}
								}
							}
						}
						else
						{
							// For a partial payment, the row is unchecked and Paying now is set to
							// 0, so re-checking it without a new amount records a payment of 0.
							// Its Paid and Outstanding cells keep their earlier text.
							listViewItem.Checked = false;
							ArrayList jobcardList = Cache.RaldeVikCache.getCache().connect.retrieveAll(new Jobcard(), "WHERE id = " + builder_Payments.order.ToString());
							bool found = jobcardList.Count > 0;
							if (found)
							{
								Jobcard paidJobcard = (Jobcard)jobcardList[0];
								paidJobcard.comment = paidJobcard.comment + "\nBuilder paid: " + DateTime.Now.ToString("yyyy-MM-dd") + " Amount: Paying: R" +
									listViewItem.SubItems[4].Text + " excl VAT || Owing: R" + builder_Payments.owing.ToString() + " excl VAT";
								this.jobcardsPaid.Add(paidJobcard);
								Cache.RaldeVikCache.getCache().connect.save(paidJobcard);
							}
							listViewItem.SubItems[4].Text = "0";
						}
						// This closing border is drawn only for extra-job and partial payments;
						// fully paid rows end without it.
						Range closingRange = oSheet.get_Range((object)oSheet.Cells[row, 1], (object)oSheet.Cells[row, 4]);
						closingRange.Select();
						closingRange.HorizontalAlignment = Constants.xlCenter;
						closingRange.Borders[XlBordersIndex.xlEdgeBottom].LineStyle = XlLineStyle.xlContinuous;
						closingRange.Cells.EntireColumn.AutoFit();
					}
				}
			}
			// Centres columns B to D across the selection over the whole body.
			Range bodyRange = oSheet.get_Range((object)oSheet.Cells[startRow, 2], (object)oSheet.Cells[row, 4]);
			bodyRange.Select();
			bodyRange.HorizontalAlignment = Constants.xlCenterAcrossSelection;
			bodyRange.Cells.EntireColumn.AutoFit();
			return row;
		}
		/// <summary>
		/// Writes this run's payment total, builderTotal, on row + 1. For a builder with a VAT
		/// number, that row shows VAT instead and the VAT-inclusive total goes on the next row.
		/// </summary>
		private void printFooter(Worksheet oSheet, int row)
		{
			row++;
			oSheet.Cells[row, 3] = "TOTAL: ";
			bool hasVat = false;
			ComboBoxItem comboBoxItem = (ComboBoxItem)this.cbBuilder.SelectedItem;
			bool hasBuilder = comboBoxItem != null;
			if (hasBuilder)
			{
				// tag is cast to Employee. A null vat_number also counts as registered, since only
				// the empty string fails this test.
				bool vatRegistered = ((Employee)comboBoxItem.tag).vat_number != "";
				if (vatRegistered)
				{
					hasVat = true;
				}
			}
			bool noVat = !hasVat;
			if (noVat)
			{
				oSheet.Cells[row, 3] = "TOTAL: ";
				oSheet.Cells[row, 4] = "R" + Cache.RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(this.builderTotal.ToString());
			}
			else
			{
				// returnVAT is used as a percentage: if it returns 15, a total of 10000 gives 1500
				// VAT and a total of 11500.
				double vatAmount = this.builderTotal / 100.0 * Cache.RaldeVikCache.getCache().RaldeVikWrapper.returnVAT(null);
				Convert.ToDouble(Cache.RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(vatAmount.ToString()));
				oSheet.Cells[row, 3] = "VAT";
				oSheet.Cells[row, 4] = "R" + Cache.RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(vatAmount.ToString());
				((Range)oSheet.Cells[row, 3]).Borders[XlBordersIndex.xlEdgeBottom].LineStyle = XlLineStyle.xlDouble;
				((Range)oSheet.Cells[row, 3]).Borders[XlBordersIndex.xlEdgeBottom].Weight = XlBorderWeight.xlThin;
				((Range)oSheet.Cells[row, 2]).Font.Bold = true;
				((Range)oSheet.Cells[row, 3]).Font.Bold = true;
				row++;
				oSheet.Cells[row, 3] = "TOTAL: ";
				oSheet.Cells[row, 4] = "R" + Cache.RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands((this.builderTotal + vatAmount).ToString());
			}
			// Left at 0 after the report; the Total outstanding box is not recomputed until
			// populateListview runs again.
			this.builderTotal = 0.0;
			((Range)oSheet.Cells[row, 4]).Borders[XlBordersIndex.xlEdgeBottom].LineStyle = XlLineStyle.xlDouble;
			((Range)oSheet.Cells[row, 4]).Borders[XlBordersIndex.xlEdgeBottom].Weight = XlBorderWeight.xlThin;
			((Range)oSheet.Cells[row, 3]).Font.Bold = true;
			((Range)oSheet.Cells[row, 4]).Font.Bold = true;

		}

		/// <summary>
		/// Checks every payment row so the next Pay run processes them all. printBody skips any row
		/// whose Paying now text does not parse as a number.
		/// </summary>
		private void button1_Click(object sender, EventArgs e)
		{
			foreach (object paymentRow in this.listView3.Items)
			{
				ListViewItem listViewItem = (ListViewItem)paymentRow;
				listViewItem.Checked = true;
			}
		}

		/// <summary>
		/// Unchecks every payment row; printBody ignores unchecked rows.
		/// </summary>
		private void button2_Click(object sender, EventArgs e)
		{
			foreach (object paymentRow in this.listView3.Items)
			{
				ListViewItem listViewItem = (ListViewItem)paymentRow;
				listViewItem.Checked = false;
			}
		}
		/// <summary>
		/// On a right-click with a row selected, rebuilds and shows the three-entry menu, and the
		/// order of adding sets the MenuItem.Index that item_Click switches on. e holds coordinates
		/// within listView3, which sits at y 199 on the form, and the menu is shown relative to the
		/// form with 200 added.
		/// </summary>
		private void listView3_MouseClick(object sender, MouseEventArgs e)
		{
			bool hasSelection = this.listView3.SelectedItems.Count > 0;
			if (hasSelection)
			{
				bool rightClick = e.Button.Equals(MouseButtons.Right);
				if (rightClick)
				{
					// Clearing first keeps the menu at three entries across repeated right-clicks.
					this.menu.MenuItems.Clear();
					MenuItem menuItem = new MenuItem("Set Payment Amount");
					menuItem.Click += new EventHandler(this.item_Click);
					this.menu.MenuItems.Add(menuItem);
					menuItem = new MenuItem("Pay in full");
					menuItem.Click += new EventHandler(this.item_Click);
					this.menu.MenuItems.Add(menuItem);
					menuItem = new MenuItem("View Payments");
					menuItem.Click += new EventHandler(this.item_Click);
					this.menu.MenuItems.Add(menuItem);
					this.menu.Show(this, new Point(e.X, e.Y + 200));
				}
			}
		}

		/// <summary>
		/// Disposes the designer components when disposing is true, then disposes the form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			bool disposeComponents = disposing && this.components != null;
			if (disposeComponents)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates and lays out the controls and wires each event handler. cbBuilder is a drop-down
		/// list, so only listed builders can be chosen, and listView3 shows check boxes.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(PayBuilder));
			this.cbBuilder = new ComboBox();
			this.label1 = new Label();
			this.listView1 = new ListView();
			this.columnHeader1 = new ColumnHeader();
			this.columnHeader2 = new ColumnHeader();
			this.columnHeader3 = new ColumnHeader();
			this.columnHeader13 = new ColumnHeader();
			this.columnHeader4 = new ColumnHeader();
			this.listView2 = new ListView();
			this.columnHeader5 = new ColumnHeader();
			this.columnHeader6 = new ColumnHeader();
			this.columnHeader7 = new ColumnHeader();
			this.label2 = new Label();
			this.label3 = new Label();
			this.textBox1 = new TextBox();
			this.btnClose = new Button();
			this.label4 = new Label();
			this.button2 = new Button();
			this.button1 = new Button();
			this.listView3 = new ListView();
			this.columnHeader8 = new ColumnHeader();
			this.columnHeader9 = new ColumnHeader();
			this.columnHeader10 = new ColumnHeader();
			this.columnHeader11 = new ColumnHeader();
			this.columnHeader12 = new ColumnHeader();
			this.btnPay = new Button();
			base.SuspendLayout();
			this.cbBuilder.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cbBuilder.FormattingEnabled = true;
			this.cbBuilder.Location = new Point(93, 10);
			this.cbBuilder.Name = "cbBuilder";
			this.cbBuilder.Size = new Size(200, 21);
			this.cbBuilder.TabIndex = 0;
			this.cbBuilder.SelectedIndexChanged += new EventHandler(this.cbBuilder_SelectedIndexChanged);
			this.label1.AutoSize = true;
			this.label1.Location = new Point(13, 13);
			this.label1.Name = "label1";
			this.label1.Size = new Size(74, 13);
			this.label1.TabIndex = 1;
			this.label1.Text = "Select builder:";
			this.listView1.Columns.AddRange(new ColumnHeader[]
			{
				this.columnHeader1,
				this.columnHeader2,
				this.columnHeader3,
				this.columnHeader13,
				this.columnHeader4
			});
			this.listView1.FullRowSelect = true;
			this.listView1.GridLines = true;
			this.listView1.HideSelection = false;
			this.listView1.Location = new Point(16, 46);
			this.listView1.Name = "listView1";
			this.listView1.Size = new Size(569, 147);
			this.listView1.TabIndex = 2;
			this.listView1.UseCompatibleStateImageBehavior = false;
			this.listView1.View = View.Details;
			this.listView1.SelectedIndexChanged += new EventHandler(this.listView1_SelectedIndexChanged);
			this.columnHeader1.Text = "Order #";
			this.columnHeader1.Width = 79;
			this.columnHeader2.Text = "Customer";
			this.columnHeader2.Width = 157;
			this.columnHeader3.Text = "Contract Date";
			this.columnHeader3.Width = 117;
			this.columnHeader13.Text = "Start Date";
			this.columnHeader13.Width = 104;
			this.columnHeader4.Text = "Labour";
			this.columnHeader4.Width = 90;
			this.listView2.Columns.AddRange(new ColumnHeader[]
			{
				this.columnHeader5,
				this.columnHeader6,
				this.columnHeader7
			});
			this.listView2.GridLines = true;
			this.listView2.HideSelection = false;
			this.listView2.Location = new Point(595, 46);
			this.listView2.Name = "listView2";
			this.listView2.Size = new Size(267, 282);
			this.listView2.TabIndex = 3;
			this.listView2.UseCompatibleStateImageBehavior = false;
			this.listView2.View = View.Details;
			this.columnHeader5.Text = "Job";
			this.columnHeader5.Width = 135;
			this.columnHeader6.Text = "SQM";
			this.columnHeader6.Width = 44;
			this.columnHeader7.Text = "Labour";
			this.label2.AutoSize = true;
			this.label2.Location = new Point(539, 30);
			this.label2.Name = "label2";
			this.label2.Size = new Size(32, 13);
			this.label2.TabIndex = 4;
			this.label2.Text = "Jobs:";
			this.label3.AutoSize = true;
			this.label3.Location = new Point(131, 362);
			this.label3.Name = "label3";
			this.label3.Size = new Size(92, 13);
			this.label3.TabIndex = 5;
			this.label3.Text = "Total outstanding:";
			this.textBox1.Location = new Point(229, 359);
			this.textBox1.Name = "textBox1";
			this.textBox1.ReadOnly = true;
			this.textBox1.Size = new Size(140, 20);
			this.textBox1.TabIndex = 6;
			this.btnClose.Location = new Point(783, 359);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new Size(75, 23);
			this.btnClose.TabIndex = 8;
			this.btnClose.Text = "Close";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new EventHandler(this.btnClose_Click);
			this.label4.AutoSize = true;
			this.label4.Location = new Point(311, 13);
			this.label4.Name = "label4";
			this.label4.Size = new Size(204, 13);
			this.label4.TabIndex = 9;
			this.label4.Text = "**Check the items you would like to pay **";
			this.button2.Location = new Point(676, 8);
			this.button2.Name = "button2";
			this.button2.Size = new Size(75, 23);
			this.button2.TabIndex = 11;
			this.button2.Text = "De select all";
			this.button2.UseVisualStyleBackColor = true;
			this.button2.Click += new EventHandler(this.button2_Click);
			this.button1.Location = new Point(595, 8);
			this.button1.Name = "button1";
			this.button1.Size = new Size(75, 23);
			this.button1.TabIndex = 10;
			this.button1.Text = "Select all";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new EventHandler(this.button1_Click);
			this.listView3.CheckBoxes = true;
			this.listView3.Columns.AddRange(new ColumnHeader[]
			{
				this.columnHeader8,
				this.columnHeader9,
				this.columnHeader10,
				this.columnHeader11,
				this.columnHeader12
			});
			this.listView3.FullRowSelect = true;
			this.listView3.GridLines = true;
			this.listView3.HideSelection = false;
			this.listView3.Location = new Point(16, 199);
			this.listView3.Name = "listView3";
			this.listView3.Size = new Size(569, 129);
			this.listView3.TabIndex = 12;
			this.listView3.UseCompatibleStateImageBehavior = false;
			this.listView3.View = View.Details;
			this.listView3.MouseClick += new MouseEventHandler(this.listView3_MouseClick);
			this.columnHeader8.Text = "Order #";
			this.columnHeader8.Width = 79;
			this.columnHeader9.Text = "Total";
			this.columnHeader9.Width = 111;
			this.columnHeader10.Text = "Paid";
			this.columnHeader10.Width = 78;
			this.columnHeader11.Text = "Outstanding";
			this.columnHeader11.Width = 74;
			this.columnHeader12.Text = "Paying now";
			this.columnHeader12.Width = 84;
			this.btnPay.Image = Properties.Resources.money_bill;
			this.btnPay.ImageAlign = ContentAlignment.MiddleLeft;
			this.btnPay.Location = new Point(16, 357);
			this.btnPay.Name = "btnPay";
			this.btnPay.Size = new Size(100, 23);
			this.btnPay.TabIndex = 7;
			this.btnPay.Text = "Pay";
			this.btnPay.TextAlign = ContentAlignment.MiddleRight;
			this.btnPay.UseVisualStyleBackColor = true;
			this.btnPay.Click += new EventHandler(this.btnPay_Click);
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(870, 391);
			base.Controls.Add(this.listView3);
			base.Controls.Add(this.button2);
			base.Controls.Add(this.button1);
			base.Controls.Add(this.label4);
			base.Controls.Add(this.btnClose);
			base.Controls.Add(this.btnPay);
			base.Controls.Add(this.textBox1);
			base.Controls.Add(this.label3);
			base.Controls.Add(this.label2);
			base.Controls.Add(this.listView2);
			base.Controls.Add(this.listView1);
			base.Controls.Add(this.label1);
			base.Controls.Add(this.cbBuilder);
			base.Icon = ((Icon)componentResourceManager.GetObject("$this.Icon"));
			base.Name = "PayBuilder";
			base.StartPosition = FormStartPosition.CenterParent;
			this.Text = "PayBuilder";
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
