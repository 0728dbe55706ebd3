/*
 * Maps the JSON fields of an authorization reply onto string properties through Newtonsoft
 * attributes, adding to the fields of the base reversal response. Chip data stays as raw JSON text
 * until Emv is first read, and then it is parsed and cached.
 */
namespace VelraTec.Activities.Support.DTO.Eft.CardConnect.Response
{
    using Newtonsoft.Json;
    public class AuthorizationResponse : BaseReversalResponse
    {
        /// <summary>
        /// Kept out of JSON; chip data arrives as the JSON text of emvTagData, which Emv reads on first use.
        /// </summary>
        [JsonIgnore]
        private EMVData emvData;

        [JsonProperty("account")]
        public string AccountNumber { get; set; }
        [JsonProperty("token")]
        public string Token { get; set; }
        [JsonProperty("amount")]
        public string AuthorizedAmount { get; set; }
        [JsonProperty("avsresp")]
        public string AddressVerificationServiceResponse { get; set; }
        [JsonProperty("cvvresp")]
        public string CardVerificationValueResponse { get; set; }
        [JsonProperty("authcode")]
        public string AuthorizationCode { get; set; }
        [JsonProperty("signature")]
        public string Signature { get; set; }
        [JsonProperty("commcard")]
        public string CommercialCardFlag { get; set; }
        [JsonProperty("emvTagData")]
        public string RawEmvData { get; set; }
        /// <summary>
        /// Parses RawEmvData once and caches the result, so later changes to RawEmvData do not
        /// change Emv after a successful parse. A null RawEmvData gives null, and the check runs
        /// again on each read.
        /// </summary>
        public EMVData Emv => this.emvData ?? (this.emvData = RawEmvData == null ? null : JsonConvert.DeserializeObject<EMVData>(RawEmvData));
    }
}
