using VelraTec.Activities.Support.DTO.Configuration;
using System;
using VelraTec.Data.RMS;
using VelraTec.Data.RMS.Repositories;
using VelraTec.Data.RMS.Models;

namespace VelraTec.Activities.Configuration
{
    using VelraTec.Activities.Support;
    using System.ComponentModel;

    public partial class CreateCustomButtonActivity : IVoidActivity
    {
        /// <summary>
        /// Caption text on the custom button
        /// </summary>
        public string Caption { get; set; } = string.Empty;

        /// <summary>
        /// Command or message text associated with the custom button
        /// </summary>
        public string Command { get; set; } = string.Empty;

        /// <summary>
        /// Description text of the custom button
        /// </summary>
        public string Description { get; set; } = string.Empty;

        /// <summary>
        /// Executes the activity, creating a custom button with the configured options.
        /// </summary>
        /// <exception cref="ArgumentNullException">
        /// Thrown if <see cref="Caption"/>, <see cref="Command"/>, or <see cref="Description"/> is <see langword="null"/>.
        /// </exception>
        public void Execute()
        {
            // The entity is created before validation. A null property throws before Add, so
            // neither Add nor the commit runs.
            CustomButtonEntity customButton = CustomButtonsRepository.GenerateNew();

            // normalize the input values
            Caption = Caption?.Trim() ?? throw new ArgumentNullException(nameof(Caption));
            // Null throws, but whitespace-only text trims to an empty string and is accepted. The
            // trimmed value is also written back to the activity property.
            Command = Command?.Trim() ?? throw new ArgumentNullException(nameof(Command));
            Description = Description?.Trim() ?? throw new ArgumentNullException(nameof(Description));

            // set the custom button properties
            customButton.Caption = Caption;
            customButton.Command = Command;
            customButton.Description = Description;

            // The button is added with the trimmed values, so any later lookup by command must
            // compare trimmed text.
            CustomButtonsRepository.Add(customButton);

            // we're not in a transaction so save right-away
            LordeNixContextProvider.Instance.CommitChanges();
        }
    }
}
