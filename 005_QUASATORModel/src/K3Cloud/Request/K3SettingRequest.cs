/*
 * Adds a long ID to what PageBaseModelRequest carries; an unset ID reads 0.
 */
namespace QUASATOR.Model.K3Cloud.Request
{
    public class K3SettingRequest : PageBaseModelRequest
    {
        /// <summary>
        /// ID
        /// </summary>
        public long ID { get; set; }
    }
}
