using VelraTec.Activities.Support;
using VelraTec.Activities.Support.DTO.Eft.Bolt.Request;
using VelraTec.Activities.Support.DTO.Eft.Cayan;
using VelraTec.Activities.Support.DTO.Eft.Cayan.Responses;
using VelraTec.Activities.Support.Enums.Eft.Cayan;
using Newtonsoft.Json;
using System.Runtime.CompilerServices;
using System.Web.Script.Serialization;

namespace VelraTec.Activities.Eft.Vantiv.Processors.Commands
{
	/// <summary>
	/// This class is responsible for handling Payment processing activities for EMV cards, more specifically
	/// Emv Sales payment
	/// </summary>
	public class IndependentReturnEmvCommandActivity : BaseCommandActivity
	{
        #region Protected Methods

        /// <summary>
        /// Performs the local payments.
        /// </summary>
        /// <returns>The payments.</returns>
        /// <param name="invoiceNumber">Invoice number.</param>
        /// <param name="merchantTransactionId">Merchant transaction identifier.</param>
        /// <param name="cardOnFileSelectionResult">Card on file selection result.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
		protected override VelraTecResponse PerformPayment(string invoiceNumber, string merchantTransactionId, Support.DTO.Eft.Helpers.CardOnFileSelectionResult cardOnFileSelectionResult)
		{
			// Derives from BaseCommandActivity directly, not the prepaid base, so the base
			// request-type mapping applies. All three arguments are ignored and the response is
			// null.
			return null;
		}

		/// <summary>
		/// Gets a value indicating whether this instance allows card on file.
		/// </summary>
		/// <value><c>true</c> if this instance allows card on file; otherwise, <c>false</c>.</value>
		protected override bool AllowsCardOnFileInteraction
		{
			// Keeps card-on-file interaction on for returns, the same as the base default, so
			// changing the base default does not change returns.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
        }
        #endregion
    }
}
