using Newtonsoft.Json;

namespace VelraTec.Activities.Support.DTO.Eft.CardConnect.Response
{
    /// <summary>
    /// CapturedAmount stays a string exactly as the gateway sent it. Any arithmetic needs an
    /// explicit parse, which can fail on an empty or malformed value.
    /// </summary>
    public class CaptureResponse : BaseReversalResponse
    {
        /// <summary>
        /// Capture Response Account
        /// </summary>
        [JsonProperty("account")]
        public string AccountNumber { get; set; }

        /// <summary>
        /// Capture Response Amount
        /// </summary>
        [JsonProperty("amount")]
        public string CapturedAmount { get; set; }

        /// <summary>
        /// Capture Response Settlement Status
        /// </summary>
        [JsonProperty("setlstat")]
        public string SettlementStatus { get; set; }

        /// <summary>
        /// Capture Response Token
        /// </summary>
        [JsonProperty("token")]
        public string Token { get; set; }

        /// <summary>
        /// A merchant-provided batch ID to be associated with the transaction.This value must be alphanumeric and 12 characters or less.
        /// </summary>
        [JsonProperty("batchid")]
        public string BatchId { get; set; }
    }
}
