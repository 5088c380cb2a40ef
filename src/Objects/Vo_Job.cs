/*
 * Holds one job record as public read-write properties with no logic of its own; nothing here
 * checks or computes any value, so callers fill and read every field themselves.
 */
using System;

namespace RaldeVik.Objects
{
    class Vo_Job
    {
        public Int32 id { get; set; }
        public Int64 created { get; set; }
        public Int64 modified { get; set; }
        /// <summary>
        /// deleted is a String while its neighbours created and modified are Int64, so it starts as
        /// null rather than zero.
        /// </summary>
        public String deleted { get; set; }
        public Double price { get; set; }
        public Int32 vo { get; set; }
        public Int32 order { get; set; }
        public Int32 stock { get; set; }
        public String stock_code { get; set; }
        public Double rands_labour { get; set; }
        public Double rands_brick { get; set; }
        public Double rands_cartage { get; set; }
        public Double quantity { get; set; }
        public Int32 converted_fu { get; set; }
        public Double altered { get; set; }
        public Double wastage { get; set; }
        public Double funds { get; set; }
        public Double construction { get; set; }
        public Double comm { get; set; }
        public Double over { get; set; }
        public Double prof { get; set; }
        public Double balanced_to_percent { get; set; }
        public Double balanced_to_new_job_price { get; set; }
        public Int32 extra_stock { get; set; }
        public Double discount { get; set; }
        public Double actual_comm { get; set; }
        public Double actual_override { get; set; }
        public Double actual_profit { get; set; }
        /// <summary>
        /// Four parallel groups follow for price, comm, over and prof, each with the suffixes 0, 5,
        /// 10 and 15; changing one group's set of suffixes needs the same change in the other
        /// three.
        /// </summary>
        public Double price_0 { get; set; }
        public Double price_5 { get; set; }
        public Double price_10 { get; set; }
        public Double price_15 { get; set; }
        public Double comm_0 { get; set; }
        public Double comm_5 { get; set; }
        public Double comm_10 { get; set; }
        public Double comm_15 { get; set; }
        public Double over_0 { get; set; }
        public Double over_5 { get; set; }
        public Double over_10 { get; set; }
        public Double over_15 { get; set; }
        public Double prof_0 { get; set; }
        public Double prof_5 { get; set; }
        public Double prof_10 { get; set; }
        public Double prof_15 { get; set; }
        public Int32 excl_vat { get; set; }

        /// <summary>
        /// The empty constructor leaves every numeric property at zero and both String properties,
        /// deleted and stock_code, at null.
        /// </summary>
        public Vo_Job()
        {
        }
    }
}
