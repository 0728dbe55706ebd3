using Newtonsoft.Json;

namespace VelraTec.Activities.Support.DTO.Eft.CardConnect.Response
{
    /// <summary>
    /// AuthorizationCode is null when the authorization was declined, so a null here is a normal
    /// decline, not a mapping fault.
    /// </summary>
    public class VoidResponse : BaseReversalResponse
    {
        /// <summary>
        /// 3 letter ISO currency code
        /// </summary>
        [JsonProperty("currency")]
        public string Currency { get; set; }

        /// <summary>
        /// The bank's authorization code, provided when the authorization is approved. This response field is null when an authorization is declined.
        /// </summary>
        [JsonProperty("authcode")]
        public string AuthorizationCode { get; set; }
    }
}
