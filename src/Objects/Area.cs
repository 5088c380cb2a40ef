using System;

namespace RaldeVik.Objects
{
    /// <summary>
    /// An area; Suburb.area holds its id.
    /// </summary>
    class Area
    {
        public int id { get; set; }
        public String name { get; set; }
    }
}
