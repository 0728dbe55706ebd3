/*
 * Queries the binquery action for one card BIN. It replaces the tail of the base address with the
 * merchant id and a bin query-string parameter, so the merchant key is left out.
 */
using System.Net.Http;

namespace VelraTec.Activities.CardConnectInteraction
{
    using VelraTec.Activities.Support.DTO.Eft.Bolt;
    using VelraTec.Activities.Support.DTO.Eft.CardConnect.Response;
    using VelraTec.Activities.Support.Helpers.Connections.CardConnect;

    public class CardConnectBinQuery : CardConnectBaseQueryInteraction<BinResponse>
    {
        #region Private Properties
        private string BinNumber;
        #endregion

        #region Flow Control

        protected override string BuildUriParameters()
        {
            // For merchant M1 and BIN 411111, the address ends in binquery/M1?bin=411111.
            return string.Format("{0}?bin={1}", MerchantProperties.MerchantId, BinNumber);
        }

        #endregion

        #region Properties and Indexers

        #endregion
        public CardConnectBinQuery(string binNumber, MerchantProperties properties)
        : base("binquery", properties)
        {
            BinNumber = binNumber;
        }
    }
}
