/*
 * Keeps one lazily created shared instance holding a database connection object, an employee and a
 * wrapper built for that employee. Callers get it through getCache, then call initialize, before
 * which employee and RaldeVikWrapper are null.
 */
using RaldeVik.Objects;
using RaldeVik.ReportsCrystal;
using System;

namespace RaldeVik.Cache
{
    class RaldeVikCache
    {

        private static RaldeVikCache cache;
        public RaldeVik.MYSQL.MYSQL_connect connect = new RaldeVik.MYSQL.MYSQL_connect();
        public RaldeVik.Objects.Employee employee;
        public RaldeVikWrapper RaldeVikWrapper;
        public string ver = "Version 1.1.0.1";
        public string CopmpanyName ="IxmeRa";


        public static RaldeVikCache getCache()
        {
            if (cache == null)
                cache = new RaldeVikCache();
            return cache;
        }

        private RaldeVikCache()
        {

        }

        public void initialize(Employee emp)
        {
            
                this.RaldeVikWrapper = new RaldeVikWrapper(emp);
                // employee is set only after dispatchOrders returns, so meanwhile the cache still
                // holds the previous employee (null on the first call).
                this.RaldeVikWrapper.dispatchOrders();
                this.employee = emp;
            
        }
    }
}
