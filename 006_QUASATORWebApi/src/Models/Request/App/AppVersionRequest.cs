/*
 * Carries the platform and version string that an app client sends for a version request.
 */
using QUASATOR.Model.Enum.App;
using System.ComponentModel.DataAnnotations;

namespace QUASATOR.WebApi.Models.Request.App
{
    public class AppVersionRequest
    {
        [Required(ErrorMessage = "平台类型不能为空!")]
        public PlatformTypeEnum Platform { get; set; } 
        public string VersionNumber { get; set; } 
    }
}
