/*
 * Internal record with an id, created and modified numbers, a deleted string, a name, and separate
 * rate_res and rate_com values.
 */
using System;

namespace RaldeVik.Objects
{
    class Labour_Rate
    {
        public int id { get; set; }
        public Int64 created { get; set; }
        public Int64 modified { get; set; }
        public String deleted { get; set; }
        public String name { get; set; }
        public double rate_res { get; set; }
        public double rate_com { get; set; }
    }
}
