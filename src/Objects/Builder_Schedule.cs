using System;

namespace RaldeVik.Objects
{
    /// <summary>
    /// The day a builder starts on an order.
    /// </summary>
    class Builder_Schedule
    {
        public int id { get; set; }
        public Int64 created { get; set; }
        public Int64 modified { get; set; }
        public String deleted { get; set; }
        public int builder_id { get; set; }
        public int order_id { get; set; }
        public String start_time { get; set; }
    }
}
