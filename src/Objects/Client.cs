using System;

namespace RaldeVik.Objects
{
    /// <summary>
    /// A client record that leads and orders copy their contact fields from.
    /// </summary>
    class Client
    {
        public int id { get; set; }
        public Int64 created { get; set; }
        public Int64 modified { get; set; }
        public String deleted { get; set; }
        public String title { get; set; }
        public String name { get; set; }
        public String surname { get; set; }
        public String number { get; set; }
        public String street { get; set; }
        public String street_type { get; set; }
        public String complex { get; set; }
        public String address { get; set; }
        public String area { get; set; }
        public String suburb { get; set; }
        public String email { get; set; }
        public String home_type { get; set; }
        public String residential_commercial { get; set; }
        public String telc { get; set; }
        public String telh { get; set; }
        public String telw { get; set; }
        public String vat { get; set; }
    }
}
