using System.Web.Script.Serialization;
using VelraTec.Activities.Support.DTO;
using Newtonsoft.Json;

namespace VelraTec.Activities.Support.DTO.Eft.CardConnect.Response
{
    /// <summary>
    /// Base CardConnect response class.
    /// </summary>
    /// <seealso cref="BaseWebResponse" />
    public abstract class BaseCardConnectResponse : BaseWebResponse
    {
        /// <summary>
        /// Gets or sets the response code.
        /// </summary>
        /// <value>The response code.</value>
        [JsonProperty("respcode")]
        public string ResponseCode { get; set; }

        /// <summary>
        /// Gets or sets the response text.
        /// </summary>
        /// <value>The response text.</value>
        [JsonProperty("resptext")]
        public string ResponseText { get; set; }

        /// <summary>
        /// Gets or sets the response status.
        /// </summary>
        /// <value>The response status.</value>
        [JsonProperty("respstat")]
        public string ResponseStatus { get; set; }

        /// <summary>
        /// Gets or sets the response processor.
        /// </summary>
        /// <value>The response processor.</value>
        [JsonProperty("respproc")]
        public string ResponseProcessor { get; set; }

        /// <summary>
        /// Gets or sets the merchant identifier.
        /// </summary>
        /// <value>The merchant identifier.</value>
        [JsonProperty("merchid")]
        public string MerchantId { get; set; }
    }
}
