using VelraTec.Activities.Eft.Vantiv.Processors.Actions;
using VelraTec.Activities.Support;
using VelraTec.Activities.Support.DTO.Eft;
using VelraTec.Activities.Support.DTO.Eft.Cayan;
using VelraTec.Activities.Support.Enums.Eft;
using VelraTec.Data.RMS.Models;
using VelraTec.Data.RMS.Repositories;
using System.Runtime.CompilerServices;

namespace VelraTec.Activities.Eft.Vantiv.Handlers
{
	/// <summary>
	/// This class is responsible for handling actions relating to processing VelraTec request from RMS
	/// </summary>
	public class HandleVelraTecRequestActivity : IEftResultActivity
	{
        /// <summary>
        /// Runs the default activity first, then the VelraTec activity. Only the VelraTec result
        /// reaches the EftResult handed back to RMS.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EftResult Execute()
		{
			var result = new DefaultCayanActivity ().Execute ();

			// VelraTecRequest will invoke Cayan's VelraTec to process payment
			var velraTecActivity = new VelraTecActivity();
			// A new VelraTecActivity is created on each call, so its VantivEftActivity property is
			// never set on this path.
			VelraTecResult velraTecResult = velraTecActivity.Execute();

			// Parse the result and construct a EftResult object for verification in the RMS code...

			EftResultStatus eftResultStatus = BuildInternalEftResultStatus();

			// BuildEftResult returns null, so callers of Execute must handle a null EftResult.
			return BuildEftResult(velraTecResult);
		}
        [MethodImpl(MethodImplOptions.NoInlining)]
        private EftResultStatus BuildInternalEftResultStatus()
        {
            return default(EftResultStatus);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private EftResult BuildEftResult(VelraTecResult velraTecResult)
        {
            return null;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private decimal GetTransactionAmount(EftRequest eftRequest, VelraTecResult velraTecResult)
        {
            return default(decimal);
        }
        /// <summary>
        /// Returns the default status whatever transactionAmount is, zero and negative amounts
        /// included.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private EftResultStatus GetResultStatus(VelraTecResult velraTecResult, decimal transactionAmount)
        {
            return default(EftResultStatus);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private EftResult BuildPaypointEftResult(VelraTecResult velraTecResult)
        {
            return null;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SuspendEftTransaction(string message)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private EftResult BuildCayanCardEftResult(VelraTecResult velraTecResult, EftResultStatus resultStatus)
        {
            return null;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetOrderNumber(EftRequest eftRequest)
        {
            return null;
        }
        /// <summary>
        /// Reports every request type as supported. It never returns false, so no request is turned
        /// away here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsSupportedRequestType()
        {
            return true;
        }
        public EftRequest EftRequest { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public ICayanPayPaymentRepository CayanPayPaymentRepository { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
    }
}
