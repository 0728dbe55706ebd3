/*
 * Base class for Bolt request bodies. Merchant id and hardware serial number are serialized, while
 * the action verb and content headers are marked JsonIgnore so they stay out of the JSON body and
 * are left for the code that sends the request.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace VelraTec.Activities.Support.DTO.Eft.CardConnect.Request
{
    public abstract class BaseBoltRequest
    {
        [JsonProperty("merchantId")] public string MerchantId { get; set; }
        [JsonProperty("hsn")] public string HardwareSerialNumber { get; set; }
        [JsonIgnore] public string ActionVerb { get; private set; }
        [JsonIgnore] public ICollection<KeyValuePair<string, string>> ContentHeaders { get; private set; }

        protected BaseBoltRequest(string actionVerb)
        {
            this.ActionVerb = actionVerb;
        }
        
        /// <summary>
        /// This constructor is the only one that creates ContentHeaders, holding a single
        /// Session-Key entry. Every request class shown chains to the single-argument constructor,
        /// so their headers stay null.
        /// </summary>
        protected BaseBoltRequest(string actionVerb, string sessionKeyContentHeaderValue) : this(actionVerb)
        {
            this.ContentHeaders = new List<KeyValuePair<string, string>>();
            this.ContentHeaders.Add(new KeyValuePair<string, string>("Session-Key", sessionKeyContentHeaderValue));
        }
        
    }
}
