using Newtonsoft.Json;

namespace VelraTec.Activities.Support.DTO.Eft.CardConnect.Request {
    /// <summary>
    /// Base class to support POCO representations of all CardConnect request bodies and query strings and the
    /// shared attributes between them
    /// </summary>
    public abstract class BaseRequest {
        /// <summary>
        /// The CardConnect assigned merchant id
        /// </summary>
        [JsonProperty("merchid")]
        public string MerchantId { get; set; }
        /// <summary>
        /// The CardConnectApi.Endpoint being targeted
        /// </summary>
        [JsonIgnore]
        public string ActionVerb { get; private set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="actionVerb">The endpoint being targeted</param>
        public BaseRequest(string actionVerb) {
            // ActionVerb has a private setter assigned only here and is excluded from JSON, so it
            // selects the endpoint without being sent as a request field.
            ActionVerb = actionVerb;
        }
    }
}
