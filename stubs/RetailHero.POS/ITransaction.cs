// Plain stand-in for the host POS's transaction contract: only the members the add-in reads.
using System.Collections.Generic;

namespace RetailHero.POS.Core.Shared.Contracts.Models
{
    public interface ITransaction
    {
        int Number { get; }
        int RegisterNumber { get; }
        IList<Payment> Payments { get; }
    }

    public class Transaction : ITransaction
    {
        public int Number { get; set; }
        public int RegisterNumber { get; set; }
        public IList<Payment> Payments { get; } = new List<Payment>();
    }

    public class Payment
    {
        public PaymentResult Result { get; set; } = new PaymentResult();
    }

    public class PaymentResult
    {
        public decimal AuthorizedAmount { get; set; }
        public decimal PayAmount { get; set; }
    }
}
