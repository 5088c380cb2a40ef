/*
 * Serializable holder of a single time string; nothing here parses it.
 */
using System;

namespace RaldeVik.Objects
{
    [Serializable()]
    class Last_Refresh
    {
        public String time { get; set; }
    }
}
