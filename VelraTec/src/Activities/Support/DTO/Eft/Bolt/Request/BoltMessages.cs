/*
 * Defines the JSON shapes for a Bolt payment terminal service: three requests that ask the
 * terminal to read typed input, a keyed card or a signature, and the replies to card
 * authorization, connect, disconnect, display, ping and terminal listing. Each request passes its
 * action verb to BaseBoltRequest, and Json.NET maps the lowercase wire names onto the properties.
 * Replies inherit from BaseWebResponse, whose JsonIgnore members are never taken from the body.
 * BaseErrorResponse, or an override in the reply itself, binds the body's errorCode and
 * errorMessage.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using VelraTec.Activities.Support.DTO.Eft.Bolt.Request;
using VelraTec.Activities.Support.DTO.Eft.Bolt.Response;
using VelraTec.Activities.Support.DTO.Eft.CardConnect.Request;
using VelraTec.Activities.Support.DTO.Eft.CardConnect.Response;

namespace VelraTec.Activities.Support.DTO.Eft.Bolt.Request
{
    /// <summary>
    /// Only the action verb is needed at construction; Prompt and Format stay null unless set.
    /// </summary>
    public class ReadInputRequest : BaseBoltRequest
    {
        [JsonProperty("prompt")]
        public string Prompt { get; set; }

        [JsonProperty("format")]
        public string Format { get; set; }

        public ReadInputRequest(string actionVerb) : base(actionVerb)
        {
        }
    }

    /// <summary>
    /// All three flags start as true, so a request built with only a verb asks for signature,
    /// expiration date and a beep; each must be set false to turn it off.
    /// </summary>
    public class ReadManualRequest : BaseBoltRequest
    {
        [JsonProperty("includeSignature")]
        public bool IncludeSignature { get; set; } = true;

        [JsonProperty("includeExpirationDate")]
        public bool IncludeExpirationDate { get; set; } = true;

        [JsonProperty("beep")]
        public bool Beep { get; set; } = true;

        public ReadManualRequest(string actionVerb) : base(actionVerb)
        {
        }
    }

    /// <summary>
    /// GzipSignature defaults to true, so the signature is asked for compressed unless a caller
    /// clears it.
    /// </summary>
    public class ReadSignatureRequest : BaseBoltRequest
    {
        [JsonProperty("prompt")]
        public string Prompt { get; set; }

        [JsonProperty("gzipSignature")]
        public bool GzipSignature { get; set; } = true;

        public ReadSignatureRequest(string actionVerb) : base(actionVerb)
        {
        }
    }
}

namespace VelraTec.Activities.Support.DTO.Eft.Bolt.Response
{
    /// <summary>
    /// Every field, the amount included, is kept as the text the service sent, so callers parse
    /// amounts and codes themselves.
    /// </summary>
    public class AuthCardResponse : BaseErrorResponse
    {
        [JsonProperty("token")]
        public string Token { get; set; }

        [JsonProperty("expiry")]
        public string Expiry { get; set; }

        [JsonProperty("signature")]
        public string Signature { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("batchid")]
        public string BatchId { get; set; }

        [JsonProperty("retref")]
        public string RetrievalReferenceNumber { get; set; }

        [JsonProperty("avsresp")]
        public string AvsResponse { get; set; }

        [JsonProperty("respproc")]
        public string ResponseProcessor { get; set; }

        [JsonProperty("amount")]
        public string AuthorizedAmount { get; set; }

        [JsonProperty("resptext")]
        public string ResponseText { get; set; }

        [JsonProperty("authcode")]
        public string AuthCode { get; set; }

        [JsonProperty("respcode")]
        public string ResponseCode { get; set; }

        [JsonProperty("merchantid")]
        public string MerchantId { get; set; }

        [JsonProperty("cvvresp")]
        public string CVVResponse { get; set; }

        [JsonProperty("respstat")]
        public string ResponseStatus { get; set; }

        [JsonProperty("emvTagData")]
        public string RawEmvData { get; set; }

        /// <summary>
        /// Has no JsonProperty, so Json.NET binds it by its own name, IsDebit, if the body carries
        /// it.
        /// </summary>
        public bool IsDebit { get; set; }

        /// <summary>
        /// Ignored by JSON: the tags arrive as the JSON text of RawEmvData, which Emv reads on first use.
        /// </summary>
        [JsonIgnore]
        private EMVData emvData;

        /// <summary>
        /// Parses RawEmvData on first read and caches it in emvData, so later changes to RawEmvData
        /// are not seen. A null RawEmvData gives null without caching, so setting it later still
        /// yields parsed tags on the next read.
        /// </summary>
        public EMVData Emv => emvData ?? (emvData = RawEmvData == null ? null : JsonConvert.DeserializeObject<EMVData>(RawEmvData));
    }

    /// <summary>
    /// Both members are internal and JsonIgnore, so neither comes from the body; this
    /// ContentHeaders is a collection, unlike the array on BaseBoltResponse.
    /// </summary>
    public abstract class BaseResponse
    {
        [JsonIgnore]
        internal bool IsSuccessStatusCode { get; set; }

        [JsonIgnore]
        internal ICollection<KeyValuePair<string, string>> ContentHeaders { get; set; }
    }

    /// <summary>
    /// Binds its own errorCode and errorMessage instead of deriving from BaseErrorResponse; a
    /// missing errorCode leaves ErrorCode at 0.
    /// </summary>
    public class ConnectResponse : BaseBoltResponse
    {
        [JsonProperty("errorCode")]
        public int ErrorCode { get; set; }

        [JsonProperty("errorMessage")]
        public override string ErrorMessage { get; set; }
    }

    public class DisconnectResponse : BaseBoltResponse
    {
        [JsonProperty("errorCode")]
        public int ErrorCode { get; set; }

        [JsonProperty("errorMessage")]
        public override string ErrorMessage { get; set; }
    }

    /// <summary>
    /// Adds nothing: a display reply carries only the error fields from BaseErrorResponse.
    /// </summary>
    public class DisplayResponse : BaseErrorResponse { }

    /// <summary>
    /// Terminals stays null when the body has no terminals array.
    /// </summary>
    public class ListTerminalResponse : BaseBoltResponse
    {
        [JsonProperty("terminals")]
        public List<string> Terminals { get; set; }
    }


    public class PingResponse : BaseBoltResponse
    {
        [JsonProperty("errorCode")]
        public int ErrorCode { get; set; }

        [JsonProperty("errorMessage")]
        public override string ErrorMessage { get; set; }
    }
}

namespace VelraTec.Activities.Support.DTO.Eft.CardConnect.Response
{
    /// <summary>
    /// errormessage differs from BaseBoltResponse.ErrorMessage only by case; being ignored, it
    /// never competes with the body's errorMessage.
    /// </summary>
    public abstract class BaseWebResponse
    {
        [JsonIgnore]
        public bool IsSuccessStatusCode { get; set; }

        /// <summary>
        /// Set by the interaction, not read from the body: the text of a failure that kept the
        /// reply from arriving or being read, and whether the reply's DidError header said True.
        /// </summary>
        [JsonIgnore]
        public string errormessage { get; set; }

        [JsonIgnore]
        public bool DidError { get; set; }
    }

    public abstract class BaseBoltResponse : BaseWebResponse
    {
        /// <summary>
        /// Ignored, so the headers are never filled from the body.
        /// </summary>
        [JsonIgnore]
        public KeyValuePair<string, string>[] ContentHeaders { get; set; }

        /// <summary>
        /// Not ignored here: Json.NET hands a JsonIgnore on the base to every override, which
        /// would keep the subclasses' JsonProperty "errorMessage" from ever being filled.
        /// </summary>
        public virtual string ErrorMessage { get; set; }
    }

    /// <summary>
    /// Gives AuthCardResponse and DisplayResponse the body's errorCode and errorMessage; an absent
    /// errorCode reads as 0.
    /// </summary>
    public abstract class BaseErrorResponse : BaseBoltResponse
    {
        [JsonProperty("errorCode")]
        public int ErrorCode { get; set; }

        [JsonProperty("errorMessage")]
        public override string ErrorMessage { get; set; }
    }
}
