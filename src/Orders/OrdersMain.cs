/*
 * Shows orders and repair jobcards from the shared RaldeVikCache in two SELTEZA grids, one per
 * tab, and runs searches, pay dialogs and reports from their toolbars. refreshGrid splits orders
 * into a current list and a QC list, where QC means all four paid flags equal 1. The background
 * colour of btnCurrent records which list is on screen, so the button handlers and refreshGrid
 * must keep setting Gray and LightGray the same way. Searches ask RaldeVikWrapper to reload its
 * tables, set searchId to widen the filter, and then rebuild the grid from the cache. The column
 * delegates read the cache tables again each time a cell is sorted or painted.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using RaldeVik.Cache;
using RaldeVik.Objects;
using RaldeVik.Properties;
using RaldeVik.Reports;
using SELTEZA.Grid;

namespace RaldeVik.Orders
{
    public partial class OrdersMain : UserControl
    {
        /// <summary>
        /// Whether the orders grid shows its hover info. The constructor flips it once from this
        /// initial true to false, and tsbTogglePopup_Click flips it afterwards and passes it to
        /// ordersGrid.setShowInfo.
        /// </summary>
        public bool ShowPopup = true;

        /// <summary>
        /// These three tables are filled only by searchCompletedOrders and cleared at the start of
        /// each call. They are keyed by record id, and Hashtable.Add throws ArgumentException if a
        /// query returns the same id twice.
        /// </summary>
        public Hashtable searchedOrders = new Hashtable();
        public Hashtable searchJobs = new Hashtable();
        public Hashtable searchRepairJobs = new Hashtable();
        /// <summary>
        /// Context menu opened by a right-click on an order that still has a positive payment_due,
        /// and only for employees whose can_make_payments equals 1.
        /// </summary>
        private readonly ContextMenu menu = new ContextMenu();

        /// <summary>
        /// When true, refreshGrid also admits orders whose repair_jobcard is non-zero, and fully
        /// paid orders that are already complete. The search handlers set it; tsbRefresh, the pay
        /// dialogs and the repairs Refresh button clear it. searchAdvanced is the only search that
        /// clears it again straight away.
        /// </summary>
        public bool searchId;
        /// <summary>
        /// The two lists behind the Current and QC complete buttons. The buttons swap the grid
        /// between them without rebuilding, so they hold whatever the last filterMainGrid or
        /// refreshGrid produced.
        /// </summary>
        private ArrayList qcJobcard = new ArrayList();
        private ArrayList currentJobcards = new ArrayList();
        /// <summary>
        /// InitializeComponent has to run first because filterMainGrid recolours btnCurrent and
        /// btnQc. If the cache has no RaldeVikWrapper yet, the grids get no columns or rows here.
        /// </summary>
        public OrdersMain()
        {
            InitializeComponent();
            toolStrip2.Visible = true;

            if (RaldeVikCache.getCache().RaldeVikWrapper != null)
            {
                // Copies the Orders table values into a new list, so the filter works on a
                // snapshot of the table as it is now.
                var orders = new ArrayList(RaldeVikCache.getCache().RaldeVikWrapper.Orders.Values);
                // Besides returning the current orders, filterMainGrid fills qcJobcard and
                // currentJobcards and colours btnCurrent Gray, which a later refreshGrid reads as
                // current mode.
                var ordersList = filterMainGrid(orders);
                var jobcards = new ArrayList(RaldeVikCache.getCache().RaldeVikWrapper.repairJobcards.Values);

                initializeOrdersGrid();
                initializeRepairsGrid();

                ordersGrid.setObjects(ordersList);
                repairsGrid.setObjects(jobcards);

                // Hover info starts off, which matches ShowPopup once the toggle below has turned
                // it from true to false.
                ordersGrid.setShowInfo(false);

                // ShowPopup is still at its initializer value true here, so this always ends with
                // ShowPopup false and the button coloured Tomato.
                if (ShowPopup)
                {
                    ShowPopup = false;
                }
                else
                {
                    ShowPopup = true;
                }

                if (ShowPopup)
                    tsbTogglePopup.BackColor = Color.LightGreen;
                else tsbTogglePopup.BackColor = Color.Tomato;

                // Index 3 is the Order # column, counting ST as 0, SE as 1 and RES/COM as 2, so
                // rows are ordered by the zero-padded order id.
                ordersGrid.SortColumn(3);
                ordersGrid.SortColumn(3);
            }
        }

        /// <summary>
        /// Keeps only orders whose repair_jobcard is 0. Orders with all four paid flags equal to 1
        /// go to qcJobcard. Every other kept order goes both to the returned list and to
        /// currentJobcards. It appends to the fields rather than replacing them; refreshGrid is
        /// where the lists are started afresh. Unlike refreshGrid, it does not look at the complete
        /// flag.
        /// </summary>
        public ArrayList filterMainGrid(ArrayList orders)
        {
            // Gray on btnCurrent marks current mode. refreshGrid keeps showing the current list
            // unless btnCurrent is LightGray.
            btnCurrent.BackColor = Color.Gray;
            btnQc.BackColor = Color.LightGray;

            ArrayList currentOrders = new ArrayList();
            foreach (OrderWrapper ow in orders)
            {
                if (ow.order.repair_jobcard == 0)
                {
                    if (ow.order.repair_jobcard == 0 || searchId)
                    {
                        // Example: flags builder 1, petrol 1, override 1 and sales rep 0 send the
                        // order to the current list. Only 1, 1, 1, 1 sends it to QC.
                        if (ow.order.builder_invoiced == 1 &&
                            ow.order.petrol_paid == 1 &&
                            ow.order.override_paid == 1 &&
                            ow.order.sales_rep_invoiced == 1)
                        {
                            qcJobcard.Add(ow);
                        }
                        else
                        {
                            currentOrders.Add(ow);
                            currentJobcards.Add(ow);
                        }
                    }
                }
            }

            return currentOrders;
        }

        /// <summary>
        /// Reloads the wrapper's data through refresh(), then gives the repairs grid a fresh list
        /// of every repairJobcards value. The orders grid is left untouched.
        /// </summary>
        public void RefreshRepairsGrid()
        {
            RaldeVikCache.getCache().RaldeVikWrapper.refresh();
            ArrayList jobcards = new ArrayList(RaldeVikCache.getCache().RaldeVikWrapper.repairJobcards.Values);
            repairsGrid.setObjects(jobcards);
        }

        /// <summary>
        /// Copies every value of the given table into a new list in the table's enumeration order.
        /// Despite the name, nothing is filtered out.
        /// </summary>
        public ArrayList filterRepairGrid(Hashtable repairJobcards)
        {
            ArrayList ordersList = new ArrayList();
            foreach (RepairJobcardWrapper ow in repairJobcards.Values)
            {
                ordersList.Add(ow);
            }
            return ordersList;
        }

        /// <summary>
        /// Rebuilds both order lists from the cached Orders table, then shows the list that matches
        /// the mode recorded in btnCurrent's colour. The search, refresh and pay handlers call it
        /// after they have changed the cache.
        /// </summary>
        public void refreshGrid()
        {
            var orders = new ArrayList(RaldeVikCache.getCache().RaldeVikWrapper.Orders.Values);

            // New lists are assigned rather than cleared. Code still holding the old lists, such
            // as the grid or the loop in btnQc_Click, keeps its contents unchanged.
            currentJobcards = new ArrayList();
            qcJobcard = new ArrayList();
            foreach (OrderWrapper order in orders)
            {
                // With searchId false, only orders with repair_jobcard 0 are considered. A search
                // lets repair-linked orders into either list.
                if (order.order.repair_jobcard == 0 || searchId)
                {
                    // Example: an order with all four flags 1 and complete 1 is dropped unless
                    // searchId is set. With complete 0 it goes to the QC list. Any flag other than
                    // 1 places the order in the current list, whatever its complete value.
                    if (order.order.builder_invoiced == 1 &&
                        order.order.petrol_paid == 1 &&
                        order.order.override_paid == 1 &&
                        order.order.sales_rep_invoiced == 1)
                    {
                        // fully paid jobcards go to the QC list until they are completed
                        if (order.order.complete == 0 || searchId)
                            qcJobcard.Add(order);
                    }
                    else
                    {
                        currentJobcards.Add(order);
                    }
                }
            }

            // Only LightGray counts as QC mode. Gray, or the designer's Control colour, leaves
            // current mode in place.
            bool current = true;
            if (btnCurrent.BackColor == Color.LightGray)
                current = false;

            if (!current)
            {
                btnCurrent.BackColor = Color.LightGray;
                btnQc.BackColor = Color.Gray;
                // The buttons are recoloured as well, so the mode stays recorded for the next
                // call.
                ordersGrid.setObjects(qcJobcard);
            }
            else
            {
                ordersGrid.setObjects(currentJobcards);
                btnCurrent.BackColor = Color.Gray;
                btnQc.BackColor = Color.LightGray;
            }
        }

        /// <summary>
        /// Defines the orders grid columns in display order. The position of Order # at index 3 is
        /// what the constructor's SortColumn(3) relies on. Each column reads its OrderWrapper
        /// through wrap.getObject() whenever a cell is sorted or painted, so cache changes appear
        /// on the next repaint.
        /// </summary>
        private void initializeOrdersGrid()
        {
            ordersGrid.initialize("ORDERS");

            //Status
            SELTEZAColumnStyle statusColumn = ordersGrid.addColumn("ST", 25);
            statusColumn.fixedWidth = true;
            // Status code: 1 when payment_due is 0, 2 when it is positive, and 3 when it is
            // positive and either a deposit exists or it differs from contract_price. A negative
            // payment_due stays 0. Example: contract_price 10000, payment_due 10000 and deposit 0
            // give 2; payment_due 4000 gives 3.
            statusColumn.DelegateToSortingString = delegate(ObjectWrapper wrap)
            {
                OrderWrapper ow = (OrderWrapper)wrap.getObject();
                int currentStatus = 0;

                if (ow.order.payment_due == 0) currentStatus = 1;
                if (ow.order.payment_due > 0) currentStatus = 2;

                if ((ow.order.payment_due > 0 && ow.order.deposit > 0) || (ow.order.payment_due > 0 && ow.order.payment_due != ow.order.contract_price))
                    currentStatus = 3;

                // The code is padded to four digits, for example 3 becomes "0003", so the text
                // sort agrees with numeric order.
                return String.Format("{0:0000}", currentStatus);
            };
            // Repeats the sort logic so that the colour shown and the sort position of a row come
            // from the same status code. A change to one of them has to be copied to the other.
            statusColumn.DelegatePaint = delegate(ObjectWrapper wrap, Graphics g, Rectangle bounds, Brush backBrush, Brush foreBrush)
            {
                OrderWrapper ow = (OrderWrapper)wrap.getObject();
                int currentStatus = 0;

                if (ow.order.payment_due == 0) currentStatus = 1;
                if (ow.order.payment_due > 0) currentStatus = 2;

                if ((ow.order.payment_due > 0 && ow.order.deposit > 0) || (ow.order.payment_due > 0 && ow.order.payment_due != ow.order.contract_price))
                    currentStatus = 3;

                String text = "";

                // Indexes 0 to 3 of LeadsWrapper.STAUTS_BRUSH are used here. The repairs grid uses
                // index 4 as well.
                Brush appropriateBrush = LeadsWrapper.STAUTS_BRUSH[currentStatus];
                SELTEZAColumnStyle.paintSquareText(g, bounds, 12, appropriateBrush, text, backBrush, foreBrush);
            };

            // Both delegates of this column can promote an order. If order.seal is 0 and any of
            // the order's jobs refers to a stock item whose seal is 1, they set order.seal to 1,
            // save the order through connect.save and stop scanning. So sorting or painting this
            // column can write to storage.
            SELTEZAColumnStyle seal_rep_col = ordersGrid.addColumn("SE", 30);
            seal_rep_col.fixedWidth = true;
            seal_rep_col.DelegateToSortingString = delegate (ObjectWrapper wrap) {

                OrderWrapper ow = (OrderWrapper)wrap.getObject();
                int sealStatus = ow.order.seal;
                foreach (JobsWrapper jw in ow.Jobs.Values)
                {
                    // Jobs whose stock id has no entry in the Stock table give null from the
                    // Hashtable indexer and are skipped.
                    var stockwrap = (StockWrapper)RaldeVikCache.getCache().RaldeVikWrapper.Stock[jw.job.stock];
                    if (stockwrap != null)
                    {
                        if (sealStatus == 0)
                        {
                            if (stockwrap.stock.seal == 1)
                            {
                                ow.order.seal = 1;
                                RaldeVikCache.getCache().connect.save(ow.order);
                                break;
                            }
                        }

                    }
                }

                // Returns the seal value read before the loop. An order promoted during this call
                // still sorts as 0 until the next pass reads the saved 1.
                return sealStatus.ToString();
            };
            seal_rep_col.DelegatePaint = delegate (ObjectWrapper wrap, Graphics g, Rectangle bounds, Brush backBrush, Brush foreBrush)
            {
                OrderWrapper ow = (OrderWrapper)wrap.getObject();

                // The colour comes from the value captured here, so a row promoted in this paint
                // shows its new seal colour on the next repaint.
                int sealStatus = ow.order.seal;
                foreach (JobsWrapper jw in ow.Jobs.Values)
                {
                    var stockwrap = (StockWrapper)RaldeVikCache.getCache().RaldeVikWrapper.Stock[jw.job.stock];
                    if (stockwrap != null)
                    {
                        if (sealStatus == 0)
                        {
                            if (stockwrap.stock.seal == 1)
                            {
                                ow.order.seal = 1;
                                RaldeVikCache.getCache().connect.save(ow.order);
                                break;
                            }
                        }

                    }
                }

                String text = "";
                // OrderWrapper.SEAL_BRUSH is indexed directly by the seal value, so every stored
                // seal value has to be a valid index into that array.
                Brush appropriateBrush = OrderWrapper.SEAL_BRUSH[sealStatus];
                SELTEZAColumnStyle.paintSquareText(g, bounds, 12, appropriateBrush, text, backBrush, foreBrush);
            };

            //Comm/res
            SELTEZAColumnStyle commResColumn = ordersGrid.addColumn("RES/COM", 100);
            commResColumn.fixedWidth = true;
            // Shows street_type as stored. The paint delegate below draws the same text inside a
            // coloured square.
            commResColumn.DelegateToDisplayString = delegate(ObjectWrapper wrap)
            {
                String text = "";
                OrderWrapper ow = (OrderWrapper)wrap.getObject();
                if (ow != null)
                {
                    text = ow.order.street_type;
                }
                return text;
            };
            commResColumn.DelegatePaint = delegate(ObjectWrapper wrap, Graphics g, Rectangle bounds, Brush backBrush, Brush foreBrush)
            {
                OrderWrapper ow = (OrderWrapper)wrap.getObject();
                int currentStatus = 0;
                // Only the exact, case-sensitive value "Commercial" selects brush 1. Every other
                // street_type, including an empty one, selects brush 2.
                if (ow.order.street_type == "Commercial")
                {
                    currentStatus = 1;
                }
                else
                {
                    currentStatus = 2;
                }

                String text = ow.order.street_type;
                Brush appropriateBrush = OrderWrapper.RES_COM_BRUSH[currentStatus];

                SELTEZAColumnStyle.paintStatusTextInSquare(g, bounds, text.Length + 2, 2, appropriateBrush, text, backBrush,
                    foreBrush, true);
            };

            //number
            SELTEZAColumnStyle orderColumn = ordersGrid.addColumn("Order #", 120);
            orderColumn.fixedWidth = true;

            // Pads the id to at least four digits for text sorting. For example, id 42 sorts as
            // "0042".
            orderColumn.DelegateToSortingString = delegate(ObjectWrapper wrap)
            {
                int orderId = ((OrderWrapper)wrap.getObject()).order.id;
                return String.Format("{0:0000}", orderId);
            };

            orderColumn.DelegateToDisplayString = delegate(ObjectWrapper wrap)
            {
                String text = "";
                OrderWrapper ow = (OrderWrapper)wrap.getObject();
                if (ow != null)
                {
                    // The label is the cached glob.region followed by the id. A variation order
                    // with a vo_jobcard adds that number, so id 512 with vo_jobcard 77 reads
                    // region + "512 VO: 77".
                    text = RaldeVikCache.getCache().RaldeVikWrapper.glob.region + ow.order.id.ToString();
                    if (ow.order.is_vo == 1 && ow.order.vo_jobcard > 0)
                    {
                        text += " VO: " + ow.order.vo_jobcard.ToString();
                    }
                }
                return text;
            };

            //name
            SELTEZAColumnStyle nameColumn = ordersGrid.addColumn("Name", 150);
            nameColumn.fixedWidth = true;
            nameColumn.DelegateToDisplayString = delegate(ObjectWrapper wrap)
            {
                String text = "";
                OrderWrapper ow = (OrderWrapper)wrap.getObject();
                if (ow != null)
                {
                    // The name reads as title, comma, surname, then first names.
                    text = ow.order.title + ", " + ow.order.surname + " " + ow.order.first_names;
                }
                return text;
            };

            //contract_price
            SELTEZAColumnStyle priceColumn = ordersGrid.addColumn("Contract Price R", 80);
            priceColumn.fixedWidth = true;
            priceColumn.DelegateToSortingString = delegate(ObjectWrapper wrap)
            {
                double price = ((OrderWrapper)wrap.getObject()).order.contract_price;
                // Formatting a double with "0000000000" rounds away the fraction. For example,
                // 1234.4 sorts as "0000001234", so prices of any length compare in order.
                return String.Format("{0:0000000000}", price);
            };

            priceColumn.DelegateToDisplayString = delegate(ObjectWrapper wrap)
            {
                String text = "";
                OrderWrapper ow = (OrderWrapper)wrap.getObject();
                if (ow != null)
                {
                    // returnPriceInRands receives contract_price already turned into a string, and
                    // an "R" is put in front of its result.
                    text = "R" + RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(ow.order.contract_price.ToString());
                }

                return text;
            };

            SELTEZAColumnStyle voColumn = ordersGrid.addColumn("VO PRICE", 120);
            voColumn.fixedWidth = true;
            // The sort key is "0001" when vo_quantity is positive and "0000" otherwise.
            voColumn.DelegateToSortingString = delegate(ObjectWrapper wrap)
            {
                OrderWrapper order = (OrderWrapper)wrap.getObject();

                int status = 0;
                if (order.order.vo_quantity > 0) status = 1;

                return String.Format("{0:0000}", status);
            };
            voColumn.DelegatePaint = delegate(ObjectWrapper wrap, Graphics g, Rectangle bounds, Brush backBrush, Brush foreBrush)
            {
                OrderWrapper ow = (OrderWrapper)wrap.getObject();

                int currentStatus = 0;
                String voText = "";

                if (ow.order.vo_quantity > 0)
                {
                    currentStatus = 1; // order is a vo itself
                    if (ow.order.vo_price > 0)
                        voText = "R" + RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(ow.order.vo_price.ToString());
                    else voText = "";
                }
                else
                {
                    // check if vo exists from jobcard
                    Jobcard voJc = (Jobcard)RaldeVikCache.getCache().RaldeVikWrapper.VoJobcards[ow.order.id];
                    if (voJc != null)
                    {
                        currentStatus = 1;
                        // Unlike the price columns, the linked VO's contract_price is shown
                        // through plain ToString, not returnPriceInRands. Example: VO jobcard 903
                        // with price 1500 reads "VO 903 - R1500".
                        voText = "VO " + voJc.id.ToString() + " - R" + voJc.contract_price.ToString();
                    }
                }

                // LeadsWrapper.VO_BRUSH is indexed with 0 or 1 only.
                Brush appropriateBrush = LeadsWrapper.VO_BRUSH[currentStatus];
                SELTEZAColumnStyle.paintSquareText(g, bounds, 12, appropriateBrush, voText, backBrush, foreBrush);
            };

            //outstanding
            SELTEZAColumnStyle outstandingColumn = ordersGrid.addColumn("Outstanding R", 80);
            outstandingColumn.fixedWidth = true;
            outstandingColumn.DelegateToSortingString = delegate(ObjectWrapper wrap)
            {
                // Example: payment_due -250 sorts as "0999999750", 0 as "1000000000" and 250 as
                // "1000000250".
                double price = ((OrderWrapper)wrap.getObject()).order.payment_due;
                // Shifted by 1000000000 so negative amounts also compare in order as text.
                return String.Format("{0:0000000000}", price + 1000000000);
            };

            outstandingColumn.DelegateToDisplayString = delegate(ObjectWrapper wrap)
            {
                String text = "";
                OrderWrapper ow = (OrderWrapper)wrap.getObject();
                if (ow != null)
                {
                    text = "R" + RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(ow.order.payment_due.ToString());
                    // A positive credit_amount is added on a second line with a "CR R" prefix. Row
                    // height 35 leaves room for that line.
                    if (ow.order.credit_amount > 0)
                    {
                        text += Environment.NewLine + "CR R" + RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(ow.order.credit_amount.ToString());
                    }
                }

                return text;
            };

            //area
            SELTEZAColumnStyle suburbColumn = ordersGrid.addColumn("Area", 250);
            suburbColumn.fixedWidth = true;
            suburbColumn.DelegateToDisplayString = delegate(ObjectWrapper wrap)
            {
                String text = "";
                OrderWrapper ow = (OrderWrapper)wrap.getObject();
                if (ow != null)
                {
                    // The area reads as suburb, a bar, then town.
                    text = ow.order.suburb + " | " + ow.order.town;
                }

                return text;
            };

            //comments
            SELTEZAColumnStyle commentsColumn = ordersGrid.addColumn("Comments", 150);
            commentsColumn.fixedWidth = true;
            commentsColumn.DelegateToDisplayString = delegate(ObjectWrapper wrap)
            {
                String text = "";
                OrderWrapper ow = (OrderWrapper)wrap.getObject();
                if (ow != null)
                {
                    text = ow.order.actual_comments;
                }

                return text;
            };

            SELTEZAColumnStyle createdColumn = ordersGrid.addColumn("CREATED DATE", 80);
            createdColumn.fixedWidth = true;
            // Shows a date only when completion_date is not null. A positive created value is read
            // as a number of at least eight digits and split 4-2-2. For example, 12345678 gives
            // "1234-56-78". A shorter number makes Substring throw ArgumentOutOfRangeException.
            createdColumn.DelegateToDisplayString = delegate (ObjectWrapper wrap) {
                String text = "";
                OrderWrapper ow = (OrderWrapper)wrap.getObject();
                if (ow != null && ow.order.completion_date != null)
                {
                    if (ow.order.created > 0)
                    {
                        var created = ow.order.created.ToString();

                        var year = created.Substring(0,4);
                        var month = created.Substring(4,2);
                        var day= created.Substring(6,2);
                        text = year + "-" + month + "-" + day;
                    }
                    else
                    {
                        // When created is 0 or negative, guarantee_from_date is shown exactly as
                        // stored.
                        text = ow.order.guarantee_from_date;
                    }

                }
                return text;
            };

            SELTEZAColumnStyle startDateColumn = ordersGrid.addColumn("START DATE", 80, true);
            startDateColumn.fixedWidth = true;
            // starting_date is shown only when completion_date is not null, so rows without a
            // completion date have this cell empty too.
            startDateColumn.DelegateToDisplayString = delegate (ObjectWrapper wrap) {
                String text = "";
                OrderWrapper ow = (OrderWrapper)wrap.getObject();
                if (ow != null && ow.order.completion_date != null)
                {
                    text += ow.order.starting_date;
                }
                return text;
            };

            SELTEZAColumnStyle completedDateColumn = ordersGrid.addColumn("COMPLETED DATE", 80);
            completedDateColumn.fixedWidth = true;
            // Shows completion_date as stored, with an empty cell when it is null.
            completedDateColumn.DelegateToDisplayString = delegate (ObjectWrapper wrap) {
                String text = "";
                OrderWrapper ow = (OrderWrapper)wrap.getObject();
                if (ow != null && ow.order.completion_date != null)
                {
                    text += ow.order.completion_date;
                }
                return text;
            };

            //builder
            SELTEZAColumnStyle builderColumn = ordersGrid.addColumn("Builder", 60);
            builderColumn.fixedWidth = true;
            // builders holds employee ids separated by semicolons. Parts that do not parse to a
            // positive integer are skipped, as are ids missing from Employees. Example: "3;;7;x"
            // looks up 3 and 7 and lists their names, one per line.
            builderColumn.DelegateToDisplayString = delegate(ObjectWrapper wrap)
            {
                String text = "";
                OrderWrapper ow = (OrderWrapper)wrap.getObject();
                if (ow != null)
                {
                    String[] builders = ow.order.builders.Split(';');
                    foreach (string builder in builders)
                    {
                        int builderId = 0;
                        Int32.TryParse(builder, out builderId);
                        if (builderId > 0)
                        {
                            EmployeeWrapper em = (EmployeeWrapper)RaldeVikCache.getCache().RaldeVikWrapper.Employees[builderId];
                            if (em != null)
                            {
                                text = text + em.employee.employee_name + Environment.NewLine;
                            }
                        }
                    }
                }
                return text;
            };

            //sales rep
            SELTEZAColumnStyle repColumn = ordersGrid.addColumn("Sales Rep", 60);
            repColumn.fixedWidth = true;
            // Shows the stored allocated_to text. The Override column instead looks up
            // allocated_to_employee_id in Employees.
            repColumn.DelegateToDisplayString = delegate(ObjectWrapper wrap)
            {
                String text = "";
                OrderWrapper ow = (OrderWrapper)wrap.getObject();
                if (ow != null)
                {
                    text = ow.order.allocated_to;
                }
                return text;
            };

            //override
            SELTEZAColumnStyle overrideColumn = ordersGrid.addColumn("Override", 60);
            overrideColumn.fixedWidth = true;
            overrideColumn.DelegateToDisplayString = delegate(ObjectWrapper wrap)
            {
                String text = "";
                OrderWrapper ow = (OrderWrapper)wrap.getObject();
                if (ow != null)
                {
                    // An id with no Employees entry leaves the cell empty.
                    EmployeeWrapper em = (EmployeeWrapper)RaldeVikCache.getCache().RaldeVikWrapper.Employees[ow.order.allocated_to_employee_id];
                    if (em != null)
                    {
                        text = text + em.employee.employee_name + Environment.NewLine;
                    }
                }
                return text;
            };

            //sales rep paid
            SELTEZAColumnStyle repInvoicedColumn = ordersGrid.addColumn("SP", 30, true);
            repInvoicedColumn.fixedWidth = true;
            // Sort keys: "a" when invoiced, "b" when not, and "c" when not invoiced but advanced
            // is positive. An ascending sort therefore lists invoiced orders first and advanced
            // ones last.
            repInvoicedColumn.DelegateToSortingString = delegate(ObjectWrapper wrap)
            {
                OrderWrapper ow = (OrderWrapper)wrap.getObject();
                String text = "b";
                if (ow.order.sales_rep_invoiced == 1) text = "a";
                if (ow.order.sales_rep_invoiced == 0)
                    text = "b";

                if (text == "b" && ow.order.advanced > 0) text = "c";

                return text;
            };
            // The brush codes mirror the sort keys: 1 for invoiced, 2 for not invoiced, and 3 for
            // not invoiced with an advance. A sales_rep_invoiced value other than 0 or 1 leaves
            // code 0.
            repInvoicedColumn.DelegatePaint = delegate(ObjectWrapper wrap, Graphics g, Rectangle bounds, Brush backBrush, Brush foreBrush)
            {
                OrderWrapper ow = (OrderWrapper)wrap.getObject();
                int currentStatus = 0;
                if (ow.order.sales_rep_invoiced == 1)
                {
                    currentStatus = 1;
                }
                if (ow.order.sales_rep_invoiced == 0)
                {
                    currentStatus = 2;
                }

                if (currentStatus == 2 && ow.order.advanced > 0)
                {
                    currentStatus = 3;
                }

                String text = "";

                Brush appropriateBrush = LeadsWrapper.STAUTS_BRUSH[currentStatus];
                SELTEZAColumnStyle.paintSquareText(g, bounds, 12, appropriateBrush, text, backBrush, foreBrush);
            };

            //override paid
            SELTEZAColumnStyle overrideInvoicedColumn = ordersGrid.addColumn("OP", 30);
            overrideInvoicedColumn.fixedWidth = true;
            // "no" sorts before "yes", so an ascending sort lists unpaid overrides first. Values
            // other than 0 or 1 sort as "no".
            overrideInvoicedColumn.DelegateToSortingString = delegate(ObjectWrapper wrap)
            {
                OrderWrapper ow = (OrderWrapper)wrap.getObject();
                String text = "no";
                if (ow.order.override_paid == 1) text = "yes";
                if (ow.order.override_paid == 0) text = "no";
                return text;
            };
            // Brush 1 means paid and 2 unpaid. Any other flag value paints with brush 0.
            overrideInvoicedColumn.DelegatePaint = delegate(ObjectWrapper wrap, Graphics g, Rectangle bounds, Brush backBrush, Brush foreBrush)
            {
                OrderWrapper ow = (OrderWrapper)wrap.getObject();
                int currentStatus = 0;
                if (ow.order.override_paid == 1)
                {
                    currentStatus = 1;
                }
                if (ow.order.override_paid == 0)
                {
                    currentStatus = 2;
                }

                String text = "";

                Brush appropriateBrush = LeadsWrapper.STAUTS_BRUSH[currentStatus];
                SELTEZAColumnStyle.paintSquareText(g, bounds, 12, appropriateBrush, text, backBrush, foreBrush);
            };

            //builder paid
            SELTEZAColumnStyle buildInvoicedColumn = ordersGrid.addColumn("BP", 30);
            buildInvoicedColumn.fixedWidth = true;
            // Same "yes" and "no" scheme as the Override paid column, applied to builder_invoiced.
            buildInvoicedColumn.DelegateToSortingString = delegate(ObjectWrapper wrap)
            {
                OrderWrapper ow = (OrderWrapper)wrap.getObject();
                String text = "no";
                if (ow.order.builder_invoiced == 1) text = "yes";
                if (ow.order.builder_invoiced == 0) text = "no";
                return text;
            };
            // Brush codes 1 and 2 follow builder_invoiced 1 and 0. Other values give 0.
            buildInvoicedColumn.DelegatePaint = delegate(ObjectWrapper wrap, Graphics g, Rectangle bounds, Brush backBrush, Brush foreBrush)
            {
                OrderWrapper ow = (OrderWrapper)wrap.getObject();
                int currentStatus = 0;
                if (ow.order.builder_invoiced == 1)
                {
                    currentStatus = 1;
                }
                if (ow.order.builder_invoiced == 0)
                {
                    currentStatus = 2;
                }

                String text = "";

                Brush appropriateBrush = LeadsWrapper.STAUTS_BRUSH[currentStatus];
                SELTEZAColumnStyle.paintSquareText(g, bounds, 12, appropriateBrush, text, backBrush, foreBrush);
            };

            //petrol paid
            SELTEZAColumnStyle petrolInvoicedColumn = ordersGrid.addColumn("PP", 30);
            petrolInvoicedColumn.fixedWidth = true;
            // Same "yes" and "no" scheme, applied to petrol_paid.
            petrolInvoicedColumn.DelegateToSortingString = delegate(ObjectWrapper wrap)
            {
                OrderWrapper ow = (OrderWrapper)wrap.getObject();
                String text = "no";
                if (ow.order.petrol_paid == 1) text = "yes";
                if (ow.order.petrol_paid == 0) text = "no";
                return text;
            };
            // Brush codes 1 and 2 follow petrol_paid 1 and 0. Other values give 0.
            petrolInvoicedColumn.DelegatePaint = delegate(ObjectWrapper wrap, Graphics g, Rectangle bounds, Brush backBrush, Brush foreBrush)
            {
                OrderWrapper ow = (OrderWrapper)wrap.getObject();
                int currentStatus = 0;
                if (ow.order.petrol_paid == 1)
                {
                    currentStatus = 1;
                }
                if (ow.order.petrol_paid == 0)
                {
                    currentStatus = 2;
                }

                String text = "";

                Brush appropriateBrush = LeadsWrapper.STAUTS_BRUSH[currentStatus];
                SELTEZAColumnStyle.paintSquareText(g, bounds, 12, appropriateBrush, text, backBrush, foreBrush);
            };

            //const paid
            SELTEZAColumnStyle constInvoicedColumn = ordersGrid.addColumn("CP", 30);
            constInvoicedColumn.fixedWidth = true;
            // Same "yes" and "no" scheme for construction_paid. This flag does not count towards
            // the QC split in refreshGrid.
            constInvoicedColumn.DelegateToSortingString = delegate(ObjectWrapper wrap)
            {
                OrderWrapper ow = (OrderWrapper)wrap.getObject();
                String text = "no";
                if (ow.order.construction_paid == 1) text = "yes";
                if (ow.order.construction_paid == 0) text = "no";
                return text;
            };
            // Brush codes 1 and 2 follow construction_paid 1 and 0. Other values give 0.
            constInvoicedColumn.DelegatePaint = delegate(ObjectWrapper wrap, Graphics g, Rectangle bounds, Brush backBrush, Brush foreBrush)
            {
                OrderWrapper ow = (OrderWrapper)wrap.getObject();
                int currentStatus = 0;
                if (ow.order.construction_paid == 1)
                {
                    currentStatus = 1;
                }
                if (ow.order.construction_paid == 0)
                {
                    currentStatus = 2;
                }

                String text = "";

                Brush appropriateBrush = LeadsWrapper.STAUTS_BRUSH[currentStatus];
                SELTEZAColumnStyle.paintSquareText(g, bounds, 12, appropriateBrush, text, backBrush, foreBrush);
            };

            //funds paid
            SELTEZAColumnStyle fundsInvoicedColumn = ordersGrid.addColumn("FP", 30);
            fundsInvoicedColumn.fixedWidth = true;
            // Same "yes" and "no" scheme for funds_paid. Like construction_paid, it does not
            // affect the QC split.
            fundsInvoicedColumn.DelegateToSortingString = delegate(ObjectWrapper wrap)
            {
                OrderWrapper ow = (OrderWrapper)wrap.getObject();
                String text = "no";
                if (ow.order.funds_paid == 1) text = "yes";
                if (ow.order.funds_paid == 0) text = "no";
                return text;
            };
            // Brush codes 1 and 2 follow funds_paid 1 and 0. Other values give 0.
            fundsInvoicedColumn.DelegatePaint = delegate(ObjectWrapper wrap, Graphics g, Rectangle bounds, Brush backBrush, Brush foreBrush)
            {
                OrderWrapper ow = (OrderWrapper)wrap.getObject();
                int currentStatus = 0;
                if (ow.order.funds_paid == 1)
                {
                    currentStatus = 1;
                }
                if (ow.order.funds_paid == 0)
                {
                    currentStatus = 2;
                }

                String text = "";

                Brush appropriateBrush = LeadsWrapper.STAUTS_BRUSH[currentStatus];
                SELTEZAColumnStyle.paintSquareText(g, bounds, 12, appropriateBrush, text, backBrush, foreBrush);
            };

            //grass
            SELTEZAColumnStyle grassInvoicedColumn = ordersGrid.addColumn("QGRASS", 70);
            grassInvoicedColumn.fixedWidth = true;
            // Any positive has_grass sorts as "0001". Zero and negative values sort as "0000".
            grassInvoicedColumn.DelegateToSortingString = delegate(ObjectWrapper wrap)
            {
                OrderWrapper ow = (OrderWrapper)wrap.getObject();

                int status = 0;
                if (ow.order.has_grass > 0)
                    status = 1;

                return String.Format("{0:0000}", status);
            };
            grassInvoicedColumn.DelegatePaint = delegate(ObjectWrapper wrap, Graphics g, Rectangle bounds, Brush backBrush, Brush foreBrush)
            {
                OrderWrapper ow = (OrderWrapper)wrap.getObject();
                int currentStatus = 0;
                String text = "";

                if (ow.order.has_grass > 0)
                {
                    currentStatus = 1;
                    text = "GRASS";
                }

                // Only grass orders get a fill brush and the "GRASS" label. Other rows pass a null
                // brush and empty text.
                Brush appropriateBrush = currentStatus == 1 ? Brushes.ForestGreen : null;
                SELTEZAColumnStyle.paintSquareText(g, bounds, 12, appropriateBrush, text, backBrush, foreBrush);
            };


            //empty
            SELTEZAColumnStyle endColumn = ordersGrid.addColumn("", 0);
            endColumn.fixedWidth = true;
            endColumn.DelegateToDisplayString = delegate
            {
                return "";
            };
        }

        /// <summary>
        /// Reloads the cache, then opens the selected order in a modal OrderWindow with this
        /// control passed in through setOrderForm. The grid is rebuilt whether or not a row was
        /// selected.
        /// </summary>
        private void ordersGrid_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            RaldeVikCache.getCache().RaldeVikWrapper.refresh();
            var orderWrap = (OrderWrapper)ordersGrid.getSelectedObject();
            if (orderWrap != null)
            {
                // The hover popup is hidden before the modal window opens.
                ordersGrid.pop.Hide();
                // The third argument is 0 here and 1 when a repair is opened from the repairs
                // grid, where the fourth argument carries the repair record.
                var orderWindow = new OrderWindow(orderWrap.order, orderWrap, 0, null, false, 0);
                orderWindow.setOrderForm(this);
                orderWindow.ShowDialog();
                refreshGrid();
            }
            else
            {
                refreshGrid();
            }
        }

        /// <summary>
        /// Flips the hover info setting, colours the button LightGreen for on and Tomato for off,
        /// and passes the new value to the grid.
        /// </summary>
        private void tsbTogglePopup_Click(object sender, EventArgs e)
        {
            if (ShowPopup)
            {
                ShowPopup = false;
            }
            else
            {
                ShowPopup = true;
            }

            if (ShowPopup)
                tsbTogglePopup.BackColor = Color.LightGreen;
            else tsbTogglePopup.BackColor = Color.Tomato;

            ordersGrid.setShowInfo(ShowPopup);
        }

        /// <summary>
        /// Leaves any search. The cache is reloaded, alreadyrun is set to 0 before dispatchOrders
        /// runs, searchId is cleared and the placeholder text is restored before the grid is
        /// rebuilt.
        /// </summary>
        private void tsbRefresh_Click(object sender, EventArgs e)
        {
            RaldeVikCache.getCache().RaldeVikWrapper.refresh();
            RaldeVikCache.getCache().RaldeVikWrapper.alreadyrun = 0;

            RaldeVikCache.getCache().RaldeVikWrapper.dispatchOrders();
            searchId = false;
            txSearch.Text = "Order # Surname";
            refreshGrid();
        }

        /// <summary>
        /// Public so the AdvancedSearch window, which is given this control, can call it. searchId
        /// is true only while this refreshGrid runs, so later rebuilds go back to the normal filter
        /// over whatever the search left in the cache.
        /// </summary>
        public void searchAdvanced(string column, string text)
        {
            searchId = true;
            RaldeVikCache.getCache().RaldeVikWrapper.searchOrderAdvacned(column, text);
            refreshGrid();
            searchId = false;
        }

        /// <summary>
        /// A positive number in the box searches by order id; any other non-empty text searches by
        /// text. Example: "1234" calls SearchOrder(1234, ""). "van" calls SearchOrder(0, "van").
        /// "0" parses to 0 and so goes to the text branch as SearchOrder(0, "0").
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            var id = 0;
            Int32.TryParse(txSearch.Text, out id);
            if (id > 0)
            {
                searchId = true;
                RaldeVikCache.getCache().RaldeVikWrapper.SearchOrder(id, "");
                refreshGrid();
            }
            else if (txSearch.Text != "")
            {
                searchId = true;
                RaldeVikCache.getCache().RaldeVikWrapper.SearchOrder(0, txSearch.Text);
                refreshGrid();
            }
        }

        private void txSearch_Click(object sender, EventArgs e)
        {
            // Each click empties the box, including one that already holds typed text.
            txSearch.Text = "";
        }

        /// <summary>
        /// Enter runs the same steps as btnSearch_Click, so the two handlers need to change
        /// together. searchId stays true afterwards.
        /// </summary>
        private void txSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                var id = 0;
                Int32.TryParse(txSearch.Text, out id);              
                if (id > 0)
                {
                    searchId = true;
                    RaldeVikCache.getCache().RaldeVikWrapper.SearchOrder(id, "");
                    refreshGrid();
                }
                else if (txSearch.Text != "")
                {
                    searchId = true;
                    RaldeVikCache.getCache().RaldeVikWrapper.SearchOrder(0, txSearch.Text);
                    refreshGrid();
                }
            }
        }

        private void ordersGrid_MouseLeave(object sender, EventArgs e)
        {
            ordersGrid.pop.Hide();
        }

        /// <summary>
        /// Loads jobcards matching the given query tail, then their jobs and repair jobs, and wraps
        /// the jobcards as orders. The grid shows that result directly, so the current and QC split
        /// and the button colours are not applied.
        /// </summary>
        public void searchCompletedOrders(string query)
        {

            searchJobs.Clear();
            searchRepairJobs.Clear();
            searchedOrders.Clear();

            var jobcards = RaldeVikCache.getCache().connect.retrieveAll(new Jobcard(), query);

            // The query grows one clause per jobcard. For jobcards 5 and 9 it reads "WHERE `order`
            // = 0  or `order` = 5 AND deleted = 'no' or `order` = 9 AND deleted = 'no'".
            var jobsQuery = "WHERE `order` = 0 ";
            foreach (Jobcard jc in jobcards)
            {
                jobsQuery = jobsQuery + " or `order` = " + jc.id + " AND deleted = 'no'";
            }

            foreach (Jobs job in RaldeVikCache.getCache().connect.retrieveAll(new Jobs(), jobsQuery))
            {
                JobsWrapper jw = new JobsWrapper(job);
                searchJobs.Add(job.id, jw);
            }

            // The same query is used for Repair_Jobs, so its `order` and deleted columns are
            // matched in the same way.
            foreach (Repair_Jobs job in RaldeVikCache.getCache().connect.retrieveAll(new Repair_Jobs(), jobsQuery))
            {
                RepairJobsWrapper jw = new RepairJobsWrapper(job);
                searchRepairJobs.Add(job.id, jw);
            }

            foreach (Jobcard order in jobcards)
            {
                // Every wrapper receives the same searchJobs table, which holds the jobs of all
                // the jobcards found.
                OrderWrapper ow = new OrderWrapper(order, searchJobs);
                searchedOrders.Add(order.id, ow);
            }

            var orders = new ArrayList(searchedOrders.Values);
            ordersGrid.setObjects(orders);
        }

        /// <summary>
        /// Opens the completed-orders dialog modally and gives it this control, which lets it call
        /// searchCompletedOrders.
        /// </summary>
        private void tsbSearchCompleted_Click(object sender, EventArgs e)
        {
            selectCompletedorders selectCompleted = new selectCompletedorders(this);
            selectCompleted.ShowDialog();
        }

        /// <summary>
        /// After the modal dialog closes, the cache is reloaded, the search is cleared and the grid
        /// is rebuilt, so payments made in the dialog appear at once.
        /// </summary>
        private void tsbPayPetrol_Click(object sender, EventArgs e)
        {
            var payPetrol = new PayPetrol();
            payPetrol.ShowDialog();
            RaldeVikCache.getCache().RaldeVikWrapper.refresh();
            searchId = false;
            txSearch.Text = "Order #";
            refreshGrid();
        }

        /// <summary>
        /// Same steps after the dialog as tsbPayPetrol_Click, but with the sales rep invoicing
        /// dialog. paySalesRepToolStripMenuItem_Click repeats it for the menu entry.
        /// </summary>
        private void tsbInvoiceSalesRep_Click(object sender, EventArgs e)
        {
            var invoiceSalesRep = new InvoiceSalesRep();
            invoiceSalesRep.ShowDialog();
            RaldeVikCache.getCache().RaldeVikWrapper.refresh();
            searchId = false;
            txSearch.Text = "Order #";
            refreshGrid();
        }

        /// <summary>
        /// The gross profit dialog is opened without a cache reload or grid rebuild afterwards.
        /// </summary>
        private void grossProfitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var grossProfit = new GrossProfit();
            grossProfit.ShowDialog();
        }

        /// <summary>
        /// The menu entry runs the same steps as the Invoice Sales Rep toolbar button.
        /// </summary>
        private void paySalesRepToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var invoiceSalesRep = new InvoiceSalesRep();
            invoiceSalesRep.ShowDialog();
            RaldeVikCache.getCache().RaldeVikWrapper.refresh();
            searchId = false;
            txSearch.Text = "Order #";
            refreshGrid();
        }

        /// <summary>
        /// The menu entry runs the same steps as the Pay Petrol toolbar button.
        /// </summary>
        private void payPetrolToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var payPetrol = new PayPetrol();
            payPetrol.ShowDialog();
            RaldeVikCache.getCache().RaldeVikWrapper.refresh();
            searchId = false;
            txSearch.Text = "Order #";
            refreshGrid();
        }

        /// <summary>
        /// The override pay dialog is followed by the same reload, search reset and rebuild as the
        /// other pay dialogs.
        /// </summary>
        private void payOverrideToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var payOverride = new PayOverride();
            payOverride.ShowDialog();
            RaldeVikCache.getCache().RaldeVikWrapper.refresh();
            searchId = false;
            txSearch.Text = "Order #";
            refreshGrid();
        }

        /// <summary>
        /// The builder pay dialog is followed by the same reload, search reset and rebuild as the
        /// other pay dialogs.
        /// </summary>
        private void payBuilderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var payBuilder = new PayBuilder();
            payBuilder.ShowDialog();
            RaldeVikCache.getCache().RaldeVikWrapper.refresh();
            searchId = false;
            txSearch.Text = "Order #";
            refreshGrid();
        }

        /// <summary>
        /// Builds the outstanding petrol report directly, with no dialog from this control and no
        /// grid rebuild.
        /// </summary>
        private void outstandingPetrolToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var outstandingPetrol = new OutstandingPetrol();
            outstandingPetrol.createReport();
        }

        /// <summary>
        /// Exports whatever list the orders grid is showing now, whether current, QC or a search
        /// result.
        /// </summary>
        private void tsbExcel_Click(object sender, EventArgs e)
        {
            ordersGrid.saveExcel(false);
        }

        /// <summary>
        /// Loads every order into the cache and leaves searchId set, so this rebuild and later ones
        /// admit repair-linked and completed QC orders until a refresh clears it.
        /// </summary>
        private void sHOWALLToolStripMenuItem_Click(object sender, EventArgs e)
        {
            searchId = true;
            RaldeVikCache.getCache().RaldeVikWrapper.dispatchOrdersAll();
            txSearch.Text = "Order # Surname";
            refreshGrid();
        }

        /// <summary>
        /// SortOrdersByDate receives this control. searchByDate is the public entry for a date
        /// range search.
        /// </summary>
        private void sORTBYDATEToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SortOrdersByDate sortByDate = new SortOrdersByDate(this);
            sortByDate.ShowDialog();
        }

        /// <summary>
        /// Asks the wrapper for orders in the date range, filtered by the completed argument.
        /// searchId is left true afterwards.
        /// </summary>
        public void searchByDate(string from, string to, int completed)
        {
            searchId = true;
            RaldeVikCache.getCache().RaldeVikWrapper.SearchOrderDates(from, to, completed);
            refreshGrid();
        }

        /// <summary>
        /// Only a right-click opens the menu, and only for a selected order with a positive
        /// payment_due when the logged-in employee's can_make_payments equals 1.
        /// </summary>
        private void ordersGrid_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                var orderWrap = (OrderWrapper)ordersGrid.getSelectedObject();
                if (orderWrap != null && RaldeVikCache.getCache().employee.can_make_payments == 1)
                {
                    if (orderWrap.order.payment_due > 0)
                    {
                        Point pos = new Point();
                        pos.X = e.X;
                        // The mouse position is in grid coordinates but the menu is shown relative
                        // to this control, moved 40 pixels down.
                        pos.Y = e.Y + 40;
                        menu.Show(this, pos);
                    }
                }
            }
        }

        private void item_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Defines the repairs grid columns. Each delegate reads a RepairJobcardWrapper and its
        /// repairorder record.
        /// </summary>
        public void initializeRepairsGrid()
        {
            repairsGrid.initialize("REPAIRS");

            //Status
            SELTEZAColumnStyle statusColumn = repairsGrid.addColumn("ST", 25);
            statusColumn.fixedWidth = true;
            // complete 1 gives status 1 and complete 0 gives status 2. A deleted value of exactly
            // "YES" overrides both with 4. Example: a completed repair marked deleted sorts as
            // "0004".
            statusColumn.DelegateToSortingString = delegate(ObjectWrapper wrap)
            {
                RepairJobcardWrapper order = (RepairJobcardWrapper)wrap.getObject();
                int currentStatus = 0;

                if (order.repairorder.complete == 1) currentStatus = 1;
                if (order.repairorder.complete == 0) currentStatus = 2;

                if (order.repairorder.deleted == "YES") currentStatus = 4;

                return String.Format("{0:0000}", currentStatus);
            };
            // Mirrors the sort logic, so STAUTS_BRUSH needs an entry at index 4 for deleted
            // repairs.
            statusColumn.DelegatePaint = delegate(ObjectWrapper wrap,
                Graphics g,
                Rectangle bounds,
                Brush backBrush,
                Brush foreBrush)
            {
                RepairJobcardWrapper order = (RepairJobcardWrapper)wrap.getObject();
                int currentStatus = 0;

                if (order.repairorder.complete == 1) currentStatus = 1;
                if (order.repairorder.complete == 0) currentStatus = 2;

                if (order.repairorder.deleted == "YES") currentStatus = 4;

                String text = "";

                Brush appropriateBrush = LeadsWrapper.STAUTS_BRUSH[currentStatus];
                SELTEZAColumnStyle.paintSquareText(g, bounds, 12, appropriateBrush, text, backBrush, foreBrush);
            };

            //Comm/res
            SELTEZAColumnStyle commResColumn = repairsGrid.addColumn("RES/COM", 100);
            commResColumn.fixedWidth = true;
            commResColumn.DelegateToDisplayString = delegate(ObjectWrapper wrap)
            {
                String text = "";
                RepairJobcardWrapper ow = (RepairJobcardWrapper)wrap.getObject();
                if (ow != null)
                {
                    text = ow.repairorder.street_type;
                }
                return text;
            };
            commResColumn.DelegatePaint = delegate(ObjectWrapper wrap, Graphics g, Rectangle bounds, Brush backBrush, Brush foreBrush)
            {
                RepairJobcardWrapper ow = (RepairJobcardWrapper)wrap.getObject();
                int currentStatus = 0;
                // Only the exact value "Commercial" selects brush 1. Everything else selects brush
                // 2.
                if (ow.repairorder.street_type == "Commercial")
                {
                    currentStatus = 1;
                }
                else
                {
                    currentStatus = 2;
                }

                String text = ow.repairorder.street_type;
                Brush appropriateBrush = OrderWrapper.RES_COM_BRUSH[currentStatus];

                Console.WriteLine(text);
                SELTEZAColumnStyle.paintStatusTextInSquare(g, bounds, text.Length + 2, 10, appropriateBrush, text, backBrush, foreBrush, true);
            };

            //number
            SELTEZAColumnStyle orderColumn = repairsGrid.addColumn("Order #", 70);
            orderColumn.fixedWidth = true;

            // Pads the repair id to at least four digits. For example, id 45 sorts as "0045".
            orderColumn.DelegateToSortingString = delegate(ObjectWrapper wrap)
            {
                int orderId = ((RepairJobcardWrapper)wrap.getObject()).repairorder.id;
                return String.Format("{0:0000}", orderId);
            };
           
            orderColumn.DelegateToDisplayString = delegate(ObjectWrapper wrap)
            {
                String text = "";
                RepairJobcardWrapper ow = (RepairJobcardWrapper)wrap.getObject();
                if (ow != null)
                {
                    // The label puts "REP" between the region and the id, so repair 45 reads
                    // region + "REP45" and stays apart from order numbers.
                    text = RaldeVikCache.getCache().RaldeVikWrapper.glob.region + "REP" + ow.repairorder.id.ToString();
                }
                return text;
            };

            //name
            SELTEZAColumnStyle nameColumn = repairsGrid.addColumn("Name", 150);
            nameColumn.fixedWidth = true;
            nameColumn.DelegateToDisplayString = delegate(ObjectWrapper wrap)
            {
                String text = "";
                RepairJobcardWrapper ow = (RepairJobcardWrapper)wrap.getObject();
                if (ow != null)
                {
                    // The name is formatted the same way as in the orders grid.
                    text = ow.repairorder.title + ", " + ow.repairorder.surname + " " + ow.repairorder.first_names;
                }
                return text;
            };

            //area
            SELTEZAColumnStyle suburbColumn = repairsGrid.addColumn("Area", 250);
            suburbColumn.fixedWidth = true;
            suburbColumn.DelegateToDisplayString = delegate(ObjectWrapper wrap)
            {
                String text = "";
                RepairJobcardWrapper ow = (RepairJobcardWrapper)wrap.getObject();
                if (ow != null)
                {
                    // The area reads as suburb, a bar, then town.
                    text = ow.repairorder.suburb + " | " + ow.repairorder.town;
                }

                return text;
            };

            //comments
            SELTEZAColumnStyle commentsColumn = repairsGrid.addColumn("Comments", 150);
            commentsColumn.fixedWidth = true;
            commentsColumn.DelegateToDisplayString = delegate(ObjectWrapper wrap)
            {
                String text = "";
                RepairJobcardWrapper ow = (RepairJobcardWrapper)wrap.getObject();
                if (ow != null)
                {
                    // Shows repair_comments, not the actual_comments used in the orders grid.
                    text = ow.repairorder.repair_comments;
                }

                return text;
            };

            //builder
            SELTEZAColumnStyle builderColumn = repairsGrid.addColumn("Builder", 150);
            builderColumn.fixedWidth = true;
            // Parses the semicolon-separated builders list the same way as the orders Builder
            // column, skipping parts that are not positive ids and ids missing from Employees.
            builderColumn.DelegateToDisplayString = delegate(ObjectWrapper wrap)
            {
                String text = "";
                RepairJobcardWrapper ow = (RepairJobcardWrapper)wrap.getObject();
                if (ow != null)
                {
                    String[] builders = ow.repairorder.builders.Split(';');
                    foreach (string builder in builders)
                    {
                        int builderId = 0;
                        Int32.TryParse(builder, out builderId);
                        if (builderId > 0)
                        {
                            EmployeeWrapper em = (EmployeeWrapper)RaldeVikCache.getCache().RaldeVikWrapper.Employees[builderId];
                            if (em != null)
                            {
                                text = text + em.employee.employee_name + Environment.NewLine;
                            }
                        }
                    }
                }
                return text;
            };

            SELTEZAColumnStyle startDateColumn = repairsGrid.addColumn("START DATE", 80);
            startDateColumn.fixedWidth = true;
            // repair_start is shown only when completion_date is not null.
            startDateColumn.DelegateToDisplayString = delegate (ObjectWrapper wrap) {
                String text = "";
                RepairJobcardWrapper ow = (RepairJobcardWrapper)wrap.getObject();
                if (ow != null && ow.repairorder.completion_date != null)
                {
                    text += ow.repairorder.repair_start;
                }
                return text;
            };

            SELTEZAColumnStyle completedDateColumn = repairsGrid.addColumn("COMPLETED DATE", 80);
            completedDateColumn.fixedWidth = true;
            // Shows repair_complete, the date that the Complete repair button writes, again only
            // when completion_date is not null.
            completedDateColumn.DelegateToDisplayString = delegate (ObjectWrapper wrap) {
                String text = "";
                RepairJobcardWrapper ow = (RepairJobcardWrapper)wrap.getObject();
                if (ow != null && ow.repairorder.completion_date != null)
                {
                    text += ow.repairorder.repair_complete;
                }
                return text;
            };

            //empty
            SELTEZAColumnStyle endColumn = repairsGrid.addColumn("", 0);
            endColumn.fixedWidth = true;
            endColumn.DelegateToDisplayString = delegate
            {
                return "";
            };
        }

        /// <summary>
        /// After the creation dialog closes, the repairs grid is reloaded from the cached
        /// repairJobcards without calling refresh(), unlike RefreshRepairsGrid.
        /// </summary>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            var createNewRepair = new CreateNewRepair();
            createNewRepair.ShowDialog();

            ArrayList jobcards = new ArrayList(RaldeVikCache.getCache().RaldeVikWrapper.repairJobcards.Values);
            repairsGrid.setObjects(jobcards);
        }

        /// <summary>
        /// Marks the selected repair complete as of today, saves it and reloads the repairs list.
        /// </summary>
        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            var orderWrap = (RepairJobcardWrapper)repairsGrid.getSelectedObject();
            if (orderWrap != null)
            {
                // All three fields are set together: the status column reads complete, and the
                // date column reads repair_complete in yyyy-MM-dd form.
                orderWrap.repairorder.repair_completed = 1;
                orderWrap.repairorder.complete = 1;
                orderWrap.repairorder.repair_complete = DateTime.Now.ToString("yyyy-MM-dd");
                RaldeVikCache.getCache().connect.save(orderWrap.repairorder);
                RefreshRepairsGrid();
            }
        }

        /// <summary>
        /// Reloads the cache, fetches the repair's parent jobcard by jobcard_id and opens it in
        /// repair mode. After the window closes, the repairs grid is reloaded. The orders grid is
        /// rebuilt whether or not a repair was selected.
        /// </summary>
        private void repairsGrid_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            RaldeVikCache.getCache().RaldeVikWrapper.refresh();
            var orderWrap = (RepairJobcardWrapper)repairsGrid.getSelectedObject();
            if (orderWrap != null)
            {
                var jcs = RaldeVikCache.getCache().connect.retrieveAll(new Jobcard(), "WHERE id = " + orderWrap.repairorder.jobcard_id);
                ordersGrid.pop.Hide();
                var orderWindow = new OrderWindow((Jobcard)jcs[0], orderWrap, 1, orderWrap.repairorder, false, 0);
                orderWindow.setOrderForm(this);

                if (orderWrap != null)
                {
                    // A repair marked deleted still opens, after a warning that edits to it will
                    // not show in reports.
                    if (orderWrap.repairorder.deleted == "YES")
                    {
                        MessageBox.Show("This repair was canceled, any edit to this repair will not be reflected on reports");
                    }
                }

                orderWindow.ShowDialog();
                RefreshRepairsGrid();
            }
            refreshGrid();
        }

        /// <summary>
        /// dispatchOrders runs only when a search was active, which puts the normal order set back
        /// in the cache. searchId is then cleared and the repairs grid reloaded.
        /// </summary>
        private void toolStripButton4_Click(object sender, EventArgs e)
        {
            if (searchId)
            {
                RaldeVikCache.getCache().RaldeVikWrapper.dispatchOrders();
            }
            searchId = false;
            toolStripTextBox1.Text = "Order # Surname";
            RefreshRepairsGrid();
        }

        private void toolStripButton3_Click(object sender, EventArgs e)
        {
            repairsGrid.saveExcel(false);
        }

        private void toolStripTextBox1_Click(object sender, EventArgs e)
        {
            toolStripTextBox1.Text = "";
        }

        /// <summary>
        /// Enter searches repairs by id when the text parses to a positive number, otherwise by
        /// text, and then reloads the repairs grid. Example: "45" calls SearchRepairOrder(45, "").
        /// </summary>
        private void toolStripTextBox1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                var id = 0;
                Int32.TryParse(toolStripTextBox1.Text, out id);              
                if (id > 0)
                {
                    searchId = true;
                    RaldeVikCache.getCache().RaldeVikWrapper.SearchRepairOrder(id, "");
                    RefreshRepairsGrid();
                }
                else if (toolStripTextBox1.Text != "")
                {
                    searchId = true;
                    RaldeVikCache.getCache().RaldeVikWrapper.SearchRepairOrder(0, toolStripTextBox1.Text);
                    RefreshRepairsGrid();
                }
            }
        }

        private void toolStripButton5_Click(object sender, EventArgs e)
        {
            // Text that still equals the design-time placeholder is not searched. Any other text
            // follows the same id-or-text rule as pressing Enter.
            if (toolStripTextBox1.Text != "Order#/Surname")
            {
                var id = 0;
                Int32.TryParse(toolStripTextBox1.Text, out id);              
                if (id > 0)
                {
                    searchId = true;
                    RaldeVikCache.getCache().RaldeVikWrapper.SearchRepairOrder(id, "");
                    RefreshRepairsGrid();
                }
                else if (toolStripTextBox1.Text != "")
                {
                    searchId = true;
                    RaldeVikCache.getCache().RaldeVikWrapper.SearchRepairOrder(0, toolStripTextBox1.Text);
                    RefreshRepairsGrid();
                }
            }
        }

        /// <summary>
        /// Unlike the other dialogs, the advanced search window is shown without blocking, so it
        /// can call searchAdvanced while this control stays in use.
        /// </summary>
        private void toolStripButton6_Click(object sender, EventArgs e)
        {
            var advancedSearch = new AdvancedSearch(this);
            advancedSearch.Show();
        }

        /// <summary>
        /// Shows the current list built by the last filter or rebuild, and marks current mode for
        /// the next refreshGrid.
        /// </summary>
        private void btnCurrent_Click(object sender, EventArgs e)
        {
            btnCurrent.BackColor = Color.Gray;
            btnQc.BackColor = Color.LightGray;
            ordersGrid.setObjects(currentJobcards);
        }

        /// <summary>
        /// Shows the QC list and marks QC mode. Bulk completion of every QC jobcard is offered only
        /// when the logged-in employee's name equals one fixed string.
        /// </summary>
        private void btnQc_Click(object sender, EventArgs e)
        {
            btnCurrent.BackColor = Color.LightGray;
            btnQc.BackColor = Color.Gray;
            ordersGrid.setObjects(qcJobcard);

            var user = RaldeVikCache.getCache().employee.employee_name;

            if (user == "Jordan Pike")
            {
                var result = MessageBox.Show("Would you like to complete all QC Jobcards?\n\nThis will take a few minutes", "Complete QC Jobcards?", MessageBoxButtons.YesNo);
                if (result == DialogResult.Yes)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    // The loop goes on over the list it started with, because refreshGrid assigns
                    // new lists instead of changing this one. If refreshGrid were changed to clear
                    // the list in place, the loop would throw InvalidOperationException.
                    foreach (OrderWrapper order in qcJobcard)
                    {
                        ordersGrid.pop.Hide();
                        // Each order gets a window that is never shown. autoComplete runs on it,
                        // and the grid is rebuilt after each order.
                        var orderWindow = new OrderWindow(order.order, order, 0, null, false, 0);
                        orderWindow.setOrderForm(this);
                        orderWindow.autoComplete();
                        refreshGrid();
                    }
                    Cursor.Current = Cursors.Default;
                    // Orders that autoComplete could not complete remain in the QC list for manual
                    // handling.
                    MessageBox.Show("DONE.\n\nRemaining jobcards require attention.");
                }
            }
        }
    }
}
