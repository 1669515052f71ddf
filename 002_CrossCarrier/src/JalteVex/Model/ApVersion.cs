/*
 * Server version report: product version, year and date, build, branch and commit identifiers,
 * database platform, runtime version, plugin list and server identity. New instances are marked as
 * not primary and named "production" unless those fields are set.
 */
using System.Collections.Generic;

namespace CrossCarrier.JalteVex.Model
{
    public class ApVersion
    {

        public string product_version { get; set; }
        public string product_version_year { get; set; }
        public string product_date { get; set; }
        public string build_id { get; set; }
        public string build_branch { get; set; }
        public string commit_id { get; set; }
        public string database_platform { get; set; }
        public string jvm_version { get; set; }
        public List<string> product_plugins { get; set; }
        public bool is_primary_server { get; set; }
        public string server_name { get; set; }

        public ApVersion()
        {
            this.is_primary_server = false;
            this.server_name = "production";
        }
    }
}
