using VelraTec.Activities.Support;
using VelraTec.Activities.Support.DTO.Configuration;
using System;
using System.Linq;
using VelraTec.Data.RMS;
using VelraTec.Data.RMS.Repositories;

namespace VelraTec.Activities.Configuration
{
    /// <summary>
    /// Finds a custom button by its trimmed command and replaces its caption.
    /// </summary>
    public class UpdateCustomButtonCaptionActivity : IVoidActivity
    {
        /// <summary>
        /// Command or message text associated with the custom button
        /// </summary>
        public string Command { get; set; } = string.Empty;

        /// <summary>
        /// Caption to be applied to the located custom button
        /// </summary>
        public string NewCaption { get; set; } = string.Empty;

        /// <summary>
        /// Executes the activity, updating the corresponding custom button to the activity's specification.
        /// </summary>
        public void Execute()
        {
            // the command identifies the custom button
            Command = Command?.Trim() ?? throw new ArgumentNullException(nameof(Command));

            // This matches the trimmed command exactly, so a stored command with surrounding
            // spaces will not match. More than one match makes SingleOrDefault throw, and so does
            // no match. A null NewCaption is only detected after this lookup.
            var customButton = CustomButtonsRepository.Find(cb => cb.Command == Command).SingleOrDefault()
                ?? throw new InvalidOperationException($"No custom button has the command '{Command}'.");

            // trim the new caption
            NewCaption = NewCaption?.Trim() ?? throw new ArgumentNullException(nameof(NewCaption));

            // assign the potentially changed fields
            customButton.Caption = NewCaption;

            // we're not in a transaction so save right-away
            LordeNixContextProvider.Instance.CommitChanges();
        }

        /// <summary>
        /// Sets a <see cref="CustomButtonsRepository"/> as a property of the activity 
        /// </summary>
        [Bind(bindToType: typeof(ICustomButtonsRepository), bindForDesignerType: typeof(ICustomButtonsRepository))]
        public ICustomButtonsRepository CustomButtonsRepository { get; set; }
    }
}
