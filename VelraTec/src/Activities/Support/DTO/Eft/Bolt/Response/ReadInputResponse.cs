using VelraTec.Activities.Support.DTO.Eft.CardConnect.Response;
using Newtonsoft.Json;

namespace VelraTec.Activities.Support.DTO.Eft.Bolt.Response {
    /// <summary>
    /// POCO representation of a <see cref="CardConnectApi.Endpoint.Bolt.ReadInput"/> transaction endpoint 
    /// response
    /// </summary>
    public class ReadInputResponse : BaseErrorResponse {
        /// <summary>
        /// The response input field
        /// </summary>
        [JsonProperty("input")]
        public string Input { get; set; }
    }
}
