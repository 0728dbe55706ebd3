using Newtonsoft.Json;

namespace VelraTec.Activities.Support.DTO.Eft.CardConnect.Response
{
    /// <summary>
    /// This type has no base class, so it holds only the four chip fields and no success or error
    /// state. All values are kept as the strings sent. When the gateway omits a field, its property
    /// stays null.
    /// </summary>
    public class EMVData
    {
        /// <summary>
        /// The Terminal Verification Result.
        /// </summary>
        [JsonProperty("TVR")]
        public string TVR { get; set; }

        /// <summary>
        /// The AID returned by the card after the completion of the EMV transaction.
        /// </summary>
        [JsonProperty("AID")]
        public string AID { get; set; }

        /// <summary>
        /// If issuer data is returned by the card, this field contains that data returned to CardPointe. This data will be passed back to the card in an online authorization request.
        /// </summary>
        [JsonProperty("IAD")]
        public string IAD { get; set; }
        
        /// <summary>
        /// The Transaction Set Indicator for the transaction as exchanged between the terminal and the payment processing network.
        /// </summary>
        [JsonProperty("TSI")]
        public string TSI { get; set; }
    }
}
