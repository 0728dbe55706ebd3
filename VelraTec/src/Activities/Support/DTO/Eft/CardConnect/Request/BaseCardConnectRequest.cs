using Newtonsoft.Json;

namespace VelraTec.Activities.Support.DTO.Eft.CardConnect.Request {
    /// <summary>
    /// Base class to support the shared attributes between <see cref="Bolt"/> and <see cref="Fiserv"/> 
    /// request parameters 
    /// </summary>
    public abstract class BaseCardConnectRequest {
        /// <summary>
        /// The CardConnect assigned merchant id
        /// </summary>
        [JsonProperty("merchid")]
        public string MerchantId { get; set; }
        /// <summary>
        /// The endpoint being targeted
        /// </summary>
        [JsonIgnore]
        public string ActionVerb { get; private set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="actionVerb">The endpoint being targeted</param>
        protected BaseCardConnectRequest(string actionVerb) {
            // ActionVerb is set only here and is marked JsonIgnore. The target endpoint is
            // therefore fixed for the life of the instance and never appears in the serialized
            // body.
            ActionVerb = actionVerb;
        }
    }
}
