using VelraTec.Activities.Support;
using VelraTec.Activities.Support.DTO.Eft.Cayan;
using System.Runtime.CompilerServices;

namespace VelraTec.Activities.Eft.Vantiv.Processors.Actions
{
	/// <summary>
	/// This class is responsible for handling action processing circumstances devoid of Cayan Action processors
	/// </summary>
	public class DefaultCayanActivity : ICayanActivity
	{
        /// <summary>
        /// Used when no specific action processor applies. Always returns a new, empty
        /// VelraTecResult and never null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public VelraTecResult Execute()
		{
			var result = new VelraTecResult(); 

			return result;
		}
    }
}
