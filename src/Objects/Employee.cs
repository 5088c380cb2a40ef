using System;

namespace RaldeVik.Objects
{
    /// <summary>
    /// A member of staff: sales reps, builders and office users. The login matches employee_name and password.
    /// </summary>
    class Employee
    {
        public int id { get; set; }
        public Int64 created { get; set; }
        public Int64 modified { get; set; }
        public String deleted { get; set; }
        public int can_create_leads { get; set; }
        public int can_make_payments { get; set; }
        public int can_untick_payments { get; set; }
        public int can_view_comm { get; set; }
        public int can_view_order_info { get; set; }
        public int can_view_profit { get; set; }
        public String employee_name { get; set; }
        public String employee_role { get; set; }
        public String is_construction { get; set; }
        public String is_over_ride { get; set; }
        public String vat_number { get; set; }
        public String email { get; set; }
        public String password { get; set; }
    }
}
