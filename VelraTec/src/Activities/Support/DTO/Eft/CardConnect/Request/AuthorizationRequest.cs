using Newtonsoft.Json;
using System.Linq;

namespace VelraTec.Activities.Support.DTO.Eft.CardConnect.Request {
    /// <summary>
    /// POCO representation of a the <see cref="CardConnectApi.Endpoint.Bolt.Sale"/> and <see cref="CardConnectApi.Endpoint.Bolt.Authorize"/>
    /// request
    /// </summary>
    public class AuthorizationRequest : BaseCardConnectRequest {
        /// <summary>
        /// The card number, typically the raw card number. Optional if an encrypted SwipeData.data is
        /// being sent in the track field 
        /// </summary>
        [JsonProperty("account")]
        public string Account { get; set; }
        /// <summary>
        /// The card expiration date, four chars in MMYY format
        /// </summary>
        [JsonProperty("expiry")]
        public string Expiry { get; set; }
        /// <summary>
        /// The amount to capture/auth
        /// </summary>
        [JsonProperty("amount")]
        public string Amount { get; set; }
        /// <summary>
        /// The three-digit ISO currency code. Required for multi-currency processing
        /// </summary>
        [JsonProperty("currency")]
        public string Currency { get; set; }
        /// <summary>
        /// Whether the transaction is a Credit or Debit authorization
        /// </summary>
        [JsonProperty("accttype")]
        public string AccountType { get; set; }
        /// <summary>
        /// The cardholder name, typically in last/first format
        /// </summary>
        [JsonProperty("name")]
        public string Name { get; set; }
        /// <summary>
        /// The cardholder address
        /// </summary>
        [JsonProperty("address")]
        public string Address { get; set; }
        /// <summary>
        /// The cardholder city
        /// </summary>
        [JsonProperty("city")]
        public string City { get; set; }
        /// <summary>
        /// The cardholder state or province
        /// </summary>
        [JsonProperty("region")]
        public string Region { get; set; }
        /// <summary>
        /// The cardholder country, 2 characters
        /// </summary>
        [JsonProperty("country")]
        public string Country { get; set; }
        /// <summary>
        /// The cardholder phone number
        /// </summary>
        [JsonProperty("phone")]
        public string Phone { get; set; }
        /// <summary>
        /// The cardholder postal code
        /// </summary>
        [JsonProperty("postal")]
        public string Postal { get; set; }
        /// <summary>
        /// The cardholder email address
        /// </summary>
        [JsonProperty("email")]
        public string Email { get; set; }
        /// <summary>
        /// The industry code of the merchant.
        /// NOTE: This value does not apply to retail, but is listed to avoid conflicting with web-based, batch or recurring payment codes
        /// <para>EC - Transaction is eCommerce</para>
        /// <para>RC - Transaction is Recurring</para>
        /// <para>IN - Makes CVV/AVS mandatory</para>
        /// </summary>
        [JsonProperty("ecomind")]
        public string Industry { get; set; }
        /// <summary>
        /// The card verification value: three to four-character credit card security code that is included with some transactions 
        /// for anti-fraud protection. Can be blank.
        /// </summary>
        [JsonProperty("cvv2")]
        public string CardVerificationValue { get; set; }
        /// <summary>
        /// The Client's order id
        /// </summary>
        [JsonProperty("orderid")]
        public string SourceSystemOrderNumber { get; set; }
        /// <summary>
        /// The raw track data as a string of characters read from track 1 or track 2 of the magnetic strip on the card                           
        /// OR
        /// The encrypted SwipeData from a P2PE reader. When parsed into a SwipeData object, the encrypted value appears in its data field                                           
        /// NOTE: When tracking this transaction in CardSecure, always send either a track or account value
        /// </summary>
        [JsonProperty("track")]
        public string TrackData { get; set; }
        /// <summary>
        /// For ACH transactions, this is the bank routing number for the account. 
        /// For NON-ACH Transactions, send CEDP
        /// </summary>
        [JsonProperty("bankaba")]
        public string BankRoutingNumber { get; set; }
        /// <summary>
        /// Set to Y to generate and return a token for the card number provided
        /// </summary>
        [JsonProperty("tokenize")]
        public string CreateAccountToken { get; set; }
        /// <summary>
        /// The POS Device Id
        /// </summary>
        [JsonProperty("termid")]
        public string TerminalDeviceId { get; set; }
        /// <summary>
        /// Send 'Y' in order to authorize and capture for immediate settlement/funding
        /// </summary>
        [JsonProperty("capture")]
        public string PerformCapture { get; set; }
        /// <summary>
        /// The POS Authorization Code for a "capture" (i.e. forced transaction). Required for a "capture" transaction in cases where 'authcode' is "P" or "M"
        /// </summary>
        [JsonProperty("authcode")]
        public string AuthorizationCode { get; set; }
        /// <summary>
        /// The tokenized value of the customer's signature; required when signature has been confirmed
        /// </summary>
        [JsonProperty("signature")]
        public string Signature { get; set; }
        /// <summary>
        /// Set to Y for non-taxable transactions
        /// </summary>
        [JsonProperty("taxexempt")]
        public string IsTaxExempt { get; set; }
        /// <summary>
        /// Set to Y in order to create a profile using this transaction's information
        /// </summary>
        [JsonProperty("profile")]
        public string CreateProfile { get; set; }
        /// <summary>
        /// The account id/token for the profile to use to run this transaction with its credit card account token
        /// </summary>
        [JsonProperty("acctid")]
        public string ProfileAccountId { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="actionVerb">The endpoint being targeted</param>
        public AuthorizationRequest(string actionVerb) : base(actionVerb) {
        }

        /// <summary>
        /// Json.NET calls a public bool method named ShouldSerialize plus the C# property name
        /// before writing that property, and leaves the key out of the JSON when it returns false.
        /// The match is by property name, not by the "accttype" JSON name. If AccountType is
        /// renamed without renaming this method, the method silently stops applying and the field
        /// is always written. The same pairing holds for every method below.
        /// </summary>
        public bool ShouldSerializeAccountType() {
            return !string.IsNullOrEmpty(AccountType);
        }

        /// <summary>
        /// Both null and "" count as unset, so an empty Name is dropped rather than sent as an
        /// empty string. Whitespace-only text is not empty and is still sent.
        /// </summary>
        public bool ShouldSerializeName() {
            return !string.IsNullOrEmpty(Name);
        }

        public bool ShouldSerializeAddress() {
            return !string.IsNullOrEmpty(Address);
        }

        public bool ShouldSerializeCity() {
            return !string.IsNullOrEmpty(City);
        }

        public bool ShouldSerializeRegion() {
            return !string.IsNullOrEmpty(Region);
        }

        public bool ShouldSerializeCountry() {
            return !string.IsNullOrEmpty(Country);
        }

        public bool ShouldSerializePhone() {
            return !string.IsNullOrEmpty(Phone);
        }

        public bool ShouldSerializePostal() {
            return !string.IsNullOrEmpty(Postal);
        }

        public bool ShouldSerializeEmail() {
            return !string.IsNullOrEmpty(Email);
        }

        /// <summary>
        /// Industry is omitted when unset, so no ecomind value is sent unless a caller sets one.
        /// </summary>
        public bool ShouldSerializeIndustry() {
            return !string.IsNullOrEmpty(Industry);
        }

        /// <summary>
        /// A blank CardVerificationValue is left out of the body rather than sent as an empty cvv2
        /// value.
        /// </summary>
        public bool ShouldSerializeCardVerificationValue() {
            return !string.IsNullOrEmpty(CardVerificationValue);
        }

        public bool ShouldSerializeSourceSystemOrderNumber() {
            return !string.IsNullOrEmpty(SourceSystemOrderNumber);
        }

        /// <summary>
        /// TrackData is checked on its own, with no link to Account. With both unset, track is
        /// dropped while account is still written as whatever Account holds, null included, because
        /// Account has no such method.
        /// </summary>
        public bool ShouldSerializeTrackData() {
            return !string.IsNullOrEmpty(TrackData);
        }

        public bool ShouldSerializeBankRoutingNumber() {
            return !string.IsNullOrEmpty(BankRoutingNumber);
        }

        public bool ShouldSerializeCreateAccountToken() {
            return !string.IsNullOrEmpty(CreateAccountToken);
        }

        public bool ShouldSerializeTerminalDeviceId() {
            return !string.IsNullOrEmpty(TerminalDeviceId);
        }

        /// <summary>
        /// Only non-empty text is checked here. Any value, not just Y, is sent as given, and an
        /// empty one leaves capture out.
        /// </summary>
        public bool ShouldSerializePerformCapture() {
            return !string.IsNullOrEmpty(PerformCapture);
        }

        public bool ShouldSerializeAuthorizationCode() {
            return !string.IsNullOrEmpty(AuthorizationCode);
        }

        /// <summary>
        /// Signature is dropped when unset, so a request without a captured signature carries no
        /// signature key.
        /// </summary>
        public bool ShouldSerializeSignature() {
            return !string.IsNullOrEmpty(Signature);
        }

        /// <summary>
        /// The other Y-style flags, CreateAccountToken and CreateProfile, follow the same rule:
        /// unset leaves the key out, and any other text is sent unchanged.
        /// </summary>
        public bool ShouldSerializeIsTaxExempt() {
            return !string.IsNullOrEmpty(IsTaxExempt);
        }

        public bool ShouldSerializeCreateProfile() {
            return !string.IsNullOrEmpty(CreateProfile);
        }

        /// <summary>
        /// Account, Expiry, Amount, Currency and MerchantId have no matching method, so they are
        /// always serialized, as JSON null when unset under default serializer settings.
        /// </summary>
        public bool ShouldSerializeProfileAccountId() {
            return !string.IsNullOrEmpty(ProfileAccountId);
        }
    }
}
