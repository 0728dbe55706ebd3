using Newtonsoft.Json;

namespace VelraTec.Activities.Support.DTO.Eft.CardConnect.Response
{
    /// <summary>
    /// Json.NET leaves a bool false when its field is missing from the reply, so false on any flag
    /// here can also mean "not sent". A JSON null sent for one of these bools throws during
    /// deserialization, because the properties are not nullable. BinLow and BinHigh are strings, so
    /// leading zeros survive, and comparing them compares text, not numbers.
    /// </summary>
    public class BinResponse : BaseWebResponse
    {
        /// <summary>
        /// country
        /// </summary>
        [JsonProperty("country")]
        public string IssuerCountryOfOrigin { get; set; }

        /// <summary>
        /// product
        /// </summary>
        [JsonProperty("product")]
        public string CardType { get; set; }

        /// <summary>
        /// cardusestring
        /// </summary>
        [JsonProperty("cardusestring")]
        public string CardUsageType { get; set; }

        /// <summary>
        /// gsa
        /// </summary>
        [JsonProperty("gsa")]
        public bool IsGeneralServicesAdministration { get; set; }

        /// <summary>
        /// corporate
        /// </summary>
        [JsonProperty("corporate")]
        public bool IsCorporate { get; set; }

        /// <summary>
        /// fsa
        /// </summary>
        [JsonProperty("fsa")]
        public bool IsFlexibleSpendingAccount { get; set; }

        /// <summary>
        /// subtype
        /// </summary>
        [JsonProperty("subtype")]
        public string CardSubType { get; set; }

        /// <summary>
        /// purchase
        /// </summary>
        [JsonProperty("purchase")]
        public bool IsPurchase { get; set; }

        /// <summary>
        /// prepaid
        /// </summary>
        [JsonProperty("prepaid")]
        public bool IsPrePaid { get; set; }

        /// <summary>
        /// binlo
        /// </summary>
        [JsonProperty("binlo")]
        public string BinLow { get; set; }

        /// <summary>
        /// issuer
        /// </summary>
        [JsonProperty("issuer")]
        public string CardIssuingBank { get; set; }

        /// <summary>
        /// binhi
        /// </summary>
        [JsonProperty("binhi")]
        public string BinHigh { get; set; }

        /// <summary>
        /// success: true (complete success), false (partial or total failure)
        /// </summary>
        [JsonProperty("success")]
        public bool IsSuccess { get; set; }

        /// <summary>
        /// Additional error messages.
        /// </summary>
        [JsonProperty("errormsg")]
        public string ErrorMessage { get; set; }

    }
}
