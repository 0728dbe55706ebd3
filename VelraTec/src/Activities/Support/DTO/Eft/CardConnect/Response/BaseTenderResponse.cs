/*
 * Holds the response fields shared by tender responses, mapping the JSON keys respcode, resptext,
 * respstat, respproc and merchid onto string properties through Newtonsoft.Json attributes, so
 * derived response types pick them up when deserialized.
 */
using Newtonsoft.Json;

namespace VelraTec.Activities.Support.DTO.Eft.CardConnect.Response
{
    /// <summary>
    /// Abstract, so it is only ever created as part of a derived response type.
    /// </summary>
    public abstract class BaseTenderResponse : BaseWebResponse
    {
        private string responseCode;
        /// <summary>
        /// Kept as a string, so turning the code into a number is left to whoever reads it.
        /// </summary>
        [JsonProperty(PropertyName = "respcode")]
        public string ResponseCode
        {
            get
            {
                return responseCode;
            }
            set
            {
                responseCode = value;
            }
        }

        private string responseText;
        [JsonProperty(PropertyName = "resptext")]
        public string ResponseText
        {
            get
            {
                return responseText;
            }
            set
            {
                responseText = value;
            }
        }

        private string responseStatus;
        /// <summary>
        /// Compared as text, so any check against an expected status needs an exact string match.
        /// </summary>
        [JsonProperty(PropertyName = "respstat")]
        public string ResponseStatus
        {
            get
            {
                return responseStatus;
            }
            set
            {
                responseStatus = value;
            }
        }

        private string responseProcessor;
        [JsonProperty(PropertyName = "respproc")]
        public string ResponseProcessor
        {
            get
            {
                return responseProcessor;
            }
            set
            {
                responseProcessor = value;
            }
        }

        private string merchantId;
        [JsonProperty(PropertyName = "merchid")]
        public string MerchantId
        {
            get { return merchantId; }
            set { merchantId = value; }
        }

    }
}
