using System;

namespace RaldeVik.Objects
{
    /// <summary>
    /// A credit note given on an order (jobcard). The order keeps its id in credit_note and copies
    /// amount and note into credit_amount and credit_note_comment.
    /// </summary>
    class Credit_Note
    {
        public int id { get; set; }
        public Int64 created { get; set; }
        public Int64 modified { get; set; }
        public String deleted { get; set; }
        public int jobcard { get; set; }
        public double amount { get; set; }
        public String note { get; set; }
    }
}
