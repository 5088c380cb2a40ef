using System;

namespace RaldeVik.Objects
{
    /// <summary>
    /// What a builder is owed and paid for one order, or for one extra job of it.
    /// </summary>
    class Builder_Payments
    {
        public int id { get; set; }
        public Int64 created { get; set; }
        public Int64 modified { get; set; }
        public String deleted { get; set; }
        public int order { get; set; }
        public int extra_job { get; set; }
        public double owing { get; set; }
        public double payment { get; set; }
        public double sand { get; set; }
        public double sqm { get; set; }
        public double total_labour { get; set; }
        public String payment_dates { get; set; }
    }
}
