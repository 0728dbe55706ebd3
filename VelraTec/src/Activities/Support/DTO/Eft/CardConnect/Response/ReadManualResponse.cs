using Newtonsoft.Json;

namespace VelraTec.Activities.Support.DTO.Eft.CardConnect.Response
{
    /// <summary>
    /// Derives from BaseErrorResponse, not BaseReversalResponse, so it carries none of the reversal
    /// fields. Expiry stays a string because a month below 10 starts with 0, which a numeric type
    /// would drop. Signature may be blank or null on a decline, so check for both.
    /// </summary>
    public class ReadManualResponse : BaseErrorResponse
    {
        /// <summary>
        /// Card Token
        /// 
        /// A six- to 24-digit alphanumeric string which uniquely identifies the card. The Token begins with a 9, has a length of 16 followed by a hyphen, followed by three digits, followed by another hyphen, then a digit that defaults to 1. 
        /// </summary>
        [JsonProperty("token")]
        public string Token { get; set; }

        /// <summary>
        /// Card Expiry
        /// 
        /// The card expiration date, in four-digit MMYY format. This field is only applicable to cards banked by First Data. 
        /// </summary>
        [JsonProperty("expiry")]
        public string Expiry { get; set; }

        /// <summary>
        /// Signature
        /// 
        /// The bank's signature on the authorization response. When the authorization is approved, Signature contains an alphanumeric string provided by the bank. If the authorization is declined, blank or null may be returned. 
        /// </summary>
        [JsonProperty("signature")]
        public string Signature { get; set; }

        [JsonProperty("respcode")]
        public string ResponseCode { get; set; }

        [JsonProperty("resptext")]
        public string ResponseText { get; set; }

        /// <summary>
        /// Credit or debit, as the cashier chose it for the keyed card.
        /// </summary>
        public bool IsDebit { get; set; }
    }
}
