/*
 * Internal record whose properties match Jobs by name and type, in the same order, from id through
 * fu. It lacks Jobs' allocated_to, labour_paid, labour_amount and excl_vat. Code that copies
 * between the two by name can match every field here, but those four Jobs values have nowhere to
 * go.
 */
using System;

namespace RaldeVik.Objects
{
    class Repair_Jobs
    {
        public int id { get; set; }
        public Int64 created { get; set; }
        public Int64 modified { get; set; }
        public String deleted { get; set; }
        /// <summary>
        /// Same name as Jobs.order, whose comment gives its numbering; this class adds no meaning
        /// of its own.
        /// </summary>
        public int order { get; set; }
        public double discount { get; set; }
        public int stock { get; set; }
        public String stock_code { get; set; }
        public double total_price { get; set; }
        public double rands_labour { get; set; }
        public double rands_brick { get; set; }
        public double rands_wastage_amount_in_rands { get; set; }
        public double rands_cartage { get; set; }
        public double rands_funds { get; set; }
        public double rands_construction { get; set; }
        public double rands_commission { get; set; }
        public double rands_override { get; set; }
        public double rands_profit { get; set; }
        /// <summary>
        /// rands_over sits beside rands_override, but the two are distinct stored values.
        /// </summary>
        public double rands_over { get; set; }
        public int completed { get; set; }
        public int stock_type { get; set; }
        public double squares_sold { get; set; }
        public double squares_to_order { get; set; }
        public double bricks_to_order { get; set; }
        public double quantity { get; set; }
        public double wastage_quantity { get; set; }
        public double stock_to_order_price { get; set; }
        public double petrol_amount { get; set; }
        public double sold_at { get; set; }
        public double actual_comm { get; set; }
        public double actual_override { get; set; }
        public double actual_profit { get; set; }
        public int balanced_to_percent { get; set; }
        public double balanced_to_new_job_price { get; set; }
        public double actual_sold_at { get; set; }
        public int fu { get; set; }
    }
}
