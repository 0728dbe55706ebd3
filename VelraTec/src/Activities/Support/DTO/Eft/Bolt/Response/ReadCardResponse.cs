using VelraTec.Activities.Support.DTO.Eft.CardConnect.Response;
using Newtonsoft.Json;

namespace VelraTec.Activities.Support.DTO.Eft.Bolt.Response {
    /// <summary>
    /// POCO representation of a <see cref="CardConnectApi.Endpoint.Bolt.ReadCard"/> transaction endpoint 
    /// response
    /// </summary>
    public class ReadCardResponse : BaseErrorResponse {
        /// <summary>
        /// The CardConnect tokenized PAN
        /// </summary>
        [JsonProperty("token")]
        public string Token { get; set; }
        /// <summary>
        /// The tokenized card Expiration in MMYY format
        /// </summary>
        [JsonProperty("expiry")]
        public string Expiry { get; set; }
        /// <summary>
        /// The tokenized card signature / CSV data
        /// </summary>
        [JsonProperty("signature")]
        public string Signature { get; set; }
        /// <summary>
        /// The Cardholder's name, if issued by the card
        /// </summary>
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("emvTagData")]
        public string EmvData { get; set; }

        [JsonProperty("respcode")]
        public string ResponseCode { get; set; }

        [JsonProperty("resptext")]
        public string ResponseText { get; set; }

        public bool IsDebit { get; set; }
    }
}
