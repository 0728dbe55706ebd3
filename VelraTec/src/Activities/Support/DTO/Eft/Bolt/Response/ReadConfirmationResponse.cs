using VelraTec.Activities.Support.DTO.Eft.CardConnect.Response;
using Newtonsoft.Json;

namespace VelraTec.Activities.Support.DTO.Eft.Bolt.Response {
    /// <summary>
    /// POCO representation of a <see cref="CardConnectApi.Endpoint.Bolt.ReadConfirmation"/> transaction endpoint 
    /// response
    /// </summary>
    public class ReadConfirmationResponse : BaseErrorResponse {
        /// <summary>
        /// The cardholder confirmation status
        /// </summary>
        [JsonProperty("confirmed")]
        public bool Confirmed { get; set; }
    }
}
