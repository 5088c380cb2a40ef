/*
 * Internal name record with an id, created and modified numbers, and a deleted string.
 */
using System;

namespace RaldeVik.Objects
{
    class Stock_Type
    {
        public int id { get; set; }
        public Int64 created { get; set; }
        public Int64 modified { get; set; }
        public String deleted { get; set; }
        public String name { get; set; }
    }
}
