/*
 * Looks up the stored transaction whose number matches TransactionNumber when executed. Execute
 * only calls ProcessAdjustment, which queries TransactionRepository and keeps the last match. The
 * ITransaction and the repositories arrive through properties marked with Bind. TipAmount,
 * TransactionNumber and VIPayPaymentEntity are plain settable inputs.
 */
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
    public class PaymentAdjustmentActivity : IVoidActivity
    {
        #region Flow Control

        public void Execute()
        {
            ProcessAdjustment();
        }

        #endregion
        #region Properties and Indexers 
        public decimal TipAmount { get; set; }

        /// <summary>
        /// Compared for equality against each stored transaction's TransactionNumber in
        /// ProcessAdjustment.
        /// </summary>
        public int TransactionNumber { get; set; }

        public VelraTecPaymentEntity VIPayPaymentEntity { get; set; }

        /// <summary>
        /// Each Bind attribute here names one interface as both bindToType and bindForDesignerType,
        /// so the designer and the runtime resolve the same contract.
        /// </summary>
        [Bind(bindToType: typeof(ITransaction), bindForDesignerType: typeof(ITransaction))]
        public ITransaction Transaction { get; set; }

        [Bind(bindToType: typeof(IItemRepository), bindForDesignerType: typeof(IItemRepository))]
        public IItemRepository ItemRepository { get; set; }

        [Bind(bindToType: typeof(IBatchRepository), bindForDesignerType: typeof(IBatchRepository))]
        public IBatchRepository BatchRepository { get; set; }

        [Bind(bindToType: typeof(IDailySalesRepository), bindForDesignerType: typeof(IDailySalesRepository))]
        public IDailySalesRepository DailySalesRepository { get; set; }

        [Bind(bindToType: typeof(ITenderEntryRepository), bindForDesignerType: typeof(ITenderEntryRepository))]
        public ITenderEntryRepository TenderEntryRepository { get; set; }

        [Bind(bindToType: typeof(ITransactionRepository), bindForDesignerType: typeof(ITransactionRepository))]
        public ITransactionRepository TransactionRepository { get; set; }

        [Bind(bindToType: typeof(ITenderTotalsRepository), bindForDesignerType: typeof(ITenderTotalsRepository))]
        public ITenderTotalsRepository TenderTotalsRepository { get; set; }

        [Bind(bindToType: typeof(ITransactionEntryRepository), bindForDesignerType: typeof(ITransactionEntryRepository))]
        public ITransactionEntryRepository TransactionEntryRepository { get; set; }

        [Bind(bindToType: typeof(ICayanPayPaymentAdjustmentRepository), bindForDesignerType: typeof(ICayanPayPaymentAdjustmentRepository))]
        public ICayanPayPaymentAdjustmentRepository CayanPayPaymentAdjustmentRepository { get; set; }
        #endregion

        private void ProcessAdjustment()
        {
            // LastOrDefault yields null when no transaction has this number. With several matches,
            // it takes the last one in the order that the repository's Find returns them.
            var cayanCustomerCopy = TransactionRepository.Find(t => t.TransactionNumber == TransactionNumber).LastOrDefault();
        }

        /// <summary>
        /// Returns true on every call.
        /// </summary>
        private bool CanAdjust()
        {
            return true;
        }

        private void RecordTender()
        {
        }

        private void RecordSales()
        {
        }
    }
}
