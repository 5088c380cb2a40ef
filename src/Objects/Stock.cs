/*
 * Serializable catalogue entry for one product. It holds a supplier number, code, name and
 * description strings, brick counts and prices, wastage, and markers for availability, specials
 * and ordering. It also holds residential and commercial rand breakdowns, tiered prices and
 * special commission and profit values. Markers are ints and dates are strings, so no range or
 * format is enforced here. The fields from id to profit_only reappear unchanged in stock_as_is.
 */
using System;

namespace RaldeVik.Objects
{
    /// <summary>
    /// Needed for binary serialization; every property type here is a primitive or a string.
    /// </summary>
    [Serializable()]
    class Stock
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
        /// <summary>
        /// Both brick counts are doubles, so fractional values are accepted.
        /// </summary>
        public double bricks_per_square_metre { get; set; }
        public double price_per_1000_bricks { get; set; }
        public double bricks_in_pallet { get; set; }
        /// <summary>
        /// wastage is an int while rands_wastage_amount_in_rands is a double, and the two are
        /// stored separately.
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
        /// Four price tiers keyed 0, 5, 10 and 15, the same numbers used by Profit's residential,
        /// override and commission tiers.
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
        /// The fields from special_comm to change_name exist only in Stock, not in stock_as_is,
        /// except is_cartage, which both keep.
        /// </summary>
        public double special_comm { get; set; }
        public double special_prof { get; set; }
        public double special_over { get; set; }
        public double special_cons { get; set; }
        public int brick_only_special { get; set; }
        public double brick_special_wastage { get; set; }
        public double brick_special_price { get; set; }
        public String date_changed { get; set; }
        public double rands_override_extra { get; set; }
        public int is_cartage { get; set; }
        public int allocated_to { get; set; }
        public int seal { get; set; }
        public int change_name { get; set; }
    }
}
