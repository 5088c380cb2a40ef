using System;

namespace RaldeVik.Objects
{
    /// <summary>
    /// The one settings row of this installation. file_locations must end with a backslash;
    /// sub_directory has none at either end. lead_type holds the LeadType name.
    /// </summary>
    class Glob
    {
        public int id { get; set; }
        public Int64 created { get; set; }
        public Int64 modified { get; set; }
        public String deleted { get; set; }
        public String region { get; set; }
        public int use_builder_schedule { get; set; }
        public String franchise_name { get; set; }
        public String location { get; set; }
        public String file_locations { get; set; }
        public String sub_directory { get; set; }
        public String lead_type { get; set; }
        public String admin_password { get; set; }
    }
}
