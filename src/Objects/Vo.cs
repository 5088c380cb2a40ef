/*
 * Public record of a contract price against a jobcard number, with the usual id, timestamps and
 * deleted string.
 */
using System;

namespace RaldeVik.Objects
{
    public class Vo
    {
        public int id { get; set; }
        public Int64 created { get; set; }
        public Int64 modified { get; set; }
        public String deleted { get; set; }
        public int jobcard { get; set; }
        public double contract_price { get; set; }
    }
}
