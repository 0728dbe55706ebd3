/*
 * Defines the JSON request bodies for Bolt terminal operations, serialized with Newtonsoft.Json.
 * Each request class passes an action verb to BaseBoltRequest, which supplies the merchant id and
 * hardware serial number fields. Classes that add no fields, such as cancel, connect, disconnect,
 * list-terminal and ping, serialize only those two base fields. The card and display requests add
 * their own fields. Their display, PIN, signature and beep flags default to true, so a newly built
 * request asks for all of them unless the caller turns one off.
 */
using System.Collections.Generic;
using VelraTec.Activities.Support.DTO.Eft.Bolt;
using VelraTec.Activities.Support.DTO.Eft.CardConnect.Request;
using Newtonsoft.Json;

namespace VelraTec.Activities.Support.DTO.Eft.Bolt.Request
{
    /// <summary>
    /// Authorization request that extends the card-read fields with a retrieval reference and a
    /// capture flag.
    /// </summary>
    public class AuthCardRequest : BaseBoltRequest
    {
        /// <summary>
        /// Amount is held and sent as a string, so any formatting of the value is left to the
        /// caller.
        /// </summary>
        [JsonProperty("amount")] public string Amount { get; set; }
        [JsonProperty("includeAmountDisplay")] public bool IncludeAmountDisplay { get; set; } = true;
        [JsonProperty("includeSignature")] public bool IncludeSignature { get; set; } = true;
        [JsonProperty("includePIN")] public bool IncludePin { get; set; } = true;
        [JsonProperty("beep")] public bool Beep { get; set; } = true;
        [JsonProperty("aid")] public string ApplicationId { get; set; }
        [JsonProperty("retref")] public string RetRef { get; set; }
        /// <summary>
        /// Capture defaults to true, so the request asks for capture unless it is set to false.
        /// </summary>
        [JsonProperty("capture")] public bool Capture { get; set; } = true;

        public AuthCardRequest(string actionVerb) : base(actionVerb)
        {
        }
    }

    /// <summary>
    /// Holds the same fields and constructors as BaseBoltRequest, but ActionVerb and ContentHeaders
    /// are internal here rather than public.
    /// </summary>
    public abstract class BaseRequest
    {
        [JsonProperty("merchantId")] public string MerchantId { get; set; }
        [JsonProperty("hsn")] public string HardwareSerialNumber { get; set; }
        [JsonIgnore] internal string ActionVerb { get; private set; }
        [JsonIgnore] internal ICollection<KeyValuePair<string, string>> ContentHeaders { get; private set; }

        protected BaseRequest(string actionVerb)
        {
            this.ActionVerb = actionVerb;
        }
        
        /// <summary>
        /// Only this constructor creates ContentHeaders, holding one Session-Key entry. With the
        /// single-argument constructor the collection stays null.
        /// </summary>
        protected BaseRequest(string actionVerb, string sessionKeyContentHeaderValue) : this(actionVerb)
        {
            this.ContentHeaders = new List<KeyValuePair<string, string>>();
            this.ContentHeaders.Add(new KeyValuePair<string, string>("Session-Key", sessionKeyContentHeaderValue));
        }
        
    }

    public class CancelRequest : BaseBoltRequest
    {
        public CancelRequest(string actionVerb) : base(actionVerb)
        {
        }
    }

    public class ConnectRequest : BaseBoltRequest
    {
        public ConnectRequest(string actionVerb) : base(actionVerb)
        {
        }
    }
    

    public class DisconnectRequest : BaseBoltRequest
    {
        public DisconnectRequest(string actionVerb) : base(actionVerb)
        {
        }
    }
    

    public class DisplayRequest : BaseBoltRequest
    {
        /// <summary>
        /// Text is serialized under the name "text".
        /// </summary>
        [JsonProperty("text")] public string Text { get; set; }

        public DisplayRequest(string actionVerb) : base(actionVerb)
        {
        }
    }

    public class ListTerminalRequest : BaseBoltRequest
    {
        public ListTerminalRequest(string actionVerb) : base(actionVerb)
        {
        }
    }

    public class PingRequest : BaseBoltRequest
    {
        public PingRequest(string actionVerb) : base(actionVerb)
        {
        }
    }

    public class ReadCardRequest : BaseBoltRequest
    {
        /// <summary>
        /// These fields match AuthCardRequest's card-read fields, but there is no retref or capture
        /// field.
        /// </summary>
        [JsonProperty("amount")] public string Amount { get; set; }
        [JsonProperty("includeAmountDisplay")] public bool IncludeAmountDisplay { get; set; } = true;
        [JsonProperty("includeSignature")] public bool IncludeSignature { get; set; } = true;
        [JsonProperty("includePIN")] public bool IncludePin { get; set; } = true;
        [JsonProperty("beep")] public bool Beep { get; set; } = true;
        [JsonProperty("aid")] public string ApplicationId { get; set; }

        public ReadCardRequest(string actionVerb) : base(actionVerb)
        {
        }
    }

    public class ReadConfirmationRequest : BaseBoltRequest
    {
        /// <summary>
        /// Prompt is serialized under the name "prompt".
        /// </summary>
        [JsonProperty("prompt")] public string Prompt { get; set; }

        public ReadConfirmationRequest(string actionVerb) : base(actionVerb)
        {
        }
    }
}
