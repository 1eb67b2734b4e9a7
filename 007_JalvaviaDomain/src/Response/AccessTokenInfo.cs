using Newtonsoft.Json;
using System;
using System.Linq;

namespace Jalvavia.Domain.Response
{
    /// <summary>
    /// Class to read  values from json and set the values to its properties
    /// </summary>
    public class AccessTokenInfo
    {
        /// <summary>
        /// Maps the OAuth "access_token" field so the C# name can differ from the JSON name.
        /// </summary>
        [JsonProperty(PropertyName = "access_token")]
        public string AccessToken { get; set; }

        [JsonProperty(PropertyName = "token_type")]
        public string TokenType { get; set; }

        /// <summary>
        /// Per OAuth, this is a lifetime in seconds from issue, for example 900 means 15 minutes.
        /// </summary>
        [JsonProperty(PropertyName = "expires_in")]
        public int ExpiresIn { get; set; }

        /// <summary>
        /// No JSON name maps here, so it stays DateTime.MinValue until code sets it.
        /// </summary>
        public DateTime ExpiresDateTime { get; set; }
    }
}
