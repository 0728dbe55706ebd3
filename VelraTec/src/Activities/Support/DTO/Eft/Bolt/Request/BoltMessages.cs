using VelraTec.Activities.Support.DTO.Eft.Bolt.Request;
using VelraTec.Activities.Support.DTO.Eft.Bolt.Response;
using VelraTec.Activities.Support.DTO.Eft.CardConnect.Request;
using VelraTec.Activities.Support.DTO.Eft.CardConnect.Response;

namespace VelraTec.Activities.Support.DTO.Eft.Bolt.Request
{
    public class ReadInputRequest : BaseBoltRequest
    {
        [Newtonsoft.Json.JsonProperty("prompt")]
        public string Prompt { get; set; }

        [Newtonsoft.Json.JsonProperty("format")]
        public string Format { get; set; }

        public ReadInputRequest(string actionVerb) : base(actionVerb)
        {
        }
    }

    /// <summary>
    /// All three flags start true, so they are sent as true unless the caller clears them, and stay
    /// true when the JSON omits them.
    /// </summary>
    public class ReadManualRequest : BaseBoltRequest
    {
        [Newtonsoft.Json.JsonProperty("includeSignature")]
        public bool IncludeSignature { get; set; } = true;

        [Newtonsoft.Json.JsonProperty("includeExpirationDate")]
        public bool IncludeExpirationDate { get; set; } = true;

        [Newtonsoft.Json.JsonProperty("beep")]
        public bool Beep { get; set; } = true;

        public ReadManualRequest(string actionVerb) : base(actionVerb)
        {
        }
    }

    public class ReadSignatureRequest : BaseBoltRequest
    {
        [Newtonsoft.Json.JsonProperty("prompt")]
        public string Prompt { get; set; }

        /// <summary>
        /// Asks for a gzipped signature unless set to false.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("gzipSignature")]
        public bool GzipSignature { get; set; } = true;

        public ReadSignatureRequest(string actionVerb) : base(actionVerb)
        {
        }
    }
}

namespace VelraTec.Activities.Support.DTO.Eft.Bolt.Response
{
    public class AuthCardResponse : BaseErrorResponse
    {
        [Newtonsoft.Json.JsonProperty("token")]
        public string Token { get; set; }

        [Newtonsoft.Json.JsonProperty("expiry")]
        public string Expiry { get; set; }

        [Newtonsoft.Json.JsonProperty("signature")]
        public string Signature { get; set; }

        [Newtonsoft.Json.JsonProperty("name")]
        public string Name { get; set; }

        [Newtonsoft.Json.JsonProperty("batchid")]
        public string BatchId { get; set; }

        [Newtonsoft.Json.JsonProperty("retref")]
        public string RetrievalReferenceNumber { get; set; }

        [Newtonsoft.Json.JsonProperty("avsresp")]
        public string AvsResponse { get; set; }

        [Newtonsoft.Json.JsonProperty("respproc")]
        public string ResponseProcessor { get; set; }

        [Newtonsoft.Json.JsonProperty("amount")]
        public string AuthorizedAmount { get; set; }

        [Newtonsoft.Json.JsonProperty("resptext")]
        public string ResponseText { get; set; }

        [Newtonsoft.Json.JsonProperty("authcode")]
        public string AuthCode { get; set; }

        [Newtonsoft.Json.JsonProperty("respcode")]
        public string ResponseCode { get; set; }

        [Newtonsoft.Json.JsonProperty("merchantid")]
        public string MerchantId { get; set; }

        [Newtonsoft.Json.JsonProperty("cvvresp")]
        public string CVVResponse { get; set; }

        [Newtonsoft.Json.JsonProperty("respstat")]
        public string ResponseStatus { get; set; }

        [Newtonsoft.Json.JsonProperty("emvTagData")]
        public string RawEmvData { get; set; }

        public bool IsDebit { get; set; }

        /// <summary>
        /// Ignored by JSON: the tags arrive as the JSON text of RawEmvData, which Emv reads on first use.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        private Support.DTO.Eft.CardConnect.Response.EMVData emvData;

        public Support.DTO.Eft.CardConnect.Response.EMVData Emv => emvData ?? (emvData = RawEmvData == null ? null : Newtonsoft.Json.JsonConvert.DeserializeObject<Support.DTO.Eft.CardConnect.Response.EMVData>(RawEmvData));
    }

    /// <summary>
    /// Not a base of any response here; those derive from BaseBoltResponse.
    /// </summary>
    public abstract class BaseResponse
    {
        [Newtonsoft.Json.JsonIgnore]
        internal bool IsSuccessStatusCode { get; set; }

        [Newtonsoft.Json.JsonIgnore]
        internal System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<string, string>> ContentHeaders { get; set; }
    }

    public class ConnectResponse : BaseBoltResponse
    {
        [Newtonsoft.Json.JsonProperty("errorCode")]
        public int ErrorCode { get; set; }

        [Newtonsoft.Json.JsonProperty("errorMessage")]
        public override string ErrorMessage { get; set; }
    }

    public class DisconnectResponse : BaseBoltResponse
    {
        [Newtonsoft.Json.JsonProperty("errorCode")]
        public int ErrorCode { get; set; }

        [Newtonsoft.Json.JsonProperty("errorMessage")]
        public override string ErrorMessage { get; set; }
    }

    public class DisplayResponse : BaseErrorResponse { }

    public class ListTerminalResponse : BaseBoltResponse
    {
        [Newtonsoft.Json.JsonProperty("terminals")]
        public System.Collections.Generic.List<string> Terminals { get; set; }
    }


    public class PingResponse : BaseBoltResponse
    {
        [Newtonsoft.Json.JsonProperty("errorCode")]
        public int ErrorCode { get; set; }

        [Newtonsoft.Json.JsonProperty("errorMessage")]
        public override string ErrorMessage { get; set; }
    }
}

namespace VelraTec.Activities.Support.DTO.Eft.CardConnect.Response
{
    /// <summary>
    /// IsSuccessStatusCode is never read from or written to the JSON body.
    /// </summary>
    public abstract class BaseWebResponse
    {
        [Newtonsoft.Json.JsonIgnore]
        public bool IsSuccessStatusCode { get; set; }

        /// <summary>
        /// Set by the interaction, not read from the body: the text of a failure that kept the
        /// reply from arriving or being read, and whether the reply's DidError header said True.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public string errormessage { get; set; }

        [Newtonsoft.Json.JsonIgnore]
        public bool DidError { get; set; }
    }

    public abstract class BaseBoltResponse : BaseWebResponse
    {
        [Newtonsoft.Json.JsonIgnore]
        public System.Collections.Generic.KeyValuePair<string, string>[] ContentHeaders { get; set; }

        /// <summary>
        /// Not ignored here: Json.NET hands a JsonIgnore on the base to every override, which
        /// would keep the subclasses' JsonProperty "errorMessage" from ever being filled.
        /// </summary>
        public virtual string ErrorMessage { get; set; }
    }

    /// <summary>
    /// Derive from this to get both "errorCode" and "errorMessage" mapped. ConnectResponse,
    /// DisconnectResponse and PingResponse declare the same pair themselves on top of
    /// BaseBoltResponse.
    /// </summary>
    public abstract class BaseErrorResponse : BaseBoltResponse
    {
        [Newtonsoft.Json.JsonProperty("errorCode")]
        public int ErrorCode { get; set; }

        [Newtonsoft.Json.JsonProperty("errorMessage")]
        public override string ErrorMessage { get; set; }
    }
}
