using Newtonsoft.Json;

namespace VelraTec.Activities.Support.DTO.Eft.CardConnect.Response
{
    /// <summary>
    /// AuthorizationDate stays in its raw YYMMDD text. With only two year digits, any parse must
    /// supply the century itself. Currency, BatchId, SettlementStatus and Token repeat fields found
    /// on other response types, but each class declares its own copy, so a change to one does not
    /// reach the others.
    /// </summary>
    public class InquireResponse : BaseReversalResponse
    {
        /// <summary>
        /// Account
        /// </summary>
        [JsonProperty("account")]
        public string Account { get; set; }

        /// <summary>
        /// 3 letter ISO currency code
        /// </summary>
        [JsonProperty("currency")]
        public string Currency { get; set; }

        /// <summary>
        /// Batch ID
        /// </summary>
        [JsonProperty("batchid")]
        public string BatchId { get; set; }

        /// <summary>
        /// Settlement Status
        /// </summary>
        [JsonProperty("setlstat")]
        public string SettlementStatus { get; set; }

        /// <summary>
        /// Signature
        /// </summary>
        [JsonProperty("signature")]
        public string Signature { get; set; }

        /// <summary>
        /// Token
        /// </summary>
        [JsonProperty("token")]
        public string Token { get; set; }

        /// <summary>
        /// Authorisation Date
        /// Transaction date exhibits the format YYMMDD
        /// </summary>
        [JsonProperty("authdate")]
        public string AuthorizationDate { get; set; }

        /// <summary>
        /// Account - last four digits
        /// </summary>
        [JsonProperty("lastfour")]
        public string AccountLastFour { get; set; }

        /// <summary>
        /// Card Expiry, MMYY
        /// </summary>
        [JsonProperty("expiry")]
        public string Expiry { get; set; }

        /// <summary>
        /// Cardholder Name
        /// </summary>
        [JsonProperty("name")]
        public string CardName { get; set; }
    }
}
