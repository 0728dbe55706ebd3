namespace VelraTec.Activities.CardConnectInteraction
{
    using VelraTec.Activities.Support.DTO.Eft.Bolt;
    using VelraTec.Activities.Support.DTO.Eft.CardConnect.Response;

    /// <summary>
    ///     An interaction to perform an Inquire action of the CardConnect webservice
    /// </summary>
   public class CardConnectInquireQuery : CardConnectBaseQueryInteraction<InquireResponse>
    {
        #region Private Properties
        private string RetRef;
        #endregion

        #region Flow Control

        /// <summary>
        /// The path is merchant id, retrieval reference, then merchant key, e.g. "123/456789/abc".
        /// The reference sits between the two, unlike the base default.
        /// </summary>
        protected override string BuildUriParameters()
        {
            return string.Format("{0}/{1}/{2}", MerchantProperties.MerchantId, RetRef, MerchantProperties.MerchantKey);
        }

        #endregion

        #region Properties and Indexers

        #endregion

        #region Construction and Finalization

        /// <summary>
        /// Constructor for the <see cref="CardConnectInquireQuery"/>.
        /// </summary>
        /// <param name="retRef">The CardConnect transaction reference number received after a sale.</param>
        /// <param name="properties">The MerchantProperties containing authentication information.</param>
        public CardConnectInquireQuery(string retRef, MerchantProperties properties)
            : base("inquire", properties)
        {
            // Supplied by the caller from an earlier sale and placed into the request path as
            // given.
            RetRef = retRef;
        }
        #endregion
    }
}
