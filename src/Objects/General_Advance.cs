using System;

namespace RaldeVik.Objects
{
    /// <summary>
    /// An advance paid to an employee; history lists the repayments as "yyyy-MM-dd R<amount>:" entries.
    /// </summary>
    class General_Advance
    {
        public int id { get; set; }
        public Int64 created { get; set; }
        public Int64 modified { get; set; }
        public String deleted { get; set; }
        public int employee { get; set; }
        public double amount { get; set; }
        public double advance_returned { get; set; }
        public String date_paid { get; set; }
        public String history { get; set; }
    }
}
