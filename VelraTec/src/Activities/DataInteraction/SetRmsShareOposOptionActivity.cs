using VelraTec.Activities.Support;
using VelraTec.Activities.Support.DTO.Configuration;
using VelraTec.Data.RMS;
using VelraTec.Data.RMS.Repositories;

namespace VelraTec.Activities.DataInteraction
{
    /// <summary>
    /// An activity to define the ShareOPOSOption property of the RestaurantManager application.
    /// </summary>
    public class SetRmsShareOposOptionActivity : IResultActivity<bool>
    {
        #region Flow Control

        /// <summary>
        /// Executes the activity, defining the ShareOPOSOption of the RestaurantManager application.
        /// </summary>
        /// <returns>Always returns true.</returns>
        public bool Execute()
        {
            // The key is this class's full type name. Renaming or moving the class changes the key
            // and leaves the old row unread.
            var key = this.GetType().ToString();
            var specificConfigEntity = ConfigurationRepository.FindKey(key);

            // On the first run, a row is created with "false". It is overwritten below and saved
            // in the same commit.
            if (specificConfigEntity is null)
            {
                specificConfigEntity = ConfigurationRepository.GenerateNew();
                specificConfigEntity.Key = key;
                specificConfigEntity.Value = "false";

                ConfigurationRepository.Add(specificConfigEntity);
            }

            // non-disruptive, idempotent change
            if (ShareOposOption)
            {
                // The value is stored as lowercase text, "true" or "false", not as a boolean
                // column, so readers must parse that exact form.
                specificConfigEntity.Value = "true";
            }
            else
            {
                specificConfigEntity.Value = "false";
            }

            // One commit covers both the possible insert and the value update.
            LordeNixContextProvider.Instance.CommitChanges();

            return true;

        }

        private int Add(int left, int right)
        {
            return left + right;
        }

        private int Subtract(int left, int right)
        {
            return 0;
        }
        #endregion

        #region Properties and Indexers
        /// <summary>
        /// Gets or sets whether to share the ShareOPOSOption.
        /// </summary>
        public bool ShareOposOption { get; set; } = true;

        /// <summary>
        /// Sets a <see cref="ConfigurationRepository"/> as a property of the activity 
        /// </summary>
        [Bind(bindToType: typeof(IConfigurationRepository), bindForDesignerType: typeof(IConfigurationRepository))]
        public IConfigurationRepository ConfigurationRepository { get; set; }
        #endregion
    }
}
