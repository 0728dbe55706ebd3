namespace VelraTec.Activities.Support.DTO.Eft.CardConnect.Request
{
    #region Using Directives

    using Newtonsoft.Json;

    #endregion

    /// <summary>
    /// Refund request class
    /// </summary>
    /// <seealso cref="BaseCardConnectRequest" />
    public class RefundRequest : BaseCardConnectRequest
    {
        /// <summary>
        /// Gets or sets the retrieval reference number.
        /// </summary>
        /// <value>The retrieval reference number.</value>
        [JsonProperty("retref")]
        public string RetrievalReferenceNumber { get; set; }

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
        public RefundRequest(string actionVerb) : base(actionVerb)
        {
        }

        /// <summary>
        /// Determines whether [should serialize amount].
        /// </summary>
        /// <returns></returns>
        public bool ShouldSerializeAmount()
        {
            // Json.NET links this to Amount by name. Returning true never omits "amount", though a
            // null value still follows the serializer's null handling.
            return true;
        }
    }
}
