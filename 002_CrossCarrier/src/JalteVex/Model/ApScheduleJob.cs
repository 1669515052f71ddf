/*
 * Scheduled job record with creation and update times, major and minor status, owning schedule,
 * effective user, traversal session, algorithm id and sequence. New instances get type
 * "schedulejob" and priority 5; every other field keeps its language default.
 */
using System;

namespace CrossCarrier.JalteVex.Model
{
    public class ApScheduleJob
    {
        public string type { get; set; }
        public DateTime date_created { get; set; }
        public DateTime last_updated { get; set; }
        public string major_status { get; set; }
        public string minor_status { get; set; }
        public long owning_schedule_id { get; set; }
        public long effective_user_id { get; set; }

        public string traversal_session_id { get; set; }
        public int priority { get; set; }
        public string algorithm_ap_id { get; set; }
        public long sequence { get; set; }


        public ApScheduleJob()
        {
            this.type = "schedulejob";
            this.priority = 5;
        }
    }
}
