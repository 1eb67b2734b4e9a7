/*
 * Records one user behavior event: log type, URL, module, company, user, visit time as a string,
 * application type, action, event name and domain.
 */
using System;
using QUASATOR.Model.Enum;

namespace QUASATOR.Model.SystemUserBehavior
{
    public class SystemUserBehaviorInfo
    {
        /// <summary>
        /// Each new instance gets a fresh GUID in "N" format, 32 hex digits with no hyphens, so
        /// callers need not assign IDs.
        /// </summary>
        public string ID { get; set; } = Guid.NewGuid().ToString("N");

        public LogTypeEnum LogType { get; set; }

        public string Url { get; set; }

        public string ModuName { get; set; }

        public string CompanyId { get; set; }

        public string UserId { get; set; }

        public string VisitDateTime { get; set; }

        public ApplicationEnum ApplicationType { get; set; }

        public string Action { get; set; }

        /// <summary>
        /// Defaults to local DateTime.Now when the object is constructed, not when it is saved.
        /// </summary>
        public DateTime CreateTime { get; set; } = DateTime.Now;

        public string EventName { get; set; }

        public string DominName { get; set; }
    }
}
