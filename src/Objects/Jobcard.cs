/*
 * Holds one order as a flat set of auto-properties with no logic, validation or calculation, so
 * each value is exactly what the code that fills it assigns. Counts and markers such as complete
 * or funds_paid are int. Money, metres and percentages are mostly double. Dates, names, phone
 * numbers and addresses are String. The Serializable attribute lets .NET serializers that require
 * it accept the object, and every public property goes along with it.
 */
using System;

namespace RaldeVik.Objects
{
    /// <summary>
    /// One order (jobcard). Table is called jobcard; Repair_Jobcard repeats most of these names.
    /// </summary>
    [Serializable()]
    class Jobcard
    {
        /// <summary>
        /// Starts at 0 on a new object. Nothing in this class assigns or checks it.
        /// </summary>
        public int id { get; set; }
        /// <summary>
        /// created and modified are 64-bit integers, so they hold values beyond the int range that
        /// id uses.
        /// </summary>
        public Int64 created { get; set; }
        public Int64 modified { get; set; }
        /// <summary>
        /// Unlike created and modified, deleted is a String, so on a new object it is null rather
        /// than zero.
        /// </summary>
        public String deleted { get; set; }
        /// <summary>
        /// Sits beside the text property allocated_to. Setting one leaves the other unchanged, so
        /// whatever fills this object must keep them in step.
        /// </summary>
        public int allocated_to_employee_id { get; set; }
        public int builder_invoiced { get; set; }
        public int client { get; set; }
        public int complete { get; set; }
        public int construction_allocated_to { get; set; }
        public int construction_paid { get; set; }
        public int credit_note { get; set; }
        public int extra_approved { get; set; }
        public int funds_paid { get; set; }
        public int has_grass { get; set; }
        public int is_company { get; set; }
        public int is_vo { get; set; }
        public int lead { get; set; }
        public int manual_fu { get; set; }
        public int new_order { get; set; }
        public int override_paid { get; set; }
        /// <summary>
        /// override_paid_percent and override_percent are int, so assigning a fractional percentage
        /// such as 7.5 to them needs an explicit cast that truncates it to 7.
        /// </summary>
        public int override_paid_percent { get; set; }
        public int override_percent { get; set; }
        public int petrol_paid { get; set; }
        public int repair_jobcard { get; set; }
        public int sales_rep_invoiced { get; set; }
        public int salesrepid { get; set; }
        public int seal { get; set; }
        public int sign_off_apporved { get; set; }
        public int vo_jobcard { get; set; }
        /// <summary>
        /// The only float in the class. Assigning a double to it needs an explicit cast, and it
        /// keeps roughly seven significant digits, so 1234567.89 comes back as 1234568.
        /// </summary>
        public float balanced_remaining { get; set; }
        public double actual_metres { get; set; }
        public double advanced { get; set; }
        public double amount_outstanding { get; set; }
        public double approved_extra_amount { get; set; }
        public double cartage_profit { get; set; }
        public double company_metres { get; set; }
        public double contract_price { get; set; }
        public double credit_amount { get; set; }
        public double deposit { get; set; }
        public double difference_metres { get; set; }
        public double discount { get; set; }
        public double est_actual_deposit { get; set; }
        public double est_actual_final_payment { get; set; }
        public double est_completion_final_payment { get; set; }
        public double est_start_deposit { get; set; }
        public double extra_brick_added { get; set; }
        public double extra_cartage { get; set; }
        public double extra_com { get; set; }
        public double extra_total { get; set; }
        public double fu_amount { get; set; }
        public double over_quote_com { get; set; }
        /// <summary>
        /// overide_percent is a separate double, apart from the int override_percent. Writing one
        /// never updates the other.
        /// </summary>
        public double overide_percent { get; set; }
        public double override_amount { get; set; }
        public double override_paid_amount { get; set; }
        public double paving_com { get; set; }
        public double paving_total { get; set; }
        public double payment_due { get; set; }
        public double payment_made { get; set; }
        public double profit { get; set; }
        public double sale_price { get; set; }
        public double salvage_metres { get; set; }
        public double tbo { get; set; }
        public double tbo_prof { get; set; }
        public double total_com { get; set; }
        public double total_construction { get; set; }
        public double total_deductions { get; set; }
        public double total_fu { get; set; }
        public double total_funds { get; set; }
        public double vat { get; set; }
        public double vo_price { get; set; }
        public double vo_quantity { get; set; }
        public String actual_comments { get; set; }
        public String address { get; set; }
        /// <summary>
        /// Every date in this class is plain text, so no format or range is enforced here.
        /// Comparing two dates as strings orders them by characters, not by time.
        /// </summary>
        public String advanced_date { get; set; }
        public String allocated_to { get; set; }
        public String approval_date { get; set; }
        public String area_m_to_pave { get; set; }
        public String area_to_pave { get; set; }
        public String bricks_on_site_date { get; set; }
        public String builder_paid_date { get; set; }
        public String builders { get; set; }
        public String cash_flow_comments { get; set; }
        public String cell_tel { get; set; }
        public String comment { get; set; }
        public String company_name { get; set; }
        public String completion_date { get; set; }
        public String complex_name { get; set; }
        public String contract_date { get; set; }
        public String credit_note_comment { get; set; }
        /// <summary>
        /// The only property with an initializer. A new Jobcard has date_created set to "" while
        /// every other String property starts as null, so callers testing for a missing value must
        /// handle both cases.
        /// </summary>
        public String date_created { get; set; } = "";
        public String due_date { get; set; }
        public String email_address { get; set; }
        public String est_completion_date { get; set; }
        public String est_start_date { get; set; }
        public String first_names { get; set; }
        public String guarantee_from_date { get; set; }
        public String guarantee_to_date { get; set; }
        public String home_tel { get; set; }
        public String home_type { get; set; }
        /// <summary>
        /// Held as free text, unlike the int id fields, so nothing here ties it to a particular
        /// lead source record.
        /// </summary>
        public String lead_source { get; set; }
        public String loaded_by { get; set; }
        public String override_paid_date { get; set; }
        public String pending_until_date { get; set; }
        public String petrol_paid_date { get; set; }
        public String residential_or_commercial { get; set; }
        public String sales_rep_paid_date { get; set; }
        public String starting_date { get; set; }
        public String street_name { get; set; }
        public String street_number { get; set; }
        public String street_type { get; set; }
        public String suburb { get; set; }
        public String surname { get; set; }
        public String title { get; set; }
        public String town { get; set; }
        public String vat_number { get; set; }
        public String work_tel { get; set; }
    }
}
