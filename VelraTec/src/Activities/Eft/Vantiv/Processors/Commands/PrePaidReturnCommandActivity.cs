/*
 * Declares a prepaid return command that reuses PrePaidBaseCommandActivity and overrides just its
 * logging label and transaction type.
 */
namespace VelraTec.Activities.Eft.Vantiv.Processors.Commands
{
    public class PrePaidReturnCommandActivity : PrePaidBaseCommandActivity
    {
        protected override string LoggingLabel { get; }
        protected override string TransactiontType { get; }
    }
}
