/*
 * Public, serializable record for one lead. It holds who loaded the lead and who it is allocated
 * to, appointment and follow-up dates, sold and complete markers, and the customer's name, address
 * and contact details. Every field is an auto-property, so a new instance starts with null strings
 * and zero numbers. The address and contact fields reappear with the same names in Repair_Jobcard.
 */
using System;

namespace RaldeVik.Objects
{
    /// <summary>
    /// Needed for binary serialization; every property here is a primitive or a string, so the
    /// whole object can be serialized.
    /// </summary>
    [Serializable()]
    public class Leads
    {
        public int id { get; set; }
        public Int64 created { get; set; }
        public Int64 modified { get; set; }
        public String deleted { get; set; }
        public String area_to_pave { get; set; }
        public int location { get; set; }
        public String loaded_by { get; set; }
        public String loaded_date { get; set; }
        public String lead_type { get; set; }
        public String allocated_to { get; set; }
        /// <summary>
        /// Kept beside the allocated_to string; nothing in this class keeps the two in step.
        /// </summary>
        public int allocated_to_employee_id { get; set; }
        public String appointment_date { get; set; }
        public String follow_up_date { get; set; }
        public int sold { get; set; }
        public int complete { get; set; }
        public String comment { get; set; }
        public String title { get; set; }
        public String first_names { get; set; }
        public String surname { get; set; }
        public String street_number { get; set; }
        public String street_name { get; set; }
        public String street_type { get; set; }
        public String complex_name { get; set; }
        public String suburb { get; set; }
        public String town { get; set; }
        public String home_type { get; set; }
        public String home_tel { get; set; }
        public String work_tel { get; set; }
        public String cell_tel { get; set; }
        public String vat_number { get; set; }
        public String address { get; set; }
        public String lead_source { get; set; }
        public String email_address { get; set; }
        public String residential_or_commercial { get; set; }
        public int hear_about_us { get; set; }
        public int client { get; set; }
        public int non_lead { get; set; }
        public int is_company { get; set; }
        public String company_name { get; set; }
    }
}
