using VelraTec.Activities.Support;
using VelraTec.Activities.Support.DTO.Eft;
using VelraTec.Activities.Support.DTO.Eft.Bolt.Request;
using VelraTec.Activities.Support.DTO.Eft.Bolt.Response;
using VelraTec.Activities.Support.DTO.Eft.Cayan.Responses;
using VelraTec.Activities.Support.DTO.Eft.CardConnect.Request;
using VelraTec.Activities.Support.DTO.Eft.CardConnect.Response;
using VelraTec.Activities.Support.Enums.Eft.Cayan;
using VelraTec.Data.RMS.Models;
using VelraTec.Data.RMS.Repositories;
using Newtonsoft.Json;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Web.Script.Serialization;
using ServiceSettings = VelraTec.Activities.Support.DTO.Eft.Cayan.ServiceSettings;

namespace VelraTec.Activities.Eft.Cayan.Processors.Commands
{
	/// <summary>
	/// This class is responsible for handling the authorization & capture of Tender processing
	/// </summary>
	public class AuthorizeCaptureTender : IResultActivity<VelraTecResponse>
	{
		#region Protected Data Members

		/// <summary>
		/// Both defaults start as null. Code reading them must treat null as "no default set".
		/// </summary>
		private string defaultTransactionReferenceCode = null;
		private string defaultCardSource = null;

		/// <summary>
		/// Protected so subclasses can read the amount and the terminal display text in their
		/// overridden steps.
		/// </summary>
		protected decimal requestAmount;
		protected string deviceDisplayText;

		#endregion

		public EftRequest EftRequest { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public AuthorizeCaptureTender(decimal authorizeAmount)
			
		{
		}

		#region Public Methods

		/// <summary>
		/// Executes the authorization and capture processing
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public VelraTecResponse Execute()
		{
			// Execute runs through the virtual GetDataAuthorize, so PreAuthorizeTender and
			// PostAuthorizeTender change the whole flow by overriding that one method.
			VelraTecResponse result = this.GetDataAuthorize();

			return result;
		}

		#endregion

		#region Protected Methods

		/// <summary>
		/// Gets the Data Authorize
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual VelraTecResponse GetDataAuthorize()
		{
			// The base flow returns null. A subclass that overrides this method decides what
			// Execute hands back.
			return null;
		}
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateAuthorizationCode(AuthorizationTenderResponse authorizationTenderResponse)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateZipCode(string zipCode)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetAuthorizationCode(AuthorizationTenderResponse authorizationTenderResponse)
        {
        }
        /// <summary>
        /// Displays the status message.
        /// </summary>
        /// <returns>The status message.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
		protected DisplayResponse DisplayStatusMessage()
		{
			return null;
        }
        /// <summary>
        /// Reads the signature.
        /// </summary>
        /// <returns>The signature.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
		private ReadSignatureResponse ReadSignature()
		{
			return null;
		}

		/// <summary>
		/// Manages the Gets the data for manual card.
		/// </summary>
		/// <returns>The card data manual.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected AuthorizationTenderResponse GetCardDataManual()
		{
			return null;
		}

		/// <summary>
		/// Gets the data for the card security value.
		/// </summary>
		/// <returns>The CVV data.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected string GetCVVData()
		{
			return null;
		}

		/// <summary>
		/// Gets the zip code for the card.
		/// </summary>
		/// <returns>The zip code.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected string GetZipCode()
		{
			return null;
		}

		/// <summary>
		/// Gets the tip amount.
		/// </summary>
		/// <returns>The tip amount.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected decimal GetTipAmount()
		{
			// Always zero, so any amount built from it carries no tip.
			return 0;
		}

		/// <summary>
		/// Gets the data for the Card.
		/// </summary>
		/// <returns>The card data.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual AuthorizationTenderResponse GetCardData()
		{
			return null;
		}

		/// <summary>
		/// Authorizes the card tender.
		/// </summary>
		/// <returns>The tender.</returns>
		/// <param name="authorizationTenderResponse">Authorization tender response.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual AuthorizationTenderResponse AuthorizeTender(AuthorizationTenderResponse authorizationTenderResponse)
		{
			return null;
		}

		/// <summary>
		/// Queries the card tender.
		/// </summary>
		/// <returns>The tender.</returns>
		/// <param name="authorizationTenderResponse">Authorization tender response.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual AuthorizationTenderResponse QueryTenderData(AuthorizationTenderResponse authorizationTenderResponse)
		{
			return null;
        }
        /// <summary>
        /// Transalates the status.
        /// </summary>
        /// <returns>The status.</returns>
        /// <param name="statusCode">Status code.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
		private string TransalateStatus(bool statusCode)
		{
			return null;
		}
		#endregion
    }
}
