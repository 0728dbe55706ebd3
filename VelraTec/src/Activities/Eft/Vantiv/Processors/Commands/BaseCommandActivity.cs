using VelraTec.Activities.Support;
using VelraTec.Activities.Support.DTO.Eft;
using VelraTec.Activities.Support.DTO.Eft.Cayan.Responses;
using VelraTec.Activities.Support.DTO.Eft.CardConnect.Response;
using VelraTec.Activities.Support.DTO.Eft.Helpers;
using VelraTec.Activities.Support.Enums.Eft.Cayan;
using VelraTec.Data.Enums;
using VelraTec.Data.RMS.Models;
using VelraTec.Data.RMS.Repositories;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace VelraTec.Activities.Eft.Vantiv.Processors.Commands
{
	/// <summary>
	/// This class is responsible for handling Payment processing activities
	/// </summary>
	public abstract class BaseCommandActivity : ICayanEmvActivity, ICayanEftActivity
	{
		/// <summary>
		/// Stays Unknown until a subclass or caller sets CayanWebServiceType. The base class never
		/// changes it.
		/// </summary>
		private CayanServiceType _cayanWebServiceType = CayanServiceType.Unknown;

		public EftRequest EftRequest { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

		public ICayanPayPaymentRepository CayanPayPaymentRepository { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

		#region Public Methods

		/// <summary>
		/// Executes the payment processing
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public VelraTecResponse Execute()
		{
			// Callers of Execute must handle a null response.
			VelraTecResponse result = null;
			
			return result;
		}
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InterpreteReturnCodeFromCayanApi(VelraTecResponse response)
        {
        }
        #endregion

        #region Protected Methods

        /// <summary>
        /// Performs the payment.
        /// </summary>
        /// <returns>The payment.</returns>
        /// <param name="invoiceNumber">Invoice number.</param>
        /// <param name="merchantTransactionId">Merchant transaction identifier.</param>
        /// <param name="cardOnFileSelectionResult">Card on file selection result.</param>
		protected abstract VelraTecResponse PerformPayment(string invoiceNumber, string merchantTransactionId, CardOnFileSelectionResult cardOnFileSelectionResult);

		/// <summary>
		/// Gets a value indicating whether this instance allows processing for credit cards on file.
		/// </summary>
		/// <value><c>true</c> if this instance allows card on file; otherwise, <c>false</c>.</value>
		protected virtual bool AllowsCardOnFileInteraction
		{
			// Virtual so a payment type can turn off card-on-file prompts. The base and the shown
			// override both return true.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this instance should restart net ePayProcess.
		/// </summary>
		/// <value><c>true</c> if this process should restart net ePay Process; otherwise, <c>false</c>.</value>
		protected virtual bool ShouldRestartNetEPayProcess
		{
			// Defaults to true. Subclasses override it to change whether the process restarts.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Gets the type of the cayan web service.
		/// </summary>
		/// <value>The type of the cayan web service.</value>
		protected virtual CayanServiceType CayanWebServiceType
		{
			// Virtual. An override that skips the backing field makes the setter stop affecting
			// what the getter returns.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _cayanWebServiceType;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_cayanWebServiceType = value;
			}
		}

		/// <summary>
		/// Determines whether this instance is processed offline the specified authorizationCode.
		/// </summary>
		/// <returns><c>true</c> if this instance is processed offline the specified authorizationCode; otherwise, <c>false</c>.</returns>
		/// <param name="authorizationCode">Authorization code.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected bool IsProcessedOffline(string authorizationCode)
		{
			// Ignores authorizationCode and reports true for every value, null and empty included.
			return true;
		}

		/// <summary>
		/// Gets the register number.
		/// </summary>
		/// <returns>The register number.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected string GetRegisterNumber()
		{
			return null;
		}

		/// <summary>
		/// Gets the operator identifier.
		/// </summary>
		/// <returns>The operator identifier.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected string GetOperatorId()
		{
			return null;
		}

		/// <summary>
		/// Gets the memo line.
		/// </summary>
		/// <returns>The memo line.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected string GetMemoLine()
		{
			return null;
        }
        /// <summary>
        /// Evaluates if the device allows saving of Card on File credentials.
        /// </summary>
        /// <returns><c>true</c>, if save on file is allowed, <c>false</c> otherwise.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
		private bool AllowsSaveOnFile()
		{
			// Always true, so saving a card on file is never blocked here.
			return true;
        }
        /// <summary>
        /// Requests if the user should Allow for a Credit Card on file transaction.
        /// </summary>
        /// <returns>The card on file selection.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
		private CardOnFileSelectionResult RequestCardOnFileConsent()
		{
			// Returns null, so callers must allow for a missing card-on-file selection.
			return null;
		}

		/// <summary>
		/// Get the CardOnFile Data and perform pertinent transactions associated.
		/// </summary>
		/// <returns>The card on file.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private VelraTecPaymentEntity CreditCardOnFile()
		{
			return null;
		}

		/// <summary>
		/// Interpretes the api return code.
		/// </summary>
		/// <returns>The api return code.</returns>
        /// <param name="velraTecPayment">Velratec payment.</param>
		/// <param name="result">Response.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
		private VelraTecResponse InterpreteReturnCodeFromApi(VelraTecPaymentEntity velraTecPayment, VelraTecResponse result)
		{
			// Returns null whatever the payment entity and response are, so the caller's response
			// is not passed through.
			return null;
		}

		/// <summary>
		/// Determines the type and transaction of the request to the Cayan server.
		/// </summary>
		/// <returns>The type of the request.</returns>
		/// <param name="responseCardType">Response card type.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual RequestType DetermineRequestTypeFromResult(CayanCardType responseCardType)
		{
			// The base returns a new default RequestType for every card type.
			// PrePaidBaseCommandActivity overrides it for prepaid cards.
			return new RequestType();
		}

		/// <summary>
		/// Determines whether this instance is processing offline.
		/// </summary>
		/// <returns><c>true</c> if this instance is processing offline; otherwise, <c>false</c>.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool GetIsProcessingOffline()
		{
			// Always true, so callers of this check always take the offline branch.
			return true;
		}

		/// <summary>
		/// Gets the reference number by what transaction is taking place.
		/// </summary>
		/// <returns>The reference number.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private string GetReferenceNumber()
		{
			// Returns null, so a reference number built from it must allow for a missing value.
			return null;
		}
        #endregion
    }
}
