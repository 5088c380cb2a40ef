/*
 * Internal record that joins Stock's fields from id to profit_only with a job_id and every Profit
 * rate field after deleted, followed by is_cartage. Property names and types match those classes
 * exactly, so code that fills it by name can copy from either one without renaming. Stock's fields
 * from special_comm to change_name have no place here.
 */
using System;

namespace RaldeVik.Objects
{
    class stock_as_is
    {
        public int id { get; set; }
        public Int64 created { get; set; }
        public Int64 modified { get; set; }
        public String deleted { get; set; }
        public int supplier { get; set; }
        public String stock_code { get; set; }
        public String type { get; set; }
        public String colour { get; set; }
        public String size { get; set; }
        public String comments { get; set; }
        public double bricks_per_square_metre { get; set; }
        public double price_per_1000_bricks { get; set; }
        public double bricks_in_pallet { get; set; }
        /// <summary>
        /// wastage is an int here, as in Stock, so a fractional wastage value cannot be held.
        /// </summary>
        public int wastage { get; set; }
        public String brick_price_type { get; set; }
        public int stock_type { get; set; }
        public int labour_rate_type { get; set; }
        public String brick_type { get; set; }
        public int special { get; set; }
        public int unavailable { get; set; }
        public int print_on_list { get; set; }
        public int can_place_order { get; set; }
        public int discontinued { get; set; }
        public String with_effect_from { get; set; }
        public String special_expires { get; set; }
        public double rands_labour { get; set; }
        public double rands_brick { get; set; }
        public double rands_wastage_amount_in_rands { get; set; }
        public double rands_cartage { get; set; }
        public String last_updated { get; set; }
        public double commercial_rands_labour { get; set; }
        public double commercial_rands_cartage { get; set; }
        public String name { get; set; }
        public double profit { get; set; }
        /// <summary>
        /// These price_at_ tiers share their suffix numbers with the percent tiers below; nothing
        /// in the class links them.
        /// </summary>
        public double price_at_0 { get; set; }
        public double price_at_5 { get; set; }
        public double price_at_10 { get; set; }
        public double price_at_15 { get; set; }
        public double comm_price { get; set; }
        public int automatic { get; set; }
        public double extra_commission { get; set; }
        public int petrol { get; set; }
        public int cartage_stock { get; set; }
        public int rubble { get; set; }
        public int profit_only { get; set; }
        /// <summary>
        /// job_id is the only field found in neither Stock nor Profit; a new instance holds 0 here
        /// until it is set.
        /// </summary>
        public int job_id { get; set; }
        /// <summary>
        /// Profit-named block: the residential, override and commission values each come in four
        /// tiers, zero, five, ten and fifteen, while the commercial side has one value of each
        /// kind.
        /// </summary>
        public double commercial_rands_per_m2 { get; set; }
        public double residential_percent_zero { get; set; }
        public double residential_percent_five { get; set; }
        public double residential_percent_ten { get; set; }
        public double residential_percent_fifteen { get; set; }
        public double funds { get; set; }
        public double construction { get; set; }
        public double commercial_funds { get; set; }
        public double commercial_construction { get; set; }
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
        /// <summary>
        /// Also present in Stock, after the special_ fields, so it carries over when copying from
        /// Stock even though those fields do not.
        /// </summary>
        public int is_cartage { get; set; }
    }
}
