/*
 * Declares a prepaid sale command built on PrePaidBaseCommandActivity, overriding only its logging
 * label and transaction type.
 */
namespace VelraTec.Activities.Eft.Vantiv.Processors.Commands
{
    public class PrePaidSaleCommandActivity : PrePaidBaseCommandActivity
    {
        protected override string LoggingLabel { get; }
        protected override string TransactiontType { get; }
    }
}
