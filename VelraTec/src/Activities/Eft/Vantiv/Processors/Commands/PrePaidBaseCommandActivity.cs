using VelraTec.Activities.Support;
using VelraTec.Activities.Support.DTO.Eft.Cayan.Responses;
using VelraTec.Activities.Support.DTO.Eft.Helpers;
using VelraTec.Activities.Support.Enums.Eft.Cayan;
using VelraTec.Data.Enums;
using Newtonsoft.Json;
using System.Runtime.CompilerServices;

namespace VelraTec.Activities.Eft.Vantiv.Processors.Commands
{
	/// <summary>
	/// This class is responsible for handling Payment processing activities, more specifically
	/// PrvaPayment request
	/// </summary>
	public abstract class PrePaidBaseCommandActivity : BaseCommandActivity
	{
		#region Protected Data Members

		/// <summary>
		/// Gift endpoint settings are not assigned in the base class. They stay null unless a
		/// subclass sets them.
		/// </summary>
		protected string endpointGiftConfigurationName;

		protected string endpointGiftURL;

		#endregion

		#region Public Methods

		/// <summary>
		/// Performs the payment.
		/// </summary>
		/// <returns>The payment.</returns>
		/// <param name="invoiceNumber">Invoice number.</param>
		/// <param name="merchantTransactionId">Merchant transaction identifier.</param>
		/// <param name="cardOnFileSelectionResult">Card on file selection result.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override VelraTecResponse PerformPayment(string invoiceNumber, string merchantTransactionId, CardOnFileSelectionResult cardOnFileSelectionResult)
		{
			// Ignores all three arguments, card-on-file selection included, and returns null.
			return null;
		}
        /// <summary>
        /// Replaces the base mapping. Every prepaid card type maps to the default RequestType.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override RequestType DetermineRequestTypeFromResult(CayanCardType responseCardType)
        {
            return default(RequestType);
        }
        /// <summary>
        /// Each prepaid subclass supplies these two values. They are the only members the
        /// food-stamp and prepaid balance classes change.
        /// </summary>
        protected abstract string TransactiontType { get; }
        protected abstract string LoggingLabel { get; }

		#endregion
    }
}
