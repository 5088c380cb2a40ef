/*
 * Internal payment record in which amount and advanced are strings, unlike the double in
 * Payments.amount, so arithmetic needs them parsed first.
 */
using System;

namespace RaldeVik.Objects
{
    class Sales_Rep_Payments
    {
        public int id { get; set; }
        public Int64 created { get; set; }
        public Int64 modified { get; set; }
        public String deleted { get; set; }
        public int sr_id { get; set; }
        public String date_paid { get; set; }
        public String amount { get; set; }
        public int jobcard { get; set; }
        public String advanced { get; set; }
    }
}
