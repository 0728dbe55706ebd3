using LORDENIX.Payments.Configuration;

namespace VelraTec.Activities.Support.C3
{
    /// <summary>
    /// The sandbox environment's API key and URLs: settings of the C3 application in the SDK
    /// settings file.
    /// </summary>
    public class APIKeyConfigurationSandbox
    {
        private static APIKeyConfigurationSandbox instance;
        public static APIKeyConfigurationSandbox Instance => instance ?? (instance = new APIKeyConfigurationSandbox());

        public string APIKey => new ApplicationSettings()["C3", "SandboxAPIKey"].GetRealValue();
        public string CardConnectURL => new ApplicationSettings()["C3", "SandboxCardConnectURL"].GetRealValue();
        public string BoltCardPointeURL => new ApplicationSettings()["C3", "SandboxBoltCardPointeURL"].GetRealValue();
    }
}
