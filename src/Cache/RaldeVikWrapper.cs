using MySql.Data.MySqlClient;
using RaldeVik.Objects;
using RaldeVik.Orders;
using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.Net.Mail;
using System.Reflection;

namespace RaldeVik.Cache
{
    /// <summary>
    /// The in-memory copy of the data the screens read. Every table is a Hashtable keyed by the
    /// row id, so a missing key gives null. The last order query and the last repair query are
    /// remembered: refresh() reloads the reference data and runs both again, so a search stays
    /// until dispatchOrders() returns to the normal lists.
    /// </summary>
    class RaldeVikWrapper
    {
        private const string NORMAL_ORDERS = "WHERE deleted = 'no' AND complete = 0";
        private const string ALL_ORDERS = "WHERE deleted = 'no'";
        private const string ALL_REPAIRS = "";

        public Hashtable Orders = new Hashtable();
        public Hashtable Jobs = new Hashtable();
        public Hashtable repairJobcards = new Hashtable();
        public Hashtable VoJobcards = new Hashtable();
        public Hashtable leads = new Hashtable();
        public Hashtable Employees = new Hashtable();
        public Hashtable Stock = new Hashtable();
        public Hashtable StockTypes = new Hashtable();
        public Hashtable suppliers = new Hashtable();

        public Profit profit = new Profit();
        public double profitNormal = 0;
        public Glob glob = new Glob();
        public String FileLocations = "";
        public String subDirectory = "";
        public String FranchiseName = "";
        public String location = "";
        public LeadType LeadTypeToCache = LeadType.NORMAL;
        public Image logo = Properties.Resources.Logo;
        public Color Colour1 = Color.LightSteelBlue;
        public int alreadyrun = 0;

        private String orderQuery = NORMAL_ORDERS;
        private String repairQuery = ALL_REPAIRS;
        private MySqlParameter[] orderValues = new MySqlParameter[0];
        private MySqlParameter[] repairValues = new MySqlParameter[0];

        public RaldeVikWrapper(Employee emp)
        {
            refresh();
        }

        private MYSQL.MYSQL_connect connect
        {
            get { return RaldeVikCache.getCache().connect; }
        }

        /// <summary>
        /// Reloads the reference data and, once orders have been dispatched, runs the last order
        /// and repair queries again.
        /// </summary>
        public void refresh()
        {
            Hashtable employees = new Hashtable();
            foreach (Employee e in connect.retrieveAll(new Employee(), "WHERE deleted = 'no'"))
                employees[e.id] = new EmployeeWrapper(e);
            Hashtable stock = new Hashtable();
            foreach (Stock s in connect.retrieveAll(new Stock(), "WHERE deleted = 'no'"))
                stock[s.id] = new StockWrapper(s);
            Hashtable stockTypes = new Hashtable();
            foreach (Stock_Type t in connect.retrieveAll(new Stock_Type(), "WHERE deleted = 'no'"))
                stockTypes[t.id] = new StockTypeWrapper(t);
            Hashtable supplierTable = new Hashtable();
            foreach (Supplier s in connect.retrieveAll(new Supplier(), "WHERE deleted = 'no'"))
                supplierTable[s.id] = new SupplierWrapper(s);
            Hashtable leadTable = new Hashtable();
            foreach (Leads l in connect.retrieveAll(new Leads(), "WHERE deleted = 'no'"))
                leadTable[l.id] = new LeadsWrapper(l);
            ArrayList profits = connect.retrieveAll(new Profit(), "WHERE deleted = 'no'");
            ArrayList globs = connect.retrieveAll(new Glob(), "WHERE deleted = 'no'");

            Employees = employees;
            Stock = stock;
            StockTypes = stockTypes;
            suppliers = supplierTable;
            leads = leadTable;
            profit = profits.Count > 0 ? (Profit)profits[0] : new Profit();
            glob = globs.Count > 0 ? (Glob)globs[0] : new Glob();
            FileLocations = glob.file_locations;
            subDirectory = glob.sub_directory;
            FranchiseName = glob.franchise_name;
            location = glob.location;
            LeadType leadType;
            LeadTypeToCache = Enum.TryParse(glob.lead_type, true, out leadType) ? leadType : LeadType.NORMAL;

            if (alreadyrun == 1)
            {
                loadOrders();
                loadRepairs();
            }
        }

        /// <summary>
        /// Back to the normal lists: live orders that are not complete, and every repair.
        /// </summary>
        public void dispatchOrders()
        {
            orderQuery = NORMAL_ORDERS;
            repairQuery = ALL_REPAIRS;
            orderValues = new MySqlParameter[0];
            repairValues = new MySqlParameter[0];
            loadOrders();
            loadRepairs();
            alreadyrun = 1;
        }

