/*
 * Prepaid balance command that inherits its whole payment flow from PrePaidBaseCommandActivity and
 * BaseCommandActivity, supplying only the two abstract strings that base requires; both come back
 * as null here.
 */
using VelraTec.Activities.Support;
using VelraTec.Activities.Support.DTO.Eft.Cayan.Responses;
using VelraTec.Activities.Support.Enums.Eft.Cayan;
using Newtonsoft.Json;
using System.Runtime.CompilerServices;

namespace VelraTec.Activities.Eft.Vantiv.Processors.Commands
{
	/// <summary>
	/// This class is responsible for handling Payment processing activities, more specifically
	/// PrvaPayment request
	/// </summary>
	public class PrePaidBalanceCommandActivity : PrePaidBaseCommandActivity
	{
        /// <summary>
        /// Required because the base declares it abstract; without it this class could not be
        /// instantiated.
        /// </summary>
        protected override string LoggingLabel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return default(string);
            }
        }
        /// <summary>
        /// Also abstract in the base; default(string) yields null.
        /// </summary>
        protected override string TransactiontType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return default(string);
            }
        }
    }
}
