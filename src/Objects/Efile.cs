using System;

namespace RaldeVik.Objects
{
    /// <summary>
    /// A file stored with an order or an employee; type 1 builder payment, 2 sales rep payment, 3 efile, 5 receipt, 10 general advance.
    /// </summary>
    class Efile
    {
        public int id { get; set; }
        public Int64 created { get; set; }
        public Int64 modified { get; set; }
        public String deleted { get; set; }
        public int jobcard { get; set; }
        public int type { get; set; }
        public int employee { get; set; }
        public String file_name { get; set; }
        public String extension { get; set; }
        public String date { get; set; }
        public byte[] file { get; set; }
    }
}