        /// <summary>
        /// Like dispatchOrders, but completed orders are kept.
        /// </summary>
        public void dispatchOrdersAll()
        {
            orderQuery = ALL_ORDERS;
            orderValues = new MySqlParameter[0];
            loadOrders();
            alreadyrun = 1;
        }

        /// <summary>
        /// By number when id is above 0, otherwise by part of the surname. Completed and cancelled
        /// orders are found too.
        /// </summary>
        public void SearchOrder(int id, String surname)
        {
            orderQuery = id > 0 ? "WHERE id = @value" : "WHERE surname LIKE @value";
            orderValues = new[] { new MySqlParameter("@value", id > 0 ? (object)id : "%" + surname + "%") };
            loadOrders();
        }

        /// <summary>
        /// Live orders created from one yyyy-MM-dd date to another, both included; completed ones
        /// only when completed is 1.
        /// </summary>
        public void SearchOrderDates(String from, String to, int completed)
        {
            orderQuery = "WHERE deleted = 'no' AND date_created >= @from AND date_created <= @to";
            orderValues = new[] { new MySqlParameter("@from", from), new MySqlParameter("@to", to) };
            if (completed != 1)
                orderQuery = orderQuery + " AND complete = 0";
            loadOrders();
        }

        /// <summary>
        /// column is a Jobcard field name; its value must contain text.
        /// </summary>
        public void searchOrderAdvacned(String column, String text)
        {
            PropertyInfo property = typeof(Jobcard).GetProperty(column);
            orderQuery = property == null ? "WHERE id = 0" : "WHERE `" + property.Name + "` LIKE @value";
            orderValues = new[] { new MySqlParameter("@value", "%" + text + "%") };
            loadOrders();
        }

        /// <summary>
        /// By repair number when id is above 0, otherwise by part of the surname.
        /// </summary>
        public void SearchRepairOrder(int id, String surname)
        {
            repairQuery = id > 0 ? "WHERE id = @value" : "WHERE surname LIKE @value";
            repairValues = new[] { new MySqlParameter("@value", id > 0 ? (object)id : "%" + surname + "%") };
            loadRepairs();
        }

        private void loadOrders()
        {
            ArrayList cards = connect.retrieveAll(new Jobcard(), orderQuery, orderValues);
            Hashtable jobs = new Hashtable();
            if (cards.Count > 0)
            {
                foreach (Jobs job in connect.retrieveAll(new Jobs(), "WHERE deleted = 'no' AND `order` IN (SELECT id FROM `jobcard` " + orderQuery + ")", orderValues))
                    jobs[job.id] = new JobsWrapper(job);
            }
            Hashtable orders = new Hashtable();
            foreach (Jobcard card in cards)
                orders[card.id] = new OrderWrapper(card, jobs);
            Hashtable vos = new Hashtable();
            foreach (Jobcard vo in connect.retrieveAll(new Jobcard(), "WHERE deleted = 'no' AND is_vo = 1 AND vo_jobcard > 0"))
                vos[vo.vo_jobcard] = vo;

            Jobs = jobs;
            Orders = orders;
            VoJobcards = vos;
        }

        private void loadRepairs()
        {
            Hashtable repairs = new Hashtable();
            foreach (Repair_Jobcard repair in connect.retrieveAll(new Repair_Jobcard(), repairQuery, repairValues))
                repairs[repair.id] = new RepairJobcardWrapper(repair);
            repairJobcards = repairs;
        }

        /// <summary>
        /// The amount rounded to cents, away from zero on a half cent, as plain "0.00" text. The
        /// text is rounded as a decimal so that "1.005" gives "1.01"; NaN and infinity stay as
        /// they are; an empty text is "0.00".
        /// </summary>
        public String returnPriceInRands(String amount)
        {
            if (amount == "")
                return "0.00";
            decimal value;
            if (decimal.TryParse(amount, NumberStyles.Float, CultureInfo.CurrentCulture, out value))
                return Math.Round(value, 2, MidpointRounding.AwayFromZero).ToString("0.00");
            return Math.Round(Convert.ToDouble(amount), 2, MidpointRounding.AwayFromZero).ToString("0.00");
        }

        /// <summary>
        /// 14 for orders created before 1 April 2018, otherwise (and with no order) 15.
        /// </summary>
        public double returnVAT(Jobcard order)
        {
            if (order != null)
            {
                if (!String.IsNullOrEmpty(order.date_created))
                {
                    if (String.CompareOrdinal(order.date_created, "2018-04-01") < 0)
                        return 14;
                }
                else if (order.created > 0 && order.created < 20180401000000)
                {
                    return 14;
                }
            }
            return 15;
        }

