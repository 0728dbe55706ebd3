/*
 * Returns the API key, CardConnect URL and Bolt CardPointe URL from either the production or the
 * sandbox configuration singleton, chosen by isProduction; callers reach it through the lazily
 * created Instance.
 */
using VelraTec.Activities.Support.C3;

namespace VelraTec.Configuration
{
    public class APIKeyConfiguration
    {
        private static APIKeyConfiguration instance;
        /// <summary>
        /// Creates the shared instance on the first read and returns that same object on every
        /// later read.
        /// </summary>
        public static APIKeyConfiguration Instance => instance ?? (instance = new APIKeyConfiguration());
        #region ApiKeys and URLs
        /// <summary>
        /// Each read asks isProduction again, so all three values always come from the same
        /// environment.
        /// </summary>
        public string APIKey { get { return isProduction() ? APIKeyConfigurationProduction.Instance.APIKey : APIKeyConfigurationSandbox.Instance.APIKey; } }
        public string CardConnectURL { get { return isProduction() ? APIKeyConfigurationProduction.Instance.CardConnectURL : APIKeyConfigurationSandbox.Instance.CardConnectURL; } }
        public string BoltCardPointeURL { get { return isProduction() ? APIKeyConfigurationProduction.Instance.BoltCardPointeURL : APIKeyConfigurationSandbox.Instance.BoltCardPointeURL; } }
        #endregion

        #region Trigger environment
        /// <summary>
        /// Returns true, so every property reads the production configuration.
        /// </summary>
        private bool isProduction()
        {
            return true;
        }
        #endregion
    }
}
