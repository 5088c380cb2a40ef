using System;

namespace RaldeVik.Objects
{
    /// <summary>
    /// A lead source ("how did you hear about us").
    /// </summary>
    class Hear_about_us
    {
        public int id { get; set; }
        public Int64 created { get; set; }
        public Int64 modified { get; set; }
        public String deleted { get; set; }
        public String name { get; set; }
    }
}
