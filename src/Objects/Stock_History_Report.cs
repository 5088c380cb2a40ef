/*
 * Internal row that combines a client and sales rep name with price, contract and outstanding
 * amounts and an id.
 */
using System;

namespace RaldeVik.Objects
{
    class Stock_History_Report
    {
        public String client { get; set; }
        public double price { get; set; }
        public int id { get; set; }
        public double contract { get; set; }
        public double outstanding { get; set; }
        public String sales_rep { get; set; }
    }
}