        /// <summary>
        /// A new snapshot (id 0) of the stock item with the current Profit rates.
        /// </summary>
        public stock_as_is returnstockasis(Stock stock)
        {
            stock_as_is sa = new stock_as_is();
            copy(stock, sa);
            copy(profit, sa);
            sa.id = 0;
            sa.created = 0;
            sa.modified = 0;
            sa.deleted = "no";
            return sa;
        }

        /// <summary>
        /// Copies every property of from into the property of to with the same name and type.
        /// </summary>
        public static void copy(object from, object to)
        {
            foreach (PropertyInfo source in from.GetType().GetProperties())
            {
                PropertyInfo target = to.GetType().GetProperty(source.Name);
                if (target != null && target.CanWrite && target.PropertyType == source.PropertyType)
                    target.SetValue(to, source.GetValue(from, null), null);
            }
        }

        public bool isNumeric(String val, NumberStyles numberStyle)
        {
            double result;
            return double.TryParse(val, numberStyle, CultureInfo.CurrentCulture, out result);
        }

        /// <summary>
        /// "NONE" stands for no address.
        /// </summary>
        public bool IsValidEmail(String email)
        {
            if (email == "NONE")
                return true;
            try
            {
                MailAddress address = new MailAddress(email);
                return address.Address == email;
            }
            catch
            {
                return false;
            }
        }

        private object[] employeesCB(String role)
        {
            ArrayList list = new ArrayList();
            foreach (EmployeeWrapper ew in Employees.Values)
            {
                if (role == null || ew.employee.employee_role == role)
                    list.Add(ew.employee);
            }
            list.Sort(new EmployeeByName());
            object[] items = new object[list.Count];
            for (int i = 0; i < list.Count; i++)
            {
                Employee e = (Employee)list[i];
                items[i] = new ComboBoxItem(e.id, (object)e, e.employee_name);
            }
            return items;
        }

        private class EmployeeByName : IComparer
        {
            public int Compare(object x, object y)
            {
                return String.Compare(((Employee)x).employee_name, ((Employee)y).employee_name, StringComparison.CurrentCultureIgnoreCase);
            }
        }

        public object[] getAllEmployeesCB()
        {
            return employeesCB(null);
        }

        public object[] getBuilderEmployeesCB()
        {
            return employeesCB("Builder");
        }

        public object[] getSalesRepEmployeesCB()
        {
            return employeesCB("Sales Rep");
        }

        public object[] getHearAboutUsCB()
        {
            ArrayList list = new ArrayList();
            foreach (Hear_about_us h in connect.retrieveAll(new Hear_about_us(), "WHERE deleted = 'no' AND id > 0"))
                list.Add(new ComboBoxItem(h.id, (object)h, h.name));
            return list.ToArray();
        }

        public object[] getAreasCB()
        {
            ArrayList list = new ArrayList();
            foreach (Area a in connect.retrieveAll(new Area(), "ORDER BY name"))
                list.Add(new ComboBoxItem(a.id, (object)a, a.name));
            return list.ToArray();
        }

        public object[] getSuburbsCB(int area)
        {
            ArrayList list = new ArrayList();
            foreach (Suburb s in connect.retrieveAll(new Suburb(), "WHERE area = @area ORDER BY name", new MySqlParameter("@area", area)))
                list.Add(new ComboBoxItem(s.code, (object)s, s.name));
            return list.ToArray();
        }

        /// <summary>
        /// Suppliers of extra stock: supplier_id 1 or a code starting with "EXT".
        /// </summary>
        public object[] getExtraSuppliersCB()
        {
            ArrayList list = new ArrayList();
            foreach (SupplierWrapper sw in suppliers.Values)
            {
                if (sw.supplier.supplier_id == 1 || sw.supplier.supplier_code.StartsWith("EXT"))
                    list.Add(new ComboBoxItem(sw.supplier.id, (object)sw.supplier, sw.supplier.supplier_name));
            }
            return list.ToArray();
        }

        public object[] getLabourRatesCB()
        {
            ArrayList list = new ArrayList();
            foreach (Labour_Rate rate in connect.retrieveAll(new Labour_Rate(), "WHERE deleted = 'no'"))
                list.Add(new ComboBoxItem(rate.id, (object)new LabourRateWrapper(rate), rate.name));
            return list.ToArray();
        }
    }
}
