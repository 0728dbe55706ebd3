using VelraTec.Activities.Support.DTO.Eft.Bolt.Request;
using VelraTec.Activities.Support.DTO.Eft.Cayan.Responses;
using VelraTec.Activities.Support.DTO.Eft.CardConnect.Request;
using VelraTec.Activities.Support.DTO.Eft.CardConnect.Response;
using Newtonsoft.Json;
using System.Runtime.CompilerServices;

namespace VelraTec.Activities.Eft.Cayan.Processors.Commands
{
	/// <summary>
	/// This class is responsible for handling the authorization & capture of Tender processing
	/// </summary>
	public class PostAuthorizeTender : AuthorizeCaptureTender
	{
		/// <summary>
		/// The constructor leaves VaultToken, Expiry and CardHolderName null. Only a caller can set
		/// them.
		/// </summary>
		public string VaultToken { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

		public string Expiry { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

		public string CardHolderName { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

		/// <summary>
		/// Hands authorizeAmount to the base constructor. This class keeps no copy of the amount.
		/// </summary>
		public PostAuthorizeTender(decimal authorizeAmount)
			: base(authorizeAmount)
		{
		}

        #region Protected Methods

		/// <summary>
		/// Gets the Data Authorize
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override VelraTecResponse GetDataAuthorize()
		{
			return null;
        }
        /// <summary>
        /// Authorizes the tender.
        /// </summary>
        /// <returns>The tender.</returns>
        /// <param name="authorizationTenderResponse">Authorization tender response.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override AuthorizationTenderResponse AuthorizeTender(AuthorizationTenderResponse authorizationTenderResponse)
		{
			return null;
        }
        #endregion
    }
}
