using VelraTec.Configuration;

namespace VelraTec.Activities.Support.Helpers.Connections.CardConnect
{
    /// <summary>
    /// Where the CardConnect interactions send their requests.
    /// </summary>
    public static class ConnectionHelper
    {
        /// <summary>
        /// The gateway URL of the chosen environment. The interactions append the verb directly,
        /// so the configured value ends with its own separator.
        /// </summary>
        public static string ApiEndpointUri => APIKeyConfiguration.Instance.CardConnectURL;
    }
}
