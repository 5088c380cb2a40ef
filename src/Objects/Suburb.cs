/*
 * Internal record of a name with two integer values, area and code.
 */
using System;

namespace RaldeVik.Objects
{
    class Suburb
    {
        public String name { get; set; }
        public int area { get; set; }
        public int code { get; set; }
    }
}
