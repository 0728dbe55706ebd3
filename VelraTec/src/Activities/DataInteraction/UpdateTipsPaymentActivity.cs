using System;
using System.Linq;
using VelraTec.Activities.Support;
using VelraTec.Activities.Support.DTO.Configuration;
using VelraTec.Data.RMS;
using VelraTec.Data.RMS.Models;
using VelraTec.Data.RMS.Repositories;
using RetailHero.POS.Core.Shared.Contracts.Models;

namespace VelraTec.Activities.DataInteraction
{
    /// <summary>
    ///     An activity to update the tip records of an existing VIPay transaction.
    /// </summary>
    public class UpdateTipsPaymentActivity : IVoidActivity
    {
        #region Flow Control

        /// <summary>
        ///     Executes the activity, updating the tip records of an existing VIPay transaction.
        /// </summary>
        public void Execute()
        {
            // VIPay payment reference
            var paymentEntity = Transaction.VelraTecPaymentEntity();

            // the most recent payment of the transaction
            var tipPayment = Transaction.Payments.Last();

            try
            {
                // Last throws InvalidOperationException when the transaction has no payments.
                paymentEntity.Authorization = tipPayment.Result.AuthorizedAmount;
                paymentEntity.BoltRefNumber = "0";
                // The status is set to approved without checking the payment result.
                paymentEntity.PaymentStatus = PaymentStatus.APPROVED;
                // This reads the same last payment as tipPayment, so authorization takes its
                // authorized amount and the tip takes its pay amount.
                paymentEntity.TipPayment = Transaction.Payments.Last().Result.PayAmount;

                // Commit
                VIPayPaymentRepository.CommitChanges();

                return;
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion
        #region Properties and Indexers

        /// <summary>
        ///     Gets or sets the transaction associated with the VIPay payment.
        /// </summary>
        [Bind(bindToType: typeof(ITransaction), bindForDesignerType: typeof(ITransaction))]
        public ITransaction Transaction { get; set; }

        /// <summary>
        ///     Repository for records of VIPay payments.
        /// </summary>
        [Bind(bindToType: typeof(ICayanPayPaymentRepository), bindForDesignerType: typeof(ICayanPayPaymentRepository))]
        public ICayanPayPaymentRepository VIPayPaymentRepository { get; set; }
        #endregion
    }
}
