namespace VelraTec.Activities.Support.DTO.Eft.CardConnect.Request
{
    #region Using Directives

    using Newtonsoft.Json;

    #endregion

    /// <summary>
    /// Void request class
    /// </summary>
    /// <seealso cref="BaseCardConnectRequest" />
    public class VoidRequest : BaseCardConnectRequest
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
        public VoidRequest(string actionVerb) : base(actionVerb)
        {
        }

        /// <summary>
        /// Determines whether [should serialize amount].
        /// </summary>
        /// <returns></returns>
        public bool ShouldSerializeAmount()
        {
            // Matched to Amount by method name. It always returns true, so it never removes
            // "amount" from the void request; nulls follow the serializer settings.
            return true;
        }
    }
}
