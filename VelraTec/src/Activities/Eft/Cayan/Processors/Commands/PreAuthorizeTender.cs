using VelraTec.Activities.Support.DTO.Eft.Bolt.Request;
using VelraTec.Activities.Support.DTO.Eft.Cayan.Responses;
using VelraTec.Activities.Support.DTO.Eft.CardConnect.Request;
using VelraTec.Activities.Support.DTO.Eft.CardConnect.Response;
using Newtonsoft.Json;
using System.Runtime.CompilerServices;

namespace VelraTec.Activities.Eft.Cayan.Processors.Commands
{
	/// <summary>
	/// This class is responsible for handling the pre-authorization of Tender processing
	/// </summary>
	public class PreAuthorizeTender : AuthorizeCaptureTender
	{
		/// <summary>
		/// Hands authorizeAmount to the base constructor. This class keeps no copy of it.
		/// </summary>
		public PreAuthorizeTender(decimal authorizeAmount)
			: base(authorizeAmount)
		{
		}

		#region Protected Methods

		/// <summary>
		/// Gets the data authorize.
		/// </summary>
		/// <returns>The data authorize.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override VelraTecResponse GetDataAuthorize()
		{
			return null;
		}

		/// <summary>
		/// Gets the data for the Card.
		/// </summary>
		/// <returns>The card data.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override AuthorizationTenderResponse GetCardData()
		{
			return null;
		}
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override AuthorizationTenderResponse AuthorizeTender(AuthorizationTenderResponse authorizationTenderResponse)
        {
            return null;
        }
        #endregion
    }
}
