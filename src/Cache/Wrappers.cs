using MySql.Data.MySqlClient;
using RaldeVik.Objects;
using System;
using System.Collections;
using System.Drawing;

namespace RaldeVik.Cache
{
    /// <summary>
    /// An order with its live jobs (job id to JobsWrapper) and its stock snapshots (job id to
    /// stock_as_is). With jobs null the jobs are taken from the cache's Jobs table.
    /// </summary>
    class OrderWrapper
    {
        /// <summary>
        /// Indexed by Jobcard.seal: 0 none, 1 sealed, 2 seal ordered.
        /// </summary>
        public static Brush[] SEAL_BRUSH = { null, Brushes.SteelBlue, Brushes.LightSkyBlue };
        /// <summary>
        /// 1 commercial, 2 residential.
        /// </summary>
        public static Brush[] RES_COM_BRUSH = { null, Brushes.Orange, Brushes.LightGreen };

        public Jobcard order;
        public Hashtable Jobs = new Hashtable();
        private Hashtable stockAsIs;

        public OrderWrapper(Jobcard order, Hashtable jobs)
        {
            this.order = order;
            if (jobs == null)
                jobs = RaldeVikCache.getCache().RaldeVikWrapper.Jobs;
            foreach (JobsWrapper jw in jobs.Values)
            {
                if (jw.job.order == order.id)
                    Jobs[jw.job.id] = jw;
            }
        }

        /// <summary>
        /// Read from the DB on first use, so snapshots saved before the wrapper was built are in it.
        /// </summary>
        public Hashtable stock
        {
            get
            {
                if (stockAsIs == null)
                {
                    Hashtable table = new Hashtable();
                    if (Jobs.Count > 0)
                    {
                        foreach (stock_as_is sa in RaldeVikCache.getCache().connect.retrieveAll(new stock_as_is(), "WHERE job_id IN (SELECT id FROM `jobs` WHERE deleted = 'no' AND `order` = @order)", new MySqlParameter("@order", order.id)))
                            table[sa.job_id] = sa;
                    }
                    stockAsIs = table;
                }
                return stockAsIs;
            }
        }
    }

    class JobsWrapper
    {
        public Jobs job;

        public JobsWrapper(Jobs job)
        {
            this.job = job;
        }
    }

    class RepairJobsWrapper
    {
        public Repair_Jobs job;

        public RepairJobsWrapper(Repair_Jobs job)
        {
            this.job = job;
        }
    }

    class RepairJobcardWrapper
    {
        public Repair_Jobcard repairorder;

        public RepairJobcardWrapper(Repair_Jobcard repairorder)
        {
            this.repairorder = repairorder;
        }
    }

    class StockWrapper
    {
        public Stock stock;

        public StockWrapper(Stock stock)
        {
            this.stock = stock;
        }
    }

    class StockTypeWrapper
    {
        public Stock_Type stockType;

        public StockTypeWrapper(Stock_Type stockType)
        {
            this.stockType = stockType;
        }
    }

    class EmployeeWrapper
    {
        public Employee employee;

        public EmployeeWrapper(Employee employee)
        {
            this.employee = employee;
        }
    }

    class SupplierWrapper
    {
        public Supplier supplier;

        public SupplierWrapper(Supplier supplier)
        {
            this.supplier = supplier;
        }
    }

    class LabourRateWrapper
    {
        public Labour_Rate labourRate;

        public LabourRateWrapper(Labour_Rate labourRate)
        {
            this.labourRate = labourRate;
        }
    }

    /// <summary>
    /// The status brushes are shared by the orders and repairs grids: 1 nothing due / complete,
    /// 2 all due / open, 3 part paid, 4 cancelled. VO_BRUSH[1] marks an order with a VO.
    /// </summary>
    class LeadsWrapper
    {
        public static Brush[] STAUTS_BRUSH = { null, Brushes.LimeGreen, Brushes.Red, Brushes.Orange, Brushes.Gray };
        public static Brush[] VO_BRUSH = { null, Brushes.Gold };

        public Leads leads;

        public LeadsWrapper(Leads leads)
        {
            this.leads = leads;
        }
    }
}
