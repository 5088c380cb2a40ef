/*
 * Internal record of an amount and a contract value against a jobcard number, with the date and
 * employee held as strings.
 */
using System;

namespace RaldeVik.Objects
{
    class Payments
    {
        public int id { get; set; }
        public Int64 created { get; set; }
        public Int64 modified { get; set; }
        public String deleted { get; set; }
        public int jobcard { get; set; }
        public String date { get; set; }
        public double amount { get; set; }
        public double contract { get; set; }
        public String employee { get; set; }
    }
}
