using System;
using System.Linq;

namespace RaldeVik.Objects
{
    /// <summary>
    /// Marked serializable, so every auto-property's backing field is part of the serialized form.
    /// Renaming or retyping a property can stop data saved earlier from loading back.
    /// </summary>
    [Serializable()]
    class Jobs
    {
        public int id { get; set; }
        public Int64 created { get; set; }
        public Int64 modified { get; set; }
        public String deleted { get; set; }
        /// <summary>
        /// This is the id of the jobcard that this job is attached to, if 0 is on jobcard 1, if this number is 8 it lives on jobcard 8
        /// </summary>
        public int order { get; set; }
        /// <summary>
        /// A plain double. Nothing in this class ties it to a percent or a rand amount.
        /// </summary>
        public double discount { get; set; }
        /// <summary>
        /// This is the id of the stock that this job is based on, Table is called stock_as_is
        /// </summary>
        public int stock { get; set; }
        /// <summary>
        /// You may think this is a code but it is not it is the stock/product's name ie. 60mm Humbden
        /// </summary>
        public String stock_code { get; set; }
        /// <summary>
        /// This is the total price of the job or the original quote price ie. 80 m2 @ 108/m = R8640,00 
        /// </summary>
        public double total_price { get; set; }
        /// <summary>
        /// The rands_ fields are separate doubles. This class never checks that they add up to
        /// total_price, so any code that needs them to agree has to recompute or check it.
        /// </summary>
        public double rands_labour { get; set; }
        public double rands_brick { get; set; }
        public double rands_wastage_amount_in_rands { get; set; }
        public double rands_cartage { get; set; }
        public double rands_funds { get; set; }
        public double rands_construction { get; set; }
        public double rands_commission { get; set; }
        public double rands_override { get; set; }
        public double rands_profit { get; set; }
        public double rands_over { get; set; }
        public int completed { get; set; }
        /// <summary>
        /// This is the stock type of the job, Table is called stock_type
        /// </summary>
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
        /// <summary>
        /// Stored as an int while balanced_to_new_job_price is a double. Fractional percentages
        /// cannot be held here.
        /// </summary>
        public int balanced_to_percent { get; set; }
        public double balanced_to_new_job_price { get; set; }
        public double actual_sold_at { get; set; }
        /// <summary>
        /// This is the id of the stock used on this job to subtract that stock's squares / bricks from the quantity on order for the designated job,
        /// </summary>
        public int fu { get; set; }
        /// <summary>
        /// This is the employee_id of the employee the job is allocated to
        /// </summary>
        public int allocated_to { get; set; }
        public int labour_paid { get; set; }
        public double labour_amount { get; set; }
        /// <summary>
        /// Like the other int flags here, any non-zero value is representable. Nothing in this
        /// class limits it to 0 or 1.
        /// </summary>
        public int excl_vat { get; set; }

    }
}
