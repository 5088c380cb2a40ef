/*
 * Internal set of rate values. Funds, construction, override and commission figures each come as
 * residential values in four tiers, named zero, five, ten and fifteen, plus separate commercial
 * values. The nineteen fields after deleted reappear in stock_as_is with the same names, types and
 * order.
 */
using System;

namespace RaldeVik.Objects
{
    class Profit
    {
        public int id { get; set; }
        public Int64 created { get; set; }
        public Int64 modified { get; set; }
        public String deleted { get; set; }
        public double commercial_rands_per_m2 { get; set; }
        public double residential_percent_zero { get; set; }
        public double residential_percent_five { get; set; }
        public double residential_percent_ten { get; set; }
        public double residential_percent_fifteen { get; set; }
        public double funds { get; set; }
        public double construction { get; set; }
        public double commercial_funds { get; set; }
        public double commercial_construction { get; set; }
        /// <summary>
        /// The tier suffixes here match the numbers on Stock's price_at_0, _5, _10 and _15 fields;
        /// nothing in the class links them.
        /// </summary>
        public double over_ride_percent_zero { get; set; }
        public double over_ride_percent_five { get; set; }
        public double over_ride_percent_ten { get; set; }
        public double over_ride_percent_fifteen { get; set; }
        public double over_ride_commercial { get; set; }
        public double commercial_comm { get; set; }
        public double comm_percent_zero { get; set; }
        public double comm_percent_five { get; set; }
        public double comm_percent_ten { get; set; }
        public double comm_percent_fifteen { get; set; }
    }
}
