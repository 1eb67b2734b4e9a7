/*
 * Paged filter adding optional install and plugin status integers, where null means no value was
 * given.
 */
namespace QUASATOR.Model.SystemManage.Request
{
    public class PluginHeartbeat : PageBaseModelRequest
    {
        public int? InstallStatus { get; set; }
        public int? PluginStatus { get; set; }
    }
}
