namespace VelraTec.Activities.Support.DTO.Eft.CardConnect.Response
{
    #region Using Directives

    using VelraTec.Activities.Support.DTO;
    using Newtonsoft.Json;

    #endregion

    /// <summary>
    /// Base Reversal Response class
    /// </summary>
    /// <seealso cref="BaseCardConnectResponse" />
    public abstract class BaseReversalResponse : BaseCardConnectResponse
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BaseReversalResponse"/> class.
        /// </summary>
        public BaseReversalResponse()
        {
        }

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
    }
}
