/*
 * Internal record of a load against a jobcard, with price and price_inc_vat stored separately,
 * plus a printed marker and a supplier number.
 */
using System;

namespace RaldeVik.Objects
{
    class Sand
    {
        public int id { get; set; }
        public Int64 created { get; set; }
        public Int64 modified { get; set; }
        public String deleted { get; set; }
        public int jobcard { get; set; }
        public double price { get; set; }
        public double price_inc_vat { get; set; }
        public double load { get; set; }
        public int printed { get; set; }
        public int supplier { get; set; }
    }
}
