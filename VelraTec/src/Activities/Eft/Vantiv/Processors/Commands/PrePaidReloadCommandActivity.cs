/*
 * Declares a prepaid reload command whose behavior comes from PrePaidBaseCommandActivity,
 * overriding only its two string properties.
 */
namespace VelraTec.Activities.Eft.Vantiv.Processors.Commands
{
    public class PrePaidReloadCommandActivity : PrePaidBaseCommandActivity
    {
        protected override string LoggingLabel { get; }
        protected override string TransactiontType { get; }
    }
}
