using System.Linq;
using RetailHero.POS.Core.Shared.Contracts.Models;
using VelraTec.Activities.Support.DTO.Configuration;
using VelraTec.Data.RMS.Repositories;

namespace VelraTec.Activities.Support
{
    /// <summary>
    /// What the activities read of the POS's transaction.
    /// </summary>
    public static class TransactionExtensions
    {
        public static int CashRegisterNumber(this ITransaction transaction)
        {
            return transaction.RegisterNumber;
        }

        public static int TransactionNumber(this ITransaction transaction)
        {
            return transaction.Number;
        }

        /// <summary>
        /// The add-in's payment record of the transaction (the last of its register and number),
        /// null when there is none. It is kept by the current context, so a commit saves its changes.
        /// </summary>
        public static Data.RMS.Models.VelraTecPaymentEntity VelraTecPaymentEntity(this ITransaction transaction)
        {
            return new CayanPayPaymentRepository()
                .Find(p => p.RegisterNumber == transaction.CashRegisterNumber() && p.TransactionNumber == transaction.TransactionNumber())
                .LastOrDefault();
        }

        public static ConfigurationFile GetConfiguration(this ITransaction transaction)
        {
            return ConfigurationFile.Load();
        }

        public static bool IsNull(this object value)
        {
            return value == null;
        }
    }
}
