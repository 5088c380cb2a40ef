/*
 * Serializable supplier record with code, name, address, two contact strings, a contact name and
 * two email strings.
 */
using System;

namespace RaldeVik.Objects
{
    [Serializable()]
    class Supplier
    {
        public int id { get; set; }
        public Int64 created { get; set; }
        public Int64 modified { get; set; }
        public String deleted { get; set; }
        public String supplier_code { get; set; }
        public String supplier_name { get; set; }
        /// <summary>
        /// Separate from id; nothing here ties the two numbers together.
        /// </summary>
        public int supplier_id { get; set; }
        public String address { get; set; }
        public String email { get; set; }
        public String contact1 { get; set; }
        public String contact2 { get; set; }
        public String contact_name { get; set; }
        public String email2 { get; set; }
        public int specials { get; set; }
    }
}
