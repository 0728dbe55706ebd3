using System.Runtime.CompilerServices;

namespace VelraTec.Activities.Eft.Vantiv.Processors.Commands
{
	/// <summary>
	/// This class is responsible for handling balance requests for food stamp cards
	/// </summary>
	public class FoodstampBalanceCommandActivity : PrePaidBaseCommandActivity
	{
        /// <summary>
        /// Both overrides return null, so anything reading the label or the transaction type must
        /// handle a missing value.
        /// </summary>
        protected override string LoggingLabel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
        }
        protected override string TransactiontType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
        }
    }
}
