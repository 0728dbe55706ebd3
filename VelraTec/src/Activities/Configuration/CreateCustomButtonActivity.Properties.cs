using VelraTec.Activities.Support;
using VelraTec.Data.RMS.Repositories;

namespace VelraTec.Activities.Configuration
{
    public partial class CreateCustomButtonActivity
    {
        /// <summary>
        /// Sets a <see cref="CustomButtonsRepository"/> as a property of the activity 
        /// </summary>
        [Bind(bindToType: typeof(ICustomButtonsRepository), bindForDesignerType: typeof(ICustomButtonsRepository))]
        public ICustomButtonsRepository CustomButtonsRepository { get; set; }
    }
}
