using VelraTec.Activities.Support.DTO.Eft.CardConnect.Response;
using Newtonsoft.Json;

namespace VelraTec.Activities.Support.DTO.Eft.Bolt.Response {
    /// <summary>
    /// POCO representation of a <see cref="CardConnectApi.Endpoint.Bolt.ReadSignature"/> transaction endpoint 
    /// response
    /// </summary>
    public class ReadSignatureResponse : BaseErrorResponse {
        /// <summary>
        /// The cardholder signature
        /// </summary>
        [JsonProperty("signature")]
        public string Signature { get; set; }
    }
}
