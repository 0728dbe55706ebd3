using LORDENIX.Payments.Configuration;

namespace VelraTec.Activities.Support.C3
{
    /// <summary>
    /// The production environment's API key and URLs: settings of the C3 application in the SDK
    /// settings file.
    /// </summary>
    public class APIKeyConfigurationProduction
    {
        private static APIKeyConfigurationProduction instance;
        public static APIKeyConfigurationProduction Instance => instance ?? (instance = new APIKeyConfigurationProduction());

        public string APIKey => new ApplicationSettings()["C3", "ProductionAPIKey"].GetRealValue();
        public string CardConnectURL => new ApplicationSettings()["C3", "ProductionCardConnectURL"].GetRealValue();
        public string BoltCardPointeURL => new ApplicationSettings()["C3", "ProductionBoltCardPointeURL"].GetRealValue();
    }
}
