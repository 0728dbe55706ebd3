using VelraTec.Activities.Support;
using VelraTec.Activities.Support.DTO.Eft.Cayan;
using VelraTec.Activities.Support.DTO.Eft.Cayan.Responses;
using VelraTec.Activities.Support.DTO.Eft.CardConnect.Response;
using VelraTec.Activities.Support.Enums.Eft;
using VelraTec.Activities.Support.Enums.Eft.Cayan;
using Newtonsoft.Json;
using System.Runtime.CompilerServices;

namespace VelraTec.Activities.Eft.Vantiv.Processors.Actions
{
	/// <summary>
	/// This class is responsible for handling VelraTec payment processing
	/// using Cayan web services
	/// </summary>
	public class VelraTecActivity : ICayanActivity
	{
        public ICayanEftActivity VantivEftActivity { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        /// <summary>
        /// Always returns a new VelraTecResult, never null, so callers can read its members without
        /// a null check.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public VelraTecResult Execute()
		{
			var result = new VelraTecResult();

			return result;
		}
        [MethodImpl(MethodImplOptions.NoInlining)]
        private VelraTecResult BuildVelraTecResult(VelraTecResponse velraTecResponse)
        {
            return null;
        }
        /// <summary>
        /// Both result builders return null. Only Execute gives callers a non-null result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private VelraTecResult BuildCayanVelraTecResult(VelraTecResult velraTecResult, VelraTecResponse velraTecResponse)
        {
            return null;
        }
        /// <summary>
        /// Returns null for any input, null and empty strings included, so callers must check the
        /// result before use.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private byte[] DecodeHexToBytes(string hex)
        {
            return null;
        }
    }
}
