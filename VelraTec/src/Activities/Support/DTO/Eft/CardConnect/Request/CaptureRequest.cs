namespace VelraTec.Activities.Support.DTO.Eft.CardConnect.Request
{
    #region Using Directives

    using Newtonsoft.Json;

    #endregion

    /// <summary>
    /// Capture request
    /// </summary>
    /// <seealso cref="BaseCardConnectRequest" />
    public class CaptureRequest : BaseCardConnectRequest
    {
        /// <summary>
        /// Gets or sets the retrieval reference number.
        /// </summary>
        /// <value>The retrieval reference number.</value>
        [JsonProperty("retref")]
        public string RetrievalReferenceNumber { get; set; }

        /// <summary>
        /// Gets or sets the authorization code.
        /// </summary>
        /// <value>The authorization code.</value>
        [JsonProperty("authcode")]
        public string AuthorizationCode { get; set; }

        /// <summary>
        /// Gets or sets the amount.
        /// </summary>
        /// <value>The amount.</value>
        [JsonProperty("amount")]
        public string Amount { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="actionVerb">The endpoint being targeted</param>
        public CaptureRequest(string actionVerb) : base(actionVerb)
        {
        }

        /// <summary>
        /// Gets or sets the invoice identifier.
        /// </summary>
        /// <value>The invoice identifier.</value>
        [JsonProperty("invoiceid")]
        public string InvoiceId { get; set; }

        /// <summary>
        /// Gets or sets the purchase order number.
        /// </summary>
        /// <value>The purchase order number.</value>
        [JsonProperty("ponumber")]
        public string PurchaseOrderNumber { get; set; }

        /// <summary>
        /// Gets or sets the tax amount.
        /// </summary>
        /// <value>The tax amount.</value>
        [JsonProperty("taxamnt")]
        public string TaxAmount { get; set; }

        /// <summary>
        /// Gets or sets the freight amount.
        /// </summary>
        /// <value>The freight amount.</value>
        [JsonProperty("frtamnt")]
        public string FreightAmount { get; set; }

        /// <summary>
        /// Gets or sets the duty amount.
        /// </summary>
        /// <value>The duty amount.</value>
        [JsonProperty("dutyamnt")]
        public string DutyAmount { get; set; }

        /// <summary>
        /// Gets or sets the order date.
        /// </summary>
        /// <value>The order date.</value>
        [JsonProperty("orderdate")]
        public string OrderDate { get; set; }

        /// <summary>
        /// Gets or sets the ship to postal code.
        /// </summary>
        /// <value>The ship to postal code.</value>
        [JsonProperty("shiptozip")]
        public string ShipToPostalCode { get; set; }

        /// <summary>
        /// Gets or sets the ship from postal code.
        /// </summary>
        /// <value>The ship from postal code.</value>
        [JsonProperty("shipfromzip")]
        public string ShipFromPostalCode { get; set; }

        /// <summary>
        /// Gets or sets the ship to country.
        /// </summary>
        /// <value>The ship to country.</value>
        [JsonProperty("shiptocountry")]
        public string ShipToCountry { get; set; }

        /// <summary>
        /// Gets or sets the line item records.
        /// </summary>
        /// <value>The line item records.</value>
        [JsonProperty("items")]
        public LineItemRecord[] LineItemRecords { get; set; }

        /// <summary>
        /// Determines whether [should serialize authorization code].
        /// </summary>
        /// <returns></returns>
        public bool ShouldSerializeAuthorizationCode()
        {
            // Json.NET finds this method by its name, ShouldSerialize plus the C# property name
            // rather than the JSON name. Renaming either one alone silently unlinks them.
            // Returning true never drops the field, so null handling still follows the serializer
            // settings.
            return true;
        }

        /// <summary>
        /// Determines whether [should serialize amount].
        /// </summary>
        /// <returns></returns>
        public bool ShouldSerializeAmount()
        {
            // Always true, so this never filters out "amount"; a null amount is written or skipped
            // by the serializer's null handling.
            return true;
        }

        /// <summary>
        /// Determines whether [should serialize invoice identifier].
        /// </summary>
        /// <returns></returns>
        public bool ShouldSerializeInvoiceId()
        {
            // Matched to InvoiceId by name; returning true adds no condition beyond the serializer
            // settings.
            return true;
        }

        /// <summary>
        /// Determines whether [should serialize purchase order number].
        /// </summary>
        /// <returns></returns>
        public bool ShouldSerializePurchaseOrderNumber()
        {
            // Matched to PurchaseOrderNumber by name; keep the suffix in step if the property is
            // renamed.
            return true;
        }

        /// <summary>
        /// Determines whether [should serialize tax amount].
        /// </summary>
        /// <returns></returns>
        public bool ShouldSerializeTaxAmount()
        {
            // Applies only to the order-level "taxamnt"; LineItemRecord.TaxAmount has no such
            // method.
            return true;
        }

        /// <summary>
        /// Determines whether [should serialize freight amount].
        /// </summary>
        /// <returns></returns>
        public bool ShouldSerializeFreightAmount()
        {
            // Always true; "frtamnt" goes out whenever the serializer settings allow it.
            return true;
        }

        /// <summary>
        /// Determines whether [should serialize duty amount].
        /// </summary>
        /// <returns></returns>
        public bool ShouldSerializeDutyAmount()
        {
            // Always true; this check never excludes "dutyamnt".
            return true;
        }

        /// <summary>
        /// Determines whether [should serialize order date].
        /// </summary>
        /// <returns></returns>
        public bool ShouldSerializeOrderDate()
        {
            // OrderDate is a string, so its text is written exactly as set, without date
            // formatting by the serializer.
            return true;
        }

        /// <summary>
        /// Determines whether [should serialize ship to postal code].
        /// </summary>
        /// <returns></returns>
        public bool ShouldSerializeShipToPostalCode()
        {
            // Matched to ShipToPostalCode by name, not by "shiptozip".
            return true;
        }

        /// <summary>
        /// Determines whether [should serialize ship from postal code].
        /// </summary>
        /// <returns></returns>
        public bool ShouldSerializeShipFromPostalCode()
        {
            // Always true; matched to ShipFromPostalCode by name.
            return true;
        }

        /// <summary>
        /// Determines whether [should serialize ship to country].
        /// </summary>
        /// <returns></returns>
        public bool ShouldSerializeShipToCountry()
        {
            // Always true; matched to ShipToCountry by name.
            return true;
        }

        /// <summary>
        /// Determines whether [should serialize line item records].
        /// </summary>
        /// <returns></returns>
        public bool ShouldSerializeLineItemRecords()
        {
            // Always true, so an empty array is still written as "items": []; a null array follows
            // the null handling settings.
            return true;
        }
    }
}
