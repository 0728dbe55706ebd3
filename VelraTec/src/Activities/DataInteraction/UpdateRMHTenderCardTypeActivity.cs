using System.Linq;
using VelraTec.Activities.Support;
using VelraTec.Activities.Support.DTO.Configuration;
using VelraTec.Data.Enums;
using VelraTec.Data.RMS;
using VelraTec.Data.RMS.Models;
using VelraTec.Data.RMS.Repositories;
using RetailHero.POS.Core.Shared.Contracts.Models;

namespace VelraTec.Activities.DataInteraction
{
    using CardType = VelraTec.Data.Enums.CayanCardType;

    /// <summary>
    /// Looks up the card type of the payment and the matching cashless tender in the configuration.
    /// </summary>
    public class UpdateRMHTenderCardTypeActivity : IVoidActivity
    {
        #region Activity's Execute Method
        /// <summary>
        ///     Executes the activity, updating the card type of the RMH tender entry.
        /// </summary>
        public void Execute()
        {
            // VIPay payment reference
            var paymentEntity = this.Transaction.VelraTecPaymentEntity();

            // The tender entry below is the last one on this register with this transaction
            // number. It is null when none matches.
            var vipayCardTypeResponse = paymentEntity.CardType;

            // Get the RMH version of tender entry
            var rmhTenderEntry = VIPayTenderEntryRepository.Find(tender => tender.PosNumber == Transaction.CashRegisterNumber()).LastOrDefault(tender => tender.TransactionNumber == Transaction.TransactionNumber());

            // Only cashless tenders are searched. Two tenders sharing a CardType make
            // SingleOrDefault throw.
            var cardType = Transaction.GetConfiguration().Tenders.Where(t => t.Type == VelraTecCashlessTenderType.Value).SingleOrDefault(t => t.CardType == vipayCardTypeResponse);

            if (cardType.IsNull())
            {
                // When no tender matches the card type, this falls back to the one with the
                // Unknown sub type. It can still be null if that is not configured.
                cardType = Transaction.GetConfiguration().Tenders
                    .Where(t => t.Type == VelraTecCashlessTenderType.Value).SingleOrDefault(t => t.CardType == CardType.Unknown);
            }

            UpdateTenderCardType(vipayCardTypeResponse, rmhTenderEntry);
        }

        private TenderEntryEntity UpdateTenderCardType(CardType cardType, TenderEntryEntity tenderEntry)
        {
            tenderEntry.CardType = cardType;
            VIPayTenderEntryRepository.CommitChanges();
            return tenderEntry;
        }
        #endregion

        #region Properties and Indexers
        /// <summary>
        ///     Gets or sets the transaction associated with the VIPay payment.
        /// </summary>
        [Bind(bindToType: typeof(ITransaction), bindForDesignerType: typeof(ITransaction))]
        public ITransaction Transaction { get; set; }

        /// <summary>
        ///     Repository for records of RMS tender.
        /// </summary>
        [Bind(bindToType: typeof(ITenderEntryRepository), bindForDesignerType: typeof(ITenderEntryRepository))]
        public ITenderEntryRepository VIPayTenderEntryRepository { get; set; }
        #endregion
    }
}
